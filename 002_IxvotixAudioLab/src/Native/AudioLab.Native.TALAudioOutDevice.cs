/*
 * Static pass-throughs to Module1 for the audio output device: filling a device list, reading the
 * selected device id and showing the selection dialog. Each call takes the Int32 handle of the
 * native object it acts on.
 */
using System;

using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab.Native
{
	public class TALAudioOutDeviceItem
	{
	}

	public class TALAudioOutDeviceItems
	{
	}

	public class TALAudioOutDevice
	{
        public static void GetDeviceList(Int32 Instance, Int32 Values) {
            Module1.GetAudioOutDeviceList(Instance, Values);
        }

        public static UInt32 GetDeviceID(Int32 Instance) {
            return Module1.GetAudioOutDeviceID(Instance);
        }

        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool ShowDeviceSelctDialog(Int32 Instance) {
            return Module1.ShowAudioOutDeviceSelectDialog(Instance);
        }
	}

	public class TALAudioOut
	{
		/// <summary>
		/// _LoagVCLLibrary_ only asks Module1 to load the native library.
		/// </summary>
		public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }
	}

	public class TALAudioToReal
	{
		public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }
	}
}
