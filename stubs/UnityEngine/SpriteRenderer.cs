// Stand-in for the Unity engine: sprite draw settings (nothing is drawn).
namespace UnityEngine;

public enum SpriteDrawMode { Simple, Sliced, Tiled }
public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }

public class SpriteRenderer : Renderer {
  public Sprite sprite;
  public bool flipX, flipY;
  public SpriteDrawMode drawMode;
  public Vector2 size;
  public Color color = Color.white;
  public SpriteMaskInteraction maskInteraction;
}
