/*
 * Plays the opening: the main dog enters with no accessories, and after the field finishes
 * opening, Update runs four timed steps one after another. The steps put a halo and cook hat on
 * the dog, start its departure speech, send it out and remove the halo, then mark the opening
 * done, save and load the Wagon scene. Each step's limit is armed by the previous step and reset
 * to -1 once it fires, and opening_elapsed_time restarts at every step.
 */
using UnityEngine;
using FixUI;
using Loading;
using static Common;

public class FieldOpening : Field
{
    /// <summary>
    /// Set in Init to the most recently initialized opening field.
    /// </summary>
    public static FieldOpening instance;

    /// <summary>
    /// Delays in seconds for each step, measured from the previous step; a negative value means the
    /// step is not armed, and CompletedOpen arms only the first.
    /// </summary>
    private float CookedHatLimit = -1.0f;
    private float SpeechLimit = -1.0f;
    private float GoOutLimit = -1.0f;
    private float FinishedLimit = -1.0f;

    private float opening_elapsed_time = 0.0f;
    
    private GameObject halo;

    public FieldOpening() { }

    public override void Init(Manager m)
    {
        instance = this;
        data = m.data;
        data.SetClothes(data.main_id, new Clothes.Set()); // 装飾品無し

        base.Init(m);

        main_dog.touch.SetEnabled(false);
        main_dog.SetManager(this);
        main_dog.FieldCookingMask();
        main_dog.SetDir(Entity.Dir.Down);
        main_dog.SetState(Character.State.Stay);
        main_dog.SetPose(CharacterParts.Pose.Stay_1);
        main_dog.SetExpireTime(-1.0f);
        main_dog.SetGraphics();

        Sound.PlayBgm(Sound.BgmType.Field_0, true);
        Sound.SetBgmNormal();

        Post();

        Sound.PlaySe(Sound.SeType.FieldOpen);
    }

    protected override void Post()
    {
        main_dog.SetTerritory(GetDefaultTerritory());
        main_dog.SetPurposePos(Target.Purpose.AnonymousEnter);
    }

    public override Territory GetDefaultTerritory()
    {
        return GetTerritory(Territory.Type.Background);
    }

    /// <summary>
    /// Starts the chain: the hat step runs 0.5 s after opening completes.
    /// </summary>
    protected override void CompletedOpen(bool first_time)
    {
        opening_elapsed_time = 0.0f;
        CookedHatLimit = 0.5f;
    }

    void Update()
    {
        FieldUpdate();

        opening_elapsed_time += Time.deltaTime;                     

        // Only one branch runs per frame and each one resets the timer, so the steps fire in order
        // after 0.5, 0.5, 2.0 and 3.0 seconds, about 6 seconds from open to departure.
        if (CookedHatLimit > 0.0f && opening_elapsed_time >= CookedHatLimit)                 
        {
            opening_elapsed_time = 0.0f;

            CookedHatLimit = -1.0f;
            SetCookedHat();

            SpeechLimit = 0.5f;
        }
        else if (SpeechLimit > 0.0f && opening_elapsed_time >= SpeechLimit)
        {
            opening_elapsed_time = 0.0f;

            SpeechLimit = -1.0f;
            main_dog.SetDepartureSpeech();

            GoOutLimit = 2.0f;
        }
        else if (GoOutLimit > 0.0f && opening_elapsed_time >= GoOutLimit)
        {
            opening_elapsed_time = 0.0f;

            GoOutLimit = -1.0f;
            main_dog.SetPurpose(Target.Purpose.AnonymousExit);

            FinishedLimit = 3.0f;

            Object.Destroy(halo);
        }
        else if (FinishedLimit > 0.0f && opening_elapsed_time >= FinishedLimit)
        {
            opening_elapsed_time = 0.0f;

            FinishedLimit = -1.0f;

            Depart();
        }
    }

    /// <summary>
    /// Adds the halo above the dog's head at y 0.26 and gives its two sprites, halo_1 and halo_2,
    /// sort orders 2002 and 2003. It then puts head clothes 0 on the dog and also stores them in
    /// data, so the hat is part of the save.
    /// </summary>
    private void SetCookedHat()
    {
        halo = Utils.Load("Prefab/Common/halo", main_dog.transform);

        Utils.SetPosition(halo.transform, new Vector2(0.0f, 0.26f));

        for(int i = 0; i < 2; i++)
        {
            var sr = halo.transform.Find("halo_" + (i + 1)).GetComponent<SpriteRenderer>();
            sr.sortingOrder = 2002 + i;

            sr.gameObject.layer = LayerMask.NameToLayer("Field");
            sr.maskInteraction = SpriteMaskInteraction.VisibleInsideMask; // Spriteから"Element 0"のマスクされない。ここで設定が必要
        }

        main_dog.AddClothesHead(0);
        main_dog.FieldCookingMask();
        main_dog.SetPose(CharacterParts.Pose.Stay_3);
        main_dog.SetGraphics();

        Sound.PlaySe(Sound.SeType.Plus);

        // セーブする　クック帽装着の情報も保存
        data.SetClothesHead(main_dog.id, 0);
        data.Save();
    }

    /// <summary>
    /// Final step: SetOpening and the save happen before Close, and then the Wagon scene loads with
    /// id 0 and 0.3 as the last argument.
    /// </summary>
    private void Depart()
    {
        data.SetOpening();

        // セーブする　クック帽装着の情報も保存
        data.Save();

        Close(false);

        Sound.PlayBgm(Sound.BgmType.Loading, false);
        Sound.ResetSetting();

        Loading.Loading.Next(Scene.Wagon, 0, 0.3f);
    }
}
