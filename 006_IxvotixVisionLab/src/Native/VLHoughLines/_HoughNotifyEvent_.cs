/*
 * Bridges a native Hough line notification to a managed HoughNotifyEvent: it stores the current
 * handler chain and, when Delegate is called, wraps the second argument in a Lines object and
 * invokes the chain with the owner as sender.
 */
using System;

namespace Ixvotix.VisionLab.Native.VLHoughLines
{
	#region Types
	public class _HoughNotifyEvent_ : _HoughNotifyEventBase_
	{
		protected Ixvotix.VisionLab.HoughNotifyEvent mCallBack;

		public _HoughNotifyEvent_(object aOwner) : base(aOwner)
		{
		}

		public override void Delegate(int P1, int P2)
		{
			Ixvotix.VisionLab.HoughNotifyEventArgs Args = new Ixvotix.VisionLab.HoughNotifyEventArgs(new Ixvotix.VisionLab.Lines(P2));
			mCallBack(mOwner, Args);
		}

		public void AddReff(int aHandle, string aEventName, Ixvotix.VisionLab.HoughNotifyEvent aDelegate)
		{
			mCallBack = aDelegate;
			this.AddReffInt(aHandle, aEventName);
		}

		/// <summary>
		/// A null chain means no handlers remain, so the native registration is cleared; otherwise
		/// only the stored chain is swapped.
		/// </summary>
		public void RemoveReff(int aHandle, string aEventName, Ixvotix.VisionLab.HoughNotifyEvent aDelegate)
		{
			if( aDelegate == null )
			{
				this.ClearReff(aHandle, aEventName);
			}
			else
				mCallBack = aDelegate;
		}

		public void CheckReff(int aHandle, string aEventName, Ixvotix.VisionLab.HoughNotifyEvent aDelegate)
		{
			// Registers again only when handlers exist, clearing first so the handle ends up with
			// one fresh registration.
			if( aDelegate != null && aDelegate.GetInvocationList().GetLength(0) > 0 )
			{
				this.ClearReff(aHandle, aEventName);
				this.AddReff(aHandle, aEventName, aDelegate);
			}
		}
	}
	#endregion
}
