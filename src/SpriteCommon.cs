/*
 * Uses the same lazily loaded prefab pattern as the clothing sprites, as a lookup table of shared
 * game and UI sprites filled in the Inspector. Each getter reads one serialized array at an enum
 * cast to int, so array order must match enum order and Init must already have run. Some language
 * getters pass the language through Data.ConvertLang and index two-element arrays. Others index
 * arrays sized by Data.eLang.Max with the raw language value. Nested serializable classes group
 * the per-language sprites for reviews, help text, purchase screens and missions.
 */
using UnityEngine;

public class SpriteCommon : MonoBehaviour
{
	/// <summary>
	/// Indexes gauge_bar, and Max gives that array's length.
	/// </summary>
	public enum GaugeBar
	{
		Middle,                     // 中でタップポイント
		Full,                       // 中で満タン

		Max,
	}

	/// <summary>
	/// Indexes rank_stars, and Max gives that array's length.
	/// </summary>
	public enum RankStars
	{
		Enabled,    // 有効
		Disabled,   // 無効

		Max,
	}

	private static SpriteCommon instance = null;

	/// <summary>
	/// Does nothing once loaded, and keeps the object across scene loads only in play mode.
	/// </summary>
	public static void Init()
	{
		if (instance == null)
		{
			GameObject prefab = Resources.Load("Prefab/Data/" + "SpriteCommon") as GameObject;

			instance = UnityEngine.GameObject.Instantiate(prefab).GetComponent<SpriteCommon>();
			instance.name = prefab.name;

			if (Application.isPlaying == true)
			{
				DontDestroyOnLoad(instance.gameObject);
			}
		}
	}

	/// <summary>
	/// Tears down only outside play mode and clears instance so a later Init reloads the prefab.
	/// </summary>
	public static void Destroy()
	{
		if (Application.isPlaying == false)
		{
			if (instance != null)
			{
				DestroyImmediate(instance.gameObject);

				instance = null;
			}
		}
	}

	public static Sprite GetGaugeBar(SpriteCommon.GaugeBar type)
	{
		return instance.gauge_bar[(int)type];
	}

	public static Sprite GetRankStars(SpriteCommon.RankStars type)
	{
		return instance.rank_stars[(int)type];
	}

	public static Sprite GetFurnitureIcon(Furniture.Type type)
	{
		return instance.icon_furniture[(int)type];
	}

	public static Sprite GetFood(Data.eFoodType type)
	{
		return instance.foods[(int)type];
	}

	public static Sprite GetFoodUI(Data.eFoodType type)
	{
		return instance.foods_ui[(int)type];
	}

	/// <summary>
	/// The style picks the array and the state picks the entry in it. A style with no case here
	/// gives null.
	/// </summary>
	public static Sprite GetIconButton(ButtonObject.State state, ButtonObject.ButtonStyle style)
	{
		switch (style)
		{
			case ButtonObject.ButtonStyle.Normal:
				return instance.icon_button[(int)state];

			case ButtonObject.ButtonStyle.Concate:
				return instance.icon_button_concate[(int)state];

			case ButtonObject.ButtonStyle.ConcateTerm:
				return instance.icon_button_concate_term[(int)state];

			case ButtonObject.ButtonStyle.ArrowDown:
				return instance.icon_button_arrow_down[(int)state];

			case ButtonObject.ButtonStyle.ArrowUp:
				return instance.icon_button_arrow_up[(int)state];

			case ButtonObject.ButtonStyle.ArrowLeft:
				return instance.icon_button_arrow_left[(int)state];

			case ButtonObject.ButtonStyle.ArrowRight:
				return instance.icon_button_arrow_right[(int)state];

			case ButtonObject.ButtonStyle.PaletteNormal:
				return instance.icon_button_palette_normal[(int)state];

			case ButtonObject.ButtonStyle.PaletteExterior:
				return instance.icon_button_palette_exterior[(int)state];

			case ButtonObject.ButtonStyle.PaletteInterior:
				return instance.icon_button_palette_interior[(int)state];

			case ButtonObject.ButtonStyle.SepareteOrange:
				return instance.icon_button_orange[(int)state];
		}

		return null;
	}

	/// <summary>
	/// Any mode other than Normal falls through to the mini crepe sprites.
	/// </summary>
	public static Sprite GetCrepe(Data.eFoodType type, Crepe.Mode mode)
	{
		if (mode == Crepe.Mode.Normal)
		{
			return instance.crepes[(int)type];
		}

		return instance.crepes_mini[(int)type];
	}

	/// <summary>
	/// Indexed directly by mode, so crepe_burnt needs one entry per Crepe.Mode value.
	/// </summary>
	public static Sprite GetCrepeBurnt(Crepe.Mode mode)
	{
		return instance.crepe_burnt[(int)mode];
	}

