/*
 * Wraps a native target-finding component whose settings and TargetsFound event are reached
 * through a numeric handle. While no handle exists, or while storage is populated, each setting is
 * kept in a private storage object; otherwise it is read and written by name through the Vcl
 * native property accessors. VCL_PopulateStorage snapshots the live values into storage.
 * VCL_PopulateFromStorage pushes the assigned ones back once a handle exists and re-registers the
 * event. Construction loads the native library and opens the component before creating the event
 * dispatcher and the RefineCorners wrapper, and disposal releases the storage, the event
 * registration and that wrapper.
 */
namespace Ixvotix.VisionLab
{
	[System.ComponentModel.Description("Finds possible tracking targets in the image.")]
	[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLCopmonentConverter))]
	[System.ComponentModel.Designer(typeof(Ixvotix.Design.VisionLab.LocalComponentDesigner))]
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap( typeof( FindTargets ) )]
	public class FindTargets : Ixvotix.VisionLab.BaseTargetFilter
	{
		/// <summary>
		/// Holds the combined delegate list for TargetsFound, so VCL_PopulateFromStorage can
		/// re-register the whole list with the dispatcher.
		/// </summary>
		private FindTargetsNotifyEvent m_VCL_OnTargetsFound;
		/// <summary>
		/// Bridges the event to the native component. It is created in _VCL_InitializeDefaults, so
		/// adding or removing a handler before that point would hit a null reference.
		/// </summary>
		private Ixvotix.VisionLab.Native.VLFindTargets._FindTargetsNotifyEvent_ m_VCL_OnTargetsFoundDispatch;
		/// <summary>
		/// Non-null while values are being buffered instead of sent to the native component. Every
		/// property getter and setter checks it first, so its presence decides where each read and
		/// write goes.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		/// <summary>
		/// Owned wrapper for the RefineCorners sub-object. It is disposed when replaced and when
		/// this component is disposed.
		/// </summary>
		private Ixvotix.VisionLab.RefineCorners m_VCL_RefineCorners;

		/// <summary>
		/// True exactly while values are buffered here rather than held by the native component.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return ( this.__VCL_TMP_Storage__ != null );
		}

		/// <summary>
		/// Creates storage only if none exists, and keeps an existing storage unchanged. Current
		/// values are copied in only when a handle exists; because the field is still null at that
		/// moment, the getters read them from the native side. With no handle the slots stay
		/// unassigned. The base call runs last either way.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( null == this.__VCL_TMP_Storage__ )
			{
				__T_VCL_TMP_STORAGE__ LTemp = new __T_VCL_TMP_STORAGE__();
				if ( this.Get_Own_Handle() != 0 )
				{
					LTemp.BlockSize.Set( BlockSize );
					LTemp.MinDistance.Set( MinDistance );
					LTemp.Quality.Set( Quality );
					LTemp.MaxCount.Set( MaxCount );
					LTemp.Mode.Set( Mode );
					LTemp.HarrisCoeficient.Set( HarrisCoeficient );
				}

				this.__VCL_TMP_Storage__ = LTemp;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		/// <summary>
		/// Applies buffered values only once a handle exists; without a handle, storage is kept and
		/// nothing is applied. Only assigned slots are pushed, and the others keep the native
		/// value.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( this.Get_Own_Handle() != 0 )
			{
				__T_VCL_TMP_STORAGE__ LTemp = this.__VCL_TMP_Storage__;
				if( null != LTemp  )
				{
					// Cleared before any setter runs so the setters see no storage and write to
					// the native component instead of back into this same buffer.
					this.__VCL_TMP_Storage__ = null;
					if( LTemp.BlockSize.IsAssigned() )
						BlockSize = LTemp.BlockSize.Get();

					if( LTemp.MinDistance.IsAssigned() )
						MinDistance = LTemp.MinDistance.Get();

					if( LTemp.Quality.IsAssigned() )
						Quality = LTemp.Quality.Get();

					if( LTemp.MaxCount.IsAssigned() )
						MaxCount = LTemp.MaxCount.Get();

					if( LTemp.Mode.IsAssigned() )
						Mode = LTemp.Mode.Get();

					if( LTemp.HarrisCoeficient.IsAssigned() )
						HarrisCoeficient = LTemp.HarrisCoeficient.Get();

					System.IDisposable LDisposable = LTemp as System.IDisposable;
					if( LDisposable != null )
						LDisposable.Dispose();
				}

				// Re-binds the current delegate list to the handle under the event name, so
				// handlers added while buffering reach the native side.
				m_VCL_OnTargetsFoundDispatch.CheckReff(this.Get_Own_Handle(), "OnTargetsFound", m_VCL_OnTargetsFound);

			}

			base.VCL_PopulateFromStorage();
		}

		[System.ComponentModel.Description("Occurs when targets are detected.")]
		public event FindTargetsNotifyEvent TargetsFound
		{
			// Combines the new handler and stores the result, then hands the whole combined list,
			// not just the added handler, to the dispatcher for the current handle.
			add
			{
				FindTargetsNotifyEvent LTemp = m_VCL_OnTargetsFound;
				LTemp = (FindTargetsNotifyEvent)System.Delegate.Combine(LTemp,value);
				m_VCL_OnTargetsFound = LTemp;
				m_VCL_OnTargetsFoundDispatch.AddReff(this.Get_Own_Handle(), "OnTargetsFound", LTemp);
			}
			// Mirrors add. After removal the remaining list is passed to the dispatcher;
			// Delegate.Remove yields null once the last handler is gone.
			remove
			{
				FindTargetsNotifyEvent LTemp = m_VCL_OnTargetsFound;
				LTemp = (FindTargetsNotifyEvent)System.Delegate.Remove(LTemp,value);
				m_VCL_OnTargetsFound = LTemp;
				m_VCL_OnTargetsFoundDispatch.RemoveReff(this.Get_Own_Handle(), "OnTargetsFound", LTemp);
			}
		}

		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("How the corners will be refined.")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		public Ixvotix.VisionLab.RefineCorners RefineCorners
		{
			get
			{
				return m_VCL_RefineCorners;
			}
		// Stores a new wrapper built from the given value, not the caller's instance, and disposes
		// the one it replaces.
		set
			{
				 Ixvotix.VisionLab.RefineCorners previous = m_VCL_RefineCorners;
				 m_VCL_RefineCorners = new Ixvotix.VisionLab.RefineCorners(this, "RefineCorners", value);
				 if( previous != null )
					previous.Dispose();
			}
		}

		[System.ComponentModel.DefaultValue(3)]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Size of the averaging Neighborhood block for each point.")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		public uint BlockSize
		{
			// Reads from storage if present, else from the native component by name, else returns
			// 3, matching the DefaultValue attribute.
			get
			{
				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( null != LTemp  )
					return LTemp.BlockSize.Get();
				else
					if( this.Get_Own_Handle() != 0 )
						return (uint)Vcl.Native.Access.VCL_GetIntegerProperty( this.Get_VCL_Handle(), "BlockSize");
					else
						return 3;
			}
			// With neither handle nor storage, storage is created so the value is kept. While
			// storage exists, even with a handle, the value is only buffered. The native call
			// takes an int, so in an unchecked context 3000000000 is sent as -1294967296, and the
			// getter's uint cast turns it back into 3000000000.
			set
			{
				if( ( Get_Own_Handle()==0 ) && ( null==__VCL_TMP_Storage__ ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( LTemp != null )
					LTemp.BlockSize.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( this.Get_VCL_Handle(), "BlockSize", (int)value);

			}
		}

		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Minimum possible Euclidian distance between returned corners.")]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public double MinDistance
		{
			// Same lookup order as BlockSize; with neither storage nor handle it returns 0.
			get
			{
				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( null != LTemp  )
					return LTemp.MinDistance.Get();
				else
					if( this.Get_Own_Handle() != 0 )
						return Vcl.Native.Access.VCL_GetDoubleProperty( this.Get_VCL_Handle(), "MinDistance");
					else
						return 0;
			}
			// Same buffering rule as BlockSize, through the double accessor, so no cast is
			// involved.
			set
			{
				if( ( Get_Own_Handle()==0 ) && ( null==__VCL_TMP_Storage__ ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( LTemp != null )
					LTemp.MinDistance.Set( value );
				else
					Vcl.Native.Access.VCL_SetDoubleProperty( this.Get_VCL_Handle(), "MinDistance", value);

			}
		}

		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Minimal accepted quality of image corners.")]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public double Quality
		{
			// Returns 0 when there is neither storage nor handle.
			get
			{
				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( null != LTemp  )
					return LTemp.Quality.Get();
				else
					if( this.Get_Own_Handle() != 0 )
						return Vcl.Native.Access.VCL_GetDoubleProperty( this.Get_VCL_Handle(), "Quality");
					else
						return 0;
			}
			set
			{
				if( ( Get_Own_Handle()==0 ) && ( null==__VCL_TMP_Storage__ ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( LTemp != null )
					LTemp.Quality.Set( value );
				else
					Vcl.Native.Access.VCL_SetDoubleProperty( this.Get_VCL_Handle(), "Quality", value);

			}
		}

		[System.ComponentModel.DefaultValue(500)]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Maximum count of targets to be detected.")]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public uint MaxCount
		{
			// Falls back to 500 with no storage and no handle, matching the DefaultValue
			// attribute.
			get
			{
				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( null != LTemp  )
					return LTemp.MaxCount.Get();
				else
					if( this.Get_Own_Handle() != 0 )
						return (uint)Vcl.Native.Access.VCL_GetIntegerProperty( this.Get_VCL_Handle(), "MaxCount");
					else
						return 500;
			}
			// The same int cast as BlockSize applies to values above int.MaxValue.
			set
			{
				if( ( Get_Own_Handle()==0 ) && ( null==__VCL_TMP_Storage__ ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( LTemp != null )
					LTemp.MaxCount.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( this.Get_VCL_Handle(), "MaxCount", (int)value);

			}
		}

		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Find target mode.")]
		[System.ComponentModel.DefaultValue( default( FindTargetMode ) )]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		public Ixvotix.VisionLab.FindTargetMode Mode
		{
			// The enum travels as an integer property, and whatever integer the native side
			// returns is cast to FindTargetMode without a range check.
			get
			{
				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( null != LTemp  )
					return LTemp.Mode.Get();
				else
					if( this.Get_Own_Handle() != 0 )
						return (Ixvotix.VisionLab.FindTargetMode)Vcl.Native.Access.VCL_GetIntegerProperty( this.Get_VCL_Handle(), "Mode");
					else
						return default( Ixvotix.VisionLab.FindTargetMode );
			}
			set
			{
				if( ( Get_Own_Handle()==0 ) && ( null==__VCL_TMP_Storage__ ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( LTemp != null )
					LTemp.Mode.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( this.Get_VCL_Handle(), "Mode", (int)(value));

			}
		}

		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Free parameter of Harris detector; used only if Harris detection is specified.")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		public double HarrisCoeficient
		{
			// Returns 0 with neither storage nor handle. The buffered and native paths match the
			// other double settings.
			get
			{
				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( null != LTemp  )
					return LTemp.HarrisCoeficient.Get();
				else
					if( this.Get_Own_Handle() != 0 )
						return Vcl.Native.Access.VCL_GetDoubleProperty( this.Get_VCL_Handle(), "HarrisCoeficient");
					else
						return 0;
			}
			set
			{
				if( ( Get_Own_Handle()==0 ) && ( null==__VCL_TMP_Storage__ ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( LTemp != null )
					LTemp.HarrisCoeficient.Set( value );
				else
					Vcl.Native.Access.VCL_SetDoubleProperty( this.Get_VCL_Handle(), "HarrisCoeficient", value);

			}
		}

		/// <summary>
		/// Hides, rather than overrides, the base method and is called from each constructor. The
		/// native library is loaded first, and the component is opened only while m_InUpdate is 0.
		/// The dispatcher and RefineCorners wrapper are created before the base initialization
		/// runs.
		/// </summary>
		protected new void _VCL_InitializeDefaults(bool FormInitSection)
		{
			Ixvotix.VisionLab.Native.TVLFindTargets._LoagVCLLibrary_();
			if( m_InUpdate == 0 )
				this.OpenVcl("TVLFindTargets", FormInitSection );

			m_VCL_OnTargetsFoundDispatch = new Ixvotix.VisionLab.Native.VLFindTargets._FindTargetsNotifyEvent_( this );
			m_VCL_RefineCorners = new Ixvotix.VisionLab.RefineCorners(this, "RefineCorners");

			base._VCL_InitializeDefaults( FormInitSection );
		}

		/// <summary>
		/// If initialization throws, the finally block disposes the partly built object through
		/// base.Dispose(true), skipping this class's own cleanup, and the exception still
		/// propagates.
		/// </summary>
		public FindTargets( bool FormInitSection ) : 
				base( FormInitSection )
		{
			bool LInitialized = false;
			try 
			{
				this._VCL_InitializeDefaults( FormInitSection );
				LInitialized = true;
			} 
			finally 
			{
				if( !LInitialized )
					base.Dispose(true);
			}
		}

		/// <summary>
		/// A non-null root is passed on as FormInitSection true.
		/// </summary>
		public FindTargets( System.ComponentModel.IComponent  root ) : 
				base( root )
		{
			bool LInitialized = false;
			try 
			{
				this._VCL_InitializeDefaults( root != null );
				LInitialized = true;
			} 
			finally 
			{
				if( !LInitialized )
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Initializes with FormInitSection false.
		/// </summary>
		public FindTargets() : 
				base()
		{
			bool LInitialized = false;
			try 
			{
				this._VCL_InitializeDefaults( false );
				LInitialized = true;
			} 
			finally 
			{
				if( !LInitialized )
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Runs only on explicit disposal. Storage is disposed only if it implements IDisposable,
		/// the event registration is cleared for the current handle, and the RefineCorners wrapper
		/// is disposed if present.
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

			m_VCL_OnTargetsFoundDispatch.ClearReff(this.Get_Own_Handle(), "OnTargetsFound");
			if( m_VCL_RefineCorners != null )
				m_VCL_RefineCorners.Dispose();
		}

		/// <summary>
		/// base.Dispose(true) sits in finally so the base teardown still runs if this class's
		/// cleanup throws. With false, only the base runs and managed members are left alone.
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
		/// One slot per setting. Each slot remembers a Set value and whether it was assigned, which
		/// is how VCL_PopulateFromStorage tells set values from untouched ones.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
        	public Vcl.VclTmpStorage<uint> BlockSize;
        	public Vcl.VclTmpStorage<double> MinDistance;
        	public Vcl.VclTmpStorage<double> Quality;
        	public Vcl.VclTmpStorage<uint> MaxCount;
        	public Vcl.VclTmpStorage<Ixvotix.VisionLab.FindTargetMode> Mode;
        	public Vcl.VclTmpStorage<double> HarrisCoeficient;
		}
	}
}
