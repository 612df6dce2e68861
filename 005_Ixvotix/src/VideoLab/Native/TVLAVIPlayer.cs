namespace Ixvotix.VideoLab.Native {
	public class TVLAVIPlayerSegment {
		public TVLAVIPlayerSegment() {
		}
	}

	/// <summary>
	/// Each method forwards its Instance handle unchanged to Module1, so the same handle must be
	/// passed to every call that targets one player.
	/// </summary>
	public class TVLAVIPlayer {
		public static void Pump(int Instance) {
			Module1.bcy(Instance);
		}

		public static void Pause(int Instance) {
			Module1.bcz(Instance);
		}
		public static void Resume(int Instance) {
			Module1.bda(Instance);
		}
		public static void Start(int Instance) {
			Module1.bdb(Instance);
		}
		public static void Stop(int Instance) {
			Module1.bdc(Instance);
		}
		/// <summary>
		/// The duration is returned as a long exactly as Module1 reports it, so callers must use
		/// the same units when passing a value to SetCurrentTime.
		/// </summary>
		public static long GetDurationTime(int Instance) {
			long result = Module1.bdd(Instance);
			return result;
		}
		public static long GetIntCurrentTime(int Instance) {
			long result = Module1.bde(Instance);
			return result;
		}
		public static void SetCurrentTime(int Instance, long Value) {
			Module1.bdf(Instance, Value);
		}
		/// <summary>
		/// Frame counts and positions are unsigned, so a negative frame cannot be expressed.
		/// </summary>
		public static uint GetFramesCount(int Instance) {
			uint result = Module1.bdg(Instance);
			return result;
		}
		public static void SetCurrentFrame(int Instance, uint Value) {
			Module1.bdh(Instance, Value);
		}
		public static uint GetCurrentFrame(int Instance) {
			uint result = Module1.bdi(Instance);
			return result;
		}
	}
}
