namespace Ixvotix.VisionLab.Native.VLTrackTargets
{
	public class _TrackTargetsNotifyEvent_ : _TrackTargetsNotifyEventBase_
	{
		protected TrackTargetsNotifyEvent mCallBack;

		public _TrackTargetsNotifyEvent_( object aOwner ) : base( aOwner )
		{
		}

		/// <summary>P1 is unused and P2 is wrapped in a new TrackTargetList.</summary>
		public override void Delegate( int P1, int P2 )
		{
			mCallBack( mOwner, new TrackTargetsNotifyEventArgs( new TrackTargetList( P2 ) ) );
		}

		public void AddReff( int aHandle, string aEventName, TrackTargetsNotifyEvent aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		/// <summary>Clears the registration when no handler remains, else binds the remaining ones.</summary>
		public void RemoveReff( int aHandle, string aEventName, TrackTargetsNotifyEvent aDelegate )
		{
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				mCallBack = aDelegate;
		}

		public void CheckReff( int aHandle, string aEventName, TrackTargetsNotifyEvent aDelegate )
		{
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}
