/*
 * Exposes an adaptive-threshold filter to the designer and mirrors four settings onto a native
 * "TVLAdaptiveThreshold" object. Each property getter and setter uses the managed temporary
 * storage whenever one exists. Otherwise it goes to the native object through its handle, falling
 * back to a default when there is neither. VCL_PopulateStorage snapshots the current values into
 * storage, and VCL_PopulateFromStorage pushes the assigned ones back to the native object and
 * drops the storage. The constructors load and open the native object, and they release the base
 * if that fails.
 */
namespace Ixvotix.VisionLab
{	
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.Description( "Adaptive threshold edge detection." )]
    [System.ComponentModel.TypeConverter( typeof( Vcl.VCLCopmonentConverter ) )]
    [System.Drawing.ToolboxBitmapAttribute(typeof(AdaptiveThreshold))]
    [System.ComponentModel.Designer( typeof( Ixvotix.Design.VisionLab.LocalComponentDesigner ))]
    

	public class AdaptiveThreshold : Ixvotix.VideoLab.CommonFilter
	{		
		/// <summary>
		/// While this is non-null, all four properties read and write here instead of the native
		/// object; it is null once values have been handed over to a live handle.
		/// </summary>
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}
		/// <summary>
		/// Storage that already exists is kept as is, so values set earlier are not overwritten by
		/// a fresh snapshot.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ vcl_Storage = new __T_VCL_TMP_STORAGE__();
				// The getters run while the field is still null, so they read from the native
				// object; with no handle nothing is copied and every slot stays unassigned.
				if( Get_Own_Handle() != 0 )
				{
					vcl_Storage.BlockSize.Set( BlockSize );
					vcl_Storage.Subtract.Set( Subtract );
					vcl_Storage.Inversed.Set( Inversed );
					vcl_Storage.ThresholdType.Set( ThresholdType );
				}
				// Storage is installed only after the snapshot, because installing it first would
				// make the getters read back the empty storage instead of the native values.
				__VCL_TMP_Storage__ = vcl_Storage;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}
		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 )
			{
				__T_VCL_TMP_STORAGE__ vcl_Storage = __VCL_TMP_Storage__;
				if( vcl_Storage != null )
				{
					// Clearing the field before assigning makes each setter below see a handle and
					// no storage, so the values go straight to the native object rather than back
					// into this storage.
					__VCL_TMP_Storage__ = null;
					// Only slots that were set are pushed, so unassigned ones keep the native
					// object's own value.
					if( vcl_Storage.BlockSize.IsAssigned() )
 						BlockSize = vcl_Storage.BlockSize.Get();
					if( vcl_Storage.Subtract.IsAssigned() )
 						Subtract = vcl_Storage.Subtract.Get();
					if( vcl_Storage.Inversed.IsAssigned() )
 						Inversed = vcl_Storage.Inversed.Get();
					if( vcl_Storage.ThresholdType.IsAssigned() )
 						ThresholdType = vcl_Storage.ThresholdType.Get();

					(vcl_Storage as System.IDisposable)?.Dispose();
				}
			}
			base.VCL_PopulateFromStorage();
		}


		[System.ComponentModel.Description( "Size of the matrix block for the adaptive threshold" )]
        [System.ComponentModel.Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public uint BlockSize
		{
			// Storage takes precedence, then the native integer cast to uint; with no handle and
			// no storage the result is 0.
			get { return ( __VCL_TMP_Storage__ != null ) ? __VCL_TMP_Storage__.BlockSize.Get() : ( ( Get_Own_Handle() != 0 ) ? (uint)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "BlockSize" ) : (uint)0 ); }
			set
			{
				// With no handle yet, storage is created on first set so the value survives until
				// VCL_PopulateFromStorage can pass it to the native object.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
    
				// Storage can exist even with a handle, after VCL_PopulateStorage, and the value
				// then stays there instead of reaching the native object.
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.BlockSize.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "BlockSize", (int)value );
			}
		}


		[System.ComponentModel.Description( "Value subtracted from mean or weighted mean." )]
		[System.ComponentModel.Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public double Subtract
		{
			get { return ( __VCL_TMP_Storage__ != null ) ? __VCL_TMP_Storage__.Subtract.Get() : ( ( Get_Own_Handle() != 0 ) ? Vcl.Native.Access.VCL_GetDoubleProperty( Get_VCL_Handle(), "Subtract" ) : (double)0 ); }
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
    
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Subtract.Set( value );
				else
					Vcl.Native.Access.VCL_SetDoubleProperty( Get_VCL_Handle(), "Subtract", value );
			}
		}


		[System.ComponentModel.Description( "Inverse the output." )]
		[System.ComponentModel.Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DefaultValue( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public bool Inversed
		{
			// The native side stores the flag as an integer: any nonzero value reads as true, and
			// the setter writes 1 or 0.
			get { return ( __VCL_TMP_Storage__ != null ) ? __VCL_TMP_Storage__.Inversed.Get() : ( ( Get_Own_Handle() != 0 ) ? ( Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Inversed" ) != 0 ) : false ); }
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
    
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Inversed.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Inversed", ( value ) ? 1 : 0 );
			}
		}


		[System.ComponentModel.Description( "The threshold type." )]
		[System.ComponentModel.Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DefaultValue( AdaptiveThresholdType.Gaussian )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public Ixvotix.VisionLab.AdaptiveThresholdType ThresholdType
		{
			// With neither storage nor handle this returns Gaussian, matching the
			// DefaultValue attribute, so the designer does not serialize it.
			get { return ( __VCL_TMP_Storage__ != null ) ? __VCL_TMP_Storage__.ThresholdType.Get() : ( ( Get_Own_Handle() != 0 ) ? (Ixvotix.VisionLab.AdaptiveThresholdType)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "ThresholdType" ) : Ixvotix.VisionLab.AdaptiveThresholdType.Gaussian ); }
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
    
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.ThresholdType.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "ThresholdType", (int)value );
			}
		}

		//========================================================================================================================
		// Initialization
		#region INITIALIZE		
		protected void _VCL_InitializeDefaults(bool FormInitSection)
		{
			// The native library is loaded before OpenVcl, which needs it to create the
			// "TVLAdaptiveThreshold" object.
			Native.TVLAdaptiveThreshold._LoagVCLLibrary_();

			// While m_InUpdate is nonzero the native object is not opened here.
			if( m_InUpdate == 0 )
				OpenVcl("TVLAdaptiveThreshold", FormInitSection);
			
			base._VCL_InitializeDefaults( FormInitSection );
		
		}

		public AdaptiveThreshold(bool FormInitSection) : base(FormInitSection)
		{
			bool vcl_ok = false;
			// vcl_ok becomes true only when initialization returns normally; on an exception the
			// finally block disposes the base, and the exception still propagates.
			try
			{
				_VCL_InitializeDefaults(FormInitSection);
				vcl_ok = true;
			}
			finally
			{
				if(!vcl_ok)
					base.Dispose(true);
			}
		}
		
		public AdaptiveThreshold( System.ComponentModel.IComponent root ) : base( root )
		{
			bool vcl_ok = false;
			try
			{
				// A non-null designer root is passed on as the FormInitSection flag.
				_VCL_InitializeDefaults( root != null);
				vcl_ok = true;
			}
			finally
			{
				if(!vcl_ok)
					base.Dispose(true);
			}
		}
		
		public AdaptiveThreshold() : base()
		{
			bool vcl_ok = false;
			try
			{
				_VCL_InitializeDefaults( false);
				vcl_ok = true;
			}
			finally
			{
				if(!vcl_ok)
					base.Dispose(true);
			}
		}
		
		#endregion		
		void DisposeStorage()
		{
			(__VCL_TMP_Storage__ as System.IDisposable)?.Dispose();
		}
		/// <summary>
		/// When disposing, the storage is released first, and the finally block still disposes the
		/// base if that throws; the finalizer path skips the managed storage.
		/// </summary>
		protected override void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
		{
			if( disposing )
			{
				try
				{
					DisposeStorage();
				}
				finally
                {
					base.Dispose(true);
                }
			}
			else
  				base.Dispose(false);
        }

		/// <summary>
		/// Holds one slot per property; IsAssigned on each slot decides which values
		/// VCL_PopulateFromStorage writes to the native object.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<uint> BlockSize;
			public Vcl.VclTmpStorage<double> Subtract;
			public Vcl.VclTmpStorage<bool> Inversed;
			public Vcl.VclTmpStorage<AdaptiveThresholdType> ThresholdType;
		}
	}
}
