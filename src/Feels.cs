/// <summary>
/// Holds only a Type enum whose single member is Max.
/// </summary>
public class Feels {
  public enum Type {
    Max,
  }
}
