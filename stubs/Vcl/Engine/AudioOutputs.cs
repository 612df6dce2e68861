// Stand-in for the engine's audio outputs: the wave-out component (TALAudioOut) and the DirectShow
// one (TALDSAudioOut), whose graph reports through its events. Both play on the stand-in device.
using System;
using System.IO;
using Vcl.Native;

namespace Vcl.Engine
{
	/// <summary>
	/// Plays each buffer that reaches InputPin while enabled: the device opens with the first buffer
	/// of a stream (or OpenDevice) and closes at its end (or CloseDevice). The device settings
	/// (sub-object Device, or AudioOutputDevice) select the device by DeviceName and show the
	/// names of the one open now.
	/// </summary>
	public class TALAudioOut : NativeObject
	{
		AudioDevice m_Device;
		readonly string m_Settings;
		/// <summary>The graph that reports what happens to the output; none for wave-out.</summary>
		protected TDSGraph m_Graph;

		public TALAudioOut() : this("Device")
		{
		}

		protected TALAudioOut(string settings)
		{
			m_Settings = settings;
			Set("Enabled", 1);
			Set("PreFillEnabled", 1);
			Set("EnableMasterPumping", 1);
		}

		public override void Receive(string pin, object data)
		{
			if (pin != "InputPin")
				return;

			if (!(data is AudioData buffer))
				CloseDevice();
			else if (GetInteger("Enabled") != 0 && !(m_Device ?? (m_Device = Open())).Play(buffer))
				m_Graph?.Warning("buffer dropped: its format is not the one the output started with", 1);
		}

		/// <summary>
		/// Opens the device. One that cannot be written is an error: a handled one plays to nothing,
		/// else the output aborts (and drops the stream).
		/// </summary>
		AudioDevice Open()
		{
			int selected = Selected();
			try
			{
				AudioDevice device = new AudioDevice(selected < 0 ? null : Environment.GetEnvironmentVariable(AudioDevice.Variable));
				Opened(selected);
				m_Graph?.CreateGraphBuilder();
				m_Graph?.Notify("OnGraphBuilt");
				return device;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				if (m_Graph?.Error("cannot write the audio output file: " + e.Message, e.HResult) != true)
					m_Graph?.Notify("OnAborted");

				return new AudioDevice(null);
			}
		}

		/// <summary>The index of the device that the settings select; -1 none.</summary>
		protected int Selected()
		{
			return AudioDevice.Find(SubObject(m_Settings).GetString("DeviceName"));
		}

		/// <summary>Shows the device of index (-1 none) as the open one in the settings.</summary>
		void Opened(int index)
		{
			SubObject(m_Settings).Set("OpenedDeviceName", index < 0 ? "" : AudioDevice.Names[index]);
			SubObject(m_Settings).Set("OpenedDriverName", index < 0 ? "" : AudioDevice.Drivers[index]);
		}

		public void OpenDevice()
		{
			if (m_Device == null)
				m_Device = Open();
		}

		public void CloseDevice()
		{
			m_Device?.Dispose();
			m_Device = null;
			Opened(-1);
		}

		public override void Close()
		{
			CloseDevice();
			base.Close();
		}
	}

	public class TALDSAudioOut : TALAudioOut
	{
		public TALDSAudioOut() : base("AudioOutputDevice")
		{
			Set("EnableMasterPumping", 0);
			Set("Graph", m_Graph = new TDSGraph(() => new[] { "Push source (InputPin)", "Audio renderer (" + (Selected() < 0 ? "none" : AudioDevice.Names[Selected()]) + ")" }));
		}
	}
}
