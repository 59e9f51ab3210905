/*
 * Keeps one shared instance, loaded from a Resources prefab, that holds clothing sprites sorted by
 * part, pose, facing direction, animation frame and left/middle/right slot. Init must run before
 * any static getter, because Head, Tops, Bottoms and the color getters all read the static
 * instance. The sprite getters pass an id through GetSet, which follows one Replica link to the
 * entry that holds the sprites. The color getters read the entry for the id as it is, so a replica
 * can tint the sprites it borrows. Some poses give null instead of a sprite, and the sleep pose
 * uses the pajama arrays.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteClothes : MonoBehaviour
{
	private static SpriteClothes instance = null;

	[System.Serializable]
	public class Primitive
	{
		public Sprite[] sprite;
	}

	[System.Serializable]
	public class FrameSet
	{
		public Primitive[] primitive;
	}

	[System.Serializable]
	public class PrimitiveSet
	{
		/// <summary>
		/// The three slots are indexed by the value of Entity.ConvertDir in the getters.
		/// </summary>
		public FrameSet[] dir = new FrameSet[3];

		/// <summary>
		/// Deep-copies the nesting into dst with new FrameSet, Primitive and array objects, while
		/// Array.Copy copies only the Sprite references. A null dir entry leaves dst's slot
		/// untouched, and a null primitive stays null in the new array. dst.dir needs at least as
		/// many slots as dir; a fresh PrimitiveSet has three.
		/// </summary>
		public void Copy(PrimitiveSet dst)
		{
			for (int i = 0; i < dir.Length; i++)
			{
				if (dir[i] != null)
				{
					dst.dir[i] = new FrameSet();
					dst.dir[i].primitive = new Primitive[dir[i].primitive.Length];

					for (int j = 0; j < dir[i].primitive.Length; j++)
					{
						if (dir[i].primitive[j] != null)
						{
							dst.dir[i].primitive[j] = new Primitive();
							dst.dir[i].primitive[j].sprite = new Sprite[dir[i].primitive[j].sprite.Length];

							System.Array.Copy(dir[i].primitive[j].sprite, dst.dir[i].primitive[j].sprite, dir[i].primitive[j].sprite.Length);
						}
					}
				}
			}
		}
	}

	[System.Serializable]
	public class ClothesSet
	{
		[System.Serializable]
		public class Replica
		{
			public int id = -1;
			public Color color = Color.white;
		}

		public enum Type
		{
			Original,
			Replica,
		}

		public Type type = Type.Original;
		public PrimitiveSet[] pose;
		public Replica replica;

		/// <summary>
		/// Copies pose data only for Original and replica data only for Replica, so the other field
		/// in dst keeps whatever it held before.
		/// </summary>
		public void Copy(ClothesSet dst)
		{
			dst.type = type;

			if (type == Type.Original)
			{
				dst.pose = new PrimitiveSet[pose.Length];

				for (int i = 0; i < pose.Length; i++)
				{
					dst.pose[i] = new PrimitiveSet();
					pose[i].Copy(dst.pose[i]);
				}
			}
			else
			{
				dst.replica = new Replica();
				dst.replica.id = replica.id;
				dst.replica.color = replica.color;
			}
		}
	}

	/// <summary>
	/// Each array is indexed by clothes id, and its default length comes from the CharacterParts
	/// limits. Serialized prefab data overrides these initializers.
	/// </summary>
	public ClothesSet[] head = new ClothesSet[(int)CharacterParts.HeadParts.Max];
	public ClothesSet[] tops = new ClothesSet[(int)CharacterParts.TopsParts.Max];
	public ClothesSet[] bottoms = new ClothesSet[(int)CharacterParts.BottomsParts.Max];
	public ClothesSet[] head_pajamas = new ClothesSet[(int)CharacterParts.HeadParts.Max_Pajamas];
	public ClothesSet[] tops_pajamas = new ClothesSet[(int)CharacterParts.TopsParts.Max_Pajamas];

	/// <summary>
	/// Maps a tops part to its sprite slot 0, 1 or 2 for Tops. A part not listed here throws
	/// KeyNotFoundException at lookup.
	/// </summary>
	public static readonly Dictionary<int, int> TopsToIndex = new Dictionary<int, int>(3) {
		{ (int)CharacterParts.Parts.Tops_L, 0 }, { (int)CharacterParts.Parts.Tops_M, 1 },{ (int)CharacterParts.Parts.Tops_R, 2 },
	};

	/// <summary>
	/// Inverse of TopsToIndex, from slot back to part value.
	/// </summary>
	public static readonly Dictionary<int, int> IndexToTops = new Dictionary<int, int>(3) {
		{ 0, (int)CharacterParts.Parts.Tops_L }, { 1, (int)CharacterParts.Parts.Tops_M },{ 2, (int)CharacterParts.Parts.Tops_R },
	};

	public static readonly Dictionary<int, int> BottomsToIndex = new Dictionary<int, int>(3) {
		{ (int)CharacterParts.Parts.Bottoms_L, 0 }, { (int)CharacterParts.Parts.Bottoms_M, 1 },{ (int)CharacterParts.Parts.Bottoms_R, 2 },
    };

	public static readonly Dictionary<int, int> IndexToBottoms = new Dictionary<int, int>(3) {
		{ 0, (int)CharacterParts.Parts.Bottoms_L }, { 1, (int)CharacterParts.Parts.Bottoms_M },{ 2, (int)CharacterParts.Parts.Bottoms_R },
	};

	/// <summary>
	/// Does nothing once an instance exists. DontDestroyOnLoad is limited to play mode, where it
	/// keeps the instance alive across scene loads.
	/// </summary>
	public static void Init()
	{
		if (instance == null)
		{
			GameObject prefab = Resources.Load("Prefab/Data/" + "SpriteClothes") as GameObject;

			instance = UnityEngine.GameObject.Instantiate(prefab).GetComponent<SpriteClothes>();
			instance.name = prefab.name;

			if (Application.isPlaying == true)
			{
				DontDestroyOnLoad(instance.gameObject);
			}
		}
	}

	/// <summary>
	/// Does nothing during play mode. In edit mode it destroys the object at once and clears
	/// instance, so the next Init loads the prefab again.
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

	/// <summary>
	/// Follows at most one redirect. If array[5] is a Replica with replica.id 2, array[2] is
	/// returned. For the callers' pose lookups to succeed, replica.id must name an Original entry
	/// in the same array.
	/// </summary>
	private static ClothesSet GetSet(ClothesSet[] array, int id)
	{
		ClothesSet result = array[id];

		if (result.type == ClothesSet.Type.Replica)
		{
			result = array[result.replica.id];
		}

		return result;
	}

	/// <summary>
	/// Ignores frame and always reads pose[0], primitive[0], sprite[0], so the head sprite changes
	/// only with direction. For sleep, ids past the pajama array give null; with three pajama
	/// entries, id 3 gives null.
	/// </summary>
	public static Sprite Head(int id, Entity.Dir dir, CharacterParts.Pose pose, int frame)
	{
		if (pose == CharacterParts.Pose.ShakeOff_1 || pose == CharacterParts.Pose.Shower_1 || pose == CharacterParts.Pose.SwimmingStay_1 || pose == CharacterParts.Pose.SwimmingWalk_1)
		{
			return null;
		}
		else if (pose == CharacterParts.Pose.Sleep_1)
		{
			if (id > instance.head_pajamas.Length - 1)
			{
				return null;
			}

			return GetSet(instance.head_pajamas, id).pose[0].dir[(int)Entity.ConvertDir(dir)].primitive[0].sprite[0];
		}

		return GetSet(instance.head, id).pose[0].dir[(int)Entity.ConvertDir(dir)].primitive[0].sprite[0];
	}

	/// <summary>
	/// SwimmingStay is checked before Sleep. Sleep reads pajama pose[0] with the given frame, while
	/// other poses use (int)pose as the pose index and parts picks the slot.
	/// </summary>
	public static Sprite Tops(int id, Entity.Dir dir, CharacterParts.Pose pose, CharacterParts.Parts parts, int frame)
	{
		if (pose == CharacterParts.Pose.SwimmingStay_1)
		{
			return null;
		}
		else if (pose == CharacterParts.Pose.Sleep_1)
		{
			if (id > instance.tops_pajamas.Length - 1)
			{
				return null;
			}

			return GetSet(instance.tops_pajamas, id).pose[0].dir[(int)Entity.ConvertDir(dir)].primitive[frame].sprite[TopsToIndex[(int)parts]];
		}
		else if (pose == CharacterParts.Pose.ShakeOff_1 || pose == CharacterParts.Pose.Looking_1)
		{
			return null;
		}

		return GetSet(instance.tops, id).pose[(int)pose].dir[(int)Entity.ConvertDir(dir)].primitive[frame].sprite[TopsToIndex[(int)parts]];
	}

	/// <summary>
	/// Unlike Tops, there is no pajama array for bottoms, so sleep gives no sprite at all.
	/// </summary>
	public static Sprite Bottoms(int id, Entity.Dir dir, CharacterParts.Pose pose, CharacterParts.Parts parts, int frame)
	{
		if (pose == CharacterParts.Pose.Sleep_1)
		{
			return null;
		}
		else if (pose == CharacterParts.Pose.ShakeOff_1 || pose == CharacterParts.Pose.Looking_1)
		{
			return null;
		}

		return GetSet(instance.bottoms, id).pose[(int)pose].dir[(int)Entity.ConvertDir(dir)].primitive[frame].sprite[BottomsToIndex[(int)parts]];
	}

	/// <summary>
	/// Originals draw untinted, and replicas use their stored color.
	/// </summary>
	private static Color GetColor(ClothesSet set)
	{
		return set.type == ClothesSet.Type.Original ? Color.white : set.replica.color;
	}

	/// <summary>
	/// Reads the unresolved entry straight from the normal array and never from the pajama arrays,
	/// whatever the pose.
	/// </summary>
	public static Color HeadColor(int id)
	{
		return GetColor(instance.head[id]);
	}

	public static Color TopsColor(int id)
	{
		return GetColor(instance.tops[id]);
	}

	public static Color BottomsColor(int id)
	{
		return GetColor(instance.bottoms[id]);
	}
}
