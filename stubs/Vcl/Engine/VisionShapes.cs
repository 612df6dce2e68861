// Part of the engine stand-in (see Vcl/Native/NativeObject.cs): VisionLab's Hough circles and lines,
// Canny edges and adaptive threshold.
using System;
using System.Collections.Generic;
using Vcl.Native;

namespace Vcl.Engine
{
	/// <summary>
	/// Finds circles (Hough gradient): the frame, smoothed when Smooth is enabled, gives Canny edges
	/// (Threshold.High, and half of it); each edge pixel votes, in an accumulator of Resolution pixels a
	/// cell, for the centres along its gradient from MinRadius to MaxRadius (0: the frame's size)
	/// away. Centres with more than Threshold.Accumulator votes that are local maxima, strongest
	/// first and MinDistance apart, get the radius that most edge pixels lie at; a circle needs more
	/// than Threshold.Accumulator of them. Fires OnCirclesDetect with circles (X, Y, Radius).
	/// </summary>
	public class TVLHoughCircles : VisionComponent
	{
		public TVLHoughCircles()
		{
			SubObject( "Smooth" ).Set( "Enabled", 1 );
		}

		protected override void Process( VideoFrame frame )
		{
			GrayImage image = GrayImage.Of( frame );
			if( SubObject( "Smooth" ).GetInteger( "Enabled" ) != 0 )
				image = image.Blur( GrayImage.Binomial );

			int w = image.Width, h = image.Height;
			double high = SubObject( "Threshold" ).GetDouble( "High" ), votes = SubObject( "Threshold" ).GetDouble( "Accumulator" );
			double resolution = Math.Max( 1, GetDouble( "Resolution" ) ), minDistance = Math.Max( 1, GetDouble( "MinDistance" ) );
			int minRadius = GetInteger( "MinRadius" ), maxRadius = GetInteger( "MaxRadius" ) > 0 ? GetInteger( "MaxRadius" ) : Math.Max( w, h );
			byte[] edges = image.Canny( high / 2, high );
			image.Sobel( out GrayImage dx, out GrayImage dy );
			int aw = (int)( w / resolution ) + 2, ah = (int)( h / resolution ) + 2;
			int[] accumulator = new int[ aw * ah ];
			List<int> edgePixels = new List<int>();
			for( int i = 0; i < edges.Length; i++ )
			{
				float gx = dx.Pixels[ i ], gy = dy.Pixels[ i ], length = (float)Math.Sqrt( gx * gx + gy * gy );
				if( edges[ i ] == 0 || length == 0 )
					continue;

				edgePixels.Add( i );
				for( int sign = -1; sign <= 1; sign += 2 )
					for( double r = minRadius; r <= maxRadius; r += resolution )
					{
						int cx = (int)Math.Floor( ( i % w + sign * r * gx / length ) / resolution + 0.5 ) + 1, cy = (int)Math.Floor( ( i / w + sign * r * gy / length ) / resolution + 0.5 ) + 1;
						if( cx < 1 || cy < 1 || cx >= aw - 1 || cy >= ah - 1 )
							break;

						accumulator[ cy * aw + cx ]++;
					}
			}

			List<int> centres = new List<int>();
			for( int i = aw + 1; i < accumulator.Length - aw - 1; i++ )
				if( accumulator[ i ] > votes && accumulator[ i ] > accumulator[ i - 1 ] && accumulator[ i ] >= accumulator[ i + 1 ] && accumulator[ i ] > accumulator[ i - aw ] && accumulator[ i ] >= accumulator[ i + aw ] )
					centres.Add( i );

			centres.Sort( ( i, j ) => accumulator[ j ] != accumulator[ i ] ? accumulator[ j ].CompareTo( accumulator[ i ] ) : i.CompareTo( j ) );
			TVLObjectList circles = new TVLObjectList();
			foreach( int centre in centres )
			{
				double x = ( centre % aw - 1 ) * resolution, y = ( centre / aw - 1 ) * resolution;
				if( circles.Items.Exists( c => Math.Pow( c.GetDouble( "X" ) - x, 2 ) + Math.Pow( c.GetDouble( "Y" ) - y, 2 ) < minDistance * minDistance ) )
					continue;

				int[] counts = new int[ Math.Max( minRadius, maxRadius ) + 2 ];
				double[] sums = new double[ counts.Length ];
				foreach( int i in edgePixels )
				{
					double d = Math.Sqrt( Math.Pow( i % w - x, 2 ) + Math.Pow( i / w - y, 2 ) );
					if( d >= minRadius && d <= maxRadius )
					{
						counts[ (int)( d + 0.5 ) ]++;
						sums[ (int)( d + 0.5 ) ] += d;
					}
				}

				int best = minRadius;
				for( int r = minRadius; r < counts.Length; r++ )
					if( counts[ r ] > counts[ best ] )
						best = r;

				if( counts[ best ] <= votes )
					continue;

				NativeObject circle = new NativeObject();
				circle.Set( "X", x );
				circle.Set( "Y", y );
				circle.Set( "Radius", sums[ best ] / counts[ best ] );
				circles.Items.Add( circle );
			}

			Publish( "OnCirclesDetect", circles );
		}
	}

