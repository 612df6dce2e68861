// Stand-in for the engine's audio outputs: the wave-out component (TALAudioOut) and the DirectShow
// one (TALDSAudioOut), whose graph reports through its events. Both play on the stand-in device.
using System;
using System.IO;
using System.Runtime.InteropServices;
using Vcl.Native;

namespace Vcl.Engine
{
	/// <summary>
	/// Plays each buffer that reaches InputPin while enabled: the device opens with the first buffer
	/// of a stream and closes at its end.
	/// </summary>
	public class TALAudioOut : NativeObject
	{
		AudioDevice m_Device;
		/// <summary>The graph that reports what happens to the output; none for wave-out.</summary>
		protected AudioGraph m_Graph;

		public TALAudioOut()
		{
			Set("Enabled", 1);
			Set("PreFillEnabled", 1);
			Set("EnableMasterPumping", 1);
		}

		public override void Receive(string pin, object data)
		{
			if (pin != "InputPin")
				return;

			if (!(data is AudioData buffer))
				Stop();
			else if (GetInteger("Enabled") != 0 && !(m_Device ?? (m_Device = Open())).Play(buffer))
				m_Graph?.Warning("buffer dropped: its format is not the one the output started with", 1);
		}

		/// <summary>
		/// Opens the device. One that cannot be written is an error: a handled one plays to nothing,
		/// else the output aborts (and drops the stream).
		/// </summary>
		AudioDevice Open()
		{
			try
			{
				AudioDevice device = new AudioDevice(Environment.GetEnvironmentVariable(AudioDevice.Variable));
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

		void Stop()
		{
			m_Device?.Dispose();
			m_Device = null;
		}

		public override void Close()
		{
			Stop();
			base.Close();
		}
	}

	public class TALDSAudioOut : TALAudioOut
	{
		public TALDSAudioOut()
		{
			Set("EnableMasterPumping", 0);
			Set("Graph", m_Graph = new AudioGraph());
		}
	}

	/// <summary>The DirectShow graph of an output (sub-object "Graph"): it fires the graph's events.</summary>
	public class AudioGraph : NativeObject
	{
		internal void Notify(string name)
		{
			Post(name, Handle);
		}

		/// <summary>Reports an error and returns whether a handler handled it.</summary>
		internal unsafe bool Error(string text, int code)
		{
			int handled = 0;
			IntPtr message = Marshal.StringToHGlobalAnsi(text);
			try
			{
				Fire("OnError", Handle, message, code, (IntPtr)(&handled));
			}
			finally
			{
				Marshal.FreeHGlobal(message);
			}
			return handled != 0;
		}

		internal void Warning(string text, int code)
		{
			IntPtr message = Marshal.StringToHGlobalAnsi(text);
			try
			{
				Fire("OnWarning", Handle, message, code);
			}
			finally
			{
				Marshal.FreeHGlobal(message);
			}
		}
	}
}
