/*
 * Holds the renderers a character is drawn with: one head, plus three pieces each for tops and
 * bottoms that Character.SetGraphics fills by index 0 to 2.
 */
using UnityEngine;

public class CharacterParts : MonoBehaviour {
  public enum Pose {
    Stay_1,
    Stay_3,
    Shower_1,
    SwimmingStay_1,
    SwimmingWalk_1,
    Sleep_1,
    Looking_1,
    ShakeOff_1,
  }
  public enum Parts {
    Tops_L,
    Tops_M,
    Tops_R,
    Bottoms_L,
    Bottoms_M,
    Bottoms_R,
  }
  public enum HeadParts {
    Max_Pajamas = 1,
    Max = 2,
  }
  public enum TopsParts {
    Max_Pajamas = 1,
    Max = 2,
  }
  public enum BottomsParts {
    Max = 2,
  }
  public SpriteRenderer head;
  public SpriteRenderer[] tops = new SpriteRenderer[3];
  public SpriteRenderer[] bottoms = new SpriteRenderer[3];
}
