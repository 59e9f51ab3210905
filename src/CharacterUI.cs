/// <summary>
/// Holds only the UIType enum taken by Common.CharacterArea's constructor.
/// </summary>
public class CharacterUI {
  public enum UIType {
    Status,
  }
}
