// Stand-in for the Unity engine (audio clips): not Unity's code, only the members that the project calls.
using System.IO;
using NAudio.Wave;

namespace UnityEngine
{
	public enum AudioType { WAV = 20 }

	public class AudioClip : Object
	{
		float[] data;

		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }

		public bool GetData(float[] data, int offsetSamples)
		{
			System.Array.Copy(this.data, offsetSamples * channels, data, 0, data.Length);
			return true;
		}

		// Reads a PCM WAV file, its samples interleaved as Unity keeps them.
		internal static AudioClip FromWav(string path)
		{
			using (WaveFileReader reader = new WaveFileReader(path))
			{
				int channels = reader.WaveFormat.Channels;
				float[] data = new float[reader.SampleCount * channels];
				reader.ToSampleProvider().Read(data);
				return new AudioClip { name = Path.GetFileNameWithoutExtension(path), data = data, samples = (int)reader.SampleCount, channels = channels, frequency = reader.WaveFormat.SampleRate };
			}
		}
	}
}
