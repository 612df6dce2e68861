/*
 * Two abstract bases each own a native callback dispatcher for an event. In one the delegate
 * receives only a sender, and in the other, for raw caption data, it also receives a string.
 * Subclasses implement Delegate, and the base assigns _m_Dispatcher only to null, so the base's
 * job is tearing the dispatcher down. Teardown passes the pointer to the matching Module1 Destroy
 * function, then frees it with Module1.delete. ClearReff first detaches the named event property
 * from a handle. After ClearReff or Dispose the field is null, so later teardown calls skip the
 * native work.
 */
using System;
using Ixvotix.VideoLab.Native.VLDSCapture;

using System.Runtime.InteropServices;

#pragma warning disable 0108 
namespace Ixvotix.VideoLab.Native.VLDSCapture
{
public abstract class _EventHandlerBase_ : IDisposable
{
    /// <summary>
    /// Null means no dispatcher is held, and each teardown path checks for null before destroying.
    /// </summary>
    protected unsafe _CALLBACK_EventHandler_ * _m_Dispatcher;
    protected Object mOwner;

    #region EventHandlerDelegate
    public abstract void Delegate(Int32 aSender);

    #endregion

    public _EventHandlerBase_ ( Object aOwner )
    {
        mOwner = aOwner;
    }
    unsafe private void ReleaseDispatcher()
    {
        _CALLBACK_EventHandler_* dispatcher = _m_Dispatcher;
        if(dispatcher != null)
        {
            Module1.DestroyCaptureEventCallback(dispatcher, 0);
            Module1.delete((void*)dispatcher);
        }
    }
    /// <summary>
    /// The handle step runs only when aHandle is non-zero and passes zeros to VCL_SetMethodProperty
    /// for aEventName; dispatcher teardown runs whatever the handle is.
    /// </summary>
    unsafe public void ClearReff(int aHandle, String aEventName) 
    {
        if(aHandle != 0)
        {
            Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, 0, 0);
        }
        _CALLBACK_EventHandler_* p = _m_Dispatcher;
        if (p != null)
        {
            // Destroy must receive the pointer before delete frees it, because swapping the two
            // calls would hand freed memory to the native side.
            Module1.DestroyCaptureEventCallback(p, 0);
            Module1.delete((void*)p);
        }
        // Nulling here makes a later Dispose or a repeated ClearReff skip the native calls,
        // instead of destroying the same pointer twice.
        _m_Dispatcher = null;
    }

    protected virtual unsafe void Dispose( [MarshalAs(UnmanagedType.U1)] Boolean disposing )
    {
        // With disposing false nothing is released, so native cleanup relies on Dispose() or
        // ClearReff being called explicitly.
        if ( disposing != false)
        {
            _CALLBACK_EventHandler_* dispatcher = _m_Dispatcher;
            if (dispatcher != null)
            {
                Module1.DestroyCaptureEventCallback(dispatcher, 0);
                Module1.delete((void*)dispatcher);
                _m_Dispatcher = null;
            }
        }
    }

    public void Dispose()
    {
        // Take yourself off the Finalization queue to prevent finalization 
        // code for this object from executing a second time.
        Dispose(true);
        GC.SuppressFinalize ( this );
    }

}
public abstract class _OnRawCaptionDataBase_ : IDisposable
{
    protected unsafe _CALLBACK_OnRawCaptionData_ * _m_Dispatcher;
    protected Object mOwner;

    #region OnRawCaptionDataDelegate
    public abstract void Delegate(Int32 aSender, String aData);

    #endregion

    public _OnRawCaptionDataBase_ ( Object aOwner )
    {
        mOwner = aOwner;
    }
    unsafe private void ReleaseDispatcher()
    {
        _CALLBACK_OnRawCaptionData_* dispatcher = _m_Dispatcher;
        if(dispatcher != null)
        {
            Module1.DestroyRawCaptionCallback(dispatcher, 0);
            Module1.delete((void*)dispatcher);
        }
    }
    unsafe public void ClearReff(int aHandle, String aEventName) 
    {
        if(aHandle != 0)
        {
            Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, 0, 0);
        }
        _CALLBACK_OnRawCaptionData_* p = _m_Dispatcher;
        if (p != null)
        {
            Module1.DestroyRawCaptionCallback(p, 0);
            Module1.delete((void*)p);
        }
        _m_Dispatcher = null;
    }

    protected virtual unsafe void Dispose( [MarshalAs(UnmanagedType.U1)] Boolean disposing )
    {
        if ( disposing != false)
        {
            _CALLBACK_OnRawCaptionData_* dispatcher = _m_Dispatcher;
            if (dispatcher != null)
            {
                Module1.DestroyRawCaptionCallback(dispatcher, 0);
                Module1.delete((void*)dispatcher);
                _m_Dispatcher = null;
            }
        }
    }

    public void Dispose()
    {
        // Take yourself off the Finalization queue to prevent finalization 
        // code for this object from executing a second time.
        Dispose(true);
        GC.SuppressFinalize ( this );
    }

}
} // VLDSCapture 
