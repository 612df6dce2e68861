/*
 * Wraps a nested native property object holding the two edge thresholds, reached by name through
 * the Vcl float accessors. When present, a private storage object buffers both values and takes
 * precedence over the native side. VCL_PopulateStorage snapshots the values into storage and
 * VCL_PopulateFromStorage flushes them back. Constructors start buffered when the container
 * reports its own storage, and the copying constructors take over another instance's values.
 */
namespace Ixvotix.VisionLab
{
	[System.ComponentModel.Description("Canny edge detection parameters.")]
	public class HoughCanny : Vcl.VclProperty
	{
		/// <summary>
		/// Non-null while thresholds are buffered; every getter and setter checks it first.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			return ( this.__VCL_TMP_Storage__ != null );
		}

		/// <summary>
		/// Creates storage if none exists, filling it from the native values only when a handle
		/// exists, then calls the base.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( null == this.__VCL_TMP_Storage__ )
			{
				__T_VCL_TMP_STORAGE__ LTemp = new __T_VCL_TMP_STORAGE__();
				if ( this.Get_Own_Handle() != 0 )
				{
					LTemp.LowThreshold.Set( LowThreshold );
					LTemp.HighThreshold.Set( HighThreshold );
				}

				this.__VCL_TMP_Storage__ = LTemp;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		/// <summary>
		/// Flushes only with a handle; without one, storage is kept for later.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( this.Get_Own_Handle() != 0 )
			{
				__T_VCL_TMP_STORAGE__ LTemp = this.__VCL_TMP_Storage__;
				if( null != LTemp  )
				{
					// Cleared before the setters run so they write to the native object rather
					// than back into this buffer.
					this.__VCL_TMP_Storage__ = null;
					if( LTemp.LowThreshold.IsAssigned() )
						LowThreshold = LTemp.LowThreshold.Get();

					if( LTemp.HighThreshold.IsAssigned() )
						HighThreshold = LTemp.HighThreshold.Get();

					System.IDisposable LDisposable = LTemp as System.IDisposable;
					if( LDisposable != null )
						LDisposable.Dispose();
				}
			}

			base.VCL_PopulateFromStorage();
		}

