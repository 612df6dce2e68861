/*
 * Like DateTime, it keeps a native image-buffer pointer recast to the exposed buffer type.
 */
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ixvotix.VideoLab
{
	public class TimeCode
	{
		protected unsafe TVLExposedImageBuffer *pBuffer;

		internal unsafe TimeCode( TVLVCSimpleImageBuffer *pBuffer )
		{
			this.pBuffer = (TVLExposedImageBuffer *)( pBuffer );
		}
	}
}
