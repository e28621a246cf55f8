using System.Runtime.InteropServices;

namespace SYTARA
{
    /// <summary>
    /// The Win32 rectangle. Right and Bottom are exclusive, so the width is Right - Left.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
