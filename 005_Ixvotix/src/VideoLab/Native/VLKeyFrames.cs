/*
 * Wraps native compression, DirectShow digital video and Wiener noise level objects in
 * VideoLabBasicW.dll as static methods. Each takes an integer instance handle and forwards it
 * unchanged. Only the name read does extra work: the native side returns a string handle, which is
 * copied into a managed string and then destroyed. Transport commands and support checks return
 * one-byte native booleans, and the mode travels as a 32-bit enum ordinal. No method here keeps
 * state between calls.
 */
using System.Runtime.InteropServices;

namespace Ixvotix.VideoLab.Native
{
public class TVLKeyFrames
{
}

public class TVLVideoCompressionItem
{
	/// <summary>
	/// Returns the four-character code packed into 32 bits, exactly as the native side reports it,
	/// with no conversion here.
	/// </summary>
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern uint VL_TVLVideoCompressionItem_GetFOURCC( int /* TVLVideoCompressionItemPtr* */ Instance );

	/// <summary>
	/// Returns a native string handle rather than text, with zero meaning no string; GetName is
	/// responsible for destroying it.
	/// </summary>
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern int VL_TVLVideoCompressionItem_GetName( int /* TVLVideoCompressionItemPtr* */ Instance );

	/// <summary>
	/// Yields a pointer to the string's null-terminated ANSI bytes, usable only until
	/// VCL_DestroyAnsiString runs on the same handle.
	/// </summary>
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern unsafe sbyte* VCL_GetCString( int AString );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern void VCL_DestroyAnsiString( int AString );

	// Get / Set Properties Start
	public static uint GetFOURCC( int Instance )
	{
		return VL_TVLVideoCompressionItem_GetFOURCC( Instance );
	}
	
	/// <summary>
	/// Copies the bytes into a managed string first and destroys the native string second; the
	/// reverse order would read freed memory. The sbyte* string constructor stops at the first zero
	/// byte and decodes with the system ANSI code page. A zero handle returns an empty string,
	/// which looks the same to callers as a native name of length zero.
	/// </summary>
	public static unsafe string GetName( int Instance )
	{
		int Param = VL_TVLVideoCompressionItem_GetName( Instance );
		
		if( Param != 0 )
		{
			string s = new string(VCL_GetCString( Param ));
			VCL_DestroyAnsiString( Param);
			
			return s;
		}
		
		return "";
	}
	// Get / Set Properties End
}

/// <summary>
/// Fills a native string list passed as an integer handle; AInfo chooses code, description or both
/// and is sent as its ordinal.
/// </summary>
public class TVLVideoCompressionItems
{
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern void VL_TVLVideoCompressionItems_GetAvailableCompressions( int /* TVLVideoCompressionItemsPtr* */ Instance, int /* TStrings* */ AList, int AInfo );

