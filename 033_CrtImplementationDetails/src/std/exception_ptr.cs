/*
 * Managed mirror of an 8-byte native exception pointer whose copy and destroy operations pass the
 * raw struct addresses, as untyped pointers, to native helper routines.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct exception_ptr
    {
        [SpecialName]
        unsafe public static void __ExceptionPtrCopy(exception_ptr* destination, exception_ptr* source)
        {
            Module1.__ExceptionPtrCopy((void*)destination, (void*)source);
        }

        [SpecialName]
        unsafe public static void __ExceptionPtrDestroy(exception_ptr* target)
        {
            Module1.__ExceptionPtrDestroy((void*)target);
        }
    }

}
