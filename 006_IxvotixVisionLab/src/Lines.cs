/*
 * Wraps Hough transform results held in native code: Line exposes the angle and distance of one
 * detected line, and Lines exposes the list of them. Neither class caches values; each property or
 * indexer read calls the native TVLLine or TVLLines functions with the handle from Get_Own_Handle,
 * so results reflect native state at the moment of the read. The constructors only forward to
 * their base classes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing.Design;

using Ixvotix.VisionLab.Native;

namespace Ixvotix.VisionLab
{
	[Description("Single line detected by the Hough transform.")]
	public class Line : Vcl.VclProperty
	{
		[Description("Angle(Theta) of the line in radians.")]
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float Angle { get { return Native.TVLLine.GetVC_Angle( Get_Own_Handle() ); } }
		
		[Description("Distance in pixels of the line form the (0,0) point of the image.")]
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float Distance { get { return Native.TVLLine.GetVC_Distance( Get_Own_Handle() ); } }

		/// <summary>
		/// The Lines indexer uses this handle-only constructor to wrap an item handle.
		/// </summary>
		public Line( int handle ) : base( handle ) {}
		public Line( Vcl.IVclContainer container, int handle, Line other ) : base( container, handle, other ) {}
		public Line( Vcl.IVclContainer container, int handle ) : base( container, handle ) {}

		public Line( Vcl.IVclContainer container, string property_name, Line other ) : base( container, property_name, other ) {}
		public Line( Vcl.IVclContainer container, string property_name ) : base( container, property_name ) {}

		public Line( Vcl.IVclContainer container ) : base( container ) {}
		public Line() : base() {}
		
		void UpdateProperties()
		{
		}
		
		#region Dispose

		/// <summary>
		/// The finally block makes base.Dispose(true) run even if the try block throws; on the
		/// finalizer path, where disposing is false, the base is called directly.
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
					base.Dispose( true );
				}
			}
			
			else
				base.Dispose( false );
		}
		
		#endregion
	}

	[Description("List of detected lines.")]
	public class Lines : HoughList
	{
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[Browsable( false )]
		[Description("Allows setting or getting a line from the list.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Line this[ int Index ] { get { return new Line( TVLLines.GetItems( Get_Own_Handle(), Index ) ); } }

		public Lines( int handle ) : base( handle ) {}
		public Lines( Vcl.IVclContainer container, int handle, Lines other ) : base( container, handle, other ) {}
		public Lines( Vcl.IVclContainer container, int handle ) : base( container, handle ) {}

		public Lines( Vcl.IVclContainer container, string property_name, Lines other ) : base( container, property_name, other ) {}
		public Lines( Vcl.IVclContainer container, string property_name ) : base( container, property_name ) {}

		public Lines( Vcl.IVclContainer container ) : base( container ) {}
		public Lines() : base() {}
		
		void UpdateProperties()
		{
		}
		
		#region Dispose

		/// <summary>
		/// Same pattern as Line.Dispose: the base runs with the incoming flag.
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
					base.Dispose( true );
				}
			}
			
			else
				base.Dispose( false );
		}
		
		#endregion
	}
}
