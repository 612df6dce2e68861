/*
 * Wraps the native device-settings object of an audio output as a VCL property that holds a device
 * name and a list of alternative devices. DeviceName follows the same pattern as the owning
 * component's settings: it is held in temporary storage while there is no native handle and passed
 * as a native string property otherwise, and VCL_PopulateStorage and VCL_PopulateFromStorage move
 * it between the two. The constructors differ in how the object is bound (by handle, by container
 * and handle, or by container and property name), and the copy variants take AlternativeDevices
 * and DeviceName from another instance. Three methods call native device functions with this
 * object's handle.
 */
using System;
using System.ComponentModel;
using Vcl;
using Vcl.Types;
using OpenWire;
using OpenWire.Proxy;
using Ixvotix;
using System.Drawing.Design;

namespace Ixvotix.AudioLab
{
	[ System.ComponentModel.Description( "Audio output device settings class." ) ]
	public class AudioOutDevice : Vcl.VclProperty
	{

  /// <summary>
  /// Only DeviceName is kept here; the alternative device list is not part of this storage.
  /// </summary>
  private class __T_VCL_TMP_STORAGE__
  {
  	public VclTmpStorage<String> DeviceName;
  }
	
  private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
	public override Boolean Get_Has_Storage()
	{
		return ( __VCL_TMP_Storage__ != null );
	}

	/// <summary>
	/// Creates storage only once and copies the live DeviceName into it only when a handle exists.
	/// </summary>
	public override void VCL_PopulateStorage( Boolean InvalidateHandle )
	{
		if ( __VCL_TMP_Storage__ == null )
		{
      var tmpStorage__ = new __T_VCL_TMP_STORAGE__();
      if( Get_Own_Handle() != 0 )
          tmpStorage__.DeviceName.Set( DeviceName );

      __VCL_TMP_Storage__ = tmpStorage__;
		}
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		if( Get_Own_Handle() != 0 )
		{
		__T_VCL_TMP_STORAGE__ tmpStorage__ = __VCL_TMP_Storage__;
		if( tmpStorage__ != null )
		{
      // Storage is cleared first so the DeviceName setter writes to the native object rather than
      // back into storage.
      __VCL_TMP_Storage__ = null;
      if( tmpStorage__.DeviceName.IsAssigned() )
        DeviceName = tmpStorage__.DeviceName.Get();

      if ( tmpStorage__ is IDisposable )
          ((IDisposable)tmpStorage__).Dispose();
		}
		}
		base.VCL_PopulateFromStorage();
	}

		AudioOutDeviceItems __m_VCL_AlternativeDevices = null;

////////////////////////////////////////////////////////////////////////////////
// Parameter Properties



		#region // Parameter Properties


		[ System.ComponentModel.Description("Specifies a list of alternative devices.") ]
    [ Browsable( true )]
    [ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Content ) ]
		public AudioOutDeviceItems AlternativeDevices
		{
			get { return __m_VCL_AlternativeDevices; }
			// The passed collection is not kept; a new one bound to this object under the name
			// AlternativeDevices is built from it.
			set { __m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices" , value ); }
		}
		#endregion // Parameter Properties

////////////////////////////////////////////////////////////////////////////////
// Properties
		#region // Properties


		[ System.ComponentModel.Description("User Friendly device name.") ]
    [ Browsable( true )]
    [ System.ComponentModel.DefaultValue("") ]
    [ System.ComponentModel.Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
    [ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ) ]
		public string DeviceName 
		{ 
			get 
			{ 
        // Any existing storage is used even when DeviceName was never assigned in it; otherwise
        // the native string property is read, and with neither storage nor handle the result is
        // the empty string, which matches DefaultValue.
        var tmpStorage = __VCL_TMP_Storage__;
        if( tmpStorage != null )
             return tmpStorage.DeviceName.Get(); 

        if( Get_Own_Handle() != 0 ) return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "DeviceName" ); 

    			return "";
			} 
			set 
			{ 
        // Without a handle, the first write creates storage; with a handle, writes go to storage
        // while it exists and otherwise to the native property.
        if( ( Get_Own_Handle() == 0 ) && (__VCL_TMP_Storage__ == null)  )
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

        var tmpStorage = __VCL_TMP_Storage__;
        if( tmpStorage != null )
            tmpStorage.DeviceName.Set( value );

        else
				  Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "DeviceName", value ); 
			}
		}

		#endregion

