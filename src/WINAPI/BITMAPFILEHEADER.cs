/*
 * Holds the bitmap file header in a layout that can be marshaled to and from BMP file bytes.
 */
using System.Runtime.InteropServices;

namespace WINAPI
{
    /// <summary>
    /// Pack = 2 places bfSize at offset 2, so the struct is 14 bytes with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct BITMAPFILEHEADER
    {
        public ushort bfType;
        public uint bfSize;
        public ushort bfReserved1;
        public ushort bfReserved2;
        public uint bfOffBits;
    }
}
