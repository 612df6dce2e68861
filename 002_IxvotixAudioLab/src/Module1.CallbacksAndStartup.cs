using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Ixvotix.AudioLab;
using Ixvotix.AudioLab.Native;
using DSGraphProperty = Ixvotix.AudioLab.Native.DSGraphProperty;
using MLASFPlayer = Ixvotix.AudioLab.Native.MLASFPlayer;
using MLASFProfile = Ixvotix.AudioLab.Native.MLASFProfile;
using SLGenericFilter = Ixvotix.AudioLab.Native.SLGenericFilter;
using ALGenericGen = Ixvotix.AudioLab.Native.ALGenericGen;

/// <summary>
/// The members of Module1 that its glue calls and that Module1.cs does not hold: the library
/// loader, the channel mask's accessor codes, the callback teardowns and the invokers that
/// Module1.cs lacks.
/// </summary>
internal partial class Module1
{
	static bool s_LibraryLoaded;

	/// <summary>Loads the engine library of AudioLab's native classes, once.</summary>
	internal unsafe static void LoadVCLLibrary()
	{
		if( s_LibraryLoaded )
			return;

		sbyte* name = AllocAnsiString( "IxvotixAudioLabVCL.dll" );
		VCL_LoadLibrary( name );
		Marshal.FreeHGlobal( (IntPtr)name );
		s_LibraryLoaded = true;
	}

	/// <summary>Getter and setter codes of an audio format's channel mask.</summary>
	internal static readonly int ChannelMaskGetter = Vcl.Native.NativeObject.Code( new Func<int, int>( h => Vcl.Native.Access.VCL_GetIntegerProperty( h, "ChannelMask" ) ) );
	internal static readonly int ChannelMaskSetter = Vcl.Native.NativeObject.Code( new Action<int, int>( ( h, v ) => Vcl.Native.Access.VCL_SetIntegerProperty( h, "ChannelMask", v ) ) );

	// Teardowns of the callback blocks: each frees the GC handles that the block holds.
	internal unsafe static void FreeStopEventCallback( SLGenericFilter._CALLBACK_StopEvent_* p ) { FreeEventHandlerRef( (EventHandlerRef*)p ); FreeObjectRef( (ObjectRef*)( (byte*)p + 4 ) ); }
	internal unsafe static void FreeStartEventCallback( SLGenericFilter._CALLBACK_StartEvent_* p ) { FreeAudioStartEventRef( (AudioStartEventRef*)p ); FreeObjectRef( (ObjectRef*)( (byte*)p + 4 ) ); }
	internal unsafe static void FreeProcessDataEventCallback( SLGenericFilter._CALLBACK_ProcessDataEvent_* p ) { FreeAudioProcessDataEventRef( (AudioProcessDataEventRef*)p ); FreeObjectRef( (ObjectRef*)( (byte*)p + 4 ) ); }
	internal unsafe static void FreeGenerateEventCallback( ALGenericGen._CALLBACK_GenerateEvent_* p ) { FreeAudioGenerateEventRef( (AudioGenerateEventRef*)p ); FreeObjectRef( (ObjectRef*)( (byte*)p + 4 ) ); }
	internal unsafe static void FreeDSErrorEventCallback( DSGraphProperty._CALLBACK_DSErrorEvent_* p ) { FreeDSErrorEventRef( (DSErrorEventRef*)p ); }
	internal unsafe static void FreeDSWarningEventCallback( DSGraphProperty._CALLBACK_DSWarningEvent_* p ) { FreeDSWarningEventRef( (DSWarningEventRef*)p ); }
	internal unsafe static void FreeDSEventHandlerCallback( DSGraphProperty._CALLBACK_EventHandler_* p ) { FreeDSEventHandlerRef( (DSEventHandlerRef*)p ); }
	internal unsafe static void FreeASFPlayerStatusCallback( MLASFPlayer._CALLBACK_ASFPlayerStatusEvent_* p ) { FreeASFPlayerStatusRef( (ASFPlayerStatusRef*)p ); }
	internal unsafe static void FreeASFPlayerDSErrorCallback( MLASFPlayer._CALLBACK_DSErrorEvent_* p ) { FreeASFPlayerDSErrorRef( (ASFPlayerDSErrorRef*)p ); }
	internal unsafe static void FreeASFProfileLoadCallback( MLASFProfile._CALLBACK_ASFProfileLoadEvent_* p ) { FreeASFProfileLoadRef( (ASFProfileLoadRef*)p ); }

