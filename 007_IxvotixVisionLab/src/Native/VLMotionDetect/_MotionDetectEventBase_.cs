/*
 * Carries a native motion-detect event into managed code. AddReffInt replaces any earlier callback
 * block with a new one, binds this object into it and, for a nonzero handle, registers s_Code with
 * the block's address as data. The thunk takes four values (block address, P1, P2 and a
 * System.Drawing.Point) and passes them to Module1.InvokeMotionDetectEvent. ClearReff detaches the
 * event from the engine and then frees the block. Dispose(true) frees only the block.
 */
namespace Ixvotix.VisionLab.Native.VLMotionDetect
{
	public abstract class _MotionDetectEventBase_ : System.IDisposable
	{
		protected object mOwner;

		/// <summary>
		/// Unlike the two-integer events, this handler also receives a System.Drawing.Point,
		/// matching the thunk's fourth argument.
		/// </summary>
		public abstract void Delegate( int P1, int P2, System.Drawing.Point P3 );

		public _MotionDetectEventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		// The code that the engine calls when the event fires (see Module1.InvokeMotionDetectEvent).
		static readonly unsafe int s_Code = Vcl.Native.NativeObject.Code( new System.Action<int, int, int, System.Drawing.Point>( ( p, P1, P2, P3 ) =>
			Module1.InvokeMotionDetectEvent( (_CALLBACK_MotionDetectEvent_*)p, P1, P2, P3 ) ) );

		/// <summary>
		/// Allocates the callback block that holds this dispatcher and hands it to the named event of
		/// the native object; without a handle the block waits for CheckReff.
		/// </summary>
		protected unsafe void AddReffInt( int aHandle, string aEventName )
		{
			// Frees the previous block so that repeated registration does not leak it.
			ReleaseDispatcher();
			_m_Dispatcher = (_CALLBACK_MotionDetectEvent_*)Module1.@new( 4 );
			// The block is bound to this object before the engine can see its address.
			Module1.CreateDispatcherSlot( _m_Dispatcher, this );
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, s_Code, (int)_m_Dispatcher );
		}

		private unsafe void ReleaseDispatcher()
		{
			// Does not reset the field, so the caller has to overwrite or clear it, as AddReffInt
			// does.
			_CALLBACK_MotionDetectEvent_* p = _m_Dispatcher;
			_CALLBACK_MotionDetectEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeMotionDetectEventCallback( p );
				Module1.delete( p );
			}
		}

		public unsafe void ClearReff( int aHandle, string aEventName )
		{
			// Zero code and data unhook the event before the free below, so the engine never calls
			// into a released block.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );
			_CALLBACK_MotionDetectEvent_* p = _m_Dispatcher;
			_CALLBACK_MotionDetectEvent_* current = p;
			if( current != null )
			{
				p = current;
				Module1.FreeMotionDetectEventCallback( p );
				Module1.delete( p );
			}
			// Resetting to null makes a repeated ClearReff or a later Dispose skip the free.
			_m_Dispatcher = null;
		}

		protected virtual unsafe void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				_CALLBACK_MotionDetectEvent_* p = _m_Dispatcher;
				_CALLBACK_MotionDetectEvent_* current = p;
				if( current != null )
				{
					p = current;
					Module1.FreeMotionDetectEventCallback( p );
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
		/// Null when no block is held; set by AddReffInt and cleared by ClearReff.
		/// </summary>
		protected unsafe _CALLBACK_MotionDetectEvent_* _m_Dispatcher;
	}
}
