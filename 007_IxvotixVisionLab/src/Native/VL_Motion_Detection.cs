/*
 * Static wrappers for Hough list counts and motion detection: each passes an integer instance
 * handle to Module1 and returns or stores the result as given. Grid cells are addressed by
 * unsigned X and Y, so a negative coordinate cannot be expressed. TVLMotionGrid reads and writes
 * single byte cells and can show a dialog for the grid. The other classes are empty.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

namespace Ixvotix.VisionLab.Native
{
public class TVLHoughList
{

    public static int GetCount(int Instance)
    {
        return Module1.GetHoughListCount(Instance);
    }

    public TVLHoughList() : base()
    {
    }
};

public class TVLHoughCanny
{
    public TVLHoughCanny() : base()
    {
    }
};

public class TVLHoughResolution
{
    public TVLHoughResolution() : base()
    {
    }
};

public class TVLBasicHoughLines
{
    public TVLBasicHoughLines() : base()
    {
    }
};

public class TVLNoiseReduction
{
    public TVLNoiseReduction() : base()
    {
    }
};

public class TVLMotionDetect
{

    /// <summary>
    /// X and Y are passed unchecked; range handling belongs to Module1.
    /// </summary>
    public static int GetItem(int Instance, System.UInt32 X, System.UInt32 Y)
    {
        return Module1.GetMotionDetectItem(Instance, X, Y);
    }

    public TVLMotionDetect() : base()
    {
    }
};

public class TVLMotionGrid
{

    public static byte GetItem(int Instance, System.UInt32 X, System.UInt32 Y)
    {
        return Module1.GetMotionGridItem(Instance, X, Y);
    }

    /// <summary>
    /// Writes one byte cell; GetItem with the same X and Y reads it back through Module1.
    /// </summary>
    public static void SetItem(int Instance, System.UInt32 X, System.UInt32 Y, byte Value)
    {
        Module1.SetMotionGridItem(Instance, X, Y, Value);
    }

    /// <summary>
    /// The U1 attribute marshals the bool as one byte across interop; the value itself is whatever
    /// Module1.ShowMotionGridDialog returns.
    /// </summary>
    [return:MarshalAs(UnmanagedType.U1)]
    public static bool ShowDialog(int Instance)
    {
        return Module1.ShowMotionGridDialog(Instance);
    }

    public TVLMotionGrid() : base()
    {
    }
};
}
