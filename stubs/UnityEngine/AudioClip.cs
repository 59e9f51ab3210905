// Stand-in for the Unity engine: a named placeholder with no content.
namespace UnityEngine;

public class AudioClip : Object {}
