/*
 * Wraps a native list of detected items as a VCL property object. It reads the item count through
 * the native handle and leaves construction and release to the base class.
 */
namespace Ixvotix.VisionLab
{
	[System.ComponentModel.Description("Basic abstract class for list of detected items.")]
	public class HoughList : Vcl.VclProperty
	{
		[System.ComponentModel.Description("Count lines in the list.")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute ( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		[System.ComponentModel.Browsable(false)]
		public int Count
		{
			get
			{
				// Count is not cached. Each read asks the native list through the handle that the
				// base class holds.
				return Ixvotix.VisionLab.Native.TVLHoughList.GetCount(Get_Own_Handle());
			}
		}
		
		public HoughList(int handle) : base(handle)
		{

		}
		
		public HoughList(Vcl.IVclContainer container, int handle, HoughList other) : base(container, handle, other)
		{
		}
		
		public HoughList(Vcl.IVclContainer container, int handle) : base(container, handle)
		{
		}
		
		public HoughList(Vcl.IVclContainer container, string property_name, HoughList other) : base(container, property_name, other)
		{
		}
		
		public HoughList(Vcl.IVclContainer container, string property_name) : base(container, property_name)
		{
		}
		
		public HoughList(Vcl.IVclContainer container) : base(container)
		{
		}
		
		public HoughList() : base()
		{
		}

		protected override void Dispose(bool disposing)
		{
			// The try block is empty, so no extra cleanup happens here. The finally block still
			// passes true to the base on disposal, and false on the finalizer path.
			if(disposing)
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			else
				base.Dispose(false);
		}
		
	}
}
