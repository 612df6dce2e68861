using System;
using System.Runtime.InteropServices;
using Vcl.Native;
namespace Ixvotix.AudioLab.Native.MLASFProfile
{
    /// <summary>
    /// Base for handlers of profile-load notifications; owns the native callback held in
    /// _m_Dispatcher.
    /// </summary>
    public unsafe abstract class _ASFProfileLoadEventBase_ : IDisposable
    {
        protected object mOwner;
        protected _CALLBACK_ASFProfileLoadEvent_ *_m_Dispatcher;

        public _ASFProfileLoadEventBase_(object aOwner) : base()
        {
            mOwner = aOwner;
        }

        /// <summary>
        /// Both arguments are passed by reference, so the handler's changes return to the native
        /// caller.
        /// </summary>
        public abstract void Delegate(ref int P1, ref bool P2);

        void ReleaseDispatcher()
        {
            if(_m_Dispatcher != null)
            {
                _CALLBACK_ASFProfileLoadEvent_ *p = _m_Dispatcher;
                Module1.DeleteASFProfileLoadEvent(p);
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
                Module1.DeleteASFProfileLoadEvent(p);
                Module1.delete(p);
            }
            // Cleared after the free so a second ClearReff or a Dispose does not release it again.
            _m_Dispatcher = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool r)
        {
            if(r)
            {
                if(_m_Dispatcher != null)
                {
                    _CALLBACK_ASFProfileLoadEvent_ *p = _m_Dispatcher;
                    Module1.DeleteASFProfileLoadEvent(p);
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
