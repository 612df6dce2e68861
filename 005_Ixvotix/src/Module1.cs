/*
 * Module1 holds the managed side of a mixed native and managed video module. It declares C
 * runtime, GDI, kernel32 and VideoLab entry points, and adds managed wrappers that resolve an int
 * handle through Vcl.Native.NativeObject.FromHandle. It also does startup and shutdown bookkeeping
 * around the shared counter qc. Native callback blocks and slots keep GCHandle values as ints in
 * their first bytes. Create* methods allocate those handles, Get* and Invoke* turn them back into
 * delegates, and Free* and Destroy* release them, so a slot must be created before it is read and
 * freed once. Cookie cells keep a failure message in a GC handle for later reporting.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Ixvotix.VideoLab;
using Native = Ixvotix.VideoLab.Native;

internal partial class Module1 {
    /// <summary>
    /// Set to 1 through Interlocked.Exchange by the first OnAppDomainUnload call that passes its
    /// exitCallbackCount check, so later calls skip the cleanup until ResetExitGuard puts it back
    /// to 0. FixedAddressValueType keeps each of these static fields at one address for the life of
    /// the domain, so native code can hold a pointer to them.
    /// </summary>
    [FixedAddressValueType]
    internal static int exitGuard;
    /// <summary>
    /// The Progress.State fields start as __uninitialized, and the matching Reset* methods put them
    /// back to that state.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State startupState;
    [FixedAddressValueType]
    internal static bool isInitialized;
    [FixedAddressValueType]
    internal static Progress.State appDomainState;
    /// <summary>
    /// OnAppDomainUnload does its work only while this is nonzero. ResetExitCallbackCount sets it
    /// to 0, which makes that handler return without touching qc.
    /// </summary>
    [FixedAddressValueType]
    internal static int exitCallbackCount;
    [FixedAddressValueType]
    internal static Progress.State mainProgressState;
    [FixedAddressValueType]
    internal static Progress.State lockState;
    /// <summary>
    /// Capacity, in entries, of the list whose start and end pointers follow.
    /// _initatexit_app_domain sets it to 32 for a 128-byte block, which is 4 bytes per entry.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    [FixedAddressValueType]
    internal static ObjectSlot objectSlot;
    /// <summary>
    /// Both fields hold values returned by _encode_pointer, not raw addresses. They are equal right
    /// after _initatexit_app_domain, which marks the list as holding no entries yet.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Declared extern with MethodImplOptions.Unmanaged and no DllImport, so no library or calling
    /// convention is named here, and PreserveSig passes the native return through as is. The other
    /// declarations of this form below follow the same pattern.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _getFiberPtrId();

    /// <summary>
    /// The msvcrt imports use Cdecl, where the caller pops the arguments. SetLastError=true makes
    /// the marshaller save the thread's last Win32 error after each call so
    /// Marshal.GetLastWin32Error can read it. SuppressUnmanagedCodeSecurity skips the per-call
    /// stack walk for unmanaged-code permission.
    /// </summary>
    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    /// <summary>
    /// The kernel32 and gdi32 imports use StdCall, where the callee pops its own arguments.
    /// Declaring the wrong convention would leave the stack unbalanced after each call.
    /// </summary>
    [DllImport("kernel32", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    /// <summary>
    /// InitializeNativeModule calls this two-argument form with the text read back from the cookie
    /// cell and the caught exception. The bare catch calls it with an explicitly typed null
    /// exception.
    /// </summary>
    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bca(string p0, Exception p1);

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bca(string p0);

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bcb();

    /// <summary>
    /// HandleCallbackFailure passes the exception that started the failure path first. The second
    /// argument is the exception raised while cleaning up, or null when that second throw was not
    /// an Exception.
    /// </summary>
    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bcc(Exception p0, Exception p1);

    /// <summary>
    /// Takes a managed EventHandler, so the marshaller hands native code a callable pointer for the
    /// delegate. ReportUnloadRegistrationFailure passes it a delegate for OnAppDomainUnload.
    /// </summary>
    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bcd(EventHandler p0);

    /// <summary>
    /// OnProcessExit calls this only while qk is set. It runs the C runtime's exit-time cleanup and
    /// returns without ending the process.
    /// </summary>
    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    /// <summary>
    /// _initatexit_m and _initatexit_app_domain keep their new list blocks only in the encoded form
    /// this call returns.
    /// </summary>
    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* p0);

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* p0);

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("msvcrt", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Builds a managed string from the zero-terminated byte string at p0, reading up to the first
    /// zero byte. It hands that string to Vcl.Native.Access.VCL_LoadLibrary and returns the IntPtr
    /// it gets back as a raw pointer, so p0 must point to a terminated string.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static unsafe void* VCL_LoadLibrary(sbyte* p0) => Vcl.Native.Access.VCL_LoadLibrary(new string(p0)).ToPointer();

    /// <summary>
    /// With ThisCall the first argument is the object pointer of a native member function, passed
    /// in ECX on x86. So p0 must address a live object of the declared type, and the same holds for
    /// every ThisCall import below.
    /// </summary>
    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bcf(TSLVCSimpleGenericBuffer* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bcg(int p0, int p1, int p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bch(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bci(int p0, TSLUniVCBufferProxy* p1);

    [SuppressUnmanagedCodeSecurity]
    public static unsafe void* @new(uint p0) => Vcl.Native.Memory.Alloc(p0);

    [SuppressUnmanagedCodeSecurity]
    public static unsafe void delete(void* p0) => Vcl.Native.Memory.Free(p0);

    /// <summary>
    /// Both the bool argument and the bool result are marshalled as one byte (UnmanagedType.U1),
    /// the size of a C++ bool, rather than the four-byte Win32 BOOL that is the default.
    /// </summary>
    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool bcj(TSLVCSimpleGenericBuffer* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// ReleaseImageBuffer calls this with an image buffer pointer reinterpreted as
    /// TMLVCSimpleMediaBuffer*.
    /// </summary>
    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bck(TMLVCSimpleMediaBuffer* p0);

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int abs(int p0);

    /// <summary>
    /// DeleteDC releases a device context, such as one made by CreateCompatibleDC below; a nonzero
    /// result means success.
    /// </summary>
    [DllImport("gdi32", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DeleteDC(HDC__* p0);

    /// <summary>
    /// GetDIBits copies p3 scan lines, starting at line p2 of bitmap p1, into the buffer p4 in the
    /// format described by p5. It returns the number of lines copied, or 0 on failure; a null p4
    /// makes it fill in p5 only.
    /// </summary>
    [DllImport("gdi32", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDIBits(HDC__* p0, HBITMAP__* p1, uint p2, uint p3, void* p4, tagBITMAPINFO* p5, uint p6);

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// CreateCompatibleDC returns a memory device context matching p0; a null p0 means a context
    /// compatible with the screen.
    /// </summary>
    [DllImport("gdi32", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HDC__* CreateCompatibleDC(HDC__* p0);

    [DllImport("gdi32", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint RealizePalette(HDC__* p0);

    [DllImport("gdi32", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetDIBits(HDC__* p0, HBITMAP__* p1, uint p2, uint p3, void* p4, tagBITMAPINFO* p5, uint p6);

    /// <summary>
    /// SelectPalette returns the palette that was selected before. The int p2 chooses whether the
    /// palette is forced into the background. RealizePalette must follow for the mapping to take
    /// effect.
    /// </summary>
    [DllImport("gdi32", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HPALETTE__* SelectPalette(HDC__* p0, HPALETTE__* p1, int p2);

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Wrapped by GetObject further down, which forwards its three arguments and its int result
    /// unchanged.
    /// </summary>
    [DllImport("gdi32", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetObjectW(void* p0, int p1, void* p2);

    /// <summary>
    /// bcl is overloaded on its second parameter, taking TSLUniVCBufferProxy* here and
    /// TMLVCSimpleMediaBuffer* further down. Both bind to the same export name bcl, so the C#
    /// overload only changes how the second pointer is typed.
    /// </summary>
    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe TMLVCSimpleMediaBuffer* bcl(TMLVCSimpleMediaBuffer* p0, TSLUniVCBufferProxy* p1);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bcm(TSLVCSimpleGenericBuffer* p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bcn(TSLVCSimpleGenericBuffer* p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.dq* bco(std.dq* p0, std.dq* p1);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bcp(std.dq* p0);

    /// <summary>
    /// GetLogicErrorMessage and GetRuntimeErrorMessage call this with the std.dq stored 12 bytes
    /// into their error objects, and return its sbyte* result without copying it.
    /// </summary>
    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* bcq(std.dq* p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeHandleA* bcr(NativeHandleA* p0, NativeHandleA* p1);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeHandleB* bcs(NativeHandleB* p0, NativeHandleB* p1);

    [DllImport("gdi32", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DeleteObject(void* p0);

    [DllImport("msvcrt", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bct(void* p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bcu(TSLVCSimpleGenericBuffer* p0, TSLVCSimpleGenericBuffer* p1);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe TMLVCSimpleMediaBuffer* bcl(TMLVCSimpleMediaBuffer* p0, TMLVCSimpleMediaBuffer* p1);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* bcv(std.exception* p0, std.exception* p1);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bcw(std.exception* p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* bcx(std.exception* p0);

    /// <summary>
    /// Each VL* declaration from here on takes an int p0 first, as do the managed wrappers
    /// VLDSVideoPlayer_Start and VLBitmap_SetWidth, which resolve that p0 through
    /// Vcl.Native.NativeObject.FromHandle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLAVIPlayer_Pump(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLAVIPlayer_Pause(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLAVIPlayer_Resume(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLAVIPlayer_Start(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLAVIPlayer_Stop(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern long VLAVIPlayer_GetDurationTime(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern long VLAVIPlayer_GetIntCurrentTime(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLAVIPlayer_SetCurrentTime(int p0, long p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint VLAVIPlayer_GetFramesCount(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLAVIPlayer_SetCurrentFrame(int p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint VLAVIPlayer_GetCurrentFrame(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLCapture_ShowVideoSourceDialog(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLCapture_ShowVideoFormatDialog(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLCapture_Open(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLCapture_Close(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLCapture_Start(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLCapture_Stop(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VLCapture_GetEnabled(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLCapture_SetEnabled(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLCapture_SetConnected(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VLCapture_GetVC_Connected(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLVideoModes_GetCount(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLVideoModes_GetItem(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSIntegerAdjustmentProperty_GetValue(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSIntegerAdjustmentProperty_SetValue(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VLDSIntegerAdjustmentProperty_GetRangesSupported(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSIntegerAdjustmentProperty_GetDefault(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSIntegerAdjustmentProperty_GetDelta(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSIntegerAdjustmentProperty_GetMax(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSIntegerAdjustmentProperty_GetMin(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VLDSBooleanAdjustmentProperty_GetValue(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSBooleanAdjustmentProperty_SetValue(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSTVTuner_AutoTuneChannel(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSTVTuner_StoreAutoTune(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSTVTuner_GetInputIndex(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSTVTuner_SetInputIndex(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSTVTuner_GetTuningSpace(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSTVTuner_SetTuningSpace(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSTVTuner_GetCountryCode(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSTVTuner_SetCountryCode(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSTVTuner_GetChannel(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSTVTuner_SetChannel(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSTVTuner_GetFormat(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSTVTuner_SetFormat(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSTVTuner_GetInputCount(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSTVTuner_GetSignal(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSTVTuner_GetChannelMax(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSTVTuner_GetChannelMin(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSTVTuner_GetAudioFrequency(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSTVTuner_GetVideoFrequency(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VLDSTVTuner_GetAvailable(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool DSVLAudioCaptureDevice_GetDeviceList(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSCapture_Open(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSCapture_Close(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSCapture_Start(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSCapture_Stop(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VLDSCapture_ShowVideoDialog(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VLDSCapture_ShowAudioDialog(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VLDSCapture_GetEnabled(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSCapture_SetEnabled(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSCapture_SetDigitalVideo(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VLDSCapture_GetCCAvailable(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSCapture_SetConnected(int p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSCapture_GetVC_DigitalVideo(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSCapture_GetVC_VideoModes(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSCapture_GetVC_CrossbarDialogs(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSCapture_GetVC_AudioSources(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLDSCapture_GetVC_VideoSources(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool VLDSCapture_GetVC_Connected(int p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bfp(sbyte* p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bfq(sbyte* p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bfr(sbyte* p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bfs(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSImageDisplay_Clear(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSImageDisplay_Start(int p0, int p1, int p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSVideoPlayer_Pause(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSVideoPlayer_Resume(int p0);

    /// <summary>
    /// Looks the handle up with Vcl.Native.NativeObject.FromHandle. A null result makes the ?. skip
    /// Start. A non-null object that is not a TVLDSVideoPlayer makes the explicit cast throw
    /// InvalidCastException before anything runs.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static void VLDSVideoPlayer_Start(int p0) => ((Vcl.Engine.TVLDSVideoPlayer)Vcl.Native.NativeObject.FromHandle(p0))?.Start();

    /// <summary>
    /// Same lookup, cast and null handling as VLDSVideoPlayer_Start, ending in Stop instead.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static void VLDSVideoPlayer_Stop(int p0) => ((Vcl.Engine.TVLDSVideoPlayer)Vcl.Native.NativeObject.FromHandle(p0))?.Stop();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSVideoPlayer_FrameStep(int p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSVideoPlayer_Open(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSVideoPlayer_Pump(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint VLDSVideoPlayer_GetCanFrameStep(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint VLDSVideoPlayer_GetAudioCodec(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint VLDSVideoPlayer_GetVideoCodec(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern long VLDSVideoPlayer_GetDurationTime(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern long VLDSVideoPlayer_GetDSCurrentTime(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSVideoPlayer_SetDSCurrentTime(int p0, long p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern long VLDSVideoPlayer_GetCurrentFrame(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLDSVideoPlayer_SetCurrentFrame(int p0, long p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern long VLDSVideoPlayer_GetFramesCount(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLImageDisplay_Clear(int p0);

    /// <summary>
    /// Unlike the player wrappers this has no ?., so a handle that FromHandle maps to null throws
    /// NullReferenceException. The byte pointer and length go to TVLBitmap.FromBuffer unchanged.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static unsafe void VLBitmap_FromBuffer(int p0, byte* p1, int p2) => ((Vcl.Engine.TVLBitmap)Vcl.Native.NativeObject.FromHandle(p0)).FromBuffer(p1, p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void VLBitmap_ToBuffer(int p0, byte* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bgo(int p0, HBITMAP__** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HDC__* VLBitmap_GetDC(int p0);

    /// <summary>
    /// Uses the same unguarded lookup as VLBitmap_FromBuffer; VLBitmap_SetWidth below follows the
    /// same pattern for the width.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static void VLBitmap_SetHeight(int p0, int p1) => ((Vcl.Engine.TVLBitmap)Vcl.Native.NativeObject.FromHandle(p0)).SetHeight(p1);

    [SuppressUnmanagedCodeSecurity]
    public static void VLBitmap_SetWidth(int p0, int p1) => ((Vcl.Engine.TVLBitmap)Vcl.Native.NativeObject.FromHandle(p0)).SetWidth(p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLBitmap_GetVC_Height(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VLBitmap_GetVC_Width(int p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HBITMAP__* bgu(int p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bgv(HBITMAP__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VLCommonImageDisplay_Clear(int p0);

    /// <summary>
    /// This overload is native and takes a pointer to an HBITMAP__ pointer. The int overload below
    /// resolves p0 through FromHandle, casts it to TVLImageDisplay and calls its managed
    /// DisplayBitmap with p1.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void VLCommonImageDisplay_DisplayBitmap(int p0, HBITMAP__** p1);

    [SuppressUnmanagedCodeSecurity]
    public static void VLCommonImageDisplay_DisplayBitmap(int p0, int p1) => ((Vcl.Engine.TVLImageDisplay)Vcl.Native.NativeObject.FromHandle(p0)).DisplayBitmap(p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bgy(int p0, HBITMAP__** p1, HBITMAP__** p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bgz(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bha(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bhb(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern long bhc(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern long bhd(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint bhe(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bhf(int p0, int p1, int p2);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int VCL_CallAnsiStringGetMember(int p0, int p1);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void VCL_DestroyAnsiString(int p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* VCL_GetCString(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bhg(int p0, int p1);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bhh(sbyte* p0);

    [DllImport("VideoLabBasicW.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bhi(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bhj(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bhk(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bhl(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bhm(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bhn(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bho(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bhp(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bhq(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bhr(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bhs(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bht(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint bhu(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint bhv(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint bhw(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint bhx(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bhy(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool bhz(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int bia(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bib(int p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern float bic(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bid(int p0, float p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern float bie(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bif(int p0, float p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern float big(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void bih(int p0, float p1);

    /// <summary>
    /// __native_dllmain_reason uses uint.MaxValue to mean unset, so every other value, 0 included,
    /// counts as set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool IsDllMainReasonSet() {
        return (__native_dllmain_reason != uint.MaxValue);
    }
    /// <summary>
    /// 1 is DLL_PROCESS_ATTACH among the Win32 DllMain reason codes, and the detach test below
    /// compares with DLL_PROCESS_DETACH, which is 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool IsDllMainProcessAttach() {
        return (__native_dllmain_reason == 1);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool IsDllMainProcessDetach() {
        return (__native_dllmain_reason == 0);
    }
    /// <summary>
    /// Uses the same uint.MaxValue marker for an unset value as the DllMain reason.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool IsVcclritReasonSet() {
        return (__native_vcclrit_reason != uint.MaxValue);
    }
    /// <summary>
    /// True in three cases: the DllMain reason is unset, the vcclrit reason is set, or the DllMain
    /// reason is neither 1 nor 0. For example, reason 2 with the vcclrit reason unset gives true by
    /// the third test. Reason 1 with the vcclrit reason unset gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool IsNativeShutdownPending() {
        return (__native_dllmain_reason == uint.MaxValue || __native_vcclrit_reason != uint.MaxValue || (__native_dllmain_reason != 1 && __native_dllmain_reason != 0));
    }
    /// <summary>
    /// Has the same void*-to-int shape as OnProcessExit, but ignores the cookie, does nothing
    /// beyond passing a boxed int.MaxValue to GC.KeepAlive, and returns 0.
    /// </summary>
    static internal unsafe int DummyExitCallback([In] void* cookie) {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }
    /// <summary>
    /// True when aoj() holds while pz is false, or when aok() holds while qb is false and
    /// __native_startup_state is still __uninitialized. OnProcessExit clears both pz and qb, so
    /// after it runs only the two calls and the startup state decide.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool NeedsStartupCleanup() {
        return ((aoj() && !pz) || (aok() && !qb && __native_startup_state == __enative_startup_state.__uninitialized));
    }
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool IsAppDomainReady() {
        return qa;
    }
    static internal void ResetExitCallbackCount() {
        exitCallbackCount = 0;
    }
    /// <summary>
    /// Re-arms OnAppDomainUnload. After this, the next call that finds exitCallbackCount nonzero
    /// runs its cleanup again and decrements qc once more.
    /// </summary>
    static internal void ResetExitGuard() {
        exitGuard = 0;
    }
    static internal void ClearInitialized() {
        isInitialized = false;
    }
    static internal void ResetMainProgressState() {
        mainProgressState = Progress.State.__uninitialized;
    }
    static internal void ResetAppDomainState() {
        appDomainState = Progress.State.__uninitialized;
    }
    static internal void ResetLockState() {
        lockState = Progress.State.__uninitialized;
    }
    static internal void ResetStartupState() {
        startupState = Progress.State.__uninitialized;
    }
    /// <summary>
    /// Replaces the text held by the cookie's GC handle before calling aon, so a later
    /// GetHandleCellMessage on the same cookie reads this message. The cookie must already hold a
    /// live handle from AllocateModuleCookie, because SetHandleCellMessage only changes the target
    /// of an existing handle.
    /// </summary>
    static internal unsafe void ReportDefaultAppDomainLoadFailure([In] LanguageSupport* pUnmanagedMemory) {
        SetHandleCellMessage((CookieCell*)pUnmanagedMemory, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        aon();
    }
    /// <summary>
    /// The message is stored first. Then OnAppDomainUnload is wrapped in a new EventHandler and
    /// passed to bcd. The stored text stays what GetHandleCellMessage returns for this cookie until
    /// something replaces it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void ReportUnloadRegistrationFailure([In] LanguageSupport* pUnmanagedMemory) {
        SetHandleCellMessage((CookieCell*)pUnmanagedMemory, "The C++ module failed to load during registration for the unload events.\n");
        bcd(new EventHandler(OnAppDomainUnload));
    }
    /// <summary>
    /// A plain call. HandleCallbackFailure goes through this method, while OnAppDomainUnload calls
    /// _app_exit_callback directly.
    /// </summary>
    static internal void RunAppExitCallback() {
        _app_exit_callback();
    }
    /// <summary>
    /// Runs _exit_callback first, then clears pz. Only while qk is set does it call _cexit, put
    /// __native_startup_state back to __uninitialized and clear qk, so a repeated call skips
    /// _cexit. qb is cleared on every call, the cookie is never read and the result is 0.
    /// </summary>
    static internal unsafe int OnProcessExit([In] void* cookie) {
        _exit_callback();
        pz = false;
        if (qk)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            qk = false;
        }
        qb = false;
        return 0;
    }
    /// <summary>
    /// ReliabilityContract and PrePrepareMethod have the runtime prepare this method ahead of time,
    /// so it can run inside a constrained execution region without a JIT failure partway through.
    /// Interlocked.Exchange returns the old guard value, so among racing callers only the one that
    /// swaps 0 for 1 goes on.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    static internal void OnAppDomainUnload([In] object source, [In] EventArgs arguments) {
        if (exitCallbackCount != 0 && Interlocked.Exchange(ref exitGuard, 1) == 0)
        {
            bool flag3;
            // The decrement result is taken before _app_exit_callback runs, so whether ape runs
            // depends on the count at this moment. Example: qc 1 becomes 0, flag3 is true and ape
            // runs after the callback. qc 2 becomes 1 and ape is skipped.
            flag3 = (Interlocked.Decrement(ref qc) == 0);
            _app_exit_callback();
            if (flag3)
                ape();
        }
    }
    /// <summary>
    /// Undoes one increment of qc made by InitializeNativeModule and runs the same exit sequence as
    /// OnAppDomainUnload, but without the exitCallbackCount and exitGuard checks. Anything thrown
    /// along the way goes to bcc together with innerException, and pUnmanagedMemory is not read.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void HandleCallbackFailure([In] LanguageSupport* pUnmanagedMemory, [In] Exception innerException)
    {
        try {
            bool flag4;
            flag4 = (Interlocked.Decrement(ref qc) == 0);
            RunAppExitCallback();
            if (flag4)
                ape();
        }
        catch (Exception ex) {
            bcc(innerException, ex);
        }
        catch {
            // The untyped catch handles a throw that is not an Exception and so has no object to
            // pass, which is why bcc gets null as its second argument.
            bcc(innerException, null);
        }
    }
    /// <summary>
    /// Stores the generic load-failure text in the cookie first. If apb then throws, the catch
    /// blocks read back that text, or whatever replaced it in the meantime. The cookie must already
    /// hold a handle from AllocateModuleCookie.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    static internal unsafe void InitializeNativeModule([In] LanguageSupport* pUnmanagedMemory)
    {
        bool countIncremented;
        countIncremented = false;
        // The increment of qc and the setting of countIncremented sit in a finally block inside a
        // constrained region. That way a thread abort cannot land between the two. If it could,
        // the failure path might undo a count that was never taken, or leave a count that was
        // taken.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
            SetHandleCellMessage((CookieCell*)pUnmanagedMemory, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try {}
            finally {
                Interlocked.Increment(ref qc);
                countIncremented = true;
            }
            apb(pUnmanagedMemory);
        }
        catch (Exception ex) {
            // The count is undone only when the finally block ran. A throw from
            // SetHandleCellMessage comes before it, when qc was never raised, so
            // HandleCallbackFailure is skipped. bca is called in both cases, after any cleanup.
            if (countIncremented)
                HandleCallbackFailure(pUnmanagedMemory, ex);
            bca(GetHandleCellMessage((CookieCell*)pUnmanagedMemory), ex);
        }
        catch {
            if (countIncremented)
                HandleCallbackFailure(pUnmanagedMemory, null);
            // The cast gives the null a type, which picks the two-argument bca overload.
            bca(GetHandleCellMessage((CookieCell*)pUnmanagedMemory), (Exception)null);
        }
    }
    /// <summary>
    /// Treats the module cookie as a GC handle cell: its first four bytes receive a new handle with
    /// a null target, and the same pointer comes back. ReleaseModuleCookie frees that handle and
    /// zeroes the cell again.
    /// </summary>
    static internal unsafe LanguageSupport* AllocateModuleCookie(LanguageSupport* pUnmanagedMemory) {
        AllocateGcHandleCell((CookieCell*)pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    static internal unsafe void ReleaseModuleCookie(LanguageSupport* pUnmanagedMemory) {
        FreeGcHandleCell((CookieCell*)pUnmanagedMemory);
    }
    /// <summary>
    /// GCHandle.Alloc(null) makes a Normal handle whose target SetHandleCellMessage can set later.
    /// The handle value is stored as an int through an int* cast, and every reader here reads it
    /// back the same way.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe CookieCell* AllocateGcHandleCell([In] CookieCell* pUnmanagedMemory) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
        *((int*)pUnmanagedMemory) = ptr.ToInt32();
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Frees the handle and writes 0 to the cell. A second call on the same cell then converts
    /// IntPtr.Zero to a GCHandle, which throws InvalidOperationException.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeGcHandleCell([In] CookieCell* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    /// <summary>
    /// Changes only the target of the existing handle and allocates nothing, so the cell must hold
    /// a live handle. It returns the same cell pointer for chaining.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe CookieCell* SetHandleCellMessage([In] CookieCell* pUnmanagedMemory, [In] string managedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Target = managedMemory;
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Casts the target to string. A handle still holding the null set by AllocateGcHandleCell
    /// yields null, and a target that is not a string throws InvalidCastException.
    /// </summary>
    static internal unsafe string GetHandleCellMessage([In] CookieCell* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (string)gCHandle.Target;
    }
    static internal unsafe void RegisterAtexitCallback() {
        _atexit_m_appdomain(&apu);
    }
    /// <summary>
    /// Calls app only when apq() reports false, then returns a fresh apq() result, so the caller
    /// sees false if app did not change what apq() reports. Both _initatexit_* methods build their
    /// lists only when this returns true.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool EnsureAtexitInitialized() {
        if (!apq())
            app();
        return apq();
    }
    /// <summary>
    /// Allocates 128 bytes of unmanaged memory with a capacity of 32 entries, which is 128 / 32 = 4
    /// bytes each. qr and qs get the same encoded pointer, so start equals end and the list is
    /// empty. Returns 1 once set up. Returns 0 and leaves qr, qs and qq untouched when
    /// EnsureAtexitInitialized returns false.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe int _initatexit_m() {
        bool flag;
        int result;
        flag = true;
        result = 0;
        if (EnsureAtexitInitialized() == flag) {
            IntPtr local;
            local = Marshal.AllocHGlobal(128);
            qr = (delegate*<void>*)_encode_pointer(local.ToPointer());
            qs = qr;
            qq = 32u;
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Same 128-byte, 32-entry setup as _initatexit_m, but into the fixed-address app-domain
    /// fields. It returns 1 from both branches, so the result does not show whether the list was
    /// built. AllocHGlobal throws OutOfMemoryException rather than returning zero when memory runs
    /// out.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe int _initatexit_app_domain() {
        bool flag;
        flag = true;
        if (EnsureAtexitInitialized() == flag) {
            IntPtr local;
            local = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(local.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }
    /// <summary>
    /// Zeroes the slot's first four bytes before handing the slot and the object to aqc, so aqc
    /// starts from a cell that GetObjectSlot would read as empty.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void SetObjectSlot([In] ObjectSlot* pUnmanagedMemory, [In] object managedMemory) {
        *((int*)pUnmanagedMemory) = 0;
        aqc(pUnmanagedMemory, managedMemory);
    }
    /// <summary>
    /// Reads the first four bytes as an unsigned value, and 0 means empty and yields null.
    /// Otherwise it returns the GCHandle itself boxed as a ValueType, not the handle's target, so a
    /// caller has to unbox it to GCHandle to reach the object.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe ValueType GetObjectSlot([In] ObjectSlot* pUnmanagedMemory) {
        uint value = (uint)(*((int*)pUnmanagedMemory));
        if (value != 0)
        {
            IntPtr ptr = new IntPtr(value);
            return (ValueType)GCHandle.FromIntPtr(ptr);
        }
        return null;
    }
    /// <summary>
    /// Uses the module that defines ThisModule, which is the module whose metadata
    /// ResolveMethodPointer resolves tokens against.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    static internal System.ModuleHandle GetThisModuleHandle() {
        return typeof(ThisModule).Module.ModuleHandle;
    }
    /// <summary>
    /// The pointer argument is never called. Its value is read as a metadata method token, such as
    /// a MethodDef token with 0x06 in its top byte, and resolved in this module. The native entry
    /// point from GetFunctionPointer is returned. A value that is not a valid method token here
    /// makes ResolveMethodHandle throw.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        RuntimeMethodHandle runtimeMethodHandle = GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken);
        IntPtr intPtr = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)intPtr.ToPointer();
    }
    /// <summary>
    /// The Sender argument is ignored: the object handed to the handler is the target of the second
    /// handle in the callback block. Both handles are only read, never freed, and a new EventArgs
    /// is built for each call. A first handle whose target is not an EventHandler throws
    /// InvalidCastException.
    /// </summary>
    static internal unsafe void InvokeStopEvent([In] Native.SLGenericFilter._CALLBACK_StopEvent_* pUnmanagedMemory, int Sender) {
        IntPtr ptr;
        object target;
        IntPtr ptr2;
        GCHandle gCHandle3;
        GCHandle gCHandle4;
        ptr = new IntPtr(*(int*)(void**)(((int)pUnmanagedMemory) + 4));
        gCHandle4 = (GCHandle)ptr;
        target = gCHandle4.Target;
        ptr2 = new IntPtr(*(int*)pUnmanagedMemory);
        gCHandle3 = (GCHandle)ptr2;
        ((EventHandler)gCHandle3.Target)(target, new EventArgs());
    }
    /// <summary>
    /// Follows the deleting-destructor convention. FreeStopEventCallback always tears down the callback's contents.
    /// The memory itself is freed only when bit 0 of deleteFlag is set. The pointer is returned
    /// either way, even after it has been freed, so callers must not use it when bit 0 was set.
    /// </summary>
    static internal unsafe void* DestroyStopEventCallback([In] Native.SLGenericFilter._CALLBACK_StopEvent_* pUnmanagedMemory, uint deleteFlag) {
        FreeStopEventCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Layout is the same as the stop callback: delegate at offset 0, sender at offset 4.
    /// FrameRate is passed through unchanged in the event arguments.
    /// </summary>
    static internal unsafe void InvokeStartEvent([In] Native.SLGenericFilter._CALLBACK_StartEvent_* pUnmanagedMemory, int Sender, float FrameRate) {
        IntPtr ptr;
        object target;
        IntPtr ptr2;
        GCHandle gCHandle3;
        GCHandle gCHandle4;
        ptr = new IntPtr(*(int*)(void**)(((int)pUnmanagedMemory) + 4));
        gCHandle4 = (GCHandle)ptr;
        target = gCHandle4.Target;
        ptr2 = new IntPtr(*(int*)pUnmanagedMemory);
        gCHandle3 = (GCHandle)ptr2;
        ((VideoStartEvent)gCHandle3.Target)(target, new VideoStartEventArgs(FrameRate));
    }
    /// <summary>
    /// For example, deleteFlag 3 has bit 0 set, so after FreeStartEventCallback the block goes to
    /// delete. deleteFlag 2 leaves bit 0 clear, and the block stays allocated for whoever owns it.
    /// </summary>
    static internal unsafe void* DestroyStartEventCallback([In] Native.SLGenericFilter._CALLBACK_StartEvent_* pUnmanagedMemory, uint deleteFlag) {
        FreeStartEventCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Wraps BufferIn and BufferOut in new VideoBuffer objects on each call and turns
    /// *SendOutputData into a bool before the handler runs. Example: native code passes 5, so the
    /// args start as true. If the handler leaves the value alone, 1 is written back, not 5.
    /// </summary>
    static internal unsafe void InvokeProcessDataEvent([In] Native.SLGenericFilter._CALLBACK_ProcessDataEvent_* pUnmanagedMemory, int Sender, TSLUniVCBufferProxy* BufferIn, TSLUniVCBufferProxy* BufferOut, int* SendOutputData) {
        VideoProcessDataEventArgs videoProcessDataEventArgs;
        IntPtr ptr;
        object target;
        IntPtr ptr2;
        GCHandle gCHandle3;
        GCHandle gCHandle4;
        int flag3;
        videoProcessDataEventArgs = new VideoProcessDataEventArgs(new VideoBuffer(BufferIn), new VideoBuffer(BufferOut), *SendOutputData != 0);
        ptr = new IntPtr(*(int*)(void**)(((int)pUnmanagedMemory) + 4));
        gCHandle4 = (GCHandle)ptr;
        target = gCHandle4.Target;
        ptr2 = new IntPtr(*(int*)pUnmanagedMemory);
        gCHandle3 = (GCHandle)ptr2;
        ((VideoProcessDataEvent)gCHandle3.Target)(target, videoProcessDataEventArgs);
        // The write-back happens only after the handler returns normally. If the handler throws,
        // *SendOutputData keeps its incoming value.
        bool obj3 = videoProcessDataEventArgs.SendOutputData;
        if (obj3)
            flag3 = 1;
        else
            flag3 = 0;
        *SendOutputData = flag3;
    }
    /// <summary>
    /// FreeProcessDataEventCallback runs before delete, so the callback's contents are released
    /// while the block that holds them is still allocated.
    /// </summary>
    static internal unsafe void* DestroyProcessDataEventCallback([In] Native.SLGenericFilter._CALLBACK_ProcessDataEvent_* pUnmanagedMemory, uint deleteFlag) {
        FreeProcessDataEventCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// GCHandle.Alloc makes a Normal handle, which keeps the delegate alive without pinning it, and
    /// only the handle value goes into the slot's first four bytes. Each handle made here needs
    /// exactly one matching FreeEventHandlerSlot.
    /// </summary>
    static internal unsafe GcHandleBox* CreateEventHandlerSlot(GcHandleBox* AnInstance, EventHandler AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    /// <summary>
    /// This SpecialName overload makes a second, independent handle to the source slot's target.
    /// Source and copy must each be freed, and freeing one leaves the other usable.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe GcHandleBox* CreateEventHandlerSlot(GcHandleBox* AnInstance, [In] GcHandleBox* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    /// <summary>
    /// After Free the cell holds 0, and any later GetEventHandler on it fails when IntPtr.Zero is
    /// turned back into a GCHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeEventHandlerSlot(GcHandleBox* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    /// <summary>
    /// Returns null for a handle whose target is null, and throws InvalidCastException for a target
    /// that is not an EventHandler.
    /// </summary>
    static internal unsafe EventHandler GetEventHandler(GcHandleBox* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (EventHandler)gCHandle.Target;
    }
    /// <summary>
    /// Accepts any object, null included. The GcHandleCell helpers mirror the EventHandler ones but
    /// keep an untyped target.
    /// </summary>
    static internal unsafe GcHandleCell* CreateObjectSlot(GcHandleCell* AnInstance, [In] object AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    /// <summary>
    /// A source whose target is null gives a copy that also holds null, still backed by its own
    /// handle that must be freed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe GcHandleCell* CreateObjectSlot(GcHandleCell* AnInstance, [In] GcHandleCell* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeObjectSlot([In] GcHandleCell* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    /// <summary>
    /// Does no cast, so any target, null included, comes back as it was stored.
    /// </summary>
    static internal unsafe object GetObjectFromSlot([In] GcHandleCell* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return gCHandle.Target;
    }
    /// <summary>
    /// VideoStartEvent is the delegate type InvokeStartEvent casts its first handle to. A slot made
    /// here keeps that delegate reachable while only native memory refers to it.
    /// </summary>
    static internal unsafe VideoStartEventSlot* CreateVideoStartEventSlot(VideoStartEventSlot* AnInstance, VideoStartEvent AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe VideoStartEventSlot* CreateVideoStartEventSlot(VideoStartEventSlot* AnInstance, [In] VideoStartEventSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeVideoStartEventSlot([In] VideoStartEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    static internal unsafe VideoStartEvent GetVideoStartEvent([In] VideoStartEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (VideoStartEvent)gCHandle.Target;
    }
    /// <summary>
    /// The Free routines for all slot types do the same thing, but the Get routines cast to
    /// different delegate types. So a slot read through the wrong Get throws InvalidCastException.
    /// </summary>
    static internal unsafe VideoProcessDataEventSlot* CreateVideoProcessDataEventSlot(VideoProcessDataEventSlot* AnInstance, VideoProcessDataEvent AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe VideoProcessDataEventSlot* CreateVideoProcessDataEventSlot(VideoProcessDataEventSlot* AnInstance, [In] VideoProcessDataEventSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeVideoProcessDataEventSlot([In] VideoProcessDataEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    static internal unsafe VideoProcessDataEvent GetVideoProcessDataEvent([In] VideoProcessDataEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (VideoProcessDataEvent)gCHandle.Target;
    }
    /// <summary>
    /// Normalizes *Populated and *Finished to 0 or 1 in two byte flags and builds
    /// VideoGenerateEventArgs with Populated before Finished. After calling the handler it writes
    /// each flag back as 1 or 0. Example: *Populated 7 and *Finished 0 give args (true, false). If
    /// the handler sets Finished, both pointers end as 1.
    /// </summary>
    static internal unsafe void InvokeGenerateEvent([In] Native.VLGenericGen._CALLBACK_GenerateEvent_* pUnmanagedMemory, int Sender, TSLUniVCBufferProxy* BufferOut, int* Populated, int* Finished) {
        VideoGenerateEventArgs videoGenerateEventArgs;
        IntPtr ptr;
        object target;
        IntPtr ptr2;
        GCHandle gCHandle3;
        GCHandle gCHandle4;
        byte flag;
        byte flag2;
        // flag tracks Finished and flag2 tracks Populated throughout; the constructor below takes
        // flag2 first.
        if (*Finished == 0)
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        if (*Populated == 0)
        {
            flag2 = 0;
        }
        else
        {
            flag2 = 1;
        }
        videoGenerateEventArgs = new VideoGenerateEventArgs(new VideoBuffer(BufferOut), flag2 != 0, flag != 0);
        ptr = new IntPtr(*(int*)(void**)(((int)pUnmanagedMemory) + 4));
        gCHandle4 = (GCHandle)ptr;
        target = gCHandle4.Target;
        ptr2 = new IntPtr(*(int*)pUnmanagedMemory);
        gCHandle3 = (GCHandle)ptr2;
        ((VideoGenerateEvent)gCHandle3.Target)(target, videoGenerateEventArgs);
        // Each write-back reads its args property after the handler returns. A handler that
        // changes only one of them leaves the other at its normalized value, and a throw leaves
        // both pointers as they came in.
        bool obj3 = videoGenerateEventArgs.Populated;
        if (obj3)
            flag2 = 1;
        else
            flag2 = 0;
        *Populated = flag2;
        bool obj4 = videoGenerateEventArgs.Finished;
        if (obj4)
            flag = 1;
        else
            flag = 0;
        *Finished = flag;
    }
    static internal unsafe void* DestroyGenerateEventCallback([In] Native.VLGenericGen._CALLBACK_GenerateEvent_* pUnmanagedMemory, uint deleteFlag) {
        FreeGenerateEventCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// VideoGenerateEvent is the delegate type InvokeGenerateEvent casts the first handle of its
    /// callback block to.
    /// </summary>
    static internal unsafe VideoGenerateEventSlot* CreateVideoGenerateEventSlot(VideoGenerateEventSlot* AnInstance, VideoGenerateEvent AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe VideoGenerateEventSlot* CreateVideoGenerateEventSlot(VideoGenerateEventSlot* AnInstance, [In] VideoGenerateEventSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeVideoGenerateEventSlot([In] VideoGenerateEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    /// <summary>
    /// Throws InvalidCastException when the slot's target is some other delegate type, and returns
    /// null when the target is null.
    /// </summary>
    static internal unsafe VideoGenerateEvent GetVideoGenerateEvent([In] VideoGenerateEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (VideoGenerateEvent)gCHandle.Target;
    }
    /// <summary>
    /// A thin wrapper over gdi32 GetObjectW. h is a GDI object handle, c is the byte size of the
    /// buffer at pv, and the result is the number of bytes stored, or 0 on failure.
    /// </summary>
    static internal unsafe int GetObject([In] void* h, int c, [In] void* pv) {
        return GetObjectW(h, c, pv);
    }
    /// <summary>
    /// Reinterprets the image buffer pointer as a TMLVCSimpleMediaBuffer* and calls bck with it as
    /// the object pointer; no managed state is touched.
    /// </summary>
    static internal unsafe void ReleaseImageBuffer([In] TVLVCSimpleImageBuffer* pUnmanagedMemory) {
        bck((TMLVCSimpleMediaBuffer*)pUnmanagedMemory);
    }
    /// <summary>
    /// Alignment is in bits and has to be a power of two for the mask to round up to a multiple of
    /// it. Example: 10 pixels at 24 bits with alignment 32 gives (240 + 31) &amp; ~31 = 256, and
    /// 256 / 8 = 32 bytes. Alignment 0 makes the mask 0, so the result is 0.
    /// </summary>
    static internal int BytesPerScanLine(int PixelsPerScanline, int BitsPerPixel, int Alignment) {
        Alignment = Alignment - 1;
        return ((PixelsPerScanline * BitsPerPixel + Alignment) & ~Alignment) / 8;
    }
    /// <summary>
    /// Writes the int 3 at offset 28, the value that GetImageChannelCount returns and
    /// GetImageByteSize and GetImageSize multiply by. Also writes a zero byte at offset 24. The
    /// offsets are added to the pointer after a cast to int, so they assume 32-bit addresses.
    /// </summary>
    static internal unsafe void InitImageBuffer([In] TVLVCSimpleImageBuffer* pUnmanagedMemory) {
        *((int*)((void**)(((int)pUnmanagedMemory) + 28))) = 3;
        *((sbyte*)((void**)(((int)pUnmanagedMemory) + 24))) = 0;
    }
    /// <summary>
    /// The product of aup, auq and the offset-28 value, in int arithmetic with no overflow check.
    /// For example, 4 and 2 with the value 3 set by InitImageBuffer give 24.
    /// </summary>
    static internal unsafe int GetImageByteSize([In] TVLVCSimpleImageBuffer* pUnmanagedMemory) {
        return aup(pUnmanagedMemory) * auq(pUnmanagedMemory) * *((int*)((void**)(((int)pUnmanagedMemory) + 28)));
    }
    /// <summary>
    /// ava fills result first. Then only its first int, cx of the Win32 SIZE, is multiplied by the
    /// offset-28 value, and cy stays as ava set it. For example, cx 100 with the value 3 becomes
    /// 300.
    /// </summary>
    static internal unsafe tagSIZE* GetImageSize([In] TVLVCSimpleImageBuffer* pUnmanagedMemory, [In] tagSIZE* result) {
        ava(pUnmanagedMemory, result);
        *((int*)result) = *((int*)((void**)(((int)pUnmanagedMemory) + 28))) * *((int*)result);
        return result;
    }
    /// <summary>
    /// Reinterprets the signed offset-28 value as uint, so a negative stored value would come back
    /// as a very large count.
    /// </summary>
    static internal unsafe uint GetImageChannelCount([In] TVLVCSimpleImageBuffer* pUnmanagedMemory) {
        return (uint)(*((int*)((void**)(((int)pUnmanagedMemory) + 28))));
    }
    /// <summary>
    /// Reads the std.dq stored 12 bytes into the logic_error and returns the byte-string pointer
    /// bcq gives for it. GetRuntimeErrorMessage below uses the same offset for runtime_error.
    /// </summary>
    static internal unsafe sbyte* GetLogicErrorMessage([In] std.logic_error* pUnmanagedMemory) {
        return bcq((std.dq*)((void**)(((int)pUnmanagedMemory) + 12)));
    }
    static internal unsafe sbyte* GetRuntimeErrorMessage([In] std.runtime_error* pUnmanagedMemory) {
        return bcq((std.dq*)((void**)(((int)pUnmanagedMemory) + 12)));
    }
    static internal unsafe void* DestroyProgressEventCallback([In] Native.VLAVIPlayer._CALLBACK_ProgressEvent_* pUnmanagedMemory, uint deleteFlag) {
        FreeProgressEventCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// These player, capture, display and logger blocks keep a single handle at offset 0, and the
    /// sender arrives as the native P1 argument. The target is cast to
    /// Native.VLDSVideoPlayer._ProgressEventBase_ even for this VLAVIPlayer callback, the same type
    /// CreateAviProgressSlot stores.
    /// </summary>
    static internal unsafe void InvokeProgressEvent([In] Native.VLAVIPlayer._CALLBACK_ProgressEvent_* pUnmanagedMemory, int P1, long P2, long P3, long P4) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        ((Native.VLDSVideoPlayer._ProgressEventBase_)gCHandle.Target).Delegate(P1, P2, P3, P4);
    }
    static internal unsafe void* DestroyAviEventCallback([In] Native.VLAVIPlayer._CALLBACK_EventHandler_* pUnmanagedMemory, uint deleteFlag) {
        FreeAviEventCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Casts to Native.VLDSVideoPlayer._EventHandlerBase_, the type CreateAviEventSlot stores, and
    /// forwards P1 unchanged.
    /// </summary>
    static internal unsafe void InvokeAviEvent([In] Native.VLAVIPlayer._CALLBACK_EventHandler_* pUnmanagedMemory, int P1) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        ((Native.VLDSVideoPlayer._EventHandlerBase_)gCHandle.Target).Delegate(P1);
    }
    static internal unsafe void* DestroyAviCaptionCallback([In] Native.VLAVIPlayer._CALLBACK_AVITextCaption_* pUnmanagedMemory, uint deleteFlag) {
        FreeAviCaptionCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Copies the native caption bytes into a new managed string before calling the delegate, so
    /// the handler never holds P2 itself. P2 must be zero-terminated.
    /// </summary>
    static internal unsafe void InvokeAviCaptionEvent([In] Native.VLAVIPlayer._CALLBACK_AVITextCaption_* pUnmanagedMemory, int P1, [In] sbyte* P2) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        ((Native.VLAVIPlayer._AVITextCaptionBase_)gCHandle.Target).Delegate(P1, new string(P2));
    }
    /// <summary>
    /// Stores the player's progress delegate type for the AVI player as well, so
    /// InvokeProgressEvent and InvokePlayerProgressEvent can both read a slot made here.
    /// </summary>
    static internal unsafe AviProgressSlot* CreateAviProgressSlot(AviProgressSlot* AnInstance, Native.VLDSVideoPlayer._ProgressEventBase_ AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe AviProgressSlot* CreateAviProgressSlot(AviProgressSlot* AnInstance, [In] AviProgressSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeAviProgressSlot([In] AviProgressSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    /// <summary>
    /// Same cast as InvokeProgressEvent, so a slot that passes here also passes there.
    /// </summary>
    static internal unsafe Native.VLDSVideoPlayer._ProgressEventBase_ GetAviProgressEvent([In] AviProgressSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (Native.VLDSVideoPlayer._ProgressEventBase_)gCHandle.Target;
    }
    /// <summary>
    /// Same as CreateObjectSlot with null: the cell gets a live handle with no target.
    /// GetObjectFromSlot then returns null, but FreeObjectSlot is still required.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe GcHandleCell* CreateNullObjectSlot(GcHandleCell* AnInstance) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    /// <summary>
    /// Holds the VLDSVideoPlayer event delegate type that InvokeAviEvent and InvokePlayerEvent both
    /// cast to.
    /// </summary>
    static internal unsafe AviEventSlot* CreateAviEventSlot(AviEventSlot* AnInstance, Native.VLDSVideoPlayer._EventHandlerBase_ AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe AviEventSlot* CreateAviEventSlot(AviEventSlot* AnInstance, [In] AviEventSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeAviEventSlot([In] AviEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    static internal unsafe Native.VLDSVideoPlayer._EventHandlerBase_ GetAviEvent([In] AviEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (Native.VLDSVideoPlayer._EventHandlerBase_)gCHandle.Target;
    }
    /// <summary>
    /// Holds the caption delegate whose Delegate InvokeAviCaptionEvent calls with the converted
    /// string.
    /// </summary>
    static internal unsafe AviCaptionSlot* CreateAviCaptionSlot(AviCaptionSlot* AnInstance, Native.VLAVIPlayer._AVITextCaptionBase_ AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe AviCaptionSlot* CreateAviCaptionSlot(AviCaptionSlot* AnInstance, [In] AviCaptionSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeAviCaptionSlot([In] AviCaptionSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    static internal unsafe Native.VLAVIPlayer._AVITextCaptionBase_ GetAviCaption([In] AviCaptionSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (Native.VLAVIPlayer._AVITextCaptionBase_)gCHandle.Target;
    }
    static internal unsafe void* DestroyCaptureEventCallback([In] Native.VLDSCapture._CALLBACK_EventHandler_* pUnmanagedMemory, uint deleteFlag) {
        FreeCaptureEventCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Same single-handle dispatch as InvokeAviEvent, but the target type is
    /// Native.VLDSCapture._EventHandlerBase_, so a slot filled by CreateAviEventSlot would fail
    /// this cast.
    /// </summary>
    static internal unsafe void InvokeCaptureEvent([In] Native.VLDSCapture._CALLBACK_EventHandler_* pUnmanagedMemory, int P1) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        ((Native.VLDSCapture._EventHandlerBase_)gCHandle.Target).Delegate(P1);
    }
    static internal unsafe void* DestroyRawCaptionCallback([In] Native.VLDSCapture._CALLBACK_OnRawCaptionData_* pUnmanagedMemory, uint deleteFlag) {
        FreeRawCaptionCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Converts P2 to a managed string the same way InvokeAviCaptionEvent does, then calls the
    /// Native.VLDSCapture._OnRawCaptionDataBase_ target.
    /// </summary>
    static internal unsafe void InvokeRawCaptionEvent([In] Native.VLDSCapture._CALLBACK_OnRawCaptionData_* pUnmanagedMemory, int P1, [In] sbyte* P2) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        ((Native.VLDSCapture._OnRawCaptionDataBase_)gCHandle.Target).Delegate(P1, new string(P2));
    }
    /// <summary>
    /// Capture event slots need their own handle even when they share a target with a player slot,
    /// because each Free call releases only the handle in its own cell.
    /// </summary>
    static internal unsafe CaptureEventSlot* CreateCaptureEventSlot(CaptureEventSlot* AnInstance, Native.VLDSCapture._EventHandlerBase_ AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe CaptureEventSlot* CreateCaptureEventSlot(CaptureEventSlot* AnInstance, [In] CaptureEventSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeCaptureEventSlot([In] CaptureEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    static internal unsafe Native.VLDSCapture._EventHandlerBase_ GetCaptureEvent([In] CaptureEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (Native.VLDSCapture._EventHandlerBase_)gCHandle.Target;
    }
    static internal unsafe RawCaptionSlot* CreateRawCaptionSlot(RawCaptionSlot* AnInstance, Native.VLDSCapture._OnRawCaptionDataBase_ AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe RawCaptionSlot* CreateRawCaptionSlot(RawCaptionSlot* AnInstance, [In] RawCaptionSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeRawCaptionSlot([In] RawCaptionSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    /// <summary>
    /// Returns null when the stored target is null; the caller then gets no delegate to call.
    /// </summary>
    static internal unsafe Native.VLDSCapture._OnRawCaptionDataBase_ GetRawCaptionData([In] RawCaptionSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (Native.VLDSCapture._OnRawCaptionDataBase_)gCHandle.Target;
    }
    static internal unsafe void* DestroyPlayerProgressCallback([In] Native.VLDSVideoPlayer._CALLBACK_ProgressEvent_* pUnmanagedMemory, uint deleteFlag) {
        FreePlayerProgressCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Same body as InvokeProgressEvent; only the callback block type differs. Both expect a
    /// Native.VLDSVideoPlayer._ProgressEventBase_ target, so one delegate object serves either.
    /// </summary>
    static internal unsafe void InvokePlayerProgressEvent([In] Native.VLDSVideoPlayer._CALLBACK_ProgressEvent_* pUnmanagedMemory, int P1, long P2, long P3, long P4) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        ((Native.VLDSVideoPlayer._ProgressEventBase_)gCHandle.Target).Delegate(P1, P2, P3, P4);
    }
    static internal unsafe void* DestroyPlayerEventCallback([In] Native.VLDSVideoPlayer._CALLBACK_EventHandler_* pUnmanagedMemory, uint deleteFlag) {
        FreePlayerEventCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Forwards P1 to the Native.VLDSVideoPlayer._EventHandlerBase_ target with no conversion.
    /// </summary>
    static internal unsafe void InvokePlayerEvent([In] Native.VLDSVideoPlayer._CALLBACK_EventHandler_* pUnmanagedMemory, int P1) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        ((Native.VLDSVideoPlayer._EventHandlerBase_)gCHandle.Target).Delegate(P1);
    }
    static internal unsafe PlayerProgressSlot* CreatePlayerProgressSlot(PlayerProgressSlot* AnInstance, Native.VLDSVideoPlayer._ProgressEventBase_ AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe PlayerProgressSlot* CreatePlayerProgressSlot(PlayerProgressSlot* AnInstance, [In] PlayerProgressSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreePlayerProgressSlot([In] PlayerProgressSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    static internal unsafe Native.VLDSVideoPlayer._ProgressEventBase_ GetPlayerProgressEvent([In] PlayerProgressSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (Native.VLDSVideoPlayer._ProgressEventBase_)gCHandle.Target;
    }
    /// <summary>
    /// The copy overload below allocates a fresh handle, so a PlayerEventSlot copied from another
    /// must be freed as well as the original.
    /// </summary>
    static internal unsafe PlayerEventSlot* CreatePlayerEventSlot(PlayerEventSlot* AnInstance, Native.VLDSVideoPlayer._EventHandlerBase_ AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe PlayerEventSlot* CreatePlayerEventSlot(PlayerEventSlot* AnInstance, [In] PlayerEventSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreePlayerEventSlot([In] PlayerEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    static internal unsafe Native.VLDSVideoPlayer._EventHandlerBase_ GetPlayerEvent([In] PlayerEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (Native.VLDSVideoPlayer._EventHandlerBase_)gCHandle.Target;
    }
    static internal unsafe void* DestroyMouseMoveCallback([In] Native.VLCommonDisplay._CALLBACK_MouseMoveEventHandler_* pUnmanagedMemory, uint deleteFlag) {
        FreeMouseMoveCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Passes P1 through P4 to the delegate in the same order, with no conversion.
    /// </summary>
    static internal unsafe void InvokeMouseMoveEvent([In] Native.VLCommonDisplay._CALLBACK_MouseMoveEventHandler_* pUnmanagedMemory, int P1, int P2, int P3, int P4) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        ((Native.VLCommonDisplay._MouseMoveEventHandlerBase_)gCHandle.Target).Delegate(P1, P2, P3, P4);
    }
    static internal unsafe void* DestroyMouseCallback([In] Native.VLCommonDisplay._CALLBACK_MouseEventHandler_* pUnmanagedMemory, uint deleteFlag) {
        FreeMouseCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// P2 becomes Vcl.MouseButton through a plain enum cast, which never checks the value, so a
    /// number with no named member reaches the handler unchanged. The other four ints pass straight
    /// through.
    /// </summary>
    static internal unsafe void InvokeMouseEvent([In] Native.VLCommonDisplay._CALLBACK_MouseEventHandler_* pUnmanagedMemory, int P1, int P2, int P3, int P4, int P5) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        ((Native.VLCommonDisplay._MouseEventHandlerBase_)gCHandle.Target).Delegate(P1, (Vcl.MouseButton) (P2), P3, P4, P5);
    }
    static internal unsafe void* DestroyDisplayEventCallback([In] Native.VLCommonDisplay._CALLBACK_EventHandler_* pUnmanagedMemory, uint deleteFlag) {
        FreeDisplayEventCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Forwards P1 to the Native.VLCommonDisplay._EventHandlerBase_ target unchanged.
    /// </summary>
    static internal unsafe void InvokeDisplayEvent([In] Native.VLCommonDisplay._CALLBACK_EventHandler_* pUnmanagedMemory, int P1) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        ((Native.VLCommonDisplay._EventHandlerBase_)gCHandle.Target).Delegate(P1);
    }
    static internal unsafe MouseMoveSlot* CreateMouseMoveSlot(MouseMoveSlot* AnInstance, Native.VLCommonDisplay._MouseMoveEventHandlerBase_ AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe MouseMoveSlot* CreateMouseMoveSlot(MouseMoveSlot* AnInstance, [In] MouseMoveSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeMouseMoveSlot([In] MouseMoveSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    static internal unsafe Native.VLCommonDisplay._MouseMoveEventHandlerBase_ GetMouseMoveEvent([In] MouseMoveSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (Native.VLCommonDisplay._MouseMoveEventHandlerBase_)gCHandle.Target;
    }
    /// <summary>
    /// Holds the mouse delegate type that InvokeMouseEvent casts to, separate from the mouse-move
    /// type used by InvokeMouseMoveEvent.
    /// </summary>
    static internal unsafe MouseSlot* CreateMouseSlot(MouseSlot* AnInstance, Native.VLCommonDisplay._MouseEventHandlerBase_ AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe MouseSlot* CreateMouseSlot(MouseSlot* AnInstance, [In] MouseSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeMouseSlot([In] MouseSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    static internal unsafe Native.VLCommonDisplay._MouseEventHandlerBase_ GetMouseEvent([In] MouseSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (Native.VLCommonDisplay._MouseEventHandlerBase_)gCHandle.Target;
    }
    /// <summary>
    /// Display event slots hold Native.VLCommonDisplay._EventHandlerBase_, which differs from the
    /// player and capture event types of the same short name, so each Get casts to its own.
    /// </summary>
    static internal unsafe DisplayEventSlot* CreateDisplayEventSlot(DisplayEventSlot* AnInstance, Native.VLCommonDisplay._EventHandlerBase_ AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe DisplayEventSlot* CreateDisplayEventSlot(DisplayEventSlot* AnInstance, [In] DisplayEventSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeDisplayEventSlot([In] DisplayEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    static internal unsafe Native.VLCommonDisplay._EventHandlerBase_ GetDisplayEvent([In] DisplayEventSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (Native.VLCommonDisplay._EventHandlerBase_)gCHandle.Target;
    }
    static internal unsafe void* DestroyLoggerProgressCallback([In] Native.VLCommonLogger._CALLBACK_LoggerProgressEvent_* pUnmanagedMemory, uint deleteFlag) {
        FreeLoggerProgressCallback(pUnmanagedMemory);
        if ((deleteFlag & 1) != 0)
            delete(pUnmanagedMemory);
        return pUnmanagedMemory;
    }
    /// <summary>
    /// Forwards the int P1 and the 64-bit P2 to the Native.VLCommonLogger._LoggerProgressEventBase_
    /// target unchanged.
    /// </summary>
    static internal unsafe void InvokeLoggerProgressEvent([In] Native.VLCommonLogger._CALLBACK_LoggerProgressEvent_* pUnmanagedMemory, int P1, long P2) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        ((Native.VLCommonLogger._LoggerProgressEventBase_)gCHandle.Target).Delegate(P1, P2);
    }
    /// <summary>
    /// Like every Create*Slot method, writes the new handle value into the slot's first four bytes
    /// and returns the same pointer, overwriting whatever value the slot held before.
    /// </summary>
    static internal unsafe LoggerProgressSlot* CreateLoggerProgressSlot(LoggerProgressSlot* AnInstance, Native.VLCommonLogger._LoggerProgressEventBase_ AValue) {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(AValue);
        *((int*)AnInstance) = ptr.ToInt32();
        return AnInstance;
    }
    [System.Runtime.CompilerServices.SpecialName]
    static internal unsafe LoggerProgressSlot* CreateLoggerProgressSlot(LoggerProgressSlot* AnInstance, [In] LoggerProgressSlot* source) {
        IntPtr ptr = new IntPtr(*(int*)source);
        IntPtr ptr2;
        GCHandle gCHandle = (GCHandle)ptr;
        ptr2 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *((int*)AnInstance) = ptr2.ToInt32();
        return AnInstance;
    }
    [System.Diagnostics.DebuggerStepThrough]
    static internal unsafe void FreeLoggerProgressSlot([In] LoggerProgressSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        gCHandle.Free();
        *((int*)pUnmanagedMemory) = 0;
    }
    /// <summary>
    /// Throws InvalidCastException when the target is not a logger progress delegate, and returns
    /// null when the target is null.
    /// </summary>
    static internal unsafe Native.VLCommonLogger._LoggerProgressEventBase_ GetLoggerProgressEvent([In] LoggerProgressSlot* pUnmanagedMemory) {
        IntPtr ptr = new IntPtr(*(int*)pUnmanagedMemory);
        GCHandle gCHandle = (GCHandle)ptr;
        return (Native.VLCommonLogger._LoggerProgressEventBase_)gCHandle.Target;
    }
}
