/*
 * Runs the game without a window. It points the save folder at a fresh temporary path, creates a
 * camera and a Manager, and steps frames until a scene has loaded. It prints the opening result,
 * then saves enough coins to buy WOODS and swaps in a new Manager that reads that save. Finally it
 * taps the map marker and the OK button through TouchManager, waits until the dog's Speech object
 * is gone, and prints the coins, the area's reg and the next scene.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host's part: builds the scene, runs the frames, taps through TouchManager and prints.
public static class Program {
  static Manager StartManager(Camera camera) {
    var m = new GameObject("Manager").AddComponent<Manager>();
    m.ui_camera = camera;
    return m;
  }
  /// <summary>
  /// Checks done before each step and gives up after 1000 steps of 0.1 s, about 100 seconds of game
  /// time, without reporting that it ran out.
  /// </summary>
  static void FramesUntil(Func<bool> done) {
    for(int i = 0; i < 1000 && !done(); i++) {
      Engine.Step(0.1f);
    }
  }
  /// <summary>
  /// A press and a release on the same TouchEvent, so TouchManager fires its ClickUp unless the
  /// event is disabled or touches are ignored.
  /// </summary>
  static void Tap(Manager m, string path) {
    var touch = m.transform.Find(path).GetComponent<TouchEvent>();
    m.tm.Down(touch);
    m.tm.Up(touch);
  }
  public static void Main() {
    // A new folder on each run means Data.Load finds no data.json and builds a fresh save.
    Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "crepe-example-" + Guid.NewGuid().ToString("N"));
    Directory.CreateDirectory(Application.persistentDataPath);
    var camera = new GameObject("Main Camera").AddComponent<Camera>();

    var m = StartManager(camera);
    FramesUntil(() => SceneManager.lastLoaded != null);
    var data = Data.Load();
    Console.WriteLine($"opening: done={data.opening} head={data.worker[data.main_id].clothes.head} scene={SceneManager.lastLoaded} next={Loading.Loading.next_scene} {Loading.Loading.next_id}");

    // WOODS costs 3000, so 500 more gives 3500 coins; saving before the new Manager starts lets
    // its Start load this amount.
    data.SetCoinCount(Price.BuyNextArea(Data.AreaData.eArea.WOODS) + 500);
    data.Save();
    UnityEngine.Object.Destroy(m.gameObject);
    m = StartManager(camera);
    Engine.Step(0.1f); // Manager.Start opens the map
    Engine.Step(0.1f); // its opening frame ends and the markers are set up
    Tap(m, "FieldMap/outside/bg/area_1/marker");
    Console.WriteLine($"purchase: price shown={m.transform.Find("FieldMapPlus/price/text").GetComponent<TextMesh>().text}");
    Tap(m, "FieldMapPlus/ok_button");
    FramesUntil(() => m.transform.Find("FieldMapPlus/Dog/Speech") == null);
    data = Data.Load();
    Console.WriteLine($"purchase: coins={data.coin} woods owned={data.store_data[1].reg == 1} ui coins={UI.coin} next={Loading.Loading.next_scene} {Loading.Loading.next_id}");
  }
}
