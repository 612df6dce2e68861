/*
 * Wraps a native filter object that is opened by class name and builds on CommonFilter. Its
 * SynchronizeType setting is buffered locally until a native handle exists. Three events (data
 * received, start and stop) are bridged to native callbacks through dispatcher objects, which are
 * keyed by the handle and by the native event name. On each add or remove, handlers are combined
 * into one delegate per event and handed to the dispatcher; they are handed over again through
 * CheckReff when stored values are applied to a handle. The Send methods forward start, resume,
 * stop and data commands to the native object through the handle.
 */
using System;
using Vcl;

namespace Ixvotix.AudioLab
{
[System.Drawing.ToolboxBitmap ( typeof ( GenericFilter ) )]
[System.ComponentModel.ToolboxItem(true)]
[System.ComponentModel.TypeConverter ( typeof ( Vcl.VCLCopmonentConverter ) )]
[System.ComponentModel.Description ( "User defined filter for Audio data.")]
public class GenericFilter : CommonFilter
{
protected void _VCL_InitializeDefaults(bool FormInitSection)
{
	// Runs first on every initialization, before OpenVcl requests the native object.
	Ixvotix.AudioLab.Native.TALGenericFilter._LoagVCLLibrary_();

	// The native object is opened only when m_InUpdate is zero; the base initialization and the
	// creation of the dispatchers run either way.
	if(m_InUpdate == 0)
		OpenVcl("TALGenericVCFilter", FormInitSection);

	base._VCL_InitializeDefaults( FormInitSection );

	// The dispatchers must exist before any event add or remove and before
	// VCL_PopulateFromStorage, since those call into them without null checks.
	__m_VCL_ProcessDataDispatch = new Ixvotix.AudioLab.Native.SLGenericFilter._ProcessDataEvent_();
	__m_VCL_StartedDispatch = new Ixvotix.AudioLab.Native.SLGenericFilter._StartEvent_();
	__m_VCL_StoppedDispatch = new Ixvotix.AudioLab.Native.SLGenericFilter._StopEvent_();
}
//---------------------------------------------------------------------------
public override void _VCL_RegisterPins()
{
	base._VCL_RegisterPins();
}
//---------------------------------------------------------------------------
public override void _VCL_UnRegisterPins()
{
	base._VCL_UnRegisterPins();
}
//---------------------------------------------------------------------------
public override bool Get_Has_Storage()
{
	// Reports only this class's storage field. CommonFilter keeps its own separate field for
	// Enabled, and this override does not consult it.
	return __VCL_TMP_Storage__ != null;
}

//---------------------------------------------------------------------------
class __T_VCL_TMP_STORAGE__
{
    public Vcl.VclTmpStorage<Ixvotix.SignalLab.SynchronizeType> SynchronizeType;
}
//---------------------------------------------------------------------------
__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
//---------------------------------------------------------------------------
public override void VCL_PopulateStorage ( bool InvalidateHandle )
{
	if ( __VCL_TMP_Storage__ == null )
	{
		var Storage = new __T_VCL_TMP_STORAGE__();
		if(Get_Own_Handle() != 0)
		{
			// Read while the storage field is still null, so the getter returns the native value.
			Storage.SynchronizeType.Set(SynchronizeType);
		}
			
		__VCL_TMP_Storage__ = Storage;
	}

	// Runs after SynchronizeType has been captured, so the base class captures Enabled next.
	base.VCL_PopulateStorage ( InvalidateHandle );
}
//---------------------------------------------------------------------------
public override void VCL_PopulateFromStorage()
{
	if(Get_Own_Handle() != 0)
	{
		var __VCL_TMP_Storage__ = this.__VCL_TMP_Storage__;
		if(__VCL_TMP_Storage__ != null)
		{
			// Cleared before values are applied so the SynchronizeType setter writes through to
			// the native property rather than into storage.
			this.__VCL_TMP_Storage__ = null;

			if(__VCL_TMP_Storage__.SynchronizeType.IsAssigned())
				SynchronizeType = __VCL_TMP_Storage__.SynchronizeType.Get();

			if(__VCL_TMP_Storage__ is System.IDisposable __VCL_TMP_STORAGE_DISPOSABLE__)
				__VCL_TMP_STORAGE_DISPOSABLE__.Dispose();
		}
		// Handlers added while the handle was zero reached AddReff with zero. Here each dispatcher
		// receives the real handle, the native event name and the full current delegate.
		__m_VCL_StartedDispatch.CheckReff ( Get_Own_Handle(), "OnStart", __m_VCL_Started );
		__m_VCL_StoppedDispatch.CheckReff ( Get_Own_Handle(), "OnStop", __m_VCL_Stopped );

		__m_VCL_ProcessDataDispatch.CheckReff ( Get_Own_Handle(), "OnProcessData", __m_VCL_ProcessData );
	}

	// The base class then applies Enabled from its own storage.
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
			if(__VCL_TMP_Storage__ is System.IDisposable __VCL_TMP_STORAGE_DISPOSABLE__)
				__VCL_TMP_STORAGE_DISPOSABLE__.Dispose();

			// Native event links are cleared by name using the handle as it stands before
			// base.Dispose(true) runs.
			__m_VCL_ProcessDataDispatch.ClearReff ( Get_Own_Handle(), "OnProcessData" );
			__m_VCL_StartedDispatch.ClearReff ( Get_Own_Handle(), "OnStart" );
			__m_VCL_StoppedDispatch.ClearReff ( Get_Own_Handle(), "OnStop" );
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
Ixvotix.SignalLab.SynchronizeType __m_VCL_SynchronizeType;
[System.ComponentModel.DesignerSerializationVisibility ( System.ComponentModel.DesignerSerializationVisibility.Visible )]
[System.ComponentModel.Browsable ( true )]
[System.ComponentModel.DefaultValue ( Ixvotix.SignalLab.SynchronizeType.None )]
[System.ComponentModel.Description ( "Specifies the type of thread buffer synchronization." )]
public Ixvotix.SignalLab.SynchronizeType SynchronizeType
{
	get
	{
		if(__VCL_TMP_Storage__ != null)
			return __VCL_TMP_Storage__.SynchronizeType.Get();

		if( Get_Own_Handle() != 0 )
			return (Ixvotix.SignalLab.SynchronizeType)Vcl.Native.Access.VCL_GetIntegerProperty ( Get_VCL_Handle(), "SynchronizeType" );

		// With neither storage nor a handle, the value falls back to the __m_VCL_SynchronizeType
		// field.
		return __m_VCL_SynchronizeType;
	}
	set
	{
		// Same storage-first rule as Enabled: the value is written locally until a handle exists
		// and the storage has been applied and cleared.
		if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

		if(__VCL_TMP_Storage__ != null)
			__VCL_TMP_Storage__.SynchronizeType.Set(value);
		else
			Vcl.Native.Access.VCL_SetIntegerProperty ( Get_VCL_Handle(), "SynchronizeType", ( int )( value ) ) ;
	}
}
//---------------------------------------------------------------------------
[System.ComponentModel.Description ( "Occurs when a data buffer is received." )]
public event AudioProcessDataEvent ProcessData
{
	add
	{
		// Each add or remove keeps one combined delegate per event. The new combination is handed
		// to the dispatcher with the current handle, and it is null once the last handler is
		// removed.
		var oldEvent = __m_VCL_ProcessData;
		AudioProcessDataEvent newEvent = (AudioProcessDataEvent)System.Delegate.Combine ( oldEvent, value );
		__m_VCL_ProcessData = newEvent;
		__m_VCL_ProcessDataDispatch.AddReff ( Get_Own_Handle(), "OnProcessData", newEvent );
	}
	remove
	{
		var oldEvent = __m_VCL_ProcessData;
		AudioProcessDataEvent newEvent = (AudioProcessDataEvent)System.Delegate.Remove ( oldEvent, value );
		__m_VCL_ProcessData = newEvent;
		__m_VCL_ProcessDataDispatch.RemoveReff ( Get_Own_Handle(), "OnProcessData", newEvent );
	}
}
//---------------------------------------------------------------------------
AudioProcessDataEvent __m_VCL_ProcessData = null;
Ixvotix.AudioLab.Native.SLGenericFilter._ProcessDataEvent_
	__m_VCL_ProcessDataDispatch;
//---------------------------------------------------------------------------
[System.ComponentModel.Description ( "Occurs when the data pumping starts." )]
public event AudioStartEvent Started
{
	add
	{
		var oldEvent = __m_VCL_Started;
		AudioStartEvent newEvent = (AudioStartEvent)System.Delegate.Combine ( oldEvent, value );
		__m_VCL_Started = newEvent;
		__m_VCL_StartedDispatch.AddReff ( Get_Own_Handle(), "OnStart", newEvent );
	}
	remove
	{
		var oldEvent = __m_VCL_Started;
		AudioStartEvent newEvent = (AudioStartEvent)System.Delegate.Remove ( oldEvent, value );
		__m_VCL_Started = newEvent;
		__m_VCL_StartedDispatch.RemoveReff ( Get_Own_Handle(), "OnStart", newEvent );
	}
}
//---------------------------------------------------------------------------
AudioStartEvent __m_VCL_Started = null;
Ixvotix.AudioLab.Native.SLGenericFilter._StartEvent_
	__m_VCL_StartedDispatch;
//---------------------------------------------------------------------------
[System.ComponentModel.Description ( "Occurs when the data pumping stops." )]
public event System.EventHandler Stopped
{
	add
	{
		var oldEvent = __m_VCL_Stopped;
		System.EventHandler newEvent = (System.EventHandler)System.Delegate.Combine ( oldEvent, value );
		__m_VCL_Stopped = newEvent;
		__m_VCL_StoppedDispatch.AddReff ( Get_Own_Handle(), "OnStop", newEvent );
	}
	remove
	{
		var oldEvent = __m_VCL_Stopped;
		System.EventHandler newEvent = (System.EventHandler)System.Delegate.Remove ( oldEvent, value );
		__m_VCL_Stopped = newEvent;
		__m_VCL_StoppedDispatch.RemoveReff ( Get_Own_Handle(), "OnStop", newEvent );
	}
}
//---------------------------------------------------------------------------
System.EventHandler __m_VCL_Stopped = null;
Ixvotix.AudioLab.Native.SLGenericFilter._StopEvent_
	__m_VCL_StoppedDispatch;
//---------------------------------------------------------------------------
public void SendStartCommand ( int ABitsPerSample, int AChannelsCount, int ABufferSize, float ARate )
{
	// The format arguments are forwarded unchanged, and the handle is whatever Get_Own_Handle
	// returns, including zero before a native object exists.
	Ixvotix.AudioLab.Native.TALGenericFilter.SendStartCommand ( Get_Own_Handle(), ABitsPerSample, AChannelsCount, ABufferSize, ARate );
}
//---------------------------------------------------------------------------
public void SendResumeCommand ()
{
	Ixvotix.AudioLab.Native.TALGenericFilter.SendResumeCommand ( Get_Own_Handle() );
}
//---------------------------------------------------------------------------
public void SendStopCommand ()
{
	Ixvotix.AudioLab.Native.TALGenericFilter.SendStopCommand ( Get_Own_Handle() );
}
//---------------------------------------------------------------------------
public void SendData ( AudioBuffer OutBuffer )
{
	// Like the commands above, this only adds the handle to the native call.
	Ixvotix.AudioLab.Native.TALGenericFilter.SendData ( Get_Own_Handle(), OutBuffer );
}

} // GenericFilter
} // Ixvotix.AudioLab
