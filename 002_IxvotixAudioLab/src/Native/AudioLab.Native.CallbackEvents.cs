/*
 * Binds the native events of the generic filter and generator to managed delegates. AddReff
 * allocates an 8-byte block and has the subclass store a GC handle of the delegate chain at offset
 * 0. It then stores one of the sender at offset 4 and sets the native event property to the
 * subclass's static code, with the block's address as its data. When the event fires, that code's
 * lambda receives the block and forwards it to the Module1 invoker. RemoveReff, CheckReff and
 * ClearReff rebind or unbind the event, and each rebind deletes the previous block first.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab.Native
{
	/// <summary>
	/// Base of the dispatchers whose native callback block holds a GC handle of the handler chain at
	/// offset 0 and one of the sender at offset 4 (the generic filter's and generator's events).
	/// The sender is the wrapper that owns the native object of the handle.
	/// </summary>
	public unsafe abstract class _CallbackEventBase_ : IDisposable
	{
		/// <summary>
		/// AllocateCallBack casts this to the subclass's delegate type, so it must hold that type
		/// when AddReff runs.
		/// </summary>
		protected Delegate mCallBack;
		/// <summary>
		/// Block of the current binding, or null when there is none; its address goes to the native
		/// side as a 32-bit int.
		/// </summary>
		byte* _m_Dispatcher;

		/// <summary>The code the native event calls: the Module1 invoker of this event.</summary>
		protected abstract int Code { get; }
		/// <summary>
		/// Writes a GC handle of mCallBack into the cell at offset 0 of the block.
		/// </summary>
		protected abstract void AllocateCallBack( byte* block );
		protected abstract void DeleteCallBack( byte* block );

		protected void AddReff( int aHandle, string aEventName, Delegate aDelegate )
		{
			mCallBack = aDelegate;
			// The earlier block is deleted before a new one is made, so repeated AddReff calls
			// leave one block per instance.
			ReleaseDispatcher();
			_m_Dispatcher = (byte*)Module1.AllocateMemory( 8 );
			AllocateCallBack( _m_Dispatcher );
			// The sender cell holds the wrapper that owns aHandle's native object; when no object
			// is found, ?. stores a null reference instead of throwing.
			Module1.AllocateObjectRef( (ObjectRef*)( _m_Dispatcher + 4 ), Vcl.Native.NativeObject.FromHandle( aHandle )?.Owner );
			// The native side gets the block only after both cells are filled; a zero handle
			// leaves the block built but unbound.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, Code, (int)_m_Dispatcher );
		}

		/// <summary>
		/// With handlers left, the native event is bound to the remaining chain; with none, it is
		/// cleared.
		/// </summary>
		protected void RemoveReff( int aHandle, string aEventName, Delegate aDelegate )
		{
			// aDelegate is the chain after removal. Null means the last handler is gone, so the
			// binding is cleared; otherwise a fresh block is built for the rest, e.g. removing B
			// from A+B rebinds to A alone.
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				AddReff( aHandle, aEventName, aDelegate );
		}

		protected void CheckReff( int aHandle, string aEventName, Delegate aDelegate )
		{
			// A non-null chain is torn down and rebound to aHandle from scratch; a null one
			// changes nothing.
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}

		public void ClearReff( int aHandle, string aEventName )
		{
			// The native event is cleared before the block is released, so the native object no
			// longer holds the address when it is deleted.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );

			ReleaseDispatcher();
		}

		void ReleaseDispatcher()
		{
			if( _m_Dispatcher != null )
				DeleteCallBack( _m_Dispatcher );

			// Nulling the field makes a second release, such as Dispose after ClearReff, do
			// nothing.
			_m_Dispatcher = null;
		}

		/// <summary>
		/// Releases the block but, unlike ClearReff, leaves the native event property as it is.
		/// </summary>
		public void Dispose()
		{
			ReleaseDispatcher();
			GC.SuppressFinalize( this );
		}
	}
}

namespace Ixvotix.AudioLab.Native.SLGenericFilter
{
	/// <summary>
	/// Eight bytes: the handler cell at offset 0 and the sender cell at offset 4.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, Size = 8 )]
	public struct _CALLBACK_StopEvent_ { }

	[StructLayout( LayoutKind.Sequential, Size = 8 )]
	public struct _CALLBACK_StartEvent_ { }

	[StructLayout( LayoutKind.Sequential, Size = 8 )]
	public struct _CALLBACK_ProcessDataEvent_ { }

	/// <summary>
	/// One static code is shared by all instances of this subclass; the block address passed with
	/// it tells the invoker which instance's handles to use.
	/// </summary>
	public unsafe class _StopEvent_ : _CallbackEventBase_
	{
		/// <summary>
		/// The lambda receives the block address p and the native sender, and casts p back to the
		/// block type for the invoker.
		/// </summary>
		static readonly int s_Code = Vcl.Native.NativeObject.Code( new Action<int, int>( ( p, Sender ) => Module1.InvokeStopEvent( (_CALLBACK_StopEvent_*)p, Sender ) ) );

		protected override int Code => s_Code;
		protected override void AllocateCallBack( byte* block ) { Module1.AllocateEventHandlerRef( (EventHandlerRef*)block, (EventHandler)mCallBack ); }
		protected override void DeleteCallBack( byte* block ) { Module1.DeleteStopEventCallback( (_CALLBACK_StopEvent_*)block, 1 ); }

		/// <summary>
		/// These typed overloads accept only an EventHandler, which keeps the cast in
		/// AllocateCallBack valid; the base methods stay protected.
		/// </summary>
		public void AddReff( int aHandle, string aEventName, EventHandler aDelegate ) { base.AddReff( aHandle, aEventName, aDelegate ); }
		public void RemoveReff( int aHandle, string aEventName, EventHandler aDelegate ) { base.RemoveReff( aHandle, aEventName, aDelegate ); }
		public void CheckReff( int aHandle, string aEventName, EventHandler aDelegate ) { base.CheckReff( aHandle, aEventName, aDelegate ); }
	}

	public unsafe class _StartEvent_ : _CallbackEventBase_
	{
		static readonly int s_Code = Vcl.Native.NativeObject.Code( new Action<int, int, float>( ( p, Sender, SampleRate ) => Module1.InvokeStartEvent( (_CALLBACK_StartEvent_*)p, Sender, SampleRate ) ) );

		protected override int Code => s_Code;
		protected override void AllocateCallBack( byte* block ) { Module1.AllocateAudioStartEventRef( (AudioStartEventRef*)block, (AudioStartEvent)mCallBack ); }
		protected override void DeleteCallBack( byte* block ) { Module1.DeleteStartEventCallback( (_CALLBACK_StartEvent_*)block, 1 ); }

		public void AddReff( int aHandle, string aEventName, AudioStartEvent aDelegate ) { base.AddReff( aHandle, aEventName, aDelegate ); }
		public void RemoveReff( int aHandle, string aEventName, AudioStartEvent aDelegate ) { base.RemoveReff( aHandle, aEventName, aDelegate ); }
		public void CheckReff( int aHandle, string aEventName, AudioStartEvent aDelegate ) { base.CheckReff( aHandle, aEventName, aDelegate ); }
	}

	public unsafe class _ProcessDataEvent_ : _CallbackEventBase_
	{
		/// <summary>
		/// The buffer arguments arrive as addresses and are cast to buffer proxies; SendOutputData
		/// is passed on as an int pointer.
		/// </summary>
		static readonly int s_Code = Vcl.Native.NativeObject.Code( new Action<int, int, IntPtr, IntPtr, IntPtr>( ( p, Sender, BufferIn, BufferOut, SendOutputData ) =>
			Module1.InvokeProcessDataEvent( (_CALLBACK_ProcessDataEvent_*)p, Sender, (TSLUniVCBufferProxy*)BufferIn, (TSLUniVCBufferProxy*)BufferOut, (int*)SendOutputData ) ) );

		protected override int Code => s_Code;
		protected override void AllocateCallBack( byte* block ) { Module1.AllocateAudioProcessDataEventRef( (AudioProcessDataEventRef*)block, (AudioProcessDataEvent)mCallBack ); }
		protected override void DeleteCallBack( byte* block ) { Module1.DeleteProcessDataEventCallback( (_CALLBACK_ProcessDataEvent_*)block, 1 ); }

		public void AddReff( int aHandle, string aEventName, AudioProcessDataEvent aDelegate ) { base.AddReff( aHandle, aEventName, aDelegate ); }
		public void RemoveReff( int aHandle, string aEventName, AudioProcessDataEvent aDelegate ) { base.RemoveReff( aHandle, aEventName, aDelegate ); }
		public void CheckReff( int aHandle, string aEventName, AudioProcessDataEvent aDelegate ) { base.CheckReff( aHandle, aEventName, aDelegate ); }
	}
}

namespace Ixvotix.AudioLab.Native.ALGenericGen
{
	[StructLayout( LayoutKind.Sequential, Size = 8 )]
	public struct _CALLBACK_GenerateEvent_ { }

	public unsafe class _GenerateEvent_ : _CallbackEventBase_
	{
		/// <summary>
		/// BufferOut, Populated and Finished arrive as addresses and are passed on as a buffer
		/// proxy and two int pointers.
		/// </summary>
		static readonly int s_Code = Vcl.Native.NativeObject.Code( new Action<int, int, IntPtr, IntPtr, IntPtr>( ( p, Sender, BufferOut, Populated, Finished ) =>
			Module1.InvokeGenerateEvent( (_CALLBACK_GenerateEvent_*)p, Sender, (TSLUniVCBufferProxy*)BufferOut, (int*)Populated, (int*)Finished ) ) );

		protected override int Code => s_Code;
		protected override void AllocateCallBack( byte* block ) { Module1.AllocateAudioGenerateEventRef( (AudioGenerateEventRef*)block, (AudioGenerateEvent)mCallBack ); }
		protected override void DeleteCallBack( byte* block ) { Module1.DeleteGenerateEventCallback( (_CALLBACK_GenerateEvent_*)block, 1 ); }

		public void AddReff( int aHandle, string aEventName, AudioGenerateEvent aDelegate ) { base.AddReff( aHandle, aEventName, aDelegate ); }
		public void RemoveReff( int aHandle, string aEventName, AudioGenerateEvent aDelegate ) { base.RemoveReff( aHandle, aEventName, aDelegate ); }
		public void CheckReff( int aHandle, string aEventName, AudioGenerateEvent aDelegate ) { base.CheckReff( aHandle, aEventName, aDelegate ); }
	}
}
