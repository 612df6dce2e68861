namespace Ixvotix.AudioLab
{
//---------------------------------------------------------------------------

#pragma warning disable 1591

	[System.ComponentModel.Description("Sends audio data to an audio output device.")]
	[System.Drawing.ToolboxBitmap(typeof(DSAudioOut))]
	[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
	[System.ComponentModel.Designer(typeof(Ixvotix.Design.AudioLabBasic.LocalComponentDesigner))]
	[System.ComponentModel.ToolboxItem(true)]
	public class DSAudioOut : Vcl.VclComponent
	{
		public override bool Get_Has_Storage()
		{
			// This is true while settings are held in C# rather than in a native object, meaning
			// between VCL_PopulateStorage and VCL_PopulateFromStorage, or after a setter ran with
			// no native object.
			return (__VCL_TMP_Storage__ != null );
		}

        /// <summary>
        /// Call this procedure before destroying the VCL Object to save the current state of the
        /// VCL object into C# variables to preserve its state without direct representation in C#
        /// </summary>
        /// <param name="InvalidateHandle"></param>
        public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			// The storage is created only once. If a setter already parked values here while no
			// native object existed, those values are kept and not overwritten by a second call.
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ T = new __T_VCL_TMP_STORAGE__();
				// Native values are read only when a native object exists. Otherwise both fields
				// stay unassigned and are skipped on restore.
				if( Get_Own_Handle() != 0 )
				{
					T.Enabled.Set( Enabled );
					T.EnableMasterPumping.Set( EnableMasterPumping );

				}
					
				__VCL_TMP_Storage__ = T;
			}
			
			// The current state is captured before the base call, which receives InvalidateHandle
			// and may release the native object.
			base.VCL_PopulateStorage(InvalidateHandle);
		}

        /// <summary>
        /// Call this procedure before after creating the VCL Object to restore the saved state of the
        /// VCL object from the  C# representation created in the function VCL_PopulateStorage
        /// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 )
			{
				
				// AudioTargets is rebuilt around the new native object and takes its state from
				// the previous wrapper, which may have been created with handle 0.
				__m_VCL_AudioTargets = new DSSwitches( (Vcl.IVclContainer)(this), Ixvotix.AudioLab.Native.TALDSAudioOut.GetVC_AudioTargets(Get_Own_Handle()), __m_VCL_AudioTargets );
				
				// The field is copied to a local so the checks and the clearing below all act on
				// one instance.
				__T_VCL_TMP_STORAGE__ T = __VCL_TMP_Storage__;
				if( T != null )
				{
					// Storage is cleared before the values are applied. The setters below then see
					// no storage and write to the native object, instead of parking the values
					// again.
					__VCL_TMP_Storage__ = null;
					// Only fields that were actually set are applied. Unassigned fields keep
					// whatever the new native object starts with.
					if( T.Enabled.IsAssigned() )
						Enabled = T.Enabled.Get();
					
					if( T.EnableMasterPumping.IsAssigned() )
						EnableMasterPumping = T.EnableMasterPumping.Get();
					
					// The storage is released only if it implements IDisposable.
					System.IDisposable d = T as System.IDisposable;
					if( d != null )
						d.Dispose();
					
				}
			}
			
			base.VCL_PopulateFromStorage();
		}

		OpenWire.Proxy.SinkPin __m_VCL_InputPin;
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Description("The input pin of the component.")]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.Browsable(true)]
		public OpenWire.Proxy.SinkPin InputPin
		{
			get { return __m_VCL_InputPin; }
			set 
			{ 
				// The assigned pin is not stored directly. A new pin bound to this component is
				// built from it and then registered, so the getter returns a different instance
				// from the one assigned.
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin((Vcl.IVclContainer)(this), "InputPin", value ); 
				OpenWire.Proxy.Pin.OWPinRegister( (OpenWire.Proxy.Pin) InputPin );
			}
		}
		OpenWire.Proxy.StatePin __m_VCL_EnablePin;
		[System.ComponentModel.Category("OpenWire")]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("The enable pin of the component.")]
		public OpenWire.Proxy.StatePin EnablePin
		{
			get { return __m_VCL_EnablePin; }
			set 
			{ 
				// This works like InputPin: a new state pin is wrapped around the value and
				// registered under "EnablePin".
				__m_VCL_EnablePin = new OpenWire.Proxy.StatePin((Vcl.IVclContainer)(this), "EnablePin", value ); 
				OpenWire.Proxy.Pin.OWPinRegister( (OpenWire.Proxy.Pin) EnablePin );
			}
		}
		DSAudioOutputDevice __m_VCL_AudioOutputDevice;
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Description("Specifies primary and alternative audio output devices.")]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable(true)]
		public DSAudioOutputDevice AudioOutputDevice
		{
			get { return __m_VCL_AudioOutputDevice; }
			set 
			{ 
				// The assigned value is used to build a new wrapper owned by this component, not
				// stored as is.
				__m_VCL_AudioOutputDevice = new DSAudioOutputDevice((Vcl.IVclContainer)(this), "AudioOutputDevice", value ); 
			}
		}
		DSGraph __m_VCL_Graph;
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Description("The DirectShow Graph.")]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable(true)]
		public DSGraph Graph
		{
			get { return __m_VCL_Graph; }
			set 
			{ 
				__m_VCL_Graph = new DSGraph((Vcl.IVclContainer)(this), "Graph", value ); 
			}
		}
		DSSwitches __m_VCL_AudioTargets;
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Browsable(false)]
		public DSSwitches AudioTargets
		{
			get
			{
				return __m_VCL_AudioTargets;
			}
			set
			{
				// When no native object exists, the wrapper is built on handle 0.
				// VCL_PopulateFromStorage later rebinds it to the real native object.
				if( Get_Own_Handle() != 0 )
					__m_VCL_AudioTargets = new DSSwitches( (Vcl.IVclContainer)(this), Ixvotix.AudioLab.Native.TALDSAudioOut.GetVC_AudioTargets(Get_Own_Handle()), value );
				else
					__m_VCL_AudioTargets = new DSSwitches( (Vcl.IVclContainer)(this), 0, value );
				
			}
		}
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Description("Enables/Disables the audio out.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public bool Enabled { 
			get
			{
				// A value parked in storage takes precedence over the native object. While it is
				// parked, the value last set in C# is returned even if a handle is already present.
				__T_VCL_TMP_STORAGE__ T = __VCL_TMP_Storage__;
				if( T != null && T.Enabled.IsAssigned() )
					return T.Enabled.Get();
				
				if( Get_Own_Handle() != 0 )
					return ( Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Enabled" ) != 0 );
				
				// With no storage and no native object, this returns true, matching
				// DefaultValue(true).
				return true;
			}
			set
			{
				// With no native object, the first write creates storage, so the value survives
				// until VCL_PopulateFromStorage applies it.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				
				__T_VCL_TMP_STORAGE__ T = __VCL_TMP_Storage__;
				if( T != null )
					T.Enabled.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
				
			}
		}
    
        /// <summary>
        /// This holds property values while no native object exists. Each field records whether it
        /// was set, so only set values are restored.
        /// </summary>
        class __T_VCL_TMP_STORAGE__
        {
            public Vcl.VclTmpStorage<bool> Enabled;
            public Vcl.VclTmpStorage<bool> EnableMasterPumping;
        }

        DSAudioOut.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
        [System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Description("Enables master-pumping by the component.")]
		public bool EnableMasterPumping { 
			get
			{
				__T_VCL_TMP_STORAGE__ T = __VCL_TMP_Storage__;
				if( T != null )
					return T.EnableMasterPumping.Get();
				
				if( Get_Own_Handle() != 0 )
					return ( Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "EnableMasterPumping" ) != 0 );
				
				// With no storage and no native object, this returns false, matching
				// DefaultValue(false).
				return false;
			}
			set
			{
				// This follows the same parking rule as Enabled. Both values share one storage
				// object, so setting either one while no native object exists parks both.
				if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				
				__T_VCL_TMP_STORAGE__ T = __VCL_TMP_Storage__;
				if( T != null )
					T.EnableMasterPumping.Set( value );
				else
					Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "EnableMasterPumping", value ? 1 : 0 );
				
			}
		}
		public void Disable()
		{
			// Enable, Disable, Open and Close all act directly on the current native object
			// through its handle. No storage is involved.
			Ixvotix.AudioLab.Native.TALDSAudioOut.Disable(Get_Own_Handle());
			
		}
		
		public void Enable()
		{
			Ixvotix.AudioLab.Native.TALDSAudioOut.Enable(Get_Own_Handle());
			
		}
		
		public void Open()
		{
			Ixvotix.AudioLab.Native.TALDSAudioOut.Open(Get_Own_Handle());
			
		}
		
		public void Close()
		{
			Ixvotix.AudioLab.Native.TALDSAudioOut.Close(Get_Own_Handle());
			
		}
		
		/// <summary>
		/// The pins are registered here and deregistered in _VCL_UnRegisterPins; the two methods
		/// must handle the same set of pins.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister((OpenWire.Proxy.Pin)InputPin );
			OpenWire.Proxy.Pin.OWPinRegister((OpenWire.Proxy.Pin)EnablePin );
			base._VCL_RegisterPins();
		} 
        
		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted((OpenWire.Proxy.Pin)InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted((OpenWire.Proxy.Pin)EnablePin );
			base._VCL_UnRegisterPins();
		} 
        
        /// <summary>
		/// Sets the component to its default values.
		/// </summary>   
		protected void _VCL_InitializeDefaults(bool FormInitSection)
		{		
			// The native library is loaded before OpenVcl, which needs it to create the native
			// object by class name.
			Ixvotix.AudioLab.Native.TALDSAudioOut._LoagVCLLibrary_();
			
			// The native object is opened only when no update is in progress. During an update,
			// Get_Own_Handle() may still be 0 below, so AudioTargets falls back to handle 0.
			if(m_InUpdate == 0)
			{
				OpenVcl("TALDSAudioOut", FormInitSection);
			}
			
			// Sub-objects and pins are created after the native object is opened, so they can bind
			// to it.
			__m_VCL_AudioOutputDevice = new DSAudioOutputDevice((Vcl.IVclContainer)(this), "AudioOutputDevice"); 
			__m_VCL_Graph = new DSGraph((Vcl.IVclContainer)(this), "Graph"); 
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin((Vcl.IVclContainer)(this), "InputPin"); 
			OpenWire.Proxy.Pin.OWPinRegister( (OpenWire.Proxy.Pin) InputPin );
			
			__m_VCL_EnablePin = new OpenWire.Proxy.StatePin((Vcl.IVclContainer)(this), "EnablePin"); 
			OpenWire.Proxy.Pin.OWPinRegister( (OpenWire.Proxy.Pin) EnablePin );
			
			// This uses the same handle-0 fallback as the AudioTargets setter.
			if( Get_Own_Handle() != 0 )
				__m_VCL_AudioTargets = new DSSwitches( (Vcl.IVclContainer)(this), Ixvotix.AudioLab.Native.TALDSAudioOut.GetVC_AudioTargets(Get_Own_Handle()) );
			else
				__m_VCL_AudioTargets = new DSSwitches( (Vcl.IVclContainer)(this), 0 );
			
			
			// The base initialization runs last, after every wrapper and pin of this component
			// exists.
			base._VCL_InitializeDefaults(FormInitSection);
		}
		
        /// <summary>
        /// Constructs a new instance of this component.
        /// </summary>
        /// <param name="FormInitSection">Whether the component is created while the form initializes.</param>
		public DSAudioOut(  bool FormInitSection  ) : base(  FormInitSection  )
		{
			 // If initialization throws, the base is disposed so anything already opened is
			 // released. The exception still propagates to the caller.
			 bool __VCL_ConstructionSuccceded = false;
			
			try
			{
				_VCL_InitializeDefaults(FormInitSection);
				__VCL_ConstructionSuccceded = true;
			}
			
			finally
			{
				if( !__VCL_ConstructionSuccceded )
					base.Dispose(true);
				
			}
		}
	
	    /// <summary>
        /// Constructs a new instance of this component.
        /// Use this constructor to create a new component with a given owner.
        /// </summary>
        /// <param name="root">The owner of this component.</param>
        public DSAudioOut(  System.ComponentModel.IComponent  root  ) : base(  root  )
		{
			 bool __VCL_ConstructionSuccceded = false;
			
			try
			{
				// A non-null owner is treated as construction during form initialization.
				_VCL_InitializeDefaults( (root != null) );
				__VCL_ConstructionSuccceded = true;
			}
			
			finally
			{
				if( !__VCL_ConstructionSuccceded )
					base.Dispose(true);
				
			}
		}
        
        /// <summary>
        /// Constructs a new instance of this component as part of the VCL.
        /// </summary>
        public DSAudioOut(  )
		{
			 bool __VCL_ConstructionSuccceded = false;
			
			try
			{
				// With no owner, this is never treated as form initialization.
				_VCL_InitializeDefaults(false);
				__VCL_ConstructionSuccceded = true;
			}
			
			finally
			{
				if( !__VCL_ConstructionSuccceded )
					base.Dispose(true);
				
			}
		}

		protected override void Dispose( bool Disposing )
		{
			if( Disposing )
			{
				try
				{

                    // Parked storage is released first, in case the component is disposed while no
                    // native object exists.
                    __T_VCL_TMP_STORAGE__ tempStorage = __VCL_TMP_Storage__;
                    if( tempStorage != null )
                    {
                        System.IDisposable d = tempStorage as System.IDisposable;
                        if( d != null )
                            d.Dispose();
                    }

					// The pins are deregistered before they are disposed, so the registry never
					// holds pins that have already been released.
					OpenWire.Proxy.Pin.OWPinDeleted((OpenWire.Proxy.Pin)InputPin );
					OpenWire.Proxy.Pin.OWPinDeleted((OpenWire.Proxy.Pin)EnablePin );
					 if( __m_VCL_AudioOutputDevice != null ) 
						__m_VCL_AudioOutputDevice.Dispose(); 
					
    			
					 if( __m_VCL_Graph != null ) 
						__m_VCL_Graph.Dispose(); 
					
    			
					System.IDisposable m_VCL_InputPin_OWDisposable = __m_VCL_InputPin as System.IDisposable; 
					if( m_VCL_InputPin_OWDisposable != null ) 
						m_VCL_InputPin_OWDisposable.Dispose(); 
					
    			
					System.IDisposable m_VCL_EnablePin_OWDisposable = __m_VCL_EnablePin as System.IDisposable; 
					if( m_VCL_EnablePin_OWDisposable != null ) 
						m_VCL_EnablePin_OWDisposable.Dispose(); 
					
    			
					 // Each owned wrapper is disposed only if it was created. A failed constructor
					 // can leave some of them null.
					 if( __m_VCL_AudioTargets != null ) 
						__m_VCL_AudioTargets.Dispose(); 
					
    			
				}
				
				finally
				{
					// The base dispose runs in finally, so it happens even if releasing a
					// sub-object throws.
					base.Dispose(true);
				}

			}
			else
				base.Dispose(false);
				
		}
	}

