/*
 * Reads and writes the pixels of an engine-owned frame by pointer arithmetic on its data, stride
 * and bytes per pixel, bounds-checking every per-pixel call. The channel accessors are built on
 * GetPixel and SetPixel, and ToBitmap copies the frame into a new 24-bit bitmap through the same
 * accessor.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Ixvotix.VideoLab
{
	/// <summary>
	/// Wraps a native video frame handed to an event. It is meaningful only while the call that
	/// supplied it runs. A pixel reads as 0x00RRGGBB (the level, for GrayScale); channel 0 is red,
	/// 1 green and 2 blue.
	/// </summary>
	public unsafe class VideoBuffer
	{
		internal readonly Vcl.Engine.VideoFrame m_Frame;

		public VideoBuffer( TSLUniVCBufferProxy* ABuffer )
		{
			m_Frame = (Vcl.Engine.VideoFrame)Vcl.Native.NativeObject.FromProxy( ABuffer );
		}

		byte* PixelAt( int ACol, int ARow )
		{
			if( ACol < 0 || ACol >= m_Frame.Width || ARow < 0 || ARow >= m_Frame.Height )
				throw new ArgumentOutOfRangeException();

			// Row start plus column offset: for column 2, row 1, stride 1920 and 3 bytes per
			// pixel, this gives Data + 1920 + 6 = Data + 1926.
			return m_Frame.Data + ARow * m_Frame.Stride + ACol * m_Frame.BytesPerPixel;
		}

		public uint GetPixel( int ACol, int ARow )
		{
			byte* LPixel = PixelAt( ACol, ARow );
			if( m_Frame.Format == Vcl.Engine.VideoFrame.GrayScale )
				return LPixel[ 0 ];

			// Byte 2 goes to bits 16-23 and byte 0 to bits 0-7, so bytes 0, 1, 2 holding 10, 20,
			// 30 read as 0x1E140A.
			return (uint)( ( LPixel[ 2 ] << 16 ) | ( LPixel[ 1 ] << 8 ) | LPixel[ 0 ] );
		}

		public void SetPixel( int ACol, int ARow, uint AValue )
		{
			byte* LPixel = PixelAt( ACol, ARow );
			if( m_Frame.Format == Vcl.Engine.VideoFrame.GrayScale )
			{
				LPixel[ 0 ] = (byte)AValue;
				return;
			}

			LPixel[ 0 ] = (byte)AValue;
			LPixel[ 1 ] = (byte)( AValue >> 8 );
			LPixel[ 2 ] = (byte)( AValue >> 16 );
		}

		public byte GetPixelChannel( int ACol, int ARow, int AChannel )
		{
			// Channel 0 shifts by 16 and channel 2 by 0; in GrayScale the value is just the level,
			// so channels 0 and 1 read as 0.
			return (byte)( GetPixel( ACol, ARow ) >> ( ( 2 - AChannel ) * 8 ) );
		}

		public void SetPixelChannel( int ACol, int ARow, int AChannel, byte AValue )
		{
			int LShift = ( 2 - AChannel ) * 8;
			// Clears the channel's byte with the inverted mask, ORs in the new byte, then writes
			// the whole pixel back.
			SetPixel( ACol, ARow, ( GetPixel( ACol, ARow ) & ~( 0xFFu << LShift ) ) | ( (uint)AValue << LShift ) );
		}

		/// <summary>Converts the frame to AFormat (RGB24 or GrayScale).</summary>
		public void SetFormat( VideoFormat AFormat )
		{
			m_Frame.Convert( (int)AFormat );
		}

		public byte* Read()
		{
			return m_Frame.Data;
		}

		public byte* Write()
		{
			return m_Frame.Data;
		}

		public Bitmap ToBitmap()
		{
			Bitmap LBitmap = new Bitmap( m_Frame.Width, m_Frame.Height, PixelFormat.Format24bppRgb );
			BitmapData LData = LBitmap.LockBits( new Rectangle( 0, 0, m_Frame.Width, m_Frame.Height ), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb );
			for( int y = 0; y < m_Frame.Height; y++ )
			{
				byte* LRow = (byte*)LData.Scan0 + y * LData.Stride;
				for( int x = 0; x < m_Frame.Width; x++ )
				{
					uint LPixel = GetPixel( x, y );
					if( m_Frame.Format == Vcl.Engine.VideoFrame.GrayScale )
						LPixel *= 0x010101;

					LRow[ x * 3 ] = (byte)LPixel;
					LRow[ x * 3 + 1 ] = (byte)( LPixel >> 8 );
					LRow[ x * 3 + 2 ] = (byte)( LPixel >> 16 );
				}
			}

			LBitmap.UnlockBits( LData );
			return LBitmap;
		}
	}
}
