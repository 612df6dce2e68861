// Part of the engine stand-in (see Vcl/Native/NativeObject.cs): VisionLab's contour finder.
using System;
using System.Collections.Generic;
using System.Drawing;
using Vcl.Native;

namespace Vcl.Engine
{
	/// <summary>A border of a shape: its points in order around it; ContourType 1 outer, 0 hole.</summary>
	public class TVLContour : NativeObject
	{
		public Point[] Points;

		public Rectangle BoundRect
		{
			get
			{
				int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
				foreach( Point point in Points )
				{
					left = Math.Min( left, point.X );
					top = Math.Min( top, point.Y );
					right = Math.Max( right, point.X );
					bottom = Math.Max( bottom, point.Y );
				}

				return new Rectangle( left, top, right - left + 1, bottom - top + 1 );
			}
		}
	}

	/// <summary>
	/// Finds the borders of the shapes (the pixels that are not 0) in each frame while Enabled, by
	/// border following (Suzuki and Abe): Mode 0 (External) gives the outer borders that no shape
	/// encloses, the other modes every border, outer and hole. Method 1 (NONE) keeps every border
	/// pixel, the others only the ends of horizontal, vertical and diagonal runs; with Aproximation
	/// enabled the polygon is simplified (Douglas-Peucker) to within Aproximation.Accuracy pixels.
	/// Fires OnContours with the contours.
	/// </summary>
	public class TVLFindContours : VisionComponent
	{
		// The neighbours E, NE, N, NW, W, SW, S, SE: counterclockwise on the screen.
		static readonly int[] s_X = { 1, 1, 0, -1, -1, -1, 0, 1 }, s_Y = { 0, -1, -1, -1, 0, 1, 1, 1 };

		public TVLFindContours()
		{
			Set( "Enabled", 1 );
			Set( "Method", 1 );
		}

		protected override void Process( VideoFrame frame )
		{
			if( GetInteger( "Enabled" ) == 0 )
				return;

			// The shapes, framed by a border of 0s: 1 marks a pixel not yet on a followed border.
			GrayImage image = GrayImage.Of( frame );
			int w = image.Width + 2, h = image.Height + 2;
			int[] f = new int[ w * h ], offsets = new int[ 8 ];
			for( int i = 0; i < image.Pixels.Length; i++ )
				f[ ( i / image.Width + 1 ) * w + i % image.Width + 1 ] = image.Pixels[ i ] > 0 ? 1 : 0;

			for( int k = 0; k < 8; k++ )
				offsets[ k ] = s_Y[ k ] * w + s_X[ k ];

			// Each border's parent and kind, by its number; border 1 is the frame, a hole.
			List<int> parents = new List<int> { 0, 0 };
			List<bool> outer = new List<bool> { false, false };
			NativeObject aproximation = SubObject( "Aproximation" );
			TVLObjectList contours = new TVLObjectList();
			for( int y = 1; y < h - 1; y++ )
			{
				int last = 1;
				for( int x = 1; x < w - 1; x++ )
				{
					int i = y * w + x;
					int start = f[ i ] == 1 && f[ i - 1 ] == 0 ? 4 : f[ i ] >= 1 && f[ i + 1 ] == 0 ? 0 : -1;
					if( start >= 0 )
					{
						if( start == 0 && f[ i ] > 1 )
							last = f[ i ];

						parents.Add( ( start == 4 ) == outer[ last ] ? parents[ last ] : last );
						outer.Add( start == 4 );
						List<Point> points = Follow( f, w, i, start, parents.Count - 1, offsets );
						if( GetInteger( "Mode" ) != 0 || start == 4 && parents[ parents.Count - 1 ] == 1 )
						{
							if( GetInteger( "Method" ) != 1 )
								points = Turns( points );

							if( aproximation.GetInteger( "Enabled" ) != 0 && points.Count > 2 )
								points = Simplify( points, aproximation.GetDouble( "Accuracy" ) );

							TVLContour contour = new TVLContour { Points = points.ToArray() };
							contour.Set( "ContourType", start == 4 ? 1 : 0 );
							contours.Items.Add( contour );
						}
					}

					if( f[ i ] != 0 && f[ i ] != 1 )
						last = Math.Abs( f[ i ] );
				}
			}

			Publish( "OnContours", contours );
		}

