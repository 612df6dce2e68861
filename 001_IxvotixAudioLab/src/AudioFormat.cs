/*
 * Adds a BufferSize setting to the base audio format. The value lives in one of two places: a
 * managed temporary storage while no native object is attached, or the native property reached
 * through the VCL handle once one is. Reads check storage first, then the live handle, then fall
 * back to 1024. VCL_PopulateStorage snapshots the native value into storage, and
 * VCL_PopulateFromStorage writes the stored value back and drops the storage. Both handle
 * BufferSize and then call the base, so AudioFormatBasic moves its own fields.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;  
using Ixvotix;
using Ixvotix.BasicTypes;

namespace Ixvotix.AudioLab
{ 
[Description("Audio Format settings class.")]
public class AudioFormat : AudioFormatBasic
{
    /// <summary>
    /// Holds BufferSize while this object buffers its values; a slot never set is skipped when
    /// values are written back.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
        public Vcl.VclTmpStorage<System.UInt32> BufferSize;

    }

    /// <summary>
    /// Non-null means storage mode: BufferSize is read and written here even if a handle exists.
    /// This field is private to this class, so AudioFormatBasic keeps a separate one for its own
    /// properties.
    /// </summary>
    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

    public override bool Get_Has_Storage()
    {
        return ( __VCL_TMP_Storage__ != null );
    }

    public override void VCL_PopulateStorage( bool InvalidateHandle )
    {
        // Existing storage is kept as is, so a second call does not overwrite buffered values with
        // native ones.
        if( __VCL_TMP_Storage__ == null )
        {
            var Storage = new __T_VCL_TMP_STORAGE__();

            // BufferSize is read while the field is still null, so the getter goes to the native
            // object rather than the empty storage. With no handle the slot stays unassigned.
            if( Get_Own_Handle() != 0 )
            {
                Storage.BufferSize.Set( BufferSize );
            }

            __VCL_TMP_Storage__ = Storage;
        }

        base.VCL_PopulateStorage( InvalidateHandle );
    }

    public override void VCL_PopulateFromStorage()
    {
        // With no handle there is nothing to write to, so the storage stays and keeps buffering.
        if( Get_Own_Handle() != 0 )
        {
            var Storage = __VCL_TMP_Storage__;
            // Cleared before assigning, so the BufferSize setter finds no storage and writes to
            // the native property instead of back into the storage being drained.
            __VCL_TMP_Storage__ = null;
            if( Storage != null )
            {
                if( Storage.BufferSize.IsAssigned() )
                    BufferSize = Storage.BufferSize.Get();

                (Storage as IDisposable)?.Dispose();
            }
        }

        base.VCL_PopulateFromStorage();
    }
    /// <summary>
    /// DefaultValue 1024 equals the getter's final fallback; keep the two equal when changing
    /// either.
    /// </summary>
    [Editor(typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof(UITypeEditor))]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
	[Description( "Specifies the desired buffer size for the audio data." )]
	[Browsable( true )]
    [DefaultValue( 1024 )]
    public System.UInt32 BufferSize
    {
        get
        {
            if( __VCL_TMP_Storage__ != null )
                 return __VCL_TMP_Storage__.BufferSize.Get();

            if( Get_Own_Handle() != 0 )
                return (System.UInt32)Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "BufferSize" );

            return 1024;
        }
        set
        {
            // A write before any native object exists switches to storage mode, so the value is
            // kept until VCL_PopulateFromStorage.
            if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            // The native call takes an int. The unchecked cast keeps the bit pattern, so
            // 3000000000 becomes -1294967296 instead of throwing under checked arithmetic.
            if( __VCL_TMP_Storage__ != null )
                 __VCL_TMP_Storage__.BufferSize.Set( value );
                        
            else                             

    	Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "BufferSize", unchecked( (int)value ) );
        }
    }

	public AudioFormat( int handle ) : base( handle )
    {
	}
    public AudioFormat( Vcl.IVclContainer container, int handle, AudioFormat other ) : base( container, handle, other )
    {
        try
        {
            // Storage mode follows the container: if it is buffering, this copy buffers too, and
            // BufferSize below lands in storage.
            if(container.Get_Has_Storage())
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        
            if( other == null )
                return;
                
			// From a buffering source only an assigned BufferSize is copied; otherwise this object
			// keeps its current value.
			if( other.__VCL_TMP_Storage__ != null )
            {
                if( other.__VCL_TMP_Storage__.BufferSize.IsAssigned() )
                    BufferSize = other.__VCL_TMP_Storage__.BufferSize.Get();
                    
                return;
            }
            
            // Here other has no storage; with no own handle it can only report the 1024 default,
            // so nothing is copied.
            if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
                return;
                
            BufferSize = other.BufferSize;
        }
        catch
        {
            // Releases what the base constructor set up, then rethrows with the original stack
            // trace.
            base.Dispose( true );
            throw;
        }
    }

    public AudioFormat( Vcl.IVclContainer container, int handle ) : base( container, handle )
    {
        try
        {
            if(!container.Get_Has_Storage())
            return;

            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        catch
        {
            base.Dispose( true );
            throw;
        }
	}

    public AudioFormat( Vcl.IVclContainer container, string property_name, AudioFormat other ) : base( container, property_name, other )
    {
        try
        {
            if(container.Get_Has_Storage())
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        
            if( other == null )
                return;
                
			if( other.__VCL_TMP_Storage__ != null )
            {
                if( other.__VCL_TMP_Storage__.BufferSize.IsAssigned() )
                    BufferSize = other.__VCL_TMP_Storage__.BufferSize.Get();
                    
                return;
            }
            
            if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
                return;
                
            BufferSize = other.BufferSize;
        }
        catch
        {
            base.Dispose( true );
            throw;
        }
    }

    public AudioFormat( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
    {
        try
        {
            if(!container.Get_Has_Storage())
            return;

            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        catch
        {
            base.Dispose( true );
            throw;
        }
	}

    public AudioFormat( Vcl.IVclContainer container ) : base( container )
    {
        try
        {
            if(!container.Get_Has_Storage())
            return;

            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        catch
        {
            base.Dispose( true );
            throw;
        }
	}

    /// <summary>
    /// With no container or handle, storage is always created and every write is buffered.
    /// </summary>
    public AudioFormat()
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

    private void __DELETE_VCL_TMP_STORAGE__()
    {
        var Storage = __VCL_TMP_Storage__;
        if( Storage != null )
            (Storage as IDisposable)?.Dispose();
    }

	/// <summary>
	/// Storage is released only on an explicit dispose, and the finally still disposes the base if
	/// that throws. A finalizer call (Disposing false) goes to the base alone.
	/// </summary>
	protected override void Dispose( bool Disposing )
	{
        if( Disposing )
	        try
            {
                __DELETE_VCL_TMP_STORAGE__();
            }
	        finally
            {
                base.Dispose( true );
            }
        else
		   base.Dispose( false );
    }

}
}
