// Stand-in for the Unity engine: base of game scripts; Engine.Step calls their Start and Update.
namespace UnityEngine;

public class MonoBehaviour : Behaviour {}
