// A plain stand-in for the Unity engine's scene loader: a scene loads at the start of the next frame.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static System.Action[] scenes; // the builders the start registers, one a scene index
    internal static int? pending;
    public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
}
