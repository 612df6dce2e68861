/*
 * Exposes a native audio-output component as a .NET designer component with two OpenWire pins, a
 * nested device-settings object and four settings. Each setting lives in one of two places: a
 * temporary storage object, used while there is no native handle, or the native object, reached
 * through integer property calls. VCL_PopulateStorage copies the current values into storage, and
 * VCL_PopulateFromStorage writes them back onto the native object once a handle exists. Each
 * constructor loads the native library, opens the native object and creates the pins and device,
 * and disposes the base if any of these steps throws.
 */
using System;
using System.ComponentModel;
using Vcl;
using Vcl.Types;
using OpenWire;
using OpenWire.Proxy;
using Ixvotix;
using System.Drawing.Design;
using System.Drawing;

namespace Ixvotix.AudioLab
{
	/// <summary>
	/// Designer collection editor for the alternative device list that binds the item collection
	/// type to its item type; it adds nothing to the base editor.
	/// </summary>
	internal class AudioOutDeviceItemsCollectionEditor : Vcl.VCLCustomCollectionEditor<AudioOutDeviceItems, AudioOutDeviceItem>
	{
		public AudioOutDeviceItemsCollectionEditor(System.Type type)
			: base(type)
		{
		}

	}

	[ System.ComponentModel.Designer( typeof( Ixvotix.Design.AudioLabBasic.LocalComponentDesigner ) ) ]
	[ TypeConverter( typeof( Vcl.VCLCopmonentConverter ) ) ]
	[ ToolboxItem( true ) ]
	[ System.ComponentModel.Description( "Sends audio data to an audio output device." ) ]
	[ System.Drawing.ToolboxBitmap( typeof(AudioOut) ) ]
	public class AudioOut : Vcl.VclComponent
	{
		/// <summary>
		/// Registers both pins with OpenWire before the base class registers its own;
		/// _VCL_UnRegisterPins removes the same two pins in the same order before calling its base.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
      Pin.OWPinRegister( InputPin );
      Pin.OWPinRegister( EnablePin );


			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
      Pin.OWPinDeleted( InputPin );
      Pin.OWPinDeleted( EnablePin );


			base._VCL_UnRegisterPins();
		}

  /// <summary>
  /// Holds values written while there is no native handle; each VclTmpStorage entry records whether
  /// it was assigned, so unassigned entries are skipped when the values are written back.
  /// </summary>
  private class __T_VCL_TMP_STORAGE__
  {
  	public VclTmpStorage<bool> Enabled;
  	public VclTmpStorage<int> PumpPriority;
  	public VclTmpStorage<bool> PreFillEnabled;
  	public VclTmpStorage<bool> EnableMasterPumping;
  }
	
  private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
	/// <summary>
	/// True from VCL_PopulateStorage or a write made without a handle until
	/// VCL_PopulateFromStorage; AudioOutDevice constructors check this on their container to decide
	/// whether to start with their own storage.
	/// </summary>
	public override Boolean Get_Has_Storage()
	{
		return ( __VCL_TMP_Storage__ != null );
	}

	/// <summary>
	/// Creates storage only once. If a handle exists, the live native values are copied in first so
	/// they are kept until VCL_PopulateFromStorage; without a handle the storage starts empty. A
	/// repeated call keeps the existing storage unchanged.
	/// </summary>
	public override void VCL_PopulateStorage( Boolean InvalidateHandle )
	{
		if ( __VCL_TMP_Storage__ == null )
		{
      var tmpStorage__ = new __T_VCL_TMP_STORAGE__();
      if( Get_Own_Handle() != 0 )
      {
          tmpStorage__.Enabled.Set( Enabled );
          tmpStorage__.PumpPriority.Set( PumpPriority );
          tmpStorage__.PreFillEnabled.Set( PreFillEnabled );
          tmpStorage__.EnableMasterPumping.Set( EnableMasterPumping );
      }

      __VCL_TMP_Storage__ = tmpStorage__;
		}
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		// Values are written back only once a native handle exists; otherwise the storage is kept
		// for a later call.
		if( Get_Own_Handle() != 0 )
		{
		__T_VCL_TMP_STORAGE__ tmpStorage__ = __VCL_TMP_Storage__;
		if( tmpStorage__ != null )
		{
      // Storage is cleared before the assignments, so each setter below finds no storage and
      // writes straight to the native object instead of back into the same storage.
      __VCL_TMP_Storage__ = null;
      if( tmpStorage__.Enabled.IsAssigned() )
        Enabled = tmpStorage__.Enabled.Get();

      if( tmpStorage__.PumpPriority.IsAssigned() )
        PumpPriority = tmpStorage__.PumpPriority.Get();

      if( tmpStorage__.PreFillEnabled.IsAssigned() )
        PreFillEnabled = tmpStorage__.PreFillEnabled.Get();

      if( tmpStorage__.EnableMasterPumping.IsAssigned() )
        EnableMasterPumping = tmpStorage__.EnableMasterPumping.Get();

      if ( tmpStorage__ is IDisposable )
          ((IDisposable)tmpStorage__).Dispose();
		}
		}
		base.VCL_PopulateFromStorage();
	}

