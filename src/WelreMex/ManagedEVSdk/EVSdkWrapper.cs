using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ev.engine;

namespace WelreMex.ManagedEVSdk
{
    public sealed partial class EVSdkWrapper : IDisposable
    {
        #region 唯一的静态实例,绑定EVSDK事件
        static int m_nObseverIdx = 0;
        /// <summary>
        /// Each call constructs a new wrapper; nothing here hands back an existing one.
        /// </summary>
        public static EVSdkWrapper CreateInstance()
        {
            return new EVSdkWrapper();
        }

        /// <summary>
        /// Looks up a wrapper by observer id. The cast throws if the stored value is not an
        /// EVSdkWrapper.
        /// </summary>
        public static EVSdkWrapper GetEVSdkWrapper(int nId)
        {
            return (EVSdkWrapper)m_mapObseverIds[nId];
        }
        unsafe private EVSdkWrapper()
        {
            // Set before the try so the pointer stays null if the native hook-up below throws and
            // the exception is swallowed.
            m_pEVEventObsever = null;

            try
            {
                IntPtr ptrHookInner = EVEventObsever_WRAPPER_NewInnerEventObserver(out m_pEVEventObsever);
                // The engine calls back through this function pointer, so the delegate behind it
                // must stay alive for as long as the native side may call it.
                IntPtr ptrHook = (IntPtr)(void*)ManagerUnmanagedDllExport.Marshal(new ManagerUnmanagedDllExport.OnHookEvent(OnHookEvent));
                // Runs after the inner observer exists, because the hook is installed on that
                // observer.
                ManagerUnmanagedDllExport.SetOnHookEvent(ptrHookInner, ptrHook);
            }
            catch { }
            
        }
        #endregion
        private void OutputLog(ref String str)
        {
            Action<String> pSomeEvent = EventManagedLog;
            if (pSomeEvent != null) pSomeEvent(str);
        }

        /// <summary>
        /// Native teardown runs only on the explicit path, when disposing is true.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The native side has already been released, so finalization is not needed.
            GC.SuppressFinalize(this);
        }

        private static IDictionary m_mapObseverIds;

		unsafe private IEVEngine* m_pEVEngine;
		unsafe private EVEventObsever* m_pEVEventObsever;
    }
}
