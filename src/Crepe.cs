/// <summary>
/// Holds only the Mode enum: Normal, Mini and the count Max.
/// </summary>
public class Crepe {
  public enum Mode {
    Normal,
    Mini,
    Max,
  }
}
