/*
 * Keeps native copies of managed strings alive for the length of a marshalling operation and frees
 * them afterward. A marshal_context holds a list of clean-up objects. When disposed, it calls
 * Dispose on each entry that implements IDisposable and skips the rest. Each node class owns one
 * native buffer and releases it in Dispose, so any pointer it hands out is usable only until that
 * node is disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class context_node_base
    {
        public static bool _Needs_Context = true;
    }

    // Disposes every object registered for clean-up after a marshalling operation.
    internal class marshal_context : IDisposable
    {
        /// <summary>
        /// Entries are disposed in insertion order when the context is disposed.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        private void CleanUp()
        {
            foreach (object o in _clean_up_list)
            {
                IDisposable disposable = o as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class char_string_context_node : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        private unsafe void FreeBuffer()
        {
            WelreMex.ManagedEVSdk.EVUtils.DeleteArray(_ptr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            FreeBuffer();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class wchar_string_context_node : context_node_base, IDisposable
    {
        private IntPtr _ip;

        public unsafe wchar_string_context_node(char** _to_object, string _from_object)
        {
            // The UTF-16 copy lives in unmanaged global memory, and its address is written through
            // _to_object for the caller to use until this node is disposed.
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
        }

        private void FreeString()
        {
            // A zero handle means nothing was allocated, so freeing is skipped.
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            FreeString();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