	/// <summary>
	/// Finds straight lines (standard Hough transform) in the Canny edges of the frame (Canny's
	/// LowThreshold and HighThreshold): each edge pixel votes for the lines through it, at
	/// Resolution.Distance pixels (0: 1) and Resolution.Angle radians (0: 1 degree) a step; lines with
	/// more than Threshold votes that are local maxima, most votes first. Fires OnLinesDetect with
	/// lines (Angle: of the normal from the origin, Distance: along it).
	/// </summary>
	public class TVLHoughLines : VisionComponent
	{
		protected override void Process( VideoFrame frame )
		{
			GrayImage image = GrayImage.Of( frame );
			NativeObject canny = SubObject( "Canny" ), resolution = SubObject( "Resolution" );
			byte[] edges = image.Canny( canny.GetDouble( "LowThreshold" ), canny.GetDouble( "HighThreshold" ) );
			double distance = resolution.GetDouble( "Distance" ) > 0 ? resolution.GetDouble( "Distance" ) : 1;
			double angle = resolution.GetDouble( "Angle" ) > 0 ? resolution.GetDouble( "Angle" ) : Math.PI / 180;
			int angles = (int)Math.Round( Math.PI / angle ), distances = (int)Math.Round( ( image.Width + image.Height ) * 2 / distance ) + 1;
			int[] accumulator = new int[ ( angles + 2 ) * ( distances + 2 ) ];
			for( int i = 0; i < edges.Length; i++ )
				if( edges[ i ] != 0 )
					for( int n = 0; n < angles; n++ )
					{
						double rho = ( i % image.Width ) * Math.Cos( n * angle ) + ( i / image.Width ) * Math.Sin( n * angle );
						accumulator[ ( n + 1 ) * ( distances + 2 ) + (int)Math.Round( rho / distance ) + ( distances - 1 ) / 2 + 1 ]++;
					}

			int threshold = GetInteger( "Threshold" ), row = distances + 2;
			List<int> peaks = new List<int>();
			for( int i = row; i < accumulator.Length - row; i++ )
				if( accumulator[ i ] > threshold && accumulator[ i ] > accumulator[ i - 1 ] && accumulator[ i ] >= accumulator[ i + 1 ] && accumulator[ i ] > accumulator[ i - row ] && accumulator[ i ] >= accumulator[ i + row ] )
					peaks.Add( i );

			peaks.Sort( ( i, j ) => accumulator[ j ] != accumulator[ i ] ? accumulator[ j ].CompareTo( accumulator[ i ] ) : i.CompareTo( j ) );
			TVLObjectList lines = new TVLObjectList();
			foreach( int peak in peaks )
			{
				NativeObject line = new NativeObject();
				line.Set( "Angle", ( peak / row - 1 ) * angle );
				line.Set( "Distance", ( peak % row - 1 - ( distances - 1 ) / 2 ) * distance );
				lines.Items.Add( line );
			}

			Publish( "OnLinesDetect", lines );
		}
	}

	/// <summary>Sends the Canny edges of each frame (LowThreshold, HighThreshold) as a GrayScale frame.</summary>
	public class TVLCanny : VisionComponent
	{
		protected override void Process( VideoFrame frame )
		{
			Send( "OutputPin", GrayImage.Frame( frame.Width, frame.Height, GrayImage.Of( frame ).Canny( GetDouble( "LowThreshold" ), GetDouble( "HighThreshold" ) ) ) );
		}
	}

	/// <summary>
	/// Sends each frame thresholded against its neighbourhood as a GrayScale frame: 255 where a pixel
	/// is above the mean (ThresholdType 0) or Gaussian-weighted mean (1) of the BlockSize x BlockSize
	/// block around it, as a whole level, minus Subtract, else 0; the other way round when Inversed.
	/// </summary>
	public class TVLAdaptiveThreshold : VisionComponent
	{
		public TVLAdaptiveThreshold()
		{
			Set( "ThresholdType", 1 );
		}

		protected override void Process( VideoFrame frame )
		{
			GrayImage image = GrayImage.Of( frame );
			float[] kernel = new float[ Math.Max( 3, GetInteger( "BlockSize" ) | 1 ) ];
			double sigma = 0.3 * ( ( kernel.Length - 1 ) * 0.5 - 1 ) + 0.8, sum = 0;
			for( int i = 0; i < kernel.Length; i++ )
				sum += kernel[ i ] = GetInteger( "ThresholdType" ) == 1 ? (float)Math.Exp( -Math.Pow( i - kernel.Length / 2, 2 ) / ( 2 * sigma * sigma ) ) : 1;

			for( int i = 0; i < kernel.Length; i++ )
				kernel[ i ] /= (float)sum;

			GrayImage mean = image.Blur( kernel );
			double subtract = GetDouble( "Subtract" );
			bool inversed = GetInteger( "Inversed" ) != 0;
			byte[] levels = new byte[ image.Pixels.Length ];
			for( int i = 0; i < levels.Length; i++ )
				levels[ i ] = ( image.Pixels[ i ] > Math.Round( mean.Pixels[ i ] ) - subtract ) != inversed ? (byte)255 : (byte)0;

			Send( "OutputPin", GrayImage.Frame( frame.Width, frame.Height, levels ) );
		}
	}
}
