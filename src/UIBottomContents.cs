public class UIBottomContents {
  public enum ControllerType {
    /// <summary>
    /// Map is the only controller type, value 0.
    /// </summary>
    Map,
  }
}
