// Stand-in for the Unity engine: remembers what it was asked to play (no audio output).
namespace UnityEngine;

public class AudioSource : Behaviour {
  public AudioClip clip;
  public bool loop;
  public float volume = 1, pitch = 1;
  public bool isPlaying { get; private set; }
  public AudioClip lastOneShot { get; private set; }
  public void Play() => isPlaying = true;
  public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
}
