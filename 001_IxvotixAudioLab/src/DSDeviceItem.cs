/*
 * Collection-item counterparts of the device property. DSDeviceItem keeps DeviceName in the native
 * item or, without a handle, in private storage, and moves it between the two through
 * VCL_PopulateStorage and VCL_PopulateFromStorage. DriverName is read from the native item through
 * TDSDeviceItem with no storage fallback. Copy constructors carry over DeviceName and InternalData
 * from another item, and the parameterless constructor starts with storage.
 * DSAudioCaptureDeviceItem adds no state and forwards each constructor to DSDeviceItem.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Ixvotix.AudioLab.Native;

namespace Ixvotix.AudioLab
{
	/// <summary>	<para>	Base class for DirectShow video and audio device collection items.	</para>	</summary>
	[Description("Base class for DirectShow video and audio device collection items.")]

	public class DSDeviceItem : Vcl.VclCollectionItem
	{
		/// <summary>
		/// Only calls the base update.
		/// </summary>
		public override void VCLUpdate()
		{

			base.VCLUpdate();
		}

		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}

		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				// Built only when no storage exists. With no handle, the name stays unassigned in
				// it.
				var VCL_Storage = new __T_VCL_TMP_STORAGE__();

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
			// With no handle the pending storage is kept for a later call.
			if( Get_Own_Handle() != 0 )
			{
				__T_VCL_TMP_STORAGE__ VCL_Storage = __VCL_TMP_Storage__;
				if( VCL_Storage != null )
				{
					// Storage is dropped before the assignment so the setter below takes the
					// native path.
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

		/// <summary>	<para>	Specifies the name of the device to be used for capturing.	</para>	</summary>
		[Browsable(true)]
		[Description("Specifies the name of the device to be used for capturing.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor( typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof( UITypeEditor ) )]
		[DefaultValue("")]
		public string DeviceName
		{
			get
			{
				__T_VCL_TMP_STORAGE__ VCL_Storage = __VCL_TMP_Storage__;
				// Any existing storage wins, even if its name was never assigned. The native name
				// is read only after storage is drained.
				if( VCL_Storage != null )
				{
					return VCL_Storage.DeviceName.Get();
				}

				if( Get_Own_Handle() != 0 )
				{
					// Reads through Get_VCL_Handle once Get_Own_Handle shows a handle exists.
					return Vcl.Native.Access.VCL_GetStringProperty( Get_VCL_Handle(), "DeviceName" );
				}

				// Empty string when neither storage nor a handle is present, matching
				// DefaultValue.
				return "";
			}

			set
			{
				// Example: an item from the parameterless constructor has storage, so assigning a
				// name records it there. An item with a handle and no storage writes straight to
				// the native item.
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
					Vcl.Native.Access.VCL_SetStringProperty( Get_VCL_Handle(), "DeviceName", value );
				}

			}

		}
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<string> DeviceName;

		}

		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		/// <summary>	<para>	Specifies the name of the driver to be used for capturing.	</para>	</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Description("Specifies the name of the driver to be used for capturing.")]
		public string DriverName
		{
			// Reads from the native item by its own handle. A name pending in storage has no
			// effect here.
			get { return Ixvotix.AudioLab.Native.TDSDeviceItem.GetVC_DriverName( Get_Own_Handle() );	}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public override Vcl.VclBinaryData InternalData
		{
			get { return  fBinaryData; } 
			set
			{
				fBinaryData = value;
				// Makes this item the owner of the assigned data object, unless it is null.
				if( value != null ) value.SetOwner( this );
			}
		}

		/// <summary>
		/// No storage is created for a wrapped handle.
		/// </summary>
		public DSDeviceItem( int handle ) : base ( handle )
		{
		}

		public DSDeviceItem( Vcl.IVclContainer container, int handle, DSDeviceItem other ) :
						base( container, handle, ( Vcl.VclCollectionItem ) other )
		{

			try
			{
				// Storage follows the container: if the container stores, the name copied below
				// goes into storage.
				if( container.Get_Has_Storage() )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( (Object) other == null )
					return;

				// From the other item's storage only an assigned name is copied. Otherwise the
				// name is read through the other item's getter when it reports storage or has a
				// native handle.
				if( other.__VCL_TMP_Storage__ != null )
				{
					if( other.__VCL_TMP_Storage__.DeviceName.IsAssigned() )
						DeviceName = other.__VCL_TMP_Storage__.DeviceName.Get();

				}

				else
					if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
						DeviceName = other.DeviceName;

				// Shares the other item's data object and makes this item its owner.
				InternalData = other.InternalData;
			}

			catch
			{
				// A failure disposes only through the base Dispose, bypassing this class's
				// override, then rethrows.
				base.Dispose( true );
				throw;
			}

		}

		public DSDeviceItem( Vcl.IVclContainer container, int handle ) :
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
		/// Same copying as the handle-based copy constructor, addressed by property name.
		/// </summary>
		public DSDeviceItem( Vcl.IVclContainer container, string property_name, DSDeviceItem other ) :
						base( container, property_name, ( Vcl.VclCollectionItem ) other )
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

		public DSDeviceItem( Vcl.IVclContainer container, string property_name ) :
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
		public DSDeviceItem( Vcl.IVclContainer container ) : this( container, "Property" )
		{
		}

		public DSDeviceItem()
		{

			try
			{
				// Always starts with storage, so a name set before a native item exists is kept in
				// managed storage.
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
					// Base disposal runs even if storage disposal throws.
					base.Dispose( true );
				}
			}

			else
				base.Dispose( false );
		}

	}
	/// <summary>	<para>	DirectShow audio capture device collection item.	</para>	</summary>
	[Description("DirectShow audio capture device collection item.")]
	
	public class DSAudioCaptureDeviceItem : DSDeviceItem
	{
		/// <summary>
		/// Only calls the DSDeviceItem update.
		/// </summary>
		public override void VCLUpdate()
		{

			base.VCLUpdate();
		}

		public DSAudioCaptureDeviceItem( int handle ) : base ( handle )
		{
		}

		/// <summary>
		/// Copying of DeviceName and InternalData happens in the DSDeviceItem constructor.
		/// </summary>
		public DSAudioCaptureDeviceItem( Vcl.IVclContainer container, int handle, DSAudioCaptureDeviceItem other ) :
						base( container, handle, ( DSDeviceItem ) other )
		{
		}

		public DSAudioCaptureDeviceItem( Vcl.IVclContainer container, int handle ) :
						base( container, handle )
		{
		}

		public DSAudioCaptureDeviceItem( Vcl.IVclContainer container, string property_name, DSAudioCaptureDeviceItem other ) :
						base( container, property_name, ( DSDeviceItem ) other )
		{
		}

		public DSAudioCaptureDeviceItem( Vcl.IVclContainer container, string property_name ) :
						base( container, property_name )
		{
		}

		/// <summary>
		/// Goes through DSDeviceItem, which names the item "Property".
		/// </summary>
		public DSAudioCaptureDeviceItem( Vcl.IVclContainer container ) : base( container )
		{
		}

		/// <summary>
		/// Runs the parameterless DSDeviceItem constructor, so the item starts with storage.
		/// </summary>
		public DSAudioCaptureDeviceItem()
		{
		}
	}
}
