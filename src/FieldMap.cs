/*
 * Builds the world map on the outside territory's background and turns each area marker and the
 * villa marker into a button. Clicking a registered area or the villa saves and starts loading the
 * next scene through SetLoading. Clicking an area that has not been bought opens an AreaPrompt
 * that shows its price. Its OK button (FixNextArea) pays, registers the area and saves, and the
 * dog's departure speech then ends in FinishedMessage, which loads the reserved scene. Areas past
 * WOODS show a development icon and open DevelopmentInfo instead. reserved_next_scene and
 * reserved_scene_id carry the chosen target from ChangeMap to that final load.
 */
using System.Collections.Generic;
using UnityEngine;
using FixUI;
using Loading;
using static Common;

public class FieldMap : Field
{
    /// <summary>
    /// Area marker buttons in loop index order, so buttons[(int)area] finds an area's marker;
    /// SetDefaultAnimation and Close walk this list.
    /// </summary>
    private List<ButtonObject> buttons = new List<ButtonObject>();
    private ButtonObject b_villa;
    /// <summary>
    /// Dog icon that marks the current location; it is taken from an area's "dog" child and moved
    /// under the current area or the villa in Post.
    /// </summary>
    private SpriteRenderer icon_dog;

    /// <summary>
    /// FixPos entry built from the villa object and the UI camera; registered with FixUI in Post
    /// and removed again in SetLoading and Close.
    /// </summary>
    private FixPos fix_pos_obj;
    /// <summary>
    /// Target kept from ChangeMap until the purchase speech finishes; FinishedMessage passes both
    /// values to SetLoading.
    /// </summary>
    private Loading.Scene reserved_next_scene = Scene.None;
    private int reserved_scene_id = -1;

    private AreaPrompt area_prompt;
    private DevelopmentInfo development_info;

    private static readonly string DefaultAnimation = "MapMarker";
    /// <summary>
    /// Local offsets for the dog icon: indexed by (int)area for area scenes, while entry 5 is used
    /// under the villa.
    /// </summary>
    private static readonly Vector2[] DogIconPos = {
        new Vector2(0.08f, 0.15f),
        new Vector2(0.25f, 0.13f),
        new Vector2(0.19f, 0.00f),
        new Vector2(-0.18f, 0.10f),
        new Vector2(0.04f, 0.12f),
        new Vector2(0.13f, 0.12f)
    };

    public FieldMap() { }

    public override void Init(Manager m)
    {
        SetProperty(m);
        OpenFrame();
        SetTerritory();

        // A cancel touch on the map only releases the Map controller button in the bottom UI.
        SetCancelTouchEvent(delegate ()
        {
            UI.CancelControllerButton(UIBottomContents.ControllerType.Map);
        });

        state = State.Open;

        Sound.PlayBgm(type, true);
    }

