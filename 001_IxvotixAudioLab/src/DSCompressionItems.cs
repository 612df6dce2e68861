/*
 * Wraps DirectShow compression settings held by a native object in three classes: a generic
 * collection that can ask for the available compressions, a parameter block kept as binary data,
 * and a collection item naming one compressor. Read-only facts about the item, such as the FourCC
 * code, dialog support and device name, come straight from native calls with the item's own
 * handle, as do the actions that list compressors or show the dialog. The compressor name is kept
 * in one of two places. It lives in temporary managed storage while that exists, otherwise in the
 * native property, and VCL_PopulateStorage and VCL_PopulateFromStorage move it between them. Each
 * item creates a Params object in every constructor and disposes it together with its storage.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;

using Vcl;
using Vcl.Native;
using Ixvotix.Drawing;
using Ixvotix.Design;
using Ixvotix.Design.AudioLabBasic;

namespace Ixvotix.AudioLab
{
	/// <summary>
	/// Typed collection property whose only addition to its base is the native query for available
	/// compressions.
	/// </summary>
	public class DSCompressionItems<_TMP_TYPE_> : VclCollectionProperty<_TMP_TYPE_>
	{
		public bool GetAvailableCompressions( int ADevicesList, bool AShowAllFilters )
        {
            // Both arguments are passed through unchanged with this collection's own handle, and
            // the native bool result is returned as is.
            return Native.TDSCompressionItems.GetAvailableCompressions( Get_Own_Handle(), ADevicesList, AShowAllFilters );
        }

		public DSCompressionItems() : base(){}
		public DSCompressionItems( IVclContainer container ) : base(container){}
		public DSCompressionItems( IVclContainer container, string property_name ) : base(container,property_name){}
		public DSCompressionItems( IVclContainer container, string property_name, DSCompressionItems<_TMP_TYPE_> other) : base(container,property_name,other){}
        public DSCompressionItems(IVclContainer container,int handle) : base(container,handle){}
        public DSCompressionItems(IVclContainer container,int handle, DSCompressionItems<_TMP_TYPE_> other) : base(container,handle,other){}
        public DSCompressionItems(int handle) : base(handle){}
	}

/// <summary>
///  Storage for the compression parameters.
/// </summary>
[Description("Storage for the compression parameters.")]
public class DSCompressionItemParams : VclProperty
{
    public void Allocate( int Size )
    {
        // Size goes to the native side unchanged; no range check is made here.
        Native.TDSCompressionItemParams.Allocate( Get_Own_Handle(), Size );
    }

    public void Clear()
    {
        // Forwards to the native side with the own handle; the managed InternalData reference is
        // not touched here.
        Native.TDSCompressionItemParams.Clear( Get_Own_Handle() );
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override VclBinaryData InternalData       
    {
        get { return fBinaryData; }
        set 
        { 
            // A null value is stored without any owner call. A non-null value has this object set
            // as its owner.
            fBinaryData = value;
            if( value != null )
                value.SetOwner( this );
        }
    }


    public DSCompressionItemParams() : base()
    {
        bool FullyConstructed = false;
        try
        {

		FullyConstructed = true;
        }
        finally
        {
            // The failure path calls the virtual Dispose on this object, so the most derived
            // override runs. The item class instead calls the base directly.
            if(! FullyConstructed )
                this.Dispose(true);
        }
	}

	public DSCompressionItemParams( IVclContainer container ) : base(container)
    {
        bool FullyConstructed = false;
        try
        {

		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                this.Dispose(true);
        }
	}

	public DSCompressionItemParams( IVclContainer container, string property_name ) : base(container,property_name)
    {
        bool FullyConstructed = false;
        try
        {

		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                this.Dispose(true);
        }
	}

	/// <summary>
	/// Shares the source's binary data instead of copying it, and the setter makes this object its
	/// owner; a null source leaves the data empty.
	/// </summary>
	public DSCompressionItemParams( IVclContainer container, string property_name, DSCompressionItemParams other ) : base(container,property_name,other)
    {
        bool FullyConstructed = false;
        try
        {

		// With a null source nothing is assigned and InternalData keeps whatever the base
		// constructor left.
		if( other != null )
		InternalData = other.InternalData;
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                this.Dispose(true);
        }
	}

	public DSCompressionItemParams( IVclContainer container, int handle ) : base( container, handle )
    {
        bool FullyConstructed = false;
        try
        {

		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                this.Dispose(true);
        }
	}

	public DSCompressionItemParams( IVclContainer container, int handle, DSCompressionItemParams other ) : base( container, handle, other )
    {
        bool FullyConstructed = false;
        try
        {

		if( other != null )
		InternalData = other.InternalData;
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                this.Dispose(true);
        }
	}

	public DSCompressionItemParams( int handle ) : base( handle )
    {
        bool FullyConstructed = false;
        try
        {

		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                this.Dispose(true);
        }
	}
    }

/// <summary>
///  Base class for the DirectShow video and audio compressions.
/// </summary>
[Description("Base class for the DirectShow video and audio compressions.")]
public class DSCompressionItem : VclCollectionItem
{
	/// <summary>
	/// Created in every constructor, and rebuilt by VCLUpdate.
	/// </summary>
	DSCompressionItemParams __m_VCL_Params;
	/// <summary>
	/// Holds the compressor name set on the managed side. Its Compressor field reports whether it
	/// was assigned, which VCL_PopulateFromStorage and the copy constructors check.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
		public VclTmpStorage<string> Compressor;
	}

	/// <summary>
	/// Null means Compressor is read and written through the native handle. Non-null means storage
	/// takes precedence, even when a handle exists.
	/// </summary>
	__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

    public override void VCLUpdate()
    {
        // The base update runs first, and Params is then replaced by a fresh object attached to
        // this item under the name "Params".
        base.VCLUpdate();
		__m_VCL_Params = new DSCompressionItemParams( this, "Params" );
    }

	[Browsable(true),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("Compressor parameters.")]
	[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public DSCompressionItemParams Params 
	{
		// The caller's object is never kept. A new Params is built for this item from value,
		// taking its binary data the way the copy constructor above does.
		set { __m_VCL_Params = new DSCompressionItemParams( this, "Params", value ); }
		get { return __m_VCL_Params; }
	}

    [Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [DefaultValue("")]
    [Browsable(true),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("Compressor name.")]
	public string Compressor
    {
		get
        {
            __T_VCL_TMP_STORAGE__ VCL_TMP_Storage = __VCL_TMP_Storage__;
            if( VCL_TMP_Storage != null )
                return VCL_TMP_Storage.Compressor.Get();

            // With no storage and a zero handle, the empty string is returned, matching
            // DefaultValue("").
            if( Get_Own_Handle() != 0 )
			    return Access.VCL_GetStringProperty( Get_VCL_Handle(), "Compressor" );

            return "";
        }

		set
        {
            // With neither handle nor storage, storage is created first so the name is kept rather
            // than sent to a zero handle.
            if((Get_Own_Handle() == 0) && ( __VCL_TMP_Storage__ == null))
            {
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
            }

            __T_VCL_TMP_STORAGE__ VCL_TMP_Storage = __VCL_TMP_Storage__;
            // When storage exists, the name stays there until VCL_PopulateFromStorage writes it to
            // the native property.
            if( VCL_TMP_Storage != null )
                VCL_TMP_Storage.Compressor.Set( value );
            else
			    Access.VCL_SetStringProperty( Get_VCL_Handle(), "Compressor", value );
        }
	}

    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Returns the FourCC compression code for the compression if available.")]
    public UInt32 Compression
    { 
        // Read from the native side on each access. No managed copy or storage is kept, and the
        // property is hidden from serialization.
        get { return Native.TDSCompressionItem.GetFourCCProp( Get_Own_Handle() ); }
	}

    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Returns if the compressor has dialog.")]
    public bool HasDialog
    { 
        get { return Native.TDSCompressionItem.GetHasDialog( Get_Own_Handle() ); }
	}

    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Returns the name of the direct show compression device.")]
    public string DeviceName
    { 
        get { return Native.TDSCompressionItem.GetVC_DeviceName( Get_Own_Handle() ); }
	}

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override VclBinaryData InternalData       
    {
        get { return fBinaryData; }
        set 
        { 
            // A null value is stored without any owner call. A non-null value has this item set as
            // its owner.
            fBinaryData = value;
            if( value != null )
                value.SetOwner( this );
        }
    }


	public bool GetCompressorList( int ADevicesList )
    {
        // The device list value goes to the native call unchanged with this item's own handle, and
        // the native bool result is returned as is.
        return Native.TDSCompressionItem.GetCompressorList( Get_Own_Handle(), ADevicesList );
    }

	public override bool Get_Has_Storage()
    {
        return  __VCL_TMP_Storage__ != null;
    }

    public override void VCL_PopulateStorage(bool InvalidateHandle)
    {
        if( __VCL_TMP_Storage__ == null )
        {
            __T_VCL_TMP_STORAGE__ VCL_TMP_Storage = new __T_VCL_TMP_STORAGE__();
            
            if( Get_Own_Handle() != 0 )
            {
                // The name is read before the new storage is put in the field, so the getter
                // reaches the native property rather than the empty storage.
                VCL_TMP_Storage.Compressor.Set( Compressor );
            }
            
            __VCL_TMP_Storage__ = VCL_TMP_Storage;
        }

        base.VCL_PopulateStorage( InvalidateHandle );
    }

    public override void VCL_PopulateFromStorage()
    {
        if( Get_Own_Handle() != 0 )
        {
            if( __VCL_TMP_Storage__ is __T_VCL_TMP_STORAGE__ VCL_TMP_Storage )
            {
                // The field is cleared before Compressor is set, so the setter sees a handle and
                // no storage and writes straight to the native property.
                __VCL_TMP_Storage__ = null;

                // Only an assigned name is written, so an empty but unassigned storage does not
                // overwrite the native value.
                if( VCL_TMP_Storage.Compressor.IsAssigned() )
                    Compressor = VCL_TMP_Storage.Compressor.Get();

                if( VCL_TMP_Storage is IDisposable VCL_TMP_Disposable )
                    VCL_TMP_Disposable.Dispose();
            }
        }

        base.VCL_PopulateFromStorage();
    }

	public bool ShowDialog()
    {
        // The native result is returned unchanged, and no managed state of this item is read or
        // written.
        return Native.TDSCompressionItem.ShowDialog( Get_Own_Handle() );
    }

    public DSCompressionItem() : base()
    {
        bool FullyConstructed = false;
        try
        {

        // The parameterless constructor always starts with storage, so the name is held on the
        // managed side until VCL_PopulateFromStorage runs with a handle.
        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		__m_VCL_Params = new DSCompressionItemParams( this, "Params" );
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

	public DSCompressionItem( IVclContainer container ) : base(container)
    {
        bool FullyConstructed = false;
        try
        {

        // Storage is created only when the container itself has storage, so the item follows its
        // container's mode.
        if( container.Get_Has_Storage() )
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }

		__m_VCL_Params = new DSCompressionItemParams( this, "Params" );
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

	public DSCompressionItem( IVclContainer container, string property_name ) : base(container,property_name)
    {
        bool FullyConstructed = false;
        try
        {

        if( container.Get_Has_Storage() )
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }

		__m_VCL_Params = new DSCompressionItemParams( this, "Params" );
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

	/// <summary>
	/// Copies Params, the name and the binary data from the source; a null source leaves the
	/// defaults.
	/// </summary>
	public DSCompressionItem( IVclContainer container, string property_name, DSCompressionItem other ) : base(container,property_name,other)
    {
        bool FullyConstructed = false;
        try
        {

        if( container.Get_Has_Storage() )
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }

		if( null == other )
        {
            // Even with a null source a fresh Params is created, so every constructor leaves
            // Params set.
            __m_VCL_Params = new DSCompressionItemParams( this, "Params" );
            FullyConstructed = true;
            return;
		}

		__m_VCL_Params = new DSCompressionItemParams( this, "Params", other.Params );
        // When the source has storage, only its assigned name is copied and its native side is not
        // consulted.
        if( other.__VCL_TMP_Storage__ != null )
        {
            if( other.__VCL_TMP_Storage__.Compressor.IsAssigned() )
                Compressor = other.__VCL_TMP_Storage__.Compressor.Get();
        }
        else
        if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
            Compressor = other.Compressor;

		// The source's binary data object itself is handed to the setter, which sets this item as
		// its owner.
		InternalData = other.InternalData;
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

	public DSCompressionItem( IVclContainer container, int handle ) : base( container, handle )
    {
        bool FullyConstructed = false;
        try
        {

        if( container.Get_Has_Storage() )
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }

		__m_VCL_Params = new DSCompressionItemParams( this, "Params" );
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

	public DSCompressionItem( IVclContainer container, int handle, DSCompressionItem other ) : base( container, handle, other )
    {
        bool FullyConstructed = false;
        try
        {

        if( container.Get_Has_Storage() )
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }

		// With a null source the item gets default Params and no name or binary data is copied.
		if( null == other )
        {
            __m_VCL_Params = new DSCompressionItemParams( this, "Params" );
            FullyConstructed = true;
            return;
		}

		__m_VCL_Params = new DSCompressionItemParams( this, "Params", other.Params );
        if( other.__VCL_TMP_Storage__ != null )
        {
            if( other.__VCL_TMP_Storage__.Compressor.IsAssigned() )
                Compressor = other.__VCL_TMP_Storage__.Compressor.Get();
        }
        else
        if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != 0 ) )
            Compressor = other.Compressor;

		InternalData = other.InternalData;
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

	/// <summary>
	/// No storage is created here, so Compressor goes by the handle alone.
	/// </summary>
	public DSCompressionItem( int handle ) : base( handle )
    {
        bool FullyConstructed = false;
        try
        {

		__m_VCL_Params = new DSCompressionItemParams( this, "Params" );
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

		protected override void Dispose( bool A_Diposing )
        {
            if( A_Diposing )
            {
                try
                {
					// Storage and Params are released inside try so that the base Dispose in
					// finally still runs if either of them throws.
					if( __VCL_TMP_Storage__ is IDisposable VCL_TMP_Disposable )
                        VCL_TMP_Disposable.Dispose();

					if( __m_VCL_Params != null )
					    __m_VCL_Params.Dispose();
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
}
