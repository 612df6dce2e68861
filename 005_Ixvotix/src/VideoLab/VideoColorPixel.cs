/*
 * Pairs a color column with a row number, but only stores the two values and exposes neither.
 */
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ixvotix.VideoLab
{
	public class VideoColorPixel
	{
		protected VideoColorColumn FColumn;
		protected int FRowNo;
		public VideoColorPixel( VideoColorColumn AColumn, int ARowNo )
		{
			FColumn = AColumn;
			FRowNo = ARowNo;
		}
	}
}
