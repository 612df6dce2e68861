/*
 * Names the motion counting modes by fixed code: Absolute is 1 and Proportional is 0.
 */
using System.ComponentModel.Design;

using System.Drawing.Design;

namespace Ixvotix.VisionLab
{
    public enum MotionCountMode
    {
        Absolute=0x1,
		Proportional=0x0
    }
}
