/// <summary>
/// Requirement text keys, with Max as the count of members.
/// </summary>
public enum RequiredText {
  RequiredBath,
  RequiredBad,
  Max,
}
