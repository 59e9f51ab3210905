/*
 * Tests smaller game parts. It covers harvest items that are reaped by tap and drag and later
 * regrow, and a gauge's sizes, easing, sprites and styles. It also covers SpriteCommon's sprite
 * lookups, the furniture dimension lists, and the wagon in the area purchase prompt with its part
 * order, mask layer and tints.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : Play {
  [Fact]
  public void TapAndDragReapRipeItemsWhichRegrow() {
    Start(d => d.SetOpening());
    // The opening field is closed and FieldHarvest opened in its place, and 0.1 s of frames let it
    // set up.
    m.field.Close();
    m.OpenField("FieldHarvest");
    Frames(0.1f);
    Harvest Item(int i) => Find<Harvest>($"FieldHarvest/ground/apple_{i}");
    TouchEvent Touch(int i) => Find<TouchEvent>($"FieldHarvest/ground/apple_{i}/touch");
    // Pressing apple 0, dragging to apple 1 and releasing reaps both. A second tap on the already
    // empty apple 0 adds nothing, so the APPLE stock expects 2, and apple 2 is still ripe.
    m.tm.Down(Touch(0));
    m.tm.Move(Touch(1));
    m.tm.Up(Touch(1));
    m.tm.Down(Touch(0));
    m.tm.Up(Touch(0));
    Assert.Equal(2, m.data.stock[(int)Data.eFoodType.APPLE]);
    Assert.Equal((Harvest.eState.NONE, 0f), (Item(0).state, Item(0).sr.color.a));
    Assert.Equal(Harvest.eState.RIPE, Item(2).state);

    // Counted from the reaping, apple 0 is still empty at 4.5 s, growing with partial alpha at 4.8
    // s and ripe at full alpha at 5.2 s.
    Frames(4.5f);
    Assert.Equal(Harvest.eState.NONE, Item(0).state);
    Frames(0.3f);
    Assert.Equal(Harvest.eState.GROW, Item(0).state);
    Assert.InRange(Item(0).sr.color.a, 0.1f, 0.9f);
    Frames(0.4f);
    Assert.Equal((Harvest.eState.RIPE, 1f), (Item(0).state, Item(0).sr.color.a));

    // A Harvest on a bare GameObject with no child parts expects init to stay false after Init.
    var bare = new GameObject("bare").AddComponent<Harvest>();
    bare.transform.SetParent(m.transform);
    bare.Init((FieldHarvest)m.field);
    Assert.False(bare.init);
  }

  [Fact]
  public void GaugeSizesEasesAndFills() {
    Start(d => d.SetOpening());
    var g = Utils.Load("Prefab/Common/Gauge", m.transform).GetComponent<Gauge>();
    g.Init();
    // Default Init makes the background 0.2 wide, the outline 0.22 and the empty bar 0.
    Assert.Equal(0.2f, g.bg.size.x, 4);
    Assert.Equal(0.22f, g.outline.size.x, 4);
    Assert.Equal(0f, g.bar.size.x);
    // The full bar is 0.18 wide, so 0.25 aims at 0.045. After 0.15 s the bar has eased only to
    // 0.018, and it reaches 0.045 with the middle sprite by 0.65 s. Passing true jumps straight to
    // full.
    g.Set(0.25f);
    Frames(0.15f);
    Assert.Equal(0.018f, g.bar.size.x, 4);
    Frames(0.5f);
    Assert.Equal((0.045f, "gauge_bar_middle"), (g.bar.size.x, g.bar.sprite.name));
    g.Set(1f, true);
    Assert.Equal((0.18f, "gauge_bar_full"), (g.bar.size.x, g.bar.sprite.name));

    // With the fixed-sprite flag on, the sprite given to SetSprite stays whatever the fill.
    g.SetFixSprite(true);
    g.SetSprite(new Sprite { name = "fixed" });
    g.Set(0.5f, true);
    Assert.Equal("fixed", g.bar.sprite.name);

    // Simple style with Gauge.Long widens the background to 0.51. The bar gets colour (0.37, 0.94,
    // 0) but keeps the 0.5 alpha set before Init.
    g.style = Gauge.Style.Simple;
    g.bar.color = Utils.Alpha(g.bar.color, 0.5f);
    g.Init(Gauge.Long);
    g.Set(1f, true);
    Assert.Equal((0.51f, new Color(0.37f, 0.94f, 0f, 0.5f)), (g.bg.size.x, g.bar.color));

    g.style = Gauge.Style.Timer;
    g.Init();
    g.Set(1f, true);
    Assert.Equal(0.49f, g.bar.size.x, 4);

    // FieldCustom moves the outline and text to layer 8, which the LayerMask stub names Field, and
    // masks the outline inside.
    g.FieldCustom();
    Assert.Equal((8, SpriteMaskInteraction.VisibleInsideMask, 8), (g.outline.gameObject.layer, g.outline.maskInteraction, g.text.gameObject.layer));
  }

  [Fact]
  public void CommonSpritesFollowTheirKeys() {
    // Chinese maps to index 1 for titles and development text but to 2 for language text. An
    // undefined button style such as 99, and furniture type None, both give null.
    SpriteCommon.Init();
    Assert.Equal("crepe_mini_3", SpriteCommon.GetCrepe(Data.eFoodType.FISH, Crepe.Mode.Mini).name);
    Assert.Equal("area_icon_1", SpriteCommon.GetAreaIcon(Data.AreaData.eArea.WOODS).name);
    Assert.Equal(("title_0", "title_1"), (SpriteCommon.GetTitle(Data.eLang.JAPANESE).name, SpriteCommon.GetTitle(Data.eLang.CHINESE).name));
    Assert.Equal("development_text_1", SpriteCommon.GetDevelopmentText(Data.eLang.CHINESE).name);
    Assert.Equal("language_text_2", SpriteCommon.GetLanguageText(Data.eLang.CHINESE).name);
    Assert.Equal("icon_button_arrow_up_1", SpriteCommon.GetIconButton(ButtonObject.State.Pressed, ButtonObject.ButtonStyle.ArrowUp).name);
    Assert.Equal("icon_button_orange_2", SpriteCommon.GetIconButton(ButtonObject.State.Disabled, ButtonObject.ButtonStyle.SepareteOrange).name);
    Assert.Null(SpriteCommon.GetIconButton(ButtonObject.State.Enabled, (ButtonObject.ButtonStyle)99));
    Assert.Equal(("required_bath", "required_bed"), (SpriteCommon.GetRequiredFurniture(Furniture.Type.Shower).name, SpriteCommon.GetRequiredFurniture(Furniture.Type.Bed).name));
    Assert.Null(SpriteCommon.GetRequiredFurniture(Furniture.Type.None));
  }

  [Fact]
  public void DimensionListsSkipEntriesWithoutColliderSortedByWidth() {
    // Ten groups are expected. Group 0 keeps entries 2 and 0 in order of collider width, 25 then
    // 42. Group 1 holds entry 1 alone, and group 9 is empty.
    FurnitureData.Init();
    var lists = FurnitureData.GetDimensionsList();
    Assert.Equal(10, lists.Count);
    Assert.Equal(new[] { (2, 25), (0, 42) }, lists[0].Select(d => (d.idx, d.collider_width)));
    Assert.Equal(new[] { (1, 50) }, lists[1].Select(d => (d.idx, d.collider_width)));
    Assert.Empty(lists[9]);
    Assert.Equal(Entity.Dir.Up, FurnitureData.GetPartsData(Furniture.Type.Bed, 1).ui_dir);
  }

  [Fact]
  public void PromptWagonPartsAreListedOrderedMaskedAndTinted() {
    // Store 1 gets two colours: the wagon body takes red and the roof blue.
    Start(d => { d.SetOpening(); d.store_data[1].color = new[] { Color.red, new Color(0f, 0f, 1f) }; });
    Tap("FieldMap/outside/bg/area_1/marker");
    var wagon = Find<Furniture>("FieldMapPlus/area/Wagon");
    // The first sort target lists body, wheel and roof at orders 10001 to 10003, above the shadow
    // at 10000. The roof sorts as a child of relation 0.
    var body = wagon.sort_targets[0];
    Assert.Equal(new[] { "wagon_body", "wagon_wheel", "wagon_roof" }, body.list.Select(p => p.GetSprite().name));
    Assert.Equal(new[] { 10001, 10002, 10003 }, body.list.Select(p => p.GetOrderInLayer()));
    Assert.Equal((10003, 10000), (body.LastOrderInLayer(), wagon.shadows[0].GetOrderInLayer()));
    Assert.Equal((FurnitureParts.SortType.Child, 0), (body.list[2].type, body.list[2].relation_id));
    // In the prompt, every part and the shadow sit on layer 8 and show only inside the mask, and
    // the wagon's touch region is off.
    Assert.All(body.list.Append(wagon.shadows[0]), p => Assert.Equal((8, SpriteMaskInteraction.VisibleInsideMask), (p.gameObject.layer, p.GetSpriteRenderer().maskInteraction)));
    Assert.Equal((Color.red, new Color(0f, 0f, 1f)), (body.GetColor(), body.list[2].GetColor()));
    Assert.False(Find<TouchEvent>("FieldMapPlus/area/Wagon/region").enabled);
    body.SetVisibility(false);
    Assert.All(body.list, p => Assert.False(p.GetSpriteRenderer().enabled));

    // Loading the first Shower part data into the roof replaces its offset, its 270 degree angle,
    // sprite, flips, sliced draw mode, size, tint, order 5 and sort type.
    var roof = body.list[2];
    roof.Set(FurnitureData.GetPartsData(Furniture.Type.Shower, 0).set[0].list[0]);
    Assert.Equal((new Vector3(0f, 0.1f), 270, "shower_0", true, false, SpriteDrawMode.Sliced), (roof.transform.localPosition, roof.GetEulerZ(), roof.GetSprite().name, roof.GetFlipX(), roof.GetFlipY(), roof.GetDrawMode()));
    Assert.Equal((new Vector2(0.3f, 0.2f), new Color(1f, 0.5f, 0.5f), 5, FurnitureParts.SortType.Parent), (roof.GetSpriteSize(), roof.GetColor(), roof.GetOrderInLayer(), roof.type));
  }
}
