/*
 * Exposes native Hough line settings as .NET properties that work both before and after a native
 * object exists. Each getter reads a private temporary storage object when one is present.
 * Otherwise it queries the native object by property name through its handle, and it returns 0
 * when there is neither. VCL_PopulateStorage snapshots live native values into storage, and
 * VCL_PopulateFromStorage pushes assigned stored values back once a handle exists and then drops
 * the storage. BasicHoughLines owns a HoughCanny and a HoughResolution child, bound to it by
 * property name, which it creates during default initialization and disposes with itself.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using Ixvotix;
using Ixvotix.Drawing;
using Ixvotix.VideoLab;
using Ixvotix.Design;
using Ixvotix.VisionLab;
using Ixvotix.Design.VisionLab;

namespace Ixvotix.VisionLab
{
	[ Description( "Hough Resolution parameters class." ) ]
	public class HoughResolution : Vcl.VclProperty
	{
		/// <summary>
		/// True while values are held in managed storage rather than on the native object; the
		/// constructors below call the same method on their container to decide whether a new child
		/// starts with storage.
		/// </summary>
		[ return : MarshalAs( UnmanagedType.U1 ) ]
		public override bool	Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Storage is built only once; when a native handle exists the current Distance and Angle
		/// are read from it first, so the snapshot keeps the live values.
		/// </summary>
		public override void VCL_PopulateStorage( [ MarshalAs( UnmanagedType.U1 ) ] bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ Target = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					Target.Distance.Set( Distance );
					Target.Angle.Set( Angle );
				}
				// The field is assigned only after filling, because the Distance and Angle getters
				// read storage first and would return values from the still-empty storage if it
				// were attached earlier.
				__VCL_TMP_Storage__ = Target;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}
		public override void VCL_PopulateFromStorage()
		{
			// Stored values can only be written through when a handle exists; without one the
			// storage stays in place.
			if( Get_Own_Handle() != 0 )
			{
				__T_VCL_TMP_STORAGE__ ATemp = __VCL_TMP_Storage__;
				if( ATemp != null )
				{
					// Clearing the field before the assignments makes the Distance and Angle
					// setters see no storage and write to the native object; entries never set
					// leave the native values as they are.
					__VCL_TMP_Storage__ = null;
					if( ATemp.Distance.IsAssigned() )
						Distance = ATemp.Distance.Get();
					if( ATemp.Angle.IsAssigned() )
						Angle = ATemp.Angle.Get();
					IDisposable ADisposable = ATemp as IDisposable;
					if( ADisposable != null )
						ADisposable.Dispose();
				}
			}
			base.VCL_PopulateFromStorage();
		}

		/// <summary>
		/// Pending values kept while no native object is attached; IsAssigned tells a value that
		/// was set from one never touched, so only set values are copied later.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<double>	Distance;
			public Vcl.VclTmpStorage<double>	Angle;
		}

		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), Browsable( true ), Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) ), Description( "Distance resolution in pixels." ) ]
		public double Distance
		{
			get
			{
				// Lookup order is storage, then native object, then 0; for example an instance
				// with neither reads 0, and after Distance = 1.5 it reads 1.5 from the newly
				// created storage.
				__T_VCL_TMP_STORAGE__ Target = __VCL_TMP_Storage__;
				if( Target != null )
					return Target.Distance.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Distance" );

				return 0;
			}
			set
			{
				// Without a handle, the first write creates storage so the value is kept; with a
				// handle and no storage the value goes straight to the native property.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ Target = __VCL_TMP_Storage__;
				if( Target != null )
					Target.Distance.Set( value );
				else
					Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "Distance", value );
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), Browsable( true ), Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) ), Description( "Angle resolution in radians." ) ]
		public double Angle
		{
			get
			{
				// Same lookup order as Distance: storage, native handle, then 0.
				__T_VCL_TMP_STORAGE__ Target = __VCL_TMP_Storage__;
				if( Target != null )
					return Target.Angle.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Angle" );

				return 0;
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ Target = __VCL_TMP_Storage__;
				if( Target != null )
					Target.Angle.Set( value );
				else
					Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "Angle", value );
			}
		}

		/// <summary>
		/// Wraps an existing handle and starts with no managed storage.
		/// </summary>
		public HoughResolution( int handle ) : base( handle )
		{
		}

		/// <summary>
		/// Copy constructor: the new object gets storage only if its container has storage.
		/// Assigned entries in other's storage are copied one by one; otherwise other's live values
		/// are read when it has a handle. A null other copies nothing. The Result flag lets the
		/// finally block dispose the base only when an exception left construction unfinished.
		/// </summary>
		public HoughResolution( Vcl.IVclContainer container, int handle, HoughResolution other ) : base( container, handle, other )
		{
			bool	Result = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null)
				{
					Result = true;
				}
				else
				{
					__T_VCL_TMP_STORAGE__ ATemp = other.__VCL_TMP_Storage__;
					if( ATemp != null )
					{
						if( ATemp.Distance.IsAssigned() )
							Distance = other.__VCL_TMP_Storage__.Distance.Get();

						if( ATemp.Angle.IsAssigned() )
							Angle = other.__VCL_TMP_Storage__.Angle.Get();
						Result = true;
						// Returning inside try still runs the finally block, which sees Result set
						// and skips disposal.
						return;
					}
					// An other with neither storage nor handle would only yield zeros from its
					// getters, so copying is skipped and the new object keeps what it has.
					if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
					{
						Result = true;
					}
					else
					{
						Distance = other.Distance;
						Angle = other.Angle;
						Result = true;
					}
				}
			}
			finally
			{
				if( !Result )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Storage is created only when the container itself holds storage, keeping child and
		/// container in the same mode.
		/// </summary>
		public HoughResolution( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			bool	Result = false;
			try
			{
				if( !container.Get_Has_Storage() )
				{
					Result = true;
					return;
				}
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				Result = true;
			}
			finally
			{
				if( !Result )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Same copy rules as the handle-based copy constructor, but the object is attached to its
		/// container by property name.
		/// </summary>
		public HoughResolution( Vcl.IVclContainer container, string property_name, HoughResolution other ) : base( container, property_name, other )
		{
			bool	Result = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null)
				{
					Result = true;
				}
				else
				{
					__T_VCL_TMP_STORAGE__ ATemp = other.__VCL_TMP_Storage__;
					if( ATemp != null )
					{
						if( ATemp.Distance.IsAssigned() )
							Distance = other.__VCL_TMP_Storage__.Distance.Get();

						if( ATemp.Angle.IsAssigned() )
							Angle = other.__VCL_TMP_Storage__.Angle.Get();
						Result = true;
						return;
					}
					if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
					{
						Result = true;
					}
					else
					{
						Distance = other.Distance;
						Angle = other.Angle;
						Result = true;
					}
				}
			}
			finally
			{
				if( !Result )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Name-based binding; storage again follows the container's mode.
		/// </summary>
		public HoughResolution( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			bool	Result = false;
			try
			{
				if( !container.Get_Has_Storage() )
				{
					Result = true;
					return;
				}
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				Result = true;
			}
			finally
			{
				if( !Result )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Container-only binding with the same storage rule.
		/// </summary>
		public HoughResolution( Vcl.IVclContainer container ) : base( container )
		{
			bool	Result = false;
			try
			{
				if( !container.Get_Has_Storage() )
				{
					Result = true;
					return;
				}
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				Result = true;
			}
			finally
			{
				if( !Result )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// With no container the object always starts with storage, so values set before any native
		/// object exists are kept.
		/// </summary>
		public HoughResolution()
		{
			bool	Result = false;
			try
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				Result = true;
			}
			finally
			{
				if( !Result )
					base.Dispose( true );
			}
		}

        /// <summary>
        /// Releases the storage object when it is disposable.
        /// </summary>
        void ___Destroy()
        {
			__T_VCL_TMP_STORAGE__ ATemp = __VCL_TMP_Storage__;
			if( ATemp != null )
			{
				IDisposable ADisposable = ATemp as IDisposable;
				if( ADisposable != null )
					ADisposable.Dispose();
			}
		}

		/// <summary>
		/// The finally block makes sure the base is disposed even if releasing storage throws; with
		/// false only the base is disposed.
		/// </summary>
		protected override void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool Value ) 
		{
			if( Value )
			{
				try
				{
					___Destroy();
				}
				finally
				{
					base.Dispose( true );
				};
			}
			else
				base.Dispose( Value );
		}
	}

	/// <summary>
	/// Shared base for Hough line components: keeps Threshold with the same storage-or-handle
	/// scheme and owns the Canny and Resolution parameter objects.
	/// </summary>
	[ Description( "Base abstract class for Hough Lines detection components." ) ]
	public class BasicHoughLines : SinkFilter
	{
		[ return : MarshalAs( UnmanagedType.U1 ) ]
		public override bool	Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Threshold is read from the native object before the field is set, for the same reason as
		/// in HoughResolution.
		/// </summary>
		public override void VCL_PopulateStorage( [ MarshalAs( UnmanagedType.U1 ) ] bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ Target = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					Target.Threshold.Set( Threshold );
				}
				__VCL_TMP_Storage__ = Target;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}
		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 )
			{
				__T_VCL_TMP_STORAGE__ ATemp = __VCL_TMP_Storage__;
				if( ATemp != null )
				{
					// Clearing the field first routes the Threshold setter to the native object.
					__VCL_TMP_Storage__ = null;
					if( ATemp.Threshold.IsAssigned() )
						Threshold = ATemp.Threshold.Get();
					IDisposable ADisposable = ATemp as IDisposable;
					if( ADisposable != null )
						ADisposable.Dispose();
				}
			}
			base.VCL_PopulateFromStorage();
		}

		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<int>	Threshold;
		}

		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		/// <summary>
		/// Created in _VCL_InitializeDefaults and disposed in ___Destroy.
		/// </summary>
		HoughCanny __m_VCL_Canny;
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), Browsable( true ), Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) ), Description( "Canny operation parameters." ) ]
		public HoughCanny Canny
		{
			get { return __m_VCL_Canny; }
			// The given instance is not stored: a new HoughCanny is built with this component as
			// container under the name "Canny", taking its settings from value.
			set { __m_VCL_Canny = new HoughCanny( this, "Canny", value ); }
		}

		HoughResolution __m_VCL_Resolution;
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), Browsable( true ), Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) ), Description( "Resolution in pixels and angles in radians for the lines to be detected." ) ]
		public HoughResolution Resolution
		{
			get { return __m_VCL_Resolution; }
			// A fresh HoughResolution bound under "Resolution" copies value's settings by the
			// copy-constructor rules; a null value yields one with nothing copied.
			set { __m_VCL_Resolution = new HoughResolution( this, "Resolution", value ); }
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), Browsable( true ), Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) ), Description( "Threshold for the Hough transformation." ) ]
		public int Threshold
		{
			get
			{
				// Integer form of the same lookup: storage, native integer property, then 0.
				__T_VCL_TMP_STORAGE__ Target = __VCL_TMP_Storage__;
				if( Target != null )
					return Target.Threshold.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Threshold" );

				return 0;
			}
			set
			{
				// For example, Threshold = 50 with no handle creates storage holding 50, which
				// VCL_PopulateFromStorage later writes to the native object.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ Target = __VCL_TMP_Storage__;
				if( Target != null )
					Target.Threshold.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Threshold", value );
			}
		}

		/// <summary>
		/// Children are created with this component as container, so they start with storage only
		/// if this component reports storage at that moment.
		/// </summary>
		protected void _VCL_InitializeDefaults( [ MarshalAs( UnmanagedType.U1 ) ] bool FormInitSection )
		{
			__m_VCL_Canny = new HoughCanny( this, "Canny" );
			__m_VCL_Resolution = new HoughResolution( this, "Resolution" );
			base._VCL_InitializeDefaults( FormInitSection );
		}

		/// <summary>
		/// If initialization throws, the finally block disposes the base and the exception still
		/// propagates.
		/// </summary>
		public BasicHoughLines( [ MarshalAs( UnmanagedType.U1 ) ] bool FormInitSection ) : base( FormInitSection )
		{
			bool	Result = false;
			try
			{
				_VCL_InitializeDefaults( FormInitSection );
				Result = true;
			}
			finally
			{
				if( !Result )
					base.Dispose( true );
			}

		}

		public BasicHoughLines( System.ComponentModel.IComponent root ) : base( root )
		{
			bool	Result = false;
			try
			{
				// Passing any root enables form initialization; null matches the parameterless
				// constructor, which passes false.
				bool FormInitSection = root != null;
				_VCL_InitializeDefaults( FormInitSection );
				Result = true;
			}
			finally
			{
				if( !Result )
					base.Dispose( true );
			}

		}

		public BasicHoughLines()
		{
			bool	Result = false;
			try
			{
				_VCL_InitializeDefaults( false );
				Result = true;
			}
			finally
			{
				if( !Result )
					base.Dispose( true );
			}

		}

        /// <summary>
        /// Disposes storage first, then the Canny and Resolution children; the null checks cover
        /// construction that failed before the children were created.
        /// </summary>
        void ___Destroy()
        {
			__T_VCL_TMP_STORAGE__ ATemp = __VCL_TMP_Storage__;
			if( ATemp != null )
			{
				IDisposable ADisposable = ATemp as IDisposable;
				if( ADisposable != null )
					ADisposable.Dispose();
			}
			HoughCanny Temp = __m_VCL_Canny;
			if( Temp != null )
				Temp.Dispose();

			HoughResolution TempResolution = __m_VCL_Resolution;
			if( TempResolution != null )
				TempResolution.Dispose();
		}

		/// <summary>
		/// The finally block makes sure the base is disposed even if disposing a child throws.
		/// </summary>
		protected override void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool Value ) 
		{
			if( Value )
			{
				try
				{
					___Destroy();
				}
				finally
				{
					base.Dispose( true );
				};
			}
			else
				base.Dispose( Value );
		}
	}

}