		SinkPin __m_VCL_InputPin;
		StatePin __m_VCL_EnablePin;

		/// <summary>
		/// Created in _VCL_InitializeDefaults and null before that, which is why Dispose checks it.
		/// </summary>
		AudioOutDevice __m_VCL_Device = null;

////////////////////////////////////////////////////////////////////////////////
// Properties
		#region // Properties


		[ System.ComponentModel.Browsable( true )]
		[ System.ComponentModel.Description( "The input pin of the component." ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category("OpenWire")]
		public SinkPin InputPin
		{
			get { return __m_VCL_InputPin; }
			set
			{
				// The passed pin is not kept; a new pin is built around it for this component and
				// then registered with OpenWire.
				__m_VCL_InputPin = new SinkPin( this, "InputPin" , value );
				Pin.OWPinRegister( InputPin );
			}
		}

		[ System.ComponentModel.Category("OpenWire")]
		[ System.ComponentModel.Browsable( true )]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[ System.ComponentModel.Description("The enable pin of the component.") ]
		public StatePin EnablePin
		{
			get { return __m_VCL_EnablePin; }
			set
			{
				__m_VCL_EnablePin = new StatePin( this, "EnablePin" , value );
				Pin.OWPinRegister( EnablePin );
			}
		}


		[ System.ComponentModel.Description("Specifies the audio output device(s) to be used.") ]
		[ System.ComponentModel.Browsable( true )]
		[ System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public AudioOutDevice Device 
		{ 
			get { return __m_VCL_Device; } 
			// The assigned device is not kept; a new AudioOutDevice bound to this component under
			// the name Device copies its alternative devices and DeviceName through the copy
			// constructor in AudioOutDevice.
			set { __m_VCL_Device = new AudioOutDevice( this, "Device" , value ); }
		}

		[ System.ComponentModel.Description("Enables/Disables the audio out.") ]
    [ System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
    [ System.ComponentModel.DefaultValue( true ) ]
		[ System.ComponentModel.Browsable( true )]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public bool Enabled 
		{ 
			get 
			{ 
        // Read order: a value assigned in storage, then the native integer property with nonzero
        // meaning true, and with neither storage nor handle the default true, which matches
        // DefaultValue.
        var tmpStorage = __VCL_TMP_Storage__;
        if( tmpStorage != null && tmpStorage.Enabled.IsAssigned() )
             return tmpStorage.Enabled.Get(); 

        if( Get_Own_Handle() != 0 ) return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0; 

    			return true;
			} 
			set 
			{ 
        // Without a handle, the first write creates storage so the value is kept until
        // VCL_PopulateFromStorage. With a handle, writes still go to storage while it exists; only
        // with a handle and no storage do they reach the native object as 1 or 0.
        if( ( Get_Own_Handle() == 0 ) && (__VCL_TMP_Storage__ == null)  )
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

        var tmpStorage = __VCL_TMP_Storage__;
        if( tmpStorage != null )
            tmpStorage.Enabled.Set( value );

        else
				  Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 ); 
			}
		}

		[ System.ComponentModel.Description("Specifies the priority of the component as a pump.") ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[ System.ComponentModel.Browsable( true )]
		[ System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public int PumpPriority 
		{ 
			get 
			{ 
        var tmpStorage = __VCL_TMP_Storage__;
        // Unlike the bool properties, this reads any existing storage even if PumpPriority was
        // never assigned there, so the result is whatever that entry's Get returns.
        if( tmpStorage != null )
             return tmpStorage.PumpPriority.Get(); 

        if( Get_Own_Handle() != 0 ) return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "PumpPriority" ); 

    			// Default returned only when there is neither storage nor a handle.
    			return 0;
			} 
			set 
			{ 
        if( ( Get_Own_Handle() == 0 ) && (__VCL_TMP_Storage__ == null)  )
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

        var tmpStorage = __VCL_TMP_Storage__;
        if( tmpStorage != null )
            tmpStorage.PumpPriority.Set( value );

        else
				  Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "PumpPriority", value ); 
			}
		}

		[ System.ComponentModel.Description("Enables certain number of buffers to be filled before the audio starts playing.") ]
    [ System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
    [ System.ComponentModel.DefaultValue( true ) ]
		[ System.ComponentModel.Browsable( true )]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public bool PreFillEnabled 
		{ 
			get 
			{ 
        var tmpStorage = __VCL_TMP_Storage__;
        // Same read order as Enabled: an assigned storage value, then the native integer compared
        // with zero, then true.
        if( tmpStorage != null && tmpStorage.PreFillEnabled.IsAssigned() )
             return tmpStorage.PreFillEnabled.Get(); 

        if( Get_Own_Handle() != 0 ) return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "PreFillEnabled" ) != 0; 

    			return true;
			} 
			set 
			{ 
        // Same write routing as Enabled; EnableMasterPumping below follows the same read and write
        // pattern.
        if( ( Get_Own_Handle() == 0 ) && (__VCL_TMP_Storage__ == null)  )
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

        var tmpStorage = __VCL_TMP_Storage__;
        if( tmpStorage != null )
            tmpStorage.PreFillEnabled.Set( value );

        else
				  Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "PreFillEnabled", value ? 1 : 0 ); 
			}
		}

		[ System.ComponentModel.Description("Enables master-pumping by the component.") ]
    [ System.ComponentModel.DefaultValue( true ) ]
		[ System.ComponentModel.Browsable( true )]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[ System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public bool EnableMasterPumping 
		{ 
			get 
			{ 
        var tmpStorage = __VCL_TMP_Storage__;
        if( tmpStorage != null && tmpStorage.EnableMasterPumping.IsAssigned() )
             return tmpStorage.EnableMasterPumping.Get(); 

        if( Get_Own_Handle() != 0 ) return Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "EnableMasterPumping" ) != 0; 

    			return true;
			} 
			set 
			{ 
        if( ( Get_Own_Handle() == 0 ) && (__VCL_TMP_Storage__ == null)  )
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

        var tmpStorage = __VCL_TMP_Storage__;
        if( tmpStorage != null )
            tmpStorage.EnableMasterPumping.Set( value );

        else
				  Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "EnableMasterPumping", value ? 1 : 0 ); 
			}
		}

