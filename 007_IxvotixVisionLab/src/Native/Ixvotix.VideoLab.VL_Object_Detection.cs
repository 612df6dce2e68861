using System.ComponentModel.Design;

namespace Ixvotix.VisionLab.Native
{
public class TVLFindTargetList
{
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

/// <summary>
/// These are managed shells only. All state is held natively.
/// </summary>
public class TVLFindTargets
{
    public TVLFindTargets() : base()
    {
    }
};
}
