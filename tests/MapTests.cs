/*
 * Tests the field map. It checks the icon each area marker shows for locked, owned and unbuilt
 * areas, and where the dog marker stands. It also checks what a tap does: travel to an owned area,
 * a purchase prompt for the woods, a notice for later areas, or the villa only when owned. Taps or
 * releases on nothing close the map or reset the markers. Each test sets up the save through
 * Start's callback and reads results back from Data.Load, Loading.Loading and the sound player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using eArea = Data.AreaData.eArea;

public class MapTests : Play {
  /// <summary>
  /// Area markers are numbered 0 to 4 under the map background, and the villa has its own marker
  /// path.
  /// </summary>
  static string Marker(int i) => $"FieldMap/outside/bg/area_{i}/marker";
  const string Villa = "FieldMap/outside/bg/villa/marker";

  [Fact]
  public void MapMarksLockedAndDevelopingAreasAndTheDog() {
    // Street is registered at 0 and woods at 1, so marker 0 expects a lock and marker 1 the plain
    // marker. Areas 2 to 4 expect the development icon raised to y 0.07, a stopped animator and
    // their own MapArea state.
    Start(d => { d.SetOpening(); d.SetStoreReg(eArea.STREET, 0); d.SetStoreReg(eArea.WOODS, 1); d.SetMainArea(eArea.WOODS); });
    Assert.Equal("lock_icon", Find<ButtonObject>(Marker(0)).mark.sprite.name);
    Assert.Equal("map_marker", Find<ButtonObject>(Marker(1)).mark.sprite.name);
    for(int i = 2; i < 5; i++) {
      Assert.Equal("development_icon", Find<ButtonObject>(Marker(i)).mark.sprite.name);
      Assert.Equal(0.07f, Find<ButtonObject>(Marker(i)).mark.transform.localPosition.y, 4);
      Assert.Equal(0f, Find<Animator>(Marker(i)).speed);
      Assert.Equal("MapArea_" + i, Find<Animator>($"FieldMap/outside/bg/area_{i}").state);
    }
    Assert.Equal("lock_icon", Find<ButtonObject>(Villa).mark.sprite.name);
    // The dog sits in the main area, woods, at (0.25, 0.13).
    Assert.Equal(new Vector3(0.25f, 0.13f), m.transform.Find("FieldMap/outside/bg/area_1/dog").localPosition);

    // The save folder stays the same for the whole test, so this Start keeps the earlier save and
    // only moves the main place to the villa.
    Start(d => d.SetMainPlace(Data.ePlace.VILLA_AREA));
    Assert.Equal(new Vector3(0.13f, 0.12f), m.transform.Find("FieldMap/outside/bg/villa/dog").localPosition);
  }

  [Fact]
  public void TapOnOwnedAreaTravelsThereOnce() {
    Start(d => { d.SetOpening(); d.SetStoreReg(eArea.WOODS, 1); });
    Tap(Marker(1));
    var saved = Data.Load();
    Assert.Equal((Data.ePlace.WORK_AREA, eArea.WOODS), (saved.main_place, saved.main_area));
    Assert.Equal("bgm_loading", Sound.instance.bgm.clip.name);
    Assert.Equal((Loading.Scene.Wagon, 1), (Loading.Loading.next_scene, Loading.Loading.next_id));
    // next_scene is cleared by hand so the tap on locked area 0 can be seen to request nothing.
    Loading.Loading.next_scene = Loading.Scene.None;
    Tap(Marker(0));
    Assert.Equal(Loading.Scene.None, Loading.Loading.next_scene);
  }

  [Fact]
  public void BuyingWoodsPaysSavesAndLoadsAfterTheSpeech() {
    // 3500 coins against the 3000 price leaves 500, which both the save and UI.coin must show. The
    // wagon load only comes 2 s later, after the speech.
    Start(d => { d.SetOpening(); d.SetCoinCount(3500); });
    Tap(Marker(1));
    Assert.Equal("3000", Find<TextMesh>("FieldMapPlus/price/text").text);
    Tap("FieldMapPlus/ok_button");
    var saved = Data.Load();
    Assert.Equal((1, eArea.WOODS, 500, 500), (saved.store_data[1].reg, saved.main_area, saved.coin, UI.coin));
    Assert.Equal(Loading.Scene.None, Loading.Loading.next_scene);
    Frames(2f);
    Assert.Equal((Loading.Scene.Wagon, 1), (Loading.Loading.next_scene, Loading.Loading.next_id));
  }

  [Fact]
  public void ShortOfCoinsOkDoesNothingAndCloseRemovesThePrompt() {
    // With only 100 coins the price shows red, and OK leaves both the registration and the coins
    // as they were.
    Start(d => { d.SetOpening(); d.SetCoinCount(100); });
    Tap(Marker(1));
    Assert.Equal(Color.red, Find<TextMesh>("FieldMapPlus/price/text").color);
    Tap("FieldMapPlus/ok_button");
    Assert.Equal((0, 100), (Data.Load().store_data[1].reg, Data.Load().coin));
    Tap("FieldMapPlus/close_button");
    Assert.Null(m.transform.Find("FieldMapPlus"));
  }

  [Fact]
  public void AreaPastWoodsShowsTheNoticeUntilTheMapCloses() {
    Start(d => d.SetOpening());
    Tap(Marker(2));
    // The notice hangs under the camera, not the Manager, so it is looked up there.
    Assert.Equal("development_text_0", camera.transform.Find("DevelopmentInfo").GetComponent<SpriteRenderer>().sprite.name);
    // A Down with null stands for a touch on nothing.
    m.tm.Down(null);
    Assert.Null(camera.transform.Find("DevelopmentInfo"));
  }

  [Fact]
  public void VillaLoadsOnlyWhenOwned() {
    Start(d => d.SetOpening());
    Tap(Villa);
    Assert.Equal(Loading.Scene.None, Loading.Loading.next_scene);
    // Setting villa_data.reg to 1 counts as owning the villa.
    Start(d => d.villa_data.reg = 1);
    Tap(Villa);
    Assert.Equal(Data.ePlace.VILLA_AREA, Data.Load().main_place);
    Assert.Equal(Loading.Scene.Villa, Loading.Loading.next_scene);
  }

  [Fact]
  public void TapOnNothingClosesTheMap() {
    Start(d => d.SetOpening());
    // The marker is fetched before the map closes so its TouchEvent can still be checked
    // afterwards.
    var marker = Find<TouchEvent>(Marker(0));
    Tap(Marker(1));
    Assert.Equal("bgm_map", Sound.instance.bgm.clip.name);
    m.tm.Down(null);
    Assert.Null(m.field);
    Assert.False(marker.enabled);
    Assert.Null(m.transform.Find("FieldMapPlus"));
    Assert.Equal("bgm_field_0", Sound.instance.bgm.clip.name);
  }

  [Fact]
  public void PressReleasedElsewhereResetsTheOpenMarkers() {
    Start(d => d.SetOpening());
    // Pressing marker 0 and releasing on nothing loads no scene. Markers 0 and 1 return to a
    // running MapMarker animation, while 2 to 4 stay stopped with no state.
    m.tm.Down(Find<TouchEvent>(Marker(0)));
    m.tm.Up(null);
    for(int i = 0; i < 5; i++) {
      Assert.Equal(i < 2 ? "MapMarker" : null, Find<Animator>(Marker(i)).state);
      Assert.Equal(i < 2 ? 1f : 0f, Find<Animator>(Marker(i)).speed);
    }
    Assert.Null(SceneManager.lastLoaded);
  }
}
