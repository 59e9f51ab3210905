using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class OpeningTests : Play {
  [Fact]
  public void NewGameDressesTheDogSpeaksAndLeavesForTheWagon() {
    Start();
    var dog = m.field.main_dog;
    Assert.IsType<FieldOpening>(m.field);
    Assert.Null(dog.parts.head.sprite);
    Assert.Equal(new Vector3(0f, -0.3f), dog.transform.position);

    Frames(0.7f);
    Assert.Equal("cook_hat_down", dog.parts.head.sprite.name);
    Assert.NotNull(dog.transform.Find("halo"));
    Assert.Equal(0, Data.Load().worker[0].clothes.head);
    Assert.Null(dog.speech);

    Frames(0.5f);
    Assert.NotNull(dog.speech);
    Frames(2f);
    Assert.Equal(Target.Purpose.AnonymousExit, dog.target.purpose);
    Assert.Null(dog.transform.Find("halo"));
    Assert.Null(SceneManager.lastLoaded);

    Frames(3f);
    Assert.True(Data.Load().opening);
    Assert.Null(m.field);
    Assert.Equal("bgm_loading", Sound.instance.bgm.clip.name);
    Assert.Equal("Loading", SceneManager.lastLoaded);
    Assert.Equal((Loading.Scene.Wagon, 0, 0.3f), (Loading.Loading.next_scene, Loading.Loading.next_id, Loading.Loading.delay));

    Start();
    Assert.IsType<FieldMap>(m.field);
  }

  [Fact]
  public void DogWalksItsRouteUsingUpExpireAtEachWaypoint() {
    Start();
    var dog = m.field.main_dog;
    Frames(3.4f);
    Assert.Equal(new Vector2(1f, -0.3f), dog.target.distination);
    Assert.Equal(2, dog.target.RouteCount());
    dog.target.expire = 2;
    Frames(1.2f);
    Assert.Equal((1, 1), (dog.target.RouteCount(), dog.target.expire));
    Frames(1.2f);
    Assert.Equal((0, 0), (dog.target.RouteCount(), dog.target.expire));
    Assert.True(dog.target.IsThereLastPos(dog.transform.position));
  }

  [Fact]
  public void PurposesTellHarvestAndCooking() {
    Assert.True(Target.IsHarvest(Target.Purpose.HarvestMushroom));
    Assert.False(Target.IsHarvest(Target.Purpose.ExitHarvest));
    Assert.True(Target.IsCooking(Target.Purpose.Plate_2));
    Assert.False(Target.IsCooking(Target.Purpose.Cooking));
  }
}
