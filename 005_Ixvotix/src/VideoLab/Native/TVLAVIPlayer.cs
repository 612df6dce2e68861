/*
 * Static wrappers forward each call to a matching Module1 function, passing the int Instance and
 * any value unchanged and returning the result as is. The class keeps no state of its own, so
 * Instance alone picks which player a call acts on.
 */
namespace Ixvotix.VideoLab.Native {
	/// <summary>
	/// Has only an empty constructor and declares no members.
	/// </summary>
	public class TVLAVIPlayerSegment {
		public TVLAVIPlayerSegment() {
		}
	}

	public class TVLAVIPlayer {
		public static void Pump(int Instance) {
			Module1.VLAVIPlayer_Pump(Instance);
		}

		public static void Pause(int Instance) {
			Module1.VLAVIPlayer_Pause(Instance);
		}
		public static void Resume(int Instance) {
			Module1.VLAVIPlayer_Resume(Instance);
		}
		public static void Start(int Instance) {
			Module1.VLAVIPlayer_Start(Instance);
		}
		public static void Stop(int Instance) {
			Module1.VLAVIPlayer_Stop(Instance);
		}
		/// <summary>
		/// Position has two forms here: time as long and frame as uint. Each form has its own
		/// getter and setter.
		/// </summary>
		public static long GetDurationTime(int Instance) {
			return Module1.VLAVIPlayer_GetDurationTime(Instance);
		}
		public static long GetIntCurrentTime(int Instance) {
			return Module1.VLAVIPlayer_GetIntCurrentTime(Instance);
		}
		public static void SetCurrentTime(int Instance, long Value) {
			Module1.VLAVIPlayer_SetCurrentTime(Instance, Value);
		}
		public static uint GetFramesCount(int Instance) {
			return Module1.VLAVIPlayer_GetFramesCount(Instance);
		}
		public static void SetCurrentFrame(int Instance, uint Value) {
			Module1.VLAVIPlayer_SetCurrentFrame(Instance, Value);
		}
		public static uint GetCurrentFrame(int Instance) {
			return Module1.VLAVIPlayer_GetCurrentFrame(Instance);
		}
	}
}