    protected override void Post()
    {
        // Everything is looked up by child name: area_<i> with its marker and optional dog child,
        // and villa with its marker; a missing name gives null and the following GetComponent
        // throws.
        var map = GetTerritory(Territory.Type.FieldOutside).GetBg();
        for (int i = 0; i < (int)Data.AreaData.eArea.Max; i++)
        {
            var t = map.transform.Find("area_" + i);
            Animator a = t.GetComponent<Animator>();
            Utils.Play(a, "MapArea_" + i, 1.0f);

            ButtonObject b = t.Find("marker").GetComponent<ButtonObject>();
            b.Init();
            b.AddCancel(SetDefaultAnimation);
            // The click reads b.id, not the loop index, so the area sent to ChangeMap is the
            // marker's own id.
            b.AddClick(() => ChangeMap(Manager.SceneType.Area, (Data.AreaData.eArea)b.id, 0));
            buttons.Add(b);

            // Each area that holds a dog child overwrites icon_dog, so the last such area supplies
            // the icon that is reparented below.
            t = t.Find("dog");
            if (t != null)
                icon_dog = t.GetComponent<SpriteRenderer>();

            // Areas after WOODS are not playable: their marker shows a development icon lowered by
            // 0.01 and its animation is stopped; SetDefaultAnimation skips them as well.
            if (i > (int)Data.AreaData.eArea.WOODS)
            {
                b.SetMarkSprite(SpriteCommon.GetDevelepmentIcon());
                var pos = b.mark.transform.localPosition;
                Utils.SetPosition(b.mark.transform, new Vector2(pos.x, pos.y - 0.01f));
                b.Stop();
            }
            else
            {
                // reg == 0 marks an area not yet bought; the marker stays clickable, but ChangeMap
                // opens the purchase prompt instead of loading.
                if (data.store_data[i].reg == 0)
                {
                    b.SetMarkSprite(SpriteCommon.GetLockIcon());
                }
            }
        }

        var v = map.transform.Find("villa");
        b_villa = v.Find("marker").GetComponent<ButtonObject>();
        b_villa.Init();
        b_villa.AddClick(() => ChangeMap(Manager.SceneType.Villa, area, 0));
        if (data.villa_data.reg == 0)
        {
            b_villa.SetMarkSprite(SpriteCommon.GetLockIcon());
        }

        fix_pos_obj = new FixPos(0.0f, -1.0f, v.gameObject, UI.GetUICamera());
        FixUI.FixUI.AddFixPos(fix_pos_obj);
        fix_pos_obj.obj.SetActive(false);

        // Places the dog at the current location: in a villa scene under the villa object at
        // DogIconPos[5]; otherwise under the parent of the current area's marker, e.g. area 2 uses
        // buttons[2] and DogIconPos[2] = (0.19, 0.00).
        if (m.scene_type == Manager.SceneType.Villa)
        {
            icon_dog.transform.SetParent(v);
            Utils.SetPosition(icon_dog.transform, DogIconPos[5]);
        }
        else
        {
            icon_dog.transform.SetParent(buttons[(int)area].transform.parent);
            Utils.SetPosition(icon_dog.transform, DogIconPos[(int)area]);
        }
    }

    void Update()
    {
        FieldUpdate();
    }

    /// <summary>
    /// Runs when any marker press is cancelled; restarts the MapMarker animation on every playable
    /// marker and leaves development markers stopped.
    /// </summary>
    public void SetDefaultAnimation()
    {
        foreach (var button in buttons)
        {
            if (button.id > (int)Data.AreaData.eArea.WOODS) continue;

            button.Stop();
            button.SetAnimation(DefaultAnimation);
        }
    }

    /// <summary>
    /// There are three outcomes: a registered area or the villa loads at once, an unbought area
    /// opens AreaPrompt and stores the target for FixNextArea, and an area past WOODS shows
    /// DevelopmentInfo. Only the immediate case reaches SetLoading, after touch input is set to
    /// Ignore so that no further click can start a second load.
    /// </summary>
    public void ChangeMap(Manager.SceneType scene_type, Data.AreaData.eArea area, int wagon_id)
    {
        var next_scene = Scene.None;

        var id = -1;
        if (scene_type == Manager.SceneType.Area)
        {
            if (area <= Data.AreaData.eArea.WOODS)
            {
                if (data.store_data[(int)area].reg == 1)
                {
                    data.SetMainPlace(Data.ePlace.WORK_AREA);
                    data.SetMainArea(area);
                    next_scene = Scene.Wagon;
                    id = (int)area;
                }
                else // 次のエリアを開放する
                {
                    // The target is held until the purchase completes; the load itself starts from
                    // FinishedMessage.
                    reserved_next_scene = Scene.Wagon;
                    reserved_scene_id = (int)area;
                    area_prompt = new AreaPrompt(this, this.transform.parent, area);
                    area_prompt.ok_b.AddClick(FixNextArea);
                    area_prompt.cancel_b.AddClick(CancelNextArea);
                }
            }
            else
            {
                reserved_next_scene = Scene.Wagon;
                reserved_scene_id = 1;
                // Shows the development notice on the main camera in the saved language;
                // next_scene stays None, so nothing loads.
                development_info = new DevelopmentInfo(UnityEngine.Camera.main.transform, data.lang);
            }
        }
        else if (scene_type == Manager.SceneType.Villa)
        {
            if (data.villa_data.reg == 1)
            {
                data.SetMainPlace(Data.ePlace.VILLA_AREA);
                next_scene = Scene.Villa;
            }
            else
            {
                Utils.Log("解放条件を表示する");
            }
        }

        // For areas the area index becomes the scene id, e.g. area 2 loads Wagon with id 2; the
        // villa passes -1.
        if (next_scene != Scene.None)
        {
            m.tm.SetMode(TouchManager.Ignore);
            SetLoading(next_scene, id);
        }
    }

