// Stands in for Unity's AudioSource and AudioClip: they hold state and play nothing.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public void Play() { }
		public void Stop() { }
	}
}
