// Part of the engine stand-in (see Vcl/Native/NativeObject.cs): what VisionLab's native classes
// share. A frame is worked on as gray levels; each component publishes its result per frame.
using System;
using System.Collections.Generic;
using Vcl.Native;

namespace Vcl.Engine
{
	/// <summary>Gray levels (0..255) of a frame, rows top-down; reads outside repeat the border.</summary>
	public sealed class GrayImage
	{
		public readonly int Width, Height;
		public readonly float[] Pixels;

		public GrayImage( int width, int height )
		{
			Width = width;
			Height = height;
			Pixels = new float[ width * height ];
		}

		public static unsafe GrayImage Of( VideoFrame frame )
		{
			GrayImage image = new GrayImage( frame.Width, frame.Height );
			for( int i = 0; i < image.Pixels.Length; i++ )
			{
				byte* pixel = frame.Data + i * frame.BytesPerPixel;
				image.Pixels[ i ] = frame.Format == VideoFrame.GrayScale ? pixel[ 0 ] : ( pixel[ 0 ] * 29 + pixel[ 1 ] * 150 + pixel[ 2 ] * 77 ) / 256f;
			}

			return image;
		}

		public float this[ int x, int y ] => Pixels[ Math.Min( Math.Max( y, 0 ), Height - 1 ) * Width + Math.Min( Math.Max( x, 0 ), Width - 1 ) ];

		/// <summary>The level between pixels, interpolated from the four around.</summary>
		public float Sample( float x, float y )
		{
			int x0 = (int)Math.Floor( x ), y0 = (int)Math.Floor( y );
			float fx = x - x0, fy = y - y0;
			return ( this[ x0, y0 ] * ( 1 - fx ) + this[ x0 + 1, y0 ] * fx ) * ( 1 - fy ) + ( this[ x0, y0 + 1 ] * ( 1 - fx ) + this[ x0 + 1, y0 + 1 ] * fx ) * fy;
		}

		/// <summary>Convolves with kernel along rows, then along columns.</summary>
		public GrayImage Blur( float[] kernel )
		{
			int r = kernel.Length / 2;
			GrayImage rows = new GrayImage( Width, Height ), result = new GrayImage( Width, Height );
			for( int y = 0; y < Height; y++ )
				for( int x = 0; x < Width; x++ )
				{
					float sum = 0;
					for( int k = -r; k <= r; k++ )
						sum += kernel[ k + r ] * this[ x + k, y ];

					rows.Pixels[ y * Width + x ] = sum;
				}

			for( int y = 0; y < Height; y++ )
				for( int x = 0; x < Width; x++ )
				{
					float sum = 0;
					for( int k = -r; k <= r; k++ )
						sum += kernel[ k + r ] * rows[ x, y + k ];

					result.Pixels[ y * Width + x ] = sum;
				}

			return result;
		}

		public static readonly float[] Binomial = { 1 / 16f, 4 / 16f, 6 / 16f, 4 / 16f, 1 / 16f };

		/// <summary>Half the size in each direction, after smoothing.</summary>
		public GrayImage Half()
		{
			GrayImage smooth = Blur( Binomial ), half = new GrayImage( ( Width + 1 ) / 2, ( Height + 1 ) / 2 );
			for( int y = 0; y < half.Height; y++ )
				for( int x = 0; x < half.Width; x++ )
					half.Pixels[ y * half.Width + x ] = smooth[ 2 * x, 2 * y ];

			return half;
		}

		/// <summary>The 3x3 Sobel derivatives along x and y.</summary>
		public void Sobel( out GrayImage dx, out GrayImage dy )
		{
			dx = new GrayImage( Width, Height );
			dy = new GrayImage( Width, Height );
			for( int y = 0; y < Height; y++ )
				for( int x = 0; x < Width; x++ )
				{
					dx.Pixels[ y * Width + x ] = this[ x + 1, y - 1 ] + 2 * this[ x + 1, y ] + this[ x + 1, y + 1 ] - this[ x - 1, y - 1 ] - 2 * this[ x - 1, y ] - this[ x - 1, y + 1 ];
					dy.Pixels[ y * Width + x ] = this[ x - 1, y + 1 ] + 2 * this[ x, y + 1 ] + this[ x + 1, y + 1 ] - this[ x - 1, y - 1 ] - 2 * this[ x, y - 1 ] - this[ x + 1, y - 1 ];
				}
		}

