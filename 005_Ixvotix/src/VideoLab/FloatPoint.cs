/*
 * Declares a plain pair of float coordinates and three event delegate signatures, each taking a
 * sender and a typed event argument object.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace Ixvotix.VideoLab
{
public struct FloatPoint	
{
	public float X, Y;
}

public delegate void VideoStartEvent( object Sender, VideoStartEventArgs Args );
public delegate void VideoProcessDataEvent( object Sender, VideoProcessDataEventArgs Args );
public delegate void VideoGenerateEvent( object Sender, VideoGenerateEventArgs Args );

}
