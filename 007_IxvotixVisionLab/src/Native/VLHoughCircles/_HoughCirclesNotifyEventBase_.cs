namespace Ixvotix.VisionLab.Native.VLHoughCircles
{
	/// <summary>
	/// Holds the owner and one native dispatcher for this event; subclasses implement Delegate.
	/// </summary>
	public abstract class _HoughCirclesNotifyEventBase_ : System.IDisposable
	{
		protected object mOwner;

		public abstract void Delegate( int P1, int P2 );

		public _HoughCirclesNotifyEventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		private unsafe void ReleaseDispatcher()
		{
			_CALLBACK_HoughCirclesNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_HoughCirclesNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.me( p );
				Module1.delete( p );
			}
		}

		public unsafe void ClearReff( int aHandle, string aEventName )
		{
			// Zero means no native component is attached; only the dispatcher gets released.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );
			_CALLBACK_HoughCirclesNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_HoughCirclesNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.me( p );
				Module1.delete( p );
			}
			// Reset so the null check stops a second release of the same pointer.
			_m_Dispatcher = null;
		}

		protected virtual unsafe void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				_CALLBACK_HoughCirclesNotifyEvent_* p = _m_Dispatcher;
				_CALLBACK_HoughCirclesNotifyEvent_* current = p;
				if( current != null )
				{
					p = current;
					Module1.me( p );
					Module1.delete( p );
				}
			}
		}

		public void Dispose()
		{
			Dispose( true );
			System.GC.SuppressFinalize( this );
		}

		protected unsafe _CALLBACK_HoughCirclesNotifyEvent_* _m_Dispatcher;
	}
}
