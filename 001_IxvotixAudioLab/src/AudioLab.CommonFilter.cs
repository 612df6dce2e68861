/*
 * Wraps a native filter object in a component with three OpenWire pins (an input sink, an output
 * source and an enable sink) and an Enabled switch. Each constructor runs _VCL_InitializeDefaults,
 * which builds and registers the pins before the base initialization. While no native handle
 * exists, Enabled lives in a temporary storage object; once a handle exists, it lives in the
 * native object's integer property. VCL_PopulateStorage and VCL_PopulateFromStorage move the value
 * between those two places. Dispose releases the storage and the pins, and the base Dispose is
 * reached in both branches.
 */
namespace Ixvotix.AudioLab
{
[System.ComponentModel.Description ( "Abstract base class for all the Audio filters." )]
public class CommonFilter : Vcl.VclComponent
{
/// <summary>
/// Each pin is created with this component as owner and with the name it is registered under; the
/// base initialization runs only after all three pins exist.
/// </summary>
protected void _VCL_InitializeDefaults( bool FormInitSection )
{
	__m_VCL_InputPin = new OpenWire.Proxy.SinkPin ( this, "InputPin" );
	 OpenWire.Proxy.Pin.OWPinRegister ( __m_VCL_InputPin );
	__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin ( this, "OutputPin" );
	 OpenWire.Proxy.Pin.OWPinRegister ( __m_VCL_OutputPin );
	__m_VCL_EnablePin = new OpenWire.Proxy.SinkPin ( this, "EnablePin" );
	 OpenWire.Proxy.Pin.OWPinRegister ( __m_VCL_EnablePin );

	base._VCL_InitializeDefaults ( FormInitSection );
}
//---------------------------------------------------------------------------
public override void _VCL_RegisterPins()
{
	// Re-registers the pin objects currently held in the fields, whether they came from
	// initialization or from the property setters, then defers to the base version.
	OpenWire.Proxy.Pin.OWPinRegister ( __m_VCL_InputPin );
	OpenWire.Proxy.Pin.OWPinRegister ( __m_VCL_OutputPin );
	OpenWire.Proxy.Pin.OWPinRegister ( __m_VCL_EnablePin );
	base._VCL_RegisterPins();
}
//---------------------------------------------------------------------------
public override void _VCL_UnRegisterPins()
{
	// Mirror of _VCL_RegisterPins: each pin is marked deleted before the base version is called.
	OpenWire.Proxy.Pin.OWPinDeleted ( __m_VCL_InputPin );
	OpenWire.Proxy.Pin.OWPinDeleted ( __m_VCL_OutputPin );
	OpenWire.Proxy.Pin.OWPinDeleted ( __m_VCL_EnablePin );
	base._VCL_UnRegisterPins();
}
//---------------------------------------------------------------------------
OpenWire.Proxy.SinkPin __m_VCL_InputPin;
OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
OpenWire.Proxy.SinkPin __m_VCL_EnablePin;
//---------------------------------------------------------------------------
[System.ComponentModel.DesignerSerializationVisibility ( System.ComponentModel.DesignerSerializationVisibility.Visible )]
[System.ComponentModel.Browsable ( true )]
[System.ComponentModel.Category("OpenWire")]
[System.ComponentModel.Description ( "The input pin of the filter." )]
public OpenWire.Proxy.SinkPin InputPin
{
	get { return __m_VCL_InputPin; }
	set 
	{
		// Assigning does not keep the given pin. It builds a new SinkPin owned by this component
		// from value and registers that one, so the getter afterwards returns a different object
		// than the one assigned.
		__m_VCL_InputPin = new OpenWire.Proxy.SinkPin ( this, "InputPin", value );
		OpenWire.Proxy.Pin.OWPinRegister ( InputPin );
	}
}
//---------------------------------------------------------------------------
[System.ComponentModel.DesignerSerializationVisibility ( System.ComponentModel.DesignerSerializationVisibility.Visible )]
[System.ComponentModel.Browsable ( true )]
[System.ComponentModel.Category("OpenWire")]
[System.ComponentModel.Description ( "The output pin of the filter." )]
public OpenWire.Proxy.SourcePin OutputPin
{
	get { return __m_VCL_OutputPin; }
	set 
	{
		// Same replace-and-register pattern as InputPin, using a SourcePin.
		__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin ( this, "OutputPin", value );
		OpenWire.Proxy.Pin.OWPinRegister ( OutputPin );
	}
}
//---------------------------------------------------------------------------
[System.ComponentModel.DesignerSerializationVisibility ( System.ComponentModel.DesignerSerializationVisibility.Visible )]
[System.ComponentModel.Browsable ( true )]
[System.ComponentModel.Category("OpenWire")]
[System.ComponentModel.Description ( "The enable pin of the filter." )]
public OpenWire.Proxy.SinkPin EnablePin
{
	get { return __m_VCL_EnablePin; }
	set 
	{
		__m_VCL_EnablePin = new OpenWire.Proxy.SinkPin ( this, "EnablePin", value );
		OpenWire.Proxy.Pin.OWPinRegister ( EnablePin );
	}
}
//---------------------------------------------------------------------------
[System.ComponentModel.DesignerSerializationVisibility ( System.ComponentModel.DesignerSerializationVisibility.Visible )]
[System.ComponentModel.Editor ( typeof ( Ixvotix.Design.AudioLabBasic.LocalPropertyEditor ), typeof ( System.Drawing.Design.UITypeEditor ) )]
[System.ComponentModel.Browsable ( true )]
[System.ComponentModel.DefaultValue ( true )]
[System.ComponentModel.Description ( "Enables/Disables the filter.")]
public bool Enabled
{
	get
	{
		// Reads pending storage first, then the native property when a handle exists, and returns
		// true when neither applies, which matches the DefaultValue attribute.
		if(__VCL_TMP_Storage__ != null)
			return __VCL_TMP_Storage__.Enabled.Get();

		if( Get_Own_Handle() != 0 )
			return Vcl.Native.Access.VCL_GetIntegerProperty ( Get_VCL_Handle(), "Enabled" ) != 0;

		return true;
	}
	set
	{
		// Without a handle the value must be kept locally, so storage is created on the first
		// write and a later VCL_PopulateFromStorage can hand it to the native object.
		if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		// Whenever storage exists it takes the write, even if a handle has been obtained since.
		// The native property is written only after storage has been cleared.
		if(__VCL_TMP_Storage__ != null)
			__VCL_TMP_Storage__.Enabled.Set(value);
		else
			Vcl.Native.Access.VCL_SetIntegerProperty ( Get_VCL_Handle(), "Enabled", value ? 1 : 0 ) ;
	}
}
//---------------------------------------------------------------------------
public override bool Get_Has_Storage()
{
	return __VCL_TMP_Storage__ != null;
}
//---------------------------------------------------------------------------
class __T_VCL_TMP_STORAGE__
{
    public Vcl.VclTmpStorage<bool> Enabled;
}
//---------------------------------------------------------------------------
__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
//---------------------------------------------------------------------------
public override void VCL_PopulateStorage ( bool InvalidateHandle )
{
	// An existing storage object is kept as it is, so a second call does not overwrite values set
	// since the first call.
	if ( __VCL_TMP_Storage__ == null )
	{
		var Storage = new __T_VCL_TMP_STORAGE__();
		if(Get_Own_Handle() != 0)
		{
			// Enabled is read while the storage field is still null, so this captures the native
			// value; with no handle, nothing is captured.
			Storage.Enabled.Set(Enabled);
		}
			
		__VCL_TMP_Storage__ = Storage;
	}

	base.VCL_PopulateStorage ( InvalidateHandle );
}
//---------------------------------------------------------------------------
public override void VCL_PopulateFromStorage()
{
	if(Get_Own_Handle() != 0)
	{
		// The storage is copied to a local and the field is cleared before values are applied, so
		// the Enabled setter below writes to the native property instead of back into storage.
		var __VCL_TMP_Storage__ = this.__VCL_TMP_Storage__;
		if(__VCL_TMP_Storage__ != null)
		{
			this.__VCL_TMP_Storage__ = null;

			// Only entries that were actually set are pushed; an unassigned entry leaves the
			// native value unchanged.
			if(__VCL_TMP_Storage__.Enabled.IsAssigned())
				Enabled = __VCL_TMP_Storage__.Enabled.Get();

			if(__VCL_TMP_Storage__ is System.IDisposable __VCL_TMP_STORAGE_DISPOSABLE__)
				__VCL_TMP_STORAGE_DISPOSABLE__.Dispose();
		}
	}

	base.VCL_PopulateFromStorage();
}
//---------------------------------------------------------------------------
public CommonFilter ( System.Boolean FormInitSection ) : base ( FormInitSection ) 
{
	_VCL_InitializeDefaults ( FormInitSection );
}
//---------------------------------------------------------------------------
public CommonFilter ( System.ComponentModel.IComponent root ) : base ( root ) 
{
	// A non-null root is passed on as a form-initialization context.
	_VCL_InitializeDefaults ( root != null ) ;
}
//---------------------------------------------------------------------------
public CommonFilter () 
{
	_VCL_InitializeDefaults ( false ) ;
}
//---------------------------------------------------------------------------
protected override void Dispose ( bool __VCL_Dispose ) 
{
	if ( __VCL_Dispose ) 
	{
		try
		{
			// Storage and pin cleanup sit inside try so base.Dispose(true) still runs if one of
			// these steps throws. Each pin is reported deleted before it is disposed.
			if(__VCL_TMP_Storage__ is System.IDisposable __VCL_TMP_STORAGE_DISPOSABLE__)
				__VCL_TMP_STORAGE_DISPOSABLE__.Dispose();
	
			OpenWire.Proxy.Pin.OWPinDeleted ( __m_VCL_InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted ( __m_VCL_OutputPin );
			OpenWire.Proxy.Pin.OWPinDeleted ( __m_VCL_EnablePin );
			
			if(__m_VCL_InputPin is System.IDisposable __m_VCL_InputPin_DISPOSABLE__)
				 __m_VCL_InputPin_DISPOSABLE__.Dispose();

			if(__m_VCL_OutputPin is System.IDisposable __m_VCL_OutputPin_DISPOSABLE__)
				 __m_VCL_OutputPin_DISPOSABLE__.Dispose();

			if(__m_VCL_EnablePin is System.IDisposable __m_VCL_EnablePin_DISPOSABLE__)
				 __m_VCL_EnablePin_DISPOSABLE__.Dispose();
		}
		finally
		{
			base.Dispose( true );
		}
	}
	else
		base.Dispose( false );

} // Dispose
} // CommonFilter
} // Ixvotix.AudioLab
