// Stand-in for SignalLab's enums that the wrappers name (plain declarations).
namespace Ixvotix.SignalLab
{
	public enum SynchronizeType
	{
		None,
		Synchronize,
		Queue
	}

	public enum ClockSource
	{
		Internal,
		External
	}
}
