/*
 * Declares the int-backed enumerations that the VideoLab wrappers share. They cover capture
 * dialogs, digital video transport modes, DV resolution, TV tuning, adjustment modes, color and
 * compression options and interpolation, and a second block of the same namespace adds
 * ThreadPriority. Every member takes its implicit value, counting up from zero.
 */
using System;

namespace Ixvotix.VideoLab
{
public enum DSCaptureDialog : int
{
	VideoFormat, VideoSource, VideoDisplay, VideoCapture, TVTuner, VideoCapturePin
}

public enum DSDigitalVideoMode : int
{
	/// <summary>
	/// This enum crosses to native code as a 32-bit ordinal through TVLDSDigitalVideo.GetMode and
	/// SetMode, so reordering its members changes which mode is sent; Pause is 2, for example.
	/// </summary>
	Play, Stop, Pause, Resume, FastForward, Rewind, StepForward, StepBackward, Record, RecordFrame, RecordPause
}

public enum DSDVInResolution : int
{
	UseCurrent, Full, Half, Quater, DC
}

public enum DSTVMode : int
{
	Current, TV, FMRadio, AMRadio, Satellite
}

public enum DSTVFormat : int
{
	Current, NTSC_M, NTSC_M_J, NTSC_433, PAL_B, PAL_D, PAL_G, PAL_H, PAL_I, PAL_M, PAL_N, PAL_60, SECAM_B, SECAM_D, SECAM_G, SECAM_H, SECAM_K, SECAM_K1, SECAM_L, SECAM_L1, PAL_N_COMBO
}

public enum DSTVSignal : int
{
	Unknown, NoSignal, SignalPresent
}

public enum DSTVInputType : int
{
	Current, Cable, Antenna
}

public enum DSAdjustmentMode : int
{
	UseCurrent, Automatic, Manual
}

public enum ColorBits : int
{
	Bits8, Bits24
}

public enum CompressionInfo : int
{
	/// <summary>
	/// Cast to int for the native compression list call: Code goes across as 0, Description as 1
	/// and Both as 2.
	/// </summary>
	Code, Description, Both
}

public enum VideoFormat : int
{
	RGB24, YUY2, GrayScale, RGB
}
	
public enum ColorMode : int
{
    RGB, HLS, HSV     , YUV     , LUV     , 
    XYZ     , YCbCr, YCC     , CIELab
}

public enum InterpolationType : int
{
	NearestNeighbor, Linear, Cubic
}

}

namespace Ixvotix.VideoLab
{
/// <summary>
/// Priority of a component's pumping thread; the values are passed to native code.
/// </summary>
public enum ThreadPriority : int
{
	Idle, Lowest, Lower, Normal, Higher, Highest, TimeCritical
}
}