		/// <summary>
		/// Follows the border through pixel i, starting the search from its neighbour start (W for
		/// an outer border, E for a hole), and marks it number (negative where the pixel to the right
		/// is outside the shape).
		/// </summary>
		static List<Point> Follow( int[] f, int w, int i, int start, int number, int[] offsets )
		{
			List<Point> points = new List<Point>();
			int first = -1;
			for( int t = 0; t < 8 && first < 0; t++ )
				if( f[ i + offsets[ ( start - t + 8 ) % 8 ] ] != 0 )
					first = i + offsets[ ( start - t + 8 ) % 8 ];

			if( first < 0 )
			{
				f[ i ] = -number;
				points.Add( new Point( i % w - 1, i / w - 1 ) );
				return points;
			}

			for( int previous = first, current = i; ; )
			{
				int from = Array.IndexOf( offsets, previous - current ), next = -1;
				bool rightOutside = false;
				for( int t = 1; t <= 8 && next < 0; t++ )
				{
					int k = ( from + t ) % 8;
					if( f[ current + offsets[ k ] ] != 0 )
						next = current + offsets[ k ];
					else if( k == 0 )
						rightOutside = true;
				}

				if( rightOutside )
					f[ current ] = -number;
				else if( f[ current ] == 1 )
					f[ current ] = number;

				points.Add( new Point( current % w - 1, current / w - 1 ) );
				if( next == i && current == first )
					return points;

				previous = current;
				current = next;
			}
		}

		/// <summary>The points where the border turns (not those in the middle of a straight run).</summary>
		static List<Point> Turns( List<Point> points )
		{
			int n = points.Count;
			List<Point> turns = new List<Point>();
			for( int k = 0; k < n; k++ )
			{
				Point before = points[ ( k + n - 1 ) % n ], point = points[ k ], after = points[ ( k + 1 ) % n ];
				if( n < 3 || point.X - before.X != after.X - point.X || point.Y - before.Y != after.Y - point.Y )
					turns.Add( point );
			}

			return turns;
		}

		/// <summary>Douglas-Peucker on the closed polygon, split at the point farthest from the first.</summary>
		static List<Point> Simplify( List<Point> points, double accuracy )
		{
			int far = 0;
			for( int k = 1; k < points.Count; k++ )
				if( Distance( points[ 0 ], points[ k ] ) > Distance( points[ 0 ], points[ far ] ) )
					far = k;

			List<Point> kept = new List<Point>();
			Keep( points, 0, far, accuracy, kept );
			Keep( points, far, points.Count, accuracy, kept );
			return kept;
		}

		static void Keep( List<Point> points, int from, int to, double accuracy, List<Point> kept )
		{
			Point a = points[ from ], b = points[ to % points.Count ];
			int farthest = -1;
			double most = accuracy;
			for( int k = from + 1; k < to; k++ )
			{
				double d = a == b ? Distance( a, points[ k ] ) : Math.Abs( ( b.X - a.X ) * ( a.Y - points[ k ].Y ) - ( a.X - points[ k ].X ) * ( b.Y - a.Y ) ) / Distance( a, b );
				if( d > most )
				{
					most = d;
					farthest = k;
				}
			}

			if( farthest < 0 )
				kept.Add( a );
			else
			{
				Keep( points, from, farthest, accuracy, kept );
				Keep( points, farthest, to, accuracy, kept );
			}
		}

		static double Distance( Point a, Point b )
		{
			return Math.Sqrt( ( a.X - b.X ) * ( a.X - b.X ) + ( a.Y - b.Y ) * ( a.Y - b.Y ) );
		}
	}
}
