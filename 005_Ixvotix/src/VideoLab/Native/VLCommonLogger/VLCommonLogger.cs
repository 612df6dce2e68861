/*
 * Supplies handle helpers for a logger progress slot, a disposable base for native progress
 * callback dispatchers, and 64-bit frame and time reads from a native logger instance. The base
 * class owns a native dispatcher pointer. ClearReff detaches the named event from a VCL object
 * before deleting that dispatcher, while Dispose deletes it without detaching. Both set the
 * pointer to null afterwards, so a second call finds nothing to delete.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Same layout and handle rules as DisplayEventSlot: 32-bit cell, a copy allocates a new handle, and a
/// free zeroes the cell.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=4)]
internal struct LoggerProgressSlot
{
	// Methods
	public static unsafe void CopyHandle( LoggerProgressSlot* Param0, LoggerProgressSlot* Param1 )
	{
		IntPtr target;
		IntPtr ptr = new IntPtr( *(int*) Param1 );
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle) ptr;
		target = (IntPtr) System.Runtime.InteropServices.GCHandle.Alloc( handle.Target );
		*(int*) Param0 = (int) target.ToPointer();
	}

	public static unsafe void FreeHandle( LoggerProgressSlot* Param0 )
	{
		IntPtr ptr = new IntPtr( *(int*) Param0 );
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle ) ptr;
		handle.Free();
		*(int*) Param0 = 0;
	}
}

namespace Ixvotix.VideoLab.Native.VLCommonLogger
{
/// <summary>
/// Subclasses supply Delegate(int, long); the base keeps the native dispatcher pointer and the
/// owner object given at construction.
/// </summary>
public abstract unsafe class _LoggerProgressEventBase_ : System.IDisposable
{
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern void VL_LoggerProgressEvent_Destroy( _CALLBACK_LoggerProgressEvent_* Dispatcher );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern void VL_LoggerProgressEvent_Delete( _CALLBACK_LoggerProgressEvent_* Dispatcher );

	protected _CALLBACK_LoggerProgressEvent_* _m_Dispatcher;
	protected object mOwner;

	public _LoggerProgressEventBase_( object aOwner )
	{
		mOwner = aOwner;
	}

	public abstract void Delegate(int P1, long P2);

	/// <summary>
	/// Runs Destroy before Delete on the native dispatcher and skips both when the pointer is null.
	/// It does not clear the field itself, so both callers set it to null right after calling it.
	/// </summary>
	private void DeleteDispatcher()
	{
		_CALLBACK_LoggerProgressEvent_* dispatcher = _m_Dispatcher;
		if ( dispatcher != null )
		{
			VL_LoggerProgressEvent_Destroy( dispatcher );
			VL_LoggerProgressEvent_Delete( dispatcher );
		}
	}

	public void ClearReff( int aHandle, string aEventName )
	{
		// A zero handle skips the detach, but the dispatcher is still deleted. Otherwise the named
		// method property is set to zero code and zero data before the deletion.
		if( aHandle != 0 )
			Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );

		DeleteDispatcher();

		_m_Dispatcher = null;
	}

	protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
	{
		// With disposing false, nothing is released.
		if( disposing )
		{
			DeleteDispatcher();
			_m_Dispatcher = null;
		}
	}

	public void Dispose()
	{
		this.Dispose( true );
		GC.SuppressFinalize( this );
	}
}
}

namespace Ixvotix.VideoLab.Native
{
public class TVLBaseCommonLogger
{
	/// <summary>
	/// Both getters return 64-bit values straight from the native instance, with no conversion
	/// here.
	/// </summary>
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern long VL_TVLBaseCommonLogger_Get_CurrentFrame( int /* TVLBaseCommonLoggerPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern long VL_TVLBaseCommonLogger_Get_CurrentTime( int /* TVLBaseCommonLoggerPtr* */ Instance );

	// Get / Set Properties Start
	public static long Get_CurrentFrame( int Instance )
	{
		return VL_TVLBaseCommonLogger_Get_CurrentFrame( Instance );
	}
	
	public static long Get_CurrentTime( int Instance )
	{
		return VL_TVLBaseCommonLogger_Get_CurrentTime( Instance );
	}
	// Get / Set Properties End
}

public class TVLCommonLogger
{
}
}
