/*
 * Declares one empty, fixed-size value type per VisionLab event, each in the namespace of its
 * component, so that code can name a callback block by pointer without managed code seeing its
 * contents.
 */
using System.Runtime.InteropServices;

// Native callback blocks of VisionLab's events: each holds a GC handle of its dispatcher at offset 0.
namespace Ixvotix.VisionLab.Native.VLFindContours
{
	/// <summary>
	/// Size = 4 fixes the block at four bytes with no declared fields, so its whole layout comes
	/// from this attribute alone.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_ContoursEvent_ { }
}

namespace Ixvotix.VisionLab.Native.VLFindTargets
{
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_FindTargetsNotifyEvent_ { }
}

namespace Ixvotix.VisionLab.Native.VLHoughCircles
{
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_HoughCirclesNotifyEvent_ { }
}

namespace Ixvotix.VisionLab.Native.VLHoughLines
{
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_HoughNotifyEvent_ { }
}

namespace Ixvotix.VisionLab.Native.VLMotionDetect
{
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_MotionDetectEvent_ { }
}

namespace Ixvotix.VisionLab.Native.VLProbableLines
{
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_HoughSegmentsNotifyEvent_ { }
}

namespace Ixvotix.VisionLab.Native.VLTrackTargets
{
	[StructLayout( LayoutKind.Sequential, Size = 4 )] public struct _CALLBACK_TrackTargetsNotifyEvent_ { }
}
