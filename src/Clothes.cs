/// <summary>
/// Groups the Set of head, tops and bottoms ids.
/// </summary>
public class Clothes {
  // -1 は装着なし
  [System.Serializable]
  public class Set {
    public int head = -1;
    public int tops = -1;
    public int bottoms = -1;
  }
}
