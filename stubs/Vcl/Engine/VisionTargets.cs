// Part of the engine stand-in (see Vcl/Native/NativeObject.cs): VisionLab's corner finder and
// target tracker, and their target lists.
using System;
using System.Collections.Generic;
using System.Drawing;
using Vcl.Native;

namespace Vcl.Engine
{
	/// <summary>A list of targets: points in a frame.</summary>
	public class TVLTargetList : NativeObject
	{
		public readonly List<PointF> Points = new List<PointF>();
	}

	/// <summary>The tracker's report on each of its targets.</summary>
	public class TVLTrackTargetList : NativeObject
	{
		public struct Item
		{
			public PointF Current, Previous;
			public bool Found;
			public float Error;
		}

		public readonly List<Item> Items = new List<Item>();
	}

	/// <summary>
	/// Finds corners: where the gradients summed over BlockSize x BlockSize vary in both directions
	/// (their matrix's smaller eigenvalue, or Harris's det - k trace^2 in Mode 1), at least Quality
	/// times the strongest, local maxima, strongest first, MinDistance apart, at most MaxCount; then
	/// refined to sub-pixel places when RefineCorners is enabled.
	/// </summary>
	public class TVLFindTargets : VisionComponent
	{
		public TVLFindTargets()
		{
			Set( "BlockSize", 3 );
			Set( "MaxCount", 500 );
		}

		protected override void Process( VideoFrame frame )
		{
			GrayImage image = GrayImage.Of( frame );
			image.Sobel( out GrayImage dx, out GrayImage dy );
			GrayImage xx = new GrayImage( image.Width, image.Height ), xy = new GrayImage( image.Width, image.Height ), yy = new GrayImage( image.Width, image.Height );
			for( int i = 0; i < image.Pixels.Length; i++ )
			{
				xx.Pixels[ i ] = dx.Pixels[ i ] * dx.Pixels[ i ];
				xy.Pixels[ i ] = dx.Pixels[ i ] * dy.Pixels[ i ];
				yy.Pixels[ i ] = dy.Pixels[ i ] * dy.Pixels[ i ];
			}

			float[] block = new float[ Math.Max( 1, GetInteger( "BlockSize" ) ) | 1 ];
			for( int i = 0; i < block.Length; i++ )
				block[ i ] = 1;

			xx = xx.Blur( block );
			xy = xy.Blur( block );
			yy = yy.Blur( block );
			bool harris = GetInteger( "Mode" ) == 1;
			double k = GetDouble( "HarrisCoeficient" );
			float[] response = new float[ image.Pixels.Length ];
			float strongest = 0;
			for( int i = 0; i < response.Length; i++ )
			{
				double a = xx.Pixels[ i ], b = xy.Pixels[ i ], c = yy.Pixels[ i ];
				response[ i ] = (float)( harris ? a * c - b * b - k * ( a + c ) * ( a + c ) : ( a + c - Math.Sqrt( ( a - c ) * ( a - c ) + 4 * b * b ) ) / 2 );
				strongest = Math.Max( strongest, response[ i ] );
			}

			double threshold = GetDouble( "Quality" ) * strongest;
			List<int> candidates = new List<int>();
			for( int y = 1; y < image.Height - 1; y++ )
				for( int x = 1; x < image.Width - 1; x++ )
				{
					int i = y * image.Width + x;
					bool maximum = response[ i ] > threshold;
					for( int n = -1; n <= 1 && maximum; n++ )
						for( int m = -1; m <= 1 && maximum; m++ )
							maximum = response[ i ] >= response[ i + n * image.Width + m ];

					if( maximum )
						candidates.Add( i );
				}

			candidates.Sort( ( i, j ) => response[ j ] != response[ i ] ? response[ j ].CompareTo( response[ i ] ) : i.CompareTo( j ) );
			double minDistance = GetDouble( "MinDistance" );
			uint maxCount = (uint)GetInteger( "MaxCount" );
			TVLTargetList found = new TVLTargetList();
			foreach( int i in candidates )
			{
				if( found.Points.Count >= maxCount )
					break;

				PointF corner = new PointF( i % image.Width, i / image.Width );
				if( found.Points.TrueForAll( p => ( p.X - corner.X ) * ( p.X - corner.X ) + ( p.Y - corner.Y ) * ( p.Y - corner.Y ) >= minDistance * minDistance ) )
					found.Points.Add( corner );
			}

			NativeObject refine = SubObject( "RefineCorners" );
			if( refine.GetInteger( "Enabled" ) != 0 )
				for( int i = 0; i < found.Points.Count; i++ )
					found.Points[ i ] = Refine( found.Points[ i ], dx, dy, refine );

			Publish( "OnTargetsFound", found );
		}

