/*
 * Wraps a native video capture, playback and display library for managed callers. Each static
 * method takes an integer Instance handle, forwards it with its arguments to a matching Module1
 * function, and returns the result unchanged. The event handler base classes each own one native
 * dispatcher, which holds a GC handle to the managed object. The 4-byte slot structs store such a
 * handle as a 32-bit int and can copy or free it. ClearReff and Dispose release the dispatcher
 * through Module1 and then null the field, so calling them twice does no harm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vcl.Native;
using System.Runtime.InteropServices;
using Ixvotix;
using Ixvotix.SignalLab;
using Ixvotix.VideoLab; using Ixvotix.VideoLab.Native;
using Ixvotix.AudioLab; using Ixvotix.AudioLab.Native;

namespace Ixvotix.VideoLab.Native
{
	public class TDSVideoCaptureDeviceItem
	{
	}

	public class TDSVideoCaptureDeviceItems
	{
	}

	public class TDSVideoCaptureDevice
	{
	}

	public class TVLVideoModeFormat
	{
	}

	public class TVLVideoModes
	{
		/// <summary>
		/// Instance is the integer handle of the native object and is passed on as given. GetItem
		/// does no bounds check on Index here, so any range rule comes from the native side.
		/// </summary>
		public static int GetCount(int Instance) { return Module1.VLVideoModes_GetCount(Instance); }
		public static int GetItem(int Instance, int Index) { return Module1.VLVideoModes_GetItem(Instance, Index); }
	}

	public class TVLDSAdjustmentProperty
	{
		/// <summary>
		/// Builds a new DSAdjustmentModes wrapper on each call from the instance handle and the
		/// native accessor. The two trailing zeros are passed to it as given.
		/// </summary>
		public static DSAdjustmentModes GetModes(int Instance) { return new DSAdjustmentModes(Instance, Module1.VLDSAdjustmentProperty_ModesAccessor, 0, 0); }
	}

	public class TVLDSIntegerAdjustmentProperty
	{
		/// <summary>
		/// GetValue and SetValue go straight to the native property. SetValue does no clamping
		/// against GetMin or GetMax here, so a caller that needs an in-range value must check those
		/// first.
		/// </summary>
		public static int GetValue(int Instance) { return Module1.VLDSIntegerAdjustmentProperty_GetValue(Instance); }
		public static void SetValue(int Instance, int AValue) { Module1.VLDSIntegerAdjustmentProperty_SetValue(Instance, AValue); }
		/// <summary>
		/// Default, Delta, Max and Min are each read by a separate native call, so nothing is
		/// cached between calls.
		/// </summary>
		public static bool GetRangesSupported(int Instance) { return Module1.VLDSIntegerAdjustmentProperty_GetRangesSupported(Instance); }
		public static int GetDefault(int Instance) { return Module1.VLDSIntegerAdjustmentProperty_GetDefault(Instance); }
		public static int GetDelta(int Instance) { return Module1.VLDSIntegerAdjustmentProperty_GetDelta(Instance); }
		public static int GetMax(int Instance) { return Module1.VLDSIntegerAdjustmentProperty_GetMax(Instance); }
		public static int GetMin(int Instance) { return Module1.VLDSIntegerAdjustmentProperty_GetMin(Instance); }
	}

	public class TVLDSBooleanAdjustmentProperty
	{
		/// <summary>
		/// The boolean variant exposes only the value, with no range, default or delta queries.
		/// </summary>
		public static bool GetValue(int Instance) { return Module1.VLDSBooleanAdjustmentProperty_GetValue(Instance); }
		public static void SetValue(int Instance, bool AValue) { Module1.VLDSBooleanAdjustmentProperty_SetValue(Instance, AValue); }
	}

	public class TVLDSAdjustment
	{
	}

	public class TDSCaptureGraph
	{
	}

	public class TVLCaptureFrameRate
	{
	}

	public class TDSVLAudioCaptureDevice
	{
		/// <summary>
		/// ADevicesList is an integer handle to a list that the native call fills. The bool result
		/// is returned unchanged.
		/// </summary>
		public static bool GetDeviceList(int Instance, int ADevicesList) { return Module1.DSVLAudioCaptureDevice_GetDeviceList(Instance, ADevicesList); }
	}

	public class TVLClosedCaptions
	{
	}

	public class TVLDSCapture
	{
		/// <summary>
		/// Open, Close, Start and Stop are plain forwards. Any rule on the order of these calls is
		/// kept by the native object, not by this wrapper.
		/// </summary>
		public static void Open(int Instance) { Module1.VLDSCapture_Open(Instance); }
		public static void Close(int Instance) { Module1.VLDSCapture_Close(Instance); }
		public static void Start(int Instance) { Module1.VLDSCapture_Start(Instance); }
		public static void Stop(int Instance) { Module1.VLDSCapture_Stop(Instance); }
		/// <summary>
		/// The enum is cast to int for the native call. ShowAudioDialog takes the AudioLab
		/// DSCaptureDialog, a different enum type, so a value meant for one overload does not
		/// compile for the other.
		/// </summary>
		public static bool ShowVideoDialog(int Instance, DSCaptureDialog DialogType) { return Module1.VLDSCapture_ShowVideoDialog(Instance, (int)DialogType); }
		public static bool ShowAudioDialog(int Instance, Ixvotix.AudioLab.DSCaptureDialog DialogType) { return Module1.VLDSCapture_ShowAudioDialog(Instance, (int)DialogType); }
		#region .Properties
		public static bool GetEnabled(int Instance) { return Module1.VLDSCapture_GetEnabled(Instance); }
		public static void SetEnabled(int Instance, bool Value) { Module1.VLDSCapture_SetEnabled(Instance, Value); }
		/// <summary>
		/// AValue is an integer handle rather than a managed object. GetVC_DigitalVideo below
		/// returns the same kind of handle.
		/// </summary>
		public static void SetDigitalVideo(int Instance, int AValue) { Module1.VLDSCapture_SetDigitalVideo(Instance, AValue); }
		public static bool GetCCAvailable(int Instance) { return Module1.VLDSCapture_GetCCAvailable(Instance); }
		public static void SetConnected(int Instance, bool Value) { Module1.VLDSCapture_SetConnected(Instance, Value); }
		/// <summary>
		/// The GetVC_ getters that return int give native handles of sub-objects. These handles can
		/// be passed as Instance to the matching wrapper class, for example GetVC_VideoModes to
		/// TVLVideoModes.
		/// </summary>
		public static int GetVC_DigitalVideo(int Instance) { return Module1.VLDSCapture_GetVC_DigitalVideo(Instance); }
		public static int GetVC_VideoModes(int Instance) { return Module1.VLDSCapture_GetVC_VideoModes(Instance); }
		public static int GetVC_CrossbarDialogs(int Instance) { return Module1.VLDSCapture_GetVC_CrossbarDialogs(Instance); }
		public static int GetVC_AudioSources(int Instance) { return Module1.VLDSCapture_GetVC_AudioSources(Instance); }
		public static int GetVC_VideoSources(int Instance) { return Module1.VLDSCapture_GetVC_VideoSources(Instance); }
		public static bool GetVC_Connected(int Instance) { return Module1.VLDSCapture_GetVC_Connected(Instance); }
		/// <summary>
		/// Each call wraps the instance in a new DSCaptureDialogs through its own accessor. The
		/// video and audio lists differ only in the accessor passed.
		/// </summary>
		public static DSCaptureDialogs GetVC_AvailableVideoDialogs(int Instance) { return new DSCaptureDialogs(Instance, Module1.VLDSCapture_AvailableVideoDialogsAccessor, 0, 0); }
		public static DSCaptureDialogs GetVC_AvailableAudioDialogs(int Instance) { return new DSCaptureDialogs(Instance, Module1.VLDSCapture_AvailableAudioDialogsAccessor, 0, 0); }
		#endregion //.Properties
	}
}

/// <summary>
/// Four bytes that hold one GCHandle as a 32-bit int. A zero value means no handle is held.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CaptureEventSlot
{
	/// <summary>
	/// Allocates a new GCHandle to the same target instead of copying the int. Source and target
	/// therefore each own a separate handle, and each must be released on its own.
	/// </summary>
	public static unsafe void CopyHandle(CaptureEventSlot* target, CaptureEventSlot* source)
	{
		GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)source));
		IntPtr copy = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
		*(int*)target = (int)copy;
	}
	/// <summary>
	/// Frees the handle and then zeroes the slot. A second call on a zeroed slot would pass
	/// IntPtr.Zero to GCHandle.FromIntPtr, which throws InvalidOperationException.
	/// </summary>
	public static unsafe void ReleaseHandle(CaptureEventSlot* target)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)target));
		handle.Free();
		*(int*)target = 0;
	}
}

/// <summary>
/// Same 4-byte layout and the same copy and release rules as CaptureEventSlot.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct RawCaptionSlot
{
	public static unsafe void CopyHandle(RawCaptionSlot* target, RawCaptionSlot* source)
	{
		GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)source));
		IntPtr copy = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
		*(int*)target = (int)copy;
	}
	public static unsafe void ReleaseHandle(RawCaptionSlot* target)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)target));
		handle.Free();
		*(int*)target = 0;
	}
}

namespace Ixvotix.VideoLab.Native
{

	public class TVLDSImageDisplay
	{
		public static void Clear(int Instance) { Module1.VLDSImageDisplay_Clear(Instance); }
		/// <summary>
		/// AVideoFormat is cast to int along with the width and height.
		/// </summary>
		public static void Start(int Instance, int AWidth, int AHeight, VideoFormat AVideoFormat) { Module1.VLDSImageDisplay_Start(Instance, AWidth, AHeight, (int)AVideoFormat); }
	}

	public class TVLDSVideoLogger
	{
	}

	public class TVLDSVideoPlayer
	{
		/// <summary>
		/// Only calls Module1.LoadVCLLibrary. No loaded state is checked or kept here.
		/// </summary>
		public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }
		public static void Pause(int Instance) { Module1.VLDSVideoPlayer_Pause(Instance); }
		public static void Resume(int Instance) { Module1.VLDSVideoPlayer_Resume(Instance); }
		public static void Start(int Instance) { Module1.VLDSVideoPlayer_Start(Instance); }
		public static void Stop(int Instance) { Module1.VLDSVideoPlayer_Stop(Instance); }
		/// <summary>
		/// Frames is unsigned, so a negative step cannot be passed through this wrapper.
		/// </summary>
		public static void FrameStep(int Instance, uint Frames) { Module1.VLDSVideoPlayer_FrameStep(Instance, Frames); }
		public static void Open(int Instance) { Module1.VLDSVideoPlayer_Open(Instance); }
		public static void Pump(int Instance) { Module1.VLDSVideoPlayer_Pump(Instance); }
		#region .Properties
		/// <summary>
		/// Returns the raw uint from the native side rather than a bool, as do the two codec
		/// getters.
		/// </summary>
		public static uint GetCanFrameStep(int Instance) { return Module1.VLDSVideoPlayer_GetCanFrameStep(Instance); }
		public static uint GetAudioCodec(int Instance) { return Module1.VLDSVideoPlayer_GetAudioCodec(Instance); }
		public static uint GetVideoCodec(int Instance) { return Module1.VLDSVideoPlayer_GetVideoCodec(Instance); }
		/// <summary>
		/// Time and frame positions are 64-bit. Each setter forwards its value to the native player
		/// without checking it against GetDurationTime or GetFramesCount.
		/// </summary>
		public static long GetDurationTime(int Instance) { return Module1.VLDSVideoPlayer_GetDurationTime(Instance); }
		public static long GetDSCurrentTime(int Instance) { return Module1.VLDSVideoPlayer_GetDSCurrentTime(Instance); }
		public static void SetDSCurrentTime(int Instance, long Value) { Module1.VLDSVideoPlayer_SetDSCurrentTime(Instance, Value); }
		public static long GetCurrentFrame(int Instance) { return Module1.VLDSVideoPlayer_GetCurrentFrame(Instance); }
		public static void SetCurrentFrame(int Instance, long Value) { Module1.VLDSVideoPlayer_SetCurrentFrame(Instance, Value); }
		public static long GetFramesCount(int Instance) { return Module1.VLDSVideoPlayer_GetFramesCount(Instance); }
		#endregion //.Properties
	}

	namespace VLDSVideoPlayer
	{

		/// <summary>
		/// Holds the owner and a native progress dispatcher. Subclasses supply Delegate, which
		/// takes four arguments.
		/// </summary>
		public abstract class _ProgressEventBase_ : IDisposable
		{
			protected object mOwner;
			/// <summary>
			/// Null while no native callback is attached. Both release paths check for null before
			/// freeing.
			/// </summary>
			protected unsafe _CALLBACK_ProgressEvent_* _m_Dispatcher;
			public abstract void Delegate(int P1, long P2, long P3, long P4);

			public _ProgressEventBase_(object aOwner)
			{
				mOwner = aOwner;
			}
			/// <summary>
			/// Detaches the native event first by setting its code and data to zero, so the native
			/// side stops calling before the dispatcher memory is freed. With aHandle 0, only the
			/// dispatcher is released.
			/// </summary>
			public unsafe void ClearReff(int aHandle, string aEventName)
			{
				if (aHandle != 0)
				{
					Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, 0, 0);
				}
				_CALLBACK_ProgressEvent_* dispatcher = _m_Dispatcher;
				if (dispatcher != null)
				{
					Module1.FreePlayerProgressCallback(dispatcher);
					Module1.delete((void*)dispatcher);
				}
				// Nulling the field makes a repeated call skip the free.
				_m_Dispatcher = null;
			}
			/// <summary>
			/// Frees the dispatcher only when aDisposing is true. Unlike ClearReff, it does not
			/// reset the native event property.
			/// </summary>
			protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
			{
				if (aDisposing)
				{
					_CALLBACK_ProgressEvent_* dispatcher = _m_Dispatcher;
					if (dispatcher != null)
					{
						Module1.FreePlayerProgressCallback(dispatcher);
						Module1.delete((void*)dispatcher);
						_m_Dispatcher = null;
					}
				}
			}
			public void Dispose()
			{
				// Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		public abstract class _EventHandlerBase_ : IDisposable
		{
			/// <summary>
			/// Computed once per type. The lambda casts its first argument back to a dispatcher
			/// pointer and forwards P1 to Module1.InvokePlayerEvent. AddReffInt registers this code
			/// together with the dispatcher as the method data.
			/// </summary>
			static readonly unsafe int s_Code = Vcl.Native.NativeObject.Code(new Action<int, int>((p, P1) => Module1.InvokePlayerEvent((_CALLBACK_EventHandler_*)p, P1)));

			protected object mOwner;
			protected unsafe _CALLBACK_EventHandler_* _m_Dispatcher;
			public abstract void Delegate(int P1);

			public _EventHandlerBase_(object aOwner)
			{
				mOwner = aOwner;
			}
			/// <summary>
			/// Replaces the dispatcher with a new native callback that holds a GC handle of this
			/// object, and hands it to the native event when there is a handle.
			/// </summary>
			protected unsafe void AddReffInt(int aHandle, string aEventName)
			{
				// Passing handle 0 frees any previous dispatcher without touching the native
				// event. The registration below then replaces the old one.
				ClearReff(0, aEventName);
				// Four bytes matches the size of PlayerEventSlot, which the next line fills with a
				// handle to this object.
				_m_Dispatcher = (_CALLBACK_EventHandler_*)Module1.@new(4);
				Module1.CreatePlayerEventSlot((PlayerEventSlot*)_m_Dispatcher, this);
				// With a zero handle the dispatcher is still created but left unregistered.
				if (aHandle != 0)
					Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, s_Code, (int)_m_Dispatcher);
			}
			public unsafe void ClearReff(int aHandle, string aEventName)
			{
				if (aHandle != 0)
				{
					Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, 0, 0);
				}
				// Uses FreePlayerEventCallback. The display-side _EventHandlerBase_ uses
				// FreeDisplayEventCallback, so the two same-named classes are not interchangeable.
				_CALLBACK_EventHandler_* dispatcher = _m_Dispatcher;
				if (dispatcher != null)
				{
					Module1.FreePlayerEventCallback(dispatcher);
					Module1.delete((void*)dispatcher);
				}
				_m_Dispatcher = null;
			}
			protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
			{
				if (aDisposing)
				{
					_CALLBACK_EventHandler_* dispatcher = _m_Dispatcher;
					if (dispatcher != null)
					{
						Module1.FreePlayerEventCallback(dispatcher);
						Module1.delete((void*)dispatcher);
						_m_Dispatcher = null;
					}
				}
			}
			public void Dispose()
			{
				// Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

	}
}

/// <summary>
/// Same layout and handle rules as the other slot structs, used for player progress callbacks.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct PlayerProgressSlot
{
	public static unsafe void CopyHandle(PlayerProgressSlot* target, PlayerProgressSlot* source)
	{
		GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)source));
		IntPtr copy = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
		*(int*)target = (int)copy;
	}
	public static unsafe void ReleaseHandle(PlayerProgressSlot* target)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)target));
		handle.Free();
		*(int*)target = 0;
	}
}

/// <summary>
/// Filled by CreatePlayerEventSlot in AddReffInt, so it holds the handle to the event handler
/// object.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct PlayerEventSlot
{
	public static unsafe void CopyHandle(PlayerEventSlot* target, PlayerEventSlot* source)
	{
		GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)source));
		IntPtr copy = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
		*(int*)target = (int)copy;
	}
	public static unsafe void ReleaseHandle(PlayerEventSlot* target)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)target));
		handle.Free();
		*(int*)target = 0;
	}
}

namespace Ixvotix.VideoLab.Native
{

	public class TVLDSVideoPreviewDock
	{
	}

	public class TVLImageDisplay
	{
		/// <summary>
		/// Same loader call as in TVLDSVideoPlayer.
		/// </summary>
		public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }
		public static void Clear(int Instance) { Module1.VLImageDisplay_Clear(Instance); }
	}

	public class TVLDSVideoPreview
	{
	}

	public class TALDSAudioPreview
	{
	}

	public class TVLBitmap
	{
		/// <summary>
		/// The caller must supply a scanline step that matches the pixel format of the data at
		/// APtr. No format is set on this path.
		/// </summary>
		public static unsafe void FromBuffer(int Instance, byte *APtr, int AScanlineStep) { Module1.VLBitmap_FromBuffer(Instance, APtr, AScanlineStep); }
		/// <summary>
		/// Forces the buffer to RGB24 before reading, because the scanline step assumes 3 bytes per
		/// pixel. For an AWidth of 640, the step is 640 * 3 = 1920 bytes.
		/// </summary>
		public static unsafe void FromBuffer(int Instance, VideoBuffer ABuffer, uint AWidth) { ABuffer.SetFormat(VideoFormat.RGB24); Module1.VLBitmap_FromBuffer(Instance, ABuffer.Read(), (int)AWidth * 3); }
		/// <summary>
		/// Writes into caller memory. APtr must cover the bitmap height times AScanlineStep bytes.
		/// </summary>
		public static unsafe void ToBuffer(int Instance, byte *APtr, int AScanlineStep) { Module1.VLBitmap_ToBuffer(Instance, APtr, AScanlineStep); }
		/// <summary>
		/// Forces the buffer to RGB24 before taking the write pointer, so the native copy and the
		/// buffer agree on 3 bytes per pixel. For an AWidth of 640, the step is 1920
		/// bytes.
		/// </summary>
		public static unsafe void ToBuffer(int Instance, VideoBuffer ABuffer, uint AWidth) { ABuffer.SetFormat(VideoFormat.RGB24); Module1.VLBitmap_ToBuffer(Instance, ABuffer.Write(), (int)AWidth * 3); }
		/// <summary>
		/// Returns the native device context pointer as given.
		/// </summary>
		public static unsafe HDC__* GetDC(int Instance) { return Module1.VLBitmap_GetDC(Instance); }
		#region .Properties
		/// <summary>
		/// Width and height are set through setters but read back through the GetVC_ getters.
		/// </summary>
		public static void SetHeight(int Instance, int AHeight) { Module1.VLBitmap_SetHeight(Instance, AHeight); }
		public static void SetWidth(int Instance, int AWidth) { Module1.VLBitmap_SetWidth(Instance, AWidth); }
		public static int GetVC_Height(int Instance) { return Module1.VLBitmap_GetVC_Height(Instance); }
		public static int GetVC_Width(int Instance) { return Module1.VLBitmap_GetVC_Width(Instance); }
		#endregion //.Properties
	}

	namespace VLCommonDisplay
	{

		/// <summary>
		/// Same dispatcher lifecycle as the player bases, freed with FreeMouseMoveCallback.
		/// Delegate takes four int arguments.
		/// </summary>
		public abstract class _MouseMoveEventHandlerBase_ : IDisposable
		{
			protected object mOwner;
			protected unsafe _CALLBACK_MouseMoveEventHandler_* _m_Dispatcher;
			public abstract void Delegate(int P1, int P2, int P3, int P4);

			public _MouseMoveEventHandlerBase_(object aOwner)
			{
				mOwner = aOwner;
			}
			/// <summary>
			/// Clears the native property before freeing, so no mouse move call reaches a freed
			/// dispatcher.
			/// </summary>
			public unsafe void ClearReff(int aHandle, string aEventName)
			{
				if (aHandle != 0)
				{
					Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, 0, 0);
				}
				_CALLBACK_MouseMoveEventHandler_* dispatcher = _m_Dispatcher;
				if (dispatcher != null)
				{
					Module1.FreeMouseMoveCallback(dispatcher);
					Module1.delete((void*)dispatcher);
				}
				_m_Dispatcher = null;
			}
			protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
			{
				if (aDisposing)
				{
					_CALLBACK_MouseMoveEventHandler_* dispatcher = _m_Dispatcher;
					if (dispatcher != null)
					{
						Module1.FreeMouseMoveCallback(dispatcher);
						Module1.delete((void*)dispatcher);
						_m_Dispatcher = null;
					}
				}
			}
			public void Dispose()
			{
				// Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Button events add a Vcl.MouseButton argument and are freed with FreeMouseCallback.
		/// </summary>
		public abstract class _MouseEventHandlerBase_ : IDisposable
		{
			protected object mOwner;
			protected unsafe _CALLBACK_MouseEventHandler_* _m_Dispatcher;
			public abstract void Delegate(int P1, Vcl.MouseButton P2, int P3, int P4, int P5);

			public _MouseEventHandlerBase_(object aOwner)
			{
				mOwner = aOwner;
			}
			/// <summary>
			/// Same order as the other ClearReff methods: detach the native event, free the
			/// callback, then null the field.
			/// </summary>
			public unsafe void ClearReff(int aHandle, string aEventName)
			{
				if (aHandle != 0)
				{
					Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, 0, 0);
				}
				_CALLBACK_MouseEventHandler_* dispatcher = _m_Dispatcher;
				if (dispatcher != null)
				{
					Module1.FreeMouseCallback(dispatcher);
					Module1.delete((void*)dispatcher);
				}
				_m_Dispatcher = null;
			}
			protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
			{
				if (aDisposing)
				{
					_CALLBACK_MouseEventHandler_* dispatcher = _m_Dispatcher;
					if (dispatcher != null)
					{
						Module1.FreeMouseCallback(dispatcher);
						Module1.delete((void*)dispatcher);
						_m_Dispatcher = null;
					}
				}
			}
			public void Dispose()
			{
				// Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Display-side event base; its dispatcher is released with FreeDisplayEventCallback.
		/// </summary>
		public abstract class _EventHandlerBase_ : IDisposable
		{
			protected object mOwner;
			protected unsafe _CALLBACK_EventHandler_* _m_Dispatcher;
			public abstract void Delegate(int P1);

			public _EventHandlerBase_(object aOwner)
			{
				mOwner = aOwner;
			}
			/// <summary>
			/// With a nonzero handle the event property is reset first. The dispatcher is freed in
			/// either case.
			/// </summary>
			public unsafe void ClearReff(int aHandle, string aEventName)
			{
				if (aHandle != 0)
				{
					Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, 0, 0);
				}
				_CALLBACK_EventHandler_* dispatcher = _m_Dispatcher;
				if (dispatcher != null)
				{
					Module1.FreeDisplayEventCallback(dispatcher);
					Module1.delete((void*)dispatcher);
				}
				_m_Dispatcher = null;
			}
			protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
			{
				if (aDisposing)
				{
					_CALLBACK_EventHandler_* dispatcher = _m_Dispatcher;
					if (dispatcher != null)
					{
						Module1.FreeDisplayEventCallback(dispatcher);
						Module1.delete((void*)dispatcher);
						_m_Dispatcher = null;
					}
				}
			}
			public void Dispose()
			{
				// Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

	}

	public class TVLCommonDisplay
	{
	}

	public class TVLCommonImageDisplay
	{
		public static void Clear(int Instance) { Module1.VLCommonImageDisplay_Clear(Instance); }
		/// <summary>
		/// ABitmap is an integer handle, not a managed object.
		/// </summary>
		public static void DisplayBitmap(int Instance, int ABitmap) { Module1.VLCommonImageDisplay_DisplayBitmap(Instance, ABitmap); }
	}
}

/// <summary>
/// Same layout and handle rules as the other slot structs, used for mouse move callbacks.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct MouseMoveSlot
{
	public static unsafe void CopyHandle(MouseMoveSlot* target, MouseMoveSlot* source)
	{
		GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)source));
		IntPtr copy = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
		*(int*)target = (int)copy;
	}
	public static unsafe void ReleaseHandle(MouseMoveSlot* target)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)target));
		handle.Free();
		*(int*)target = 0;
	}
}

/// <summary>
/// Same layout and handle rules, used for mouse button callbacks.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct MouseSlot
{
	public static unsafe void CopyHandle(MouseSlot* target, MouseSlot* source)
	{
		GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)source));
		IntPtr copy = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target));
		*(int*)target = (int)copy;
	}
	/// <summary>
	/// Frees and zeroes the slot. Calling it again on the zeroed slot throws, as with the other
	/// slots.
	/// </summary>
	public static unsafe void ReleaseHandle(MouseSlot* target)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)target));
		handle.Free();
		*(int*)target = 0;
	}
}
