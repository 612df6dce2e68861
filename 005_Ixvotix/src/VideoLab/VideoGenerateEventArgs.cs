/*
 * Carries event data about an output VideoBuffer with Populated and Finished flags, and all three
 * can be changed after construction. Two empty classes in the Native namespace have only default
 * constructors.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Ixvotix
{
	namespace VideoLab
	{
		public class VideoGenerateEventArgs : System.EventArgs
		{
			private VideoBuffer _m_OutBuffer;
			private bool _m_Populated;
			private bool _m_Finished;

			/// <summary>
			/// Settable, so a handler can swap in a different output buffer on the same event
			/// object.
			/// </summary>
			public VideoBuffer OutBuffer
			{
				get
				{
					return this._m_OutBuffer;
				}
				set
				{
					this._m_OutBuffer = value;
				}
			}

			public bool Populated
			{
				// MarshalAs U1 marshals the bool as a single byte across native interop, and the
				// setter and constructor parameter carry the same attribute.
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return this._m_Populated;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					this._m_Populated = value;
				}
			}

			public bool Finished
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return this._m_Finished;
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					this._m_Finished = value;
				}
			}

			public VideoGenerateEventArgs(VideoBuffer _out_Buffer, [MarshalAs(UnmanagedType.U1)] bool _a_Populated, [MarshalAs(UnmanagedType.U1)] bool _a_Finished)
			{
				this._m_OutBuffer = _out_Buffer;
				this._m_Populated = _a_Populated;
				this._m_Finished = _a_Finished;
			}
		}
	}
	namespace VideoLab
	{
		namespace Native
		{
			public class TVLGenericGen
			{
				public TVLGenericGen()
				{
				}
			}
		}
	}
}

namespace Ixvotix
{
	namespace VideoLab
	{
		namespace Native
		{
			public class TVLAVILogger
			{
				public TVLAVILogger()
				{
				}
			}
		}
	}
}
