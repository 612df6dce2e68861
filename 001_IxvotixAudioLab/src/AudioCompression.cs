/*
 * Wraps the audio compression settings of a native object: an Enabled flag and an
 * AudioCompressionItems collection owned by this object. Enabled lives in one of two places. While
 * values must be held on the managed side, it lives in a private temporary storage object;
 * otherwise it is the native property reached through Access by the VCL handle.
 * VCL_PopulateStorage copies the native value into storage. VCL_PopulateFromStorage, once a handle
 * exists, writes stored values back and drops the storage, so the two form a round trip between
 * the managed and native copies. Dispose releases storage and collection before the base.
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
/// Audio compression settings class.
/// </summary>
[Description("Audio compression settings class.")]
public class AudioCompression : VclProperty
{
    /// <summary>
    /// Holds values set on the managed side. Each VclTmpStorage field can report whether it was
    /// assigned, which VCL_PopulateFromStorage and the copy constructors check before copying.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
        public VclTmpStorage<bool> Enabled;
    }

    /// <summary>
    /// Null means Enabled is read and written through the native handle. Non-null means storage
    /// takes precedence for both, even when a handle exists.
    /// </summary>
    __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

    AudioCompressionItems __m_VCL_Compressions;

    [Browsable(true)]
    [Description("Collection of audio compressions.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public AudioCompressionItems Compressions 
    {
        // The setter builds a new collection owned by this object from the given value rather than
        // keeping the caller's instance, and then disposes the one it replaces.
        set
        {
            // The old reference is kept until the new collection has been built, so value may be
            // the current collection itself: it is copied from before it is disposed.
            AudioCompressionItems previous = __m_VCL_Compressions;
            __m_VCL_Compressions = new AudioCompressionItems( this, "Compressions", value );
            if( previous != null )
                previous.Dispose();
        }
        get { return __m_VCL_Compressions; }
    }

	// Properties
	[Editor(typeof(Ixvotix.Design.AudioLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [DefaultValue(false)]
    [Browsable(true),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("Enables/Disables the audio compression.")]
	public bool Enabled
    {
		get
        {
            // The field is read once into a local so the null check and the Get use the same
            // object.
            __T_VCL_TMP_STORAGE__ VCL_TMP_Storage = __VCL_TMP_Storage__;
            if( VCL_TMP_Storage != null )
                return VCL_TMP_Storage.Enabled.Get();

            // With no storage and a zero handle there is no native object to ask, so false is
            // returned, matching DefaultValue(false).
            if( Get_Own_Handle() != 0 )
			    return Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0;

            return false;
        }

		set
        {
            // With neither handle nor storage, storage is created first so the value is kept
            // rather than sent to a zero handle.
            if((Get_Own_Handle() == 0) && ( __VCL_TMP_Storage__ == null))
            {
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
            }

            __T_VCL_TMP_STORAGE__ VCL_TMP_Storage = __VCL_TMP_Storage__;
            // When storage exists, the value goes there even if a handle exists and reaches the
            // native property only when VCL_PopulateFromStorage runs. The native side gets 1 for
            // true and 0 for false, and the getter treats any non-zero value as true.
            if( VCL_TMP_Storage != null )
                VCL_TMP_Storage.Enabled.Set( value );
            else
			    Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", value ? 1 : 0 );
        }
	}

	// Functions
	public override bool Get_Has_Storage()
    {
        return  __VCL_TMP_Storage__ != null;
    }

    public override void VCL_PopulateStorage(bool InvalidateHandle)
    {
        if( __VCL_TMP_Storage__ == null )
        {
            __T_VCL_TMP_STORAGE__ VCL_TMP_Storage = new __T_VCL_TMP_STORAGE__();
            
            // Enabled is read before the new storage is put in the field, so it still comes from
            // the native handle; assigning the field first would make the getter read the empty
            // storage.
            if( Get_Own_Handle() != 0 )
            {
                VCL_TMP_Storage.Enabled.Set( Enabled );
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
                // The field is cleared before Enabled is set, so the setter sees a handle and no
                // storage and writes straight to the native property. For example, a stored true
                // reaches Access as 1 instead of going back into the storage being drained.
                __VCL_TMP_Storage__ = null;

                // Only assigned values are written, so a native value never set on the managed
                // side keeps its current state.
                if( VCL_TMP_Storage.Enabled.IsAssigned() )
                    Enabled = VCL_TMP_Storage.Enabled.Get();

                if( VCL_TMP_Storage is IDisposable VCL_TMP_Disposable )
                    VCL_TMP_Disposable.Dispose();
            }
        }

        base.VCL_PopulateFromStorage();
    }

    public AudioCompression() : base()
    {
        // If the body throws, the finally block disposes the base so a half-built object releases
        // what the base acquired; the exception still propagates.
        bool FullyConstructed = false;
        try
        {

            // The parameterless constructor always starts with storage, so Enabled is held on the
            // managed side until VCL_PopulateFromStorage runs with a handle.
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            __m_VCL_Compressions = new AudioCompressionItems( this, "Compressions" );

		    FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

	public AudioCompression( IVclContainer container ) : base(container)
    {
        bool FullyConstructed = false;
        try
        {

        // Storage is created only when the container itself has storage, so the new object follows
        // its container's mode.
        if( container.Get_Has_Storage() )
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }

		__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions" );
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

	public AudioCompression( IVclContainer container, string property_name ) : base(container,property_name)
    {
        bool FullyConstructed = false;
        try
        {

        if( container.Get_Has_Storage() )
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }

		__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions" );
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

	public AudioCompression( IVclContainer container, string property_name, AudioCompression other ) : base(container,property_name,other)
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
            // The flag is set before each early return, or the finally block would dispose an
            // object that was built correctly.
            FullyConstructed = true;
            return;
		}

		__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions", other.Compressions );

        // When the source has storage, only its assigned Enabled value is copied and the native
        // side is not consulted.
        if( other.__VCL_TMP_Storage__ != null )
        {
            if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
                Enabled = other.__VCL_TMP_Storage__.Enabled.Get();

            FullyConstructed = true;
            return;
        }

        // A source with neither storage nor handle can only report the default false, so nothing
        // is copied.
        if( (!other.Get_Has_Storage()) && (other.Get_Own_Handle() == 0 ) )
        {
            FullyConstructed = true;
            return;
        }
        
		// Otherwise the source's value is read from its native handle and passed through this
		// object's own setter.
		Enabled = other.Enabled;
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

	public AudioCompression( IVclContainer container, int handle ) : base( container, handle )
    {
        bool FullyConstructed = false;
        try
        {

        if( container.Get_Has_Storage() )
        {
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }

		__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions" );
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

	public AudioCompression( IVclContainer container, int handle, AudioCompression other ) : base( container, handle, other )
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
            FullyConstructed = true;
            return;
		}

		__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions", other.Compressions );
        if( other.__VCL_TMP_Storage__ != null )
        {
            if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
                Enabled = other.__VCL_TMP_Storage__.Enabled.Get();

            FullyConstructed = true;
            return;
        }

        if( (!other.Get_Has_Storage()) && (other.Get_Own_Handle() == 0 ) )
        {
            FullyConstructed = true;
            return;
        }
        
		Enabled = other.Enabled;
		FullyConstructed = true;
        }
        finally
        {
            if(! FullyConstructed )
                base.Dispose(true);
        }
	}

	/// <summary>
	/// No storage is created here, so Enabled goes by the handle alone.
	/// </summary>
	public AudioCompression( int handle ) : base( handle )
    {
        bool FullyConstructed = false;
        try
        {

		__m_VCL_Compressions = new AudioCompressionItems( this, "Compressions" );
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
					// Storage and collection are released inside try so that the base Dispose in
					// finally still runs if either of them throws.
					if( __VCL_TMP_Storage__ is IDisposable VCL_TMP_Disposable )
                        VCL_TMP_Disposable.Dispose();

					if( __m_VCL_Compressions != null )
					    __m_VCL_Compressions.Dispose();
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

/// <summary>
/// Design-time collection editor for AudioCompressionItems with AudioCompressionItem as the item
/// type. It only passes the edited type on to the base editor.
/// </summary>
internal class AudioCompressionItemsCollectionEditor : VCLCustomCollectionEditor<AudioCompressionItems, AudioCompressionItem>
{
	public AudioCompressionItemsCollectionEditor( System.Type type ) : base(type){}
}
}
