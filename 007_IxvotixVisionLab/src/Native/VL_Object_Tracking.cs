/*
 * Static wrappers that take a native handle (Instance) and forward to Module1, which resolves it
 * to its engine object. Target lists are edited with Clear, Delete and Add, a tracker is pointed
 * at a list with SetTargets, and tracked results are read back by count and index.
 */
using System;
using System.ComponentModel.Design;

namespace Ixvotix.VisionLab.Native
{
public class TVLTargetList
{

    public static void Clear(int Instance)
    {
        Module1.ClearTargetList(Instance);
    }

    /// <summary>
    /// Index is not checked here.
    /// </summary>
    public static void Delete(int Instance, int Index)
    {
        Module1.DeleteTargetListItem(Instance, Index);
    }

    public static void Add(int Instance, Ixvotix.VideoLab.FloatPoint Value)
    {
        // The FloatPoint is copied into a new PointF before it is appended.
        Module1.AddTargetListItem(Instance, Value);
    }

    public TVLTargetList() : base()
    {
    }
};

public class TVLTrackTargetList
{

    public static int GetVC_Count(int Instance)
    {
        return Module1.GetTrackTargetListCount(Instance);
    }

    public static TrackTargetItem GetItem(int Instance, int Index)
    {
        // Returns a new TrackTargetItem copied from the item's current and previous positions,
        // Found and Error.
        return Module1.GetTrackTargetListItem(Instance, Index);
    }

    public TVLTrackTargetList() : base()
    {
    }
};

public class TVLTrackTargets
{

    /// <summary>
    /// Resets tracking on the native side. The target handle set by SetTargets is not touched here.
    /// </summary>
    public static void RestartTracking(int Instance)
    {
        Module1.RestartTracking(Instance);
    }

    /// <summary>
    /// Value is a native handle to a target list, stored as given.
    /// </summary>
    public static void SetTargets(int Instance, int Value)
    {
        // Module1 resolves Value as a target list object before handing it to the tracker.
        Module1.SetTrackTargetsTargets(Instance, Value);
    }

    public static int GetVC_Targets(int Instance)
    {
        return Module1.GetTrackTargetsTargets(Instance);
    }

    /// <summary>
    /// Only the first call loads the library; later calls do nothing.
    /// </summary>
    public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }

    public TVLTrackTargets() : base()
    {
    }
};

public class TVLSearchWindowSize
{
    public TVLSearchWindowSize() : base()
    {
    }
};

public class TVLBaseTargetList
{

    public static int GetCountProp(int Instance)
    {
        // The handle is resolved as a target list and its point count returned.
        return Module1.GetBaseTargetListCount(Instance);
    }

    public TVLBaseTargetList() : base()
    {
    }
};

public class TVLTerminationCriteria
{
    public TVLTerminationCriteria() : base()
    {
    }
};

public class TVLBaseTargetFilter
{
    public TVLBaseTargetFilter() : base()
    {
    }
};
}
