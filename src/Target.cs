/*
 * Describes a movement goal: a purpose, a route id, a destination, a list of waypoints and an
 * expire counter. SetPurpose installs a new goal and empties the route, so waypoints are added
 * afterwards with Add. Remove drops one waypoint and counts expire down while it is positive.
 * Clear resets every field to its default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Target
{
	public enum Purpose
	{
		/// <summary>
		/// None is -1, so Wagon is 0 and Max equals the number of real purposes.
		/// </summary>
		None = -1,
		Wagon,
		Cooking,
		Lunch,
		Catering,
		Flyers,
		Makeover,
		Sleep,
		Sitting,
		Shower,
		CrepeWait,
		CrepeBuy_1,
		CrepeEating,
		CateringBikeOff,
		CateringBikeOn,
		CateringArrive,
		DeliveryBikeOff,
		DeliveryBikeOn,
		DeliveryArrive,
		CateringDeliveryStart,
		BikeOn,
		HarvestStrawberry,
		HarvestBanana,
		HarvestGrape,
		HarvestFish,
		HarvestMushroom,
		ExitHarvest,
		CustomerEnter,
		CrepeBuy_2,
		FlyerPoint,
		FlyerGate_1,
		FlyerGate_2,
		Chase,
		AnonymousEnter,
		AnonymousConnectEnter,
		AnonymousExit,
		AnonymousConnectExit,
		CrepeBuy_3,
		Plate_1,
		Plate_2,
		Plate_3,
		Trash,
		Villa,
		Storage,
		TutorialFinished,
		
		Max,
	};

	public UnityEngine.Vector2 distination;
	public Purpose purpose = Purpose.None;
	/// <summary>
	/// Inside this class, Route names the Route method, so global:: is needed to reach the Route
	/// type.
	/// </summary>
	public Route.SpecificID id = global::Route.SpecificID.None;
	public List<UnityEngine.Vector2> route = new List<UnityEngine.Vector2>();
	/// <summary>
	/// -1 means no countdown. Remove lowers only positive values, so expire 2 gives 1, then 0, then
	/// stays 0.
	/// </summary>
	public int expire = -1;

	public Target()
	{
	}

	public void Clear()
	{
		purpose = Purpose.None;
		id = global::Route.SpecificID.None;
		distination = UnityEngine.Vector2.zero;
		route.Clear();
		expire = -1;
	}

	public void RouteClear()
	{
		route.Clear();
	}

	/// <summary>
	/// The route is emptied after the new goal is stored, so waypoints must be added afterwards.
	/// </summary>
	public void SetPurpose(Target.Purpose purpose, Route.SpecificID id, UnityEngine.Vector2 distination, int expire)
	{
		this.purpose = purpose;
		this.id = id;
		this.distination = distination;
		this.expire = expire;

		RouteClear();
	}

	public void Add(UnityEngine.Vector2 pos)
	{
		route.Add(pos);
	}

	public void Remove(int index)
	{
		// RemoveAt throws for an index outside the route; the expire count drops only after a
		// removal succeeds.
		route.RemoveAt(index);

		if (expire > 0)
		{
			expire--;
		}
	}

	public int RouteCount()
	{
		return route.Count;
	}

	public UnityEngine.Vector2 Route(int index)
	{
		return route[index];
	}

	/// <summary>
	/// True when pos lies within 0.01 units of distination.
	/// </summary>
	public bool IsThereLastPos(UnityEngine.Vector2 pos)
	{
		return UnityEngine.Vector2.Distance(pos, distination) < 0.01f;
	}

	public static bool IsHarvest(Purpose purpose)
	{
		return purpose == Purpose.HarvestStrawberry || purpose == Purpose.HarvestBanana || purpose == Purpose.HarvestGrape || purpose == Purpose.HarvestFish || purpose == Purpose.HarvestMushroom;
	}

	public static bool IsCooking(Purpose purpose)
	{
		// Only the three plate purposes count; the Cooking value itself is not included.
		return purpose == Purpose.Plate_1 || purpose == Purpose.Plate_2 || purpose == Purpose.Plate_3;
	}
}
