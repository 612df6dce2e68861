namespace Ixvotix.VisionLab.Native.VLFindTargets
{
	public abstract class _FindTargetsNotifyEventBase_ : System.IDisposable
	{
		protected object mOwner;

		public abstract void Delegate( int P1, int P2 );

		public _FindTargetsNotifyEventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		private unsafe void ReleaseDispatcher()
		{
			_CALLBACK_FindTargetsNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_FindTargetsNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.ls( p );
				Module1.delete( p );
			}
		}

		public unsafe void ClearReff( int aHandle, string aEventName )
		{
			// The event is cleared on the native side before the dispatcher is freed, so the
			// component holds no method pointer to freed memory. A zero handle skips this step.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );
			_CALLBACK_FindTargetsNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_FindTargetsNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.ls( p );
				Module1.delete( p );
			}
			// A null dispatcher makes any later ClearReff or Dispose skip the release.
			_m_Dispatcher = null;
		}

		protected virtual unsafe void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				_CALLBACK_FindTargetsNotifyEvent_* p = _m_Dispatcher;
				_CALLBACK_FindTargetsNotifyEvent_* current = p;
				if( current != null )
				{
					p = current;
					Module1.ls( p );
					Module1.delete( p );
				}
			}
		}

		public void Dispose()
		{
			Dispose( true );
			System.GC.SuppressFinalize( this );
		}

		protected unsafe _CALLBACK_FindTargetsNotifyEvent_* _m_Dispatcher;
	}
}
