/*
 * The fields follow the Win32 COPYDATASTRUCT order: a pointer-sized tag, a byte count and the data
 * as a string.
 */
using System;

namespace LanvoLor
{
    public struct CopyDataStruct
    {
        public IntPtr dwData;
        public int cbData;
        public string lpData;
    } // CopyDataStruct
} // LanvoLor