	/// <summary>
	/// title has two default entries, so this relies on ConvertLang giving 0 or 1.
	/// </summary>
	public static Sprite GetTitle(Data.eLang lang)
	{
		return instance.title[(int)Data.ConvertLang(lang)];
	}

	public static Sprite GetFeel(Feels.Type type)
	{
		return instance.feels[(int)type];
	}

	public static Sprite GetStockIcon(Common.StockImage.Type type)
	{
		return instance.stock_icon[(int)type];
	}

	public static Sprite GetAreaIcon(Data.AreaData.eArea area)
	{
		return instance.area_icon[(int)area];
	}

	/// <summary>
	/// Unlike the ConvertLang getters, this uses the raw language value, and language_text is sized
	/// by eLang.Max.
	/// </summary>
	public static Sprite GetLanguageText(Data.eLang lang)
	{
		return instance.language_text[(int)lang];
	}

	public static Sprite GetRemoveAdsText(Data.eLang lang)
	{
		return instance.remove_ads_text[(int)Data.ConvertLang(lang)];
	}

	public static Sprite GetDonateText(Data.eLang lang)
	{
		return instance.donate_text[(int)Data.ConvertLang(lang)];
	}

	/// <summary>
	/// Holds one sprite per Review.State. help_text reuses this class as a per-language sprite
	/// list. The global:: prefix is needed because inside SpriteCommon the name Review means this
	/// nested class.
	/// </summary>
	[System.Serializable]
	public class Review
	{
		public Sprite[] sprite = new Sprite[(int)global::Review.State.Max];
	}

	/// <summary>
	/// Each element of purchases holds one language's set, chosen through ConvertLang.
	/// </summary>
	[System.Serializable]
	public class Purchase
	{
		public Sprite text_donate;
		public Sprite[] title = new Sprite[2];
		public Sprite[] sub_titles = new Sprite[2];
		public Sprite[] texts = new Sprite[2];
		public Sprite[] cautions = new Sprite[2];
	}

	public static Purchase GetPurcharseText(Data.eLang lang)
	{
		return instance.purchases[(int)Data.ConvertLang(lang)];
	}

	public static Sprite GetLockIcon()
	{
		return instance.lock_icon;
	}

	public static Sprite GetDevelepmentIcon()
	{
		return instance.development_icon;
	}

	public static Sprite GetBalloon()
	{
		return instance.balloon;
	}

	public static Sprite GetItemCrepe(Data.eFoodType food_type)
	{
		return instance.item_crepes[(int)food_type];
	}

	// 購入用
	public static Sprite GetPurchaseLED(int onoff)
	{
		// onoff indexes a two-element array, so any value other than 0 or 1 throws at the default
		// length.
		return instance.purchase_led[onoff];
	}

	public static Sprite GetMissionCheckMark(int onoff)
	{
		return instance.mission_check_mark[onoff];
	}

	public static Sprite GetMissionItemBg(bool pickup)
	{
		// true selects index 1 and false selects index 0.
		return pickup ? instance.mission_item_bg[1] : instance.mission_item_bg[0];
	}

	/// <summary>
	/// Holds one language's mission sprites: title has one sprite per category, and
	/// items[category].sprites has one per item id.
	/// </summary>
	[System.Serializable]
	public class MissionCategoryText
	{
		[System.Serializable]
		public class MissionItemText
		{
			public Sprite[] sprites;
		}
		public MissionItemText[] items;

		public Sprite[] title = new Sprite[(int)Data.MissionData.CategoryType.Max];
	}

	public static Sprite GetMissionCategoryText(Data.eLang lang, Data.MissionData.CategoryType category_id)
	{
		// missions is indexed by the raw language value, not a ConvertLang result.
		return instance.missions[(int)lang].title[(int)category_id];
    }

	public static Sprite GetMissionItemText(Data.eLang lang, Data.MissionData.CategoryType category_id, int item_id)
	{
		return instance.missions[(int)lang].items[(int)category_id].sprites[item_id];
	}

	/// <summary>
	/// Only Shower and Bed have a required-furniture icon, and every other type gives null.
	/// </summary>
	public static Sprite GetRequiredFurniture(Furniture.Type type)
	{
		if (type == Furniture.Type.Shower)
		{
			return instance.furniture_required_icon[(int)RequiredText.RequiredBath];
		}
		else if (type == Furniture.Type.Bed)
		{
			return instance.furniture_required_icon[(int)RequiredText.RequiredBad];
		}

		return null;
	}

