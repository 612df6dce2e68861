/*
 * Exposes a list of contours held on the native side, read through TVLContours with the handle
 * from Get_Own_Handle(). Count asks for the list length on each read. The indexer turns each
 * native item handle into a Contour wrapper, whose own properties then query that contour. Reading
 * indexes 0 to Count - 1 visits every contour in the list.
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
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Serialization;
using Microsoft.VisualC;

namespace Ixvotix.VisionLab
{
	[Description( @"List of contours." )]
	public class Contours : Vcl.VclProperty
	{
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[Description( @"Allows access to a contour from the list." )]
		public Contour this[ int Index ]
		{
			get
			{
				// A new Contour is built on every access, so two reads of the same Index give
				// distinct wrapper objects; compare contours by their data, not by reference.
				// Index is passed to the native call unchecked here.
				return new Contour( TVLContours.GetItem( Get_Own_Handle(), Index ) );
			}
		}

		[DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[Description( @"Count contour in the list." )]
		public int Count
		{
			get
			{
				return TVLContours.GetCount( Get_Own_Handle() );
			}
		}

		public Contours( int handle ) : base( handle )
		{
		}

		public Contours( IVclContainer container, int handle, Contours other ) : base( container, handle, other as VclProperty )
		{
		}

		public Contours( IVclContainer container, int handle ) : base( container, handle )
		{
		}

		public Contours( IVclContainer container, string property_name, Contours other ) : base( container, property_name, other as VclProperty )
		{
		}

		public Contours( IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public Contours( IVclContainer container ) : base( container )
		{
		}

		public Contours()
		{
		}

		protected override void Dispose( bool disposing )
		{
			// Works as in Contour: the return inside try still runs the finally, so
			// base.Dispose(true) is called and base.Dispose(false) is skipped.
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
