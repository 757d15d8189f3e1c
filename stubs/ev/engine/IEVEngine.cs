// Stand-in for the native engine SDK's engine. It is not the engine and runs no media, network or
// server: it only keeps the observers registered with it, and lets the host side raise a callback
// code with its argument on every one of them, through the hook that each observer holds.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using WelreMex.ManagedEVSdk;

namespace ev.engine
{
    public unsafe struct IEVEngine
    {
        private static readonly List<IntPtr> m_listObservers = new List<IntPtr>();

        public static IEVEngine* createEVEngine()
        {
            return (IEVEngine*)NativeMemory.AllocZeroed((nuint)sizeof(IEVEngine));
        }

        public static void releaseEVEngine(IEVEngine* engine)
        {
            NativeMemory.Free(engine);
        }

        public void registerEventCallback(EVEventObsever* observer)
        {
            lock (m_listObservers) m_listObservers.Add((IntPtr)observer);
        }

        public void unregisterEventCallback(EVEventObsever* observer)
        {
            lock (m_listObservers) m_listObservers.Remove((IntPtr)observer);
        }

        /// <summary>
        /// The host side's entry: calls the hook of every registered observer with the callback
        /// code and the address of its argument.
        /// </summary>
        public static void raiseEvent(int code, void* arg)
        {
            IntPtr[] observers;
            lock (m_listObservers) observers = m_listObservers.ToArray();
            foreach (IntPtr observer in observers)
            {
                ((delegate* unmanaged<int, void*, void>)((EVEventObsever*)observer)->m_pHook)(code, arg);
            }
        }
    }
}
