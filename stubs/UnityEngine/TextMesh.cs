// Stand-in for the Unity engine: text to show (nothing is drawn).
namespace UnityEngine;

public class TextMesh : Component {
  public string text;
  public Color color = Color.white;
}
