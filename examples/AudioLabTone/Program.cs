using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using Ixvotix.AudioLab;
using OpenWire;
using OpenWire.Proxy;

namespace AudioLabTone
{
	/// <summary>
	/// Makes a stereo sine tone of the frequency (Hz) and length (seconds) given on the command line
	/// with a GenericGen, halves its level with a GenericFilter and sends the result into AudioOut,
	/// which writes the WAV file that IXVOTIX_AUDIO_OUT names, and into AudioToReal, whose real
	/// buffers give each channel's peak.
	/// </summary>
	static class Program
	{
		const int Rate = 44100;

		static SinkPin From(string source)
		{
			return new SinkPin { ConnectionData = new PinConnections(source) };
		}

		static int Main(string[] args)
		{
			double frequency = 0, seconds = 0;
			if (args.Length != 2 || !double.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out frequency) ||
				!double.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || frequency <= 0 || seconds <= 0)
			{
				Console.Error.WriteLine("Use : AudioLabTone <frequency in Hz> <length in seconds>");
				return 1;
			}

			using (Container components = new Container())
			{
				GenericGen gen = new GenericGen();
				GenericFilter half = new GenericFilter();
				AudioToReal toReal = new AudioToReal();
				components.Add(gen, "gen");
				components.Add(half, "half");
				components.Add(new AudioOut { InputPin = From("half.OutputPin") }, "output");
				components.Add(toReal, "toReal");
				half.InputPin = From("gen.OutputPin");
				toReal.InputPin = From("half.OutputPin");

				// Buffers of 10 ms, so that the tone ends with a whole buffer for lengths in hundredths.
				gen.AudioFormat.SampleRate = Rate;
				gen.AudioFormat.BufferSize = Rate / 100;
				long total = (long)Math.Round(seconds * Rate), made = 0;
				gen.Generate += (sender, e) =>
				{
					for (int i = 0; i < e.OutBuffer.SampleCount && made < total; i++, made++)
						for (int channel = 0; channel < e.OutBuffer.Channels; channel++)
							e.OutBuffer.SetSample(channel, i, (int)Math.Round(32767 * Math.Sin(2 * Math.PI * frequency * made / Rate)));

					e.Populated = true;
					e.Finished = made == total;
				};

				half.ProcessData += (sender, e) =>
				{
					for (int i = 0; i < e.InBuffer.SampleCount; i++)
						for (int channel = 0; channel < e.InBuffer.Channels; channel++)
							e.OutBuffer.SetSample(channel, i, e.InBuffer.GetSample(channel, i) / 2);
				};

				float[] peaks = new float[toReal.CountChannels];
				for (int channel = 0; channel < peaks.Length; channel++)
				{
					int index = channel;
					Pin pin = new SinkPin(null, "peak" + channel) { ConnectionData = new PinConnections("toReal.OutputPins[" + channel + "]") };
					pin.Received += data => Array.ForEach((float[])data, value => peaks[index] = Math.Max(peaks[index], Math.Abs(value)));
					Pin.OWPinRegister(pin);
				}

				ManualResetEventSlim stopped = new ManualResetEventSlim();
				half.Stopped += (sender, e) => stopped.Set();
				gen.Start();
				stopped.Wait();

				for (int channel = 0; channel < peaks.Length; channel++)
					Console.WriteLine("channel {0}: peak {1} ({2:0.0000} of full scale)", channel, peaks[channel], peaks[channel] / 32768);

				string path = Environment.GetEnvironmentVariable("IXVOTIX_AUDIO_OUT");
				Console.WriteLine(string.IsNullOrEmpty(path) ? "IXVOTIX_AUDIO_OUT is not set: the tone played to nothing" : "wrote " + path);
			}
			return 0;
		}
	}
}
