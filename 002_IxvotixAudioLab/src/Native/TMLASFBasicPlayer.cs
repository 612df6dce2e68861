/*
 * Static pass-throughs hand a player instance number to matching Module1 calls for open, start,
 * pause, resume, stop, pump and close, plus a buffering-state query.
 */
namespace Ixvotix.AudioLab.Native
{
	public class TMLASFBasicPlayer
	{
		public static void Open(int Instance)
		{
			Module1.OpenASFPlayer(Instance);
		}
		public static void Close(int Instance)
		{
			Module1.CloseASFPlayer(Instance);
		}
		public static void Pause(int Instance)
		{
			Module1.PauseASFPlayer(Instance);
		}
		public static void Resume(int Instance)
		{
			Module1.ResumeASFPlayer(Instance);
		}
		public static void Start(int Instance)
		{
			Module1.StartASFPlayer(Instance);
		}
		public static void Stop(int Instance)
		{
			Module1.StopASFPlayer(Instance);
		}
		public static void Pump(int Instance)
		{
			Module1.PumpASFPlayer(Instance);
		}
		public static unsafe bool GetBufferingState(int Instance, ref int APercentDone, ref long ATimeRemaining)
		{
			// Pins both ref variables so the pointers given to Module1 stay valid for the call,
			// letting results land in the caller's variables.
			fixed (int* percentDone = &APercentDone)
			fixed (long* timeRemaining = &ATimeRemaining)
				return Module1.GetASFPlayerBufferingState(Instance, percentDone, timeRemaining);
		}
	}
}
