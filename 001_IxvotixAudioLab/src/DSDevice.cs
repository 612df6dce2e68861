/*
 * Wraps a native device property whose DeviceName is held in the native object, read and written
 * by name through Vcl.Native.Access, or held in private storage while no handle exists.
 * VCL_PopulateStorage snapshots the name into storage, and VCL_PopulateFromStorage writes it back
 * and drops the storage. The opened and driver names, the default and none checks, the device-list
 * calls and the selection dialog go straight to TDSDevice with the own handle. Constructors taking
 * another DSDevice copy its DeviceName and InternalData. Constructors whose container reports
 * storage start with storage of their own.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Ixvotix.AudioLab.Native;

namespace Ixvotix.AudioLab
{
	/// <summary>	<para>	Base class for the DirectShow video and audio device classes.	</para>	</summary>
	[Description("Base class for the DirectShow video and audio device classes.")]

	public class DSDevice : Vcl.VclProperty
	{
		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}

		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			// Built only when absent, so an existing snapshot is never overwritten.
			if( __VCL_TMP_Storage__ == null )
			{
				var VCL_Storage = new __T_VCL_TMP_STORAGE__();

				// Without a handle the new storage leaves DeviceName unassigned.
				if( Get_Own_Handle() != 0 )
				{
					VCL_Storage.DeviceName.Set( DeviceName );

				}

				__VCL_TMP_Storage__ = VCL_Storage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( Get_Own_Handle() != 0 )
			{
				__T_VCL_TMP_STORAGE__ VCL_Storage = __VCL_TMP_Storage__;
				if( VCL_Storage != null )
				{
					// Cleared first so the DeviceName setter below takes the native path instead
					// of writing back into this storage.
					__VCL_TMP_Storage__ = null;

					if( VCL_Storage.DeviceName.IsAssigned() )
					{
						DeviceName = VCL_Storage.DeviceName.Get();
					}

					System.IDisposable VCL_Disposable = VCL_Storage as System.IDisposable;
					if( VCL_Disposable != null )
						VCL_Disposable.Dispose();
				}
			}

			base.VCL_PopulateFromStorage();
		}

		/// <summary>	<para>	User friendly name of the device.	</para>	</summary>
		[Description("User friendly name of the device.")]
		[Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( UITypeEditor ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable(true)]
		[DefaultValue("")]
		public string DeviceName
		{
			get
			{
				__T_VCL_TMP_STORAGE__ VCL_Storage = __VCL_TMP_Storage__;
				// Whenever storage exists, its value is returned without an IsAssigned check. The
				// native value is not consulted until the storage is drained.
				if( VCL_Storage != null )
				{
					return VCL_Storage.DeviceName.Get();
				}

				if( Get_Own_Handle() != 0 )
				{
					// Native access uses Get_VCL_Handle, while the presence test above uses
					// Get_Own_Handle.
					return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "DeviceName" );
				}

				// Empty string when there is neither storage nor a handle, matching the
				// DefaultValue attribute.
				return "";
			}

			set
			{
				// Example: a DSDevice built by the parameterless constructor already has storage,
				// so a name set on it is recorded there until VCL_PopulateFromStorage runs.
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}

				__T_VCL_TMP_STORAGE__ VCL_Storage = __VCL_TMP_Storage__;
				if( VCL_Storage != null )
				{
					VCL_Storage.DeviceName.Set( value );
				}

				else
				{
					// Reached only with a handle and no pending storage.
					Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "DeviceName", value );
				}

			}

		}
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<string> DeviceName;

		}

		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		/// <summary>	<para>	Name of the driver currently used for capturing or output.	</para>	</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Description("Name of the driver currently used for capturing or output.")]
		public string OpenedDriverName
		{
			// Reads from the native object with no storage fallback, so a DeviceName pending in
			// storage is not reflected here.
			get { return Ixvotix.AudioLab.Native.TDSDevice.GetVC_OpenedDriverName( Get_Own_Handle() );	}
		}

		/// <summary>	<para>	Name of the device currently used for capturing or output.	</para>	</summary>
		[Browsable(false)]
		[Description("Name of the device currently used for capturing or output.")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string OpenedDeviceName
		{
			get { return Ixvotix.AudioLab.Native.TDSDevice.GetVC_OpenedDeviceName( Get_Own_Handle() );	}
		}

		/// <summary>	<para>	Driver name of the device.	</para>	</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		[Description("Driver name of the device.")]
		public string DriverName
		{
			get { return Ixvotix.AudioLab.Native.TDSDevice.GetVC_DriverName( Get_Own_Handle() );	}
		}
		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable(false)]
		public override Vcl.VclBinaryData InternalData
		{
			get { return  fBinaryData; } 
			set
			{
				fBinaryData = value;
				// The assigned data object is given this property as its owner. Null is stored
				// without an owner call.
				if( value != null ) value.SetOwner( this );
			}
		}

		public bool IsSelectedDefault()
		{
			return Ixvotix.AudioLab.Native.TDSDevice.IsSelectedDefault( Get_Own_Handle() );
		}

		public bool IsSelectedNone()
		{
			return Ixvotix.AudioLab.Native.TDSDevice.IsSelectedNone( Get_Own_Handle() );
		}

		/// <summary>
		/// Both overloads forward to the native call with the own handle and are virtual, so
		/// subclasses can override them.
		/// </summary>
		public virtual bool GetDeviceList( int ADevicesList, DSDriverInfo ADriverInfo )
		{
			return Ixvotix.AudioLab.Native.TDSDevice.GetDeviceList( Get_Own_Handle(), ADevicesList, ADriverInfo );
		}

		public virtual bool GetDeviceList( int ADevicesList )
		{
			return Ixvotix.AudioLab.Native.TDSDevice.GetDeviceList( Get_Own_Handle(), ADevicesList );
		}

		public bool ShowDeviceSelctDialog()
		{
			return Ixvotix.AudioLab.Native.TDSDevice.ShowDeviceSelctDialog( Get_Own_Handle() );
		}

		/// <summary>
		/// Wraps an existing handle and creates no storage up front.
		/// </summary>
		public DSDevice( int handle ) : base ( handle )
		{
		}

		public DSDevice( Vcl.IVclContainer container, int handle, DSDevice other ) :
						base( container, handle, ( Vcl.VclProperty ) other )
		{

			try
			{
				// When the container reports storage, this object gets storage too, so the
				// DeviceName copied below lands in storage rather than the native object.
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( (Object) other == null )
					return;

				// From the other object's storage, only an assigned name is copied. An unassigned
				// one leaves this name untouched.
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.DeviceName.IsAssigned() )
						DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();

				}

				else
					if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
						DeviceName = other.DeviceName;

				// The same data object is assigned through the InternalData setter, which makes
				// this instance its owner.
				InternalData = other.InternalData;
			}

			catch
			{
				// A failure releases only the base part, because base.Dispose(true) bypasses this
				// class's override.
				base.Dispose( true );
				throw;
			}

		}

		public DSDevice( Vcl.IVclContainer container, int handle ) :
						base( container, handle )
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
		/// Same copying steps as the handle-based copy constructor, addressed by property name
		/// instead of handle.
		/// </summary>
		public DSDevice( Vcl.IVclContainer container, string property_name, DSDevice other ) :
						base( container, property_name, ( Vcl.VclProperty ) other )
		{

			try
			{
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( (Object) other == null )
					return;

				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.DeviceName.IsAssigned() )
						DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();

				}

				else
					if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
						DeviceName = other.DeviceName;

				InternalData = other.InternalData;
			}

			catch
			{
				base.Dispose( true );
				throw;
			}

		}

		public DSDevice( Vcl.IVclContainer container, string property_name ) :
						base( container, property_name )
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
		/// The property name defaults to "Property".
		/// </summary>
		public DSDevice( Vcl.IVclContainer container ) : this( container, "Property" )
		{
		}

		public DSDevice()
		{

			try
			{
				// Always starts with storage, so values set before a native object is attached
				// stay in managed storage.
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			}

			catch
			{
				base.Dispose( true );
				throw;
			}

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					System.IDisposable VCL_Disposable = __VCL_TMP_Storage__ as System.IDisposable;
					if( VCL_Disposable != null )
					{
						VCL_Disposable.Dispose();
					}
				}

				finally
				{
					// Runs even if disposing the storage throws.
					base.Dispose( true );
				}
			}

			else
				base.Dispose( false );
		}

	}
}
