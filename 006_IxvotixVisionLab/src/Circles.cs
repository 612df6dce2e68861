/*
 * Presents a list of detected circles as a wrapper over a native list, adding a typed indexer to
 * HoughList. Each indexed read asks Native.TVLCircles for the item's handle and wraps that handle
 * in a Circle. The constructors and disposal defer to the HoughList base.
 */
namespace Ixvotix.VisionLab
{

/// <summary>List of detected circles.</summary>
[System.ComponentModel.Description("List of detected circles.")]
public class Circles : HoughList
{
    /// <summary>Allows access to a circle from the list.</summary>
    [System.Runtime.CompilerServices.IndexerName("Items")]
    [System.ComponentModel.Description("Allows access to a circle from the list.")]
    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
    [System.ComponentModel.Browsable(false)]
    public Circle this[int Index]
    {
        get
        {
            // A new Circle is built on every access, so reading the same Index twice gives two
            // distinct wrapper objects. Index goes to the native call as given.
            return new Circle( Native.TVLCircles.GetItems( Get_Own_Handle(), Index ) );
        }
    }

    public Circles(int handle) : base(handle) {}

    public Circles( Vcl.IVclContainer container, int handle, Circles other ) : base( container, handle, other ) {}
    public Circles( Vcl.IVclContainer container, int handle ) : base( container, handle ) {}

    public Circles( Vcl.IVclContainer container, string property_name, Circles other ) : base( container, property_name, other ) {}
    public Circles( Vcl.IVclContainer container, string property_name ) : base( container, property_name ) {}

    public Circles( Vcl.IVclContainer container ) : base( container ) {}

    public Circles() {}

	#region Hide Traces

    void HideTrace() {}

	#endregion

	#region ElementDispose

	/// <summary>
	/// Every path calls base.Dispose with the flag it received.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			try
			{
			}
			finally
			{
				base.Dispose( disposing );
			}
		}
		else base.Dispose( disposing );
	}
	#endregion
}

}
