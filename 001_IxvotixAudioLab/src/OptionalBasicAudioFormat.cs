/*
 * Adds an Enabled flag to the basic audio format, using the same storage-or-native scheme as the
 * base. While a managed temporary storage exists the flag is read and written there; otherwise it
 * goes through the generic integer property named "Enabled" on the VCL handle, with false as the
 * last fallback. VCL_PopulateStorage and VCL_PopulateFromStorage move the flag between storage and
 * the native object before handing the inherited fields to AudioFormatBasic. The constructors
 * mirror the base ones and copy Enabled from another instance after the base has copied the format
 * fields.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Ixvotix;
using Ixvotix.BasicTypes;

namespace Ixvotix.AudioLab
{ 
[Description( "Optional audio format property class." )]
public class OptionalBasicAudioFormat : AudioFormatBasic
{
    /// <summary>
    /// Holds only Enabled; the format fields are buffered separately by AudioFormatBasic.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
        public Vcl.VclTmpStorage<bool> Enabled;

    }

    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

    /// <summary>
    /// Covers only this class's flag storage; whether the inherited fields are buffered is tracked
    /// by the base's own field.
    /// </summary>
    public override bool Get_Has_Storage()
    {
        return ( __VCL_TMP_Storage__ != null );
    }

    public override void VCL_PopulateStorage( bool InvalidateHandle )
    {
        if( __VCL_TMP_Storage__ == null )
        {
            var Storage = new __T_VCL_TMP_STORAGE__();

            // The snapshot is taken before the field is published, so the Enabled getter reads the
            // native value.
            if( Get_Own_Handle() != 0 )
            {
                Storage.Enabled.Set( Enabled );
            }

            __VCL_TMP_Storage__ = Storage;
        }

        base.VCL_PopulateStorage( InvalidateHandle );
    }

    public override void VCL_PopulateFromStorage()
    {
        if( Get_Own_Handle() != 0 )
        {
            var Storage = __VCL_TMP_Storage__;
            // Nulling the field first routes the Enabled assignment below to the native property.
            __VCL_TMP_Storage__ = null;
            if( Storage != null )
            {
                // An Enabled never set is not written, so the native object keeps its own value.
                if( Storage.Enabled.IsAssigned() )
                    Enabled = Storage.Enabled.Get();

                (Storage as IDisposable)?.Dispose();
            }
        }

        base.VCL_PopulateFromStorage();
    }
    /// <summary>
    /// DefaultValue false matches the getter's last fallback.
    /// </summary>
    [Editor(typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof(UITypeEditor))]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
    [Browsable( true )]
    [DefaultValue( false )]
    [Description("Enables/disables the format.")]
    public bool Enabled
    {
        get
        {
            if( __VCL_TMP_Storage__ != null )
                 return __VCL_TMP_Storage__.Enabled.Get();

            // The native side holds an integer, and any nonzero value reads as true; for example,
            // 2 gives true.
            if( Get_Own_Handle() != 0 )
                return ( Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Enabled" ) != 0 );
                
            return false;
        }
        set
        {
            // Setting Enabled before a native object exists starts storage mode for this class's
            // field.
            if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            // Native writes send exactly 1 or 0.
            if( __VCL_TMP_Storage__ != null )
                 __VCL_TMP_Storage__.Enabled.Set( value );
                        
            else                             

    	Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Enabled", ( value ? 1 : 0 ) );
        }
    }

	public OptionalBasicAudioFormat( int handle ) : base( handle )
    {
	}
    public OptionalBasicAudioFormat( Vcl.IVclContainer container, int handle, OptionalBasicAudioFormat other ) : base( container, handle, other )
    {
        try
        {
            // A buffering container gives a buffering copy, so Enabled below lands in storage.
            if(container.Get_Has_Storage())
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        
            if( other == null )
                return;
                
			// From a buffering source only an assigned Enabled is copied; otherwise this object
			// keeps its current value.
			if( other.__VCL_TMP_Storage__ != null )
            {
                if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
                    Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
                    
                return;
            }
            
            // With no storage and no own handle, other can only report false, so nothing is
            // copied.
            if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
                return;
                
            Enabled = other.Enabled;
        }
        catch
        {
            // Disposes the base and rethrows when the copy fails.
            base.Dispose( true );
            throw;
        }
    }

    public OptionalBasicAudioFormat( Vcl.IVclContainer container, int handle ) : base( container, handle )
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

    public OptionalBasicAudioFormat( Vcl.IVclContainer container, string property_name, OptionalBasicAudioFormat other ) : base( container, property_name, other )
    {
        try
        {
            if(container.Get_Has_Storage())
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        
            if( other == null )
                return;
                
			if( other.__VCL_TMP_Storage__ != null )
            {
                if( other.__VCL_TMP_Storage__.Enabled.IsAssigned() )
                    Enabled = other.__VCL_TMP_Storage__.Enabled.Get();
                    
                return;
            }
            
            if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
                return;
                
            Enabled = other.Enabled;
        }
        catch
        {
            base.Dispose( true );
            throw;
        }
    }

    public OptionalBasicAudioFormat( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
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

    public OptionalBasicAudioFormat( Vcl.IVclContainer container ) : base( container )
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
    /// With no container, the flag always starts in storage.
    /// </summary>
    public OptionalBasicAudioFormat()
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
	/// Storage is released only on an explicit dispose; the finally makes sure base disposal runs
	/// even if that release throws.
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
