// Part of the plain stand-in for the Unity engine (see UnityEngine.cs).
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
}
