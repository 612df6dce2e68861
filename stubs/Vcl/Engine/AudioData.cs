// Stand-in for the engine's audio buffers and its wave-out device. A buffer on the pins carries its
// format and interleaved integer samples; the device writes what it plays to a WAV file.
using System;
using System.IO;

namespace Vcl.Engine
{
	/// <summary>A buffer of audio: interleaved signed samples, Bits wide, of Channels channels.</summary>
	public class AudioData
	{
		/// <summary>Sent on an audio pin after the last buffer of a stream.</summary>
		public static readonly object End = new object();

		public readonly int Channels, Bits, SampleRate;
		public readonly int[] Samples;

		public AudioData(int channels, int bits, int sampleRate, int frames)
		{
			Channels = channels;
			Bits = bits;
			SampleRate = sampleRate;
			Samples = new int[channels * frames];
		}

		/// <summary>Samples of each channel.</summary>
		public int Frames => Samples.Length / Channels;

		public AudioData Copy()
		{
			AudioData copy = new AudioData(Channels, Bits, SampleRate, Frames);
			Samples.CopyTo(copy.Samples, 0);
			return copy;
		}
	}

	/// <summary>
	/// The output device: it writes what it plays to the WAV file that the environment variable
	/// IXVOTIX_AUDIO_OUT names, and plays to nothing when that is unset. A file holds one format: the
	/// one of the first buffer played.
	/// </summary>
	public sealed class AudioDevice : IDisposable
	{
		public const string Variable = "IXVOTIX_AUDIO_OUT";

		/// <summary>The devices that an output can select, and their drivers: this one alone.</summary>
		public static readonly string[] Names = { "WAV File" }, Drivers = { "wavfile" };

		/// <summary>The index of the device that a DeviceName selects: "" the default (the first), -1 none.</summary>
		public static int Find(string name)
		{
			return name == "" ? 0 : Array.IndexOf(Names, name);
		}

		/// <summary>The driver of the device that a DeviceName selects; "" for none.</summary>
		public static string Driver(string name)
		{
			int index = Find(name);
			return index < 0 ? "" : Drivers[index];
		}

		readonly BinaryWriter m_File;
		AudioData m_Format;

		/// <summary>Opens the device on path (nothing when null or empty); throws when it cannot be written.</summary>
		public AudioDevice(string path)
		{
			if (!string.IsNullOrEmpty(path))
				m_File = new BinaryWriter(File.Create(path));
		}

		/// <summary>Plays data; false, and nothing played, when its format is not the device's.</summary>
		public bool Play(AudioData data)
		{
			if (m_Format == null)
			{
				m_Format = data;
				Header(0);
			}
			else if (data.Channels != m_Format.Channels || data.Bits != m_Format.Bits || data.SampleRate != m_Format.SampleRate)
				return false;

			if (m_File != null)
				foreach (int sample in data.Samples)
					for (int i = 0; i < data.Bits / 8; i++)
						m_File.Write((byte)((data.Bits == 8 ? sample + 128 : sample) >> (8 * i)));

			return true;
		}

		void Header(int length)
		{
			if (m_File == null)
				return;

			int block = m_Format.Channels * (m_Format.Bits / 8);
			m_File.Seek(0, SeekOrigin.Begin);
			m_File.Write("RIFF".ToCharArray());
			m_File.Write(36 + length);
			m_File.Write("WAVEfmt ".ToCharArray());
			m_File.Write(16);
			m_File.Write((short)1);
			m_File.Write((short)m_Format.Channels);
			m_File.Write(m_Format.SampleRate);
			m_File.Write(m_Format.SampleRate * block);
			m_File.Write((short)block);
			m_File.Write((short)m_Format.Bits);
			m_File.Write("data".ToCharArray());
			m_File.Write(length);
			m_File.Seek(0, SeekOrigin.End);
		}

		/// <summary>Closes the device: the file gets the length of what was played.</summary>
		public void Dispose()
		{
			if (m_File == null)
				return;

			if (m_Format != null)
				Header((int)m_File.BaseStream.Length - 44);

			m_File.Close();
		}
	}
}
