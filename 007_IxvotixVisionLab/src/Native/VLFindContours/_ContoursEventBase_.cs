/*
 * Connects a native contour-finding event to managed code. AddReffInt allocates a small callback
 * block, binds this object into it and, given a nonzero handle, registers the shared s_Code thunk
 * with the block's address as the event's method. When the event fires, the thunk gets the block
 * address and P1, P2 and passes them to Module1.InvokeContoursEvent. ClearReff detaches the event
 * from the engine and then frees the block. Dispose(true) frees the block without touching the
 * engine.
 */
namespace Ixvotix.VisionLab.Native.VLFindContours
{
	public abstract class _ContoursEventBase_ : System.IDisposable
	{
		protected object mOwner;

		/// <summary>
		/// Each subclass supplies this handler; its two integers match the P1 and P2 that the
		/// s_Code thunk forwards.
		/// </summary>
		public abstract void Delegate( int P1, int P2 );

		public _ContoursEventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		// The code that the engine calls when the event fires (see Module1.InvokeContoursEvent).
		static readonly unsafe int s_Code = Vcl.Native.NativeObject.Code( new System.Action<int, int, int>( ( p, P1, P2 ) =>
			Module1.InvokeContoursEvent( (_CALLBACK_ContoursEvent_*)p, P1, P2 ) ) );

		/// <summary>
		/// Allocates the callback block that holds this dispatcher and hands it to the named event of
		/// the native object; without a handle the block waits for CheckReff.
		/// </summary>
		protected unsafe void AddReffInt( int aHandle, string aEventName )
		{
			// A second AddReffInt would otherwise leave the earlier block allocated; the next line
			// overwrites the pointer.
			ReleaseDispatcher();
			_m_Dispatcher = (_CALLBACK_ContoursEvent_*)Module1.@new( 4 );
			// The block is filled before its address reaches the engine, so a fired event never
			// sees an empty block.
			Module1.CreateDispatcherSlot( _m_Dispatcher, this );
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, s_Code, (int)_m_Dispatcher );
		}

		private unsafe void ReleaseDispatcher()
		{
			// The field still holds the freed address afterwards, so callers must overwrite it, as
			// AddReffInt does at once.
			_CALLBACK_ContoursEvent_* p = _m_Dispatcher;
			_CALLBACK_ContoursEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeContoursEventCallback( p );
				Module1.delete( p );
			}
		}

		public unsafe void ClearReff( int aHandle, string aEventName )
		{
			// Zero code and data detach the event before the block is freed below, so the engine
			// cannot call into freed memory.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );
			_CALLBACK_ContoursEvent_* p = _m_Dispatcher;
			_CALLBACK_ContoursEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeContoursEventCallback( p );
				Module1.delete( p );
			}
			// With the field null, a later ClearReff, Dispose or AddReffInt finds no block to
			// free.
			_m_Dispatcher = null;
		}

		protected virtual unsafe void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				_CALLBACK_ContoursEvent_* p = _m_Dispatcher;
				_CALLBACK_ContoursEvent_* current = p;
				if( current != null )
				{
					p = current;
					Module1.FreeContoursEventCallback( p );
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
		/// Null when no block is held; AddReffInt sets it and ClearReff clears it.
		/// </summary>
		protected unsafe _CALLBACK_ContoursEvent_* _m_Dispatcher;
	}
}
