using System.Runtime.InteropServices;
using System.Text;

namespace WelreMex.ManagedEVSdk
{
    internal static class EVUtils
    {
        /// <summary>
        /// Decodes exactly uLen bytes as UTF-8, embedded NULs included.
        /// </summary>
        public static unsafe string Convert_CHARARRAY_2_WSTRING(sbyte* cStr, uint uLen)
        {
            return Encoding.UTF8.GetString((byte*)cStr, (int)uLen);
        }

        /// <summary>
        /// Reads the C++ string at ptr: inline while its capacity is below 16, else behind the
        /// pointer that starts its buffer.
        /// </summary>
        public static unsafe string Convert_STRING_2_WSTRING(byte* ptr)
        {
            sbyte* cStr = 0x10u <= (uint)(*(int*)(ptr + 0x14)) ? *(sbyte**)ptr : (sbyte*)ptr;
            return Convert_CHARARRAY_2_WSTRING(cStr, (uint)(*(int*)(ptr + 0x10)));
        }

        /// <summary>
        /// Frees an unmanaged block; null is a no-op.
        /// </summary>
        public static unsafe void DeleteArray(void* ptr)
        {
            NativeMemory.Free(ptr);
        }

        /// <summary>
        /// Reads a NUL-terminated UTF-8 string.
        /// </summary>
        public static unsafe string MansdkUnicodeToString(sbyte* str)
        {
            return Marshal.PtrToStringUTF8((System.IntPtr)str);
        }
    }
}
