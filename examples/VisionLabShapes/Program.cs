/*
 * Builds a component graph for one image file, prints the circles, lines and contours that its
 * detectors report, and saves the edge and threshold images. Pins name their sources as "site
 * name.pin name", so the names passed to Container.Add must match the strings given to From.
 * Handlers are attached before FileName is set, and the main thread then blocks until the player
 * raises Stopped.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Ixvotix.VideoLab;
using Ixvotix.VisionLab;
using OpenWire;
using OpenWire.Proxy;

namespace VisionLabShapes
{
	/// <summary>
	/// Plays the image file given on the command line with a DSVideoPlayer into HoughCircles,
	/// HoughLines, Canny and AdaptiveThreshold, and the Canny edges into FindContours; prints the
	/// circles, lines and contours that they find and writes the edge and threshold images next to
	/// the image (name.canny.png, name.threshold.png).
	/// </summary>
	static class Program
	{
		static SinkPin From(string source)
		{
			return new SinkPin { ConnectionData = new PinConnections(source) };
		}

		/// <summary>A generic filter that writes the frames from source into file.</summary>
		static GenericFilter Writer(string source, string file)
		{
			// Each frame that arrives overwrites the same file, so for a single image the file
			// holds that one frame.
			GenericFilter writer = new GenericFilter { InputPin = From(source) };
			writer.ProcessData += (sender, e) =>
			{
				e.InBuffer.ToBitmap().Save(file);
				Console.WriteLine("wrote " + file);
			};
			return writer;
		}

		static int Main(string[] args)
		{
			if (args.Length != 1 || !File.Exists(args[0]))
			{
				Console.Error.WriteLine("Use : VisionLabShapes <image file>");
				return 1;
			}

			// For "img/disc.jpg" run from the directory "work", this gives "work/img/disc", and
			// the outputs become "work/img/disc.canny.png" and "work/img/disc.threshold.png".
			string stem = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), Path.GetFileNameWithoutExtension(args[0]));
			using (Container components = new Container())
			{
				DSVideoPlayer player = new DSVideoPlayer();
				HoughCircles circles = new HoughCircles { InputPin = From("player.OutputPin"), MinDistance = 20, MinRadius = 5 };
				circles.Threshold.High = 100;
				circles.Threshold.Accumulator = 30;
				HoughLines lines = new HoughLines { InputPin = From("player.OutputPin"), Threshold = 50 };
				lines.Canny.LowThreshold = 50;
				lines.Canny.HighThreshold = 150;
				// A step of Math.PI / 90 radians is two degrees per accumulator bin.
				lines.Resolution.Angle = Math.PI / 90;
				Canny canny = new Canny { InputPin = From("player.OutputPin"), LowThreshold = 50, HighThreshold = 150 };
				AdaptiveThreshold threshold = new AdaptiveThreshold { InputPin = From("player.OutputPin"), BlockSize = 25, Subtract = 5 };
				// FindContours reads the Canny output rather than the player, so it traces
				// contours on the edge image.
				FindContours contours = new FindContours { InputPin = From("canny.OutputPin") };
				components.Add(player, "player");
				components.Add(circles, "circles");
				components.Add(lines, "lines");
				components.Add(canny, "canny");
				components.Add(threshold, "threshold");
				components.Add(contours, "contours");
				components.Add(Writer("canny.OutputPin", stem + ".canny.png"), "cannyWriter");
				components.Add(Writer("threshold.OutputPin", stem + ".threshold.png"), "thresholdWriter");

				circles.CirclesDetect += (sender, e) =>
				{
					for (int i = 0; i < e.Circles.Count; i++)
						Console.WriteLine("circle: centre ({0:0.0}, {1:0.0}), radius {2:0.0}", e.Circles[i].Center.X, e.Circles[i].Center.Y, e.Circles[i].Radius);
				};
				lines.LinesDetect += (sender, e) =>
				{
					// Angle is in radians and is printed in degrees: an angle of Math.PI / 2
					// prints as 90.0.
					for (int i = 0; i < e.Lines.Count; i++)
						Console.WriteLine("line: angle {0:0.0} degrees, distance {1:0.0}", e.Lines[i].Angle * 180 / Math.PI, e.Lines[i].Distance);
				};
				contours.Contours += (sender, e) =>
				{
					Console.WriteLine("contours: {0}", e.Contours.Count);
					for (int i = 0; i < e.Contours.Count; i++)
						Console.WriteLine("contour: box at ({0}, {1}), {2} x {3}", e.Contours[i].BoundRect.X, e.Contours[i].BoundRect.Y, e.Contours[i].BoundRect.Width, e.Contours[i].BoundRect.Height);
				};

				ManualResetEventSlim stopped = new ManualResetEventSlim();
				player.Stopped += (sender, e) => stopped.Set();
				player.FileName = args[0];
				// Wait has no timeout, so Main returns only after Stopped fires. Disposing the
				// container then releases every component.
				stopped.Wait();
			}
			return 0;
		}
	}
}
