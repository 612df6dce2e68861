namespace Ixvotix.AudioLab.Native
{
	/// <summary>
	/// Each call passes the instance handle straight to one Module1 method; the player keeps no
	/// state of its own, so call order is left to the caller.
	/// </summary>
	public class TMLASFBasicPlayer
	{
		public static void Open(int Instance)
		{
			Module1.ResetNativeTimestamp(Instance);
		}
		public static void Close(int Instance)
		{
			Module1.ClearNativeTimestamp(Instance);
		}
		public static void Pause(int Instance)
		{
			Module1.PrepareNativeTimestamp(Instance);
		}
		public static void Resume(int Instance)
		{
			Module1.CommitNativeTimestamp(Instance);
		}
		public static void Start(int Instance)
		{
			Module1.LockNativeTimestamp(Instance);
		}
		public static void Stop(int Instance)
		{
			Module1.UnlockNativeTimestamp(Instance);
		}
		public static void Pump(int Instance)
		{
			Module1.FlushNativeTimestamp(Instance);
		}
		public static unsafe bool GetBufferingState(int Instance, ref int APercentDone, ref long ATimeRemaining)
		{
			fixed (int* percentDone = &APercentDone)
			fixed (long* timeRemaining = &ATimeRemaining)
				return Module1.GetNativeTimestamp(Instance, percentDone, timeRemaining);
		}
	}
}