#pragma warning restore 1591

//---------------------------------------------------------------------------

	/// <summary>
	/// This class holds the settings of an audio compression format.
	/// </summary>
	[System.ComponentModel.Description("Audio compression format settings class.")]
	public class CompressionFormat : Vcl.VclProperty
	{
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
        [System.ComponentModel.Browsable(false)]
        public override Vcl.VclBinaryData InternalData
        {
            get
            {
              return fBinaryData;
            }

            set
            {
                // The assigned data is told this instance is its owner. A null value clears the
                // data and has no owner to set.
                fBinaryData = value;
                if( value != null )
                    value.SetOwner( this );
            }
        }
        /// <summary>
        /// Constructs a new instance of the class from an existing VCL object.
        /// </summary>
        /// <param name="Handle">The handle of the VCL object.</param>
        public CompressionFormat(  int Handle  ) : base(  Handle  )
		{
		}

        /// <summary>
        /// Constructs a new instance of the class from an existing VCL object and copies
        /// the state of another instance of the same class.
        /// </summary>
        /// <param name="Container">The owner of the property.</param>
        /// <param name="Handle">The handle of the VCL object.</param>
        /// <param name="Source">An instance of the class from which to copy state information.</param>
        public CompressionFormat(  Vcl.IVclContainer Container, int Handle, CompressionFormat Source  ) : base(  Container, Handle, Source  )
		{
			bool __VCL_ConstructionSuccceded = false;
			
			try
			{
				 // The source's binary data is shared through the InternalData setter, which makes
				 // this instance its owner; a null source leaves the data empty.
				 if( Source != null )
				 InternalData = Source.InternalData; 
				
				__VCL_ConstructionSuccceded = true;
			}
			
			finally
			{
				if( !__VCL_ConstructionSuccceded )
					base.Dispose(true);
				
			}
		}

        /// <summary>
        /// Constructs a new instance of the class from an existing VCL object.
        /// </summary>
        /// <param name="Container">The owner of the property.</param>
        /// <param name="Handle">The handle of the VCL object.</param>
        public CompressionFormat(  Vcl.IVclContainer Container, int Handle  ) : base(  Container, Handle  ) 
		{
		}

        /// <summary>
        /// Constructs a new instance of this class and initializes its state from the
        /// properties of another instance of the same class.
        /// </summary>
        /// <param name="Container">The owner of this property.</param>
        /// <param name="PropertyName">The name of the property.</param>
        /// <param name="Source">An instance of the class from which to copy state information.</param>
        public CompressionFormat(  Vcl.IVclContainer Container, string PropertyName, CompressionFormat Source  ) : base(  Container, PropertyName, Source  )
		{
			bool __VCL_ConstructionSuccceded = false;
			
			try
			{
				 if( Source != null )
				 InternalData = Source.InternalData; 
				
				__VCL_ConstructionSuccceded = true;
			}
			
			finally
			{
				if( !__VCL_ConstructionSuccceded )
					base.Dispose(true);
				
			}
		}

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        /// <param name="Container">The owner of this property.</param>
        /// <param name="PropertyName">The name of the property.</param>
        public CompressionFormat(  Vcl.IVclContainer Container, string PropertyName  ) : base(  Container, PropertyName  ) 
		{
		}

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        /// <param name="Container">The owner of this property.</param>
        public CompressionFormat(  Vcl.IVclContainer Container  ) : base(  Container  ) 
		{
		}

        
        
        
        /// <summary>
        /// Creates a new CompressionFormat instance.
        /// </summary>
        public CompressionFormat(  ) : base() 
		{
		}
    }

	/// <summary>
	/// This class represents an audio compressor.
	/// </summary>
	[System.ComponentModel.Description("Audio compressor class.")]
	public class AudioCompressionItem : Vcl.VclCollectionItem
	{
		#pragma warning disable 1591

		CompressionFormat __m_VCL_Format = null;
		
		public override void VCLUpdate()
		{
			base.VCLUpdate();
			// Format is recreated after the base update, so it wraps the refreshed native object
			// and not the previous one.
			__m_VCL_Format = new CompressionFormat((Vcl.IVclContainer)(this), "Format" );
		}
        [System.ComponentModel.Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Description("Specifies the audio compression format.")]
		public CompressionFormat Format
		{
			get { return __m_VCL_Format; }
			set 
			{ 
				// Assigning a format builds a new wrapper under the "Format" name, which copies
				// the value.
				__m_VCL_Format = new CompressionFormat((Vcl.IVclContainer)(this), "Format", value ); 
			}
		}
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Description("The name of the compressor.")]
        [System.ComponentModel.Browsable(false)]
		public string Name
		{
			get { 
				// The name is read from the native object on every access and is hidden from
				// designer serialization.
				return Ixvotix.AudioLab.Native.TALAudioCompressionItem.GetName(Get_Own_Handle());
			}
		}
		
		public bool ShowDialog()
		{
			// This returns the result reported by the native dialog call for this item.
			return Ixvotix.AudioLab.Native.TALAudioCompressionItem.ShowDialog(Get_Own_Handle());
			
		}

		#pragma warning restore 1591
	
        /// <summary>
        /// Constructs a new instance of this item from an existing VCL object.
        /// </summary>
        /// <param name="Handle">The handle of the VCL object.</param>
		public AudioCompressionItem(   int Handle   ) : base(   Handle   )
		{
			 bool __VCL_ConstructionSuccceded = false;
			
			try
			{
				__m_VCL_Format = new CompressionFormat((Vcl.IVclContainer)this, "Format");
				__VCL_ConstructionSuccceded = true;
			}
			
			finally
			{
				if( !__VCL_ConstructionSuccceded )
					base.Dispose(true);
				
			}
		}

        /// <summary>
        /// Constructs a new instance of this item and copies the state of another item.
        /// </summary>
        /// <param name="Container">The owner of this item.</param>
        /// <param name="Handle">The handle of the VCL object.</param>
        /// <param name="Source">The item from which to copy state information.</param>
		public AudioCompressionItem(  Vcl.IVclContainer Container, int Handle, AudioCompressionItem Source  ) : base(   Container, Handle, Source   )
		{
			 bool __VCL_ConstructionSuccceded = false;
			
			try
			{
				// With no source, construction counts as successful and the format keeps its
				// defaults.
				if( Source == null )
				{
					__m_VCL_Format = new CompressionFormat((Vcl.IVclContainer)this, "Format");
				
					__VCL_ConstructionSuccceded = true;
					return;
				
				}
				 // The source's format is copied into a new wrapper owned by this item.
				 __m_VCL_Format = new CompressionFormat((Vcl.IVclContainer)this, "Format", Source.Format); 
				
				__VCL_ConstructionSuccceded = true;
			}
			
			finally
			{
				if( !__VCL_ConstructionSuccceded )
					base.Dispose(true);
				
			}
		}

        /// <summary>
        /// Constructs a new instance of this item with a given owner.
        /// </summary>
        /// <param name="Container">The owner of this item.</param>
        /// <param name="Handle">The handle of the VCL object.</param>
		public AudioCompressionItem(  Vcl.IVclContainer Container, int Handle  ) : base(   Container, Handle   )
		{
			 bool __VCL_ConstructionSuccceded = false;
			
			try
			{
				__m_VCL_Format = new CompressionFormat((Vcl.IVclContainer)this, "Format");
				__VCL_ConstructionSuccceded = true;
			}
			
			finally
			{
				if( !__VCL_ConstructionSuccceded )
					base.Dispose(true);
				
			}
		}

        /// <summary>
        /// Constructs a new instance of this item and copies the state of another item.
        /// </summary>
        /// <param name="Container">The owner of this item.</param>
        /// <param name="PropertyName">The name of the property.</param>
        /// <param name="Source">The item from which to copy state information.</param>
		public AudioCompressionItem(  Vcl.IVclContainer Container, string PropertyName, AudioCompressionItem Source  ) : base(   Container, PropertyName, Source   )
		{
			 bool __VCL_ConstructionSuccceded = false;
			
			try
			{
				if( Source == null )
				{
					__m_VCL_Format = new CompressionFormat((Vcl.IVclContainer)this, "Format");
				
					__VCL_ConstructionSuccceded = true;
					return;
				
				}
				 __m_VCL_Format = new CompressionFormat((Vcl.IVclContainer)this, "Format", Source.Format); 
				
				__VCL_ConstructionSuccceded = true;
			}
			
			finally
			{
				if( !__VCL_ConstructionSuccceded )
					base.Dispose(true);
				
			}
		}

        /// <summary>
        /// Constructs a new instance of this item with a given owner.
        /// </summary>
        /// <param name="Container">The owner of this item.</param>
        /// <param name="PropertyName">The name of the property.</param>
		public AudioCompressionItem(  Vcl.IVclContainer Container, string PropertyName  ) : base(   Container, PropertyName   )
		{
			 bool __VCL_ConstructionSuccceded = false;
			
			try
			{
				__m_VCL_Format = new CompressionFormat((Vcl.IVclContainer)this, "Format");
				__VCL_ConstructionSuccceded = true;
			}
			
			finally
			{
				if( !__VCL_ConstructionSuccceded )
					base.Dispose(true);
				
			}
		}

        /// <summary>
        /// Constructs a new instance of this item with a given owner.
        /// </summary>
        /// <param name="Container">The owner of this item.</param>
		public AudioCompressionItem(  Vcl.IVclContainer Container  ) : base(   Container   )
		{
			 bool __VCL_ConstructionSuccceded = false;
			
			try
			{
				__m_VCL_Format = new CompressionFormat((Vcl.IVclContainer)this, "Format");
				__VCL_ConstructionSuccceded = true;
			}
			
			finally
			{
				if( !__VCL_ConstructionSuccceded )
					base.Dispose(true);
				
			}
		}

        
        /// <summary>
        /// Constructs a new instance of this item as part of the VCL.
        /// </summary>
        public AudioCompressionItem(  ) 
		{
			 bool __VCL_ConstructionSuccceded = false;
			
			try
			{ 
				__m_VCL_Format = new CompressionFormat((Vcl.IVclContainer)this, "Format");
				__VCL_ConstructionSuccceded = true;
			}
			
			finally
			{
				if( !__VCL_ConstructionSuccceded )
					base.Dispose(true);
				
			}
		}

		/// <summary>
		/// Releases the compression format held by this item.
		/// </summary>
		protected override void Dispose( bool Disposing )
		{
			if( Disposing )
			{
				try
				{
					
					 if( __m_VCL_Format != null ) 
						 __m_VCL_Format.Dispose(); 
					
			
				}

				finally
				{
					base.Dispose(true);
				}

			}
			else
				base.Dispose(false);
				
		}
	}

	/// <summary>
	/// This class represents a collection of audio compressors.
	/// </summary>
	[System.ComponentModel.EditorAttribute(typeof(AudioCompressionItemsCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class AudioCompressionItems : Vcl.VclCollectionProperty<AudioCompressionItem>
	{
		/// <summary>
		/// For internal use.
		/// </summary>
		/// <param name="container">For internal use.</param>
		/// <param name="propertyName">For internal use.</param>
		/// <param name="other">For internal use.</param>
		/// <returns>For internal use.</returns>
		protected override AudioCompressionItem CreateInstance( Vcl.IVclContainer container, string propertyName, AudioCompressionItem other )
		{
		  // The collection uses this to create items by property name, copying from another item
		  // when one is given.
		  return new AudioCompressionItem( container, propertyName, other );
		}

		/// <summary>
		/// For internal use.
		/// </summary>
		/// <param name="CollectionItem">For internal use.</param>
		/// <returns>For internal use.</returns>
		protected override AudioCompressionItem CreateInstance( System.Int32 CollectionItem  )
		{
		  // This wraps an existing native item by its handle.
		  return new AudioCompressionItem( CollectionItem );
		}
		
		protected override AudioCompressionItem CreateInstance(  )
		{
		  return new AudioCompressionItem(  );
		}
		

 
		/// <summary>
		/// For internal use.
		/// </summary>
		/// <param name="index">For internal use.</param>
		/// <returns>For internal use.</returns>
		public new AudioCompressionItem this[ int index ]
		{
			get { 
				return base.GetItem( index );
			}
			set { 
				base.SetItem( index, value ); 
			}
		}
  
        
		/// <summary>
		/// For internal use.
		/// </summary>
		internal new AudioCompressionItem IntAdd()
		{
		  return base.IntAdd();
		}
		
		/// <summary>
		/// For internal use.
		/// </summary>
		/// <param name="index">For internal use.</param>
		/// <param name="value">For internal use.</param>
		public new void Insert( int index, AudioCompressionItem value )
		{
		  base.Insert( index, value );
		}
		
		/// <summary>
		/// For internal use.
		/// </summary>
		/// <param name="value">For internal use.</param>
		/// 
		public void Add( AudioCompressionItem value )
		{
		  base.Add( value );
		}
		
		/// <summary>
		/// For internal use.
		/// </summary>
		/// 
		public new AudioCompressionItem Add()
		{
		  return base.Add();
		}
		
		/// <summary>
		/// For internal use.
		/// </summary>
		/// <param name="count">For internal use.</param>
		/// 
		public new void Add( int count )
		{
		  base.Add( count );
		}
		
		/// <summary>
		/// For internal use.
		/// </summary>
		/// <param name="value">For internal use.</param>
		/// 
		public void AddRange( AudioCompressionItem[] value )
		{
		  base.AddRange( value );
		}
		
		
		/// <summary>
		/// For internal use.
		/// </summary>
		/// <param name="index">For internal use.</param>
		public new void Remove( int index )
		{
		  base.Remove( index );
		}
		
		/// <summary>
		/// For internal use.
		/// </summary>
		/// <param name="value">For internal use.</param>
		public void Remove( AudioCompressionItem value )
		{
		  base.Remove( value );
		}
    
        

		public int IndexOf( AudioCompressionItem value ){             
		   // This returns -1 when the item is not in the list.
		   return base.List.IndexOf( value );        
		}
 

        
        /// <summary>
        /// For internal use.
        /// </summary>
        /// <param name="Handle">For internal use.</param>
        public AudioCompressionItems(  int Handle  ) : base(  Handle  ) 
		{
		}
		
        /// <summary>
        /// For internal use.
        /// </summary>
        /// <param name="Container">For internal use.</param>
        /// <param name="Handle">For internal use.</param>
        /// <param name="Source">For internal use.</param>
        public AudioCompressionItems(  Vcl.IVclContainer Container, int Handle, AudioCompressionItems Source  ) : base(  Container, Handle, Source  ) 
		{
		}

        /// <summary>
        /// For internal use.
        /// </summary>
        /// <param name="Container">For internal use.</param>
        /// <param name="Handle">For internal use.</param>
        public AudioCompressionItems(  Vcl.IVclContainer Container, int Handle  ) : base(  Container, Handle  ) 
		{
		}

        /// <summary>
        /// For internal use.
        /// </summary>
        /// <param name="Container">For internal use.</param>
        /// <param name="PropertyName">For internal use.</param>
        /// <param name="Source">For internal use.</param>
        public AudioCompressionItems(  Vcl.IVclContainer Container, string PropertyName, AudioCompressionItems Source  ) : base(  Container, PropertyName, Source  ) 
		{
		}

        /// <summary>
        /// For internal use.
        /// </summary>
        /// <param name="Container">For internal use.</param>
        /// <param name="PropertyName">For internal use.</param>
        public AudioCompressionItems(  Vcl.IVclContainer Container, string PropertyName  ) : base(  Container, PropertyName  ) 
		{
		}

        /// <summary>
        /// For internal use.
        /// </summary>
        /// <param name="Container">For internal use.</param>
        public AudioCompressionItems(  Vcl.IVclContainer Container  ) : base(  Container  ) 
		{
		}

        /// <summary>
        /// For internal use.
        /// </summary>
        public AudioCompressionItems(  ) : base() 
		{
		}
	}

//---------------------------------------------------------------------------
}
