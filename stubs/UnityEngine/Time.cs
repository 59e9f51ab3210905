// Stand-in for the Unity engine: the length of the current frame, set by Engine.Step.
namespace UnityEngine;

public static class Time {
  public static float deltaTime;
}