    /// <summary>
    /// Shared exit path for direct loads and for a finished purchase: it saves first, switches to
    /// the loading BGM, unregisters the FixPos and finishes the UI before Loading.Next.
    /// </summary>
    private void SetLoading(Scene next_scene, int scene_id)
    {
        // セーブする
        data.Save();

        Sound.SetBgmNormal();
        Sound.PlayBgm(Sound.BgmType.Loading, false);

        FixUI.FixUI.RemoveFixPos(fix_pos_obj);
        UI.Finished();
        Sound.ResetSetting();

        Loading.Loading.Next(next_scene, scene_id);
    }

    /// <summary>
    /// Tears down any popup the map created and disables all markers so that no click can reach
    /// ChangeMap while closing, then restores the area BGM before the base close.
    /// </summary>
    public override void Close(bool immediate = false)
    {
        if(development_info != null)
        {
            development_info.Remove();
        }

        FixUI.FixUI.RemoveFixPos(fix_pos_obj);

        if (area_prompt != null)
        {
            area_prompt.Close();
            area_prompt = null;
        }

        foreach (var button in buttons)
        {
            button.SetEnabled(false);
        }

        Sound.PlayBgm(m.area, true);

        base.Close(immediate);
    }

    /// <summary>
    /// OK handler of the purchase prompt. It disables both prompt buttons and hides the price so
    /// the purchase cannot run again, and it sets FinishedMessage as the callback for the dog's
    /// departure speech, which starts the load. It registers the area, makes it the main area and
    /// subtracts its price, e.g. 500 coins with a price of 300 leave 200, then saves.
    /// </summary>
    public void FixNextArea()
    {
        UI._disabledUIBottomContents();

        area_prompt.ok_b.SetEnabled(false);
        area_prompt.cancel_b.SetEnabled(false);
        area_prompt.price_obj.SetActive(false);
        area_prompt.character.SetDepartureSpeech(FinishedMessage);
        area_prompt.character.SetSpeechOpposite(-0.15f);
        area_prompt.character.SetSpeechMask(LayerMask.NameToLayer("UI"));

        // reserved_scene_id holds the area index set in ChangeMap, cast back to the area here.
        var area = (Data.AreaData.eArea)reserved_scene_id;
        data.SetStoreReg(area, 1);
        data.SetMainArea(area);
        data.SetPopularFood();

        var price = Price.BuyNextArea(area);
        data.SetCoinCount(data.coin - price);

        UI.AddCoinUI(-price);

        // セーブする
        data.Save();
    }

    /// <summary>
    /// Close button handler; it only drops the prompt, and the reserved target is overwritten by
    /// the next ChangeMap.
    /// </summary>
    public void CancelNextArea()
    {
        if(area_prompt != null)
        {
            area_prompt.Close();
            area_prompt = null;
        }
    }
    /// <summary>
    /// Departure speech callback set in FixNextArea; it loads the scene reserved in ChangeMap.
    /// </summary>
    public void FinishedMessage(Speech speech)
    {
        SetLoading(reserved_next_scene, reserved_scene_id);
    }

    /// <summary>
    /// Purchase popup for one area, built from the FieldMapPlus prefab under the map's parent;
    /// FieldMap wires its two buttons and closes it.
    /// </summary>
    public class AreaPrompt
    {
        public GameObject root;
        public GameObject price_obj;
        public Character character;

        public ButtonObject ok_b;
        public ButtonObject cancel_b;

