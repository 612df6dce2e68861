/*
 * Carries a motion-detection result to subscribers. The native event wrapper's Delegate override
 * receives three values, puts the second and third into a MotionDetectEventArgs, and calls the one
 * stored callback with mOwner as sender. AddReff stores the callback and registers it under a
 * handle and event name. CheckReff re-registers by clearing first and then adding.
 */
using System;
using System.Drawing;

namespace Ixvotix.VisionLab
{
public class MotionDetectEventArgs : System.EventArgs
{
	readonly int _m_AMaxValue;
	public int AMaxValue
	{
		get { return _m_AMaxValue; }
	}

	readonly System.Drawing.Point _m_ACell;
	public System.Drawing.Point ACell
	{
		get { return _m_ACell; }
	}

	public MotionDetectEventArgs( int _a_AMaxValue, System.Drawing.Point _a_ACell )
	{
		_m_AMaxValue = _a_AMaxValue;
		_m_ACell = _a_ACell;
	}
}
}

namespace Ixvotix.VisionLab.Native.VLMotionDetect
{
public class _MotionDetectEvent_ : _MotionDetectEventBase_
{
	protected Ixvotix.VisionLab.MotionDetectEvent mCallBack;

	public _MotionDetectEvent_( System.Object aOwner ) : base( aOwner )
	{
	}

	public override	void 	Delegate(Int32 P1, Int32 P2, System.Drawing.Point P3)
	{
		Ixvotix.VisionLab.MotionDetectEventArgs args = new Ixvotix.VisionLab.MotionDetectEventArgs( P2, P3 );
		// P1 is dropped. mCallBack must already be set by AddReff or RemoveReff, or this call
		// throws NullReferenceException.
		mCallBack( mOwner, args );
	}

	public void AddReff( System.Int32 aHandle, System.String aEventName, Ixvotix.VisionLab.MotionDetectEvent aDelegate )
	{
		mCallBack = aDelegate;
		AddReffInt( aHandle, aEventName );
	}

	public void RemoveReff( System.Int32 aHandle, System.String aEventName, Ixvotix.VisionLab.MotionDetectEvent aDelegate )
	{
		// A null delegate clears the registration. A non-null one only replaces the stored
		// callback.
		if( aDelegate == null )
			ClearReff( aHandle, aEventName );
		else
			mCallBack = aDelegate;
	}

	public void CheckReff( System.Int32 aHandle, System.String aEventName, Ixvotix.VisionLab.MotionDetectEvent aDelegate )
	{
		if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength(0) > 0 ) )
		{
			ClearReff( aHandle, aEventName );
			AddReff( aHandle, aEventName, aDelegate );
		}
	}
}
}
