using System;

namespace Ixvotix.VideoLab.Native.VLDSVideoPlayer
{
	/// <summary>
	/// Hands the player's plain notifications (such as OnStop) to an EventHandler chain, with the
	/// owner as sender.
	/// </summary>
	public class _EventHandler_ : _EventHandlerBase_
	{
		protected EventHandler mCallBack;

		public _EventHandler_( object aOwner ) : base( aOwner ) { }

		public override void Delegate( int P1 )
		{
			mCallBack( mOwner, EventArgs.Empty );
		}

		public void AddReff( int aHandle, string aEventName, EventHandler aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		/// <summary>
		/// With handlers left, the native event calls the remaining chain; with none, it is
		/// cleared.
		/// </summary>
		public void RemoveReff( int aHandle, string aEventName, EventHandler aDelegate )
		{
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				mCallBack = aDelegate;
		}

		public void CheckReff( int aHandle, string aEventName, EventHandler aDelegate )
		{
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}
}

namespace Ixvotix.VideoLab.Native.SLGenericFilter
{
	/// <summary>
	/// Dispatcher of the generic filter's ProcessData. Its native callback block holds a GC handle
	/// of the handler chain at offset 0 and one of the sender, the wrapper that owns the native
	/// object of the handle, at offset 4.
	/// </summary>
	public unsafe class _ProcessDataEvent_ : IDisposable
	{
		static readonly int s_Code = Vcl.Native.NativeObject.Code( new Action<int, int, IntPtr, IntPtr, IntPtr>( ( p, Sender, BufferIn, BufferOut, SendOutputData ) =>
			Module1.InvokeProcessDataEvent( (_CALLBACK_ProcessDataEvent_*)p, Sender, (TSLUniVCBufferProxy*)BufferIn, (TSLUniVCBufferProxy*)BufferOut, (int*)SendOutputData ) ) );

		_CALLBACK_ProcessDataEvent_* _m_Dispatcher;

		public void AddReff( int aHandle, string aEventName, VideoProcessDataEvent aDelegate )
		{
			ReleaseDispatcher();
			_m_Dispatcher = (_CALLBACK_ProcessDataEvent_*)Module1.@new( 8 );
			Module1.CreateVideoProcessDataEventSlot( (VideoProcessDataEventSlot*)_m_Dispatcher, aDelegate );
			Module1.CreateObjectSlot( (GcHandleCell*)( (byte*)_m_Dispatcher + 4 ), Vcl.Native.NativeObject.FromHandle( aHandle )?.Owner );
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, s_Code, (int)_m_Dispatcher );
		}

		/// <summary>
		/// With handlers left, the native event is bound to the remaining chain; with none, it is
		/// cleared.
		/// </summary>
		public void RemoveReff( int aHandle, string aEventName, VideoProcessDataEvent aDelegate )
		{
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				AddReff( aHandle, aEventName, aDelegate );
		}

		public void CheckReff( int aHandle, string aEventName, VideoProcessDataEvent aDelegate )
		{
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}

		public void ClearReff( int aHandle, string aEventName )
		{
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );

			ReleaseDispatcher();
		}

		void ReleaseDispatcher()
		{
			if( _m_Dispatcher != null )
				Module1.DestroyProcessDataEventCallback( _m_Dispatcher, 1 );

			_m_Dispatcher = null;
		}

		public void Dispose()
		{
			ReleaseDispatcher();
			GC.SuppressFinalize( this );
		}
	}
}
