// Stand-in for Unity's scene loading: a scene is code, in Engine.scenes, that makes its objects.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(string sceneName)
    {
        // Loads at once, unlike Unity.
        Engine.objects.Clear();
        Engine.scenes[sceneName]();
    }
}
