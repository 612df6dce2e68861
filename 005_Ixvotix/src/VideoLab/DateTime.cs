/*
 * Holds a native image-buffer pointer, recast to the exposed buffer type, and defines no other
 * behavior.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ixvotix.VideoLab
{
	public class DateTime
	{
		protected unsafe TVLExposedImageBuffer *pBuffer;

		internal unsafe DateTime( TVLVCSimpleImageBuffer *pBuffer )
		{
			this.pBuffer = (TVLExposedImageBuffer *)( pBuffer );
		}
	}
}
