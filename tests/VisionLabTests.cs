/*
 * Tests VisionLab's components by drawing frames of white shapes on black, saving them as PNG
 * files in a folder of their own, making a clip with ffmpeg and playing it through a DSVideoPlayer
 * whose output pin is joined to named input pins. Components go into a Container under names so
 * connection data finds them. Output joins a GenericFilter named "sink" to a component's output
 * and collects each frame's levels, while handlers on the tested components copy what they report.
 * Play waits for the player's Stopped; Dispose disposes the components and deletes the folder with
 * the clip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Ixvotix.VideoLab;
using Ixvotix.VisionLab;
using OpenWire;
using OpenWire.Proxy;
using Xunit;

namespace Ixvotix.Tests
{
	/// <summary>
	/// VisionLab's components joined by their pins to a player, named as in a form, that plays
	/// frames drawn here (white shapes on black) as a clip that ffmpeg makes.
	/// </summary>
	public class VisionLabTests : IDisposable
	{
		readonly string m_Folder = Path.Combine(Path.GetTempPath(), "visionlab-" + Guid.NewGuid().ToString("N"));
		readonly Container m_Container = new Container();
		readonly DSVideoPlayer m_Player = new DSVideoPlayer();
		readonly ManualResetEvent m_Stopped = new ManualResetEvent(false);

		public VisionLabTests()
		{
			// The folder's GUID name keeps the frames and clips of different test instances apart.
			Directory.CreateDirectory(m_Folder);
			m_Container.Add(m_Player, "player");
			// The event is never reset, so each test plays one clip.
			m_Player.Stopped += (sender, args) => m_Stopped.Set();
		}

		public void Dispose()
		{
			m_Container.Dispose();
			Directory.Delete(m_Folder, true);
		}

		T Add<T>(T component, string name) where T : IComponent
		{
			m_Container.Add(component, name);
			return component;
		}

		static Bitmap Draw(Action<Graphics> draw, int width = 120, int height = 90)
		{
			// Frames default to 120x90, the size Output reads.
			Bitmap frame = new Bitmap(width, height);
			using (Graphics graphics = Graphics.FromImage(frame))
			{
				graphics.Clear(Color.Black);
				draw(graphics);
			}

			return frame;
		}

		/// <summary>Plays the frames from the player, its output pin joined to the pins named by sinks.</summary>
		void Play(string[] sinks, params Bitmap[] frames)
		{
			// Named f0.png, f1.png and so on, so ffmpeg's f%d pattern reads them in order from 0.
			for (int i = 0; i < frames.Length; i++)
				frames[i].Save(Path.Combine(m_Folder, "f" + i + ".png"));

			string clip = Path.Combine(m_Folder, "clip.avi");
			// -y overwrites an existing clip; PNG keeps the levels exact; each frame lasts 0.1 s
			// at 10 fps.
			Process.Start(new ProcessStartInfo("ffmpeg", "-v error -nostdin -y -framerate 10 -i " + Path.Combine(m_Folder, "f%d.png") + " -c:v png " + clip) { UseShellExecute = false }).WaitForExit();
			// Joins the player's output to each named input; an empty array joins none, for
			// components whose own input names the player.
			m_Player.OutputPin.ConnectionData = new PinConnections(sinks);
			// Assigning FileName starts the play; Play calls nothing else.
			m_Player.FileName = clip;
			Assert.True(m_Stopped.WaitOne(10000));
		}

		/// <summary>The levels of the (120 x 90) frames sent on source's output pin, as a sink filter gets them.</summary>
		List<uint[,]> Output(string source)
		{
			List<uint[,]> frames = new List<uint[,]>();
			// The name "sink" can be added once per container, so Output is called at most once
			// per test.
			GenericFilter sink = Add(new GenericFilter(), "sink");
			sink.InputPin = new SinkPin { ConnectionData = new PinConnections(source + ".OutputPin") };
			sink.ProcessData += (sender, args) =>
			{
				// Fixed at 120 x 90 and indexed [x, y], matching Draw's default size.
				uint[,] levels = new uint[120, 90];
				for (int x = 0; x < levels.GetLength(0); x++)
					for (int y = 0; y < levels.GetLength(1); y++)
						levels[x, y] = args.InBuffer.GetPixel(x, y);

				frames.Add(levels);
			};
			return frames;
		}

		static Bitmap Square(int x, int y, int size = 40)
		{
			return Draw(g => g.FillRectangle(Brushes.White, x, y, size, size));
		}

		static double Distance(FloatPoint a, double x, double y)
		{
			return Math.Sqrt((a.X - x) * (a.X - x) + (a.Y - y) * (a.Y - y));
		}

		[Fact]
		public void TheDemosPipelineFindsTheCornersOfASquareAndTracksThemToWhereTheSquareMoves()
		{
			Component form = new Component();
			// Every component gets the same form component and the name the demo's designer code
			// gives it.
			GenericFilter filter = Add(new GenericFilter(form), "genericFilter1");
			FindTargets find = Add(new FindTargets(form), "findTargets1");
			TrackTargets track = Add(new TrackTargets(form), "trackTargets1");
			// Right after construction the tracker's termination types read 0.
			Assert.Equal(0, track.TerminationCriteria.TerminationTypes.AsInt());
			ISupportInitialize[] components = { filter, find, track };
			// The properties below are set between BeginInit and EndInit; the check after EndInit
			// shows refine's criteria reached the finder.
			foreach (ISupportInitialize component in components)
				component.BeginInit();

			// As the demo's designer code sets them.
			filter.InputPin = new SinkPin { ConnectionData = new PinConnections("player.OutputPin") };
			find.InputPin = new SinkPin { ConnectionData = new PinConnections("genericFilter1.OutputPin") };
			find.MinDistance = 10;
			find.Quality = 0.01;
			RefineCorners refine = new RefineCorners { Enabled = true };
			refine.TerminationCriteria = new TerminationCriteria { Epsilon = 0.03, MaxIteration = 10, TerminationTypes = new TerminationTypes(3) };
			refine.WindowSize = new SearchWindowSize { Height = 10, Width = 10 };
			refine.ZeroZone = new ZeroZoneSize { Height = 1, Width = 1 };
			find.RefineCorners = refine;
			track.InputPin = new SinkPin { ConnectionData = new PinConnections("genericFilter1.OutputPin") };
			track.Level = 3;
			track.TerminationCriteria = new TerminationCriteria { Epsilon = 0.03, MaxIteration = 20, TerminationTypes = new TerminationTypes(3) };
			track.WindowSize = new SearchWindowSize { Height = 10, Width = 10 };
			List<FloatPoint> found = null;
			TrackTargetItem[] tracked = null;
			find.TargetsFound += (sender, args) =>
			{
				// Only the first frame's targets are used: they replace the tracker's targets and
				// tracking restarts from them, so later frames track the first square's corners.
				if (found != null)
					return;

				found = Enumerable.Range(0, args.Targets.Count).Select(i => args.Targets[i]).ToList();
				track.Targets.Clear();
				found.ForEach(track.Targets.Add);
				track.RestartTracking();
			};
			track.TargetsTracked += (sender, args) => tracked = Enumerable.Range(0, args.Targets.Count).Select(i => args.Targets[i]).ToArray();
			foreach (ISupportInitialize component in components)
				component.EndInit();

			Assert.Equal(3, find.RefineCorners.TerminationCriteria.TerminationTypes.AsInt());
			// The square moves 3 right and 2 down per frame, its top left pixel at (40, 30), (43,
			// 32), (46, 34), (49, 36). The player's own connections join nothing, since filter's
			// input names the player.
			Play(new string[0], Square(40, 30), Square(43, 32), Square(46, 34), Square(49, 36));
			Assert.Equal(4, found.Count);
			// The top left corner is found at (39.5, 29.5), half a pixel up and left of the
			// square's first pixel.
			int corner = found.FindIndex(p => Distance(p, 39.5, 29.5) < 0.5);
			Assert.True(corner >= 0);
			Assert.True(tracked[corner].Found);
			// tracked holds the last frame's report: from the third frame's corner (45.5, 33.5) to
			// the fourth's (48.5, 35.5).
			Assert.True(Distance(tracked[corner].PreviousPos, 45.5, 33.5) < 0.5);
			Assert.True(Distance(tracked[corner].CurrentPos, 48.5, 35.5) < 0.5);
			Assert.True(tracked[corner].Error < 200);
		}

		[Fact]
		public void FindTargetsStopsAtMaxCount()
		{
			// Three squares have 12 corners between them; the report must stop at 5.
			FindTargets find = Add(new FindTargets { MaxCount = 5 }, "find");
			int count = 0;
			find.TargetsFound += (sender, args) => count = args.Targets.Count;
			Play(new[] { "find.InputPin" }, Draw(g =>
			{
				g.FillRectangle(Brushes.White, 10, 10, 30, 30);
				g.FillRectangle(Brushes.White, 60, 10, 30, 30);
				g.FillRectangle(Brushes.White, 40, 50, 30, 30);
			}));
			Assert.Equal(5, count);
		}

		[Fact]
		public void FindTargetsKeepsTargetsMinDistanceApart()
		{
			FindTargets find = Add(new FindTargets { MinDistance = 25 }, "find");
			List<FloatPoint> found = null;
			find.TargetsFound += (sender, args) => found = Enumerable.Range(0, args.Targets.Count).Select(i => args.Targets[i]).ToList();
			// The corners of a 20 pixel square are 19 pixels apart along a side, 27 across.
			Play(new[] { "find.InputPin" }, Square(50, 30, 20));
			// Only two corners, a diagonal pair, can be kept 25 apart.
			Assert.Equal(2, found.Count);
			Assert.True(Distance(found[0], found[1].X, found[1].Y) >= 25);
		}

		[Fact]
		public void ATargetThatLeavesTheFrameIsNotFound()
		{
			TrackTargets track = Add(new TrackTargets(), "track");
			// These sub-properties are changed in place on the tracker rather than replaced.
			track.WindowSize.Width = track.WindowSize.Height = 10;
			track.TerminationCriteria.TerminationTypes = new TerminationTypes(1);
			track.TerminationCriteria.MaxIteration = 20;
			// The top corners of the 30-pixel square at (80, 40): 79.5 and 109.5 across, 39.5
			// down.
			track.Targets.Add(new FloatPoint { X = 79.5f, Y = 39.5f });
			track.Targets.Add(new FloatPoint { X = 109.5f, Y = 39.5f });
			TrackTargetItem[] tracked = null;
			track.TargetsTracked += (sender, args) => tracked = Enumerable.Range(0, args.Targets.Count).Select(i => args.Targets[i]).ToArray();
			// The square's top corners, 6 pixels a frame to the right: the right one passes the frame's
			// last column (119) in the third frame.
			Play(new[] { "track.InputPin" }, Square(80, 40, 30), Square(86, 40, 30), Square(92, 40, 30), Square(98, 40, 30));
			Assert.True(tracked[0].Found);
			// The left corner, moved 18 over three frames, is at 97.5 in the last frame; the right
			// one must be reported not found.
			Assert.True(Distance(tracked[0].CurrentPos, 97.5, 39.5) < 0.5);
			Assert.False(tracked[1].Found);
		}

		[Fact]
		public void HoughCirclesFindsACircleAtItsCentreAndRadius()
		{
			HoughCircles circles = Add(new HoughCircles { MinDistance = 10 }, "circles");
			circles.Threshold.High = 100;
			circles.Threshold.Accumulator = 20;
			List<float> found = new List<float>();
			// Removed before the play, so no -1 may appear among the values.
			HoughCirclesNotifyEvent removed = (sender, args) => found.Add(-1);
			circles.CirclesDetect += removed;
			circles.CirclesDetect += (sender, args) =>
			{
				for (int i = 0; i < args.Circles.Count; i++)
					found.AddRange(new[] { args.Circles[i].Center.X, args.Circles[i].Center.Y, args.Circles[i].Radius });
			};
			circles.CirclesDetect -= removed;
			// Pixels 30..69 across, 20..59 down: centre (49.5, 39.5).
			Play(new[] { "circles.InputPin" }, Draw(g => g.FillEllipse(Brushes.White, 30, 20, 40, 40)));
			// One circle gives three values: centre x, centre y and a radius of about 20 for a
			// 40-pixel disc.
			Assert.Equal(3, found.Count);
			Assert.InRange(found[0], 48.5, 50.5);
			Assert.InRange(found[1], 38.5, 40.5);
			Assert.InRange(found[2], 19, 21);
		}

		[Fact]
		public void ACopyOfNoSourceKeepsItsDefaults()
		{
			// A copy made with null as its source must still have a mask size.
			Assert.NotNull(new HoughSmooth(Add(new HoughCircles(), "circles"), "Smooth", null).MaskSize);
		}

		[Fact]
		public void HoughCirclesLeavesOutCirclesSmallerThanMinRadius()
		{
			// The discs have radii 20 and 8; only the first reaches MinRadius 12.
			HoughCircles circles = Add(new HoughCircles { MinDistance = 10, MinRadius = 12 }, "circles");
			circles.Threshold.High = 100;
			circles.Threshold.Accumulator = 20;
			List<float> radii = new List<float>();
			circles.CirclesDetect += (sender, args) =>
			{
				for (int i = 0; i < args.Circles.Count; i++)
					radii.Add(args.Circles[i].Radius);
			};
			Play(new[] { "circles.InputPin" }, Draw(g =>
			{
				g.FillEllipse(Brushes.White, 10, 10, 40, 40);
				g.FillEllipse(Brushes.White, 80, 50, 16, 16);
			}));
			Assert.Single(radii);
			Assert.InRange(radii[0], 19, 21);
		}

		[Fact]
		public void HoughLinesFindsALineAtItsAngle()
		{
			HoughLines lines = Add(new HoughLines { Threshold = 40 }, "lines");
			lines.Canny.LowThreshold = 50;
			lines.Canny.HighThreshold = 150;
			float angle = 0, distance = 0;
			lines.LinesDetect += (sender, args) =>
			{
				// Only the first reported line is read, and each frame's report overwrites the
				// last.
				angle = args.Lines[0].Angle;
				distance = args.Lines[0].Distance;
			};
			// White below the line from (0, 10) at 30 degrees, whose normal is at 120 degrees, 8.66 from the origin.
			Play(new[] { "lines.InputPin" }, Draw(g => g.FillPolygon(Brushes.White, new[] { new PointF(0, 10), new PointF(120, 10 + 120 * (float)Math.Tan(Math.PI / 6)), new PointF(120, 90), new PointF(0, 90) })));
			// 120 degrees is 2π/3 radians; the distance range allows about 2 pixels either side of
			// the expected value.
			Assert.InRange(angle, 2 * Math.PI / 3 - 0.02, 2 * Math.PI / 3 + 0.02);
			Assert.InRange(distance, 7, 11);
		}

		[Fact]
		public void CannySendsEdgesWhereTheImageSteps()
		{
			Canny canny = Add(new Canny { LowThreshold = 50, HighThreshold = 150 }, "canny");
			List<uint[,]> frames = Output("canny");
			// Dark up to column 39, bright from column 40.
			Play(new[] { "canny.InputPin" }, Draw(g => g.FillRectangle(Brushes.White, 40, 0, 80, 90)));
			// Rows 0 and 89 are left out of the check; in every other row only column 39 may be
			// 255.
			for (int y = 1; y < 89; y++)
				Assert.Equal(new[] { 39 }, Enumerable.Range(0, 120).Where(x => frames[0][x, y] == 255));

			Assert.All(frames[0].Cast<uint>(), level => Assert.True(level == 0 || level == 255));
		}

		/// <summary>A dark gray frame with a lighter 3x3 square at (60, 40), thresholded by its mean.</summary>
		uint[,] Threshold(bool inversed)
		{
			// BlockSize 7 with Mean type; the frame is 50-gray with a 90-gray 3x3 square, so the
			// square is the only part lighter than its surroundings.
			AdaptiveThreshold threshold = Add(new AdaptiveThreshold { BlockSize = 7, ThresholdType = AdaptiveThresholdType.Mean, Inversed = inversed }, "threshold");
			List<uint[,]> frames = Output("threshold");
			Play(new[] { "threshold.InputPin" }, Draw(g =>
			{
				g.Clear(Color.FromArgb(50, 50, 50));
				// The fill covers pixels 60 to 62 across and 40 to 42 down.
				g.FillRectangle(new SolidBrush(Color.FromArgb(90, 90, 90)), 60, 40, 3, 3);
			}));
			return frames[0];
		}

		[Fact]
		public void AdaptiveThresholdSendsWhiteWhereThePixelBeatsItsNeighbourhood()
		{
			// Exactly those 9 pixels must be 255 and all others 0.
			uint[,] levels = Threshold(false);
			for (int x = 0; x < 120; x++)
				for (int y = 0; y < 90; y++)
					Assert.Equal(x >= 60 && x < 63 && y >= 40 && y < 43 ? 255u : 0u, levels[x, y]);
		}

		[Fact]
		public void AnInversedAdaptiveThresholdSendsBlackThere()
		{
			uint[,] levels = Threshold(true);
			// Inversed, the square's pixel turns 0, while background far off and right beside the
			// square turns 255.
			Assert.Equal(0u, levels[61, 41]);
			Assert.Equal(255u, levels[10, 10]);
			Assert.Equal(255u, levels[59, 41]);
		}

		/// <summary>The bounding rectangle and type of each contour that contours finds.</summary>
		static List<string> Listen(FindContours contours)
		{
			List<string> found = new List<string>();
			// Each entry is the bounding rectangle's text and the contour type, e.g.
			// "{X=10,Y=10,Width=30,Height=20} Outer".
			contours.Contours += (sender, args) =>
			{
				for (int i = 0; i < args.Contours.Count; i++)
					found.Add(args.Contours[i].BoundRect + " " + args.Contours[i].ContourType);
			};
			return found;
		}

		[Fact]
		public void FindContoursFindsOneContourPerShape()
		{
			List<string> found = Listen(Add(new FindContours(), "contours"));
			Play(new[] { "contours.InputPin" }, Draw(g =>
			{
				g.FillRectangle(Brushes.White, 10, 10, 30, 20);
				g.FillEllipse(Brushes.White, 60, 10, 40, 40);
				g.FillRectangle(Brushes.White, 20, 55, 50, 25);
			}));
			// Each shape yields one outer contour whose bounds match where it was drawn, in the
			// order listed.
			Assert.Equal(new[] { "{X=10,Y=10,Width=30,Height=20} Outer", "{X=60,Y=10,Width=40,Height=40} Outer", "{X=20,Y=55,Width=50,Height=25} Outer" }, found);
		}

		[Fact]
		public void FindContoursInListModeFindsHolesToo()
		{
			// Both finders take the same player output; only the second uses List mode.
			List<string> external = Listen(Add(new FindContours(), "external")), list = Listen(Add(new FindContours { Mode = ContourMode.List }, "list"));
			// The 4-pixel outline leaves a black hole inside, which List mode reports as an Inner
			// contour while the default finder reports only the Outer one.
			Play(new[] { "external.InputPin", "list.InputPin" }, Draw(g => g.DrawRectangle(new Pen(Color.White, 4), 20, 20, 40, 30)));
			Assert.Equal(new[] { "Outer" }, external.Select(c => c.Split(' ')[1]));
			Assert.Equal(new[] { "Outer", "Inner" }, list.Select(c => c.Split(' ')[1]));
		}
	}
}