		/// <summary>
		/// Moves a corner to where the gradients in the window around it (WindowSize, half sizes; the
		/// ZeroZone in its middle left out) are all perpendicular to their way from it, until it moves
		/// less than the criteria's epsilon or its iterations end. A corner that would leave its window
		/// stays where it was.
		/// </summary>
		static PointF Refine( PointF corner, GrayImage dx, GrayImage dy, NativeObject refine )
		{
			NativeObject window = refine.SubObject( "WindowSize" ), zero = refine.SubObject( "ZeroZone" );
			int wx = Math.Max( 1, window.GetInteger( "Width" ) ), wy = Math.Max( 1, window.GetInteger( "Height" ) );
			int zx = zero.GetInteger( "Width" ), zy = zero.GetInteger( "Height" );
			Criteria( refine.SubObject( "TerminationCriteria" ), out int iterations, out double epsilon );
			PointF place = corner;
			for( int iteration = 0; iteration < iterations; iteration++ )
			{
				double a = 0, b = 0, c = 0, bx = 0, by = 0;
				for( int v = -wy; v <= wy; v++ )
					for( int u = -wx; u <= wx; u++ )
					{
						if( Math.Abs( u ) <= zx && Math.Abs( v ) <= zy )
							continue;

						float qx = place.X + u, qy = place.Y + v, gx = dx.Sample( qx, qy ), gy = dy.Sample( qx, qy );
						a += gx * gx;
						b += gx * gy;
						c += gy * gy;
						bx += gx * gx * qx + gx * gy * qy;
						by += gx * gy * qx + gy * gy * qy;
					}

				double det = a * c - b * b;
				if( det <= 1e-9 * ( a + c ) * ( a + c ) )
					break;

				PointF next = new PointF( (float)( ( c * bx - b * by ) / det ), (float)( ( a * by - b * bx ) / det ) );
				double shift = Math.Sqrt( ( next.X - place.X ) * ( next.X - place.X ) + ( next.Y - place.Y ) * ( next.Y - place.Y ) );
				place = next;
				if( shift <= epsilon )
					break;
			}

			return Math.Abs( place.X - corner.X ) > wx || Math.Abs( place.Y - corner.Y ) > wy ? corner : place;
		}
	}

	/// <summary>
	/// Tracks its targets from frame to frame (pyramidal Lucas-Kanade): over Level halvings of both
	/// frames (fewer when a frame gets smaller than the window), coarse to fine, each target's
	/// WindowSize neighbourhood in the previous frame is matched in this one by Gauss-Newton steps
	/// until a step is shorter than the criteria's epsilon or the iterations end. A target is not
	/// found when its window has no gradient in two directions or it ends outside the frame; then it
	/// keeps its place. Error is the mean absolute difference of the matched windows.
	/// RestartTracking, or the first frame, starts from the target list in the next frame.
	/// </summary>
	public class TVLTrackTargets : VisionComponent
	{
		public readonly TVLTargetList Targets = new TVLTargetList();
		List<GrayImage> m_Previous;
		PointF[] m_Places;

		public TVLTrackTargets()
		{
			Set( "Level", 3 );
			Set( "Targets", Targets );
		}

		public void RestartTracking()
		{
			m_Previous = null;
		}

		public void SetTargets( TVLTargetList targets )
		{
			Targets.Points.Clear();
			Targets.Points.AddRange( targets.Points );
		}

