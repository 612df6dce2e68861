/*
 * Routes a native find-targets notify event into managed code through a small callback block.
 * AddReffInt frees any earlier block, allocates a new one, binds this object into it and registers
 * s_Code with the block's address when the handle is nonzero. The thunk turns the address back
 * into a block pointer and passes P1, P2 to Module1.InvokeFindTargetsNotifyEvent. ClearReff first
 * detaches the event and then frees the block. Dispose(true) frees only the block.
 */
namespace Ixvotix.VisionLab.Native.VLFindTargets
{
	public abstract class _FindTargetsNotifyEventBase_ : System.IDisposable
	{
		protected object mOwner;

		/// <summary>
		/// Each subclass supplies this handler; the two integers correspond to the P1 and P2 that
		/// the thunk forwards.
		/// </summary>
		public abstract void Delegate( int P1, int P2 );

		public _FindTargetsNotifyEventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		// The code that the engine calls when the event fires (see Module1.InvokeFindTargetsNotifyEvent).
		static readonly unsafe int s_Code = Vcl.Native.NativeObject.Code( new System.Action<int, int, int>( ( p, P1, P2 ) =>
			Module1.InvokeFindTargetsNotifyEvent( (_CALLBACK_FindTargetsNotifyEvent_*)p, P1, P2 ) ) );

		/// <summary>
		/// Allocates the callback block that holds this dispatcher and hands it to the named event of
		/// the native object; without a handle the block waits for CheckReff.
		/// </summary>
		protected unsafe void AddReffInt( int aHandle, string aEventName )
		{
			// Frees the previous block so that calling AddReffInt again, for example on another
			// handle, does not leak it.
			ReleaseDispatcher();
			_m_Dispatcher = (_CALLBACK_FindTargetsNotifyEvent_*)Module1.@new( 4 );
			Module1.CreateDispatcherSlot( _m_Dispatcher, this );
			// With a zero handle the block is built but nothing is registered with the engine.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, s_Code, (int)_m_Dispatcher );
		}

		private unsafe void ReleaseDispatcher()
		{
			// Leaves the field holding the freed address, which is safe here only because
			// AddReffInt reassigns it right after.
			_CALLBACK_FindTargetsNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_FindTargetsNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeFindTargetsNotifyEventCallback( p );
				Module1.delete( p );
			}
		}

		public unsafe void ClearReff( int aHandle, string aEventName )
		{
			// The engine is detached first, so the block can be freed below without any pending
			// call still pointing at it.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );
			_CALLBACK_FindTargetsNotifyEvent_* p = _m_Dispatcher;
			_CALLBACK_FindTargetsNotifyEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeFindTargetsNotifyEventCallback( p );
				Module1.delete( p );
			}
			// After the reset, a repeated ClearReff or a later Dispose skips the free.
			_m_Dispatcher = null;
		}

		/// <summary>
		/// The block is freed only on the true path; the engine's registration is not changed here.
		/// </summary>
		protected virtual unsafe void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				_CALLBACK_FindTargetsNotifyEvent_* p = _m_Dispatcher;
				_CALLBACK_FindTargetsNotifyEvent_* current = p;
				if( current != null )
				{
					p = current;
					Module1.FreeFindTargetsNotifyEventCallback( p );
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
		/// Null means no block; otherwise it is owned by this object until ClearReff or Dispose
		/// frees it.
		/// </summary>
		protected unsafe _CALLBACK_FindTargetsNotifyEvent_* _m_Dispatcher;
	}
}
