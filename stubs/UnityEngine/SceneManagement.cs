// Stand-in for the Unity engine's scene manager: no scene files exist here, so a load only makes that
// scene's name the active one.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    static Scene active;

    public static Scene GetActiveScene()
    {
        return active;
    }

    public static void LoadScene(string sceneName)
    {
        active.name = sceneName;
    }
}
