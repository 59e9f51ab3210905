/// <summary>
/// Holds only the Motion enum, whose single member is None.
/// </summary>
public class RouteNode {
  public enum Motion {
    None,
  }
}
