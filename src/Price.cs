/// <summary>
/// Area purchase prices by eArea index: STREET 0, WOODS 3000, ISLAND 15000.
/// </summary>
public static class Price {
  private static readonly int[] NextArea = { 0, 3000, 6000, 10000, 15000 };

  public static int BuyNextArea(Data.AreaData.eArea area) {
    return NextArea[(int)area];
  }
}
