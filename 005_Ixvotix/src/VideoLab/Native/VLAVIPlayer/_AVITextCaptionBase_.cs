/*
 * _AVITextCaptionBase_ is an abstract disposable base that keeps an owner object and a pointer to
 * a native caption dispatcher. Subclasses supply Delegate(int, string). ClearReff resets a named
 * method property on a nonzero handle and frees the dispatcher. Dispose(true) frees the dispatcher
 * alone, and the finalizer's Dispose(false) frees nothing.
 */
using System;
using System.Runtime.InteropServices;
using Vcl.Native;

namespace Ixvotix.VideoLab.Native.VLAVIPlayer
{
public abstract class _AVITextCaptionBase_ : IDisposable
{
    protected object mOwner = null;
    /// <summary>
    /// The dispatcher pointer is owned here. It is freed through FreeAviCaptionCallback and
    /// Module1.delete, then set to null.
    /// </summary>
    protected unsafe _CALLBACK_AVITextCaption_ * _m_Dispatcher = null;
//---------------------------------------------------------------------------
    public abstract void Delegate( int P1, string P2 );

//---------------------------------------------------------------------------
    public _AVITextCaptionBase_( object aOwner )
    {
        mOwner = aOwner;
    }

    ~_AVITextCaptionBase_()
    {
        Dispose( false );
    }

//---------------------------------------------------------------------------
    public unsafe void ClearReff( int aHandle, string aEventName )
    {
        // A zero handle skips the property reset, but the dispatcher is still freed below.
        if( aHandle != 0 )
            Vcl.Native.Access.VCL_SetMethodProperty( aHandle, aEventName, 0, 0 );

        _CALLBACK_AVITextCaption_ * _dispatcher = _m_Dispatcher;
        if( _dispatcher != null )
        {
            // The callback is freed before delete, so FreeAviCaptionCallback still receives the
            // dispatcher before its memory is released.
            Module1.FreeAviCaptionCallback( _dispatcher );
            Module1.delete( _dispatcher );
        }

        // Setting the pointer to null makes a later ClearReff or Dispose skip the free, so the
        // dispatcher is released once.
        _m_Dispatcher = null;
    }

//---------------------------------------------------------------------------    
    protected virtual unsafe void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
    {
        // Only an explicit Dispose frees the dispatcher. When called from the finalizer, disposing
        // is false and this branch is skipped.
        if( disposing )
        {
            _CALLBACK_AVITextCaption_ * _dispatcher = _m_Dispatcher;
            if( _dispatcher != null )
            {
                Module1.FreeAviCaptionCallback( _dispatcher );
                Module1.delete( _dispatcher );
            }

            _m_Dispatcher = null;
        }
    }

//---------------------------------------------------------------------------
    public void Dispose()
    {
        this.Dispose( true );
        // The dispatcher is already handled by this point, so the finalizer is suppressed.
        GC.SuppressFinalize( this );
    }     
}
}
