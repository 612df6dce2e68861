namespace Ixvotix.VisionLab.Native.VLHoughLines
{
	public abstract class _HoughNotifyEventBase_ : System.IDisposable
	{
		protected object mOwner;

		public abstract void Delegate( int P1, int P2 );

		public _HoughNotifyEventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		private unsafe void ReleaseDispatcher()
		{
			_CALLBACK_HoughNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_HoughNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.mo( p );
				Module1.delete( p );
			}
		}

		/// <summary>
		/// Order matters: clearing the method property first keeps the native component from
		/// calling into a dispatcher that is already freed.
		/// </summary>
		public unsafe void ClearReff( int aHandle, string aEventName )
		{
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );
			_CALLBACK_HoughNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_HoughNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.mo( p );
				Module1.delete( p );
			}
			// After this the pointer is null, so repeat calls leave it alone.
			_m_Dispatcher = null;
		}

		protected virtual unsafe void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
		{
			// A false argument releases nothing; Dispose() always passes true.
			if( disposing )
			{
				_CALLBACK_HoughNotifyEvent_* p = _m_Dispatcher;
				_CALLBACK_HoughNotifyEvent_* current = p;
				if( current != null )
				{
					p = current;
					Module1.mo( p );
					Module1.delete( p );
				}
			}
		}

		public void Dispose()
		{
			Dispose( true );
			System.GC.SuppressFinalize( this );
		}

		protected unsafe _CALLBACK_HoughNotifyEvent_* _m_Dispatcher;
	}
}