		#endregion

////////////////////////////////////////////////////////////////////////////////

		protected void _VCL_InitializeDefaults( Boolean FormInitSection )
		{
        // The native library is loaded before OpenVcl creates the TALAudioOut object; OpenVcl is
        // skipped while m_InUpdate is nonzero.
        Ixvotix.AudioLab.Native.TALAudioOut._LoagVCLLibrary_();
			if( m_InUpdate == 0 )
				base.OpenVcl( "TALAudioOut", FormInitSection );

      // The device and pins are created after the native object is opened, and each pin is
      // registered as soon as it is built.
      __m_VCL_Device = new AudioOutDevice( this, "Device" );
      __m_VCL_InputPin = new SinkPin( this, "InputPin" );
       Pin.OWPinRegister( InputPin );
      __m_VCL_EnablePin = new StatePin( this, "EnablePin" );
       Pin.OWPinRegister( EnablePin );

			base._VCL_InitializeDefaults( FormInitSection );
		}

		public AudioOut( Boolean FormInitSection ) : base( FormInitSection )
		{
			// If initialization throws, OK stays false and the finally block disposes the base
			// before the exception propagates; the other two constructors use the same guard.
			bool OK = false;
			try
			{
				_VCL_InitializeDefaults( FormInitSection );
				OK = true;
			}
			finally
			{
				if( ! OK )
					base.Dispose( true );
			}
		}

		public AudioOut( System.ComponentModel.IComponent root ) : base( root )
		{
			bool OK = false;
			try
			{
				// A non-null root is treated as a form initialization section.
				_VCL_InitializeDefaults( root == null ? false : true );
				OK = true;
			}
			finally
			{
				if( ! OK )
					base.Dispose( true );
			}
		}

		public AudioOut()
		{
			bool OK = false;
			try
			{
				// With no root, initialization is never treated as a form section.
				_VCL_InitializeDefaults( false );
				OK = true;
			}
			finally
			{
				if( ! OK )
					base.Dispose( true );
			}
		}

////////////////////////////////////////////////////////////////////////////////

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
                // Managed disposal order: the pending storage first, then OpenWire unregistration
                // of both pins, then the device and pin objects. base.Dispose(true) runs in the
                // finally block even if one of these throws, and the return skips
                // base.Dispose(false) below.
                if( __VCL_TMP_Storage__ is IDisposable )
                    ((IDisposable)__VCL_TMP_Storage__).Dispose();


					Pin.OWPinDeleted( InputPin );
				Pin.OWPinDeleted( EnablePin );

				if( __m_VCL_Device != null )
					__m_VCL_Device.Dispose();

				if( __m_VCL_InputPin is IDisposable )
					((IDisposable)__m_VCL_InputPin).Dispose();

				if( __m_VCL_EnablePin is IDisposable )
					((IDisposable)__m_VCL_EnablePin).Dispose();

				}
				finally
				{
					base.Dispose( disposing );
				}
				return;
			}
			base.Dispose( false );
		}

	}
}
