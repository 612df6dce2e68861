/*
 * An empty class; its body only disables warning 0414 to file end.
 */
namespace Ixvotix.AudioLab.Native
{
	public class TMLASFProfile
	{
		#pragma warning disable 0414
	}
}
