// Stand-in for the Unity engine: a camera marker; main is the first one in the scene.
using System.Linq;
namespace UnityEngine;

public class Camera : Behaviour {
  public static Camera main => GameObject.roots.Select(r => r.GetComponentInChildren<Camera>()).FirstOrDefault(c => c is not null);
}
