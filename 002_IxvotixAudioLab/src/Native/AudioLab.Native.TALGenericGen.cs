using System.Timers;

namespace Ixvotix.AudioLab.Native
{
	/// <summary>
	/// No members; the type exists only as a name in this namespace.
	/// </summary>
	public class TALGenericGen
	{
		public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }
	}
}
