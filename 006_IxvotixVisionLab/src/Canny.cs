/*
 * Exposes a Canny edge filter, derived from the ROI filter base, and mirrors its low and high
 * float thresholds onto a native "TVLCanny" object. Each threshold reads and writes the managed
 * temporary storage while one exists, otherwise the native object through its handle, otherwise
 * returns 0. VCL_PopulateStorage snapshots both thresholds into storage, and
 * VCL_PopulateFromStorage writes the assigned ones back and discards the storage. The constructors
 * load the library and open the native object, disposing the base if that throws.
 */
namespace Ixvotix.VisionLab
{
	///<summary>Canny edge detection</summary>
	[System.ComponentModel.ToolboxItem( true )]
	[System.ComponentModel.Description( "Canny edge detection." )]
 	[System.ComponentModel.Designer( typeof( Ixvotix.Design.VisionLab.LocalComponentDesigner ))]
	[System.ComponentModel.TypeConverter( typeof( Vcl.VCLCopmonentConverter ) )]
	[System.Drawing.ToolboxBitmapAttribute(typeof(Canny))]
	

	public class Canny : Ixvotix.VideoLab.CommonROIFilter
	{		
		/// <summary>
		/// Non-null means both thresholds currently live here rather than on the native object.
		/// </summary>
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ vcl_Storage = new __T_VCL_TMP_STORAGE__();
				// The getters below still see null storage here, so they read from the native
				// object; the storage is installed only afterwards.
				if( Get_Own_Handle() != 0 )
				{
					vcl_Storage.LowThreshold.Set( LowThreshold );
					vcl_Storage.HighThreshold.Set( HighThreshold );
				}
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
					// Clearing the field first routes the setters to the native handle, so the
					// stored thresholds reach the native object instead of being written back into
					// this storage.
					__VCL_TMP_Storage__ = null;
					if( vcl_Storage.LowThreshold.IsAssigned() )
 						LowThreshold = vcl_Storage.LowThreshold.Get();
					if( vcl_Storage.HighThreshold.IsAssigned() )
 						HighThreshold = vcl_Storage.HighThreshold.Get();

					(vcl_Storage as System.IDisposable)?.Dispose();
				}
			}
			base.VCL_PopulateFromStorage();
		}


		[System.ComponentModel.Description( "Lower threshold for edges detection." )]
        [System.ComponentModel.Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public float LowThreshold
		{
			// Storage wins over the native float property; with no handle and no storage the value
			// is 0.
			get { return ( __VCL_TMP_Storage__ != null ) ? __VCL_TMP_Storage__.LowThreshold.Get() : ( ( Get_Own_Handle() != 0 ) ? Vcl.Native.Access.VCL_GetFloatProperty( Get_VCL_Handle(), "LowThreshold" ) : (float)0 ); }
			set
			{
				// Before a handle exists, the first set creates storage so the threshold is kept
				// until it can be passed to the native object.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
    
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.LowThreshold.Set( value );
				else
					Vcl.Native.Access.VCL_SetFloatProperty( Get_VCL_Handle(), "LowThreshold", value );
			}
		}
		[System.ComponentModel.Description( "Upper threshold for edges detection." )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
        [System.ComponentModel.Editor( typeof( Ixvotix.Design.VisionLab.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public float HighThreshold
		{
			get { return ( __VCL_TMP_Storage__ != null ) ? __VCL_TMP_Storage__.HighThreshold.Get() : ( ( Get_Own_Handle() != 0 ) ? Vcl.Native.Access.VCL_GetFloatProperty( Get_VCL_Handle(), "HighThreshold" ) : (float)0 ); }
			set
			{
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
    
				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.HighThreshold.Set( value );
				else
					Vcl.Native.Access.VCL_SetFloatProperty( Get_VCL_Handle(), "HighThreshold", value );
			}
		}

		//========================================================================================================================
		// Initialization
		#region INITIALIZE
		
		protected void _VCL_InitializeDefaults(bool FormInitSection)
		{
			// Loads the native library before OpenVcl creates the "TVLCanny" object, which is
			// skipped while m_InUpdate is nonzero.
			Native.TVLCanny._LoagVCLLibrary_();

			if( m_InUpdate == 0 )
				OpenVcl("TVLCanny", FormInitSection);
			
			base._VCL_InitializeDefaults( FormInitSection );
		
		}

		public Canny(bool FormInitSection) : base(FormInitSection)
		{
			bool vcl_ok = false;
			// If initialization throws, vcl_ok stays false and the base is disposed before the
			// exception leaves the constructor.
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
		
		public Canny( System.ComponentModel.IComponent root ) : base( root )
		{
			bool vcl_ok = false;
			try
			{
				_VCL_InitializeDefaults( root != null);
				vcl_ok = true;
			}
			finally
			{
				if(!vcl_ok)
					base.Dispose(true);
			}
		}
		
		public Canny() : base()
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
		/// Storage is disposed only on the disposing path, and base.Dispose(true) runs in a finally
		/// block even if that fails.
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
		/// IsAssigned on each slot marks which thresholds VCL_PopulateFromStorage should copy to
		/// the native object.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<float> LowThreshold;
			public Vcl.VclTmpStorage<float> HighThreshold;
		}
	}
}