		[System.ComponentModel.Description("Lower threshold for edges detection.")]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public float LowThreshold
		{
			// Looks in storage first, then reads the native value by name, else returns 0.
			get
			{
				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( null != LTemp  )
					return LTemp.LowThreshold.Get();
				else
					if( this.Get_Own_Handle() != 0 )
					{
						return Vcl.Native.Access.VCL_GetFloatProperty( this.Get_VCL_Handle(), "LowThreshold");
					}
					else
						return 0;
			}
			// Buffers when there is no handle or when storage already exists; otherwise sends the
			// float to the native object.
			set
			{
				if( ( Get_Own_Handle()==0 ) && ( null==__VCL_TMP_Storage__ ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( LTemp != null )
					LTemp.LowThreshold.Set( value );
				else
					Vcl.Native.Access.VCL_SetFloatProperty( this.Get_VCL_Handle(), "LowThreshold", value);

			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Description("Upper threshold for edges detection.")]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public float HighThreshold
		{
			// Same lookup order and fallback of 0 as LowThreshold.
			get
			{
				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( null != LTemp  )
					return LTemp.HighThreshold.Get();
				else
					if( this.Get_Own_Handle() != 0 )
					{
						return Vcl.Native.Access.VCL_GetFloatProperty( this.Get_VCL_Handle(), "HighThreshold");
					}
					else
						return 0;
			}
			// Same buffering rule as LowThreshold.
			set
			{
				if( ( Get_Own_Handle()==0 ) && ( null==__VCL_TMP_Storage__ ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( LTemp != null )
					LTemp.HighThreshold.Set( value );
				else
					Vcl.Native.Access.VCL_SetFloatProperty( this.Get_VCL_Handle(), "HighThreshold", value);

			}
		}

		/// <summary>
		/// Binds to a handle without creating storage, so with a nonzero handle reads and writes go
		/// straight to the native side.
		/// </summary>
		public HoughCanny( int handle ) : 
				base( handle )
		{
		}

		/// <summary>
		/// Starts buffered when the container is buffering. From other, storage slots are copied
		/// only if assigned. Without storage, values are copied through other's getters when it
		/// reports storage or a handle. With neither, nothing is copied and the defaults stand.
		/// </summary>
		public HoughCanny( Vcl.IVclContainer container, int handle, Ixvotix.VisionLab.HoughCanny other ) : 
				base( container, handle, other )
		{
			bool LInitialized = false;
			try 
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( null != other )
				{
					__T_VCL_TMP_STORAGE__ LTemp = other.__VCL_TMP_Storage__;
					if(null != LTemp )
					{
						if( LTemp.LowThreshold.IsAssigned() )
							LowThreshold = other.__VCL_TMP_Storage__.LowThreshold.Get();

						if( other.__VCL_TMP_Storage__.HighThreshold.IsAssigned() )
							HighThreshold = other.__VCL_TMP_Storage__.HighThreshold.Get();
					}
					else
						if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
						{
							LowThreshold = other.LowThreshold;
							HighThreshold = other.HighThreshold;
						}
				}

				LInitialized = true;
			}
			finally
			{
				if( !LInitialized )
					base.Dispose(true);
			}
		}

		public HoughCanny( Vcl.IVclContainer container, int handle ) : 
				base( container, handle )
		{
			bool LInitialized = false;
			try 
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				LInitialized = true;
			}
			finally
			{
				if( !LInitialized )
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Same copying rules as the handle-based overload, but binds by property name.
		/// </summary>
		public HoughCanny( Vcl.IVclContainer container, string property_name, Ixvotix.VisionLab.HoughCanny other ) : 
				base( container, property_name, other )
		{
			bool LInitialized = false;
			try 
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( null != other )
				{
					__T_VCL_TMP_STORAGE__ LTemp = other.__VCL_TMP_Storage__;
					if(null != LTemp )
					{
						if( LTemp.LowThreshold.IsAssigned() )
							LowThreshold = other.__VCL_TMP_Storage__.LowThreshold.Get();

						if( other.__VCL_TMP_Storage__.HighThreshold.IsAssigned() )
							HighThreshold = other.__VCL_TMP_Storage__.HighThreshold.Get();
					}
					else
						if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
						{
							LowThreshold = other.LowThreshold;
							HighThreshold = other.HighThreshold;
						}
				}

				LInitialized = true;
			}
			finally
			{
				if( !LInitialized )
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Starts buffered only if the container is buffering.
		/// </summary>
		public HoughCanny( Vcl.IVclContainer container, string property_name ) : 
				base( container, property_name )
		{
			bool LInitialized = false;
			try 
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				LInitialized = true;
			}
			finally
			{
				if( !LInitialized )
					base.Dispose(true);
			}
		}

		public HoughCanny( Vcl.IVclContainer container ) : 
				base( container )
		{
			bool LInitialized = false;
			try 
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				LInitialized = true;
			}
			finally
			{
				if( !LInitialized )
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Always starts buffered, since there is no container or handle to write to.
		/// </summary>
		public HoughCanny()
		{
			bool LInitialized = false;
			try 
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				LInitialized = true;
			}
			finally
			{
				if( !LInitialized )
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Storage is disposed only if it implements IDisposable.
		/// </summary>
		private void __BeforeDestruction__()
		{
			__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
			if( null != LTemp )
			{
				System.IDisposable LDisposable = LTemp as System.IDisposable;
				if( LDisposable != null )
					LDisposable.Dispose();
			}
		}

		/// <summary>
		/// Base disposal runs in finally even if the cleanup throws.
		/// </summary>
		protected override void Dispose(bool Value)
		{
			if( Value )
			{
				try 
				{
					this.__BeforeDestruction__();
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
		/// Each slot tracks one threshold's value and whether it was assigned.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
        	public Vcl.VclTmpStorage<float> LowThreshold;
        	public Vcl.VclTmpStorage<float> HighThreshold;
		}
	}
}
