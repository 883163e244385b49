// Stand-in for the Unity engine (audio clips): not Unity's code, only the members that the project calls.
using System.IO;
using NAudio.Wave;

namespace UnityEngine
{
	public enum AudioType { WAV = 20 }

	public class AudioClip : Object
	{
		// Reads a PCM WAV file's header: a file that is not one fails the load.
		internal static AudioClip FromWav(string path)
		{
			using (new WaveFileReader(path))
				return new AudioClip { name = Path.GetFileNameWithoutExtension(path) };
		}
	}
}
