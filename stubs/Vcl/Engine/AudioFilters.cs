// Stand-in for the engine's audio filters: the generic filter (TALGenericVCFilter), whose handlers
// process each buffer, and the splitter of audio into one real buffer per channel (TALAudioToReal).
using System;
using Vcl.Native;

namespace Vcl.Engine
{
	/// <summary>
	/// Each buffer that reaches InputPin goes to the ProcessData handler with a copy to change; the
	/// copy goes on OutputPin unless the handler says not to. A disabled filter passes buffers on
	/// unchanged. Started comes before the first buffer of a stream, Stopped after its end.
	/// The commands drive a stream of the filter's own on OutputPin: its format, the buffers sent
	/// while it runs (their samples in that format), its end, and again in the same format.
	/// </summary>
	public class TALGenericVCFilter : NativeObject
	{
		bool m_Started;
		AudioData m_Format;
		bool m_Sending;

		public void StartCommand(int bits, int channels, float rate)
		{
			StopCommand();
			m_Format = new AudioData(channels, bits, (int)rate, 0);
			m_Sending = true;
		}

		public void ResumeCommand()
		{
			m_Sending = m_Format != null;
		}

		public void StopCommand()
		{
			if (m_Sending)
				Send("OutputPin", AudioData.End);

			m_Sending = false;
		}

		public void SendData(AudioData buffer)
		{
			if (!m_Sending)
				return;

			AudioData data = new AudioData(m_Format.Channels, m_Format.Bits, m_Format.SampleRate, buffer.Samples.Length / m_Format.Channels);
			Array.Copy(buffer.Samples, data.Samples, data.Samples.Length);
			Send("OutputPin", data);
		}

		public TALGenericVCFilter()
		{
			Set("Enabled", 1);
		}

		public override unsafe void Receive(string pin, object data)
		{
			if (pin != "InputPin")
				return;

			if (!(data is AudioData input))
			{
				if (m_Started)
				{
					m_Started = false;
					Send("OutputPin", data);
					Fire("OnStop", Handle);
				}
				return;
			}

			if (!m_Started)
			{
				m_Started = true;
				Fire("OnStart", Handle, (float)input.SampleRate);
			}

			AudioData output = input.Copy();
			int send = 1;
			if (GetInteger("Enabled") != 0)
			{
				IntPtr inProxy = Proxy(input), outProxy = Proxy(output);
				try
				{
					Fire("OnProcessData", Handle, inProxy, outProxy, (IntPtr)(&send));
				}
				finally
				{
					FreeProxy(inProxy);
					FreeProxy(outProxy);
				}
			}

			if (send != 0)
				Send("OutputPin", output);
		}
	}

	/// <summary>
	/// Splits each buffer into one real buffer (float[]) per channel, up to CountChannels, and sends
	/// channel i on its output pin OutputPins[i].
	/// </summary>
	public class TALAudioToReal : NativeObject
	{
		public TALAudioToReal()
		{
			Set("CountChannels", 2);
		}

		public override void Receive(string pin, object data)
		{
			if (!(data is AudioData input))
				return;

			int channels = Math.Min(GetInteger("CountChannels"), input.Channels);
			for (int channel = 0; channel < channels; channel++)
			{
				float[] real = new float[input.Frames];
				for (int i = 0; i < real.Length; i++)
					real[i] = input.Samples[i * input.Channels + channel];

				Send("OutputPins[" + channel + "]", real);
			}
		}
	}
}
