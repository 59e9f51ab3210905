// Stand-in for the Unity engine: always playing; the save folder is settable.
using System.IO;
namespace UnityEngine;

public static class Application {
  static string path;
  public static bool isPlaying => true;
  public static string persistentDataPath {
    get => Directory.CreateDirectory(path ??= Path.Combine(Path.GetTempPath(), "UnityEngine-standin")).FullName;
    set => path = value;
  }
}
