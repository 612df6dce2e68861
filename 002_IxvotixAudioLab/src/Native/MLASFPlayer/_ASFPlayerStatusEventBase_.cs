/*
 * Bridges a native component's player-status event to managed code. A subclass implements
 * Delegate. AddReffInt allocates a small native block tied to this object and, on the named event
 * of the component handle, registers the shared entry point s_Code with that block's address. When
 * the event fires, the entry point receives the block address and the two integer arguments and
 * passes them to Module1.InvokeASFPlayerStatusEvent. ClearReff resets the event and frees the
 * block, while Dispose frees the block only.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;
using Vcl.Data;
using Vcl.ComponentModel;
using Vcl.Design;
using Vcl.WinForms;
using Vcl.Native;
using Vcl.Data.Native;
using Vcl.Integration;
using Vcl.UnmanagedWindows;
namespace Ixvotix.AudioLab.Native.MLASFPlayer
{
    public unsafe abstract class _ASFPlayerStatusEventBase_ : IDisposable
    {
        protected object mOwner;
        /// <summary>
        /// Null until AddReffInt runs and again after ClearReff. Its address is the data value that
        /// is registered with the event.
        /// </summary>
        protected _CALLBACK_ASFPlayerStatusEvent_ *_m_Dispatcher;

        public _ASFPlayerStatusEventBase_(object aOwner) : base()
        {
            mOwner = aOwner;
        }

        public abstract void Delegate(int P1, ASFPlayerStatus P2);

        /// <summary>
        /// One entry point is shared by every instance. Each instance's block address arrives as p,
        /// so a single static code value serves many objects.
        /// </summary>
        static readonly int s_Code = Vcl.Native.NativeObject.Code(new Action<int, int, int>((p, P1, P2) =>
            Module1.InvokeASFPlayerStatusEvent((_CALLBACK_ASFPlayerStatusEvent_*)p, P1, P2)));

        /// <summary>
        /// Allocates the native callback block, which holds a GC handle of this object, and binds
        /// the component's event to it. A zero handle only allocates the block.
        /// </summary>
        protected void AddReffInt(int aHandle, string aEventName)
        {
            ReleaseDispatcher();
            // Four bytes, the Size declared for the block struct.
            _m_Dispatcher = (_CALLBACK_ASFPlayerStatusEvent_*)Module1.AllocateMemory(4);
            Module1.AllocateASFPlayerStatusRef((ASFPlayerStatusRef*)_m_Dispatcher, this);
            if(aHandle != 0)
                Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, s_Code, (int)_m_Dispatcher);
        }

        void ReleaseDispatcher()
        {
            if(_m_Dispatcher != null)
            {
                _CALLBACK_ASFPlayerStatusEvent_ *p = _m_Dispatcher;
                Module1.FreeASFPlayerStatusCallback(p);
                Module1.delete(p);
            }
        }

        public void ClearReff(int aHandle, string aEventName)
        {
            if(aHandle != 0)
                Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, 0, 0);
            if(_m_Dispatcher != null)
            {
                _CALLBACK_ASFPlayerStatusEvent_ *p = _m_Dispatcher;
                Module1.FreeASFPlayerStatusCallback(p);
                Module1.delete(p);
            }
            // Nulling here keeps a later Dispose or AddReffInt from freeing the same block twice.
            _m_Dispatcher = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool r)
        {
            if(r)
            {
                if(_m_Dispatcher != null)
                {
                    _CALLBACK_ASFPlayerStatusEvent_ *p = _m_Dispatcher;
                    Module1.FreeASFPlayerStatusCallback(p);
                    Module1.delete(p);
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
