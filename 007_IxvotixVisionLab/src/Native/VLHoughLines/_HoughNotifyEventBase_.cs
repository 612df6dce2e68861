/*
 * Links a native Hough-lines notify event to managed code through a small callback block.
 * AddReffInt frees any earlier block, allocates a new one, binds this object into it and registers
 * s_Code with the block address when the handle is nonzero. The thunk passes the block pointer and
 * P1, P2 to Module1.InvokeHoughNotifyEvent. ClearReff detaches the event before freeing the block,
 * while Dispose(true) only frees it.
 */
namespace Ixvotix.VisionLab.Native.VLHoughLines
{
	public abstract class _HoughNotifyEventBase_ : System.IDisposable
	{
		protected object mOwner;

		/// <summary>
		/// Each subclass supplies this handler; P1 and P2 are the two integers the thunk forwards.
		/// </summary>
		public abstract void Delegate( int P1, int P2 );

		public _HoughNotifyEventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		// The code that the engine calls when the event fires (see Module1.InvokeHoughNotifyEvent).
		static readonly unsafe int s_Code = Vcl.Native.NativeObject.Code( new System.Action<int, int, int>( ( p, P1, P2 ) =>
			Module1.InvokeHoughNotifyEvent( (_CALLBACK_HoughNotifyEvent_*)p, P1, P2 ) ) );

		/// <summary>
		/// Allocates the callback block that holds this dispatcher and hands it to the named event of
		/// the native object; without a handle the block waits for CheckReff.
		/// </summary>
		protected unsafe void AddReffInt( int aHandle, string aEventName )
		{
			// Frees the previous block before the pointer is overwritten by a new allocation.
			ReleaseDispatcher();
			_m_Dispatcher = (_CALLBACK_HoughNotifyEvent_*)Module1.@new( 4 );
			Module1.CreateDispatcherSlot( _m_Dispatcher, this );
			// When the handle is 0, the block exists but no event is registered with the engine.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, s_Code, (int)_m_Dispatcher );
		}

		private unsafe void ReleaseDispatcher()
		{
			// The field still points at the freed block after this call, which is why AddReffInt
			// reassigns it immediately.
			_CALLBACK_HoughNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_HoughNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeHoughNotifyEventCallback( p );
				Module1.delete( p );
			}
		}

		public unsafe void ClearReff( int aHandle, string aEventName )
		{
			// The event is detached first, so the block freed below can no longer be reached by
			// the engine.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );
			_CALLBACK_HoughNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_HoughNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeHoughNotifyEventCallback( p );
				Module1.delete( p );
			}
			// Later ClearReff or Dispose calls then find nothing to free.
			_m_Dispatcher = null;
		}

		protected virtual unsafe void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				_CALLBACK_HoughNotifyEvent_* p = _m_Dispatcher;
				_CALLBACK_HoughNotifyEvent_* current = p;
				if( current != null )
				{
					p = current;
					Module1.FreeHoughNotifyEventCallback( p );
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
		/// Null when no block is held; otherwise it belongs to this object until it is freed.
		/// </summary>
		protected unsafe _CALLBACK_HoughNotifyEvent_* _m_Dispatcher;
	}
}
