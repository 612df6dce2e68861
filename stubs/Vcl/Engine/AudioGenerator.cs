// Stand-in for the engine's generic audio generator (TALGenericVCGen): it asks its Generate handler
// for each buffer of its AudioFormat and sends what the handler filled on OutputPin.
using System;
using System.Threading;
using Vcl.Native;

namespace Vcl.Engine
{
	public class TALGenericVCGen : NativeObject
	{
		readonly object m_Lock = new object();
		Thread m_Thread;
		volatile bool m_Started;
		bool m_Sent;

		public TALGenericVCGen()
		{
			Set("Enabled", 1);
			NativeObject format = new NativeObject();
			format.Set("Channels", 2);
			format.Set("Bits", 16);
			format.Set("SampleRate", 11025);
			format.Set("ChannelMask", 1);
			format.Set("BufferSize", 1024);
			Set("AudioFormat", format);
		}

		bool Enabled => GetInteger("Enabled") != 0;

		/// <summary>Pumps on a background thread while enabled and started.</summary>
		public void Start()
		{
			m_Started = true;
			Resume();
		}

		/// <summary>Stops pumping; the stream that was sent ends.</summary>
		public void Stop()
		{
			m_Started = false;
			Thread thread = m_Thread;
			if (thread == Thread.CurrentThread)
				return;

			thread?.Join();
			End();
		}

		/// <summary>Generates one buffer now, on the caller's thread.</summary>
		public void Pump()
		{
			if (Enabled && !Generate())
				End();
		}

		protected override void Changed(string name)
		{
			if (name == "Enabled")
				Resume();
		}

		void Resume()
		{
			lock (m_Lock)
				if (m_Started && Enabled && m_Thread == null)
				{
					m_Thread = new Thread(Run) { IsBackground = true };
					m_Thread.Start();
				}
		}

		void Run()
		{
			while (m_Started && Enabled && Generate())
			{
			}

			End();
			lock (m_Lock)
				m_Thread = null;
		}

		/// <summary>
		/// Asks the handler for a buffer and sends it when the handler populated it; false once the
		/// handler finished (or there is none), which stops the generator.
		/// </summary>
		unsafe bool Generate()
		{
			NativeObject format = SubObject("AudioFormat");
			AudioData buffer = new AudioData(format.GetInteger("Channels"), format.GetInteger("Bits"), format.GetInteger("SampleRate"), format.GetInteger("BufferSize"));
			int populated = 0, finished = 0;
			IntPtr proxy = Proxy(buffer);
			bool handled;
			try
			{
				handled = Fire("OnGenerate", Handle, proxy, (IntPtr)(&populated), (IntPtr)(&finished));
			}
			finally
			{
				FreeProxy(proxy);
			}

			if (populated != 0)
			{
				m_Sent = true;
				Send("OutputPin", buffer);
			}

			if (finished == 0 && handled)
				return true;

			m_Started = false;
			return false;
		}

		/// <summary>Ends the stream sent since the last end.</summary>
		void End()
		{
			if (m_Sent)
				Send("OutputPin", AudioData.End);

			m_Sent = false;
		}

		public override void Close()
		{
			Stop();
			base.Close();
		}
	}
}