	public static Sprite GetReviewText(Data.eLang lang, global::Review.State state)
	{
		return instance.reviews[(int)Data.ConvertLang(lang)].sprite[(int)state];
	}

	public static Sprite GetOpeningText(Data.eLang lang)
	{
		return instance.opening_text[(int)lang];
	}

	public static Sprite GetHelp(int index)
	{
		// help defaults to eight entries, so valid indexes are 0 to 7 unless the prefab stores
		// another length.
		return instance.help[index];
	}

	public static Sprite GetHelpText(Data.eLang lang, int index)
	{
		// The index must fit the sprite array serialized for that language, whose default length
		// comes from Review.State.Max.
		return instance.help_text[(int)lang].sprite[index];
	}

	public static Sprite GetDevelopmentText(Data.eLang lang)
	{
		return instance.development_text[(int)Data.ConvertLang(lang)];
	}


	// Inspector用
	public Sprite         balloon;
	/// <summary>
	/// The array lengths below are defaults, and the lengths saved in the prefab decide the real
	/// ones. The getters above index these arrays by enum value.
	/// </summary>
	public Sprite         lock_icon;
	public Sprite         development_icon;
	public Sprite[]       title                 = new Sprite[2];
	public Sprite[]       gauge_bar             = new Sprite[(int)GaugeBar.Max];
	public Sprite[]       rank_stars            = new Sprite[(int)RankStars.Max];
	public Sprite[]       icon_furniture        = new Sprite[(int)Furniture.Type.Max];
	public Sprite[]       foods                 = new Sprite[(int)Data.eFoodType.Max];
	public Sprite[]       foods_ui              = new Sprite[(int)Data.eFoodType.Max];
	public Sprite[]       icon_button           = new Sprite[(int)ButtonObject.State.Max];
	public Sprite[]       icon_button_concate   = new Sprite[(int)ButtonObject.State.Max];
	public Sprite[]       icon_button_concate_term   = new Sprite[(int)ButtonObject.State.Max];
	public Sprite[]       icon_button_arrow_down= new Sprite[(int)ButtonObject.State.Max];
	public Sprite[]       icon_button_arrow_up  = new Sprite[(int)ButtonObject.State.Max];
	public Sprite[]       icon_button_arrow_left  = new Sprite[(int)ButtonObject.State.Max];
	public Sprite[]       icon_button_arrow_right = new Sprite[(int)ButtonObject.State.Max];
	public Sprite[]       icon_button_palette_normal = new Sprite[(int)ButtonObject.State.Max];
	public Sprite[]       icon_button_palette_exterior = new Sprite[(int)ButtonObject.State.Max];
	public Sprite[]       icon_button_palette_interior = new Sprite[(int)ButtonObject.State.Max];
	public Sprite[]       icon_button_orange    = new Sprite[(int)ButtonObject.State.Max];
	public Sprite[]       furniture_required_icon = new Sprite[(int)RequiredText.Max];
	public Sprite[]       crepes                = new Sprite[(int)Data.eFoodType.Max];
	public Sprite[]       crepes_mini           = new Sprite[(int)Data.eFoodType.Max];
	public Sprite[]       crepe_burnt           = new Sprite[(int)Crepe.Mode.Max];
	public Sprite[]       feels                 = new Sprite[(int)Feels.Type.Max];
	public Sprite[]       stock_icon            = new Sprite[(int)Common.StockImage.Type.Max];
	public Sprite[]       area_icon             = new Sprite[(int)Data.AreaData.eArea.Max];
	public Sprite[]       language_text         = new Sprite[(int)Data.eLang.Max];
	public Sprite[]       remove_ads_text       = new Sprite[2];
	public Sprite[]       donate_text           = new Sprite[2];
	public Review[]       reviews               = new Review[2];
	public Sprite[]       opening_text          = new Sprite[(int)Data.eLang.Max];
	public Sprite[]       help                  = new Sprite[8];
	public Review[]       help_text             = new Review[(int)Data.eLang.Max];
	public Sprite[]       development_text      = new Sprite[2];
	public Sprite[]       item_crepes           = new Sprite[(int)Data.eFoodType.Max - 1];    // チョコバナナクレープを譲る

	// 購入画面用
	public Sprite[]       purchase_led          = new Sprite[2];
	/// <summary>
	/// Indexed by the ConvertLang result.
	/// </summary>
	public Purchase[]     purchases = new Purchase[2];

	// ミッション用
	public Sprite[]       mission_item_bg       = new Sprite[2];
	public Sprite[]       mission_check_mark    = new Sprite[2];
	/// <summary>
	/// One entry per Data.eLang value, indexed by the raw language value.
	/// </summary>
	public MissionCategoryText[]   missions              = new MissionCategoryText[(int)Data.eLang.Max];
}
