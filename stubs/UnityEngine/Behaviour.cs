// Stand-in for the Unity engine: a component that can be switched on and off.
namespace UnityEngine;

public class Behaviour : Component {
  internal bool started;
  public bool enabled { get; set; } = true;
  internal bool Live => !destroyed && enabled && gameObject.Active;
}
