namespace Ixvotix.VisionLab
{
	// The events of the VisionLab components: the sender is the component.
	public delegate void FindTargetsNotifyEvent( object Sender, FindTargetsNotifyEventArgs Args );
	public delegate void TrackTargetsNotifyEvent( object Sender, TrackTargetsNotifyEventArgs Args );
	public delegate void HoughCirclesNotifyEvent( object Sender, HoughCirclesNotifyEventArgs Args );
	public delegate void HoughNotifyEvent( object Sender, HoughNotifyEventArgs Args );
	public delegate void MotionDetectEvent( object Sender, MotionDetectEventArgs Args );
}
