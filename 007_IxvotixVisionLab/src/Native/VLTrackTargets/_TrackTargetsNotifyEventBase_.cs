/*
 * Routes a native track-targets notify event into managed code. AddReffInt frees any earlier
 * callback block, allocates a new one, binds this object into it and, for a nonzero handle, sets
 * the named event to s_Code with the block's address. When the event fires, the thunk casts the
 * address back and calls Module1.InvokeTrackTargetsNotifyEvent with P1 and P2. ClearReff detaches
 * the event first and then frees the block, while Dispose(true) only frees the block.
 */
namespace Ixvotix.VisionLab.Native.VLTrackTargets
{
	public abstract class _TrackTargetsNotifyEventBase_ : System.IDisposable
	{
		protected object mOwner;

		/// <summary>
		/// Each subclass implements this handler; P1 and P2 match the integers the thunk forwards.
		/// </summary>
		public abstract void Delegate( int P1, int P2 );

		public _TrackTargetsNotifyEventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		// The code that the engine calls when the event fires (see Module1.InvokeTrackTargetsNotifyEvent).
		static readonly unsafe int s_Code = Vcl.Native.NativeObject.Code( new System.Action<int, int, int>( ( p, P1, P2 ) =>
			Module1.InvokeTrackTargetsNotifyEvent( (_CALLBACK_TrackTargetsNotifyEvent_*)p, P1, P2 ) ) );

		/// <summary>
		/// Allocates the callback block that holds this dispatcher and hands it to the named event of
		/// the native object; without a handle the block waits for CheckReff.
		/// </summary>
		protected unsafe void AddReffInt( int aHandle, string aEventName )
		{
			// The earlier block is freed before the pointer is overwritten on the next line.
			ReleaseDispatcher();
			_m_Dispatcher = (_CALLBACK_TrackTargetsNotifyEvent_*)Module1.@new( 4 );
			// The block is filled before the engine receives its address.
			Module1.CreateDispatcherSlot( _m_Dispatcher, this );
			// With a zero handle, nothing is registered and the block is simply held.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, s_Code, (int)_m_Dispatcher );
		}

		private unsafe void ReleaseDispatcher()
		{
			// Leaves the field holding the freed address; AddReffInt replaces it straight away.
			_CALLBACK_TrackTargetsNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_TrackTargetsNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeTrackTargetsNotifyEventCallback( p );
				Module1.delete( p );
			}
		}

		public unsafe void ClearReff( int aHandle, string aEventName )
		{
			// Detaching comes first, so that freeing the block below cannot leave the engine with
			// a dangling callback.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );
			_CALLBACK_TrackTargetsNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_TrackTargetsNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeTrackTargetsNotifyEventCallback( p );
				Module1.delete( p );
			}
			// After the reset, a repeated ClearReff or a later Dispose does nothing further.
			_m_Dispatcher = null;
		}

		protected virtual unsafe void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				_CALLBACK_TrackTargetsNotifyEvent_* p = _m_Dispatcher;
				_CALLBACK_TrackTargetsNotifyEvent_* current = p;
				if( current != null )
				{
					p = current;
					Module1.FreeTrackTargetsNotifyEventCallback( p );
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
		/// Null when no block is held; owned by this object until it is freed.
		/// </summary>
		protected unsafe _CALLBACK_TrackTargetsNotifyEvent_* _m_Dispatcher;
	}
}
