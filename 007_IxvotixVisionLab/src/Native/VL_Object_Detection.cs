/*
 * Static wrappers for target finding: GetItem passes an instance handle and an index to Module1
 * and returns a VideoLab FloatPoint. The other classes are empty, apart from the library load
 * hook.
 */
using System.ComponentModel.Design;

namespace Ixvotix.VisionLab.Native
{
public class TVLFindTargetList
{

    public static Ixvotix.VideoLab.FloatPoint GetItem(int Instance, int Index)
    {
        return Module1.GetFindTargetListItem(Instance, Index);
    }

    public TVLFindTargetList() : base()
    {
    }
};

public class TVLZeroZoneSize
{
    public TVLZeroZoneSize() : base()
    {
    }
};

public class TVLRefineCorners
{
    public TVLRefineCorners() : base()
    {
    }
};

public class TVLFindTargets
{
    public static void _LoagVCLLibrary_() { Module1.LoadVCLLibrary(); }

    public TVLFindTargets() : base()
    {
    }
};
}
