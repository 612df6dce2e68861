using System.ComponentModel.Design;

using System.Drawing.Design;

namespace Ixvotix.VisionLab
{
    /// <summary>
    /// These numeric values are passed to native code and must not be renumbered.
    /// </summary>
    public enum AdaptiveThresholdType
    {
        Gaussian = 0x1, 
        Mean = 0x0
    }
    public enum ContourMethod
    {
        AproxKCOS = 0x3, 
        AproxL1 = 0x2, 
        AproxSimple = 0x1, 
        AproxNone = 0x0
    }
    public enum ContourMode
    {
        Tree = 0x3, 
        CComp = 0x2, 
        List = 0x1, 
        External = 0x0
    }
    /// <summary>
    /// Casting the native result to this enum can yield a value outside these two members.
    /// </summary>
    public enum ContourType
    {
        Outer = 0x1, 
        Inner = 0x0
    }
}
