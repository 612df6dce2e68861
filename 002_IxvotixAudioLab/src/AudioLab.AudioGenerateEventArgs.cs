/*
 * Carries one audio-generation callback's data: the buffer to fill and two flags, Populated and
 * Finished. The flags are settable after construction, and both the properties and the constructor
 * parameters are marked to marshal as one-byte booleans (UnmanagedType.U1).
 */
using System;
using System.Runtime.InteropServices;


namespace Ixvotix.AudioLab
{
	public class AudioGenerateEventArgs : EventArgs
	{
		AudioBuffer _m_OutBuffer;
		bool _m_Populated;
		bool _m_Finished;

		public AudioBuffer OutBuffer
		{
			get { return _m_OutBuffer; }
			set { _m_OutBuffer = value; }
		}

		public bool Populated
		{
			[return: MarshalAs( UnmanagedType.U1 )]
			get { return _m_Populated; }
			[param: MarshalAs( UnmanagedType.U1 )]
			set { _m_Populated = value; }
		}

		public bool Finished
		{
			[return: MarshalAs( UnmanagedType.U1 )]
			get { return _m_Finished; }
			[param: MarshalAs( UnmanagedType.U1 )]
			set { _m_Finished = value; }
		}

		public AudioGenerateEventArgs( AudioBuffer _out_Buffer, [MarshalAs( UnmanagedType.U1 )]bool _a_Populated, [MarshalAs( UnmanagedType.U1 )]bool _a_Finished )
		{

			_m_OutBuffer = _out_Buffer;
			_m_Populated = _a_Populated;
			_m_Finished = _a_Finished;
		}
	}
}
