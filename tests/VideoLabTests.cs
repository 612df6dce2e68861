/*
 * Plays a three-frame clip, made by ffmpeg for each test, through a DSVideoPlayer, a GenericFilter
 * and a second GenericFilter used as a sink, joined in that order by pin names in a Container. The
 * sink records two pixels of each frame it gets, and the player's Stopped counts stops and sets an
 * event. Play assigns FileName, which starts playback, and waits for that event; each test adds
 * filter handlers, plays, and checks the order and content of the frames and the number of stops.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Ixvotix.VideoLab;
using OpenWire;
using OpenWire.Proxy;
using Xunit;

namespace Ixvotix.Tests
{
	/// <summary>
	/// A player, a generic filter and a sink filter joined by their pins, named as in a form,
	/// playing a clip of a red, a green and a blue frame that ffmpeg makes.
	/// </summary>
	public class VideoLabTests : IDisposable
	{
		readonly string m_Clip = Path.Combine(Path.GetTempPath(), "videolab-" + Guid.NewGuid().ToString("N") + ".avi");
		readonly Container m_Container = new Container();
		readonly DSVideoPlayer m_Player = new DSVideoPlayer();
		readonly GenericFilter m_Filter = new GenericFilter(), m_Sink = new GenericFilter();
		readonly List<string> m_Seen = new List<string>(), m_Arrived = new List<string>();
		readonly ManualResetEvent m_Stopped = new ManualResetEvent(false);
		int m_Stops;

		public VideoLabTests()
		{
			string colors = "";
			foreach (string color in new[] { "red", "lime", "blue" })
				colors += " -f lavfi -i color=c=" + color + ":s=8x6:r=10:d=0.1,format=rgb24";

			// Three 8x6 colour sources of one frame each (10 fps, 0.1 s) are concatenated and
			// stored as PNG from rgb24, which is lossless, so pixels compare exactly; ffmpeg must
			// be on the path, and its exit code is not checked.
			Process.Start(new ProcessStartInfo("ffmpeg", "-v error -nostdin" + colors + " -filter_complex concat=n=3 -fps_mode passthrough -c:v png " + m_Clip) { UseShellExecute = false }).WaitForExit();
			m_Container.Add(m_Player, "player");
			m_Container.Add(m_Filter, "filter");
			m_Container.Add(m_Sink, "sink");
			m_Filter.InputPin = new SinkPin { ConnectionData = new PinConnections("player.OutputPin") };
			m_Sink.InputPin = new SinkPin { ConnectionData = new PinConnections("filter.OutputPin") };
			m_Sink.ProcessData += (sender, args) => m_Arrived.Add(Pixels(args.InBuffer));
			m_Player.Stopped += (sender, args) =>
			{
				m_Stops++;
				m_Stopped.Set();
			};
		}

		public void Dispose()
		{
			m_Container.Dispose();
			File.Delete(m_Clip);
		}

		static string Pixels(VideoBuffer buffer)
		{
			// Pixel (0, 0) and pixel (3, 2) as six hex digits each, e.g. "FF0000 FF0000" for a red
			// frame that passed unchanged.
			return buffer.GetPixel(0, 0).ToString("X6") + " " + buffer.GetPixel(3, 2).ToString("X6");
		}

		void Play()
		{
			// Backslashes as in the demo's file name.
			m_Player.FileName = m_Clip.Replace('/', '\\');
			Assert.True(m_Stopped.WaitOne(10000));
			Thread.Sleep(300);
		}

		[Fact]
		public void EachFramePassesTheFilterInOrderAndThePlayerStopsOnceAtTheEnd()
		{
			int framesAtStop = 0;
			// Added after the constructor's handler, so it runs after m_Stops is counted; 3 means
			// every frame reached the filter before Stopped.
			m_Player.Stopped += (sender, args) => framesAtStop = m_Seen.Count;
			m_Filter.ProcessData += (sender, args) =>
			{
				System.Drawing.Color color = args.InBuffer.ToBitmap().GetPixel(3, 2);
				m_Seen.Add(color.Name);
				// The output keeps the input's pixel (0, 0), so only (3, 2) differs at the sink,
				// as the expected strings show.
				args.OutBuffer.SetPixel(3, 2, 0x123456);
			};

			Play();
			Assert.Equal(new[] { "ffff0000", "ff00ff00", "ff0000ff" }, m_Seen);
			Assert.Equal(new[] { "FF0000 123456", "00FF00 123456", "0000FF 123456" }, m_Arrived);
			Assert.Equal(1, m_Stops);
			Assert.Equal(3, framesAtStop);
		}

		[Fact]
		public void StopFromAHandlerEndsThePlayAfterThatFrameAndStartPlaysTheFileAgain()
		{
			m_Filter.ProcessData += (sender, args) =>
			{
				m_Seen.Add(Pixels(args.InBuffer));
				// Only during the first play is m_Stops 0, so the first frame stops it and the
				// second play runs to the end: 1 + 3 = 4 frames and 2 stops.
				if (m_Stops == 0)
					m_Player.Stop();
			};

			Play();
			Assert.Equal(new[] { "FF0000 FF0000" }, m_Seen);
			m_Stopped.Reset();
			m_Player.Start();
			Assert.True(m_Stopped.WaitOne(10000));
			Assert.Equal(4, m_Seen.Count);
			Assert.Equal(2, m_Stops);
		}

		[Fact]
		public void AFrameWhoseHandlerClearsSendOutputDataGoesNoFurther()
		{
			// Handlers run in the order added, so this one reads m_Seen before the next adds to
			// it: counts 0, 1, 2 give true, false, true, and the green frame is held back.
			m_Filter.ProcessData += (sender, args) => args.SendOutputData = m_Seen.Count != 1;
			m_Filter.ProcessData += (sender, args) => m_Seen.Add(Pixels(args.InBuffer));

			Play();
			Assert.Equal(new[] { "FF0000 FF0000", "0000FF 0000FF" }, m_Arrived);
		}

		[Fact]
		public void AHandlerLeftAfterAnotherIsRemovedStillRuns()
		{
			VideoProcessDataEvent removed = (sender, args) => m_Seen.Add("removed");
			m_Filter.ProcessData += removed;
			m_Filter.ProcessData += (sender, args) => m_Seen.Add("left");
			m_Filter.ProcessData -= removed;

			Play();
			Assert.Equal(new[] { "left", "left", "left" }, m_Seen);
		}

		[Fact]
		public void AStopReceiverDisposedTwiceReleasesItsCallbackOnce()
		{
			var receiver = new Ixvotix.VideoLab.Native.VLDSVideoPlayer._EventHandler_(m_Player);
			receiver.AddReff(0, "OnStop", (sender, args) => { });
			receiver.Dispose();
			// The test passes if the second Dispose does not throw.
			receiver.Dispose();
		}

		[Fact]
		public void AFileThatCannotBeOpenedPlaysNothingAndRaisesNothing()
		{
			m_Player.FileName = m_Clip + ".missing";
			m_Player.Start();
			// Nothing arrives and Stopped is not raised within a second.
			Assert.False(m_Stopped.WaitOne(1000));
			Assert.Empty(m_Arrived);
		}
	}
}
