// Stand-in for the C++ standard library's string and vector of strings that the native engine
// SDK's structs hold. It is not the C++ library: it only lays them out as the managed conversions
// read them, and lets the host side build them from .NET values.
using System.Runtime.InteropServices;
using System.Text;

namespace std
{
    /// <summary>
    /// 24 bytes: a 16-byte buffer, the length at +16 and the capacity at +20. Text shorter than 16
    /// bytes sits inline; longer text lives in unmanaged memory whose pointer starts the buffer.
    /// </summary>
    public unsafe struct basic_string
    {
        public fixed byte buf[16];
        public int size;
        public int capacity;

        /// <summary>
        /// Holds the UTF-8 bytes of value. The heap block of a long string is never freed.
        /// </summary>
        public basic_string(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            size = bytes.Length;
            capacity = bytes.Length < 16 ? 15 : bytes.Length;
            fixed (byte* ptr = buf)
            {
                byte* text = ptr;
                if (capacity >= 16)
                {
                    text = (byte*)NativeMemory.AllocZeroed((nuint)capacity + 1);
                    *(byte**)ptr = text;
                }
                Marshal.Copy(bytes, 0, (System.IntPtr)text, bytes.Length);
            }
        }
    }

    /// <summary>
    /// Three native pointers: the first item, one past the last, and the end of the storage.
    /// </summary>
    public unsafe struct vector<T> where T : unmanaged
    {
        public T* first;
        public T* last;
        public T* end;

        /// <summary>
        /// Copies items into unmanaged memory, which is never freed.
        /// </summary>
        public vector(params T[] items)
        {
            first = (T*)NativeMemory.Alloc((nuint)(items.Length * sizeof(T)));
            for (int index = 0; index < items.Length; index++)
            {
                first[index] = items[index];
            }
            last = end = first + items.Length;
        }
    }
}
