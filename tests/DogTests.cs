/*
 * Tests the opening scene and how the dog is drawn. A new game starts in FieldOpening, where the
 * dog dresses, speaks and walks off. The save then records the opening, and Loading is asked for
 * the wagon, after which a second start opens FieldMap instead. Other tests check that reaching
 * each route waypoint uses up one expire, that clothes sprites and tints follow direction and
 * pose, and the harvest and cooking purpose checks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DogTests : Play {
  [Fact]
  public void NewGameDressesTheDogSpeaksAndLeavesForTheWagon() {
    Start();
    var dog = m.field.main_dog;
    Assert.IsType<FieldOpening>(m.field);
    Assert.Null(dog.parts.head.sprite);
    Assert.Equal(new Vector3(0f, -0.3f), dog.transform.position);

    // Times add up from Start's own 0.1 s, so these checks fall at 0.8 s, 1.3 s, 3.3 s and 6.3 s.
    // By 0.8 s the hat and halo are on and head clothes 0 is saved, but the dog has not spoken
    // yet.
    Frames(0.7f);
    Assert.Equal("cook_hat_down", dog.parts.head.sprite.name);
    Assert.NotNull(dog.transform.Find("halo"));
    Assert.Equal(0, Data.Load().worker[0].clothes.head);
    Assert.Null(dog.speech);

    Frames(0.5f);
    Assert.NotNull(dog.speech);
    Frames(2f);
    // At 3.3 s the dog leaves with AnonymousExit and the halo is gone, yet no scene has been asked
    // for.
    Assert.Equal(Target.Purpose.AnonymousExit, dog.target.purpose);
    Assert.Null(dog.transform.Find("halo"));
    Assert.Null(SceneManager.lastLoaded);

    // Only at 6.3 s does the opening end: the save flag is set, the field closes and Loading gets
    // the wagon with id 0 and a 0.3 s delay.
    Frames(3f);
    Assert.True(Data.Load().opening);
    Assert.Null(m.field);
    Assert.Equal("bgm_loading", Sound.instance.bgm.clip.name);
    Assert.Equal("Loading", SceneManager.lastLoaded);
    Assert.Equal((Loading.Scene.Wagon, 0, 0.3f), (Loading.Loading.next_scene, Loading.Loading.next_id, Loading.Loading.delay));

    // With the opening flag now saved in the same folder, a second Start expects FieldMap rather
    // than FieldOpening.
    Start();
    Assert.IsType<FieldMap>(m.field);
  }

  [Fact]
  public void DogWalksItsRouteUsingUpExpireAtEachWaypoint() {
    Start();
    var dog = m.field.main_dog;
    // At 3.5 s the dog heads for (1, -0.3) with two waypoints left. Setting expire to 2 makes each
    // reached waypoint visible, as route and expire fall together from 2/2 to 1/1 at 4.7 s and to
    // 0/0 at 5.9 s.
    Frames(3.4f);
    Assert.Equal(new Vector2(1f, -0.3f), dog.target.distination);
    Assert.Equal(2, dog.target.RouteCount());
    dog.target.expire = 2;
    Frames(1.2f);
    Assert.Equal((1, 1), (dog.target.RouteCount(), dog.target.expire));
    Frames(1.2f);
    Assert.Equal((0, 0), (dog.target.RouteCount(), dog.target.expire));
    // Once the route is empty, the dog's own position counts as its last position.
    Assert.True(dog.target.IsThereLastPos(dog.transform.position));
  }

  [Fact]
  public void DogDrawsClothesByDirectionPoseAndReplica() {
    Start();
    var dog = new Common.CharacterArea(Common.CharacterArea.Type.Popup, m, m.transform, Character.Type.Dog, 0, new Clothes.Set { head = 1, tops = 1, bottoms = 0 }, CharacterUI.UIType.Status).character;
    var p = dog.parts;
    dog.SetDir(Entity.Dir.Right);
    dog.SetPose(CharacterParts.Pose.Stay_3);
    dog.SetGraphics();
    // Facing right uses side sprites with flipX set on the head. Head and tops take tints, and the
    // bottoms stay white.
    Assert.Equal(("cook_hat_side", new Color(1f, 0.6f, 0.6f), true), (p.head.sprite.name, p.head.color, p.head.flipX));
    Assert.Equal(("shirt_1_side_0_M", new Color(0.6f, 0.6f, 1f)), (p.tops[1].sprite.name, p.tops[1].color));
    Assert.Equal(("pants_1_side_0_R", Color.white), (p.bottoms[2].sprite.name, p.bottoms[2].color));

    // Sleep_1 in clothes 1/1/0 leaves head, tops and bottoms without sprites. Clothes 0/0/0 switch
    // to the night cap and pajamas instead.
    dog.SetPose(CharacterParts.Pose.Sleep_1);
    dog.SetGraphics();
    Assert.Equal((null, null, null), (p.head.sprite, p.tops[0].sprite, p.bottoms[0].sprite));
    dog.clothes = new Clothes.Set { head = 0, tops = 0, bottoms = 0 };
    dog.SetGraphics();
    Assert.Equal(("night_cap_side", "pajamas_0_side_0_L"), (p.head.sprite.name, p.tops[0].sprite.name));
    Assert.Equal("pajamas_0_down_1_R", SpriteClothes.Tops(0, Entity.Dir.Down, CharacterParts.Pose.Sleep_1, CharacterParts.Parts.Tops_R, 1).name);

    // Swimming keeps only the bottoms, drawn as pants_3, and ShakeOff clears all three parts.
    dog.SetPose(CharacterParts.Pose.SwimmingStay_1);
    dog.SetGraphics();
    Assert.Equal((null, null, "pants_3_side_0_L"), (p.head.sprite, p.tops[0].sprite, p.bottoms[0].sprite.name));
    dog.SetPose(CharacterParts.Pose.ShakeOff_1);
    dog.SetGraphics();
    Assert.Equal((null, null, null), (p.head.sprite, p.tops[2].sprite, p.bottoms[2].sprite));
  }

  [Fact]
  public void PurposesTellHarvestAndCooking() {
    Assert.True(Target.IsHarvest(Target.Purpose.HarvestMushroom));
    Assert.False(Target.IsHarvest(Target.Purpose.ExitHarvest));
    Assert.True(Target.IsCooking(Target.Purpose.Plate_2));
    Assert.False(Target.IsCooking(Target.Purpose.Cooking));
  }
}
