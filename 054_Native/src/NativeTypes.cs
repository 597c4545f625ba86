/*
 * Declares opaque fixed-size structs used as native pointer targets; each Size attribute sets the
 * byte length, e.g. 20 for SPT.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct InternalData
{
    private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct OSF
{
    private long _storage;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct SPT
{
    private int _storage;
}
