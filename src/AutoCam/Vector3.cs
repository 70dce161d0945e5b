/*
 * Declares a 24-byte sequential native vector layout and a static call that destructs one through
 * its pointer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AutoCam
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal partial struct Vector3
    {
        private double _data;

        public static unsafe void DestroyNative(Vector3* pVector)
        {
            Destruct(pVector);
        }
    }
}
