/*
 * A harvest field. After opening, it initialises every Harvest below it, and a touched item that
 * can be reaped adds one stock of the field's food.
 */
using System.Collections.Generic;

public class FieldHarvest : Field {
  private List<Harvest> items = new List<Harvest>();

  protected override void Post() {
    Utils.SetList(transform, items);
    foreach(var item in items) {
      item.Init(this);
    }
  }
  void Update() {
    FieldUpdate();
  }
  public void OnTouchHarvest(Harvest harvest) {
    if(harvest.DoReap()) {
      data.AddStock(Common.FieldToFoodType(type), 1);
      harvest.FinishReap();
    }
  }
}
