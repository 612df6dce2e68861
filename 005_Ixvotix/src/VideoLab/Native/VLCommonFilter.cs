/*
 * Provides handle helpers for a 4-byte event slot and static pass-throughs to generator exports in
 * VideoLabBasicW.dll. DisplayEventSlot keeps a GCHandle as a raw 32-bit value in the slot.
 * TVLCommonGen forwards an integer instance handle unchanged to the native Start, Pump and Stop
 * exports. The remaining classes declare no members.
 */
using System;
using System.Runtime.InteropServices;

[ StructLayout( LayoutKind.Sequential, Size = 4 ) ]
internal struct DisplayEventSlot
{
	// Methods
	public static unsafe void CopyHandle( DisplayEventSlot* Param0, DisplayEventSlot* Param1 )
	{
		IntPtr target;
		IntPtr ptr = new IntPtr( *(int*) Param1 );
		GCHandle handle = (GCHandle) ptr;
		// Allocates a second handle to the same target instead of copying the raw value, so source
		// and copy each own a handle and each must be freed once through FreeHandle.
		target = (IntPtr) GCHandle.Alloc( handle.Target );
		*(int*) Param0 = (int) target.ToPointer();
	}

	public static unsafe void FreeHandle( DisplayEventSlot* Param0 )
	{
		IntPtr ptr = new IntPtr( *(int*) Param0 );
		GCHandle handle = ( GCHandle ) ptr;
		// Releases the handle first; the cell is then zeroed so the slot no longer holds the freed
		// handle value.
		handle.Free();
		*(int*) Param0 = 0;
	}
}

namespace Ixvotix.VideoLab.Native
{
public class TVLCommonFilter
{
}

public class TVLGenericFilter
{
	/// <summary>
	/// Forwards to Module1.LoadVCLLibrary and returns nothing.
	/// </summary>
	public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }
}

public class TVLCommonROIFilter
{
}

public class TVLCommonROISizeFilter
{
}

public class TVLCommonROIMatrixFilter
{
}

public class TVLCommonROIMatrixFilterIntermidiate
{
}

public class TVLCommonGen
{
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern void VL_TVLCommonGen_Pump( int /* TVLCommonGenPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern void VL_TVLCommonGen_Start( int /* TVLCommonGenPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern void VL_TVLCommonGen_Stop( int /* TVLCommonGenPtr* */ Instance );

	// Methods
	public static void Pump( int Instance )
	{
		VL_TVLCommonGen_Pump( Instance );
	}
	
	public static void Start( int Instance )
	{
		VL_TVLCommonGen_Start( Instance );
	}
	
	public static void Stop( int Instance )
	{
		VL_TVLCommonGen_Stop( Instance );
	}
}

}
