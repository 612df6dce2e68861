using System;
using System.Drawing;
using Point = System.Drawing.Point;
using System.Runtime.InteropServices;
using Ixvotix.VideoLab;
using Ixvotix.VisionLab;
using Vcl.Engine;
using Native = Ixvotix.VisionLab.Native;

/// <summary>
/// VisionLab's native entry points as managed calls into the engine stand-in: the library loader,
/// the accessors of the result objects that the glue reads, the teardowns of the event callback
/// blocks and the invokers that the engine calls when an event fires. An instance is a handle.
/// </summary>
internal partial class Module1
{
	static bool s_LibraryLoaded;

	/// <summary>Loads the engine library of VisionLab's native classes, once.</summary>
	internal static void LoadVCLLibrary()
	{
		if( !s_LibraryLoaded )
			Vcl.Native.Access.VCL_LoadLibrary( "VisionLabBasicW.dll" );

		s_LibraryLoaded = true;
	}

	static T Of<T>( int p0 ) where T : Vcl.Native.NativeObject => (T)Vcl.Native.NativeObject.FromHandle( p0 );

	// Contours and contour (TVLContours, TVLContour).
	internal static int GetContourPointCount( int p0 ) => Of<TVLContour>( p0 ).Points.Length;
	internal static int GetContourType( int p0 ) => Of<TVLContour>( p0 ).GetInteger( "ContourType" );
	internal static Rectangle GetContourBoundRect( int p0 ) => Of<TVLContour>( p0 ).BoundRect;
	internal static int GetObjectListItem( int p0, int p1 ) => Of<TVLObjectList>( p0 ).Items[ p1 ].Handle;
	internal static int GetObjectListCount( int p0 ) => Of<TVLObjectList>( p0 ).Items.Count;
	internal static Point GetContourPoint( int p0, int p1 ) => Of<TVLContour>( p0 ).Points[ p1 ];

	// Circles and lines (TVLCircle, TVLCircles, TVLLine, TVLLines, TVLLineSegment, TVLLineSegments).
	internal static float GetCircleRadius( int p0 ) => (float)Of<Vcl.Native.NativeObject>( p0 ).GetDouble( "Radius" );
	internal static FloatPoint GetCircleCenter( int p0 ) => new FloatPoint { X = (float)Of<Vcl.Native.NativeObject>( p0 ).GetDouble( "X" ), Y = (float)Of<Vcl.Native.NativeObject>( p0 ).GetDouble( "Y" ) };
	internal static int GetCirclesItem( int p0, int p1 ) => GetObjectListItem( p0, p1 );
	internal static float GetLineAngle( int p0 ) => (float)Of<Vcl.Native.NativeObject>( p0 ).GetDouble( "Angle" );
	internal static float GetLineDistance( int p0 ) => (float)Of<Vcl.Native.NativeObject>( p0 ).GetDouble( "Distance" );
	internal static int GetLinesItem( int p0, int p1 ) => GetObjectListItem( p0, p1 );
	internal static Point GetLineSegmentPoint1( int p0 ) => new Point( Of<Vcl.Native.NativeObject>( p0 ).GetInteger( "X1" ), Of<Vcl.Native.NativeObject>( p0 ).GetInteger( "Y1" ) );
	internal static Point GetLineSegmentPoint2( int p0 ) => new Point( Of<Vcl.Native.NativeObject>( p0 ).GetInteger( "X2" ), Of<Vcl.Native.NativeObject>( p0 ).GetInteger( "Y2" ) );
	internal static int GetLineSegmentsItem( int p0, int p1 ) => GetObjectListItem( p0, p1 );
	internal static int GetHoughListCount( int p0 ) => GetObjectListCount( p0 );

