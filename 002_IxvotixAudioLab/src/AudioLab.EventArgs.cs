using System;
using System.Runtime.InteropServices;

namespace Ixvotix.AudioLab
{
	/// <summary>
	/// Event data for the start of the data stream: the sample rate of the buffers that follow.
	/// </summary>
	public class AudioStartEventArgs : EventArgs
	{
		float _m_SampleRate;

		public float SampleRate
		{
			get { return _m_SampleRate; }
		}

		public AudioStartEventArgs( float _a_SampleRate )
		{
			_m_SampleRate = _a_SampleRate;
		}
	}

	/// <summary>
	/// Event data for processing one buffer: input buffer, output buffer and whether the output is
	/// sent on.
	/// </summary>
	public class AudioProcessDataEventArgs : EventArgs
	{
		AudioBuffer _m_InBuffer;
		AudioBuffer _m_OutBuffer;
		bool _m_SendOutputData;

		public AudioBuffer InBuffer
		{
			get { return _m_InBuffer; }
		}

		public AudioBuffer OutBuffer
		{
			get { return _m_OutBuffer; }
			set { _m_OutBuffer = value; }
		}

		public bool SendOutputData
		{
			[return: MarshalAs( UnmanagedType.U1 )]
			get { return _m_SendOutputData; }
			[param: MarshalAs( UnmanagedType.U1 )]
			set { _m_SendOutputData = value; }
		}

		public AudioProcessDataEventArgs( AudioBuffer _in_Buffer, AudioBuffer _out_Buffer, [MarshalAs( UnmanagedType.U1 )] bool _a_SendOutputData )
		{
			_m_InBuffer = _in_Buffer;
			_m_OutBuffer = _out_Buffer;
			_m_SendOutputData = _a_SendOutputData;
		}
	}

	/// <summary>
	/// Event data for an error reported by a DirectShow graph; a handler sets Handled to keep the
	/// graph from treating it as fatal.
	/// </summary>
	public class DSErrorEventArgs : EventArgs
	{
		string _m_ErrorMessage;
		int _m_ErrorCode;
		bool _m_Handled;

		public string ErrorMessage
		{
			get { return _m_ErrorMessage; }
		}

		public int ErrorCode
		{
			get { return _m_ErrorCode; }
		}

		public bool Handled
		{
			[return: MarshalAs( UnmanagedType.U1 )]
			get { return _m_Handled; }
			[param: MarshalAs( UnmanagedType.U1 )]
			set { _m_Handled = value; }
		}

		public DSErrorEventArgs( string _a_ErrorMessage, int _a_ErrorCode, [MarshalAs( UnmanagedType.U1 )] bool _a_Handled )
		{
			_m_ErrorMessage = _a_ErrorMessage;
			_m_ErrorCode = _a_ErrorCode;
			_m_Handled = _a_Handled;
		}
	}

	/// <summary>
	/// Event data for a warning reported by a DirectShow graph.
	/// </summary>
	public class DSWarningEventArgs : EventArgs
	{
		string _m_WarningMessage;
		int _m_WarningCode;

		public string WarningMessage
		{
			get { return _m_WarningMessage; }
		}

		public int WarningCode
		{
			get { return _m_WarningCode; }
		}

		public DSWarningEventArgs( string _a_WarningMessage, int _a_WarningCode )
		{
			_m_WarningMessage = _a_WarningMessage;
			_m_WarningCode = _a_WarningCode;
		}
	}

	/// <summary>
	/// Event data for a DirectShow graph notification.
	/// </summary>
	public class DSGraphNotifyEventArgs : EventArgs
	{
	}
}