	/// <summary>
	/// The dispatcher at offset 0 receives the error; the handler's Handled goes back through P4.
	/// </summary>
	internal unsafe static void InvokeDSErrorEvent( DSGraphProperty._CALLBACK_DSErrorEvent_* @this, int P1, sbyte* P2, int P3, int* P4 )
	{
		bool handled = *P4 != 0;
		GetDSErrorEventBase( (DSErrorEventRef*)@this ).Delegate( P1, new string( P2 ), P3, ref handled );
		*P4 = handled ? 1 : 0;
	}

	internal unsafe static void InvokeASFPlayerDSErrorEvent( MLASFPlayer._CALLBACK_DSErrorEvent_* @this, int P1, sbyte* P2, int P3, int* P4 )
	{
		bool handled = *P4 != 0;
		GetASFPlayerDSErrorEventBase( (ASFPlayerDSErrorRef*)@this ).Delegate( P1, new string( P2 ), P3, ref handled );
		*P4 = handled ? 1 : 0;
	}

	internal unsafe static void InvokeASFProfileLoadEvent( MLASFProfile._CALLBACK_ASFProfileLoadEvent_* @this, int* P1, int* P2 )
	{
		bool loaded = *P2 != 0;
		GetASFProfileLoadEventBase( (ASFProfileLoadRef*)@this ).Delegate( ref *P1, ref loaded );
		*P2 = loaded ? 1 : 0;
	}
}

/// <summary>
/// The C++ start-up pieces that Module1.cs refers to: its state and the native start-up and exit
/// routines.
/// </summary>
internal partial class Module1
{
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	internal static bool ls, lt, lu, md;
	internal static int lv;
	internal static uint __exit_list_size_m;
	internal unsafe static delegate*<void>* __onexitbegin_m, __onexitend_m;

	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern bool ani();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern bool anj();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern void anm();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal unsafe static extern void aoa( LanguageSupport* p0 );
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern void aod();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern void aoo();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern bool aop();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern void aot();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal unsafe static extern void apb( SharedSlot* p0, object p1 );
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern void _app_exit_callback();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern void _exit_callback();
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal unsafe static extern void _atexit_m_appdomain( delegate*<void> p0 );

	// Native getters of string properties: each returns an AnsiString handle, 0 for none.
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern int GetAudioCompressionItemName( int p0 );
	[MethodImpl( MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged )] internal static extern int GetCompressionItemDeviceName( int p0 );
	// TDSDevice's OpenedDriverName, OpenedDeviceName and DriverName, and TDSDeviceItem's DriverName.
	internal static int GetDSDeviceOpenedDriverName( int p0 ) => AnsiString( p0, o => o.GetString( "OpenedDriverName" ) );
	internal static int GetDSDeviceOpenedDeviceName( int p0 ) => AnsiString( p0, o => o.GetString( "OpenedDeviceName" ) );
	internal static int GetDSDeviceDriverName( int p0 ) => AnsiString( p0, o => Vcl.Engine.AudioDevice.Driver( o.GetString( "DeviceName" ) ) );
	internal static int GetDSDeviceItemDriverName( int p0 ) => GetDSDeviceDriverName( p0 );

	/// <summary>A string of the native object of a handle, as an AnsiString; 0 where there is no object.</summary>
	static int AnsiString( int handle, Func<Vcl.Native.NativeObject, string> value )
	{
		Vcl.Native.NativeObject found = Vcl.Native.NativeObject.FromHandle( handle );
		return found == null ? 0 : Vcl.Native.Access.VCL_CreateAnsiString( value( found ) );
	}
}

/// <summary>The module whose handle the C++ start-up code resolves its method tokens in.</summary>
internal class ThisModule
{
}

// Four-byte cells holding a GC handle as a 32-bit integer (see Module1's Allocate/Free/Get
// helpers for each).
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct GCHandleSlot { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct ASFPlayerStatusRef { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct SharedSlot { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct EventHandlerRef { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct ObjectRef { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct AudioStartEventRef { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct AudioProcessDataEventRef { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct AudioGenerateEventRef { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct DSErrorEventRef { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct DSWarningEventRef { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct DSEventHandlerRef { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct ASFPlayerDSErrorRef { }
[StructLayout( LayoutKind.Sequential, Size = 4 )] internal struct ASFProfileLoadRef { }
