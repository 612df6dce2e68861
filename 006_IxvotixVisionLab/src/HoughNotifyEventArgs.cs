/*
 * Carries the Lines object passed to a Hough notification handler, readable only after
 * construction.
 */
namespace Ixvotix.VisionLab
{
	public class HoughNotifyEventArgs : System.EventArgs
	{
		public Lines Lines
		{
			get
			{
				return _m_Lines;
			}

		}

		private Ixvotix.VisionLab.Lines _m_Lines;

		public HoughNotifyEventArgs(Ixvotix.VisionLab.Lines _a_Lines)
		{
			_m_Lines = _a_Lines;
		}

	}
}
