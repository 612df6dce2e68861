/*
 * Passes a native Hough-circles notify event on to managed code. AddReffInt frees any earlier
 * callback block, allocates a new one, binds this object into it and, for a nonzero handle, sets
 * the named event to s_Code with the block's address as data. When the event fires, the thunk
 * casts that address back and calls Module1.InvokeHoughCirclesNotifyEvent with P1 and P2.
 * ClearReff detaches the event from the engine and then frees the block.
 */
namespace Ixvotix.VisionLab.Native.VLHoughCircles
{
	public abstract class _HoughCirclesNotifyEventBase_ : System.IDisposable
	{
		protected object mOwner;

		/// <summary>
		/// Each subclass implements this handler; P1 and P2 match the two integers the thunk
		/// forwards.
		/// </summary>
		public abstract void Delegate( int P1, int P2 );

		public _HoughCirclesNotifyEventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		// The code that the engine calls when the event fires (see Module1.InvokeHoughCirclesNotifyEvent).
		static readonly unsafe int s_Code = Vcl.Native.NativeObject.Code( new System.Action<int, int, int>( ( p, P1, P2 ) =>
			Module1.InvokeHoughCirclesNotifyEvent( (_CALLBACK_HoughCirclesNotifyEvent_*)p, P1, P2 ) ) );

		/// <summary>
		/// Allocates the callback block that holds this dispatcher and hands it to the named event of
		/// the native object; without a handle the block waits for CheckReff.
		/// </summary>
		protected unsafe void AddReffInt( int aHandle, string aEventName )
		{
			// Any block from an earlier AddReffInt is freed here, and the next line overwrites the
			// pointer.
			ReleaseDispatcher();
			_m_Dispatcher = (_CALLBACK_HoughCirclesNotifyEvent_*)Module1.@new( 4 );
			// The block is filled in before the engine receives its address, so the order of these
			// two steps matters.
			Module1.CreateDispatcherSlot( _m_Dispatcher, this );
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, s_Code, (int)_m_Dispatcher );
		}

		private unsafe void ReleaseDispatcher()
		{
			// The field is not reset here and keeps pointing at the freed block, which AddReffInt
			// corrects at once.
			_CALLBACK_HoughCirclesNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_HoughCirclesNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeHoughCirclesNotifyEventCallback( p );
				Module1.delete( p );
			}
		}

		public unsafe void ClearReff( int aHandle, string aEventName )
		{
			// Setting code and data to zero detaches the event; doing this before the free keeps
			// the engine away from freed memory.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );
			_CALLBACK_HoughCirclesNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_HoughCirclesNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeHoughCirclesNotifyEventCallback( p );
				Module1.delete( p );
			}
			// Clearing the pointer makes a later ClearReff or Dispose skip the free.
			_m_Dispatcher = null;
		}

		/// <summary>
		/// Frees the block only when disposing is true; it leaves the event on the engine side as
		/// it is.
		/// </summary>
		protected virtual unsafe void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				_CALLBACK_HoughCirclesNotifyEvent_* p = _m_Dispatcher;
				_CALLBACK_HoughCirclesNotifyEvent_* current = p;
				if( current != null )
				{
					p = current;
					Module1.FreeHoughCirclesNotifyEventCallback( p );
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
		/// Null when no block is held; set in AddReffInt and cleared in ClearReff.
		/// </summary>
		protected unsafe _CALLBACK_HoughCirclesNotifyEvent_* _m_Dispatcher;
	}
}
