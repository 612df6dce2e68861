/*
 * Holds the callback block tied to a native Hough-segments notify event and releases it. ClearReff
 * first sets the named event's code and data to zero on a nonzero handle and then frees the block
 * and clears the pointer. Dispose(true) frees the block without contacting the engine.
 */
namespace Ixvotix.VisionLab.Native.VLProbableLines
{
	public abstract class _HoughSegmentsNotifyEventBase_ : System.IDisposable
	{
		protected object mOwner;

		/// <summary>
		/// Each subclass supplies this handler, which takes two integers.
		/// </summary>
		public abstract void Delegate( int P1, int P2 );

		public _HoughSegmentsNotifyEventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		private unsafe void ReleaseDispatcher()
		{
			// Frees the block but leaves the field pointing at it.
			_CALLBACK_HoughSegmentsNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_HoughSegmentsNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeHoughSegmentsNotifyEventCallback( p );
				Module1.delete( p );
			}
		}

		public unsafe void ClearReff( int aHandle, string aEventName )
		{
			// The engine is detached before the block is freed, so no call can reach freed memory.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );
			_CALLBACK_HoughSegmentsNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_HoughSegmentsNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeHoughSegmentsNotifyEventCallback( p );
				Module1.delete( p );
			}
			// With the field null, later ClearReff or Dispose calls skip the free.
			_m_Dispatcher = null;
		}

		protected virtual unsafe void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				_CALLBACK_HoughSegmentsNotifyEvent_* p = _m_Dispatcher;
				_CALLBACK_HoughSegmentsNotifyEvent_* current = p;
				if( current != null )
				{
					p = current;
					Module1.FreeHoughSegmentsNotifyEventCallback( p );
					Module1.delete( p );
				}
			}
		}

		public void Dispose()
		{
			Dispose( true );
			System.GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Null when no block is held.
		/// </summary>
		protected unsafe _CALLBACK_HoughSegmentsNotifyEvent_* _m_Dispatcher;
	}
}
