// Part of the Unity stand-in for the engine.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string escenaCargada;

    public static void LoadScene(string sceneName)
    {
        GameObject.enEscena.Clear();
        escenaCargada = sceneName;
    }
}
