/// <summary>
/// Holds only the SpecificID enum, which Character passes as None.
/// </summary>
public class Route {
  public enum SpecificID {
    None,
  }
}
