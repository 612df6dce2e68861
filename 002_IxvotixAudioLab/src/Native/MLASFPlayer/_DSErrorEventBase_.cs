/*
 * Binds the player's DS error event to a managed handler. A subclass implements Delegate, which
 * receives an int, a string, another int and a by-reference flag. AddReffInt must run before the
 * event can reach this object. ClearReff resets the component's event property to zero and frees
 * the block. Dispose frees the block without touching the component.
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
    public unsafe abstract class _DSErrorEventBase_ : IDisposable
    {
        protected object mOwner;
        protected _CALLBACK_DSErrorEvent_ *_m_Dispatcher;

        public _DSErrorEventBase_(object aOwner) : base()
        {
            mOwner = aOwner;
        }

        public abstract void Delegate(int P1, string P2, int P3, ref bool P4);

        /// <summary>
        /// P2 and P4 arrive as raw addresses. They are cast to sbyte* and int* and handed as they
        /// are to Module1.InvokeASFPlayerDSErrorEvent, so the string and the flag cross as native
        /// pointers, not as managed values.
        /// </summary>
        static readonly int s_Code = Vcl.Native.NativeObject.Code(new Action<int, int, IntPtr, int, IntPtr>((p, P1, P2, P3, P4) =>
            Module1.InvokeASFPlayerDSErrorEvent((_CALLBACK_DSErrorEvent_*)p, P1, (sbyte*)P2, P3, (int*)P4)));

        /// <summary>
        /// Allocates the native callback block, which holds a GC handle of this object, and binds
        /// the component's event to it. A zero handle only allocates the block.
        /// </summary>
        protected void AddReffInt(int aHandle, string aEventName)
        {
            // Frees any earlier block, so a repeated call does not leave the old handle allocated.
            // The next line overwrites the pointer, so ReleaseDispatcher need not null it.
            ReleaseDispatcher();
            _m_Dispatcher = (_CALLBACK_DSErrorEvent_*)Module1.AllocateMemory(4);
            Module1.AllocateASFPlayerDSErrorRef((ASFPlayerDSErrorRef*)_m_Dispatcher, this);
            if(aHandle != 0)
                Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, s_Code, (int)_m_Dispatcher);
        }

        void ReleaseDispatcher()
        {
            if(_m_Dispatcher != null)
            {
                _CALLBACK_DSErrorEvent_ *p = _m_Dispatcher;
                Module1.FreeASFPlayerDSErrorCallback(p);
                Module1.delete(p);
            }
        }

        public void ClearReff(int aHandle, string aEventName)
        {
            // Unbinds before freeing, so the component no longer has the event set to the block's
            // address once that block is released.
            if(aHandle != 0)
                Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, 0, 0);
            if(_m_Dispatcher != null)
            {
                _CALLBACK_DSErrorEvent_ *p = _m_Dispatcher;
                Module1.FreeASFPlayerDSErrorCallback(p);
                Module1.delete(p);
            }
            // Without this reset, a later Dispose or AddReffInt would free the same block a second
            // time.
            _m_Dispatcher = null;
        }

        /// <summary>
        /// Only the disposing path frees the block. Neither the pointer nor the component's event
        /// property is reset here; ClearReff is the member that unbinds.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool r)
        {
            if(r)
            {
                if(_m_Dispatcher != null)
                {
                    _CALLBACK_DSErrorEvent_ *p = _m_Dispatcher;
                    Module1.FreeASFPlayerDSErrorCallback(p);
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
namespace Ixvotix.AudioLab.Native.MLASFPlayer
{
    // Native callback blocks of the player's events: a GC handle of the dispatcher at offset 0.
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct _CALLBACK_DSErrorEvent_ { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct _CALLBACK_ASFPlayerStatusEvent_ { }
}
