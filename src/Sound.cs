/*
 * Plays music and sound effects through one persistent instance. Init creates it from a Resources
 * prefab only once and keeps it across scene loads. All the static methods go through that
 * instance, so Init must run first.
 */
using UnityEngine;

public class Sound : MonoBehaviour {
  public enum BgmType {
    Field_0,
    Field_1,
    Field_2,
    Field_3,
    Field_4,
    Loading,
    Map,
    Harvest,
    Max,
  }
  public enum SeType {
    FieldOpen,
    Plus,
    Max,
  }
  public static Sound instance;
  public AudioSource bgm;
  public AudioSource se;
  public AudioClip[] bgm_clips = new AudioClip[(int)BgmType.Max];
  public AudioClip[] se_clips = new AudioClip[(int)SeType.Max];

  public static void Init() {
    if(instance == null) {
      var prefab = (GameObject)Resources.Load("Prefab/Data/Sound");
      instance = Instantiate(prefab).GetComponent<Sound>();
      instance.name = prefab.name;
      DontDestroyOnLoad(instance.gameObject);
    }
  }
  public static void PlayBgm(BgmType type, bool loop) {
    instance.bgm.clip = instance.bgm_clips[(int)type];
    instance.bgm.loop = loop;
    instance.bgm.Play();
  }
  public static void PlayBgm(Field.Type type, bool loop) {
    // Map and Opening have their own music; every other field type plays Harvest.
    PlayBgm(type == Field.Type.Map ? BgmType.Map : type == Field.Type.Opening ? BgmType.Field_0 : BgmType.Harvest, loop);
  }
  // エリアごとの曲
  public static void PlayBgm(Data.AreaData.eArea area, bool loop) {
    // Relies on eArea matching the first five tracks: STREET plays Field_0 and ISLAND plays
    // Field_4.
    PlayBgm((BgmType)area, loop);
  }
  public static void SetBgmNormal() {
    instance.bgm.volume = 1f;
  }
  public static void ResetSetting() {
    instance.bgm.pitch = 1f;
    instance.se.pitch = 1f;
    SetBgmNormal();
  }
  public static void PlaySe(SeType type) {
    // PlayOneShot plays over any sound already going rather than replacing it.
    instance.se.PlayOneShot(instance.se_clips[(int)type]);
  }
}
