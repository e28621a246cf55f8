using System.Runtime.InteropServices;

namespace WINAPI
{
    /// <summary>
    /// The 40-byte header that follows BITMAPFILEHEADER in a .bmp file. A positive biHeight means
    /// the rows are stored bottom-up.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BITMAPINFOHEADER
    {
        public uint biSize;
        public int biWidth;
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        public BitmapCompressionMode biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }
}
