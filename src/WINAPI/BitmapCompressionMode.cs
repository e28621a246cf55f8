namespace WINAPI
{
    /// <summary>
    /// The uint base matches the unsigned 32-bit biCompression field of a bitmap info header.
    /// </summary>
    public enum BitmapCompressionMode : uint
    {
        BI_RGB = 0,             /* Uncompressed */
        BI_RLE8 = 1,            /* RLE 8-bit/pixel */
        BI_RLE4 = 2,            /* RLE 4-bit/pixel */
        /// <summary>
        /// With this mode, colour masks follow the info header in the file.
        /// </summary>
        BI_BITFIELDS = 3,       /* Bitfields */
        BI_JPEG = 4,            /* JPEG compression */
        BI_PNG = 5,
    }
}
