namespace Ixvotix.AudioLab
{
	/// <summary>
	/// Wraps a native audio buffer that the engine hands to an event. It is meaningful only while
	/// the call that supplied it runs. Its samples are signed integers of the format's bits,
	/// addressed by channel and index.
	/// </summary>
	public class AudioBuffer
	{
		internal readonly object m_Buffer;

		public unsafe AudioBuffer( TSLUniVCBufferProxy* ABuffer )
		{
			m_Buffer = Vcl.Native.NativeObject.FromProxy( ABuffer );
		}

		Vcl.Engine.AudioData Data { get { return (Vcl.Engine.AudioData)m_Buffer; } }

		public int Channels { get { return Data.Channels; } }

		/// <summary>Samples of each channel.</summary>
		public int SampleCount { get { return Data.Frames; } }

		public int GetSample( int AChannel, int AIndex )
		{
			return Data.Samples[ AIndex * Data.Channels + AChannel ];
		}

		public void SetSample( int AChannel, int AIndex, int AValue )
		{
			Data.Samples[ AIndex * Data.Channels + AChannel ] = AValue;
		}
	}
}
