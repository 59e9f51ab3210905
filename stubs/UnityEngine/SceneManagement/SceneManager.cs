// Stand-in for the Unity engine: records the scene asked for and loads nothing.
namespace UnityEngine.SceneManagement;

public static class SceneManager {
  public static string lastLoaded { get; set; }
  public static void LoadScene(string sceneName) => lastLoaded = sceneName;
}
