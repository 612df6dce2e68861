/*
 * Gives indexed access to one color channel of one column in a VideoBuffer. Each read and write
 * goes to the owner's per-channel methods, with the column and channel fixed at construction.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ixvotix.VideoLab
{
	public class VideoColorColumn
	{
		protected VideoBuffer FOwner;
		protected int FComumnNo;
		protected int FColorIndex;

		public VideoColorColumn( VideoBuffer AOwner, int AComumnNo, int AColorIndex )
		{
			FOwner = AOwner;
			FComumnNo = AComumnNo;
			FColorIndex = AColorIndex;
		}

		/// <summary>
		/// In an unchecked context, casting the unsigned index to int turns values above
		/// Int32.MaxValue negative before they reach the owner.
		/// </summary>
		public byte this[ UInt32 index ]
		{
			get
			{
				return FOwner.GetPixelChannel( FComumnNo, (int)index, FColorIndex );
			}
			
			set
			{
				FOwner.SetPixelChannel( FComumnNo, (int)index, FColorIndex, value );
			}
		}

		public byte this[ int index ]
		{
			get
			{
				return FOwner.GetPixelChannel( FComumnNo, index, FColorIndex );
			}
			
			set
			{
				FOwner.SetPixelChannel( FComumnNo, index, FColorIndex, value );
			}
		}
	}
}
