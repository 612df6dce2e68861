/*
 * Links video buffers received by the native TVLGenericFilter to managed ProcessData handlers.
 * Every constructor runs _VCL_InitializeDefaults, which loads the native library, opens the
 * object, initialises the CommonFilter base and then creates the dispatcher for the native
 * OnProcessData event. The event accessors keep the combined delegate in __m_VCL_ProcessData and
 * pass it to that dispatcher. VCL_PopulateFromStorage hands the delegate over again once a handle
 * exists, and Dispose clears it before the base closes the object.
 */
namespace Ixvotix.VideoLab
{
/// <summary>
/// Video filter whose processing is done by its ProcessData handlers. It wraps the native
/// TVLGenericFilter object.
/// </summary>
[System.Drawing.ToolboxBitmap ( typeof ( GenericFilter ) )]
[System.ComponentModel.ToolboxItem(true)]
[System.ComponentModel.TypeConverter ( typeof ( Vcl.VCLCopmonentConverter ) )]
[System.ComponentModel.Description ( "User defined filter for Video data.")]
public class GenericFilter : CommonFilter
{
protected void _VCL_InitializeDefaults(bool FormInitSection)
{
	Ixvotix.VideoLab.Native.TVLGenericFilter._LoagVCLLibrary_();
	if(m_InUpdate == 0)
		OpenVcl("TVLGenericFilter", FormInitSection);

	base._VCL_InitializeDefaults( FormInitSection );
	// The dispatcher is created after the base initialisation and before any handler can be added,
	// because the event accessors call it without a null check.
	__m_VCL_ProcessDataDispatch = new Ixvotix.VideoLab.Native.SLGenericFilter._ProcessDataEvent_();
}
//---------------------------------------------------------------------------
public override void VCL_PopulateFromStorage()
{
	// Handlers added before the handle existed are attached to it now.
	if(Get_Own_Handle() != 0)
		__m_VCL_ProcessDataDispatch.CheckReff ( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );

	base.VCL_PopulateFromStorage();
}
//---------------------------------------------------------------------------
public GenericFilter ( System.Boolean FormInitSection ) : base ( FormInitSection ) 
{
	_VCL_InitializeDefaults ( FormInitSection );
}
//---------------------------------------------------------------------------
public GenericFilter ( System.ComponentModel.IComponent root ) : base ( root ) 
{
	_VCL_InitializeDefaults ( root != null ) ;
}
//---------------------------------------------------------------------------
public GenericFilter () 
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
			// Handlers are detached while the handle is still open; the finally block runs the
			// base close even if this throws.
			__m_VCL_ProcessDataDispatch.ClearReff ( Get_Own_Handle(), "OnProcessData" );
		}
		finally
		{
			base.Dispose( true );
		}
	}
	else
		base.Dispose( false );

} // Dispose
//---------------------------------------------------------------------------
[System.ComponentModel.Description ( "Occurs when a data buffer is received." )]
public event VideoProcessDataEvent ProcessData
{
	add
	{
		VideoProcessDataEvent newEvent = (VideoProcessDataEvent)System.Delegate.Combine ( __m_VCL_ProcessData, value );
		__m_VCL_ProcessData = newEvent;
		// The whole combined list goes to the dispatcher, with a handle that may still be zero.
		__m_VCL_ProcessDataDispatch.AddReff ( Get_Own_Handle(), "OnProcessData", newEvent );
	}
	remove
	{
		VideoProcessDataEvent newEvent = (VideoProcessDataEvent)System.Delegate.Remove ( __m_VCL_ProcessData, value );
		__m_VCL_ProcessData = newEvent;
		// Removing the last handler passes null to RemoveReff.
		__m_VCL_ProcessDataDispatch.RemoveReff ( Get_Own_Handle(), "OnProcessData", newEvent );
	}
}
//---------------------------------------------------------------------------
VideoProcessDataEvent __m_VCL_ProcessData = null;
Ixvotix.VideoLab.Native.SLGenericFilter._ProcessDataEvent_
	__m_VCL_ProcessDataDispatch;

} // GenericFilter
} // Ixvotix.VideoLab
