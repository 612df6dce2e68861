/*
 * Declares opaque, fixed-size native blocks, one type per event and namespace, which the event
 * glue passes as typed pointers to its invokers and teardowns. None of them has fields, so their
 * contents are read and written only through pointer casts at the offsets described in the
 * namespace comment.
 */
using System.Runtime.InteropServices;

// Native callback blocks of VideoLab's events. The unit events hold a GC handle of their
// dispatcher at offset 0; the generic filter's and generator's hold the handler chain at offset 0
// and the sender at offset 4.
namespace Ixvotix.VideoLab.Native.VLAVIPlayer
{
	/// <summary>
	/// Size = 4 fits exactly one 32-bit value, the GC handle stored as an int. The same type name
	/// recurs per namespace, so each event's block remains a distinct pointer type.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_AVITextCaption_ { }
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_ProgressEvent_ { }
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_EventHandler_ { }
}

namespace Ixvotix.VideoLab.Native.VLCommonLogger
{
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_LoggerProgressEvent_ { }
}

namespace Ixvotix.VideoLab.Native.VLDSCapture
{
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_EventHandler_ { }
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_OnRawCaptionData_ { }
}

namespace Ixvotix.VideoLab.Native.VLDSVideoPlayer
{
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_ProgressEvent_ { }
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_EventHandler_ { }
}

namespace Ixvotix.VideoLab.Native.VLCommonDisplay
{
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_MouseMoveEventHandler_ { }
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_MouseEventHandler_ { }
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_EventHandler_ { }
}

namespace Ixvotix.VideoLab.Native.SLGenericFilter
{
	/// <summary>
	/// Size = 8 fits two 32-bit slots. The three filter events share this layout but stay distinct
	/// types, so each invoker and teardown accepts only its own block.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, Size = 8 )] public struct _CALLBACK_StopEvent_ { }
	[StructLayout( LayoutKind.Sequential, Size = 8 )] public struct _CALLBACK_StartEvent_ { }
	[StructLayout( LayoutKind.Sequential, Size = 8 )] public struct _CALLBACK_ProcessDataEvent_ { }
}

namespace Ixvotix.VideoLab.Native.VLGenericGen
{
	[StructLayout( LayoutKind.Sequential, Size = 8 )] public struct _CALLBACK_GenerateEvent_ { }
}
