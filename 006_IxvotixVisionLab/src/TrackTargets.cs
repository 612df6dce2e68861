/*
 * This is the managed face of a native TVLTrackTargets component. It opens the native class at
 * construction, forwards Level to a native integer property, exposes the native target list and
 * the restart call, and relays the native TargetsTracked event to managed handlers. While no
 * native handle exists, Level is buffered in private storage, and VCL_PopulateStorage and
 * VCL_PopulateFromStorage move it between that storage and the native object. TerminationCriteria
 * and WindowSize are property objects bound to this component by name.
 */
namespace Ixvotix.VisionLab
{
	/// <summary>
	/// Wraps a native target-tracking component. Level lives either in temporary storage or on the
	/// native object, never in both at once; Targets is read on the native object.
	/// </summary>
	[System.ComponentModel.Description("Tracks targets from frame to frame.")]
	[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLCopmonentConverter))]
	[System.ComponentModel.Designer(typeof(Ixvotix.Design.VisionLab.LocalComponentDesigner))]
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap( typeof( TrackTargets ) )]
	public class TrackTargets : Ixvotix.VisionLab.BaseTargetFilter
	{
		/// <summary>
		/// The managed handler chain; the dispatcher holds a copy that is rebound on every add and
		/// remove.
		/// </summary>
		private TrackTargetsNotifyEvent m_VCL_OnTargetsTracked;
		private Ixvotix.VisionLab.Native.VLTrackTargets._TrackTargetsNotifyEvent_ m_VCL_OnTargetsTrackedDispatch;
		/// <summary>
		/// Non-null exactly while Level is buffered, which is what Get_Has_Storage reports.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
		private Ixvotix.VisionLab.TerminationCriteria m_VCL_TerminationCriteria;
		private Ixvotix.VisionLab.SearchWindowSize m_VCL_WindowSize;

		public override bool Get_Has_Storage()
		{
			return ( this.__VCL_TMP_Storage__ != null );
		}

		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( null == this.__VCL_TMP_Storage__ )
			{
				__T_VCL_TMP_STORAGE__ LTemp = new __T_VCL_TMP_STORAGE__();
				// With a handle, the current native Level is copied into the storage; without one,
				// Level stays unassigned there.
				if ( this.Get_Own_Handle() != 0 )
					LTemp.Level.Set( Level );

				// Assigned last, so the Level read above still goes to the native object rather
				// than to the empty storage.
				this.__VCL_TMP_Storage__ = LTemp;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		/// <summary>
		/// Moves the stored Level onto the native object and reattaches the TargetsTracked
		/// handlers, once a handle exists.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( this.Get_Own_Handle() != 0 )
			{
				__T_VCL_TMP_STORAGE__ LTemp = this.__VCL_TMP_Storage__;
				if( null != LTemp  )
				{
					// The storage is dropped before Level is assigned, so the setter writes to the
					// native property instead of back into storage.
					this.__VCL_TMP_Storage__ = null;
					if( LTemp.Level.IsAssigned() )
						Level = LTemp.Level.Get();
				}

				// CheckReff clears and re-adds the native registration with the current chain, and
				// does nothing when the chain is null or empty.
				m_VCL_OnTargetsTrackedDispatch.CheckReff(this.Get_Own_Handle(), "OnTargetsTracked", m_VCL_OnTargetsTracked);
			}

			base.VCL_PopulateFromStorage();
		}

		[System.ComponentModel.Description("Occurs when the targets are tracked in a frame.")]
		public event TrackTargetsNotifyEvent TargetsTracked
		{
			add
			{
				// Combine with a null chain returns value itself, so the first handler needs no
				// special case.
				m_VCL_OnTargetsTracked = (TrackTargetsNotifyEvent)System.Delegate.Combine(m_VCL_OnTargetsTracked,value);
				// Passes the whole combined chain, not just value, since the dispatcher calls
				// every handler through it.
				m_VCL_OnTargetsTrackedDispatch.AddReff(this.Get_Own_Handle(), "OnTargetsTracked", m_VCL_OnTargetsTracked);
			}
			remove
			{
				// Remove yields null once the last handler is gone, which makes RemoveReff clear
				// the native registration.
				m_VCL_OnTargetsTracked = (TrackTargetsNotifyEvent)System.Delegate.Remove(m_VCL_OnTargetsTracked,value);
				m_VCL_OnTargetsTrackedDispatch.RemoveReff(this.Get_Own_Handle(), "OnTargetsTracked", m_VCL_OnTargetsTracked);
			}
		}

		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Criteria for terminating the search in each pyramid level.")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		public Ixvotix.VisionLab.TerminationCriteria TerminationCriteria
		{
			get { return m_VCL_TerminationCriteria; }
			// The assigned object is not kept; a new one is built from it and bound to this
			// component under the property name.
			set { m_VCL_TerminationCriteria = new Ixvotix.VisionLab.TerminationCriteria(this, "TerminationCriteria", value); }
		}

		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Size of the search window of each pyramid level.")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		public Ixvotix.VisionLab.SearchWindowSize WindowSize
		{
			get { return m_VCL_WindowSize; }
			set { m_VCL_WindowSize = new Ixvotix.VisionLab.SearchWindowSize(this, "WindowSize", value); }
		}

		/// <summary>
		/// The getter's no-handle fallback of 3 is the native default.
		/// </summary>
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.VisionLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Maximal pyramid level number.")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable( true )]
		public int Level
		{
			get
			{
				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				// Storage takes precedence, so a Level set before the handle exists reads back
				// unchanged.
				if( null != LTemp  )
					return LTemp.Level.Get();
				else
					if( this.Get_Own_Handle() != 0 )
						return Vcl.Native.Access.VCL_GetIntegerProperty( this.Get_VCL_Handle(), "Level");
					else
						return 3;
			}
			set
			{
				// With neither a handle nor storage, storage is created so the value is not lost.
				// For example, setting 5 at this point stores 5, and VCL_PopulateFromStorage later
				// writes 5 to the native Level.
				if( ( Get_Own_Handle()==0 ) && ( null==__VCL_TMP_Storage__ ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LTemp = __VCL_TMP_Storage__;
				if( LTemp != null )
					LTemp.Level.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( this.Get_VCL_Handle(), "Level", value);
			}
		}

		/// <summary>
		/// The targets to track, on the native object (there is none before the handle exists).
		/// </summary>
		[System.ComponentModel.Description("The targets to track.")]
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public Ixvotix.VisionLab.TargetList Targets
		{
			// Builds a new wrapper on every read, over the handle the native tracker returns for
			// its target list.
			get { return new Ixvotix.VisionLab.TargetList( Ixvotix.VisionLab.Native.TVLTrackTargets.GetVC_Targets( this.Get_Own_Handle() ) ); }
		}

		/// <summary>
		/// Starts tracking again from the Targets, in the next frame.
		/// </summary>
		public void RestartTracking()
		{
			Ixvotix.VisionLab.Native.TVLTrackTargets.RestartTracking( this.Get_Own_Handle() );
		}

		protected new void _VCL_InitializeDefaults(bool FormInitSection)
		{
			// The library is loaded before OpenVcl creates the native object of class
			// TVLTrackTargets.
			Ixvotix.VisionLab.Native.TVLTrackTargets._LoagVCLLibrary_();
			// While m_InUpdate is non-zero, no native object is opened here.
			if( m_InUpdate == 0 )
				this.OpenVcl("TVLTrackTargets", FormInitSection );

			// The dispatcher takes this component as owner, which becomes the sender passed to
			// every handler.
			m_VCL_OnTargetsTrackedDispatch = new Ixvotix.VisionLab.Native.VLTrackTargets._TrackTargetsNotifyEvent_( this );
			m_VCL_TerminationCriteria = new Ixvotix.VisionLab.TerminationCriteria(this, "TerminationCriteria");
			m_VCL_WindowSize = new Ixvotix.VisionLab.SearchWindowSize(this, "WindowSize");

			base._VCL_InitializeDefaults( FormInitSection );
		}

		public TrackTargets( System.ComponentModel.IComponent  root ) : 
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
				// If initialization threw, the partly built component is disposed before the
				// exception leaves the constructor.
				if( !LInitialized )
					base.Dispose(true);
			}
		}

		public TrackTargets() : 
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

		protected override void Dispose(bool Value)
		{
			if( Value )
			{
				try 
				{
					// Null when a base constructor failed before this class's initialisation ran.
					m_VCL_OnTargetsTrackedDispatch?.ClearReff(this.Get_Own_Handle(), "OnTargetsTracked");
					m_VCL_TerminationCriteria?.Dispose();
					m_VCL_WindowSize?.Dispose();
				} 
				finally 
				{
					// In a finally block so the base disposal runs even if clearing the event or
					// disposing a property object throws.
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		/// <summary>
		/// Holds Level together with whether it has been assigned, until a native handle exists.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
        	public Vcl.VclTmpStorage<int> Level;
		}
	}
}
