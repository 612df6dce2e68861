/*
 * Exposes native line-segment results as managed property objects. A LineSegment reads its two
 * endpoint Points from native code through its own handle each time a property is read, so no
 * coordinates are stored in managed fields. LineSegments indexes into a native list and wraps each
 * returned handle in a LineSegment. Both types only forward construction and disposal to their
 * base classes.
 */
namespace Ixvotix
{
namespace VisionLab
{


[System.ComponentModel.Description("Single probable line segment detected by the Hough transform.")]
public class LineSegment : Vcl.VclProperty
{
  [System.ComponentModel.Browsable(false),
  System.ComponentModel.DesignerSerializationVisibility
  (
    System.ComponentModel.DesignerSerializationVisibility.Hidden
  )]
  [System.ComponentModel.Description("Point 2 of the segment.")]
  public System.Drawing.Point Point2
  {
    get
    {
      // This is recomputed on every read by passing the current handle to the native getter, so it
      // reflects the native object's state at that moment.
      return Ixvotix.VisionLab.Native.TVLLineSegment.GetVC_Point2(Get_Own_Handle());
    }
  }
  [System.ComponentModel.Browsable(false),
  System.ComponentModel.DesignerSerializationVisibility
  (
    System.ComponentModel.DesignerSerializationVisibility.Hidden
  )]
  [System.ComponentModel.Description("Point 1 of the segment.")]
  public System.Drawing.Point Point1
  {
    get
    {
      return Ixvotix.VisionLab.Native.TVLLineSegment.GetVC_Point1(Get_Own_Handle());
    }
  }
  /// <summary>
  /// All constructors pass straight to the base, which sets up the handle or container binding;
  /// nothing is initialised here.
  /// </summary>
  public LineSegment (int handle) : base (handle) {}
  public LineSegment(Vcl.IVclContainer container, int handle, LineSegment other) : base (container, handle, other) {}
  public LineSegment(Vcl.IVclContainer container, int handle) : base (container, handle) {}
  public LineSegment(Vcl.IVclContainer container, string property_name, LineSegment other) : base (container, property_name, other) {}
  public LineSegment(Vcl.IVclContainer container, string property_name) : base (container, property_name) {}
  public LineSegment(Vcl.IVclContainer container) : base (container) {}
  public LineSegment() : base () {}

  protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
  {
    // There are no managed resources of its own to release, so both branches simply reach the base
    // disposal with the same flag.
    if ( disposing )
      try
      {
      }
      finally
      {
        // Placing this in finally means base cleanup still runs if anything added to the try block
        // throws.
        base.Dispose(true);
      }
    else
      base.Dispose(false);
  }

}


[System.ComponentModel.Description("List of detected probable lines.")]
public class LineSegments : HoughList
{
  [System.Runtime.CompilerServices.IndexerName("Items")]
  [System.ComponentModel.Browsable(false),
  System.ComponentModel.DesignerSerializationVisibility
  (
    System.ComponentModel.DesignerSerializationVisibility.Hidden
  )]
  [System.ComponentModel.Description("Allows access to a segment from the list.")]
  public LineSegment this[int Index]
  {
    get
    {
      // Index goes to native code unchecked, and each access builds a new wrapper, so two reads of
      // one index give distinct objects sharing a handle.
      return new LineSegment(Ixvotix.VisionLab.Native.TVLLineSegments.GetItems(Get_Own_Handle(), Index));
    }
  }
  public LineSegments (int handle) : base (handle) {}
  public LineSegments(Vcl.IVclContainer container, int handle, LineSegments other) : base (container, handle, other) {}
  public LineSegments(Vcl.IVclContainer container, int handle) : base (container, handle) {}
  public LineSegments(Vcl.IVclContainer container, string property_name, LineSegments other) : base (container, property_name, other) {}
  public LineSegments(Vcl.IVclContainer container, string property_name) : base (container, property_name) {}
  public LineSegments(Vcl.IVclContainer container) : base (container) {}
  public LineSegments() : base () {}

  protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
  {
    if ( disposing )
      try
      {
      }
      finally
      {
        // The base list disposal runs here even though the try block is empty.
        base.Dispose(true);
      }
    else
      base.Dispose(false);
  }

}


}
}
