/*
 * Static forwarding wrappers for detection results: each getter passes an integer instance handle,
 * plus an index or nothing, to Module1 and returns its answer as it comes back. The one exception
 * is the contour type, which is cast to ContourType. The collection classes return a plain int for
 * an index, the same type the per-item classes take as their Instance argument. None of the
 * classes holds state, and several have nothing but an empty constructor. The classes that define
 * _LoagVCLLibrary_ only call Module1.LoadVCLLibrary.
 */
using System;
using System.ComponentModel.Design;

namespace Ixvotix.VisionLab.Native
{
public class TVLAdaptiveThreshold
{
    /// <summary>
    /// Static hook that does nothing but call Module1.LoadVCLLibrary; the same one-line method
    /// appears in each class that has it.
    /// </summary>
    public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }

    public TVLAdaptiveThreshold() : base()
    {
    }
};

public class TVLCanny
{
    public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }

    public TVLCanny() : base()
    {
    }
};

public class TVLContour
{

    /// <summary>
    /// Returns Module1's point count for the contour; callers can use it as the upper limit of the
    /// Index passed to GetItem.
    /// </summary>
    public static int GetCount(int Instance)
    {
        return Module1.GetContourPointCount(Instance);
    }

    public static ContourType GetVC_ContourType(int Instance)
    {
        // Casting an int to an enum never throws in C#, so a code other than 0 or 1 comes back as
        // an unnamed ContourType value instead of failing.
        return (ContourType)Module1.GetContourType(Instance);
    }

    public static System.Drawing.Rectangle GetBoundRect(int Instance)
    {
        return Module1.GetContourBoundRect(Instance);
    }

    /// <summary>
    /// Index goes to Module1 unchecked, so any handling of an index outside 0..GetCount-1 is left
    /// to Module1.
    /// </summary>
    public static System.Drawing.Point GetItem(int Instance, int Index)
    {
        return Module1.GetContourPoint(Instance, Index);
    }

    public TVLContour() : base()
    {
    }
};

public class TVLContours
{

    /// <summary>
    /// The int returned for an index is of the same type the TVLContour getters take as Instance.
    /// </summary>
    public static int GetItem(int Instance, int Index)
    {
        return Module1.GetObjectListItem(Instance, Index);
    }

    public static int GetCount(int Instance)
    {
        return Module1.GetObjectListCount(Instance);
    }

    public TVLContours() : base()
    {
    }
};

public class TVLContourAproximation
{
    public TVLContourAproximation() : base()
    {
    }
};

public class TVLFindContours
{
    public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }

    public TVLFindContours() : base()
    {
    }
};

public class TVLHoughThreshold
{
    public TVLHoughThreshold() : base()
    {
    }
};

public class TVLHoughSmooth
{
    public TVLHoughSmooth() : base()
    {
    }
};

public class TVLHoughCircles
{
    public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }

    public TVLHoughCircles() : base()
    {
    }
};

public class TVLCircle
{

    public static float GetVC_Radius(int Instance)
    {
        return Module1.GetCircleRadius(Instance);
    }

    /// <summary>
    /// The centre is returned as a VideoLab FloatPoint, unlike the integer System.Drawing points
    /// used for contours and segments.
    /// </summary>
    public static Ixvotix.VideoLab.FloatPoint GetVC_Center(int Instance)
    {
        return Module1.GetCircleCenter(Instance);
    }

    public TVLCircle() : base()
    {
    }
};

public class TVLCircles
{

    /// <summary>
    /// Despite the plural name, this takes one index and returns a single int item.
    /// </summary>
    public static int GetItems(int Instance, int Index)
    {
        return Module1.GetCirclesItem(Instance, Index);
    }

    public TVLCircles() : base()
    {
    }
};

public class TVLLine
{

    /// <summary>
    /// Angle and distance are returned as floats exactly as Module1 reports them, with no
    /// conversion here.
    /// </summary>
    public static float GetVC_Angle(int Instance)
    {
        return Module1.GetLineAngle(Instance);
    }

    public static float GetVC_Distance(int Instance)
    {
        return Module1.GetLineDistance(Instance);
    }

    public TVLLine() : base()
    {
    }
};

public class TVLLines
{

    public static int GetItems(int Instance, int Index)
    {
        return Module1.GetLinesItem(Instance, Index);
    }

    public TVLLines() : base()
    {
    }
};

public class TVLHoughLines
{
    public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }

    public TVLHoughLines() : base()
    {
    }
};

public class TVLLineSegment
{

    /// <summary>
    /// The two segment endpoints come from separate Module1 calls, one per point, for the same
    /// instance.
    /// </summary>
    public static System.Drawing.Point GetVC_Point1(int Instance)
    {
        return Module1.GetLineSegmentPoint1(Instance);
    }

    public static System.Drawing.Point GetVC_Point2(int Instance)
    {
        return Module1.GetLineSegmentPoint2(Instance);
    }

    public TVLLineSegment() : base()
    {
    }
};

public class TVLLineSegments
{

    public static int GetItems(int Instance, int Index)
    {
        return Module1.GetLineSegmentsItem(Instance, Index);
    }

    public TVLLineSegments() : base()
    {
    }
};

public class TVLProbableLines
{
    public TVLProbableLines() : base()
    {
    }
};

}