	// Methods
	public static void GetAvailableCompressions( int Instance, int AList, Ixvotix.VideoLab.CompressionInfo AInfo )
	{
		VL_TVLVideoCompressionItems_GetAvailableCompressions( Instance, AList, (int) AInfo );
	}
}

public class TVLVideoCompression
{
}

public class TVLDSCommonLogger
{
}

public class TVLDSVideoCompressionItem
{
}

public class TVLDSVideoCompressionItems
{
}

public class TVLDSVideoCompression
{
	/// <summary>
	/// U1 reads the native result as a single byte, where any nonzero value is true; default bool
	/// marshaling would instead read a four-byte Win32 BOOL.
	/// </summary>
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSVideoCompression_GetCompressorList( int /* TVLDSVideoCompressionPtr* */ Instance, int /* TStrings* */ ACompressorList );

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool GetCompressorList( int Instance, int ACompressorList )
	{
		return VL_TVLDSVideoCompression_GetCompressorList( Instance, ACompressorList );
	}
}

/// <summary>
/// Every transport command below returns the native success flag unchanged and throws nothing when
/// it is false.
/// </summary>
public class TVLDSDigitalVideo
{
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_Play( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_Stop( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_Pause( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_Resume( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_FastForward( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_Rewind( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_StepForward( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_StepBackward( int /* TVLDSDigitalVideoPtr* */ Instance );

	/// <summary>
	/// The recording commands follow the same pattern as playback: one export per action, a
	/// one-byte success flag, and no state kept in the wrapper.
	/// </summary>
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_StartRecord( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_PauseRecord( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_RecordFrame( int /* TVLDSDigitalVideoPtr* */ Instance );

	/// <summary>
	/// Hours, minutes, seconds and frame come from four separate native calls; nothing here reads
	/// them together in a single call.
	/// </summary>
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern uint VL_TVLDSDigitalVideo_GetHours( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern uint VL_TVLDSDigitalVideo_GetMinutes( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern uint VL_TVLDSDigitalVideo_GetSeconds( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern uint VL_TVLDSDigitalVideo_GetFrame( int /* TVLDSDigitalVideoPtr* */ Instance );

	/// <summary>
	/// The managed wrapper keeps this export's spelling, so callers use GetTimestampSuported and
	/// GetSuported as written.
	/// </summary>
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_GetTimestampSuported( int /* TVLDSDigitalVideoPtr* */ Instance );

	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.U1)]
	private static extern bool VL_TVLDSDigitalVideo_GetSuported( int /* TVLDSDigitalVideoPtr* */ Instance );

	/// <summary>
	/// The mode comes back as a 32-bit ordinal mapped directly onto DSDigitalVideoMode. A native
	/// value outside 0..10 would still produce an enum value, one with no named member.
	/// </summary>
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	[return: MarshalAs(UnmanagedType.I4)]
	private static extern Ixvotix.VideoLab.DSDigitalVideoMode VL_TVLDSDigitalVideo_GetMode( int /* TVLDSDigitalVideoPtr* */ Instance );

	/// <summary>
	/// The mode is sent as the same 32-bit ordinal; Record, for example, goes across as 8.
	/// </summary>
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern void VL_TVLDSDigitalVideo_SetMode( int /* TVLDSDigitalVideoPtr* */ Instance, [MarshalAs(UnmanagedType.I4)] Ixvotix.VideoLab.DSDigitalVideoMode AValue );

	// Methods
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool Play( int Instance )
	{
		// Because the import sets SetLastError, calling Marshal.GetLastWin32Error right after a
		// false result returns the error code the native call left.
		return VL_TVLDSDigitalVideo_Play( Instance );
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool Stop( int Instance )
	{
		return VL_TVLDSDigitalVideo_Stop( Instance );
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool Pause( int Instance )
	{
		return VL_TVLDSDigitalVideo_Pause( Instance );
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool Resume( int Instance )
	{
		return VL_TVLDSDigitalVideo_Resume( Instance );
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool FastForward( int Instance )
	{
		return VL_TVLDSDigitalVideo_FastForward( Instance );
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool Rewind( int Instance )
	{
		return VL_TVLDSDigitalVideo_Rewind( Instance );
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool StepForward( int Instance )
	{
		return VL_TVLDSDigitalVideo_StepForward( Instance );
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool StepBackward( int Instance )
	{
		return VL_TVLDSDigitalVideo_StepBackward( Instance );
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool StartRecord( int Instance )
	{
		return VL_TVLDSDigitalVideo_StartRecord( Instance );
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool PauseRecord( int Instance )
	{
		return VL_TVLDSDigitalVideo_PauseRecord( Instance );
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool RecordFrame( int Instance )
	{
		return VL_TVLDSDigitalVideo_RecordFrame( Instance );
	}

	// Get / Set Properties Start
	public static uint GetHours( int Instance )
	{
		// Each timestamp getter returns the raw native unsigned value, with no range check and no
		// combining into a single time value.
		return VL_TVLDSDigitalVideo_GetHours( Instance );
	}
	
	public static uint GetMinutes( int Instance )
	{
		return VL_TVLDSDigitalVideo_GetMinutes( Instance );
	}
	
	public static uint GetSeconds( int Instance )
	{
		return VL_TVLDSDigitalVideo_GetSeconds( Instance );
	}
	
	public static uint GetFrame( int Instance )
	{
		return VL_TVLDSDigitalVideo_GetFrame( Instance );
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool GetTimestampSuported( int Instance )
	{
		return VL_TVLDSDigitalVideo_GetTimestampSuported( Instance );
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool GetSuported( int Instance )
	{
		return VL_TVLDSDigitalVideo_GetSuported( Instance );
	}
	
	public static Ixvotix.VideoLab.DSDigitalVideoMode GetMode( int Instance )
	{
		return VL_TVLDSDigitalVideo_GetMode( Instance );
	}
	
	public static void SetMode( int Instance, Ixvotix.VideoLab.DSDigitalVideoMode AValue )
	{
		VL_TVLDSDigitalVideo_SetMode( Instance, AValue );
	}
	// Get / Set Properties End
}

/// <summary>
/// TVLPoint through TVLOptionalVideoSize declare no members, so this file exposes no native calls
/// through them.
/// </summary>
public class TVLPoint
{
}

public class TVLSize
{
}

public class TVLIntegerSize
{
}

public class TVLMaskSize
{
}

public class TVLOffset
{
}

public class TVLRectRegion
{
}

public class TVLOptionalRectRegion
{
}

public class TVLSinkFilter
{
}

public class TVLVideoSize
{
}

public class TVLOptionalVideoSize
{
}

/// <summary>
/// Each color channel has its own get and set export sharing the instance handle as first argument.
/// Values pass through as 32-bit floats with no range check here, so setting all three channels
/// takes three native calls.
/// </summary>
public class TVLWienerNoiseLevels
{
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern float VL_TVLWienerNoiseLevels_GetBlue( int /* TVLWienerNoiseLevelsPtr* */ Instance );
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern void VL_TVLWienerNoiseLevels_SetBlue( int /* TVLWienerNoiseLevelsPtr* */ Instance, float Value );
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern float VL_TVLWienerNoiseLevels_GetGreen( int /* TVLWienerNoiseLevelsPtr* */ Instance );
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern void VL_TVLWienerNoiseLevels_SetGreen( int /* TVLWienerNoiseLevelsPtr* */ Instance, float Value );
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern float VL_TVLWienerNoiseLevels_GetRed( int /* TVLWienerNoiseLevelsPtr* */ Instance );
	[DllImport( "VideoLabBasicW.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern void VL_TVLWienerNoiseLevels_SetRed( int /* TVLWienerNoiseLevelsPtr* */ Instance, float Value );

	// Get / Set Properties Start
	public static float GetBlue( int Instance )
	{
		return VL_TVLWienerNoiseLevels_GetBlue( Instance );
	}
	
	public static void SetBlue( int Instance, float Value )
	{
		VL_TVLWienerNoiseLevels_SetBlue( Instance, Value );
	}
	
	public static float GetGreen( int Instance )
	{
		return VL_TVLWienerNoiseLevels_GetGreen( Instance );
	}
	
	public static void SetGreen( int Instance, float Value )
	{
		VL_TVLWienerNoiseLevels_SetGreen( Instance, Value );
	}
	
	public static float GetRed( int Instance )
	{
		return VL_TVLWienerNoiseLevels_GetRed( Instance );
	}
	
	public static void SetRed( int Instance, float Value )
	{
		// Sends only the red value; this call passes no blue or green value.
		VL_TVLWienerNoiseLevels_SetRed( Instance, Value );
	}
	// Get / Set Properties End
}
}
