/*
 * Sets text and colour on its object's TextMesh; Init must run before either setter.
 */
using UnityEngine;

public class CustomText : MonoBehaviour {
  private TextMesh text_mesh;

  public void Init() {
    text_mesh = GetComponent<TextMesh>();
  }
  public void SetText(string text) {
    text_mesh.text = text;
  }
  public void SetColor(Color color) {
    text_mesh.color = color;
  }
}