		/// <summary>
		/// Canny's edges (255, else 0): the Sobel gradient magnitude (|dx| + |dy|) thinned to its
		/// maxima across the edge, kept above high and, joined to those, above low.
		/// </summary>
		public byte[] Canny( double low, double high )
		{
			Sobel( out GrayImage dx, out GrayImage dy );
			float[] magnitude = new float[ Pixels.Length ];
			for( int i = 0; i < magnitude.Length; i++ )
				magnitude[ i ] = Math.Abs( dx.Pixels[ i ] ) + Math.Abs( dy.Pixels[ i ] );

			byte[] edges = new byte[ Pixels.Length ];
			Stack<int> strong = new Stack<int>();
			for( int y = 1; y < Height - 1; y++ )
				for( int x = 1; x < Width - 1; x++ )
				{
					int i = y * Width + x;
					float m = magnitude[ i ], ax = Math.Abs( dx.Pixels[ i ] ), ay = Math.Abs( dy.Pixels[ i ] );
					if( m <= low )
						continue;

					// The neighbours along the gradient: horizontal, vertical or one of the diagonals.
					int step = ay <= ax * 0.4142f ? 1 : ay > ax * 2.4142f ? Width : dx.Pixels[ i ] * dy.Pixels[ i ] > 0 ? Width + 1 : Width - 1;
					if( m <= magnitude[ i - step ] || m < magnitude[ i + step ] )
						continue;

					edges[ i ] = 1;
					if( m > high )
					{
						edges[ i ] = 255;
						strong.Push( i );
					}
				}

			while( strong.Count > 0 )
			{
				int i = strong.Pop();
				foreach( int step in new[] { -Width - 1, -Width, -Width + 1, -1, 1, Width - 1, Width, Width + 1 } )
					if( edges[ i + step ] == 1 )
					{
						edges[ i + step ] = 255;
						strong.Push( i + step );
					}
			}

			for( int i = 0; i < edges.Length; i++ )
				if( edges[ i ] == 1 )
					edges[ i ] = 0;

			return edges;
		}

		/// <summary>A GrayScale frame of levels (0..255).</summary>
		public static unsafe VideoFrame Frame( int width, int height, byte[] levels )
		{
			VideoFrame frame = new VideoFrame( width, height, VideoFrame.GrayScale );
			System.Runtime.InteropServices.Marshal.Copy( levels, 0, (IntPtr)frame.Data, levels.Length );
			return frame;
		}
	}

	/// <summary>
	/// Base of VisionLab's components: works on each frame that reaches the input pin and fires its
	/// event with the result object, which stays readable until the next frame's replaces it.
	/// </summary>
	public abstract class VisionComponent : NativeObject
	{
		NativeObject m_Result;

		public override void Receive( string pin, object data )
		{
			if( pin == "InputPin" && data is VideoFrame frame )
				Process( frame );
		}

		protected abstract void Process( VideoFrame frame );

		protected void Publish( string name, NativeObject result )
		{
			m_Result?.Close();
			m_Result = result;
			Fire( name, Handle, result.Handle );
		}

		public override void Close()
		{
			base.Close();
			m_Result?.Close();
		}

		/// <summary>
		/// The iterations and the accuracy that stop a search, from a TerminationCriteria object:
		/// TerminationTypes bit 0 enables MaxIteration (else 30 iterations), bit 1 Epsilon.
		/// </summary>
		protected static void Criteria( NativeObject criteria, out int iterations, out double epsilon )
		{
			int types = criteria.GetInteger( "TerminationTypes" );
			iterations = ( types & 1 ) != 0 ? criteria.GetInteger( "MaxIteration" ) : 30;
			epsilon = ( types & 2 ) != 0 ? criteria.GetDouble( "Epsilon" ) : 0;
		}
	}

	/// <summary>A list of result objects (circles, lines, contours), read by index.</summary>
	public class TVLObjectList : NativeObject
	{
		public readonly List<NativeObject> Items = new List<NativeObject>();

		public override void Close()
		{
			base.Close();
			foreach( NativeObject item in Items )
				item.Close();
		}
	}
}
