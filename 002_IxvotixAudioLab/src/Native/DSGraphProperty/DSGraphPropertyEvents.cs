/*
 * Binds a DirectShow graph's error, warning and notification events to managed handlers. Each
 * 4-byte block holds a GC handle of the receiver object itself, not of a delegate, and the sender
 * comes from mOwner, which is set at construction. A native call goes through the base class's
 * static code to a Module1 invoker. The invoker finds the receiver by its block and calls its
 * Delegate override, which reads mCallBack at call time. Changing handlers therefore needs no new
 * block: RemoveReff swaps mCallBack unless the chain is empty, and only AddReff, directly or
 * through CheckReff, builds a block.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab.Native.DSGraphProperty
{
	// Native callback blocks of the graph's events: a GC handle of the dispatcher at offset 0.
	[StructLayout( LayoutKind.Sequential, Size = 4 )]
	public struct _CALLBACK_DSErrorEvent_ { }

	[StructLayout( LayoutKind.Sequential, Size = 4 )]
	public struct _CALLBACK_DSWarningEvent_ { }

	[StructLayout( LayoutKind.Sequential, Size = 4 )]
	public struct _CALLBACK_EventHandler_ { }

	/// <summary>
	/// Base for receivers of the graph's error reports; owns the native callback held in
	/// _m_Dispatcher.
	/// </summary>
	public unsafe abstract class _DSErrorEventBase_ : IDisposable
	{
		/// <summary>
		/// P2 is the address of a native ANSI message and P4 that of an int flag;
		/// Module1.InvokeDSErrorEvent turns them into a string and a bool, and writes the flag back
		/// after the handler runs.
		/// </summary>
		static readonly int s_Code = Vcl.Native.NativeObject.Code( new Action<int, int, IntPtr, int, IntPtr>( ( p, P1, P2, P3, P4 ) =>
			Module1.InvokeDSErrorEvent( (_CALLBACK_DSErrorEvent_*)p, P1, (sbyte*)P2, P3, (int*)P4 ) ) );

		/// <summary>
		/// Passed as sender to every handler; it stays the same for the life of the receiver.
		/// </summary>
		protected object mOwner;
		protected _CALLBACK_DSErrorEvent_* _m_Dispatcher;

		public _DSErrorEventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		/// <summary>
		/// Called by the invoker with the native arguments; P4 carries Handled both in and out.
		/// </summary>
		public abstract void Delegate( int P1, string P2, int P3, ref bool P4 );

		protected void AddReffInt( int aHandle, string aEventName )
		{
			ReleaseDispatcher();
			// Four bytes: only the receiver's handle cell, with no sender cell.
			_m_Dispatcher = (_CALLBACK_DSErrorEvent_*)Module1.AllocateMemory( 4 );
			// The handle refers to this receiver, so the block stays valid while mCallBack is
			// reassigned.
			Module1.AllocateDSErrorEventRef( (DSErrorEventRef*)_m_Dispatcher, this );
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, s_Code, (int)_m_Dispatcher );
		}

		void ReleaseDispatcher()
		{
			if( _m_Dispatcher != null )
				Module1.DeleteDSErrorEventCallback( _m_Dispatcher, 1 );

			// Nulling after the delete makes Dispose after ClearReff a no-op.
			_m_Dispatcher = null;
		}

		public void ClearReff( int aHandle, string aEventName )
		{
			// Unbinding first means the native object drops the block's address before the block
			// is deleted.
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );

			ReleaseDispatcher();
		}

		public void Dispose()
		{
			ReleaseDispatcher();
			GC.SuppressFinalize( this );
		}
	}

	/// <summary>
	/// Base for receivers of the graph's warnings.
	/// </summary>
	public unsafe abstract class _DSWarningEventBase_ : IDisposable
	{
		/// <summary>
		/// Warnings have no out flag: only the message address P2 and the code P3 are passed.
		/// </summary>
		static readonly int s_Code = Vcl.Native.NativeObject.Code( new Action<int, int, IntPtr, int>( ( p, P1, P2, P3 ) =>
			Module1.InvokeDSWarningEvent( (_CALLBACK_DSWarningEvent_*)p, P1, (sbyte*)P2, P3 ) ) );

		protected object mOwner;
		protected _CALLBACK_DSWarningEvent_* _m_Dispatcher;

		public _DSWarningEventBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		public abstract void Delegate( int P1, string P2, int P3 );

		protected void AddReffInt( int aHandle, string aEventName )
		{
			ReleaseDispatcher();
			_m_Dispatcher = (_CALLBACK_DSWarningEvent_*)Module1.AllocateMemory( 4 );
			Module1.AllocateDSWarningEventRef( (DSWarningEventRef*)_m_Dispatcher, this );
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, s_Code, (int)_m_Dispatcher );
		}

		void ReleaseDispatcher()
		{
			if( _m_Dispatcher != null )
				Module1.DeleteDSWarningEventCallback( _m_Dispatcher, 1 );

			_m_Dispatcher = null;
		}

		public void ClearReff( int aHandle, string aEventName )
		{
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );

			ReleaseDispatcher();
		}

		public void Dispose()
		{
			ReleaseDispatcher();
			GC.SuppressFinalize( this );
		}
	}

	/// <summary>
	/// Base for receivers of the graph's plain notifications (built, device lost, aborted,
	/// starvation).
	/// </summary>
	public unsafe abstract class _EventHandlerBase_ : IDisposable
	{
		static readonly int s_Code = Vcl.Native.NativeObject.Code( new Action<int, int>( ( p, P1 ) =>
			Module1.InvokeDSEventHandler( (_CALLBACK_EventHandler_*)p, P1 ) ) );

		protected object mOwner;
		protected _CALLBACK_EventHandler_* _m_Dispatcher;

		public _EventHandlerBase_( object aOwner )
		{
			mOwner = aOwner;
		}

		public abstract void Delegate( int P1 );

		protected void AddReffInt( int aHandle, string aEventName )
		{
			ReleaseDispatcher();
			_m_Dispatcher = (_CALLBACK_EventHandler_*)Module1.AllocateMemory( 4 );
			Module1.AllocateDSEventHandlerRef( (DSEventHandlerRef*)_m_Dispatcher, this );
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, s_Code, (int)_m_Dispatcher );
		}

		void ReleaseDispatcher()
		{
			if( _m_Dispatcher != null )
				Module1.DeleteDSEventHandlerCallback( _m_Dispatcher, 1 );

			_m_Dispatcher = null;
		}

		public void ClearReff( int aHandle, string aEventName )
		{
			if( aHandle != 0 )
				Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );

			ReleaseDispatcher();
		}

		public void Dispose()
		{
			ReleaseDispatcher();
			GC.SuppressFinalize( this );
		}
	}

	public class _DSErrorEvent_ : _DSErrorEventBase_
	{
		/// <summary>
		/// Read on each native call, so reassigning it redirects the bound event without touching
		/// the block.
		/// </summary>
		protected AudioLab.DSErrorEvent mCallBack;

		public _DSErrorEvent_( object aOwner ) : base( aOwner ) { }

		public override void Delegate( int P1, string P2, int P3, ref bool P4 )
		{
			// P1 is not forwarded; the args carry P2 as message, P3 as code and P4 as the starting
			// Handled. Example: native passes 0, a handler sets Handled, P4 comes back true, and
			// the invoker writes 1.
			AudioLab.DSErrorEventArgs LArgs = new AudioLab.DSErrorEventArgs( P2, P3, P4 );
			mCallBack( mOwner, LArgs );
			P4 = LArgs.Handled;
		}

		public void AddReff( int aHandle, string aEventName, AudioLab.DSErrorEvent aDelegate )
		{
			// Set before binding, so a native call that arrives right after AddReffInt finds a
			// handler.
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		public void RemoveReff( int aHandle, string aEventName, AudioLab.DSErrorEvent aDelegate )
		{
			// A null chain clears the binding; otherwise only the field changes, since the block
			// points at this receiver and not at a delegate.
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				mCallBack = aDelegate;
		}

		public void CheckReff( int aHandle, string aEventName, AudioLab.DSErrorEvent aDelegate )
		{
			// A non-null chain is rebound to aHandle from scratch; a null one changes nothing.
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}

	public class _DSWarningEvent_ : _DSWarningEventBase_
	{
		protected AudioLab.DSWarningEvent mCallBack;

		public _DSWarningEvent_( object aOwner ) : base( aOwner ) { }

		public override void Delegate( int P1, string P2, int P3 )
		{
			// A new args object is made for each call and sent with mOwner as sender.
			mCallBack( mOwner, new AudioLab.DSWarningEventArgs( P2, P3 ) );
		}

		public void AddReff( int aHandle, string aEventName, AudioLab.DSWarningEvent aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		public void RemoveReff( int aHandle, string aEventName, AudioLab.DSWarningEvent aDelegate )
		{
			if( aDelegate == null )
				ClearReff( aHandle, aEventName );
			else
				mCallBack = aDelegate;
		}

		public void CheckReff( int aHandle, string aEventName, AudioLab.DSWarningEvent aDelegate )
		{
			if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
			{
				ClearReff( aHandle, aEventName );
				AddReff( aHandle, aEventName, aDelegate );
			}
		}
	}

	public class _EventHandler_ : _EventHandlerBase_
	{
		protected EventHandler mCallBack;

		public _EventHandler_( object aOwner ) : base( aOwner ) { }

		/// <summary>
		/// P1 is dropped; handlers get mOwner and EventArgs.Empty.
		/// </summary>
		public override void Delegate( int P1 )
		{
			mCallBack( mOwner, EventArgs.Empty );
		}

		public void AddReff( int aHandle, string aEventName, EventHandler aDelegate )
		{
			mCallBack = aDelegate;
			AddReffInt( aHandle, aEventName );
		}

		public void RemoveReff( int aHandle, string aEventName, EventHandler aDelegate )
		{
			// As with the error receiver, a remaining chain only replaces mCallBack, because the
			// existing block already points at this object.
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
