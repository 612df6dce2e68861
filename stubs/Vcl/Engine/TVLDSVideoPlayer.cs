// Part of the engine stand-in (see Vcl/Native/NativeObject.cs): the video file player. Debian's
// ffmpeg decodes the file (a video or a still image) into frames.
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Vcl.Engine
{
	/// <summary>
	/// Plays its FileName from the moment it is given one, and again on each Start: a pump thread
	/// sends the frames in order on OutputPin at the file's rate, then fires OnStop. Stop ends the
	/// decoder and the pump after the frame that it is sending, without waiting for it. A file
	/// that cannot be opened plays nothing and fires nothing.
	/// </summary>
	public class TVLDSVideoPlayer : Native.NativeObject
	{
		// PumpPriority (Idle, Lowest, Lower, Normal, Higher, Highest, TimeCritical) as a thread's.
		static readonly ThreadPriority[] s_Priorities = { ThreadPriority.Lowest, ThreadPriority.Lowest, ThreadPriority.BelowNormal, ThreadPriority.Normal, ThreadPriority.AboveNormal, ThreadPriority.Highest, ThreadPriority.Highest };

		Thread m_Pump;
		Process m_Decoder;

		public TVLDSVideoPlayer()
		{
			Set("PumpPriority", 3);
			Set("Graph", new TDSGraph(() => new[] { "File source (" + GetString("FileName") + ")", "Frame output (OutputPin)" }));
		}

		protected override void Changed(string name)
		{
			if (name != "FileName")
				return;

			Stop();
			Start();
		}

		public void Start()
		{
			Thread pump = new Thread(Pump) { IsBackground = true, Priority = s_Priorities[GetInteger("PumpPriority")] };
			if (Interlocked.CompareExchange(ref m_Pump, pump, null) == null)
				pump.Start(GetString("FileName"));
		}

		public void Stop()
		{
			m_Pump = null;
			End(m_Decoder);
		}

		public override void Close()
		{
			Stop();
			base.Close();
		}

		static Process Run(string program, string arguments)
		{
			return Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
		}

		static void End(Process decoder)
		{
			try
			{
				decoder?.Kill();
			}
			catch (System.Exception e) when (e is System.InvalidOperationException || e is System.ComponentModel.Win32Exception)
			{
				// it has ended, or is ending
			}
		}

		unsafe void Pump(object fileName)
		{
			// A Windows file name (the demo's) is read with '/' where that names a file; Mono may
			// find it either way, the decoder only so.
			string file = (string)fileName;
			if (File.Exists(file.Replace('\\', '/')))
				file = file.Replace('\\', '/');

			file = "\"" + file + "\"";
			string[] size;
			using (Process probe = Run("ffprobe", "-v error -select_streams v:0 -show_entries stream=width,height -of csv=p=0 " + file))
				size = probe.StandardOutput.ReadToEnd().Trim().Split(',');

			if (size.Length != 2)
			{
				Interlocked.CompareExchange(ref m_Pump, null, Thread.CurrentThread);
				return;
			}

			using (Process decoder = m_Decoder = Run("ffmpeg", "-v error -nostdin -re -i " + file + " -f rawvideo -pix_fmt bgr24 -"))
			{
				VideoFrame frame = new VideoFrame(int.Parse(size[0]), int.Parse(size[1]), VideoFrame.RGB24);
				byte[] bytes = new byte[frame.Stride * frame.Height];
				while (m_Pump == Thread.CurrentThread && Read(decoder.StandardOutput.BaseStream, bytes))
				{
					Marshal.Copy(bytes, 0, (System.IntPtr)frame.Data, bytes.Length);
					Send("OutputPin", frame);
					frame = new VideoFrame(frame.Width, frame.Height, VideoFrame.RGB24);
				}

				End(decoder);
			}

			Interlocked.CompareExchange(ref m_Pump, null, Thread.CurrentThread);
			Post("OnStop", Handle);
		}

		/// <summary>Fills bytes from stream; false at its end.</summary>
		static bool Read(Stream stream, byte[] bytes)
		{
			for (int done = 0, count; done < bytes.Length; done += count)
				if ((count = stream.Read(bytes, done, bytes.Length - done)) == 0)
					return false;

			return true;
		}
	}
}
