// Stand-in for the Unity engine's sound and legacy particles (UnityEngine). Nothing is heard or
// drawn: what would play or emit is printed.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			if (isPlaying) Debug.Log("[Sound] " + name + " plays " + clip.name + (mute ? " (muted)" : ""));
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("[Sound] " + name + " plays once " + clip.name + (mute ? " (muted)" : ""));
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public int particleCount { get; private set; }

		public void Emit()
		{
			particleCount++;
			Debug.Log("[Particles] " + name + " emits");
		}
	}
}
