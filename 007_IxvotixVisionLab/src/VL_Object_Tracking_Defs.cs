/*
 * Declares the tracking termination codes and TrackTargetItem, a plain struct of public fields
 * with no behaviour.
 */
using System.ComponentModel.Design;

using System.Drawing.Design;

namespace Ixvotix.VisionLab
{
    public enum TerminationType
    {
		Epsilon=0x1,
		Iteration=0x0
    }

    /// <summary>
    /// Holds one tracked target's current and previous positions, whether it was found, and a float
    /// error.
    /// </summary>
    public struct TrackTargetItem
    {
        public Ixvotix.VideoLab.FloatPoint CurrentPos;
        public Ixvotix.VideoLab.FloatPoint PreviousPos;
        public bool Found;
        public float Error;
    }
}
