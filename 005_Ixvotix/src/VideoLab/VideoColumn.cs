/*
 * Indexes one column of a VideoBuffer as UInt32 pixel values. Every access passes the fixed column
 * and the given row to the owner's GetPixel or SetPixel.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ixvotix.VideoLab
{
	public class VideoColumn
	{
		protected VideoBuffer FOwner;
		protected int FComumnNo;
		public VideoColumn( VideoBuffer AOwner, int AComumnNo )
		{
			FOwner = AOwner;
			FComumnNo = AComumnNo;
		}

		/// <summary>
		/// No bounds check happens here, so range handling is left to the owner.
		/// </summary>
		public UInt32 this[ UInt32 index ]
		{
			get
			{
				return FOwner.GetPixel( FComumnNo, (int)index );
			}
			
			set
			{
				FOwner.SetPixel( FComumnNo, (int)index, value );
			}
		}

		public UInt32 this[ int index ]
		{
			get
			{
				return FOwner.GetPixel( FComumnNo, index );
			}
			
			set
			{
				FOwner.SetPixel( FComumnNo, index, value );
			}
		}
	}
}
