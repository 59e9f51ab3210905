/*
 * Base of the xUnit tests. Each test object gets a fresh temp save folder and a camera. Start can
 * edit the save and then builds a new Manager, Frames steps the engine in 0.05 s ticks, and Tap
 * presses and releases a TouchEvent. Tests run one at a time because they share static state such
 * as SceneManager.lastLoaded and Loading.Loading.next_scene.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The host's part, as example/ plays it: a fresh save folder, a camera, a Manager, frames and taps.
public abstract class Play : IDisposable {
  protected Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
  protected Manager m;

  protected Play() {
    Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    SceneManager.lastLoaded = null;
    Loading.Loading.next_scene = Loading.Scene.None;
  }
  protected Manager Start(Action<Data> save = null) {
    if(save != null) {
      var data = Data.Load();
      save(data);
      data.Save();
    }
    // An earlier Manager is destroyed first, so only one runs while the engine steps.
    if(m != null) UnityEngine.Object.Destroy(m.gameObject);
    m = new GameObject("Manager").AddComponent<Manager>();
    m.ui_camera = camera;
    Frames(0.1f);
    return m;
  }
  protected static void Frames(float seconds) {
    // Math.Round keeps float error from dropping or adding a tick, so 0.7 s gives 14 steps.
    for(int i = 0; i < Math.Round(seconds / 0.05f); i++) Engine.Step(0.05f);
  }
  protected T Find<T>(string path) {
    return m.transform.Find(path).GetComponent<T>();
  }
  protected void Tap(string path) {
    var touch = Find<TouchEvent>(path);
    m.tm.Down(touch);
    m.tm.Up(touch);
  }
  public void Dispose() {
    if(m != null) UnityEngine.Object.Destroy(m.gameObject);
    UnityEngine.Object.Destroy(camera.gameObject);
  }
}
