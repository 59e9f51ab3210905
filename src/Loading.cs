/*
 * Stores the scene, id and delay to load next in static fields, which outlive the scene change,
 * and then loads the scene named Loading.
 */
using UnityEngine.SceneManagement;

namespace Loading {
  public enum Scene {
    None = -1,
    Wagon,
    Villa,
  }
  // 次に読み込むシーンを覚えて Loading シーンへ
  public static class Loading {
    public static Scene next_scene = Scene.None;
    public static int next_id = -1;
    public static float delay;

    public static void Next(Scene scene, int id, float delay = 0f) {
      next_scene = scene;
      next_id = id;
      Loading.delay = delay;
      SceneManager.LoadScene("Loading");
    }
  }
}
