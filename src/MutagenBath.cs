/*
 * Adds bio trash at the end of each night and lets the player collect its whole units during the
 * day. Once at least one unit is stored, the end of a night shows the effect and raises
 * CanTakeBioTrash. Interacting moves the floored amount into PlayerResources and keeps the
 * fraction. CanInteract and CantInteract let outside code turn interaction on and off.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using Zenject;

public class MutagenBath : MonoBehaviour, IInteractable
{
    [SerializeField] private float _bioTrashPerDay = 2f;
    [SerializeField] private GameObject _vfx;

    [Header("Audio")] 
    [SerializeField] private AudioSource _audioSource;
    [SerializeField] private AudioClip _takeMutagenSound;
    
    [Inject] private PlayerResources _playerResources;
    [Inject] private DayCycleService _dayCycleService;
    
    private float _currentCountBioTrash;
    private bool _canTake;
    private bool _canInteract;

    public event Action CanTakeBioTrash;
    public event Action Interacted;

    public bool IsInteractable => _dayCycleService.IsDay && _currentCountBioTrash >= 1f && _canInteract;
    public bool IsUsable => false;

    public UniTask Interact()
    {
        var countBioTrash = Mathf.FloorToInt(_currentCountBioTrash);
        // Only the fraction stays stored; for example, 2.5 stored gives 2 units and leaves 0.5.
        _currentCountBioTrash -= countBioTrash;
        _canTake = false;
        _vfx.SetActive(false);
        _audioSource.PlayOneShot(_takeMutagenSound);
        _playerResources.Add(ResourceType.BioTrash,countBioTrash);
        Interacted?.Invoke();
        return UniTask.CompletedTask;
    }

    private void Start()
    {
        _vfx.SetActive(false);
        _dayCycleService.NightEnded += OnNightEnded;
    }

    public void CanInteract()
    {
        _canInteract = true;
    }

    public void CantInteract()
    {
        _canInteract = false;
    }
    
    private void OnNightEnded()
    {
        _currentCountBioTrash += _bioTrashPerDay;
        
        // _canTake stops the effect and event from firing again on later nights while trash is
        // still uncollected.
        if(_currentCountBioTrash < 1f || _canTake)
            return;
        
        _vfx.SetActive(true);
        CanTakeBioTrash?.Invoke();
        _canTake = true;
    }

    private void OnDestroy()
    {
        _dayCycleService.NightEnded -= OnNightEnded;
    }
}
