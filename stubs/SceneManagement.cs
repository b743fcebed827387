// Stand-in for UnityEngine.SceneManagement: the host lists one method a scene.
namespace UnityEngine.SceneManagement;

public record struct Scene(int buildIndex);

public static class SceneManager
{
    public static List<Action> BuildList = new();
    internal static int _active;

    public static Scene GetActiveScene() => new(_active);

    public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
    {
        if ((uint)sceneBuildIndex >= BuildList.Count)
        {
            Console.Error.WriteLine($"No scene {sceneBuildIndex} in the build list");
            return null;
        }
        // Loads at once here; Unity finishes the load over later frames.
        BuildList[_active = sceneBuildIndex]();
        return new();
    }
}