////////////////////////////////////////////////////////////////////////////////

		public void GetDeviceList( int Values )
		{
      // Passes this object's own handle and Values to the native GetDeviceList; GetDeviceID and
      // ShowDeviceSelctDialog likewise pass the handle and return the native result.
      Ixvotix.AudioLab.Native.TALAudioOutDevice.GetDeviceList( Get_Own_Handle(), Values );
		}
		public uint GetDeviceID()
		{
      return Ixvotix.AudioLab.Native.TALAudioOutDevice.GetDeviceID( Get_Own_Handle() );
		}
		public  Boolean ShowDeviceSelctDialog()
		{
      return Ixvotix.AudioLab.Native.TALAudioOutDevice.ShowDeviceSelctDialog( Get_Own_Handle() );
		}

////////////////////////////////////////////////////////////////////////////////

		public AudioOutDevice( int handle ) : base( handle )
		{
			bool OK = false;
			try
			{
				__m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices" );
				OK = true;
			}
			finally
			{
				if( ! OK )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Starts with its own storage when the container has storage, so the DeviceName assignment
		/// below lands there. With a null other, nothing is copied and AlternativeDevices stays
		/// null. Otherwise AlternativeDevices is copied, and DeviceName comes from other's storage
		/// if it holds an assigned name. If other's storage lacks a name, or other has neither
		/// storage nor handle, nothing is copied; in every other case the name is read from other's
		/// live native property.
		/// </summary>
		public AudioOutDevice( Vcl.IVclContainer container, int handle, AudioOutDevice other ) : base( container, handle, other )
		{
			bool OK = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					OK = true;
					return;
				}

				__m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices" , other.AlternativeDevices );
				if( other.__VCL_TMP_Storage__ != null )
				{
          if( !other.__VCL_TMP_Storage__.DeviceName.IsAssigned() )
					{
					OK = true;
					return;
					}

					DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();
          OK = true;
          return;
				}

        if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
        {
          OK = true;
          return;
        }

				DeviceName = other.DeviceName;

				OK = true;
			}
			finally
			{
				if( ! OK )
					base.Dispose( true );
			}
		}

		public AudioOutDevice( Vcl.IVclContainer container, int handle ) : base( container, handle )
		{
			bool OK = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices" );
				OK = true;
			}
			finally
			{
				if( ! OK )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// Same copy rules as the handle-based copy constructor, but the object is bound by
		/// property name; AudioOut's Device setter uses this form.
		/// </summary>
		public AudioOutDevice( Vcl.IVclContainer container, string property_name, AudioOutDevice other ) : base( container, property_name, other )
		{
			bool OK = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( other == null )
				{
					OK = true;
					return;
				}

				__m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices" , other.AlternativeDevices );
				if( other.__VCL_TMP_Storage__ != null )
				{
          if( !other.__VCL_TMP_Storage__.DeviceName.IsAssigned() )
					{
					OK = true;
					return;
					}

					DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();
          OK = true;
          return;
				}

        if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
        {
          OK = true;
          return;
        }

				DeviceName = other.DeviceName;

				OK = true;
			}
			finally
			{
				if( ! OK )
					base.Dispose( true );
			}
		}

		public AudioOutDevice( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
		{
			bool OK = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices" );
				OK = true;
			}
			finally
			{
				if( ! OK )
					base.Dispose( true );
			}
		}

		public AudioOutDevice( Vcl.IVclContainer container ) : base( container )
		{
			bool OK = false;
			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices" );
				OK = true;
			}
			finally
			{
				if( ! OK )
					base.Dispose( true );
			}
		}

		/// <summary>
		/// The parameterless form always starts with storage, so DeviceName writes stay local until
		/// VCL_PopulateFromStorage runs with a handle.
		/// </summary>
		public AudioOutDevice()
		{
			bool OK = false;
			try
			{
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				__m_VCL_AlternativeDevices = new AudioOutDeviceItems( this, "AlternativeDevices" );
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
			// Disposes the storage and the alternative device list, which is null after a copy
			// from a null instance, and then calls base.Dispose(true), which runs even if either
			// step throws.
			if( disposing )
			{
				try
				{
                if( __VCL_TMP_Storage__ is IDisposable )
                    ((IDisposable)__VCL_TMP_Storage__).Dispose();


					if( __m_VCL_AlternativeDevices != null )
						__m_VCL_AlternativeDevices.Dispose();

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
