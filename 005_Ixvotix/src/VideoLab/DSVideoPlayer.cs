/*
 * Wraps the native TVLDSVideoPlayer object as a component whose FileName and PumpPriority are held
 * either in a storage object or on the native handle. VCL_PopulateStorage copies the native values
 * into storage. VCL_PopulateFromStorage writes them back and re-registers the Stopped handlers
 * once a handle exists. Each accessor picks storage or handle by whether storage is present. Seven
 * OpenWire pins and three settings objects are created in _VCL_InitializeDefaults, rebuilt by
 * their property setters and released in Dispose, while Start and Stop act on the native object by
 * handle.
 */
namespace Ixvotix.VideoLab
{
	/// <summary>
	/// Plays a video file: the native player plays FileName once it is given one, sends the frames
	/// on OutputPin and reports the end with Stopped. Settings are kept in temporary storage while
	/// there is no native handle.
	/// </summary>
	[System.ComponentModel.Description("DirectShow based video file player.")]
	[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(DSVideoPlayer))]
	public class DSVideoPlayer : Vcl.VclComponent
	{
		/// <summary>
		/// Each VclTmpStorage field records whether a value was set (IsAssigned), so restoring
		/// writes back only the settings that were actually given and leaves the others at the
		/// native object's own values.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<string> FileName;
			public Vcl.VclTmpStorage<ThreadPriority> PumpPriority;
		}
		/// <summary>
		/// Null while values go straight to the native handle, non-null while they are held here;
		/// the property setters create it on demand only when there is no handle.
		/// </summary>
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		/// <summary>
		/// Property objects ask their container this (IntegerSize.Assign does) to decide whether to
		/// start with storage of their own.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			// Storage that already exists is kept as it is, so a second call does not overwrite
			// values set in between.
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ Storage = new __T_VCL_TMP_STORAGE__();
				// The getters still read the native handle here, because the field is assigned
				// only after these copies; without a handle the storage starts with nothing
				// assigned.
				if( Get_Own_Handle() != 0 )
				{
					Storage.FileName.Set( FileName );
					Storage.PumpPriority.Set( PumpPriority );
				}

				__VCL_TMP_Storage__ = Storage;
			}

			// The base runs whether or not storage was just created.
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		/// <summary>
		/// The Stopped handlers are attached before the stored FileName reaches the native player,
		/// which starts playing it, and PumpPriority goes before FileName for the same reason.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			// Without a handle nothing is restored and storage stays in place for a later call.
			if( Get_Own_Handle() != 0 )
			{
				// The add and remove accessors call the dispatcher with whatever handle exists at
				// that moment, possibly zero, so the full combined handler list is passed here
				// again once a handle is nonzero.
				__m_VCL_OnStoppedDispatch.CheckReff( Get_Own_Handle(), "OnStop", __m_VCL_OnStopped );
				// Reading the field once means the null check and the use below see the same
				// object.
				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
				{
					// Cleared first, so the setters write to the native object.
					__VCL_TMP_Storage__ = null;
					if( LStorage.PumpPriority.IsAssigned() )
						PumpPriority = LStorage.PumpPriority.Get();

					if( LStorage.FileName.IsAssigned() )
						FileName = LStorage.FileName.Get();
				}
			}

			base.VCL_PopulateFromStorage();
		}

		System.EventHandler __m_VCL_OnStopped;
		Ixvotix.VideoLab.Native.VLDSVideoPlayer._EventHandler_ __m_VCL_OnStoppedDispatch;
		[System.ComponentModel.Description("Occurs when the player stops: at the end of the file or on Stop.")]
		public event System.EventHandler Stopped
		{
			add
			{
				// Delegate.Combine with a null list returns value alone, so the first handler
				// needs no special case; the dispatcher is given the whole combined list, not just
				// value.
				System.EventHandler LHandler = (System.EventHandler)System.Delegate.Combine( __m_VCL_OnStopped, value );
				__m_VCL_OnStopped = LHandler;
				// Get_Own_Handle() may still be zero here; VCL_PopulateFromStorage hands the list
				// over again once a handle exists.
				__m_VCL_OnStoppedDispatch.AddReff( Get_Own_Handle(), "OnStop", LHandler );
			}

			remove
			{
				// Removing a handler that was never added leaves the list unchanged; removing the
				// last one leaves null, and that null is what RemoveReff receives.
				System.EventHandler LHandler = (System.EventHandler)System.Delegate.Remove( __m_VCL_OnStopped, value );
				__m_VCL_OnStopped = LHandler;
				__m_VCL_OnStoppedDispatch.RemoveReff( Get_Own_Handle(), "OnStop", LHandler );
			}
		}

		/// <summary>
		/// Three source, two sink and two state pins; each is created and registered in
		/// _VCL_InitializeDefaults and reported deleted in Dispose.
		/// </summary>
		OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		OpenWire.Proxy.SourcePin __m_VCL_AudioOutputPin;
		OpenWire.Proxy.SourcePin __m_VCL_ProgressPin;
		OpenWire.Proxy.SinkPin __m_VCL_ClockPin;
		OpenWire.Proxy.SinkPin __m_VCL_FileNamePin;
		OpenWire.Proxy.StatePin __m_VCL_EnablePin;
		OpenWire.Proxy.StatePin __m_VCL_PausePin;

		[System.ComponentModel.Description("The video output pin of the player.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SourcePin OutputPin
		{
			get { return __m_VCL_OutputPin; }
			set
			{
				// A new pin is built from the assigned one with this player as owner and the
				// fixed name.
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				// The field is assigned first because OWPinRegister is handed the property, which
				// reads the field.
				OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			}
		}

		[System.ComponentModel.Description("The audio output pin of the player.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SourcePin AudioOutputPin
		{
			get { return __m_VCL_AudioOutputPin; }
			set
			{
				__m_VCL_AudioOutputPin = new OpenWire.Proxy.SourcePin( this, "AudioOutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( AudioOutputPin );
			}
		}

		[System.ComponentModel.Description("The progress pin of the player.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SourcePin ProgressPin
		{
			get { return __m_VCL_ProgressPin; }
			set
			{
				__m_VCL_ProgressPin = new OpenWire.Proxy.SourcePin( this, "ProgressPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( ProgressPin );
			}
		}

		[System.ComponentModel.Description("The external clock pin for the player.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SinkPin ClockPin
		{
			get { return __m_VCL_ClockPin; }
			set
			{
				__m_VCL_ClockPin = new OpenWire.Proxy.SinkPin( this, "ClockPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( ClockPin );
			}
		}

		[System.ComponentModel.Description("The File Name pin of the Player.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.SinkPin FileNamePin
		{
			get { return __m_VCL_FileNamePin; }
			set
			{
				__m_VCL_FileNamePin = new OpenWire.Proxy.SinkPin( this, "FileNamePin", value );
				OpenWire.Proxy.Pin.OWPinRegister( FileNamePin );
			}
		}

		[System.ComponentModel.Description("The enable pin of the player.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.StatePin EnablePin
		{
			get { return __m_VCL_EnablePin; }
			set
			{
				__m_VCL_EnablePin = new OpenWire.Proxy.StatePin( this, "EnablePin", value );
				OpenWire.Proxy.Pin.OWPinRegister( EnablePin );
			}
		}

		[System.ComponentModel.Description("The Pause Pin of the Player.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public OpenWire.Proxy.StatePin PausePin
		{
			get { return __m_VCL_PausePin; }
			set
			{
				__m_VCL_PausePin = new OpenWire.Proxy.StatePin( this, "PausePin", value );
				OpenWire.Proxy.Pin.OWPinRegister( PausePin );
			}
		}

		/// <summary>
		/// Created in _VCL_InitializeDefaults; the setters replace them with new objects and never
		/// leave them null.
		/// </summary>
		Ixvotix.AudioLab.DSGraph __m_VCL_Graph;
		DSAudioPreview __m_VCL_AudioPreview;
		DSVideoPreview __m_VCL_VideoPreview;

		[System.ComponentModel.Description("DirectShow Graph settings.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public Ixvotix.AudioLab.DSGraph Graph
		{
			get { return __m_VCL_Graph; }
			// A new object bound to this player's "Graph" is built from the given one.
			set { __m_VCL_Graph = new Ixvotix.AudioLab.DSGraph( this, "Graph", value ); }
		}

		[System.ComponentModel.Description("Audio preview settings.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public DSAudioPreview AudioPreview
		{
			get { return __m_VCL_AudioPreview; }
			set { __m_VCL_AudioPreview = new DSAudioPreview( this, "AudioPreview", value ); }
		}

		[System.ComponentModel.Description("Video preview settings.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public DSVideoPreview VideoPreview
		{
			get { return __m_VCL_VideoPreview; }
			set { __m_VCL_VideoPreview = new DSVideoPreview( this, "VideoPreview", value ); }
		}

		[System.ComponentModel.Description("Name of the file to be played.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public string FileName
		{
			get
			{
				// Lookup order is storage, then native handle, then the empty string; e.g. setting
				// "a.avi" before a handle exists stores it, and this getter returns it from
				// storage.
				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					return LStorage.FileName.Get();

				if( Get_Own_Handle() != 0 )
					return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "FileName" );

				// With neither storage nor handle the result matches DefaultValue("").
				return "";
			}

			set
			{
				// Storage is created only when there is no handle; with a handle and no storage
				// the value is written to the native property directly.
				if( ( __VCL_TMP_Storage__ == null ) && ( Get_Own_Handle() == 0 ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				// Once storage exists, writes go there even while a handle exists, as after
				// VCL_PopulateStorage, and reach the native object only through
				// VCL_PopulateFromStorage.
				if( LStorage != null )
					LStorage.FileName.Set( value );
				else
					Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "FileName", value );
			}
		}

		/// <summary>
		/// The getter's fallback must stay equal to the DefaultValue.
		/// </summary>
		[System.ComponentModel.Description("Priority of the thread that pumps the frames.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(ThreadPriority.Normal)]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public ThreadPriority PumpPriority
		{
			get
			{
				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					return LStorage.PumpPriority.IsAssigned() ? LStorage.PumpPriority.Get() : ThreadPriority.Normal;

				if( Get_Own_Handle() != 0 )
					return (ThreadPriority)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "PumpPriority" );

				return ThreadPriority.Normal;
			}

			set
			{
				if( ( __VCL_TMP_Storage__ == null ) && ( Get_Own_Handle() == 0 ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__T_VCL_TMP_STORAGE__ LStorage = __VCL_TMP_Storage__;
				if( LStorage != null )
					LStorage.PumpPriority.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "PumpPriority", (int)value );
			}
		}

		/// <summary>
		/// Plays the file again from its start; nothing happens while the player plays.
		/// </summary>
		public void Start()
		{
			Ixvotix.VideoLab.Native.TVLDSVideoPlayer.Start( Get_Own_Handle() );
		}

		public void Stop()
		{
			Ixvotix.VideoLab.Native.TVLDSVideoPlayer.Stop( Get_Own_Handle() );
		}

		protected void _VCL_InitializeDefaults( bool FormInitSection )
		{
			// The native library is loaded before OpenVcl asks for the TVLDSVideoPlayer class.
			Ixvotix.VideoLab.Native.TVLDSVideoPlayer._LoagVCLLibrary_();
			// While m_InUpdate is nonzero, no native object is opened here.
			if( m_InUpdate == 0 )
				OpenVcl( "TVLDSVideoPlayer", FormInitSection );

			// The dispatcher must exist before any Stopped handler is added, since both event
			// accessors call it without a null check.
			__m_VCL_OnStoppedDispatch = new Ixvotix.VideoLab.Native.VLDSVideoPlayer._EventHandler_( this );
			__m_VCL_Graph = new Ixvotix.AudioLab.DSGraph( this, "Graph" );
			__m_VCL_AudioPreview = new DSAudioPreview( this, "AudioPreview" );
			__m_VCL_VideoPreview = new DSVideoPreview( this, "VideoPreview" );
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( OutputPin );
			__m_VCL_AudioOutputPin = new OpenWire.Proxy.SourcePin( this, "AudioOutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( AudioOutputPin );
			__m_VCL_ProgressPin = new OpenWire.Proxy.SourcePin( this, "ProgressPin" );
			OpenWire.Proxy.Pin.OWPinRegister( ProgressPin );
			__m_VCL_ClockPin = new OpenWire.Proxy.SinkPin( this, "ClockPin" );
			OpenWire.Proxy.Pin.OWPinRegister( ClockPin );
			__m_VCL_FileNamePin = new OpenWire.Proxy.SinkPin( this, "FileNamePin" );
			OpenWire.Proxy.Pin.OWPinRegister( FileNamePin );
			__m_VCL_EnablePin = new OpenWire.Proxy.StatePin( this, "EnablePin" );
			OpenWire.Proxy.Pin.OWPinRegister( EnablePin );
			__m_VCL_PausePin = new OpenWire.Proxy.StatePin( this, "PausePin" );
			OpenWire.Proxy.Pin.OWPinRegister( PausePin );
			base._VCL_InitializeDefaults( FormInitSection );
		}

		public DSVideoPlayer( bool FormInitSection ) : base( FormInitSection )
		{
			_VCL_InitializeDefaults( FormInitSection );
		}

		public DSVideoPlayer( System.ComponentModel.IComponent root ) : base( root )
		{
			// A non-null root is passed on as FormInitSection true.
			_VCL_InitializeDefaults( root != null );
		}

		public DSVideoPlayer()
		{
			_VCL_InitializeDefaults( false );
		}

		/// <summary>
		/// The pins leave OpenWire and the Stopped handlers the native object before the base
		/// closes it.
		/// </summary>
		protected override void Dispose( bool __VCL_Disposing )
		{
			// On the finalizer path only the base runs, since the pins and settings objects may
			// already be finalized.
			if( __VCL_Disposing )
			{
				// The finally block makes the base close run even if one of these steps throws;
				// the steps after a throwing one are then skipped.
				try
				{
					OpenWire.Proxy.Pin.OWPinDeleted( OutputPin );
					OpenWire.Proxy.Pin.OWPinDeleted( AudioOutputPin );
					OpenWire.Proxy.Pin.OWPinDeleted( ProgressPin );
					OpenWire.Proxy.Pin.OWPinDeleted( ClockPin );
					OpenWire.Proxy.Pin.OWPinDeleted( FileNamePin );
					OpenWire.Proxy.Pin.OWPinDeleted( EnablePin );
					OpenWire.Proxy.Pin.OWPinDeleted( PausePin );
					// Handlers are cleared while the handle is still open, before the base closes
					// the native object.
					__m_VCL_OnStoppedDispatch.ClearReff( Get_Own_Handle(), "OnStop" );
					__m_VCL_Graph?.Dispose();
					__m_VCL_AudioPreview?.Dispose();
					__m_VCL_VideoPreview?.Dispose();
				}

				finally
				{
					base.Dispose( true );
				}
			}

			else
				base.Dispose( false );
		}
	}

	/// <summary>Settings of the player's audio preview, kept as the native object's binary data.</summary>
	[System.ComponentModel.Description("DirectShow audio preview settings.")]
	public class DSAudioPreview : Vcl.VclProperty
	{
		public DSAudioPreview()
		{
		}

		public DSAudioPreview( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public DSAudioPreview( Vcl.IVclContainer container, string property_name, DSAudioPreview other ) : base( container, property_name, other )
		{
			// After the base constructor has run with the same other, this takes other's binary
			// data, or null when other is null.
			fBinaryData = other?.fBinaryData;
		}
	}

	/// <summary>Settings of the player's video preview, kept as the native object's binary data.</summary>
	[System.ComponentModel.Description("DirectShow video preview settings.")]
	public class DSVideoPreview : Vcl.VclProperty
	{
		public DSVideoPreview()
		{
		}

		public DSVideoPreview( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
		}

		public DSVideoPreview( Vcl.IVclContainer container, string property_name, DSVideoPreview other ) : base( container, property_name, other )
		{
			// Same as DSAudioPreview: other's binary data, or null when other is null.
			fBinaryData = other?.fBinaryData;
		}
	}
}
