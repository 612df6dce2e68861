/*
 * Declares the enums and delegate types shared across the audio lab: status codes named for an ASF
 * player, speaker positions, driver-name display choices, capture dialog kinds, and three
 * event-handler signatures. Every enum member has an explicit integer, so the order of members in
 * the source does not set their values.
 */
using Ixvotix.Basic;

namespace Ixvotix.AudioLab
{
	/// <summary>
	/// Covers each integer from 0 to 43 exactly once. The members are not strictly ordered:
	/// SourceSwitch 22 sits at the top, and Timer 15 comes before IndexProgress 16. Casting an int
	/// therefore relies on the explicit values.
	/// </summary>
	public enum ASFPlayerStatus
	{
		SourceSwitch = 22,
		LicenceUrlSignatureState = 43,
		ClientProperties = 42,
		PrerollComplete = 41,
		PrerollReady = 40,
		SetFECSpan = 39,
		ClientDisconnectEx = 38,
		ClientConnectEx = 37,
		ReconnectEnd = 36,
		ReconnectStart = 35,
		NativeOutputPropsChanged = 34,
		ClientDisconnect = 33,
		ClientConnect = 32,
		RestrictedLicence = 31,
		ErrorWithUrl = 30,
		BackupRestoreDisconnecting = 29,
		BackupRestoreConnecting = 28,
		BackupRestoreEnd = 27,
		NoRightsEx = 26,
		NeedsIndividualization = 25,
		Individualize = 24,
		AcquireLicence = 23,
		BackupRestoreBegin = 21,
		NewMetaData = 20,
		NewSourceFlags = 19,
		SaveAsStop = 18,
		SaveAsStart = 17,
		Timer = 15,
		IndexProgress = 16,
		Striding = 14,
		Closed = 13,
		Stopped = 12,
		Started = 11,
		MissingCodec = 10,
		NoRights = 9,
		Connecting = 8,
		Locating = 7,
		EndOfStreaming = 6,
		EndOfSegment = 5,
		EndOfFile = 4,
		BufferingStopped = 3,
		BufferingStarted = 2,
		Opened = 1,
		Error = 0
	}

	/// <summary>
	/// WMT_EOF and WMT_END_OF_FILE are both 4, the EndOfFile code of ASFPlayerStatus.
	/// </summary>
	public enum WMT_STATUS
	{
		WMT_EOF = 4,
		/// <summary>
		/// Because two names share 4, converting the value 4 back to a string may yield either
		/// name.
		/// </summary>
		WMT_END_OF_FILE = 4,
		WMT_BUFFERING_STOP = 3,
		WMT_BUFFERING_START = 2,
		WMT_OPENED = 1,
		WMT_ERROR = 0
	}

	/// <summary>
	/// Values run contiguously from FrontLeft 0 to TopBackRight 17, giving 18 positions.
	/// </summary>
	public enum Speaker
	{
		TopBackRight = 17,
		TopBackCenter = 16,
		TopBackLeft = 15,
		TopFrontRight = 14,
		TopFrontCenter = 13,
		TopFrontLeft = 12,
		TopCenter = 11,
		SideRight = 10,
		SideLeft = 9,
		BackCenter = 8,
		FrontRightOfCenter = 7,
		FrontLeftOfCenter = 6,
		BackRight = 5,
		BackLeft = 4,
		Subwoofer = 3,
		FrontCenter = 2,
		FrontRight = 1,
		FrontLeft = 0
	}

	public enum DSDriverInfo
	{
		Both = 2,
		DriverName = 1,
		DisplayName = 0
	}

	public enum DSCaptureDialog
	{
		AudioCapturePin = 2,
		TVAudio = 1,
		AudioCapture = 0
	}

    /// <summary>
    /// These follow the (sender, args) handler pattern, each with its own args type.
    /// </summary>
    public delegate void AudioGenerateEvent( object Sender, AudioGenerateEventArgs Args );
    public delegate void AudioProcessDataEvent( object Sender, AudioProcessDataEventArgs Args );
    public delegate void AudioStartEvent( object Sender, AudioStartEventArgs Args );
}
