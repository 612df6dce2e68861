/*
 * Wraps a native contour-finding component for the .NET designer and runtime. Every setting is
 * held in one of two places. While a managed temporary storage object exists, values are read from
 * and written to it. Otherwise they go by property name to the native object behind the handle.
 * VCL_PopulateStorage snapshots the native values into storage, and VCL_PopulateFromStorage, once
 * a handle exists, writes the assigned stored values back. The same pattern runs in the nested
 * approximation settings object that FindContours creates, along with an OpenWire input pin and an
 * event dispatch for the Contours event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using OpenWire.Proxy;
using Vcl;
using Ixvotix.Design.VisionLab;
using Ixvotix.SignalLab;

namespace Ixvotix
{
	namespace VisionLab
	{
		/// <summary>
		/// Holds the approximation Enabled flag and Accuracy for a FindContours. It buffers them in
		/// storage until its native counterpart, reached through a handle, is available.
		/// </summary>
		[Description( "Contour approximation parameters." )]

		public class ContourAproximation : Vcl.VclProperty
		{
			/// <summary>
			/// True while values live in managed storage instead of the native object.
			/// </summary>
			public override bool Get_Has_Storage()
			{
				return ( __VCL_TMP_Storage__ != null ); 
			}
			/// <summary>
			/// Builds the storage only once. If storage already exists it is kept as is, and the
			/// base call still runs.
			/// </summary>
			public override void VCL_PopulateStorage([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool InvalidateHandle )
			{
				if( __VCL_TMP_Storage__ == null )
				{
					__T_VCL_TMP_STORAGE__ Temp = new __T_VCL_TMP_STORAGE__();
					// A handle means live native values exist, so they are copied in first. This
					// way switching to storage loses nothing. Without a handle the entries stay as
					// newly created.
					if( Get_Own_Handle() != 0 )
					{
						Temp.Enabled.Set( Enabled );
						Temp.Accuracy.Set( Accuracy );
					}

					__VCL_TMP_Storage__ = Temp;
				}
				base.VCL_PopulateStorage(InvalidateHandle);
			}
			public override void VCL_PopulateFromStorage()
			{
				// Without a handle there is nowhere to write, so storage is kept and the values
				// stay buffered.
				if( Get_Own_Handle() != 0 )
				{
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
                    if (Storage != null)
                    {
						// Storage is cleared before the assignments. Each setter then sees a
						// handle with no storage and takes its native branch; otherwise the values
						// would only be written back into the same storage.
						__VCL_TMP_Storage__ = null;
						// Only entries that were explicitly assigned are sent, so the native
						// defaults stand for the rest.
						if(Storage.Enabled.IsAssigned())
							Enabled = Storage.Enabled.Get();
						if(Storage.Accuracy.IsAssigned())
							Accuracy = Storage.Accuracy.Get();
						if( Storage is IDisposable )
                            ((IDisposable)Storage).Dispose();
                    }
				}

				base.VCL_PopulateFromStorage();
			}

			/// <summary>
			/// Creates no storage, so properties go straight to the native object behind the
			/// handle.
			/// </summary>
			public ContourAproximation(int handle) : base(handle) {}

			/// <summary>
			/// Storage is created only when the container itself is buffering. If anything throws,
			/// the base is disposed before rethrowing so a half-built object is not left alive.
			/// </summary>
			public ContourAproximation(Vcl.IVclContainer container, int handle) : base(container, handle)
			{
				try
				{
					if( container.Get_Has_Storage() )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				catch
				{
					base.Dispose( true );
					throw;
				}
			}

			public ContourAproximation(Vcl.IVclContainer container) : base(container)
			{
				try
				{
					if( container.Get_Has_Storage() )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				catch
				{
					base.Dispose( true );
					throw;
				}
			}
			/// <summary>
			/// Copy form. It prefers the other object's buffered values, copying only the assigned
			/// ones. If the other has no storage but reports storage or a handle, it reads the
			/// other's live properties instead. The copied values pass through this object's
			/// setters, so they land in this object's storage or native side.
			/// </summary>
			public ContourAproximation(Vcl.IVclContainer container, int handle, ContourAproximation other) : base(container, handle, other)
			{
				try
				{
					if( container.Get_Has_Storage() )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

					if( other != null )
					{
						__T_VCL_TMP_STORAGE__ OtherStorage = other.__VCL_TMP_Storage__;
						if( OtherStorage != null )
						{
							if( OtherStorage.Enabled.IsAssigned() )
								Enabled = OtherStorage.Enabled.Get();
							if( OtherStorage.Accuracy.IsAssigned() )
								Accuracy = OtherStorage.Accuracy.Get();
						}
						else if( other.Get_Has_Storage() || other.Get_Own_Handle() != 0 )
						{
							Enabled = other.Enabled;
							Accuracy = other.Accuracy;
						}
					}
				}
				catch
				{
					base.Dispose( true );
					throw;
				}
			}
			/// <summary>
			/// Same copying rules as the handle-based copy constructor, but bound to the container
			/// by property name. FindContours.Aproximation uses it when a new value is assigned.
			/// </summary>
			public ContourAproximation(Vcl.IVclContainer container, string property_name, ContourAproximation other) : base(container, property_name, other)
			{
				try
				{
					if( container.Get_Has_Storage() )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

					if( other != null )
					{
						__T_VCL_TMP_STORAGE__ OtherStorage = other.__VCL_TMP_Storage__;
						if( OtherStorage != null )
						{
							if( OtherStorage.Enabled.IsAssigned() )
								Enabled = OtherStorage.Enabled.Get();
							if( OtherStorage.Accuracy.IsAssigned() )
								Accuracy = OtherStorage.Accuracy.Get();
						}
						else if( other.Get_Has_Storage() || other.Get_Own_Handle() != 0 )
						{
							Enabled = other.Enabled;
							Accuracy = other.Accuracy;
						}
					}
				}
				catch
				{
					base.Dispose( true );
					throw;
				}
			}
			/// <summary>
			/// With no container or handle there is no native object, so storage is always created.
			/// </summary>
			public ContourAproximation() : base()
			{
				try
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				catch
				{
					base.Dispose( true );
					throw;
				}
			}

			public ContourAproximation(Vcl.IVclContainer container, string property_name) : base(container, property_name)
			{
				try
				{
					if( container.Get_Has_Storage() )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				catch
				{
					base.Dispose( true );
					throw;
				}
			}

			/// <summary>
			/// Per-property buffers. IsAssigned separates a value that was set from one never
			/// touched.
			/// </summary>
			class __T_VCL_TMP_STORAGE__
			{
				public Vcl.VclTmpStorage<Boolean> Enabled;
				public Vcl.VclTmpStorage<Double> Accuracy;
			};

			private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

			/// <summary>
			/// Disposes the storage if it is disposable. The finally block makes sure the base
			/// cleanup runs even if that step throws.
			/// </summary>
			protected override void Dispose( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Disposing )
			{
				try
				{
					if( Disposing )
					{
						__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
						if( Storage != null )
							if( Storage is IDisposable )
								((IDisposable)Storage).Dispose();

					}
				}
				finally
				{
					base.Dispose( Disposing );
				}
			}

	    	/// <summary>
	    	/// Read order: storage first, then the native property, and false when neither exists.
	    	/// </summary>
	    	[DefaultValue(false)]
	    	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	    	[Browsable(true)]
	    	[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
			[Description("Enables/Disables the approximation.")]
			public bool Enabled
			{
				get
				{
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					if( Storage != null )
						return Storage.Enabled.Get();

					if( Get_Own_Handle() != 0 )
                        return Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Enabled" ) != 0;

					return false;
				}
				[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
				set
				{
					// With no handle and no storage there is nowhere to put the value, so storage
					// is created to hold it until a native object exists.
					if( Get_Own_Handle() == 0 && ( __VCL_TMP_Storage__ == null ) ) 
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					if( Storage != null )
						Storage.Enabled.Set( value );

					else
                        Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
				}
			}

	    	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	    	[Browsable(true)]
	    	[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
			[Description("Desired approximation accuracy.")]
			public Double Accuracy
			{
				get
				{
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					if( Storage != null )
						return Storage.Accuracy.Get();

					if( Get_Own_Handle() != 0 )
                        return Vcl.Native.Access.VCL_GetDoubleProperty(Get_VCL_Handle(), "Accuracy" );

					// The float literal widens to 0.0 as a double.
					return 0.0F;
				}
				set
				{
					// Same rule as Enabled: the value is buffered until a handle exists.
					if( Get_Own_Handle() == 0 && ( __VCL_TMP_Storage__ == null ) ) 
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					if( Storage != null )
						Storage.Accuracy.Set( value );

					else
                        Vcl.Native.Access.VCL_SetDoubleProperty(Get_VCL_Handle(), "Accuracy", value );
				}
			}
		}
	}

	namespace VisionLab
	{
		/// <summary>
		/// Designer-visible component that owns the native "TVLFindContours" object. Every
		/// constructor runs _VCL_InitializeDefaults and disposes the base if that throws.
		/// </summary>
		[TypeConverter( typeof( VCLCopmonentConverter ))]
		[Description( "Finds contours in binary image." )]
		[Designer(typeof(Ixvotix.Design.VisionLab.LocalComponentDesigner))]
		[ToolboxItem(true)]
		[ToolboxBitmap(typeof(Ixvotix.VisionLab.FindContours))]

		public class FindContours : Vcl.VclComponent
		{
			public FindContours(bool FormInitSection) : base( FormInitSection )
			{
				try
				{
					_VCL_InitializeDefaults(FormInitSection);
				}
				catch
				{
					base.Dispose( true );
					throw;
				}

			}

			public FindContours(System.ComponentModel.IComponent root) : base(root)
			{
				try
				{
					// A non-null root is treated as form initialization.
					_VCL_InitializeDefaults(root != null );
				}
				catch
				{
					base.Dispose( true );
					throw;
				}
			}

			public FindContours() : base()
			{
				try
				{
					_VCL_InitializeDefaults(false);
				}
				catch
				{
					base.Dispose( true );
					throw;
				}

			}

			private OpenWire.Proxy.SinkPin __m_VCL_InputPin = null;
			/// <summary>
			/// Local copy of the combined handlers. It is kept so they can be re-sent to the native
			/// dispatch later.
			/// </summary>
			private ContoursEvent __m_VCL_OnContours;

			[Description("Occurs when the contours are detected.")]
			public event ContoursEvent Contours
			{
				// The whole combined delegate, not just the added handler, is handed to the native
				// dispatch under "OnContours". The handle passed in may still be 0 if no native
				// object is open yet.
				add
				{
					ContoursEvent tmp = (ContoursEvent)System.Delegate.Combine( __m_VCL_OnContours, value );
					__m_VCL_OnContours = tmp;
					__m_VCL_OnContoursDispatch.AddReff( Get_Own_Handle(), "OnContours", tmp );


				}
				remove
				{
					// Mirrors add. The dispatch receives the remaining combined delegate, which is
					// null once the last handler is removed.
					ContoursEvent tmp = (ContoursEvent)System.Delegate.Remove( __m_VCL_OnContours, value );
					__m_VCL_OnContours = tmp;
					__m_VCL_OnContoursDispatch.RemoveReff( Get_Own_Handle(), "OnContours", tmp );


				}
			}
		/// <summary>
		/// Created in _VCL_InitializeDefaults. Every constructor runs that before a handler can be
		/// added, and add and remove use this field without a null check.
		/// </summary>
		private Ixvotix.VisionLab.Native.VLFindContours._ContoursEvent_ __m_VCL_OnContoursDispatch = null;


			/// <summary>
			/// Per-property buffers. IsAssigned marks the values that were explicitly set.
			/// </summary>
			class __T_VCL_TMP_STORAGE__
			{
				public Vcl.VclTmpStorage<Boolean> Enabled;
				public Vcl.VclTmpStorage<Ixvotix.VisionLab.ContourMode> Mode;
				public Vcl.VclTmpStorage<Ixvotix.VisionLab.ContourMethod> Method;
				public Vcl.VclTmpStorage<Ixvotix.SignalLab.SynchronizeType> SynchronizeType;
			};

			private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
			public override bool Get_Has_Storage()
			{
				return ( __VCL_TMP_Storage__ != null ); 
			}
			/// <summary>
			/// Same snapshot rule as in ContourAproximation, covering all four settings.
			/// </summary>
			public override void VCL_PopulateStorage([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool InvalidateHandle )
			{
				if( __VCL_TMP_Storage__ == null )
				{
					__T_VCL_TMP_STORAGE__ Temp = new __T_VCL_TMP_STORAGE__();
					if( Get_Own_Handle() != 0 )
					{
						Temp.Enabled.Set( Enabled );
						Temp.Mode.Set( Mode );
						Temp.Method.Set( Method );
						Temp.SynchronizeType.Set( SynchronizeType );
					}

					__VCL_TMP_Storage__ = Temp;
				}
				base.VCL_PopulateStorage(InvalidateHandle);
			}
			public override void VCL_PopulateFromStorage()
			{
				if( Get_Own_Handle() != 0 )
				{
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
                    if (Storage != null)
                    {
						// Cleared first so the setters below write to the native object instead of
						// back into storage.
						__VCL_TMP_Storage__ = null;
						if(Storage.Enabled.IsAssigned())
							Enabled = Storage.Enabled.Get();
						if(Storage.Mode.IsAssigned())
							Mode = Storage.Mode.Get();
						if(Storage.Method.IsAssigned())
							Method = Storage.Method.Get();
						if(Storage.SynchronizeType.IsAssigned())
							SynchronizeType = Storage.SynchronizeType.Get();
						if( Storage is IDisposable )
                            ((IDisposable)Storage).Dispose();
                    }
					// After the flush the handlers are sent again with the real handle. This
					// matters because handlers added while buffering were passed to the dispatch
					// with whatever handle existed then.
					__m_VCL_OnContoursDispatch.CheckReff( Get_Own_Handle(), "OnContours", __m_VCL_OnContours );

				}

				base.VCL_PopulateFromStorage();
			}

    		[Category("OpenWire")]
	    	[Browsable(true)]
	    	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
			[Description("The Video Input Pin of the motion detector.")]
			public OpenWire.Proxy.SinkPin InputPin
			{
				// The assigned pin is wrapped in a new SinkPin named "InputPin" bound to this
				// component, and that wrapper is what gets registered and returned.
				set
				{
					__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
					OpenWire.Proxy.Pin.OWPinRegister( (OpenWire.Proxy.Pin)InputPin );
				}
				get
				{
					return __m_VCL_InputPin;
				}
			}
			private ContourAproximation __m_VCL_Aproximation;
    		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    		[Browsable(true)]
    		[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
			[Description("Specifies the approximation of the polygonal curves.")]
			public ContourAproximation Aproximation
			{
				get{ return __m_VCL_Aproximation; }
				// The assigned object is not stored. A new instance bound to this component copies
				// its values, so later changes to the caller's instance do not reach this
				// component.
				set
				{
					__m_VCL_Aproximation = new ContourAproximation( this, "Aproximation" , value );
				}
			}

	    	/// <summary>
	    	/// Unlike the approximation's Enabled, this flag defaults to true when neither storage
	    	/// nor a handle exists.
	    	/// </summary>
	    	[DefaultValue(true)]
	    	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	    	[Browsable(true)]
	    	[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
			[Description("Enables or disables the find contour component.")]
			public bool Enabled
			{
				get
				{
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					if( Storage != null )
						return Storage.Enabled.Get();

					if( Get_Own_Handle() != 0 )
                        return Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Enabled" ) != 0;

					return true;
				}
				[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
				set
				{
					if( Get_Own_Handle() == 0 && ( __VCL_TMP_Storage__ == null ) ) 
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					if( Storage != null )
						Storage.Enabled.Set( value );

					else
                        Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
				}
			}

	    	/// <summary>
	    	/// The native integer is cast without checks, so a value outside the defined members
	    	/// passes through unchanged.
	    	/// </summary>
	    	[DefaultValue(ContourMode.External)]
	    	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	    	[Browsable(true)]
	    	[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
			[Description("Desired contour mode.")]
			public ContourMode Mode
			{
				get
				{
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					if( Storage != null )
						return Storage.Mode.Get();

					if( Get_Own_Handle() != 0 )
						return (ContourMode)Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Mode" );

					return ContourMode.External;
				}
				set
				{
					if( Get_Own_Handle() == 0 && ( __VCL_TMP_Storage__ == null ) ) 
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					if( Storage != null )
						Storage.Mode.Set( value );

					else
                        Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Mode", (int)value );
				}
			}

	    	[DefaultValue(ContourMethod.NONE)]
	    	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	    	[Browsable(true)]
	    	[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
			[Description("Contour approximation method.")]
			public ContourMethod Method
			{
				get
				{
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					if( Storage != null )
						return Storage.Method.Get();

					if( Get_Own_Handle() != 0 )
						return (ContourMethod)Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "Method" );

					return ContourMethod.NONE;
				}
				set
				{
					if( Get_Own_Handle() == 0 && ( __VCL_TMP_Storage__ == null ) ) 
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					if( Storage != null )
						Storage.Method.Set( value );

					else
                        Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "Method", (int)value );
				}
			}

	    	/// <summary>
	    	/// Default is the zero value of SynchronizeType, returned when neither storage nor a
	    	/// handle exists.
	    	/// </summary>
	    	[DefaultValue((Ixvotix.SignalLab.SynchronizeType)0)]
    		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    		[Browsable(true)]
    		[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
			[Description("Specifies the type of thread buffer synchronization.")]
			public Ixvotix.SignalLab.SynchronizeType SynchronizeType
			{
				get
				{
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					if( Storage != null )
						return Storage.SynchronizeType.Get();

					if( Get_Own_Handle() != 0 )
						return (Ixvotix.SignalLab.SynchronizeType)Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "SynchronizeType" );

					return (Ixvotix.SignalLab.SynchronizeType)0;
				}
				set
				{
					if( Get_Own_Handle() == 0 && ( __VCL_TMP_Storage__ == null ) ) 
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
					__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
					if( Storage != null )
						Storage.SynchronizeType.Set( value );

					else
                        Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "SynchronizeType", (int)value );
				}
			}
			
			/// <summary>
			/// Registers the input pin before the base registers its own pins.
			/// </summary>
			public override void _VCL_RegisterPins()
			{
				OpenWire.Proxy.Pin.OWPinRegister( (OpenWire.Proxy.Pin)InputPin );
				base._VCL_RegisterPins();
 			}

			/// <summary>
			/// Removes the input pin before the base unregisters its pins.
			/// </summary>
			public override void _VCL_UnRegisterPins()
			{
				OpenWire.Proxy.Pin.OWPinDeleted( (OpenWire.Proxy.Pin)InputPin );
				base._VCL_UnRegisterPins();
 			}

			/// <summary>
			/// Order matters. The native library is loaded first, and the native object is opened
			/// only when no update is in progress (m_InUpdate is 0). Then the dispatch is created,
			/// which the event accessors need, along with the pin and the approximation. The
			/// approximation's constructor checks whether this component has storage.
			/// </summary>
			protected void _VCL_InitializeDefaults([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool FormInitSection)
			{
				Ixvotix.VisionLab.Native.TVLFindContours._LoagVCLLibrary_();
				
				if( m_InUpdate == 0 )
					OpenVcl( "TVLFindContours", FormInitSection );

				this.__m_VCL_OnContoursDispatch = new Ixvotix.VisionLab.Native.VLFindContours._ContoursEvent_( this );
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
				OpenWire.Proxy.Pin.OWPinRegister( (OpenWire.Proxy.Pin)InputPin );
				__m_VCL_Aproximation = new ContourAproximation( this, "Aproximation" );
				base._VCL_InitializeDefaults( FormInitSection );
			}

			/// <summary>
			/// Cleanup order: dispose the storage, unregister the pin, clear the native handler
			/// registration for "OnContours", then dispose the pin and the approximation. The base
			/// dispose runs in finally even if one of these steps throws.
			/// </summary>
			protected override void Dispose( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Disposing )
			{	
				try
				{
					if( Disposing )
					{
						__T_VCL_TMP_STORAGE__ Storage = __VCL_TMP_Storage__;
						if( Storage != null )
							if( Storage is IDisposable )
								((IDisposable)Storage).Dispose();
						OpenWire.Proxy.Pin.OWPinDeleted( (OpenWire.Proxy.Pin)InputPin );
                        this.__m_VCL_OnContoursDispatch.ClearReff( Get_Own_Handle(), "OnContours" );
						if( __m_VCL_InputPin is IDisposable )
                            ((System.IDisposable)__m_VCL_InputPin).Dispose();
						IDisposable dtmp = __m_VCL_Aproximation as IDisposable;
						if( dtmp != null )
							dtmp.Dispose();
					}
				}
				finally
				{
					base.Dispose( Disposing );

				}
			}
		}
	}
}
