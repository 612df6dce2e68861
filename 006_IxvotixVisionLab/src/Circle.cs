/*
 * Exposes one circle found by a Hough transform as a read-only wrapper over a native object.
 * Radius and Center keep no data of their own: each read passes the handle from Get_Own_Handle()
 * to a Native.TVLCircle getter. The constructors only forward a handle, container, property name
 * or source circle to the Vcl.VclProperty base, and disposal is left to that base.
 */
namespace Ixvotix.VisionLab
{

/// <summary>Single circle detected by the Hough transform.</summary>
[System.ComponentModel.Description("Single circle detected by the Hough transform.")]
public class Circle : Vcl.VclProperty
{
    /// <summary>The radius of the circle.</summary>
    [System.ComponentModel.Description("The radius of the circle.")]
    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
    [System.ComponentModel.Browsable(false)]
    public float Radius
    {
        get
        {
            // Nothing is cached in this object, so every access calls the native getter again.
            return Native.TVLCircle.GetVC_Radius( Get_Own_Handle() );
        }
    }

    /// <summary>The X, Y coordinates of the center.</summary>
    [System.ComponentModel.Description("The X, Y coordinates of the center.")]
    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
    [System.ComponentModel.Browsable(false)]
    public VideoLab.FloatPoint Center
    {
        get
        {
            return Native.TVLCircle.GetVC_Center( Get_Own_Handle() );
        }
    }

    /// <summary>
    /// Wraps an existing handle as it stands; Circles uses this form for each indexed item.
    /// </summary>
    public Circle(int handle) : base(handle) {}
    public Circle( Vcl.IVclContainer container, int handle, Circle other ) : base( container, handle, other ) {}
    public Circle( Vcl.IVclContainer container, int handle ) : base( container, handle ) {}

    public Circle( Vcl.IVclContainer container, string property_name, Circle other ) : base( container, property_name, other ) {}
    public Circle( Vcl.IVclContainer container, string property_name ) : base( container, property_name ) {}

    public Circle( Vcl.IVclContainer container ) : base( container ) {}

    public Circle() {}

	#region Hide Traces

    void HideTrace() {}

	#endregion

	#region ElementDispose

	/// <summary>
	/// Both branches end in base.Dispose with the same flag. When disposing is true, the finally
	/// block makes the base call run even if the try block throws.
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
