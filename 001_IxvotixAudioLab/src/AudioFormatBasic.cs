/*
 * Manages four audio format settings: channel count, bits, sample rate and a speaker channel mask.
 * They are held either in a managed temporary storage while no native object is attached, or
 * through the TALAudioFormatBasic native calls on the own handle. Each getter reads storage first,
 * then the native object, then a fixed default; each setter buffers into storage when there is no
 * handle. VCL_PopulateStorage snapshots native values into storage, and VCL_PopulateFromStorage
 * writes assigned values back and drops the storage, then defers to Vcl.VclProperty. Subclasses
 * keep their own storage and call these overrides through base.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;  
using Ixvotix;
using Ixvotix.BasicTypes;

namespace Ixvotix.AudioLab
{ 
[Description( "Basic Audio Format settings class." )]
public class AudioFormatBasic : Vcl.VclProperty
{
    /// <summary>
    /// One slot per property. ChannelMask is kept in its int form, converted with AsInt on the way
    /// in and with FromInt or the Speakers constructor on the way out.
    /// </summary>
    private class __T_VCL_TMP_STORAGE__
    {
        public Vcl.VclTmpStorage<System.UInt32> Channels;
        public Vcl.VclTmpStorage<System.UInt32> Bits;
        public Vcl.VclTmpStorage<System.UInt32> SampleRate;
        public Vcl.VclTmpStorage<int> ChannelMask;

    }

    /// <summary>
    /// Null means the live handle is the source of truth. Non-null means the getters read from here
    /// even when a handle exists.
    /// </summary>
    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

    /// <summary>
    /// A subclass overrides this with its own field, so on a subclass instance a virtual call
    /// reports the subclass's storage, not this one.
    /// </summary>
    public override bool Get_Has_Storage()
    {
        return ( __VCL_TMP_Storage__ != null );
    }

    public override void VCL_PopulateStorage( bool InvalidateHandle )
    {
        // Existing storage is left alone, so buffered values are not replaced by native ones.
        if( __VCL_TMP_Storage__ == null )
        {
            var Storage = new __T_VCL_TMP_STORAGE__();

            // The getters run before the field is assigned below, so they read from the native
            // object. With no handle every slot stays unassigned.
            if( Get_Own_Handle() != 0 )
            {
                Storage.Channels.Set( Channels );
                Storage.Bits.Set( Bits );
                Storage.SampleRate.Set( SampleRate );

                Storage.ChannelMask.Set( ChannelMask.AsInt() );
            }

            __VCL_TMP_Storage__ = Storage;
        }

        base.VCL_PopulateStorage( InvalidateHandle );
    }

    public override void VCL_PopulateFromStorage()
    {
        // Values can be written back only through a handle; without one the storage stays in
        // place.
        if( Get_Own_Handle() != 0 )
        {
            var Storage = __VCL_TMP_Storage__;
            // Cleared first, so each setter below goes to the native object rather than back into
            // this storage.
            __VCL_TMP_Storage__ = null;
            if( Storage != null )
            {
                // Only assigned slots are written, so the native object keeps its own value for
                // any property never set.
                if( Storage.Channels.IsAssigned() )
                    Channels = Storage.Channels.Get();

                if( Storage.Bits.IsAssigned() )
                    Bits = Storage.Bits.Get();

                if( Storage.SampleRate.IsAssigned() )
                    SampleRate = Storage.SampleRate.Get();

                if( Storage.ChannelMask.IsAssigned() )
                {
                // With the field cleared, the getter returns the Speakers read from the native
                // side, and FromInt is applied to that object.
                ChannelMask.FromInt( Storage.ChannelMask.Get() );
                }

                (Storage as IDisposable)?.Dispose();
            }
        }

        // Vcl.VclProperty finishes its own restore after this level's fields.
        base.VCL_PopulateFromStorage();
    }
    /// <summary>
    /// The getter falls back to 2, matching DefaultValue. The same pairing holds for Bits (16),
    /// SampleRate (11025) and ChannelMask (0x1); keep each pair equal.
    /// </summary>
    [Editor(typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof(UITypeEditor))]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
	[Description( "Specifies the desired count of channels for the audio data. (1 - mono, 2 - stereo)" )]
	[Browsable( true )]
    [DefaultValue( 2 )]
    public System.UInt32 Channels
    {
        get
        {
            // Reading order is storage, then the native handle, then the default.
            if( __VCL_TMP_Storage__ != null )
                return __VCL_TMP_Storage__.Channels.Get();
             
            if( Get_Own_Handle() != 0 )
                return Ixvotix.AudioLab.Native.TALAudioFormatBasic.GetCountChannels( Get_Own_Handle() );

            return 2;
        }
        set
        {
            // A write with no handle and no storage creates storage, so values set before the
            // native object exists are kept until VCL_PopulateFromStorage.
            if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                
            if( __VCL_TMP_Storage__ != null )
                 __VCL_TMP_Storage__.Channels.Set( value );
                        
            else                             
			Ixvotix.AudioLab.Native.TALAudioFormatBasic.SetCountChannels( Get_Own_Handle(), value );
        }
    }

    [Editor(typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof(UITypeEditor))]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
	[Description( "Specifies the desired bits per channels for the audio data." )]
	[Browsable( true )]
    [DefaultValue( 16 )]
    
    public System.UInt32 Bits
    {
        get
        {
            if( __VCL_TMP_Storage__ != null )
                 return __VCL_TMP_Storage__.Bits.Get();

            if( Get_Own_Handle() != 0 )
                return Ixvotix.AudioLab.Native.TALAudioFormatBasic.GetBits( Get_Own_Handle() );

            return 16;
        }
        set
        {
            if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            if( __VCL_TMP_Storage__ != null )
                 __VCL_TMP_Storage__.Bits.Set( value );
                        
            else                             
			Ixvotix.AudioLab.Native.TALAudioFormatBasic.SetBits( Get_Own_Handle(), value );
        }
    }

    [Editor(typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof(UITypeEditor))]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
	[Description( "Specifies the desired sample rate for the audio data." )]
	[Browsable( true )]
    [DefaultValue( 11025 )]
    public System.UInt32 SampleRate
    {
        get
        {
            if( __VCL_TMP_Storage__ != null )
                 return __VCL_TMP_Storage__.SampleRate.Get();

            if( Get_Own_Handle() != 0 )
                return Ixvotix.AudioLab.Native.TALAudioFormatBasic.GetSampleRate( Get_Own_Handle() );

            return 11025;
        }
        set
        {
            if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            if( __VCL_TMP_Storage__ != null )
                 __VCL_TMP_Storage__.SampleRate.Set( value );
                        
            else                             

    		Ixvotix.AudioLab.Native.TALAudioFormatBasic.SetSampleRate( Get_Own_Handle(), value );
        }
    }

    [Editor(typeof( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof(UITypeEditor))]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
	[Description( "Specifies the desired channel mask (Active Speakers )." )]
	[Browsable( true )]
    [DefaultValue( 0x1 )]
    public Speakers ChannelMask
    {
        get
        {
            // The stored int is wrapped in a new Speakers on each read. Changing the returned
            // object leaves the storage untouched until it is assigned back through the setter.
            if( __VCL_TMP_Storage__ != null )
            {
                return new Speakers( __VCL_TMP_Storage__.ChannelMask.Get() );
            }
            
            if( Get_Own_Handle() != 0 )
                return Ixvotix.AudioLab.Native.TALAudioFormatBasic.GetChannelMask( Get_Own_Handle() );
                
            return new Speakers( 1 );
        }
        set
        {
            if( ( Get_Own_Handle() == 0 ) && ( __VCL_TMP_Storage__ == null ) )
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            // Storage keeps only the int from AsInt; the native path passes the Speakers object
            // itself.
            if( __VCL_TMP_Storage__ != null )
                 __VCL_TMP_Storage__.ChannelMask.Set( value.AsInt() );
                        
            else                             
		Ixvotix.AudioLab.Native.TALAudioFormatBasic.SetChannelMask( Get_Own_Handle(), value );
        }
    }

	/// <summary>
	/// Wraps an existing handle without storage, so every access goes to the native object.
	/// </summary>
	public AudioFormatBasic( int handle ) : base( handle )
    {
	}
    /// <summary>
    /// Copies the four settings from other after the base copy. Whether they land in storage or on
    /// the native object depends on the storage created just below and on this object's handle.
    /// </summary>
    public AudioFormatBasic( Vcl.IVclContainer container, int handle, AudioFormatBasic other ) : base( container, handle, other )
    {
        try
        {
            if(container.Get_Has_Storage())
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        
            if( other == null )
                return;
                
			// From a buffering source only assigned slots are copied; unassigned ones keep this
			// object's current values.
			if( other.__VCL_TMP_Storage__ != null )
            {
                if( other.__VCL_TMP_Storage__.Channels.IsAssigned() )
                    Channels = other.__VCL_TMP_Storage__.Channels.Get();
                    
                if( other.__VCL_TMP_Storage__.Bits.IsAssigned() )
                    Bits = other.__VCL_TMP_Storage__.Bits.Get();
                    
                if( other.__VCL_TMP_Storage__.SampleRate.IsAssigned() )
                    SampleRate = other.__VCL_TMP_Storage__.SampleRate.Get();
                    
                if( other.__VCL_TMP_Storage__.ChannelMask.IsAssigned() )
                {
                // Read, change, assign back: the setter is what stores the mask, so the change
                // reaches whichever of storage or native object is active.
                Speakers Temp = ChannelMask;
                Temp.FromInt( other.__VCL_TMP_Storage__.ChannelMask.Get() );
                ChannelMask = Temp;
                }
                
                return;
            }
            
            // When both hold, other's getters at this level have neither storage nor a handle and
            // can only return defaults, so nothing is copied.
            if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
                return;
                
            // Each value is read through other's getter; with no storage at this level, that goes
            // to its native object.
            Channels = other.Channels;
            Bits = other.Bits;
            SampleRate = other.SampleRate;
            ChannelMask = other.ChannelMask;
        }
        catch
        {
            // On failure the base is disposed and the exception rethrown with its original stack.
            base.Dispose( true );
            throw;
        }
    }

    public AudioFormatBasic( Vcl.IVclContainer container, int handle ) : base( container, handle )
    {
        try
        {
            // Without a buffering container this object starts in handle mode.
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

    public AudioFormatBasic( Vcl.IVclContainer container, string property_name, AudioFormatBasic other ) : base( container, property_name, other )
    {
        try
        {
            if(container.Get_Has_Storage())
            __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        
            if( other == null )
                return;
                
			if( other.__VCL_TMP_Storage__ != null )
            {
                if( other.__VCL_TMP_Storage__.Channels.IsAssigned() )
                    Channels = other.__VCL_TMP_Storage__.Channels.Get();
                    
                if( other.__VCL_TMP_Storage__.Bits.IsAssigned() )
                    Bits = other.__VCL_TMP_Storage__.Bits.Get();
                    
                if( other.__VCL_TMP_Storage__.SampleRate.IsAssigned() )
                    SampleRate = other.__VCL_TMP_Storage__.SampleRate.Get();
                    
                if( other.__VCL_TMP_Storage__.ChannelMask.IsAssigned() )
                {
                Speakers Temp = ChannelMask;
                Temp.FromInt( other.__VCL_TMP_Storage__.ChannelMask.Get() );
                ChannelMask = Temp;
                }
                
                return;
            }
            
            if( ( !other.Get_Has_Storage() ) && ( other.Get_Own_Handle() == 0 ) )
                return;
                
            Channels = other.Channels;
            Bits = other.Bits;
            SampleRate = other.SampleRate;
            ChannelMask = other.ChannelMask;
        }
        catch
        {
            base.Dispose( true );
            throw;
        }
    }

    public AudioFormatBasic( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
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

    public AudioFormatBasic( Vcl.IVclContainer container ) : base( container )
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
    /// With nothing to attach to, storage is always created.
    /// </summary>
    public AudioFormatBasic()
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
	/// Managed storage is released only on an explicit dispose, and the finally still disposes the
	/// base if that fails. A finalizer call skips managed objects.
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
