/*
 * Connects a managed audio layer to native code. Extern and forwarding entry points act on native
 * objects named by integer handles: they either resolve the object through
 * Vcl.Native.NativeObject.FromHandle and call it, or read and write named properties through
 * Vcl.Native.Access. Native callback records hold GCHandles to a delegate and a sender in their
 * first two 4-byte slots. Invoke* methods decode those handles, call the delegate and copy flag
 * results back through pointers, while Allocate/Copy/Free/Get helpers and Delete* methods manage
 * the handles' lifetimes. Startup and shutdown code tracks native load state, sets up at-exit
 * lists and keeps the current failure message in a GCHandle slot so a failed stage can be
 * reported. Element-wise arithmetic routines work on int buffers and on byte samples centred on
 * 127, and Power raises a double to an integer exponent.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using Ixvotix.AudioLab;
using Ixvotix.AudioLab.Native;
using DSGraphProperty = Ixvotix.AudioLab.Native.DSGraphProperty;
using MLASFPlayer = Ixvotix.AudioLab.Native.MLASFPlayer;
using MLASFProfile = Ixvotix.AudioLab.Native.MLASFProfile;
using SLGenericFilter = Ixvotix.AudioLab.Native.SLGenericFilter;
using ALGenericGen = Ixvotix.AudioLab.Native.ALGenericGen;

internal partial class Module1
{
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern void* _getFiberPtrId();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("vcclr.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _amsg_exit(int p0);

	/// <summary>
	/// FixedAddressValueType keeps this static at one address for its whole lifetime, so native
	/// code can hold a pointer to it; this holds for every field marked this way below.
	/// OnAppDomainUnload sets this field to 1 with Interlocked.Exchange so its cleanup runs once,
	/// and ClearExitFlag sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitFlag;

	/// <summary>
	/// The four Progress.State fields are each returned to Progress.State.None by their own Reset*
	/// method below; none of those methods touches any other field.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State DataProgressState;

	[FixedAddressValueType]
	internal static bool StartupPending;

	[FixedAddressValueType]
	internal static Progress.State LastProgressState;

	/// <summary>
	/// OnAppDomainUnload returns at once while this is 0; ClearExitRequested writes 0 here.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitRequested;

	[FixedAddressValueType]
	internal static Progress.State FileProgressState;

	[FixedAddressValueType]
	internal static Progress.State StreamProgressState;

	/// <summary>
	/// Capacity, in entries, of the app-domain at-exit list; _initatexit_app_domain sets it to 32
	/// when it allocates the 128-byte block.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal static SharedSlot SharedSlot;

	/// <summary>
	/// Begin and end of the app-domain at-exit list, stored in the encoded form produced by
	/// _encode_pointer; a reader must pass them through _decode_pointer before dereferencing. Begin
	/// equal to end means the list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void __security_init_cookie();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void Sleep(uint p0);

	/// <summary>
	/// InitializeCppModule calls this on failure with the message currently held in the handle
	/// slot, and with the caught exception or null when the thrown object was not an Exception.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ReportError(string p0, System.Exception p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ReportMessage(string p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ClearErrorState();

	/// <summary>
	/// ExitAppDomainSafely passes the initialization failure first and the cleanup failure second;
	/// the second is null when the cleanup threw something that is not an Exception.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ChainExceptions(System.Exception p0, System.Exception p1);

	/// <summary>
	/// RegisterUnloadEvents hands OnAppDomainUnload to this import.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void RegisterUnloadHandler(EventHandler p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _cexit();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void terminate();

	/// <summary>
	/// Both _initatexit methods store their list's begin pointer through this call, so every later
	/// use of those pointers needs the matching _decode_pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* _encode_pointer(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* _decode_pointer(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void* _encoded_null();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// ThisCall passes the first pointer as the native instance, so each buffer import below
	/// expects p0 to point to a live buffer object.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void ResetGenericBuffer(TSLVCSimpleGenericBuffer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void ClearGenericBuffer(TSLVCSimpleGenericBuffer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern byte* GetGenericBufferData(TSLVCSimpleGenericBuffer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern byte* GetGenericBufferSize(TSLVCSimpleGenericBuffer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern byte* GetGenericBufferCapacity(TSLVCSimpleGenericBuffer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool SetGenericBufferFlag(TSLVCSimpleGenericBuffer* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void ReleaseGenericBuffer(TSLVCSimpleGenericBuffer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern TSLVCSimpleGenericBuffer* AssignGenericBuffer(TSLVCSimpleGenericBuffer* p0, TSLVCSimpleGenericBuffer* p1);

	/// <summary>
	/// AssignMediaBuffer calls this import on two media buffers cast to generic buffers and does
	/// not use its return value.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern TSLVCSimpleGenericBuffer* MoveGenericBuffer(TSLVCSimpleGenericBuffer* p0, TSLVCSimpleGenericBuffer* p1);

	/// <summary>
	/// Both allocation and release go through Vcl.Native.Memory. The Delete* methods below release
	/// callback records and media buffers through delete when bit 0 of their flags is set.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public unsafe static void* AllocateMemory(uint p0) => Vcl.Native.Memory.Alloc(p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static void delete(void* p0) => Vcl.Native.Memory.Free(p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void DisposeGenericBuffer(TSLVCSimpleGenericBuffer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void SwapGenericBuffers(TSLVCSimpleGenericBuffer* p0, TSLVCSimpleGenericBuffer* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern TSLVCSimpleGenericBuffer* AssignGenericBufferFromProxy(TSLVCSimpleGenericBuffer* p0, TSLUniVCBufferProxy* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("IxvotixAudioLabVCL.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern TSLVCSimpleGenericBuffer* MergeGenericBuffers(TSLVCSimpleGenericBuffer* p0, TSLVCSimpleGenericBuffer* p1);

	/// <summary>
	/// The null-terminated ANSI string at p0 is copied into a managed string before the load, and
	/// the returned handle comes back as a raw pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public unsafe static void* VCL_LoadLibrary(sbyte* p0) => Vcl.Native.Access.VCL_LoadLibrary(new string(p0)).ToPointer();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcrt", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Each Send* wrapper resolves the integer handle with NativeObject.FromHandle and casts with
	/// as. When the handle does not resolve to a TALGenericVCFilter, the null-conditional call does
	/// nothing. StartCommand receives p1, p2 and p4.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static void SendFilterStartCommand(int p0, int p1, int p2, int p3, float p4) => (Vcl.Native.NativeObject.FromHandle(p0) as Vcl.Engine.TALGenericVCFilter)?.StartCommand(p1, p2, p4);

	[SuppressUnmanagedCodeSecurity]
	public static void SendFilterResumeCommand(int p0) => (Vcl.Native.NativeObject.FromHandle(p0) as Vcl.Engine.TALGenericVCFilter)?.ResumeCommand();

	[SuppressUnmanagedCodeSecurity]
	public static void SendFilterStopCommand(int p0) => (Vcl.Native.NativeObject.FromHandle(p0) as Vcl.Engine.TALGenericVCFilter)?.StopCommand();

	/// <summary>
	/// When the filter lookup yields null, C# skips evaluating the call's argument, so FromProxy is
	/// not reached. Otherwise the proxy's object is cast directly to AudioData, and any other
	/// non-null type throws InvalidCastException.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public unsafe static void SendFilterData(int p0, TSLUniVCBufferProxy* p1) => (Vcl.Native.NativeObject.FromHandle(p0) as Vcl.Engine.TALGenericVCFilter)?.SendData((Vcl.Engine.AudioData)Vcl.Native.NativeObject.FromProxy(p1));

	/// <summary>
	/// Externs like this one carry MethodImplOptions.Unmanaged and no DllImport, so their bodies
	/// are native; handles and flags cross as plain ints and bools.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void GetAudioOutDeviceList(int p0, int p1);

	/// <summary>
	/// Find's result is cast to uint unchecked, so a negative result such as -1 comes back as
	/// 4294967295. IsDSDeviceSelectedNone reads a negative Find result on the same property as
	/// meaning no device.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static uint GetAudioOutDeviceID(int p0) => (uint)Vcl.Engine.AudioDevice.Find(Vcl.Native.Access.VCL_GetStringProperty(p0, "DeviceName"));

	/// <summary>
	/// This method and ShowDSDeviceSelectDialog both forward to DeviceDialog.Select with the same
	/// handle, so they behave the same.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static bool ShowAudioOutDeviceSelectDialog(int p0) => Vcl.Engine.DeviceDialog.Select(p0);

	/// <summary>
	/// Disable writes 0 and Enable writes 1 to the same Enabled property; nothing else changes.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static void DisableDSAudioOut(int p0) => Vcl.Native.Access.VCL_SetIntegerProperty(p0, "Enabled", 0);

	[SuppressUnmanagedCodeSecurity]
	public static void EnableDSAudioOut(int p0) => Vcl.Native.Access.VCL_SetIntegerProperty(p0, "Enabled", 1);

	/// <summary>
	/// Open and Close do nothing when the handle does not resolve to a TALAudioOut.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static void OpenDSAudioOut(int p0) => (Vcl.Native.NativeObject.FromHandle(p0) as Vcl.Engine.TALAudioOut)?.OpenDevice();

	[SuppressUnmanagedCodeSecurity]
	public static void CloseDSAudioOut(int p0) => (Vcl.Native.NativeObject.FromHandle(p0) as Vcl.Engine.TALAudioOut)?.CloseDevice();

	/// <summary>
	/// Returns 0 when the handle does not resolve; otherwise it returns the handle of the
	/// sub-object named AudioTargets.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static int GetDSAudioOutTargets(int p0) => Vcl.Native.NativeObject.FromHandle(p0)?.SubObject("AudioTargets").Handle ?? 0;

	[SuppressUnmanagedCodeSecurity]
	public static void SetAudioFormatChannelMask(int p0, int p1) => Vcl.Native.Access.VCL_SetIntegerProperty(p0, "ChannelMask", p1);

	/// <summary>
	/// The format accessors cast unchecked between uint and int, so values survive a round trip bit
	/// for bit. Setting 4294967295 stores -1, and reading it back yields 4294967295.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static uint GetAudioFormatSampleRate(int p0) => (uint)Vcl.Native.Access.VCL_GetIntegerProperty(p0, "SampleRate");

	[SuppressUnmanagedCodeSecurity]
	public static void SetAudioFormatSampleRate(int p0, uint p1) => Vcl.Native.Access.VCL_SetIntegerProperty(p0, "SampleRate", (int)p1);

	[SuppressUnmanagedCodeSecurity]
	public static uint GetAudioFormatBits(int p0) => (uint)Vcl.Native.Access.VCL_GetIntegerProperty(p0, "Bits");

	[SuppressUnmanagedCodeSecurity]
	public static void SetAudioFormatBits(int p0, uint p1) => Vcl.Native.Access.VCL_SetIntegerProperty(p0, "Bits", (int)p1);

	[SuppressUnmanagedCodeSecurity]
	public static uint GetAudioFormatChannels(int p0) => (uint)Vcl.Native.Access.VCL_GetIntegerProperty(p0, "Channels");

	[SuppressUnmanagedCodeSecurity]
	public static void SetAudioFormatChannels(int p0, uint p1) => Vcl.Native.Access.VCL_SetIntegerProperty(p0, "Channels", (int)p1);

	/// <summary>
	/// The generator wrappers follow the filter pattern: a handle that is not a TALGenericVCGen
	/// makes Pump, Start and Stop no-ops.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static void PumpGenerator(int p0) => (Vcl.Native.NativeObject.FromHandle(p0) as Vcl.Engine.TALGenericVCGen)?.Pump();

	[SuppressUnmanagedCodeSecurity]
	public static void StartGenerator(int p0) => (Vcl.Native.NativeObject.FromHandle(p0) as Vcl.Engine.TALGenericVCGen)?.Start();

	[SuppressUnmanagedCodeSecurity]
	public static void StopGenerator(int p0) => (Vcl.Native.NativeObject.FromHandle(p0) as Vcl.Engine.TALGenericVCGen)?.Stop();

	/// <summary>
	/// Reads and writes the CountChannels integer property directly, with no range check on p1.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static int GetSplitterCountChannels(int p0) => Vcl.Native.Access.VCL_GetIntegerProperty(p0, "CountChannels");

	[SuppressUnmanagedCodeSecurity]
	public static void SetSplitterCountChannels(int p0, int p1) => Vcl.Native.Access.VCL_SetIntegerProperty(p0, "CountChannels", p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public unsafe static extern void SetCompressionFormatData(int p0, void* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool ShowAudioCompressionDialog(int p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int VCL_CallAnsiStringGetMember(int p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	public static void VCL_DestroyAnsiString(int p0) => Vcl.Native.Access.VCL_DestroyAnsiString(p0);

	[SuppressUnmanagedCodeSecurity]
	public unsafe static sbyte* VCL_GetCString(int p0) => Vcl.Native.Access.VCL_GetCString(p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void AllocateCompressionItemParams(int p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void ClearCompressionItemParams(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool GetCompressionItemCompressorList(int p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool ShowCompressionItemDialog(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern uint GetCompressionItemFourCC(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool GetCompressionItemHasDialog(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool GetAvailableCompressions(int p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool GetDSAudioCompressorList(int p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	public static bool IsDSDeviceSelectedDefault(int p0) => Vcl.Native.Access.VCL_GetStringProperty(p0, "DeviceName") == "";

	/// <summary>
	/// True when Find returns a negative index for the current DeviceName, that is, when the name
	/// matches no listed device.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static bool IsDSDeviceSelectedNone(int p0) => Vcl.Engine.AudioDevice.Find(Vcl.Native.Access.VCL_GetStringProperty(p0, "DeviceName")) < 0;

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool GetDSDeviceList(int p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool GetDSDeviceList(int p0, int p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	public static bool ShowDSDeviceSelectDialog(int p0) => Vcl.Engine.DeviceDialog.Select(p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void ShowCrossbarDialog(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern int GetCrossbarDialogCount(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern int GetCrossbarDialog(int p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool GetGraphFilterList(int p0, int p1);

	/// <summary>
	/// Both graph wrappers return false when the handle does not resolve to a TDSGraph; otherwise
	/// they return the graph method's own result.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public static bool CreateGraphBuilder(int p0) => (Vcl.Native.NativeObject.FromHandle(p0) as Vcl.Engine.TDSGraph)?.CreateGraphBuilder() ?? false;

	/// <summary>
	/// The path at p1 is read as a null-terminated ANSI string before it is passed to SaveToFile.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	public unsafe static bool SaveGraphToFile(int p0, sbyte* p1) => (Vcl.Native.NativeObject.FromHandle(p0) as Vcl.Engine.TDSGraph)?.SaveToFile(new string(p1)) ?? false;

	[SuppressUnmanagedCodeSecurity]
	[DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int VCL_CreateAnsiString(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool GetCaptureSourceEnabled(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void SetCaptureSourceEnabled(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool GetSwitchesLinkRelated(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void SetSwitchesLinkRelated(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern int GetSwitchCount(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern int GetSwitch(int p0, int p1);

	/// <summary>
	/// Results come back through the two pointers, so the caller must supply writable int and long
	/// locations.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool GetASFPlayerBufferingState(int p0, int* p1, long* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void OpenASFPlayer(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void CloseASFPlayer(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void PauseASFPlayer(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void ResumeASFPlayer(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void StartASFPlayer(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void StopASFPlayer(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	public static extern void PumpASFPlayer(int p0);

	/// <summary>
	/// uint.MaxValue marks the reason as unset. XOR with uint.MaxValue is zero only for that value,
	/// so this returns true for every other value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainReasonSet()
	{
		return (__native_dllmain_reason ^ uint.MaxValue) != 0;
	}

	/// <summary>
	/// 1 is the DllMain process-attach reason code.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainProcessAttach()
	{
		return __native_dllmain_reason == 1;
	}

	/// <summary>
	/// 0 is the DllMain process-detach reason code.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainProcessDetach()
	{
		return __native_dllmain_reason == 0;
	}

	/// <summary>
	/// Same unset test as IsDllMainReasonSet, applied to the vcclrit reason.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVcclritReasonSet()
	{
		return (__native_vcclrit_reason ^ uint.MaxValue) != 0;
	}

	/// <summary>
	/// True in three cases: the DllMain reason is unset, the vcclrit reason is set, or the DllMain
	/// reason is neither attach (1) nor detach (0). For example, a DllMain reason of 2 with the
	/// vcclrit reason unset returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeStateUnspecified()
	{
		if ((__native_dllmain_reason ^ uint.MaxValue) == 0)
		{
			return true;
		}
		if ((__native_vcclrit_reason ^ uint.MaxValue) != 0)
		{
			return true;
		}
		return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
	}

	internal unsafe static int KeepCookieAlive(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when ani() holds and ls is false, or when anj() holds, lu is false and the native
	/// startup state is still __uninitialized; false otherwise.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStartupInProgress()
	{
		if (ani() && !ls)
		{
			return true;
		}
		if (anj() && !lu && __native_startup_state == __enative_startup_state.__uninitialized)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitialized()
	{
		return lt;
	}

	internal static void ClearExitRequested()
	{
		ExitRequested = 0;
	}

	internal static void ClearExitFlag()
	{
		ExitFlag = 0;
	}

	internal static void ClearStartupPending()
	{
		StartupPending = false;
	}

	internal static void ResetFileProgressState()
	{
		FileProgressState = Progress.State.None;
	}

	internal static void ResetLastProgressState()
	{
		LastProgressState = Progress.State.None;
	}

	internal static void ResetStreamProgressState()
	{
		StreamProgressState = Progress.State.None;
	}

	internal static void ResetDataProgressState()
	{
		DataProgressState = Progress.State.None;
	}

	/// <summary>
	/// The message goes into the slot before anm() runs, so a failure reported from that slot names
	/// this stage.
	/// </summary>
	internal unsafe static void ReportDefaultAppDomainLoadFailure(LanguageSupport* r)
	{
		SetGCHandleMessage((GCHandleSlot*)r, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		anm();
	}

	/// <summary>
	/// As with the default-appdomain step, the message is set first, so a failure while registering
	/// OnAppDomainUnload reports this text.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(LanguageSupport* r)
	{
		SetGCHandleMessage((GCHandleSlot*)r, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUnloadHandler(OnAppDomainUnload);
	}

	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback, then clears ls. Only if md is set does it call _cexit, return the
	/// native startup state to __uninitialized and clear md. Finally it clears lu and always
	/// returns 0.
	/// </summary>
	internal unsafe static int RunExitCallbacks(void* cookie)
	{
		_exit_callback();
		ls = false;
		if (md)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			md = false;
		}
		lu = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnAppDomainUnload(object source, EventArgs arguments)
	{
		// Proceeds only when ExitRequested is nonzero and this call is the first to swap ExitFlag
		// from 0 to 1. Any later call gets 1 back and leaves, until ClearExitFlag resets the flag.
		if (ExitRequested == 0 || Interlocked.Exchange(ref ExitFlag, 1) != 0)
		{
			return;
		}
		// The decrement happens before _app_exit_callback, and aod runs after the callback only if
		// that decrement reached exactly zero.
		bool flag = Interlocked.Decrement(ref lv) == 0;
		_app_exit_callback();
		if (flag)
		{
			aod();
		}
	}

	/// <summary>
	/// Reverses the increment made by InitializeCppModule and runs the app exit callback. An
	/// exception from this cleanup does not propagate: it is handed to ChainExceptions together
	/// with the initialization failure.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void ExitAppDomainSafely(LanguageSupport* r, Exception innerException)
	{
		try
		{
			bool last = Interlocked.Decrement(ref lv) == 0;
			RunAppExitCallback();
			if (last)
			{
				aod();
			}
		}
		catch (Exception ex)
		{
			ChainExceptions(innerException, ex);
		}
		catch
		{
			ChainExceptions(innerException, null);
		}
	}

	/// <summary>
	/// Sets a generic failure message, increments lv inside a constrained region and runs aoa. On
	/// failure it undoes the increment only if the increment happened, then reports the message
	/// held in the slot together with the exception.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeCppModule(LanguageSupport* r)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetGCHandleMessage((GCHandleSlot*)r, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The empty try with the work in finally keeps the increment and the flag update
			// together. A finally block is not interrupted by a thread abort, so flag is true
			// exactly when the increment happened.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref lv);
				flag = true;
			}
			// aoa runs only after the increment; if it throws, both catch blocks below undo the
			// increment before reporting.
			aoa(r);
		}
		catch (Exception innerException)
		{
			if (flag)
			{
				ExitAppDomainSafely(r, innerException);
			}
			// Reporting happens after cleanup and uses whatever message the slot last received,
			// which may be a later stage's text instead of the generic one set above.
			ReportError(GetGCHandleMessage((GCHandleSlot*)r), innerException);
		}
		catch
		{
			// Same path as above, but for thrown objects that are not an Exception, so null is
			// passed wherever the exception would go.
			if (flag)
			{
				ExitAppDomainSafely(r, null);
			}
			ReportError(GetGCHandleMessage((GCHandleSlot*)r), null);
		}
	}

	/// <summary>
	/// Must run before any SetGCHandleMessage or GetGCHandleMessage on r, because those read the
	/// handle stored in the slot's first 4 bytes. The new handle targets null.
	/// </summary>
	internal unsafe static LanguageSupport* CreateLanguageSupportHandle(LanguageSupport* r)
	{
		AllocateGCHandle((GCHandleSlot*)r);
		return r;
	}

	internal unsafe static void FreeLanguageSupportHandle(LanguageSupport* r)
	{
		FreeGCHandle((GCHandleSlot*)r);
	}

	/// <summary>
	/// Writes the new handle's value into the slot's first 4 bytes; the target starts as null until
	/// SetGCHandleMessage replaces it.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static GCHandleSlot* AllocateGCHandle(GCHandleSlot* r)
	{
		GCHandle gCHandle = GCHandle.Alloc(null);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	/// <summary>
	/// After Free the slot is zeroed. Freeing the same slot again would read 0, and freeing a zero
	/// GCHandle throws InvalidOperationException.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeGCHandle(GCHandleSlot* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Free();
		*(int*)r = 0;
	}

	/// <summary>
	/// Replaces only the handle's target, so the same slot can receive message after message with
	/// no Free in between.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static GCHandleSlot* SetGCHandleMessage(GCHandleSlot* r, string t)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Target = t;
		return r;
	}

	/// <summary>
	/// Casts the target to string; it returns null for a slot that holds a handle whose target was
	/// never set.
	/// </summary>
	internal unsafe static string GetGCHandleMessage(GCHandleSlot* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Registers the address of aot through _atexit_m_appdomain.
	/// </summary>
	internal unsafe static void RegisterAtExit()
	{
		_atexit_m_appdomain(&aot);
	}

	/// <summary>
	/// Checks aop(). If it is false, calls aoo() once, then returns the result of a second aop()
	/// check, so the caller sees the state after the attempt.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureAtExitList()
	{
		if (!aop())
		{
			aoo();
		}
		return aop();
	}

	/// <summary>
	/// Returns 1 only when EnsureAtExitList succeeds; otherwise it allocates nothing and returns 0.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (EnsureAtExitList())
		{
			// 128 bytes hold 32 four-byte entries, so __exit_list_size_m is 32. The begin pointer
			// is stored encoded, and end starting equal to begin means the list is empty.
			__onexitbegin_m = (delegate*<void>*)_encode_pointer(Marshal.AllocHGlobal(128).ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size_m = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Unlike _initatexit_m, this returns 1 whether or not EnsureAtExitList succeeded. When it did
	/// not, the app-domain list fields keep their earlier values.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (EnsureAtExitList())
		{
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(Marshal.AllocHGlobal(128).ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Zeroes the slot's first 4 bytes before handing it and the value to apb, so apb always starts
	/// from an empty slot.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void SetSharedSlotValue(SharedSlot* @this, object value)
	{
		*(int*)@this = 0;
		apb(@this, value);
	}

	/// <summary>
	/// Reads the slot's first 4 bytes as an unsigned handle value; 0 means empty and yields null.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetSharedSlotValue(SharedSlot* @this)
	{
		uint num = (uint)(*(int*)@this);
		if (num != 0)
		{
			return (ValueType)GCHandle.FromIntPtr(new IntPtr(num));
		}
		return null;
	}

	/// <summary>
	/// Uses the module that contains ThisModule, which is the module whose metadata
	/// ResolveMethodPointer resolves against.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The pointer's value is taken as an int metadata token and resolved against this module's
	/// handle, and the method's function pointer is returned. Only tokens that name methods in this
	/// module resolve.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer().ToPointer();
	}

	/// <summary>
	/// The media buffer is treated as a generic buffer through a pointer cast, and disposal goes
	/// through the generic import.
	/// </summary>
	internal unsafe static void DisposeMediaBuffer(TMLVCSimpleMediaBuffer* @this)
	{
		DisposeGenericBuffer((TSLVCSimpleGenericBuffer*)@this);
	}

	/// <summary>
	/// Moves s into r with MoveGenericBuffer, ignores that call's return value and hands back r for
	/// chaining.
	/// </summary>
	internal unsafe static TMLVCSimpleMediaBuffer* AssignMediaBuffer(TMLVCSimpleMediaBuffer* r, TMLVCSimpleMediaBuffer* s)
	{
		MoveGenericBuffer((TSLVCSimpleGenericBuffer*)r, (TSLVCSimpleGenericBuffer*)s);
		return r;
	}

	/// <summary>
	/// Always disposes the buffer's contents. The record's own memory is deleted only when bit 0 of
	/// flags is set, and the pointer is returned either way, so a caller must not dereference it
	/// after a deleting call.
	/// </summary>
	internal unsafe static void* DeleteMediaBuffer(TMLVCSimpleMediaBuffer* @this, uint flags)
	{
		DisposeGenericBuffer((TSLVCSimpleGenericBuffer*)@this);
		if ((flags & 1u) != 0)
		{
			delete(@this);
		}
		return (void*)@this;
	}

	internal unsafe static void DisposeAudioBuffer(TALVCSimpleAudioBuffer* @this)
	{
		DisposeGenericBuffer((TSLVCSimpleGenericBuffer*)@this);
	}

	/// <summary>
	/// Adds value to each of dstSize consecutive ints; a dstSize of zero or less touches nothing.
	/// Sums wrap on overflow, since C# arithmetic is unchecked by default: int.MaxValue plus 1
	/// becomes int.MinValue.
	/// </summary>
	internal unsafe static void AddToBuffer(int value, int* pSrcDst, int dstSize, int factor)
	{
		if (0 < dstSize)
		{
			uint num = (uint)dstSize;
			do
			{
				*pSrcDst += value;
				pSrcDst++;
				num--;
			}
			while (num > 0);
		}
	}

	/// <summary>
	/// Visits cx*cy elements, moving dstStep bytes after each one rather than row by row. With
	/// cx=4, cy=2 and dstStep=8, it updates 8 ints at byte offsets 0, 8, 16 and so on up to 56. A
	/// product of zero or less does nothing.
	/// </summary>
	internal unsafe static void AddToRoiBuffer(int value, int* pSrcDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				*pSrcDst += value;
				pSrcDst = (int*)(dstStep + (byte*)pSrcDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Bytes are samples centred on 127. Each destination becomes dst + src - 127, and the sbyte
	/// cast keeps the low 8 bits, so results wrap modulo 256. For example 200+150-127 gives 223,
	/// and 250+250-127 = 373 is stored as 117.
	/// </summary>
	internal unsafe static void AddBytesWithBiasRoi(byte* pSrc, int srcStep, byte* pDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				*(sbyte*)pDst = (sbyte)(*pDst + *pSrc - 127);
				pSrc = (byte*)(srcStep + (byte*)pSrc);
				pDst = (byte*)(dstStep + (byte*)pDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Adds each source int into the matching destination int. The two pointers advance by their
	/// own byte strides, so source and destination layouts may differ.
	/// </summary>
	internal unsafe static void AddImagesRoi(int* pSrc, int srcStep, int* pDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				*pDst += *pSrc;
				pSrc = (int*)(srcStep + (byte*)pSrc);
				pDst = (int*)(dstStep + (byte*)pDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Mirror of AddToBuffer: subtracts value from each of dstSize consecutive ints, with wrap on
	/// overflow and no effect when dstSize is zero or less.
	/// </summary>
	internal unsafe static void SubtractFromBuffer(int value, int* pSrcDst, int dstSize, int factor)
	{
		if (0 < dstSize)
		{
			uint num = (uint)dstSize;
			do
			{
				*pSrcDst -= value;
				pSrcDst++;
				num--;
			}
			while (num > 0);
		}
	}

	/// <summary>
	/// Same strided cx*cy walk as AddToRoiBuffer, subtracting value from each visited int.
	/// </summary>
	internal unsafe static void SubtractFromRoi(int value, int* pSrcDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				*pSrcDst -= value;
				pSrcDst = (int*)(dstStep + (byte*)pSrcDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Centred byte difference: dst - src + 127, wrapped to 8 bits. Equal samples give 127, for
	/// example 127-127+127, and 100-200+127 = 27.
	/// </summary>
	internal unsafe static void SubtractBytesRoi(byte* pSrc, int srcStep, byte* pDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				*(sbyte*)pDst = (sbyte)(*pDst - *pSrc + 127);
				pSrc = (byte*)(srcStep + (byte*)pSrc);
				pDst = (byte*)(dstStep + (byte*)pDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Subtracts each source int from its destination, with separate byte strides for the two
	/// walks.
	/// </summary>
	internal unsafe static void SubtractImagesRoi(int* pSrc, int srcStep, int* pDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				*pDst -= *pSrc;
				pSrc = (int*)(srcStep + (byte*)pSrc);
				pDst = (int*)(dstStep + (byte*)pDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Scales each centred byte about 127: (b-127)*value+127, truncated to 8 bits. For example
	/// b=137 with value 2 gives 147, while b=255 with value 2 gives 383, stored as 127.
	/// </summary>
	internal unsafe static void ScaleBytesBuffer(int value, byte* pSrcDst, int dstSize, int factor)
	{
		if (0 < dstSize)
		{
			uint num = (uint)dstSize;
			do
			{
				*(sbyte*)pSrcDst = (sbyte)((*pSrcDst - 127) * value + 127);
				pSrcDst++;
				num--;
			}
			while (num > 0);
		}
	}

	/// <summary>
	/// Multiplies each of dstSize consecutive ints in place; products that overflow wrap.
	/// </summary>
	internal unsafe static void MultiplyBuffer(int value, int* pSrcDst, int dstSize, int factor)
	{
		if (0 < dstSize)
		{
			uint num = (uint)dstSize;
			do
			{
				*pSrcDst *= value;
				pSrcDst++;
				num--;
			}
			while (num > 0);
		}
	}

	/// <summary>
	/// Strided cx*cy version of MultiplyBuffer.
	/// </summary>
	internal unsafe static void MultiplyRoi(int value, int* pSrcDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				*pSrcDst *= value;
				pSrcDst = (int*)(dstStep + (byte*)pSrcDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Strided cx*cy version of ScaleBytesBuffer, with the same centred formula and 8-bit wrap.
	/// </summary>
	internal unsafe static void MultiplyBytesRoi(int value, byte* pSrcDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				*(sbyte*)pSrcDst = (sbyte)((*pSrcDst - 127) * value + 127);
				pSrcDst = (byte*)(dstStep + (byte*)pSrcDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Multiplies two centred samples: (s-127)*(d-127)+127, truncated to 8 bits. For example
	/// s=d=130 gives 9+127 = 136, and s=d=137 gives 100+127 = 227.
	/// </summary>
	internal unsafe static void MultiplyBytesImages(byte* pSrc, int srcStep, byte* pDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				*(sbyte*)pDst = (sbyte)((*pSrc - 127) * (*pDst - 127) + 127);
				pSrc = (byte*)(srcStep + (byte*)pSrc);
				pDst = (byte*)(dstStep + (byte*)pDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Multiplies each destination int by its source int in place, with wrap on overflow.
	/// </summary>
	internal unsafe static void MultiplyImagesRoi(int* pSrc, int srcStep, int* pDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				*pDst = *pSrc * *pDst;
				pSrc = (int*)(srcStep + (byte*)pSrc);
				pDst = (int*)(dstStep + (byte*)pDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Divides each centred byte's offset from 127 by value, truncating toward zero, and re-centres
	/// it. For example b=100 with value 2 gives -27/2 = -13, stored as 114. A value of 0 throws
	/// DivideByZeroException on the first byte.
	/// </summary>
	internal unsafe static void DivideBytesBuffer(int value, byte* pSrcDst, int dstSize, int factor)
	{
		if (0 < dstSize)
		{
			uint num = (uint)dstSize;
			do
			{
				*(sbyte*)pSrcDst = (sbyte)((*pSrcDst - 127) / value + 127);
				pSrcDst++;
				num--;
			}
			while (num > 0);
		}
	}

	/// <summary>
	/// Integer division in place, truncating toward zero. A value of 0 throws
	/// DivideByZeroException, and int.MinValue divided by -1 throws OverflowException.
	/// </summary>
	internal unsafe static void DivideBuffer(int value, int* pSrcDst, int dstSize, int factor)
	{
		if (0 < dstSize)
		{
			uint num = (uint)dstSize;
			do
			{
				*pSrcDst /= value;
				pSrcDst++;
				num--;
			}
			while (num > 0);
		}
	}

	/// <summary>
	/// Divides centred destination samples by centred source samples, using integer division
	/// truncated toward zero.
	/// </summary>
	internal unsafe static void DivideBytesImages(byte* pSrc, int srcStep, byte* pDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				byte b = *pSrc;
				// A source byte of 127 is a zero divisor once centred; the destination is set to
				// 127 instead of dividing.
				if (b != 127)
				{
					*(sbyte*)pDst = (sbyte)((*pDst - 127) / (b - 127) + 127);
				}
				else
				{
					*(sbyte*)pDst = 127;
				}
				pSrc = (byte*)(srcStep + (byte*)pSrc);
				pDst = (byte*)(dstStep + (byte*)pDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Strided cx*cy version of DivideBytesBuffer.
	/// </summary>
	internal unsafe static void DivideBytesByValueRoi(int value, byte* pSrcDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				// When value is 0, every visited byte is set to the centre value 127 instead of
				// dividing.
				if (value != 0)
				{
					*(sbyte*)pSrcDst = (sbyte)((*pSrcDst - 127) / value + 127);
				}
				else
				{
					*(sbyte*)pSrcDst = 127;
				}
				pSrcDst = (byte*)(dstStep + (byte*)pSrcDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Strided cx*cy integer division by value, which throws DivideByZeroException when value is 0.
	/// </summary>
	internal unsafe static void DivideRoi(int value, int* pSrcDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				*pSrcDst /= value;
				pSrcDst = (int*)(dstStep + (byte*)pSrcDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	/// <summary>
	/// Divides each destination int by its source int; a zero source element throws
	/// DivideByZeroException at that element.
	/// </summary>
	internal unsafe static void DivideImagesRoi(int* pSrc, int srcStep, int* pDst, int dstStep, tagSIZE* roiSize, int factor)
	{
		int num = 0;
		if (0 < roiSize->cx * roiSize->cy)
		{
			do
			{
				*pDst /= *pSrc;
				pSrc = (int*)(srcStep + (byte*)pSrc);
				pDst = (int*)(dstStep + (byte*)pDst);
				num++;
			}
			while (num < roiSize->cx * roiSize->cy);
		}
	}

	internal static double Power(double _X, int _Y)
	{
		return PowerBySquaring(_X, _Y);
	}

	/// <summary>
	/// Binary exponentiation on the magnitude of _Y, taking the reciprocal at the end for negative
	/// exponents. For 3^5: bit 1 gives 3 and X becomes 9; bit 0 makes X 81; bit 1 gives 3*81 = 243.
	/// An exponent of 0 returns 1.0.
	/// </summary>
	internal static double PowerBySquaring(double _X, int _Y)
	{
		// For int.MinValue, -_Y stays int.MinValue unchecked, but the uint cast yields 2147483648,
		// which is the correct magnitude.
		uint num = ((_Y < 0) ? ((uint)(-_Y)) : ((uint)_Y));
		double num2 = 1.0;
		do
		{
			// The current low bit decides whether this power of _X enters the product. _X is
			// squared only while bits remain, which saves one multiplication after the last bit.
			if ((num & 1) != 0)
			{
				num2 *= _X;
			}
			num >>= 1;
			if (num != 0)
			{
				_X *= _X;
				continue;
			}
			break;
		}
		while (true);
		// A negative exponent returns the reciprocal, so Power(2, -3) = 1/8 = 0.125.
		return (_Y < 0) ? (1.0 / num2) : num2;
	}

	/// <summary>
	/// The callback record holds two GCHandle values: bytes 0–3 point to the EventHandler and bytes
	/// 4–7 point to the object passed as sender. A new EventArgs is created on each call.
	/// </summary>
	internal unsafe static void InvokeStopEvent(SLGenericFilter._CALLBACK_StopEvent_* @this, int Sender)
	{
		((EventHandler)((GCHandle)new IntPtr(*(int*)@this)).Target)(((GCHandle)new IntPtr(*(int*)((byte*)@this + 4))).Target, new EventArgs());
	}

	/// <summary>
	/// Same pattern as the buffers: the callback is always torn down by FreeStopEventCallback, and
	/// its memory is deleted only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DeleteStopEventCallback(SLGenericFilter._CALLBACK_StopEvent_* @this, uint flags)
	{
		FreeStopEventCallback(@this);
		if ((flags & 1u) != 0)
		{
			delete(@this);
		}
		return (void*)@this;
	}

	/// <summary>
	/// Same record layout as the stop event. The native sample rate is wrapped in a new
	/// AudioStartEventArgs.
	/// </summary>
	internal unsafe static void InvokeStartEvent(SLGenericFilter._CALLBACK_StartEvent_* @this, int Sender, float SampleRate)
	{
		((AudioStartEvent)((GCHandle)new IntPtr(*(int*)@this)).Target)(((GCHandle)new IntPtr(*(int*)((byte*)@this + 4))).Target, new AudioStartEventArgs(SampleRate));
	}

	/// <summary>
	/// Tears the start callback down with FreeStartEventCallback and frees its memory only when bit
	/// 0 of flags is set, as with the stop event.
	/// </summary>
	internal unsafe static void* DeleteStartEventCallback(SLGenericFilter._CALLBACK_StartEvent_* @this, uint flags)
	{
		FreeStartEventCallback(@this);
		if ((flags & 1u) != 0)
		{
			delete(@this);
		}
		return (void*)@this;
	}

	/// <summary>
	/// The native int flag is read as a bool before the delegate runs and written back as 1 or 0
	/// afterwards, so the handler can change whether output is sent.
	/// </summary>
	internal unsafe static void InvokeProcessDataEvent(SLGenericFilter._CALLBACK_ProcessDataEvent_* @this, int Sender, TSLUniVCBufferProxy* BufferIn, TSLUniVCBufferProxy* BufferOut, int* SendOutputData)
	{
		// Both native buffer proxies are wrapped in AudioBuffer objects that the handler sees
		// through the event args.
		AudioProcessDataEventArgs audioProcessDataEventArgs = new AudioProcessDataEventArgs(new AudioBuffer(BufferIn), new AudioBuffer(BufferOut), *SendOutputData != 0);
		((AudioProcessDataEvent)((GCHandle)new IntPtr(*(int*)@this)).Target)(((GCHandle)new IntPtr(*(int*)((byte*)@this + 4))).Target, audioProcessDataEventArgs);
		*SendOutputData = audioProcessDataEventArgs.SendOutputData ? 1 : 0;
	}

	/// <summary>
	/// Same delete pattern: teardown always happens, and memory is freed only when bit 0 of flags
	/// is set.
	/// </summary>
	internal unsafe static void* DeleteProcessDataEventCallback(SLGenericFilter._CALLBACK_ProcessDataEvent_* @this, uint flags)
	{
		FreeProcessDataEventCallback(@this);
		if ((flags & 1u) != 0)
		{
			delete(@this);
		}
		return (void*)@this;
	}

	/// <summary>
	/// Creates a fresh normal handle on each call. Calling it again on the same slot without
	/// FreeEventHandlerRef overwrites the earlier handle value, and that handle is then never
	/// freed.
	/// </summary>
	internal unsafe static EventHandlerRef* AllocateEventHandlerRef(EventHandlerRef* r, EventHandler t)
	{
		GCHandle gCHandle = GCHandle.Alloc(t);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	/// <summary>
	/// Copying allocates a second handle to the same delegate, so source and copy each need their
	/// own Free call.
	/// </summary>
	[SpecialName]
	internal unsafe static EventHandlerRef* CopyEventHandlerRef(EventHandlerRef* r, EventHandlerRef* s)
	{
		return AllocateEventHandlerRef(r, GetEventHandler(s));
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeEventHandlerRef(EventHandlerRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Free();
		*(int*)r = 0;
	}

	/// <summary>
	/// Reads the delegate back through the handle stored in the slot's first 4 bytes; the slot must
	/// hold a live handle.
	/// </summary>
	internal unsafe static EventHandler GetEventHandler(EventHandlerRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		return (EventHandler)gCHandle.Target;
	}

	/// <summary>
	/// Same slot pattern for an arbitrary object; Copy, Free and Get below follow the event-handler
	/// versions.
	/// </summary>
	internal unsafe static ObjectRef* AllocateObjectRef(ObjectRef* r, object t)
	{
		GCHandle gCHandle = GCHandle.Alloc(t);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	[SpecialName]
	internal unsafe static ObjectRef* CopyObjectRef(ObjectRef* r, ObjectRef* s)
	{
		return AllocateObjectRef(r, GetObjectRef(s));
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeObjectRef(ObjectRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Free();
		*(int*)r = 0;
	}

	internal unsafe static object GetObjectRef(ObjectRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		return gCHandle.Target;
	}

	/// <summary>
	/// Slot helpers for AudioStartEvent delegates, with the same rules: each Allocate or Copy needs
	/// a matching Free, and Free zeroes the slot.
	/// </summary>
	internal unsafe static AudioStartEventRef* AllocateAudioStartEventRef(AudioStartEventRef* r, AudioStartEvent t)
	{
		GCHandle gCHandle = GCHandle.Alloc(t);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	[SpecialName]
	internal unsafe static AudioStartEventRef* CopyAudioStartEventRef(AudioStartEventRef* r, AudioStartEventRef* s)
	{
		return AllocateAudioStartEventRef(r, GetAudioStartEvent(s));
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeAudioStartEventRef(AudioStartEventRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Free();
		*(int*)r = 0;
	}

	internal unsafe static AudioStartEvent GetAudioStartEvent(AudioStartEventRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		return (AudioStartEvent)gCHandle.Target;
	}

	/// <summary>
	/// Slot helpers for AudioProcessDataEvent delegates, following the same allocate, copy, free
	/// and read rules.
	/// </summary>
	internal unsafe static AudioProcessDataEventRef* AllocateAudioProcessDataEventRef(AudioProcessDataEventRef* r, AudioProcessDataEvent t)
	{
		GCHandle gCHandle = GCHandle.Alloc(t);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	[SpecialName]
	internal unsafe static AudioProcessDataEventRef* CopyAudioProcessDataEventRef(AudioProcessDataEventRef* r, AudioProcessDataEventRef* s)
	{
		return AllocateAudioProcessDataEventRef(r, GetAudioProcessDataEvent(s));
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeAudioProcessDataEventRef(AudioProcessDataEventRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Free();
		*(int*)r = 0;
	}

	internal unsafe static AudioProcessDataEvent GetAudioProcessDataEvent(AudioProcessDataEventRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		return (AudioProcessDataEvent)gCHandle.Target;
	}

	/// <summary>
	/// Populated and Finished are read from the native ints before the handler runs and written
	/// back as 1 or 0, so the generator handler reports both flags to native code.
	/// </summary>
	internal unsafe static void InvokeGenerateEvent(ALGenericGen._CALLBACK_GenerateEvent_* @this, int Sender, TSLUniVCBufferProxy* BufferOut, int* Populated, int* Finished)
	{
		AudioGenerateEventArgs audioGenerateEventArgs = new AudioGenerateEventArgs(new AudioBuffer(BufferOut), *Populated != 0, *Finished != 0);
		((AudioGenerateEvent)((GCHandle)new IntPtr(*(int*)@this)).Target)(((GCHandle)new IntPtr(*(int*)((byte*)@this + 4))).Target, audioGenerateEventArgs);
		*Populated = audioGenerateEventArgs.Populated ? 1 : 0;
		*Finished = audioGenerateEventArgs.Finished ? 1 : 0;
	}

	/// <summary>
	/// Generate callback teardown always happens; memory is freed only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DeleteGenerateEventCallback(ALGenericGen._CALLBACK_GenerateEvent_* @this, uint flags)
	{
		FreeGenerateEventCallback(@this);
		if ((flags & 1u) != 0)
		{
			delete(@this);
		}
		return (void*)@this;
	}

	/// <summary>
	/// Slot helpers for AudioGenerateEvent delegates, with the same handle ownership rules as the
	/// other Ref types.
	/// </summary>
	internal unsafe static AudioGenerateEventRef* AllocateAudioGenerateEventRef(AudioGenerateEventRef* r, AudioGenerateEvent t)
	{
		GCHandle gCHandle = GCHandle.Alloc(t);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	[SpecialName]
	internal unsafe static AudioGenerateEventRef* CopyAudioGenerateEventRef(AudioGenerateEventRef* r, AudioGenerateEventRef* s)
	{
		return AllocateAudioGenerateEventRef(r, GetAudioGenerateEvent(s));
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeAudioGenerateEventRef(AudioGenerateEventRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Free();
		*(int*)r = 0;
	}

	internal unsafe static AudioGenerateEvent GetAudioGenerateEvent(AudioGenerateEventRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		return (AudioGenerateEvent)gCHandle.Target;
	}

	/// <summary>
	/// The string is copied to unmanaged memory from Marshal.StringToHGlobalAnsi, which the caller
	/// owns and must release with Marshal.FreeHGlobal. A null string yields a null pointer.
	/// </summary>
	internal unsafe static sbyte* AllocAnsiString(string s)
	{
		IntPtr intPtr = Marshal.StringToHGlobalAnsi(s);
		return (sbyte*)intPtr.ToPointer();
	}

	/// <summary>
	/// The DS error and warning callbacks follow the shared delete pattern, calling their own Free
	/// method first.
	/// </summary>
	internal unsafe static void* DeleteDSErrorEventCallback(DSGraphProperty._CALLBACK_DSErrorEvent_* @this, uint flags)
	{
		FreeDSErrorEventCallback(@this);
		if ((flags & 1u) != 0)
		{
			delete(@this);
		}
		return (void*)@this;
	}

	internal unsafe static void* DeleteDSWarningEventCallback(DSGraphProperty._CALLBACK_DSWarningEvent_* @this, uint flags)
	{
		FreeDSWarningEventCallback(@this);
		if ((flags & 1u) != 0)
		{
			delete(@this);
		}
		return (void*)@this;
	}

	/// <summary>
	/// Only the first 4-byte handle is used here. It targets a wrapper whose Delegate receives P1,
	/// P2 converted from a null-terminated ANSI string, and P3.
	/// </summary>
	internal unsafe static void InvokeDSWarningEvent(DSGraphProperty._CALLBACK_DSWarningEvent_* @this, int P1, sbyte* P2, int P3)
	{
		((DSGraphProperty._DSWarningEventBase_)((GCHandle)new IntPtr(*(int*)@this)).Target).Delegate(P1, new string(P2), P3);
	}

	internal unsafe static void* DeleteDSEventHandlerCallback(DSGraphProperty._CALLBACK_EventHandler_* @this, uint flags)
	{
		FreeDSEventHandlerCallback(@this);
		if ((flags & 1u) != 0)
		{
			delete(@this);
		}
		return (void*)@this;
	}

	/// <summary>
	/// Decodes the first handle as an event-handler wrapper and passes P1 to its Delegate.
	/// </summary>
	internal unsafe static void InvokeDSEventHandler(DSGraphProperty._CALLBACK_EventHandler_* @this, int P1)
	{
		((DSGraphProperty._EventHandlerBase_)((GCHandle)new IntPtr(*(int*)@this)).Target).Delegate(P1);
	}

	/// <summary>
	/// Slot helpers for DS error wrappers; Copy makes an independent handle that must be freed
	/// separately.
	/// </summary>
	internal unsafe static DSErrorEventRef* AllocateDSErrorEventRef(DSErrorEventRef* r, DSGraphProperty._DSErrorEventBase_ t)
	{
		GCHandle gCHandle = GCHandle.Alloc(t);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	[SpecialName]
	internal unsafe static DSErrorEventRef* CopyDSErrorEventRef(DSErrorEventRef* r, DSErrorEventRef* s)
	{
		return AllocateDSErrorEventRef(r, GetDSErrorEventBase(s));
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeDSErrorEventRef(DSErrorEventRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Free();
		*(int*)r = 0;
	}

	internal unsafe static DSGraphProperty._DSErrorEventBase_ GetDSErrorEventBase(DSErrorEventRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		return (DSGraphProperty._DSErrorEventBase_)gCHandle.Target;
	}

	/// <summary>
	/// The handle targets null, so GetObjectRef on this slot returns null until the target is
	/// replaced.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ObjectRef* AllocateNullObjectRef(ObjectRef* r)
	{
		GCHandle gCHandle = GCHandle.Alloc(null);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	/// <summary>
	/// Slot helpers for DS warning wrappers, with the same allocate, copy, free and read rules.
	/// </summary>
	internal unsafe static DSWarningEventRef* AllocateDSWarningEventRef(DSWarningEventRef* r, DSGraphProperty._DSWarningEventBase_ t)
	{
		GCHandle gCHandle = GCHandle.Alloc(t);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	[SpecialName]
	internal unsafe static DSWarningEventRef* CopyDSWarningEventRef(DSWarningEventRef* r, DSWarningEventRef* s)
	{
		return AllocateDSWarningEventRef(r, GetDSWarningEventBase(s));
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeDSWarningEventRef(DSWarningEventRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Free();
		*(int*)r = 0;
	}

	internal unsafe static DSGraphProperty._DSWarningEventBase_ GetDSWarningEventBase(DSWarningEventRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		return (DSGraphProperty._DSWarningEventBase_)gCHandle.Target;
	}

	/// <summary>
	/// Slot helpers for DS event-handler wrappers, with the same rules.
	/// </summary>
	internal unsafe static DSEventHandlerRef* AllocateDSEventHandlerRef(DSEventHandlerRef* r, DSGraphProperty._EventHandlerBase_ t)
	{
		GCHandle gCHandle = GCHandle.Alloc(t);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	[SpecialName]
	internal unsafe static DSEventHandlerRef* CopyDSEventHandlerRef(DSEventHandlerRef* r, DSEventHandlerRef* s)
	{
		return AllocateDSEventHandlerRef(r, GetDSEventHandlerBase(s));
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeDSEventHandlerRef(DSEventHandlerRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Free();
		*(int*)r = 0;
	}

	internal unsafe static DSGraphProperty._EventHandlerBase_ GetDSEventHandlerBase(DSEventHandlerRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		return (DSGraphProperty._EventHandlerBase_)gCHandle.Target;
	}

	/// <summary>
	/// ASF player status callback teardown, with memory freed only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DeleteASFPlayerStatusCallback(MLASFPlayer._CALLBACK_ASFPlayerStatusEvent_* @this, uint flags)
	{
		FreeASFPlayerStatusCallback(@this);
		if ((flags & 1u) != 0)
		{
			delete(@this);
		}
		return (void*)@this;
	}

	/// <summary>
	/// P2 is cast to ASFPlayerStatus without a range check, so a code with no named member reaches
	/// the handler as that raw number.
	/// </summary>
	internal unsafe static void InvokeASFPlayerStatusEvent(MLASFPlayer._CALLBACK_ASFPlayerStatusEvent_* @this, int P1, int P2)
	{
		((MLASFPlayer._ASFPlayerStatusEventBase_)((GCHandle)new IntPtr(*(int*)@this)).Target).Delegate(P1, (ASFPlayerStatus)P2);
	}

	/// <summary>
	/// ASF player DS error callback teardown, following the same flags rule.
	/// </summary>
	internal unsafe static void* DeleteASFPlayerDSErrorCallback(MLASFPlayer._CALLBACK_DSErrorEvent_* @this, uint flags)
	{
		FreeASFPlayerDSErrorCallback(@this);
		if ((flags & 1u) != 0)
		{
			delete(@this);
		}
		return (void*)@this;
	}

	/// <summary>
	/// Slot helpers for ASF player status wrappers; each Allocate or Copy needs its own Free.
	/// </summary>
	internal unsafe static ASFPlayerStatusRef* AllocateASFPlayerStatusRef(ASFPlayerStatusRef* r, MLASFPlayer._ASFPlayerStatusEventBase_ t)
	{
		GCHandle gCHandle = GCHandle.Alloc(t);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	[SpecialName]
	internal unsafe static ASFPlayerStatusRef* CopyASFPlayerStatusRef(ASFPlayerStatusRef* r, ASFPlayerStatusRef* s)
	{
		return AllocateASFPlayerStatusRef(r, GetASFPlayerStatusEventBase(s));
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeASFPlayerStatusRef(ASFPlayerStatusRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Free();
		*(int*)r = 0;
	}

	internal unsafe static MLASFPlayer._ASFPlayerStatusEventBase_ GetASFPlayerStatusEventBase(ASFPlayerStatusRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		return (MLASFPlayer._ASFPlayerStatusEventBase_)gCHandle.Target;
	}

	/// <summary>
	/// Slot helpers for ASF player DS error wrappers, with the same rules.
	/// </summary>
	internal unsafe static ASFPlayerDSErrorRef* AllocateASFPlayerDSErrorRef(ASFPlayerDSErrorRef* r, MLASFPlayer._DSErrorEventBase_ t)
	{
		GCHandle gCHandle = GCHandle.Alloc(t);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	[SpecialName]
	internal unsafe static ASFPlayerDSErrorRef* CopyASFPlayerDSErrorRef(ASFPlayerDSErrorRef* r, ASFPlayerDSErrorRef* s)
	{
		return AllocateASFPlayerDSErrorRef(r, GetASFPlayerDSErrorEventBase(s));
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeASFPlayerDSErrorRef(ASFPlayerDSErrorRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Free();
		*(int*)r = 0;
	}

	internal unsafe static MLASFPlayer._DSErrorEventBase_ GetASFPlayerDSErrorEventBase(ASFPlayerDSErrorRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		return (MLASFPlayer._DSErrorEventBase_)gCHandle.Target;
	}

	/// <summary>
	/// ASF profile load callback teardown, with the same delete pattern.
	/// </summary>
	internal unsafe static void* DeleteASFProfileLoadCallback(MLASFProfile._CALLBACK_ASFProfileLoadEvent_* @this, uint flags)
	{
		FreeASFProfileLoadCallback(@this);
		if ((flags & 1u) != 0)
		{
			delete(@this);
		}
		return (void*)@this;
	}

	/// <summary>
	/// Slot helpers for ASF profile load wrappers. Free zeroes the slot, and Get casts the target
	/// to the load wrapper type.
	/// </summary>
	internal unsafe static ASFProfileLoadRef* AllocateASFProfileLoadRef(ASFProfileLoadRef* r, MLASFProfile._ASFProfileLoadEventBase_ t)
	{
		GCHandle gCHandle = GCHandle.Alloc(t);
		*(int*)r = (int)(IntPtr)gCHandle;
		return r;
	}

	[SpecialName]
	internal unsafe static ASFProfileLoadRef* CopyASFProfileLoadRef(ASFProfileLoadRef* r, ASFProfileLoadRef* s)
	{
		return AllocateASFProfileLoadRef(r, GetASFProfileLoadEventBase(s));
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeASFProfileLoadRef(ASFProfileLoadRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		gCHandle.Free();
		*(int*)r = 0;
	}

	internal unsafe static MLASFProfile._ASFProfileLoadEventBase_ GetASFProfileLoadEventBase(ASFProfileLoadRef* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		return (MLASFProfile._ASFProfileLoadEventBase_)gCHandle.Target;
	}
}
