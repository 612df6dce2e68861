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
	/// Dispatcher of the generic filter's ProcessData, on AudioLab's base for native callbacks that
	/// hold the handler chain at offset 0 and the sender at offset 4.
	/// </summary>
	public unsafe class _ProcessDataEvent_ : Ixvotix.AudioLab.Native._CallbackEventBase_
	{
		static readonly int s_Code = Vcl.Native.NativeObject.Code( new Action<int, int, IntPtr, IntPtr, IntPtr>( ( p, Sender, BufferIn, BufferOut, SendOutputData ) =>
			Module1.InvokeProcessDataEvent( (_CALLBACK_ProcessDataEvent_*)p, Sender, (TSLUniVCBufferProxy*)BufferIn, (TSLUniVCBufferProxy*)BufferOut, (int*)SendOutputData ) ) );

		protected override int Code => s_Code;
		protected override void AllocateCallBack( byte* block ) { Module1.CreateVideoProcessDataEventSlot( (VideoProcessDataEventSlot*)block, (VideoProcessDataEvent)mCallBack ); }
		protected override void DeleteCallBack( byte* block ) { Module1.DestroyProcessDataEventCallback( (_CALLBACK_ProcessDataEvent_*)block, 1 ); }

		public void AddReff( int aHandle, string aEventName, VideoProcessDataEvent aDelegate ) { base.AddReff( aHandle, aEventName, aDelegate ); }
		public void RemoveReff( int aHandle, string aEventName, VideoProcessDataEvent aDelegate ) { base.RemoveReff( aHandle, aEventName, aDelegate ); }
		public void CheckReff( int aHandle, string aEventName, VideoProcessDataEvent aDelegate ) { base.CheckReff( aHandle, aEventName, aDelegate ); }
	}
}
