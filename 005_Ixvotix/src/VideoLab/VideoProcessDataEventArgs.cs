/*
 * Event data for handling a frame. The input buffer is fixed at construction, while the output
 * buffer and the SendOutputData flag can both be changed on the same object.
 */
using System;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ixvotix.VideoLab
{
  public class VideoProcessDataEventArgs : System.EventArgs
  {
    private VideoBuffer _m_InBuffer;
    private VideoBuffer _m_OutBuffer;
    private bool _m_SendOutputData;

    /// <summary>
    /// There is no setter, so the input buffer cannot be replaced after construction.
    /// </summary>
    public VideoBuffer InBuffer
    {
      get
      {
        return this._m_InBuffer;
      }
    }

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

    public bool SendOutputData
    {
      // MarshalAs U1 marshals the bool as one byte in native interop, and the setter and
      // constructor parameter match it.
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this._m_SendOutputData;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this._m_SendOutputData = value;
      }
    }

    public VideoProcessDataEventArgs(VideoBuffer _in_Buffer, VideoBuffer _out_Buffer, [MarshalAs(UnmanagedType.U1)] bool _a_SendOutputData)
    {
      this._m_InBuffer = _in_Buffer;
      this._m_OutBuffer = _out_Buffer;
      this._m_SendOutputData = _a_SendOutputData;
    }
  }
}
