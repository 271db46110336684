// Stand-in for the Unity engine, not Unity's code: AudioClip and AudioSource. There is no sound
// device; playing a clip prints a line naming it and its volume.
using System;
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// A named clip of a given length in seconds; it holds no samples.
	/// </summary>
	public class AudioClip : Object
	{
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; private set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float pitch { get; set; } = 1f;
		public float volume { get; set; } = 1f;

		public void Play()
		{
			Console.WriteLine("Sound: " + clip.name + " at volume " + volume);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			PlayClipAtPoint(clip, position, 1f);
		}

		/// <summary>
		/// Plays the clip from a new object named "One shot audio", removed once the clip has played.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			GameObject oneShot = new GameObject("One shot audio");
			oneShot.transform.position = position;
			AudioSource source = oneShot.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Engine.StartRoutine(RemoveAfter(oneShot, clip.length));
		}

		private static IEnumerator RemoveAfter(GameObject oneShot, float seconds)
		{
			yield return new WaitForSeconds(seconds);
			Engine.Objects.Remove(oneShot);
		}
	}
}
