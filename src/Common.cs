/*
 * CharacterArea loads a dressed Character prefab under a UI parent, and FieldToFoodType maps
 * harvest fields to foods.
 */
using UnityEngine;

public static class Common {
  public class StockImage {
    public enum Type {
      Max,
    }
  }
  // キャラクターをUIに表示する
  public class CharacterArea {
    public enum Type {
      Popup,
    }
    public Character character;
    public CharacterArea(Type type, Manager m, Transform parent, Character.Type chara_type, int id, Clothes.Set clothes, CharacterUI.UIType ui_type) {
      character = Utils.Load("Prefab/Character/" + chara_type, parent).GetComponent<Character>();
      character.id = id;
      character.clothes = clothes;
      character.SetGraphics();
    }
    public void SetPosition(Vector2 pos) {
      Utils.SetPosition(character.transform, pos);
    }
  }
  public static Data.eFoodType FieldToFoodType(Field.Type type) {
    // Relies on the harvest members following the food order: HarvestApple (2) gives APPLE (0),
    // and HarvestMushroom (6) gives MUSHROOM (4).
    return (Data.eFoodType)(type - Field.Type.HarvestApple);
  }
}
