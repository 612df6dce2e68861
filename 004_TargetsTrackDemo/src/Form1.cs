/*
 * Loops a video, finds corner-like targets in its frames and tracks them, drawing each result in
 * its own display. The filter handler copies every incoming frame into two bitmaps, and the find
 * and track handlers draw onto those copies, so they rely on the filter having made them first.
 * The first found set of each run seeds the tracker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Ixvotix;

namespace TargetsTrackDemo
{
    public partial class Form1 : Form
    {
        private Bitmap findBitmap;
        private Bitmap trackBitmap;
        /// <summary>
        /// False until the tracker has been seeded in the current run, and reset when playback
        /// stops.
        /// </summary>
        private bool notFirstFrame;

        public Form1()
        {
            InitializeComponent();
        }

        private void genericFilter1_ProcessData(object Sender, Ixvotix.VideoLab.VideoProcessDataEventArgs Args)
        {
            // The displays keep copies of their own, so the last frame's bitmaps can go.
            if (findBitmap != null)
                findBitmap.Dispose();
            if (trackBitmap != null)
                trackBitmap.Dispose();

            // Two separate copies keep the found markers and the tracked markers on different
            // images.
            findBitmap = Args.InBuffer.ToBitmap();
            trackBitmap = Args.InBuffer.ToBitmap();
        }

        private void findTargets1_TargetsFound(object Sender, Ixvotix.VisionLab.FindTargetsNotifyEventArgs Args)
        {
            // Only the first found set of a run seeds the tracker; later finds are just drawn.
            if(!notFirstFrame)
            {
                trackTargets1.Targets.Clear();
                for(int i = 0; i < Args.Targets.Count; i++)
                    trackTargets1.Targets.Add(Args.Targets[i]);
                trackTargets1.RestartTracking();
                notFirstFrame = true;
            }
                

            SolidBrush FillBrush = new SolidBrush(Color.Red);
            Graphics DrawingArea = Graphics.FromImage(findBitmap);

            for (int i = 0; i < Args.Targets.Count; i++)
            {
                int X = (int)Math.Round(Args.Targets[i].X);
                int Y = (int)Math.Round(Args.Targets[i].Y);
                // A 7x7 box offset by 3 centres the dot on the rounded point: a target at (10.6,
                // 4.2) becomes (11, 4) and gets a box from (8, 1) to (14, 7).
                DrawingArea.FillEllipse(FillBrush, X - 3, Y - 3, 7, 7);
            }
            DrawingArea.Dispose();
            FillBrush.Dispose();
            imageDisplay2.DisplayBitmap(findBitmap);
        }

        private void trackTargets1_TargetsTracked(object Sender, Ixvotix.VisionLab.TrackTargetsNotifyEventArgs Args)
        {
            SolidBrush CompleteFillBrush = new SolidBrush(Color.Lime);
            SolidBrush InCompleteFillBrush = new SolidBrush(Color.Red);
            Pen DrawPen = new Pen(Color.Blue, 1);
            Graphics DrawingArea = Graphics.FromImage(trackBitmap);

            for (int i = 0; i < Args.Targets.Count; i++)
            {
                int X = (int)Math.Round(Args.Targets[i].CurrentPos.X);
                int Y = (int)Math.Round(Args.Targets[i].CurrentPos.Y);

                SolidBrush FillBrush;
                // Targets whose Error is below 200 are drawn lime, others red.
                if (Args.Targets[i].Error < 200)
                    FillBrush = CompleteFillBrush;
                else
                    FillBrush = InCompleteFillBrush;
                DrawingArea.FillEllipse(FillBrush, X - 3, Y - 3, 7, 7);
                // Joins each target's current position to its previous one to show its motion.
                DrawingArea.DrawLine(DrawPen, X, Y, Args.Targets[i].PreviousPos.X, Args.Targets[i].PreviousPos.Y);
            }
            DrawingArea.Dispose();
            DrawPen.Dispose();
            InCompleteFillBrush.Dispose();
            CompleteFillBrush.Dispose();
            imageDisplay3.DisplayBitmap(trackBitmap);
        }

        private void dsVideoPlayer1_Stopped(object sender, EventArgs e)
        {
            // The timer disables itself on its first tick and restarts the player, so the video
            // loops, and clearing the flag makes the next run reseed the tracker.
            timer1.Enabled = true;
            notFirstFrame = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            dsVideoPlayer1.Start();
        }

		private void Form1_FormClosed(object sender, FormClosedEventArgs e)
		{
			dsVideoPlayer1.Stop();
		}

    }
}
