namespace Ixvotix.VideoLab
{
  /// <summary>
  /// Event data for the start of the video stream: the rate of the frames that follow.
  /// </summary>
  public class VideoStartEventArgs : System.EventArgs
  {
    private float _m_FrameRate;

    public float FrameRate
    {
      get
      {
        return this._m_FrameRate;
      }
    }

    public VideoStartEventArgs(float _a_FrameRate)
    {
      this._m_FrameRate = _a_FrameRate;
    }
  }
}
