// Part of the engine stand-in (see Vcl/Native/NativeObject.cs): the image display, which paints on
// the control that it serves, and the bitmap that hands it an image.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

namespace Vcl.Engine
{
	/// <summary>
	/// Paints the last frame that reached InputPin, or the last bitmap displayed, scaled to its
	/// control. Frames may come from any thread; the control repaints on its own.
	/// </summary>
	public class TVLImageDisplay : Native.NativeObject
	{
		Bitmap m_Image;
		int m_Invalidating;

		Control Control => (Control)Owner;

		protected override void Opened()
		{
			Control.Paint += Paint;
		}

		public override void Close()
		{
			Control.Paint -= Paint;
			base.Close();
		}

		public override void Receive(string pin, object data)
		{
			if (pin == "InputPin")
				Show((VideoFrame)data);
		}

		public void DisplayBitmap(int bitmap)
		{
			Show(((TVLBitmap)FromHandle(bitmap)).Frame);
		}

		unsafe void Show(VideoFrame frame)
		{
			if (frame.Format != VideoFrame.RGB24)
			{
				frame = frame.Clone();
				frame.Convert(VideoFrame.RGB24);
			}

			Bitmap image = new Bitmap(frame.Width, frame.Height, PixelFormat.Format24bppRgb);
			BitmapData bits = image.LockBits(new Rectangle(0, 0, frame.Width, frame.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			for (int y = 0; y < frame.Height; y++)
				Buffer.MemoryCopy(frame.Data + y * frame.Stride, (byte*)bits.Scan0 + y * bits.Stride, frame.Stride, frame.Stride);

			image.UnlockBits(bits);
			lock (this)
			{
				m_Image?.Dispose();
				m_Image = image;
			}

			// One repaint waits on the control's thread at a time.
			if (Control.IsHandleCreated && Interlocked.Exchange(ref m_Invalidating, 1) == 0)
				Control.BeginInvoke(new Action(() =>
				{
					m_Invalidating = 0;
					Control.Invalidate();
				}));
		}

		void Paint(object sender, PaintEventArgs e)
		{
			lock (this)
				if (m_Image != null)
					e.Graphics.DrawImage(m_Image, Control.ClientRectangle);
		}
	}

	/// <summary>An RGB24 image of the size set, filled from a caller's buffer.</summary>
	public class TVLBitmap : Native.NativeObject
	{
		public VideoFrame Frame { get; private set; } = new VideoFrame(0, 0, VideoFrame.RGB24);

		public void SetWidth(int width)
		{
			Frame = new VideoFrame(width, Frame.Height, VideoFrame.RGB24);
		}

		public void SetHeight(int height)
		{
			Frame = new VideoFrame(Frame.Width, height, VideoFrame.RGB24);
		}

		/// <summary>Copies the rows of a buffer whose rows are step bytes apart.</summary>
		public unsafe void FromBuffer(byte* buffer, int step)
		{
			for (int y = 0; y < Frame.Height; y++)
				Buffer.MemoryCopy(buffer + y * step, Frame.Data + y * Frame.Stride, Frame.Stride, Frame.Stride);
		}
	}
}
