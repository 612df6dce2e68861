/*
 * Event data carrying the circles that a Hough circle detection found, together with the
 * dispatcher that wraps the native callback's result handle in that data and calls the managed
 * handler chain with the owner as sender. The chain in mCallBack is rebound on each add and
 * remove. CheckReff clears and re-adds the native registration whenever a non-empty chain exists.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;

using Ixvotix.Types;
using Ixvotix.VideoLab;
using Ixvotix.Design;
using Ixvotix.Design.VisionLab;

namespace Ixvotix.VisionLab
{
	public class HoughCirclesNotifyEventArgs : EventArgs
	{

		public	Circles	Circles
		{
			get { return _m_Circles; }
		}
		Circles _m_Circles;

	    public HoughCirclesNotifyEventArgs( Circles _a_Circles )
		{
			_m_Circles = _a_Circles;
		}
	};

	namespace Native
	{
		namespace VLHoughCircles
		{
			public class _HoughCirclesNotifyEvent_ : _HoughCirclesNotifyEventBase_
			{

				protected HoughCirclesNotifyEvent mCallBack;
				public _HoughCirclesNotifyEvent_( object aOwner )
					: base( aOwner )
				{
				}

				public override void Delegate(  int P1, int P2 )
				{
					// P1 is ignored; P2 is the handle of the result object, wrapped in a new
					// Circles on every call.
					Ixvotix.VisionLab.Circles Param_P2 = new Ixvotix.VisionLab.Circles( P2 );
					HoughCirclesNotifyEventArgs MyArg = new HoughCirclesNotifyEventArgs( Param_P2 );
					mCallBack( mOwner, MyArg );
				}

				public void AddReff( int aHandle, string aEventName, HoughCirclesNotifyEvent aDelegate )
				{
					mCallBack = aDelegate;
					AddReffInt( aHandle, aEventName );
				}

				public void RemoveReff( int aHandle, string aEventName, HoughCirclesNotifyEvent aDelegate )
				{
					// A null chain means the last handler is gone, so the native registration is
					// cleared instead of rebound.
					if( aDelegate == null )
						ClearReff( aHandle, aEventName );
					else
						mCallBack = aDelegate;
				}

				public void CheckReff( int aHandle, string aEventName, HoughCirclesNotifyEvent aDelegate )
				{
					if( aDelegate != null && aDelegate.GetInvocationList().GetLength( 0 ) > 0 )
					{
						ClearReff( aHandle, aEventName );
						AddReff( aHandle, aEventName, aDelegate );
					};
				}

			}
		}
	}
}
