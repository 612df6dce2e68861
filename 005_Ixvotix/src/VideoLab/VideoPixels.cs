/*
 * Provides two-level indexing over a VideoBuffer: indexing by column returns a view whose own
 * indexer takes the row. VideoPixels yields whole-pixel columns, and VideoPixelColors fixes a
 * channel and yields per-channel columns.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ixvotix.VideoLab
{
	public class VideoPixels
	{
		protected VideoBuffer FOwner;
		public VideoPixels( VideoBuffer AOwner )
		{
			FOwner = AOwner;
		}

		public VideoColumn this[ UInt32 index ]
		{
			get
			{
				// A new view object is built on every access. It holds only the owner and column,
				// so all reads and writes still go to the owner.
				return new VideoColumn( FOwner, (int)index );
			}
		}

		public VideoColumn this[ int index ]
		{
			get
			{
				return new VideoColumn( FOwner, index );
			}
		}
	}

	public class VideoPixelColors
	{
		protected VideoBuffer FOwner;
		protected int FColorIndex;
		public VideoPixelColors( VideoBuffer AOwner, int AColorIndex )
		{
			FOwner = AOwner;
			FColorIndex = AColorIndex;
		}

		public VideoColorColumn this[ UInt32 index ]
		{
			get
			{
				return new VideoColorColumn( FOwner, (int)index, FColorIndex );
			}
		}

		public VideoColorColumn this[ int index ]
		{
			get
			{
				return new VideoColorColumn( FOwner, index, FColorIndex );
			}
		}
	}
}
