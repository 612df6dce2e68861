using System.Timers;

namespace Ixvotix.AudioLab.Native
{
	/// <summary>
	/// Loads the native library that the generic generator stands on.
	/// </summary>
	public class TALGenericGen
	{
		public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }
	}
}
