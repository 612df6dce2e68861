/*
 * Declares two property wrappers over native handles: a size type whose constructors only forward
 * to IntegerSize, and a target-list base whose Count is read from the native side through its own
 * handle. Neither class declares fields, so each depends on its base for handle and container
 * state.
 */
using Microsoft.VisualC;
using Ixvotix.VideoLab;
using Ixvotix.VisionLab.Native;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Vcl;

namespace Ixvotix.VisionLab 
{
[Description("Window Size properties class.")]
public class SearchWindowSize : IntegerSize 
{ 
public SearchWindowSize(int handle) : base(handle)
{
}

public SearchWindowSize(IVclContainer container, int handle, SearchWindowSize other) : base(container, handle, other)
{
}

public SearchWindowSize(IVclContainer container, int handle) : base(container, handle)
{
}

public SearchWindowSize(IVclContainer container, string property_name, SearchWindowSize other) : base(container, property_name, other)
{
}

public SearchWindowSize(IVclContainer container, string property_name) : base(container, property_name)
{
}

public SearchWindowSize(IVclContainer container) : base(container)
{
}

public SearchWindowSize()
{
}
}

}

namespace Ixvotix.VisionLab 
{

[Description("Basic abstract class for inherited classes containing lists of tracking targets.")]
public class BaseTargetList : VclProperty 
{ 

		[Description("Count of items in the list.")]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
public int Count
{
	get
	{
		// The count is not cached here; each read calls the native getter with this object's
		// handle.
		return TVLBaseTargetList.GetCountProp( Get_Own_Handle() );
	}
}

public BaseTargetList(int handle) : base(handle)
{
}

public BaseTargetList(IVclContainer container, int handle, BaseTargetList other) : base(container, handle, other)
{
}

public BaseTargetList(IVclContainer container, int handle) : base(container, handle)
{
}

public BaseTargetList(IVclContainer container, string property_name, BaseTargetList other) : base(container, property_name, other)
{
}

public BaseTargetList(IVclContainer container, string property_name) : base(container, property_name)
{
}

public BaseTargetList(IVclContainer container) : base(container)
{
}

public BaseTargetList()
{
}

	protected override void Dispose( bool bDisposing )
	{
		// Both branches call base.Dispose exactly once; in the disposing branch it sits in
		// finally, so it still runs if the try block throws.
		if( bDisposing )
		{ try
			{
			} finally
			{ base.Dispose(bDisposing); }
			// Returning here keeps the base from being disposed twice.
			return;
		}
		base.Dispose(bDisposing);
	}

}

}
