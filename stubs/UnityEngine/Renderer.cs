// Stand-in for the Unity engine: draw settings of a component (nothing is drawn).
namespace UnityEngine;

public class Renderer : Component {
  public int sortingOrder;
  public bool enabled = true;
  public Material material;
}