        public AreaPrompt(Field field, Transform parent, Data.AreaData.eArea area)
        {
            var prehab = (GameObject)Resources.Load("Prefab/Field/FieldMapPlus");

            root = Object.Instantiate(prehab, parent, false);
            root.name = prehab.name;

            ok_b = SetButton(root.transform, "ok_button");
            cancel_b = SetButton(root.transform, "close_button");

            var price = Price.BuyNextArea(area);

            price_obj = root.transform.Find("price").gameObject;
            var text = price_obj.transform.Find("text").GetComponent<CustomText>();
            text.Init();
            text.SetText("" + price);

            // When the area costs more than the player's coins, the price turns red and OK is
            // disabled, so only the close button responds.
            if (price > field.data.coin)
            {
                text.SetColor(Color.red);
                Field.ButtonDisabled(ok_b, 0.4f, false);
            }
            else
            {
                Field.ButtonEnabled(ok_b);
            }

            // Shows the main worker as a dog in its current clothes inside the popup; FixNextArea
            // later drives this character's speech.
            var clothes = field.data.worker[field.data.main_id].clothes;
            var character_area = new Common.CharacterArea(Common.CharacterArea.Type.Popup
                , field.m, root.transform, Character.Type.Dog, field.data.main_id, clothes, CharacterUI.UIType.Status);
            character_area.SetPosition(new Vector2(0.39f, -0.23f));
            this.character = character_area.character;

            var p = root.transform.Find("area");
            // The loop starts at 1, so area_0 in the prefab is left as it is; of the rest, only
            // the chosen area animates and the others are hidden.
            for (int i = 1; i < (int)Data.AreaData.eArea.Max; i++)
            {
                var anime = p.Find("area_" + i).GetComponent<Animator>();

                if (area == (Data.AreaData.eArea)i)
                {
                    Utils.Play(anime, "MapArea_" + i, 1.0f, 0.0f);
                }
                else
                {
                    anime.gameObject.SetActive(false);
                }
            }

            var mark = p.Find("mark").GetComponent<SpriteRenderer>();
            mark.sprite = SpriteCommon.GetAreaIcon(area);

            prehab = PrefabData.GetUIWagon();

            var wagon_obj = Object.Instantiate(prehab, p, false);
            wagon_obj.name = prehab.name;

            var wagon = wagon_obj.GetComponent<Furniture>();
            Utils.SetPosition(wagon.transform, new Vector2(-0.04f, 0.27f));
            // The wagon preview is mirrored by an x scale of -1 and gets fixed sort orders 10000
            // and 10001 for its first shadow and sort target.
            wagon.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
            wagon.Init(field, Furniture.Type.None, 0);
            wagon.SetSortList();
            wagon.SetRegion(true);
            wagon.SetRegionEnabled(false);
            wagon.FieldMask(MaterialData.Type.None);
            wagon.shadows[0].SetOrderInLayer(10000);
            wagon.sort_targets[0].SetOrderInLayer(10001);

            // Colors the wagon with the area's saved colors: color[i] goes to every ColorObject
            // whose type is i, e.g. color[0] tints all parts of type 0.
            var list = new List<ColorObject>();
            Utils.SetList(wagon.transform, list);
            for (int i = 0; i < field.data.store_data[(int)area].color.Length; i++)
            {
                var co_list = list.FindAll(a => a.type == (ColorObject.Type)i);
                foreach (var co in co_list)
                {
                    co.Init(field.data.store_data[(int)area].color[i]);
                }
            }
        }

        /// <summary>
        /// Finds a named child button, initializes it and enables it; a missing name throws.
        /// </summary>
        private ButtonObject SetButton(Transform t, string name)
        {
            ButtonObject button = t.Find(name).GetComponent<ButtonObject>();
            button.Init();
            Field.ButtonEnabled(button);
            return button;
        }

        /// <summary>
        /// Destroys the popup once; root is set to null, so a second call does nothing.
        /// </summary>
        public void Close()
        {
            if (root != null)
            {
                Object.Destroy(root);
                root = null;
            }
        }
    }
}
