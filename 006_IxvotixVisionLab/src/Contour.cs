/*
 * Wraps one contour held on the native side. Every property reads its value on demand through
 * TVLContour, passing the handle from Get_Own_Handle(), so this object caches nothing and each
 * read shows the current native state. A contour can be read as a whole, through its bounding
 * rectangle and type, or point by point through Count and the indexer. Contours hands out
 * instances of this class built from a bare handle.
 */
using System;
using Vcl;
using Ixvotix.VisionLab;
using Ixvotix.SignalLab;
using Ixvotix.VisionLab.Native;
using Ixvotix.VideoLab;
using Ixvotix.AudioLab;
using Ixvotix.SignalLab.Native;
using Ixvotix.VideoLab.Native;
using Ixvotix.AudioLab.Native;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Serialization;
using Microsoft.VisualC;

namespace Ixvotix.VisionLab
{
	[Description( @"Defines a single contour." )]
	public class Contour : Vcl.VclProperty
	{
		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[Description( @"The bounding rectangle around the contour." )]
		public Rectangle BoundRect
		{
			get
			{
				return TVLContour.GetBoundRect( Get_Own_Handle() );
			}
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[Description( @"Allows access to a contour from the list." )]
		public System.Drawing.Point this[ int Index ]
		{
			get
			{
				// Index goes straight to the native call with no range check here, so callers
				// should keep it between 0 and Count - 1.
				return TVLContour.GetItem( Get_Own_Handle(), Index );
			}
		}

		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[Description( @"Count segments in the contour." )]
		public int Count
		{
			get
			{
				return TVLContour.GetCount( Get_Own_Handle() );
			}
		}

		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[Description( @"Contour type - Inner or Outer." )]
		public ContourType ContourType
		{
			get
			{
				return TVLContour.GetVC_ContourType( Get_Own_Handle() );
			}
		}

		/// <summary>
		/// The Contours indexer uses this constructor to wrap each handle returned by
		/// TVLContours.GetItem.
		/// </summary>
		public Contour( int handle ) : base( handle )
		{
		}

		public Contour( IVclContainer container, int handle, Contour other ) : base( container, handle, other as VclProperty )
		{
		}

		public Contour( IVclContainer container, int handle ) : base( container, handle )
		{
		}

		public Contour( IVclContainer container, string property_name, Contour other ) : base( container, property_name, other as VclProperty )
		{
		}

		public Contour( IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public Contour( IVclContainer container ) : base( container )
		{
		}

		public Contour()
		{
		}

		protected override void Dispose( bool disposing )
		{
			// When disposing, the finally block still runs base.Dispose(true) even though the try
			// returns. That return then skips base.Dispose(false) below, so the base is disposed
			// exactly once on either path.
			if( disposing )
			{
				try
				{
					return;
				}
				finally
				{
					base.Dispose( true );
				}
			}

			base.Dispose( false );
		}
	}
}
