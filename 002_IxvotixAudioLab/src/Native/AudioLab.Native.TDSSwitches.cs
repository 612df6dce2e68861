/*
 * Reaches two native objects through Module1 by instance handle. One is a capture source's enabled
 * flag. The other is a switch set's link-related flag, its switch count and its switches by index.
 * Booleans cross as one-byte values in both directions, and no state is kept on the managed side.
 */
using System;

using System.Timers;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab.Native
{
	public class TVLDSCaptureSource
	{
        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool GetEnabledProp(Int32 Instance) {
			return Module1.GetCaptureSourceEnabled(Instance);
		}

        public static void SetEnabledProp(Int32 Instance, [MarshalAs( UnmanagedType.U1 )]bool Value) {
			Module1.SetCaptureSourceEnabled(Instance, Value);
		}
	}

	public class TDSSwitches
	{
        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool GetLinkRelated(Int32 Instance) {
			return Module1.GetSwitchesLinkRelated(Instance);
		}

        public static void SetLinkRelated(Int32 Instance, [MarshalAs( UnmanagedType.U1 )]bool Value) {
			Module1.SetSwitchesLinkRelated(Instance, Value);
		}

        public static Int32 GetCount(Int32 Instance) {
            return Module1.GetSwitchCount(Instance);
        }

        /// <summary>
        /// The switch at Index comes back as an Int32 from the native side; GetCount gives the
        /// number to iterate over.
        /// </summary>
        public static Int32 GetItem(Int32 Instance, Int32 Index)
        {
            return Module1.GetSwitch(Instance, Index);
        }
	}
}
