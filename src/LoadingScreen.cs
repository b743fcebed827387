/*
 * Shows a loading overlay while a coroutine runs, hides it when that coroutine finishes, and can
 * load the next scene in build order. The object hides itself on start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour
{
    private void Start()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Without a routine, the screen stays visible until Hide is called.
    /// </summary>
    public void Show(IEnumerator routine = null)
    {
        gameObject.SetActive(true);
        
        if (routine != null)
        {
            StartCoroutine(LoadGameSceneRoutine(routine));
        }    
    }

    public void ShowAndLoadNext()
    {
        gameObject.SetActive(true);
        StartCoroutine(LoadGameSceneRoutine(LoadNextRoutine()));
    }
    
    private IEnumerator LoadNextRoutine()
    {
        // Loads the scene one build index after the active one; for example, index 2 loads index
        // 3.
        yield return SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
    }
    
    private IEnumerator LoadGameSceneRoutine(IEnumerator routine)
    {
        yield return routine;
        Hide();
    }
    
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
