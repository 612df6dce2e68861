/*
 * Exercises AudioLab components that a Container names, so that connection data such as
 * "gen.OutputPin" finds its source by component and pin name. Gen builds a generator whose
 * Generate handler fills every sample from a function, From and Listen join a pin to a named
 * source, and Samples flattens a buffer for comparison. Each test wires components, drives them by
 * Pump, Start or Stop and checks what the handlers or the output file got. Tests of the output
 * device point IXVOTIX_AUDIO_OUT at a temporary file and read it back as a WAV file, and Dispose
 * clears the variable again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Ixvotix.AudioLab;
using OpenWire;
using OpenWire.Proxy;
using Xunit;

namespace Ixvotix.Tests
{
	/// <summary>
	/// AudioLab's components on the engine stand-in, named in a Container so that pins join by name.
	/// The tests share the output device's variable, so they run one after another.
	/// </summary>
	[Collection("AudioDevice")]
	public class AudioLabTests : IDisposable
	{
		/// <summary>
		/// Holds the path of the file the audio output writes; setting it to null in Dispose
		/// removes it from the process environment.
		/// </summary>
		const string Variable = "IXVOTIX_AUDIO_OUT";
		/// <summary>
		/// Container.Add rejects a second component under a name already in use, so each name is
		/// used once per test; xUnit builds a fresh instance for each test.
		/// </summary>
		readonly Container m_Container = new Container();
		/// <summary>
		/// Pins made by Listen belong to no component, so they are kept here for Dispose to delete
		/// through OWPinDeleted.
		/// </summary>
		readonly List<Pin> m_Listeners = new List<Pin>();

		public void Dispose()
		{
			m_Container.Dispose();
			m_Listeners.ForEach(Pin.OWPinDeleted);
			Environment.SetEnvironmentVariable(Variable, null);
		}

		/// <summary>
		/// Returns the component with its own type so a test can name it and keep using it in one
		/// expression.
		/// </summary>
		T Add<T>(T component, string name) where T : IComponent
		{
			m_Container.Add(component, name);
			return component;
		}

		/// <summary>A generator "gen" whose handler fills value(channel, index) and finishes after count buffers.</summary>
		GenericGen Gen(int channels, int size, int count, Func<int, int, int> value)
		{
			GenericGen gen = Add(new GenericGen(), "gen");
			gen.AudioFormat.Channels = (uint)channels;
			gen.AudioFormat.BufferSize = (uint)size;
			// Counts buffers made so far. For count 4, buffers 1 to 3 carry Finished false and the
			// fourth true; with count 0 the generator does not finish in these tests, so only Pump
			// or Stop moves it on.
			int made = 0;
			gen.Generate += (sender, e) =>
			{
				for (int i = 0; i < e.OutBuffer.SampleCount; i++)
					for (int channel = 0; channel < e.OutBuffer.Channels; channel++)
						e.OutBuffer.SetSample(channel, i, value(channel, i));

				e.Populated = true;
				e.Finished = ++made == count;
			};
			return gen;
		}

		static SinkPin From(string source)
		{
			// The pin joins its source through the name "component.Pin" in its connection data,
			// not through a reference.
			return new SinkPin { ConnectionData = new PinConnections(source) };
		}

		/// <summary>What reaches a pin joined to source.</summary>
		List<object> Listen(string source)
		{
			List<object> received = new List<object>();
			// This pin belongs to no component, so OWPinRegister is what lets it join source;
			// every value that arrives is appended to the list.
			Pin pin = new SinkPin(null, source) { ConnectionData = new PinConnections(source) };
			pin.Received += received.Add;
			Pin.OWPinRegister(pin);
			m_Listeners.Add(pin);
			return received;
		}

		static int[] Samples(AudioBuffer buffer)
		{
			// Interleaves by frame: element i holds channel i % Channels of sample i / Channels.
			// With 2 channels, 3 samples and value 100 * channel + i this gives 0, 100, 1, 101, 2,
			// 102.
			int[] samples = new int[buffer.SampleCount * buffer.Channels];
			for (int i = 0; i < samples.Length; i++)
				samples[i] = buffer.GetSample(i % buffer.Channels, i / buffer.Channels);
			return samples;
		}

		[Fact]
		public void SettingsMadeBeforeTheHandleReachTheNativeObjectWhenItOpens()
		{
			// Settings made between BeginInit and EndInit, as designer code makes them, must be in
			// effect once EndInit has run.
			GenericGen gen = Add(new GenericGen(true), "gen");
			gen.BeginInit();
			gen.Enabled = false;
			gen.AudioFormat = new AudioFormat { Channels = 1, BufferSize = 5, ChannelMask = new Speakers(4) };
			gen.EndInit();

			Assert.False(gen.Enabled);
			Assert.Equal(4, gen.AudioFormat.ChannelMask.AsInt());
			int[] format = null;
			// With Enabled false the first Pump must not raise Generate, so format stays null;
			// after enabling, Pump raises it with the 1 channel and 5 samples set during
			// initialization.
			gen.Generate += (sender, e) => format = new[] { e.OutBuffer.Channels, e.OutBuffer.SampleCount };
			gen.Pump();
			Assert.Null(format);
			gen.Enabled = true;
			gen.Pump();
			Assert.Equal(new[] { 1, 5 }, format);

			// A setting parked before the handle leaves the others at their defaults.
			DSAudioOut output = Add(new DSAudioOut(true), "out");
			// Only EnableMasterPumping is set on this output; Enabled must still read true.
			output.EnableMasterPumping = true;
			Assert.True(output.Enabled);
		}

		[Fact]
		public void ACopyOfNoSourceKeepsItsDefaults()
		{
			// A null source to copy must still leave Compressions set, and a Format set to null
			// must read back as an object.
			Assert.NotNull(new DSAudioCompression(Add(new DSAudioOut(), "out"), "Compression", null).Compressions);
			AudioCompressionItem item = new AudioCompressionItem();
			item.Format = null;
			Assert.NotNull(item.Format);
		}

		[Fact]
		public void AHandlerRemovedFromSeveralNoLongerFires()
		{
			GenericGen gen = Add(new GenericGen(), "gen");
			List<string> fired = new List<string>();
			// Both handlers go on and the first comes off again; only the second may run on Pump.
			AudioGenerateEvent first = (sender, e) => fired.Add("first"), second = (sender, e) => fired.Add("second");
			gen.Generate += first;
			gen.Generate += second;
			gen.Generate -= first;
			gen.Pump();
			Assert.Equal(new[] { "second" }, fired);

			var dispatcher = new Ixvotix.AudioLab.Native.MLASFPlayer._DSErrorEvent_(gen);
			DSErrorEvent removed = (sender, e) => fired.Add("removed"), kept = (sender, e) => fired.Add("kept");
			dispatcher.AddReff(0, "OnError", removed + kept);
			dispatcher.RemoveReff(0, "OnError", kept);
			bool handled = false;
			dispatcher.Delegate(0, "message", 1, ref handled);
			Assert.Equal(new[] { "second", "kept" }, fired);
		}

		[Fact]
		public void TheGeneratorSendsWhatItsHandlerFilledToJoinedPinsUntilFinished()
		{
			// Two channels of three samples, four buffers, the fourth marked finished. The
			// unjoined filter has no input connection, so a call to it would add null and fail
			// Assert.All.
			GenericGen gen = Gen(2, 3, 4, (channel, i) => 100 * channel + i);
			GenericFilter joined = Add(new GenericFilter(), "joined"), unjoined = Add(new GenericFilter(), "unjoined");
			joined.InputPin = From("gen.OutputPin");
			List<int[]> received = new List<int[]>();
			joined.ProcessData += (sender, e) => received.Add(Samples(e.InBuffer));
			unjoined.ProcessData += (sender, e) => received.Add(null);
			// The test waits up to 5000 ms for the joined filter's Stopped rather than checking
			// right after Start.
			ManualResetEventSlim stopped = new ManualResetEventSlim();
			joined.Stopped += (sender, e) => stopped.Set();

			gen.Start();
			Assert.True(stopped.Wait(5000));
			// One ProcessData per buffer made, four in all, each 0, 100, 1, 101, 2, 102 as traced
			// in Samples.
			Assert.Equal(4, received.Count);
			Assert.All(received, samples => Assert.Equal(new[] { 0, 100, 1, 101, 2, 102 }, samples));
		}

		[Fact]
		public void TheFilterSendsWhatItsHandlerLeavesUnlessToldNotTo()
		{
			// Count 0 means each Pump makes one buffer of 1, 2, 3, 4 and Stop ends the run.
			GenericGen gen = Gen(1, 4, 0, (channel, i) => i + 1);
			GenericFilter filter = Add(new GenericFilter(), "filter"), after = Add(new GenericFilter(), "after");
			filter.InputPin = From("gen.OutputPin");
			after.InputPin = From("filter.OutputPin");
			List<object> events = new List<object>();
			bool send = true;
			// SampleRate is compared inside an object array, so the boxed value must be the float
			// 11025f; a boxed int or double would not be equal.
			filter.Started += (sender, e) => events.Add(e.SampleRate);
			filter.ProcessData += (sender, e) =>
			{
				Assert.Same(filter, sender);
				// The negated input goes to the output; the second Pump's buffer is filled the
				// same way, but SendOutputData false keeps it from "after".
				for (int i = 0; i < e.InBuffer.SampleCount; i++)
					e.OutBuffer.SetSample(0, i, -e.InBuffer.GetSample(0, i));
				e.SendOutputData = send;
			};
			filter.Stopped += (sender, e) => events.Add("stopped");
			after.ProcessData += (sender, e) => events.Add(Samples(e.InBuffer));

			gen.Pump();
			send = false;
			gen.Pump();
			gen.Stop();
			// Started comes once across both pumps, only the first buffer reaches "after", and
			// Stop raises Stopped.
			Assert.Equal(new object[] { 11025f, new[] { -1, -2, -3, -4 }, "stopped" }, events);
		}

		[Fact]
		public void AudioToRealSplitsAStereoBufferIntoARealBufferPerChannel()
		{
			// Channel 0 gives 0, 1, 2 and channel 1 gives 0, -10, -20; each of toReal's output
			// pins must get exactly one float array for the one Pump.
			GenericGen gen = Gen(2, 3, 0, (channel, i) => channel == 0 ? i : -10 * i);
			AudioToReal toReal = Add(new AudioToReal(), "toReal");
			toReal.InputPin = From("gen.OutputPin");
			List<object> left = Listen("toReal.OutputPins[0]"), right = Listen("toReal.OutputPins[1]");

			gen.Pump();
			Assert.Equal(new float[] { 0, 1, 2 }, (float[])Assert.Single(left));
			Assert.Equal(new float[] { 0, -10, -20 }, (float[])Assert.Single(right));
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void TheDeviceFileHoldsWhatReachedTheOutput(bool directShow)
		{
			// GetTempFileName creates an empty file; the output writes into it and the test
			// deletes it at the end.
			string path = Path.GetTempFileName();
			Environment.SetEnvironmentVariable(Variable, path);
			GenericGen gen = Gen(2, 3, 2, (channel, i) => channel == 0 ? 1000 + i : -i);
			// Both kinds of output join the same way and must write the same file.
			Add(directShow ? new DSAudioOut() : (IComponent)new AudioOut(), "out");
			// Here the connection is given from the source side, naming the sink pin
			// "out.InputPin".
			gen.OutputPin = new SourcePin { ConnectionData = new PinConnections("out.InputPin") };

			gen.Pump();
			gen.Pump();
			using (BinaryReader wav = new BinaryReader(File.OpenRead(path)))
			{
				Assert.Equal("RIFF", new string(wav.ReadChars(4)));
				// The RIFF size counts 36 header bytes after it plus 24 data bytes: 2 buffers × 3
				// samples × 2 channels × 2 bytes.
				Assert.Equal(36 + 24, wav.ReadInt32());
				Assert.Equal("WAVEfmt ", new string(wav.ReadChars(8)));
				// The PCM fmt chunk read as ints: chunk size 16; format tag 1 and 2 channels
				// packed in 0x20001; rate 11025; byte rate 44100 = 11025 × 4; block align 4 and 16
				// bits packed in 0x100004.
				Assert.Equal(new[] { 16, 0x20001, 11025, 44100, 0x100004 }, new[] { wav.ReadInt32(), wav.ReadInt32(), wav.ReadInt32(), wav.ReadInt32(), wav.ReadInt32() });
				Assert.Equal("data", new string(wav.ReadChars(4)));
				Assert.Equal(24, wav.ReadInt32());
				short[] samples = new short[12];
				for (int i = 0; i < samples.Length; i++)
					samples[i] = wav.ReadInt16();
				// Left and right interleaved; the second buffer repeats the first because i
				// restarts at 0 in each buffer.
				Assert.Equal(new short[] { 1000, 0, 1001, -1, 1002, -2, 1000, 0, 1001, -1, 1002, -2 }, samples);
			}
			File.Delete(path);
		}

		[Fact]
		public void TheFilterSendsTheBuffersGivenToItAsAStreamOfTheFormatThatItStarted()
		{
			string path = Path.GetTempFileName();
			Environment.SetEnvironmentVariable(Variable, path);
			List<AudioBuffer> held = new List<AudioBuffer>();
			// Generate handlers run in the order added, so held.Count is 0 while the first buffer
			// is filled (0, 1) and 1 for the second (10, 11).
			GenericGen gen = Gen(1, 2, 0, (channel, i) => 10 * held.Count + i);
			gen.Generate += (sender, e) => held.Add(e.OutBuffer);
			// The filter has no input and gen's output is joined to nothing, so the pumps only
			// fill held; data reaches out only through the direct calls below.
			GenericFilter filter = Add(new GenericFilter(), "filter");
			Add(new AudioOut(), "out").InputPin = From("filter.OutputPin");

			gen.Pump();
			gen.Pump();
			filter.SendStartCommand(16, 2, 1, 8000);
			filter.SendData(held[0]);
			filter.SendData(held[1]);
			filter.SendStopCommand();
			using (BinaryReader wav = new BinaryReader(File.OpenRead(path)))
			{
				// Skips the 12-byte RIFF header and the fmt chunk's id and size, up to the format
				// tag.
				wav.ReadBytes(20);
				Assert.Equal(new[] { 0x20001, 8000 }, new[] { wav.ReadInt32(), wav.ReadInt32() });
				// Skips byte rate, block align and bits per sample, then "data" and its size.
				wav.ReadBytes(16);
				Assert.Equal(new short[] { 0, 1, 10, 11 }, new[] { wav.ReadInt16(), wav.ReadInt16(), wav.ReadInt16(), wav.ReadInt16() });
				// Nothing may follow the four samples of the two held buffers.
				Assert.Equal(wav.BaseStream.Length, wav.BaseStream.Position);
			}
			File.Delete(path);
		}

		[Fact]
		public void AnOpenedOutputNamesTheDeviceThatItsSettingsSelectUntilItCloses()
		{
			DSAudioOut output = Add(new DSAudioOut(), "out");
			// The same device object is checked after Open and after Close.
			DSAudioOutputDevice device = output.AudioOutputDevice;

			output.Open();
			// With the default settings Open reports this device and driver name; Close empties
			// both.
			Assert.Equal(new[] { "WAV File", "wavfile" }, new[] { device.OpenedDeviceName, device.OpenedDriverName });
			output.Close();
			Assert.Equal(new[] { "", "" }, new[] { device.OpenedDeviceName, device.OpenedDriverName });

			// A name that matches no device leaves none selected, and Open then reports empty
			// names.
			device.DeviceName = "no such device";
			output.Open();
			Assert.True(device.IsSelectedNone());
			Assert.Equal(new[] { "", "" }, new[] { device.OpenedDeviceName, device.OpenedDriverName });
			output.Close();
		}

		[Fact]
		public void TheGraphReportsAnUnwritableDeviceAndItsStartToItsHandlers()
		{
			// The folder does not exist, so the output file cannot be created.
			Environment.SetEnvironmentVariable(Variable, Path.Combine(Path.GetTempPath(), "no such folder", "out.wav"));
			GenericGen gen = Gen(1, 2, 0, (channel, i) => i);
			DSAudioOut output = Add(new DSAudioOut(), "out");
			gen.OutputPin = new SourcePin { ConnectionData = new PinConnections("out.InputPin") };
			string error = null;
			ManualResetEventSlim aborted = new ManualResetEventSlim(), built = new ManualResetEventSlim();
			// The message is kept only when the graph itself is the sender.
			output.Graph.Error += (sender, e) => error = sender == output.Graph ? e.ErrorMessage : null;
			output.Graph.Aborted += (sender, e) => aborted.Set();
			output.Graph.GraphBuilt += (sender, e) => built.Set();

			gen.Pump();
			// The error is already there when Pump returns, while Aborted is waited for.
			Assert.StartsWith("cannot write the audio output file", error);
			Assert.True(aborted.Wait(5000));
			Assert.False(built.IsSet);

			string path = Path.GetTempFileName();
			Environment.SetEnvironmentVariable(Variable, path);
			// Stop ends the aborted run; with a writable path the next Pump must build the graph.
			gen.Stop();
			gen.Pump();
			Assert.True(built.Wait(5000));
			gen.Stop();
			File.Delete(path);
		}
	}
}
