/*
 * Opens the native "TVLHoughLines" object and forwards its line detection notification to the
 * LinesDetect .NET event. Each handler add or remove updates the delegate and re-registers it with
 * a dispatch object under "OnLinesDetect". The registration is rechecked when stored values are
 * pushed and cleared before disposal.
 */
using System.Drawing;
using System.ComponentModel;

namespace Ixvotix.VisionLab
{
[ToolboxItem(true)]
[DesignerAttribute( typeof(Ixvotix.Design.VisionLab.LocalComponentDesigner))]
[TypeConverter( typeof(Vcl.VCLCopmonentConverter) )]
[ToolboxBitmap( typeof(Ixvotix.VisionLab.HoughLines) )]
[Description( "Finds lines in the image using Hough transform." )]
public class HoughLines : BasicHoughLines
{
public override void VCL_PopulateFromStorage()
{
	if( Get_Own_Handle() != 0 )
		__m_VCL_OnLinesDetectDispatch.CheckReff( Get_Own_Handle(), "OnLinesDetect", __m_VCL_OnLinesDetect );

	base.VCL_PopulateFromStorage();
}

[DescriptionAttribute( "Occurs each time lines are detected." )]
public event HoughNotifyEvent LinesDetect
{
	add
	{
		// The combined delegate, not only the new handler, is passed on, so the dispatch gets the
		// full current list.
		__m_VCL_OnLinesDetect += value;
		__m_VCL_OnLinesDetectDispatch.AddReff( Get_Own_Handle(), "OnLinesDetect", __m_VCL_OnLinesDetect );
	}

	remove
	{
		__m_VCL_OnLinesDetect -= value;
		__m_VCL_OnLinesDetectDispatch.RemoveReff( Get_Own_Handle(), "OnLinesDetect", __m_VCL_OnLinesDetect );
	}
}

HoughNotifyEvent __m_VCL_OnLinesDetect;
Ixvotix.VisionLab.Native.VLHoughLines._HoughNotifyEvent_ __m_VCL_OnLinesDetectDispatch;

protected void _VCL_InitializeDefaults( bool FormInitSection )
{
	Ixvotix.VisionLab.Native.TVLHoughLines._LoagVCLLibrary_();
	// Only OpenVcl depends on m_InUpdate; the dispatch object is created in either case.
	if( m_InUpdate == 0 ) OpenVcl("TVLHoughLines", FormInitSection); __m_VCL_OnLinesDetectDispatch = new Ixvotix.VisionLab.Native.VLHoughLines._HoughNotifyEvent_( this );
	base._VCL_InitializeDefaults( FormInitSection );
}

public HoughLines( bool FormInitSection ) : base( FormInitSection )
{
	try
	{
		_VCL_InitializeDefaults( FormInitSection );
	}
	catch
	{
		base.Dispose( true );
		throw;
	}
}

public HoughLines( System.ComponentModel.IComponent root ) : base( root )
{
	try
	{
	_VCL_InitializeDefaults( root != null );
	}
	catch
	{
		base.Dispose( true );
		throw;
	}
}

public HoughLines()
{
	try
	{
		_VCL_InitializeDefaults( false );
	}
	catch
	{
		base.Dispose( true );
		throw;
	}
}

void __BeforeDestruction__()
{
	__m_VCL_OnLinesDetectDispatch.ClearReff( Get_Own_Handle(), "OnLinesDetect" );
}

protected override void Dispose( bool disposing )
{
	if( disposing )
	try
	{
		// Clears the handler registration before the base disposal runs.
		__BeforeDestruction__();
	}
	finally
	{
		base.Dispose( true );
	}
	else base.Dispose( false );
}

}
}
