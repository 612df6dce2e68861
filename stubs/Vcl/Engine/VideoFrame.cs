// Part of the engine stand-in (see Vcl/Native/NativeObject.cs): the video frame that native objects
// pass between pins.
using System;
using System.Runtime.InteropServices;

namespace Vcl.Engine
{
	/// <summary>
	/// Width x Height pixels, rows top-down, in native memory. Format is a VideoLab VideoFormat:
	/// RGB24 (0) holds 3 bytes a pixel in blue, green, red order; GrayScale (2) holds 1.
	/// </summary>
	public unsafe class VideoFrame
	{
		public const int RGB24 = 0, GrayScale = 2;

		public readonly int Width, Height;
		public int Format { get; private set; }
		public byte* Data { get; private set; }

		public VideoFrame(int width, int height, int format)
		{
			if (format != RGB24 && format != GrayScale)
				throw new NotSupportedException("video format " + format);

			Width = width;
			Height = height;
			Format = format;
			Data = (byte*)Marshal.AllocHGlobal(Math.Max(1, Stride * height));
		}

		~VideoFrame()
		{
			Marshal.FreeHGlobal((IntPtr)Data);
		}

		public int BytesPerPixel => Format == GrayScale ? 1 : 3;

		public int Stride => Width * BytesPerPixel;

		public VideoFrame Clone()
		{
			VideoFrame copy = new VideoFrame(Width, Height, Format);
			Buffer.MemoryCopy(Data, copy.Data, Stride * Height, Stride * Height);
			return copy;
		}

		/// <summary>Converts the pixels in place to format (luminance for GrayScale).</summary>
		public void Convert(int format)
		{
			if (format == Format)
				return;

			VideoFrame converted = new VideoFrame(Width, Height, format);
			for (int i = 0; i < Width * Height; i++)
			{
				if (format == GrayScale)
				{
					byte* bgr = Data + i * 3;
					converted.Data[i] = (byte)((bgr[0] * 29 + bgr[1] * 150 + bgr[2] * 77 + 128) >> 8);
				}
				else
					converted.Data[i * 3] = converted.Data[i * 3 + 1] = converted.Data[i * 3 + 2] = Data[i];
			}

			byte* old = Data;
			Data = converted.Data;
			converted.Data = old;
			Format = format;
		}
	}
}
