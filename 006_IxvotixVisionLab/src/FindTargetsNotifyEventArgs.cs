/*
 * Event arguments that carry the FindTargetList from a target-finding notification, exposed
 * read-only as Targets.
 */
using System;

namespace Ixvotix.VisionLab
{
	public class FindTargetsNotifyEventArgs : System.EventArgs
	{
		private FindTargetList _m_Targets;
		public FindTargetList Targets { get { return _m_Targets; } }

		public FindTargetsNotifyEventArgs( FindTargetList _a_Targets)
		{
			_m_Targets = _a_Targets;
		}
	}
}
