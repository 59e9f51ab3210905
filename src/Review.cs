/// <summary>
/// Holds only a State enum whose single member is Max.
/// </summary>
public class Review {
  public enum State {
    Max,
  }
}
