/*
 * Static wrappers that forward calls on native audio, compression, device and graph objects to
 * Module1, each object identified by an Int32 instance handle. Most methods pass their arguments
 * straight through, and booleans cross as one-byte values. The string getters share one pattern:
 * the native call returns a string handle, 0 yields an empty managed string, and any other handle
 * is copied into a managed string and then destroyed. SendData and SaveToFile place a buffer proxy
 * or an ANSI file name in unmanaged memory for a single call and release it afterwards.
 */
using System;

using System.Timers;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab.Native
{
	public class TALDSAudioOut
	{
		/// <summary>
		/// _LoagVCLLibrary_ only asks Module1 to load the native library. The other methods pass
		/// the handle on unchanged.
		/// </summary>
		public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }

        public static void Disable(Int32 Instance) {
            Module1.DisableDSAudioOut(Instance);
        }

        public static void Enable(Int32 Instance) {
            Module1.EnableDSAudioOut(Instance);
        }

        /// <summary>
        /// Open and Close, like Enable and Disable, forward only the handle; the managed side
        /// tracks no open or enabled state.
        /// </summary>
        public static void Open(Int32 Instance) {
            Module1.OpenDSAudioOut(Instance);
        }

        public static void Close(Int32 Instance) {
            Module1.CloseDSAudioOut(Instance);
        }

        public static Int32 GetVC_AudioTargets(Int32 Instance) {
            return Module1.GetDSAudioOutTargets(Instance);
        }
	}

	public class TALAudioFormatBasic
	{
        /// <summary>
        /// Does not read the mask here. Instead it returns a Speakers bound to the instance and to
        /// Module1's channel-mask getter and setter, with 0 passed as its value.
        /// </summary>
        public static Speakers GetChannelMask(Int32 Instance) {
            return new Speakers(Instance, Module1.ChannelMaskGetter, Module1.ChannelMaskSetter, 0);

        }

        public static void SetChannelMask(Int32 Instance, Speakers Value) {
            // The mask crosses as the Int32 that Value.AsInt() returns.
            Module1.SetAudioFormatChannelMask(Instance, Value.AsInt());
        }

        /// <summary>
        /// Sample rate, bits and channel count are UInt32 in both getter and setter, unlike the
        /// splitter's Int32 channel count.
        /// </summary>
        public static UInt32 GetSampleRate(Int32 Instance) {
            return Module1.GetAudioFormatSampleRate(Instance);
        }

        public static void SetSampleRate(Int32 Instance, UInt32 Value) {
            Module1.SetAudioFormatSampleRate(Instance, Value);
        }

        public static UInt32 GetBits(Int32 Instance) {
            return Module1.GetAudioFormatBits(Instance);
        }

        public static void SetBits(Int32 Instance, UInt32 Value) {
            Module1.SetAudioFormatBits(Instance, Value);
        }

        public static UInt32 GetCountChannels(Int32 Instance) {
            return Module1.GetAudioFormatChannels(Instance);
        }

        public static void SetCountChannels(Int32 Instance, UInt32 Value) {
            Module1.SetAudioFormatChannels(Instance, Value);
        }

	}

	public class TALOptionalBasicAudioFormat
	{
	}

	public class TALAudioFormat
	{
	}

	public class TALCommonFilter
	{
	}

	/// <summary>
	/// The generic filter's commands: the format of the data that follows, resume, stop, and one
	/// buffer to send on its output pin.
	/// </summary>
	public class TALGenericFilter
	{
		public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }

		/// <summary>
		/// ARate is the only float. Bits per sample, channel count and buffer size are Int32 and
		/// reach the native start command in that order.
		/// </summary>
		public static void SendStartCommand(Int32 Instance, Int32 ABitsPerSample, Int32 AChannelsCount, Int32 ABufferSize, float ARate) {
			Module1.SendFilterStartCommand(Instance, ABitsPerSample, AChannelsCount, ABufferSize, ARate);
		}

		public static void SendResumeCommand(Int32 Instance) {
			Module1.SendFilterResumeCommand(Instance);
		}

		public static void SendStopCommand(Int32 Instance) {
			Module1.SendFilterStopCommand(Instance);
		}

		public static unsafe void SendData(Int32 Instance, AudioBuffer ABuffer) {
			// The buffer goes to native code as a proxy that lives for this call only.
			IntPtr proxy = Vcl.Native.NativeObject.Proxy(ABuffer.m_Buffer);
			try {
				Module1.SendFilterData(Instance, (TSLUniVCBufferProxy*)proxy);
			} finally {
				Vcl.Native.NativeObject.FreeProxy(proxy);
			}
		}
	}

	public class TALCommonGen
	{
        public static void Pump(Int32 Instance) {
            Module1.PumpGenerator(Instance);
        }

        public static void Start(Int32 Instance) {
            Module1.StartGenerator(Instance);
        }

        public static void Stop(Int32 Instance) {
            Module1.StopGenerator(Instance);
        }
	}

    public class TALCommonSplitter
    {
        public static Int32 GetCountChannels(Int32 Instance) {
            return Module1.GetSplitterCountChannels(Instance);
        }

        /// <summary>
        /// Writes the splitter channel count through SetSplitterCountChannels, the counterpart of
        /// GetCountChannels.
        /// </summary>
        public static void SetCountChannelsProp(Int32 Instance, Int32 Value) {
            Module1.SetSplitterCountChannels(Instance, Value);
        }

    }

    public class TALCompressionFormat
    {
        /// <summary>
        /// AData and ASize pass through unchanged, so the caller must keep ASize bytes at AData
        /// valid until the call returns.
        /// </summary>
        public static unsafe void SetCompressionData(Int32 Instance, void* AData, Int32 ASize) {
            Module1.SetCompressionFormatData(Instance, AData, ASize);
        }
    }

	public class TALAudioCompressionItem
	{
        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool ShowDialog(Int32 Instance) {
            return Module1.ShowAudioCompressionDialog(Instance);
        }

		public static unsafe string GetName(Int32 Instance)
        {
            // x is a native string handle; 0 means there is no name and yields an empty string.
            var x = Module1.GetAudioCompressionItemName(Instance);

            if (x != 0)
            {
				// The text is copied into a managed string first, because the native string is
				// destroyed on the next line and the returned value must not depend on it.
				string ResultValue = new string( Module1.VCL_GetCString( x ));
				
				Module1.VCL_DestroyAnsiString(x);

				return ResultValue;
			}

            return "";
        }
    }

	public class TALAudioCompressionItems
	{
	}

	public class TALAudioCompression
	{
	}

	public class TDSCompressionItemParams
	{
        public static void Allocate(Int32 Instance, Int32 Size)
        {
            Module1.AllocateCompressionItemParams(Instance, Size);
        }

        public static void Clear(Int32 Instance) {
            Module1.ClearCompressionItemParams(Instance);
        }
	}

    public class TDSCompressionItem
    {
        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool GetCompressorList(Int32 Instance, Int32 ADevicesList) {
			return Module1.GetCompressionItemCompressorList(Instance, ADevicesList);
		}

        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool ShowDialog(Int32 Instance) {
			return Module1.ShowCompressionItemDialog(Instance);
		}

        /// <summary>
        /// The FourCC comes back as a raw uint and is not decoded here.
        /// </summary>
        public static uint GetFourCCProp(Int32 Instance) {
			return Module1.GetCompressionItemFourCC(Instance);
		}

        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool GetHasDialog(Int32 Instance) {
			return Module1.GetCompressionItemHasDialog(Instance);
		}

		/// <summary>
		/// Follows the same pattern as GetName: a 0 handle gives an empty string, and any other
		/// handle is copied and then destroyed.
		/// </summary>
		public static unsafe string GetVC_DeviceName(Int32 Instance)
		{
			var x = Module1.GetCompressionItemDeviceName(Instance);

			if (x != 0)
			{
				string ResultValue = new string( Module1.VCL_GetCString( x ));
				
				Module1.VCL_DestroyAnsiString(x);

				return ResultValue;
			}

			return "";
		}

    }

    public class TDSCompressionItems
    {
        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool GetAvailableCompressions(Int32 Instance, Int32 ADevicesList, [MarshalAs( UnmanagedType.U1 )]bool AShowAllFilters) {
			return Module1.GetAvailableCompressions(Instance, ADevicesList, AShowAllFilters);
		}

    }

	public class TALDSAudioCompressionItem
	{
	}

	public class TALDSAudioCompressionItems
	{
	}

	public class TALDSAudioCompression
	{
        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool GetCompressorList(Int32 Instance, Int32 ADevicesList) {
			return Module1.GetDSAudioCompressorList(Instance, ADevicesList);
		}

	}

	public class TDSAudioOutputDeviceItem
	{
	}

	public class TDSAudioOutputDeviceItems
	{
	}

	public class TDSAudioOutputDevice
	{
	}

	public class TDSDevice
	{
        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool IsSelectedDefault(Int32 Instance) {
			return Module1.IsDSDeviceSelectedDefault(Instance);
		}

        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool IsSelectedNone(Int32 Instance) {
			return Module1.IsDSDeviceSelectedNone(Instance);
		}

        /// <summary>
        /// This overload casts ADriverInfo to int for the native call. The two-argument overload
        /// calls a GetDSDeviceList that takes no driver info.
        /// </summary>
        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool GetDeviceList(Int32 Instance, Int32 ADevicesList, DSDriverInfo ADriverInfo) {
			return Module1.GetDSDeviceList(Instance, ADevicesList, (int)ADriverInfo);
		}

        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool GetDeviceList(Int32 Instance, Int32 ADevicesList) {
			return Module1.GetDSDeviceList(Instance, ADevicesList);
		}

        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool ShowDeviceSelctDialog(Int32 Instance) {
			return Module1.ShowDSDeviceSelectDialog(Instance);
		}

        /// <summary>
        /// Each name getter in this class follows the same pattern, so a 0 native handle yields an
        /// empty string rather than null.
        /// </summary>
        public static unsafe string GetVC_OpenedDriverName(Int32 Instance)
        {
			var x = Module1.GetDSDeviceOpenedDriverName(Instance);

			if (x != 0)
			{
				string ResultValue = new string( Module1.VCL_GetCString( x ));
				
				Module1.VCL_DestroyAnsiString(x);

				return ResultValue;
			}

			return "";
		}

        public static unsafe string GetVC_OpenedDeviceName(Int32 Instance)
        {
			var x = Module1.GetDSDeviceOpenedDeviceName(Instance);

			if (x != 0)
			{
				string ResultValue = new string( Module1.VCL_GetCString( x ));
				
				Module1.VCL_DestroyAnsiString(x);

				return ResultValue;
			}

			return "";
		}

		public static unsafe string GetVC_DriverName(Int32 Instance)
		{
			var x = Module1.GetDSDeviceDriverName(Instance);

			if (x != 0)
			{
				string ResultValue = new string( Module1.VCL_GetCString( x ));
				
				Module1.VCL_DestroyAnsiString(x);

				return ResultValue;
			}

			return "";
		}
	}

	public class  TDSDeviceItem
	{
		/// <summary>
		/// A 0 handle again gives an empty string; otherwise the native string is copied before it
		/// is destroyed.
		/// </summary>
		public static unsafe string GetVC_DriverName(Int32 Instance)
		{
			var x = Module1.GetDSDeviceItemDriverName(Instance);

			if (x != 0)
			{
				string ResultValue = new string( Module1.VCL_GetCString( x ));
				
				Module1.VCL_DestroyAnsiString(x);

				return ResultValue;
			}

			return "";
		}
	}

	public class TDSAudioCaptureDeviceItem
	{
	}

	public class TDSAudioCaptureDeviceItems
	{
	}

	public class TDSAudioCaptureDevice
	{
	}

	
	public class TDSCrossbarDialog
	{
		public static void Show(Int32 Instance) 
		{
			Module1.ShowCrossbarDialog(Instance);
		}
	}

	public class TDSCrossbarDialogs
	{
		/// <summary>
		/// GetDialogCount and GetDialog(Index) allow walking the dialogs. GetDialog returns an
		/// Int32, the same type TDSCrossbarDialog.Show takes as its instance handle.
		/// </summary>
		public static Int32 GetDialogCount(Int32 Instance)
		{
			return Module1.GetCrossbarDialogCount(Instance);
		}

		public static Int32 GetDialog(Int32 Instance, Int32 Index) 
		{
			return Module1.GetCrossbarDialog( Instance, Index );
		}
	}

	public class TDSFilterItem
	{
	}

	public class TDSFilterItems
	{
	}


	public class TDSGraph
	{
		[return: MarshalAs( UnmanagedType.U1 )]
        public static bool GetFilterList(Int32 Instance, Int32 AFiltersList) {
            return Module1.GetGraphFilterList(Instance, AFiltersList);
        }


        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool CreateGraphBuilder(Int32 Instance) {
            return Module1.CreateGraphBuilder(Instance);
        }

        [return: MarshalAs( UnmanagedType.U1 )]
        public static unsafe bool SaveToFile(Int32 Instance, string AFileName) {
            // StringToHGlobalAnsi copies the name as ANSI text into unmanaged memory. A null
            // AFileName gives a zero pointer, which is passed on as is.
            sbyte* nptr = (sbyte*)(void*)Marshal.StringToHGlobalAnsi( AFileName );

            var x = Module1.SaveGraphToFile(Instance, nptr);

            // The copy is freed only after the native call returns; the native side must not keep
            // the pointer. An exception from SaveGraphToFile would skip this free.
            Marshal.FreeHGlobal( new IntPtr( nptr ) );

            return x;
		}
	}
}
