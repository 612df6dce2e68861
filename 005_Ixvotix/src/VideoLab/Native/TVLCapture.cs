/*
 * TVLCapture is a stateless set of static wrappers. Each method passes the integer Instance
 * unchanged to the matching Module1 VLCapture_ function and returns that function's result where
 * there is one.
 */
using System.Runtime.InteropServices;
using Vcl;
using Vcl.Native;

namespace Ixvotix.VideoLab
{
namespace Native
{
public class TVLCapture
{
    public static void ShowVideoSourceDialog( int Instance ) { Module1.VLCapture_ShowVideoSourceDialog( Instance ); }
    public static void ShowVideoFormatDialog( int Instance ) { Module1.VLCapture_ShowVideoFormatDialog( Instance ); }
    /// <summary>
    /// These wrappers add no checks of their own; the Instance value is forwarded as is.
    /// </summary>
    public static void Open( int Instance ) { Module1.VLCapture_Open( Instance ); }
    public static void Close( int Instance ) { Module1.VLCapture_Close( Instance ); }
    public static void Start( int Instance ) { Module1.VLCapture_Start( Instance ); }
    public static void Stop( int Instance ) { Module1.VLCapture_Stop( Instance ); }
    /// <summary>
    /// Boolean results and arguments are marshalled as a single byte (U1).
    /// </summary>
    [return:MarshalAs(UnmanagedType.U1)] public static bool GetEnabled( int Instance ) { return Module1.VLCapture_GetEnabled( Instance ); }
    public static void SetEnabled( int Instance, [MarshalAs(UnmanagedType.U1)] bool AValue ) { Module1.VLCapture_SetEnabled( Instance, AValue ); }
    public static void SetConnected( int Instance, [MarshalAs(UnmanagedType.U1)] bool AValue ) { Module1.VLCapture_SetConnected( Instance, AValue ); }
    [return:MarshalAs(UnmanagedType.U1)] public static bool GetVC_Connected( int Instance ) { return Module1.VLCapture_GetVC_Connected( Instance ); }
};
} // End of NameSpace

} // End of NameSpace
