namespace Ixvotix.AudioLab
{
	/// <summary>
	/// Wraps a native audio buffer that the engine hands to an event. It is meaningful only while
	/// the call that supplied it runs.
	/// </summary>
	public class AudioBuffer
	{
		internal readonly object m_Buffer;

		public unsafe AudioBuffer( TSLUniVCBufferProxy* ABuffer )
		{
			m_Buffer = Vcl.Native.NativeObject.FromProxy( ABuffer );
		}
	}
}