		protected override void Process( VideoFrame frame )
		{
			NativeObject window = SubObject( "WindowSize" );
			int wx = Math.Max( 1, window.GetInteger( "Width" ) / 2 ), wy = Math.Max( 1, window.GetInteger( "Height" ) / 2 );
			List<GrayImage> pyramid = new List<GrayImage> { GrayImage.Of( frame ) };
			while( pyramid.Count <= GetInteger( "Level" ) && pyramid[ pyramid.Count - 1 ].Width / 2 > 2 * wx && pyramid[ pyramid.Count - 1 ].Height / 2 > 2 * wy )
				pyramid.Add( pyramid[ pyramid.Count - 1 ].Half() );

			TVLTrackTargetList tracked = new TVLTrackTargetList();
			if( m_Previous == null )
				m_Places = Targets.Points.ToArray();

			Criteria( SubObject( "TerminationCriteria" ), out int iterations, out double epsilon );
			for( int i = 0; i < m_Places.Length; i++ )
			{
				TVLTrackTargetList.Item item = new TVLTrackTargetList.Item { Previous = m_Places[ i ], Current = m_Places[ i ], Found = true };
				if( m_Previous != null )
				{
					item.Found = Track( m_Previous, pyramid, m_Places[ i ], wx, wy, iterations, epsilon, out PointF place, out item.Error );
					item.Current = m_Places[ i ] = item.Found ? place : m_Places[ i ];
				}

				tracked.Items.Add( item );
			}

			m_Previous = pyramid;
			Publish( "OnTargetsTracked", tracked );
		}

		static bool Track( List<GrayImage> previous, List<GrayImage> current, PointF target, int wx, int wy, int iterations, double epsilon, out PointF place, out float error )
		{
			int levels = Math.Min( previous.Count, current.Count );
			float gx = 0, gy = 0;
			place = target;
			error = 255;
			for( int level = levels - 1; level >= 0; level-- )
			{
				GrayImage before = previous[ level ], now = current[ level ];
				float px = target.X / ( 1 << level ), py = target.Y / ( 1 << level );
				int n = 0;
				float[] window = new float[ ( 2 * wx + 1 ) * ( 2 * wy + 1 ) ], ix = new float[ window.Length ], iy = new float[ window.Length ];
				double a = 0, b = 0, c = 0;
				for( int v = -wy; v <= wy; v++ )
					for( int u = -wx; u <= wx; u++, n++ )
					{
						window[ n ] = before.Sample( px + u, py + v );
						ix[ n ] = ( before.Sample( px + u + 1, py + v ) - before.Sample( px + u - 1, py + v ) ) / 2;
						iy[ n ] = ( before.Sample( px + u, py + v + 1 ) - before.Sample( px + u, py + v - 1 ) ) / 2;
						a += ix[ n ] * ix[ n ];
						b += ix[ n ] * iy[ n ];
						c += iy[ n ] * iy[ n ];
					}

				double det = a * c - b * b, smaller = ( a + c - Math.Sqrt( ( a - c ) * ( a - c ) + 4 * b * b ) ) / 2;
				if( smaller < 1e-3 * n )
					return false;

				float vx = 0, vy = 0;
				for( int iteration = 0; iteration < iterations; iteration++ )
				{
					double bx = 0, by = 0;
					n = 0;
					for( int v = -wy; v <= wy; v++ )
						for( int u = -wx; u <= wx; u++, n++ )
						{
							float difference = window[ n ] - now.Sample( px + gx + vx + u, py + gy + vy + v );
							bx += difference * ix[ n ];
							by += difference * iy[ n ];
						}

					float sx = (float)( ( c * bx - b * by ) / det ), sy = (float)( ( a * by - b * bx ) / det );
					vx += sx;
					vy += sy;
					if( sx * sx + sy * sy <= epsilon * epsilon )
						break;
				}

				gx = level > 0 ? 2 * ( gx + vx ) : gx + vx;
				gy = level > 0 ? 2 * ( gy + vy ) : gy + vy;
			}

			place = new PointF( target.X + gx, target.Y + gy );
			GrayImage first = previous[ 0 ], last = current[ 0 ];
			if( place.X < 0 || place.Y < 0 || place.X > last.Width - 1 || place.Y > last.Height - 1 )
				return false;

			float sum = 0;
			for( int v = -wy; v <= wy; v++ )
				for( int u = -wx; u <= wx; u++ )
					sum += Math.Abs( first.Sample( target.X + u, target.Y + v ) - last.Sample( place.X + u, place.Y + v ) );

			error = sum / ( ( 2 * wx + 1 ) * ( 2 * wy + 1 ) );
			return true;
		}
	}
}