	// Motion grid cells and motion amounts, held by the native object under "Items[X,Y]". The grid's
	// editor dialog is native user interface that the engine stand-in does not have.
	[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged )]
	[return: MarshalAs( UnmanagedType.U1 )]
	internal static extern bool ShowMotionGridDialog( int p0 );
	internal static byte GetMotionGridItem( int p0, uint p1, uint p2 ) => (byte)Of<Vcl.Native.NativeObject>( p0 ).GetInteger( "Items[" + p1 + "," + p2 + "]" );
	internal static void SetMotionGridItem( int p0, uint p1, uint p2, byte p3 ) => Of<Vcl.Native.NativeObject>( p0 ).Set( "Items[" + p1 + "," + p2 + "]", (int)p3 );
	internal static int GetMotionDetectItem( int p0, uint p1, uint p2 ) => Of<Vcl.Native.NativeObject>( p0 ).GetInteger( "Items[" + p1 + "," + p2 + "]" );

	// Target lists (TVLBaseTargetList, TVLTargetList, TVLFindTargetList, TVLTrackTargetList) and the
	// tracker (TVLTrackTargets).
	internal static void ClearTargetList( int p0 ) => Of<TVLTargetList>( p0 ).Points.Clear();
	internal static void DeleteTargetListItem( int p0, int p1 ) => Of<TVLTargetList>( p0 ).Points.RemoveAt( p1 );
	internal static void AddTargetListItem( int p0, FloatPoint p1 ) => Of<TVLTargetList>( p0 ).Points.Add( new PointF( p1.X, p1.Y ) );
	internal static FloatPoint GetFindTargetListItem( int p0, int p1 ) => new FloatPoint { X = Of<TVLTargetList>( p0 ).Points[ p1 ].X, Y = Of<TVLTargetList>( p0 ).Points[ p1 ].Y };
	internal static int GetTrackTargetListCount( int p0 ) => Of<TVLTrackTargetList>( p0 ).Items.Count;
	internal static void RestartTracking( int p0 ) => Of<TVLTrackTargets>( p0 ).RestartTracking();
	internal static void SetTrackTargetsTargets( int p0, int p1 ) => Of<TVLTrackTargets>( p0 ).SetTargets( Of<TVLTargetList>( p1 ) );
	internal static int GetTrackTargetsTargets( int p0 ) => Of<TVLTrackTargets>( p0 ).Targets.Handle;
	internal static int GetBaseTargetListCount( int p0 ) => Of<TVLTargetList>( p0 ).Points.Count;

	internal static TrackTargetItem GetTrackTargetListItem( int p0, int p1 )
	{
		TVLTrackTargetList.Item item = Of<TVLTrackTargetList>( p0 ).Items[ p1 ];
		return new TrackTargetItem
		{
			CurrentPos = new FloatPoint { X = item.Current.X, Y = item.Current.Y },
			PreviousPos = new FloatPoint { X = item.Previous.X, Y = item.Previous.Y },
			Found = item.Found,
			Error = item.Error
		};
	}

	// The native heap, where the callback blocks live.
	internal static unsafe void* @new( uint p0 ) => Vcl.Native.Memory.Alloc( p0 );
	internal static unsafe void delete( void* p0 ) => Vcl.Native.Memory.Free( p0 );

	/// <summary>Fills a callback block with a GC handle of its dispatcher, at offset 0.</summary>
	internal static unsafe void CreateDispatcherSlot( void* p0, object p1 ) => *(int*)p0 = (int)GCHandle.ToIntPtr( GCHandle.Alloc( p1 ) );

	static unsafe object GetDispatcher( void* p0 ) => GCHandle.FromIntPtr( (IntPtr)( *(int*)p0 ) ).Target;

	static unsafe void FreeDispatcherSlot( void* p0 )
	{
		GCHandle.FromIntPtr( (IntPtr)( *(int*)p0 ) ).Free();
		*(int*)p0 = 0;
	}

	// Teardowns of the callback blocks: each frees the GC handle that the block holds.
	internal static unsafe void FreeContoursEventCallback( Native.VLFindContours._CALLBACK_ContoursEvent_* p0 ) => FreeDispatcherSlot( p0 );
	internal static unsafe void FreeFindTargetsNotifyEventCallback( Native.VLFindTargets._CALLBACK_FindTargetsNotifyEvent_* p0 ) => FreeDispatcherSlot( p0 );
	internal static unsafe void FreeHoughCirclesNotifyEventCallback( Native.VLHoughCircles._CALLBACK_HoughCirclesNotifyEvent_* p0 ) => FreeDispatcherSlot( p0 );
	internal static unsafe void FreeHoughNotifyEventCallback( Native.VLHoughLines._CALLBACK_HoughNotifyEvent_* p0 ) => FreeDispatcherSlot( p0 );
	internal static unsafe void FreeMotionDetectEventCallback( Native.VLMotionDetect._CALLBACK_MotionDetectEvent_* p0 ) => FreeDispatcherSlot( p0 );
	internal static unsafe void FreeHoughSegmentsNotifyEventCallback( Native.VLProbableLines._CALLBACK_HoughSegmentsNotifyEvent_* p0 ) => FreeDispatcherSlot( p0 );
	internal static unsafe void FreeTrackTargetsNotifyEventCallback( Native.VLTrackTargets._CALLBACK_TrackTargetsNotifyEvent_* p0 ) => FreeDispatcherSlot( p0 );

	// The invokers: the engine fires an event by calling its code with the block and the arguments;
	// P2 is the handle of the result object.
	internal static unsafe void InvokeContoursEvent( Native.VLFindContours._CALLBACK_ContoursEvent_* p, int P1, int P2 ) => ( (Native.VLFindContours._ContoursEventBase_)GetDispatcher( p ) ).Delegate( P1, P2 );
	internal static unsafe void InvokeFindTargetsNotifyEvent( Native.VLFindTargets._CALLBACK_FindTargetsNotifyEvent_* p, int P1, int P2 ) => ( (Native.VLFindTargets._FindTargetsNotifyEventBase_)GetDispatcher( p ) ).Delegate( P1, P2 );
	internal static unsafe void InvokeHoughCirclesNotifyEvent( Native.VLHoughCircles._CALLBACK_HoughCirclesNotifyEvent_* p, int P1, int P2 ) => ( (Native.VLHoughCircles._HoughCirclesNotifyEventBase_)GetDispatcher( p ) ).Delegate( P1, P2 );
	internal static unsafe void InvokeHoughNotifyEvent( Native.VLHoughLines._CALLBACK_HoughNotifyEvent_* p, int P1, int P2 ) => ( (Native.VLHoughLines._HoughNotifyEventBase_)GetDispatcher( p ) ).Delegate( P1, P2 );
	internal static unsafe void InvokeMotionDetectEvent( Native.VLMotionDetect._CALLBACK_MotionDetectEvent_* p, int P1, int P2, Point P3 ) => ( (Native.VLMotionDetect._MotionDetectEventBase_)GetDispatcher( p ) ).Delegate( P1, P2, P3 );
	internal static unsafe void InvokeTrackTargetsNotifyEvent( Native.VLTrackTargets._CALLBACK_TrackTargetsNotifyEvent_* p, int P1, int P2 ) => ( (Native.VLTrackTargets._TrackTargetsNotifyEventBase_)GetDispatcher( p ) ).Delegate( P1, P2 );
}
