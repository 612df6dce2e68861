/*
 * Holds the High and Accumulator values of a Hough threshold setting, either in managed temporary
 * storage or on a native object reached through a handle. Getters prefer storage, then the native
 * property by name, then 0. Setters write to storage when present, creating it if there is no
 * handle. VCL_PopulateStorage copies live native values into new storage, and
 * VCL_PopulateFromStorage moves assigned stored values back to the native object once a handle
 * exists; constructors decide from their container whether to start with storage and can copy
 * settings from another instance.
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
using Ixvotix.Types;
using Ixvotix.Design;
using Ixvotix.Drawing;
using Ixvotix.VideoLab;

using Ixvotix.Design.VisionLab;

namespace Ixvotix.VisionLab
{
	[ Description( "Canny threshold parameters class for Hough transformations." ) ]
	public class HoughThreshold : Vcl.VclProperty
	{
		/// <summary>
		/// True while values live in storage; child constructors read this on their container.
		/// </summary>
		[ return : MarshalAs( UnmanagedType.U1 ) ]
		public override bool	Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		public override void VCL_PopulateStorage( [ MarshalAs( UnmanagedType.U1 ) ] bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ Target = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					Target.High.Set( High );
					Target.Accumulator.Set( Accumulator );
				}
				// Values are read through the getters before the field is set; assigning first
				// would make High and Accumulator read back from the empty storage.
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
					// Storage is detached first so the setters below write to the native object,
					// not back into the storage being drained.
					__VCL_TMP_Storage__ = null;
					if( ATemp.High.IsAssigned() )
						High = ATemp.High.Get();
					if( ATemp.Accumulator.IsAssigned() )
						Accumulator = ATemp.Accumulator.Get();
					IDisposable ADisposable = ATemp as IDisposable;
					if( ADisposable != null )
						ADisposable.Dispose();
				}
			}
			base.VCL_PopulateFromStorage();
		}

		/// <summary>
		/// IsAssigned separates a value that was set from one never touched, so unset entries never
		/// overwrite native values.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<double>	High;
			public Vcl.VclTmpStorage<double>	Accumulator;
		}

		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), Browsable( true ), Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) ), Description( "Higher threshold of the two passed to Canny edge detector." ) ]
		public double High
		{
			get
			{
				// After High = 0.5 on an instance with no handle, this returns 0.5 from storage;
				// with no storage and no handle it returns 0.
				__T_VCL_TMP_STORAGE__ Target = __VCL_TMP_Storage__;
				if( Target != null )
					return Target.High.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "High" );

				return 0;
			}
			set
			{
				// The first write without a handle creates storage; with a handle and no storage
				// it writes straight to the native property.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ Target = __VCL_TMP_Storage__;
				if( Target != null )
					Target.High.Set( value );
				else
					Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "High", value );
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), Browsable( true ), Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( UITypeEditor ) ), Description( "Threshold accumulator at the center detection stage" ) ]
		public double Accumulator
		{
			get
			{
				// Same lookup order as High.
				__T_VCL_TMP_STORAGE__ Target = __VCL_TMP_Storage__;
				if( Target != null )
					return Target.Accumulator.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Accumulator" );

				return 0;
			}
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ Target = __VCL_TMP_Storage__;
				if( Target != null )
					Target.Accumulator.Set( value );
				else
					Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "Accumulator", value );
			}
		}

		/// <summary>
		/// Starts with no storage, so the properties depend only on the handle.
		/// </summary>
		public HoughThreshold( int handle ) : base( handle )
		{
		}

		/// <summary>
		/// New storage exists only if the container has storage. From other, assigned stored
		/// entries are copied first; otherwise its live values are copied when it has a handle. An
		/// other with neither is skipped because it would only give zeros.
		/// </summary>
		public HoughThreshold( Vcl.IVclContainer container, int handle, HoughThreshold other ) : base( container, handle, other )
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
						if( ATemp.High.IsAssigned() )
							High = other.__VCL_TMP_Storage__.High.Get();

						if( ATemp.Accumulator.IsAssigned() )
							Accumulator = other.__VCL_TMP_Storage__.Accumulator.Get();
						Result = true;
						// The finally block still runs here and sees Result set.
						return;
					}
					if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
					{
						Result = true;
					}
					else
					{
						High = other.High;
						Accumulator = other.Accumulator;
						Result = true;
					}
				}
			}
			finally
			{
				// Disposes the base only when construction threw before Result was set.
				if( !Result )
					base.Dispose( true );
			}
		}

		public HoughThreshold( Vcl.IVclContainer container, int handle ) : base( container, handle )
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
		/// Name-based variant of the copy constructor with the same copy rules.
		/// </summary>
		public HoughThreshold( Vcl.IVclContainer container, string property_name, HoughThreshold other ) : base( container, property_name, other )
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
						if( ATemp.High.IsAssigned() )
							High = other.__VCL_TMP_Storage__.High.Get();

						if( ATemp.Accumulator.IsAssigned() )
							Accumulator = other.__VCL_TMP_Storage__.Accumulator.Get();
						Result = true;
						return;
					}
					if( !other.Get_Has_Storage() && other.Get_Own_Handle() == 0 )
					{
						Result = true;
					}
					else
					{
						High = other.High;
						Accumulator = other.Accumulator;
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
		/// Storage is created only when the container reports storage.
		/// </summary>
		public HoughThreshold( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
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
		/// Same storage rule for a container-only binding.
		/// </summary>
		public HoughThreshold( Vcl.IVclContainer container ) : base( container )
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
		/// With no container the object always starts in storage mode, keeping values set before a
		/// native object exists.
		/// </summary>
		public HoughThreshold()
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
        /// Releases storage when it is disposable.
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
		/// The finally block makes sure the base is disposed even if releasing storage throws;
		/// false goes straight to the base.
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
