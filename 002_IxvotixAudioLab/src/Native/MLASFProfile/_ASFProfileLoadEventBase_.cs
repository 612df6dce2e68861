/*
 * Binds a native profile-load event to a managed handler that a subclass supplies through
 * Delegate; both of its arguments, an int and a flag, are by reference. AddReffInt allocates a
 * four-byte block tied to this object and, for a nonzero handle, registers the shared entry point
 * together with the block's address. ClearReff resets the event and frees the block. Dispose frees
 * the block only.
 */
using System;
using System.Runtime.InteropServices;
using Vcl.Native;
namespace Ixvotix.AudioLab.Native.MLASFProfile
{
    public unsafe abstract class _ASFProfileLoadEventBase_ : IDisposable
    {
        protected object mOwner;
        protected _CALLBACK_ASFProfileLoadEvent_ *_m_Dispatcher;

        public _ASFProfileLoadEventBase_(object aOwner) : base()
        {
            mOwner = aOwner;
        }

        public abstract void Delegate(ref int P1, ref bool P2);

        /// <summary>
        /// Both arguments come in as addresses and are passed on as int pointers to
        /// Module1.InvokeASFProfileLoadEvent, together with the block that p points to.
        /// </summary>
        static readonly int s_Code = Vcl.Native.NativeObject.Code(new Action<int, IntPtr, IntPtr>((p, P1, P2) =>
            Module1.InvokeASFProfileLoadEvent((_CALLBACK_ASFProfileLoadEvent_*)p, (int*)P1, (int*)P2)));

        /// <summary>
        /// Allocates the native callback block, which holds a GC handle of this object, and binds
        /// the component's event to it. A zero handle only allocates the block.
        /// </summary>
        protected void AddReffInt(int aHandle, string aEventName)
        {
            // Releasing first means calling AddReffInt again replaces the block instead of keeping
            // two allocated.
            ReleaseDispatcher();
            _m_Dispatcher = (_CALLBACK_ASFProfileLoadEvent_*)Module1.AllocateMemory(4);
            Module1.AllocateASFProfileLoadRef((ASFProfileLoadRef*)_m_Dispatcher, this);
            if(aHandle != 0)
                Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, s_Code, (int)_m_Dispatcher);
        }

        void ReleaseDispatcher()
        {
            if(_m_Dispatcher != null)
            {
                _CALLBACK_ASFProfileLoadEvent_ *p = _m_Dispatcher;
                Module1.FreeASFProfileLoadCallback(p);
                Module1.delete(p);
            }
        }

        public void ClearReff(int aHandle, string aEventName)
        {
            if(aHandle != 0)
                Vcl.Native.Access.VCL_SetMethodProperty(aHandle, aEventName, 0, 0);
            if(_m_Dispatcher != null)
            {
                _CALLBACK_ASFProfileLoadEvent_ *p = _m_Dispatcher;
                Module1.FreeASFProfileLoadCallback(p);
                Module1.delete(p);
            }
            // Without this reset, a later Dispose would free the same block a second time.
            _m_Dispatcher = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool r)
        {
            if(r)
            {
                if(_m_Dispatcher != null)
                {
                    _CALLBACK_ASFProfileLoadEvent_ *p = _m_Dispatcher;
                    Module1.FreeASFProfileLoadCallback(p);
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
namespace Ixvotix.AudioLab.Native.MLASFProfile
{
    // Native callback block of the profile's event: a GC handle of the dispatcher at offset 0.
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct _CALLBACK_ASFProfileLoadEvent_ { }
}
