/*
 * Three component bases are stacked as SinkFilter, CommonFilter and CommonROIFilter, adding
 * OpenWire pins level by level: an input pin, then an output pin and an enable pin, then nothing.
 * Each constructor of the first two runs its class's _VCL_InitializeDefaults, which builds and
 * registers that level's pins before calling the base level's. _VCL_RegisterPins,
 * _VCL_UnRegisterPins and Dispose keep the same order, handling the derived class's pins first and
 * then delegating upward, so each level handles only the pins it declares.
 */
namespace Ixvotix.VideoLab
{
/// <summary>
/// Base for the components that take video on an input pin.
/// </summary>
[System.ComponentModel.Description ( "Abstract base class for all the Video sinks." )]
public class SinkFilter : Vcl.VclComponent
{
/// <summary>
/// Protected and non-virtual: a derived class's method of the same name hides this one and reaches
/// it only through base._VCL_InitializeDefaults. FormInitSection is handed on unchanged to
/// VclComponent.
/// </summary>
protected void _VCL_InitializeDefaults( bool FormInitSection )
{
	__m_VCL_InputPin = new OpenWire.Proxy.SinkPin ( this, "InputPin" );
	OpenWire.Proxy.Pin.OWPinRegister ( __m_VCL_InputPin );
	// The base component's defaults run only after this level's pin exists and is registered.
	base._VCL_InitializeDefaults ( FormInitSection );
}
//---------------------------------------------------------------------------
public override void _VCL_RegisterPins()
{
	// Registers the same pin object kept in the field again, then lets the base register its own
	// pins.
	OpenWire.Proxy.Pin.OWPinRegister ( __m_VCL_InputPin );
	base._VCL_RegisterPins();
}
//---------------------------------------------------------------------------
public override void _VCL_UnRegisterPins()
{
	// The field is not cleared, so a later _VCL_RegisterPins can register this same pin again.
	OpenWire.Proxy.Pin.OWPinDeleted ( __m_VCL_InputPin );
	base._VCL_UnRegisterPins();
}
//---------------------------------------------------------------------------
OpenWire.Proxy.SinkPin __m_VCL_InputPin;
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
		// A new pin is built from the assigned one with this filter as owner and the fixed name.
		__m_VCL_InputPin = new OpenWire.Proxy.SinkPin ( this, "InputPin", value );
		// Registers through the getter, which returns the freshly built pin, not the assigned
		// value.
		OpenWire.Proxy.Pin.OWPinRegister ( InputPin );
	}
}
//---------------------------------------------------------------------------
public SinkFilter ( System.Boolean FormInitSection ) : base ( FormInitSection ) 
{
	_VCL_InitializeDefaults ( FormInitSection );
}
//---------------------------------------------------------------------------
public SinkFilter ( System.ComponentModel.IComponent root ) : base ( root ) 
{
	// A non-null root container makes this a form-initialization construction; a null root passes
	// false.
	_VCL_InitializeDefaults ( root != null ) ;
}
//---------------------------------------------------------------------------
public SinkFilter () 
{
	// The implicit base() call has already set up VclComponent before the pin is created here.
	_VCL_InitializeDefaults ( false ) ;
}
//---------------------------------------------------------------------------
protected override void Dispose ( bool __VCL_Dispose ) 
{
	// Pins are deleted only when __VCL_Dispose is true; when it is false, only the base runs.
	if ( __VCL_Dispose ) 
		OpenWire.Proxy.Pin.OWPinDeleted ( __m_VCL_InputPin );

	// Runs in both cases, after this level's pin has been deleted.
	base.Dispose( __VCL_Dispose );
}
} // SinkFilter

/// <summary>
/// Base for the video filters: video in on the input pin, out on the output pin.
/// </summary>
[System.ComponentModel.Description ( "Abstract base class for all the Video filters." )]
public class CommonFilter : SinkFilter
{
/// <summary>
/// Hides SinkFilter's method: it creates this level's two pins, then calls SinkFilter's version,
/// which creates the input pin.
/// </summary>
protected void _VCL_InitializeDefaults( bool FormInitSection )
{
	__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin ( this, "OutputPin" );
	OpenWire.Proxy.Pin.OWPinRegister ( __m_VCL_OutputPin );
	// EnablePin is a SinkPin, the same pin kind as InputPin, whereas OutputPin is a SourcePin.
	__m_VCL_EnablePin = new OpenWire.Proxy.SinkPin ( this, "EnablePin" );
	OpenWire.Proxy.Pin.OWPinRegister ( __m_VCL_EnablePin );
	base._VCL_InitializeDefaults ( FormInitSection );
}
//---------------------------------------------------------------------------
public override void _VCL_RegisterPins()
{
	// Derived pins come first, then SinkFilter's input pin through the base call.
	OpenWire.Proxy.Pin.OWPinRegister ( __m_VCL_OutputPin );
	OpenWire.Proxy.Pin.OWPinRegister ( __m_VCL_EnablePin );
	base._VCL_RegisterPins();
}
//---------------------------------------------------------------------------
public override void _VCL_UnRegisterPins()
{
	// Deleted in the same order they are registered in _VCL_RegisterPins.
	OpenWire.Proxy.Pin.OWPinDeleted ( __m_VCL_OutputPin );
	OpenWire.Proxy.Pin.OWPinDeleted ( __m_VCL_EnablePin );
	base._VCL_UnRegisterPins();
}
//---------------------------------------------------------------------------
OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
OpenWire.Proxy.SinkPin __m_VCL_EnablePin;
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
		// As with InputPin, the new pin takes this filter as owner and is registered through the
		// getter.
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
public CommonFilter ( System.Boolean FormInitSection ) : base ( FormInitSection ) 
{
	// SinkFilter's constructor has already run by now; this call adds the output and enable pins.
	_VCL_InitializeDefaults ( FormInitSection );
}
//---------------------------------------------------------------------------
public CommonFilter ( System.ComponentModel.IComponent root ) : base ( root ) 
{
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
	// Only the output and enable pins are deleted here; SinkFilter.Dispose, reached through the
	// base call, deletes the input pin.
	if ( __VCL_Dispose ) 
	{
		OpenWire.Proxy.Pin.OWPinDeleted ( __m_VCL_OutputPin );
		OpenWire.Proxy.Pin.OWPinDeleted ( __m_VCL_EnablePin );
	}

	base.Dispose( __VCL_Dispose );
}
} // CommonFilter

/// <summary>
/// Base for the video filters that work on a region of the frame.
/// </summary>
[System.ComponentModel.Description ( "Abstract base class for the Video filters with a region of interest." )]
public class CommonROIFilter : CommonFilter
{
/// <summary>
/// Adds no state: each constructor only forwards, so the pins are exactly those of CommonFilter.
/// </summary>
public CommonROIFilter ( System.Boolean FormInitSection ) : base ( FormInitSection ) 
{
}
//---------------------------------------------------------------------------
public CommonROIFilter ( System.ComponentModel.IComponent root ) : base ( root ) 
{
}
//---------------------------------------------------------------------------
public CommonROIFilter () 
{
}
} // CommonROIFilter
} // Ixvotix.VideoLab
