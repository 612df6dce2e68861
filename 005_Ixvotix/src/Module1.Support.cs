/*
 * Supplies the VideoLab Module1 members that its glue calls: a once-only library loader, getter
 * codes for four flag-set properties, and teardowns of the native callback blocks. It also holds
 * the start-up state, the native start-up and exit routines, and four-byte cell types. Each
 * teardown reads a block the way that block is laid out. Filter and generator blocks hold a
 * handler cell at offset 0 and a sender cell at offset 4, and both are freed. The AVI player,
 * capture, video player, display and logger blocks hold one cell each.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Native = Ixvotix.VideoLab.Native;

/// <summary>
/// The members of Module1 that its glue calls and that Module1.cs does not hold.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// Set only after VCL_LoadLibrary returns, so a load that throws leaves it false and the next
	/// call tries again.
	/// </summary>
	static bool s_LibraryLoaded;

	/// <summary>Loads the engine library of VideoLab's native classes, once.</summary>
	internal unsafe static void LoadVCLLibrary()
	{
		if( s_LibraryLoaded )
			return;

		// The ANSI copy sits in unmanaged memory only for the length of the call and is freed
		// right after it.
		IntPtr name = Marshal.StringToHGlobalAnsi( "VideoLabBasicW.dll" );
		VCL_LoadLibrary( (sbyte*)name );
		Marshal.FreeHGlobal( name );
		s_LibraryLoaded = true;
	}

	// Getter codes of the native flag-set properties that the glue reads.
	internal static readonly int VLDSCapture_AvailableAudioDialogsAccessor = Vcl.Native.NativeObject.Code( new Func<int, int>( h => Vcl.Native.Access.VCL_GetIntegerProperty( h, "AvailableAudioDialogs" ) ) );
	/// <summary>
	/// Like the line above, each field registers a lambda that reads one integer property by name;
	/// as static readonly fields, each is registered once when Module1's static fields are
	/// initialised.
	/// </summary>
	internal static readonly int VLDSCapture_AvailableVideoDialogsAccessor = Vcl.Native.NativeObject.Code( new Func<int, int>( h => Vcl.Native.Access.VCL_GetIntegerProperty( h, "AvailableVideoDialogs" ) ) );
	internal static readonly int VLDSAdjustmentProperty_ModesAccessor = Vcl.Native.NativeObject.Code( new Func<int, int>( h => Vcl.Native.Access.VCL_GetIntegerProperty( h, "Modes" ) ) );
	internal static readonly int VLDSTVTuner_AvailableFormatsAccessor = Vcl.Native.NativeObject.Code( new Func<int, int>( h => Vcl.Native.Access.VCL_GetIntegerProperty( h, "AvailableFormats" ) ) );

	// Teardowns of the callback blocks: each frees the GC handles that the block holds.
	internal static unsafe void FreeStopEventCallback( Native.SLGenericFilter._CALLBACK_StopEvent_* p ) { FreeEventHandlerSlot( (GcHandleBox*)p ); FreeObjectSlot( (GcHandleCell*)( (byte*)p + 4 ) ); }
	/// <summary>
	/// Casting to byte* makes +4 a byte offset to the second cell; added to the block pointer
	/// itself, it would step over four whole blocks.
	/// </summary>
	internal static unsafe void FreeStartEventCallback( Native.SLGenericFilter._CALLBACK_StartEvent_* p ) { FreeVideoStartEventSlot( (VideoStartEventSlot*)p ); FreeObjectSlot( (GcHandleCell*)( (byte*)p + 4 ) ); }
	internal static unsafe void FreeProcessDataEventCallback( Native.SLGenericFilter._CALLBACK_ProcessDataEvent_* p ) { FreeVideoProcessDataEventSlot( (VideoProcessDataEventSlot*)p ); FreeObjectSlot( (GcHandleCell*)( (byte*)p + 4 ) ); }
	internal static unsafe void FreeGenerateEventCallback( Native.VLGenericGen._CALLBACK_GenerateEvent_* p ) { FreeVideoGenerateEventSlot( (VideoGenerateEventSlot*)p ); FreeObjectSlot( (GcHandleCell*)( (byte*)p + 4 ) ); }
	/// <summary>
	/// From here on each block holds a single cell, so one slot is freed and no sender cell is
	/// touched.
	/// </summary>
	internal static unsafe void FreeProgressEventCallback( Native.VLAVIPlayer._CALLBACK_ProgressEvent_* p ) { FreeAviProgressSlot( (AviProgressSlot*)p ); }
	internal static unsafe void FreeAviEventCallback( Native.VLAVIPlayer._CALLBACK_EventHandler_* p ) { FreeAviEventSlot( (AviEventSlot*)p ); }
	internal static unsafe void FreeAviCaptionCallback( Native.VLAVIPlayer._CALLBACK_AVITextCaption_* p ) { FreeAviCaptionSlot( (AviCaptionSlot*)p ); }
	internal static unsafe void FreeCaptureEventCallback( Native.VLDSCapture._CALLBACK_EventHandler_* p ) { FreeCaptureEventSlot( (CaptureEventSlot*)p ); }
	internal static unsafe void FreeRawCaptionCallback( Native.VLDSCapture._CALLBACK_OnRawCaptionData_* p ) { FreeRawCaptionSlot( (RawCaptionSlot*)p ); }
	internal static unsafe void FreePlayerProgressCallback( Native.VLDSVideoPlayer._CALLBACK_ProgressEvent_* p ) { FreePlayerProgressSlot( (PlayerProgressSlot*)p ); }
	internal static unsafe void FreePlayerEventCallback( Native.VLDSVideoPlayer._CALLBACK_EventHandler_* p ) { FreePlayerEventSlot( (PlayerEventSlot*)p ); }
	internal static unsafe void FreeMouseMoveCallback( Native.VLCommonDisplay._CALLBACK_MouseMoveEventHandler_* p ) { FreeMouseMoveSlot( (MouseMoveSlot*)p ); }
	internal static unsafe void FreeMouseCallback( Native.VLCommonDisplay._CALLBACK_MouseEventHandler_* p ) { FreeMouseSlot( (MouseSlot*)p ); }
	internal static unsafe void FreeDisplayEventCallback( Native.VLCommonDisplay._CALLBACK_EventHandler_* p ) { FreeDisplayEventSlot( (DisplayEventSlot*)p ); }
	internal static unsafe void FreeLoggerProgressCallback( Native.VLCommonLogger._CALLBACK_LoggerProgressEvent_* p ) { FreeLoggerProgressSlot( (LoggerProgressSlot*)p ); }
}

/// <summary>
/// The C++ start-up pieces that Module1.cs refers to: its state, the native start-up and exit
/// routines and the image buffer accessors.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// Starts at uint.MaxValue rather than the default 0.
	/// </summary>
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	internal static bool pz, qa, qb, qk;
	internal static int qc;
	internal static uint qq;
	internal unsafe static delegate*<void>* qr, qs;

	/// <summary>
	/// These externs have no body: MethodImplOptions.Unmanaged marks each as native code rather
	/// than IL, and PreserveSig keeps the signature as declared.
	/// </summary>
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern bool aoj();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern bool aok();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern void aon();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern void ape();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal unsafe static extern void apb( LanguageSupport* p0 );
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern void app();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern bool apq();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern void apu();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal unsafe static extern void aqc( ObjectSlot* p0, object p1 );
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern void _app_exit_callback();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern void _exit_callback();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal unsafe static extern void _atexit_m_appdomain( delegate*<void> p0 );
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal unsafe static extern int aup( TVLVCSimpleImageBuffer* p0 );
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal unsafe static extern int auq( TVLVCSimpleImageBuffer* p0 );
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal unsafe static extern void ava( TVLVCSimpleImageBuffer* p0, tagSIZE* p1 );
}

/// <summary>The module whose handle the C++ start-up code resolves its method tokens in.</summary>
internal class ThisModule
{
}

// Four-byte cells holding a GC handle as a 32-bit integer (see Module1's Create/Free/Get helpers
// for each).
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct CookieCell { }
/// <summary>
/// Each cell is four bytes, so GcHandleBox at offset 0 and GcHandleCell at offset 4 together fill
/// an eight-byte filter or generator block, matching the +4 in the teardowns.
/// </summary>
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct ObjectSlot { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct GcHandleBox { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct GcHandleCell { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct VideoStartEventSlot { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct VideoProcessDataEventSlot { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct VideoGenerateEventSlot { }
