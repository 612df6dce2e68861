/*
 * Gives names to fixed numeric codes; TVLContour casts Module1's raw int straight to ContourType.
 */
using System.ComponentModel.Design;

using System.Drawing.Design;

namespace Ixvotix.VisionLab
{
    public enum AdaptiveThresholdType
    {
        Gaussian = 0x1, 
        Mean = 0x0
    }
    public enum ContourType
    {
        Outer = 0x1, 
        Inner = 0x0
    }
}
