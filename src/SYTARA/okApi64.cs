/*
 * Binds exported functions of okapi64.dll through P/Invoke and exposes them as overrides of
 * okBaseApi plus static helpers. Instance methods pass the handle in hBoard as the first native
 * argument, and only OpenBoard fills hBoard, so OpenBoard has to run before any of them. Static
 * methods such as the driver, memory-block, port and timer calls take no handle from this object.
 * Most typed selector arguments are turned into integers with GetHashCode before the call. A few
 * wrappers do real marshaling work: they copy text out of StringBuilder buffers, walk a native
 * device array into managed structs, and stage serial data in unmanaged memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SYTARA
{
    /// <summary>
    /// Most overrides hand their arguments straight to a private extern with an ok prefix and
    /// return the native result unchanged, so the meaning of return codes is whatever the DLL
    /// defines. The public externs further down take handles and addresses as long rather than
    /// IntPtr and have no wrapper here, so callers convert with ToInt64 before using them.
    /// </summary>
    internal class okApi64 : okBaseApi
    {
        #region constant define of SetDlgTextEx

        // Scale rect
        public const int RECT_SCALERECT = 0;
        // Clip center
        public const int RECT_CLIPCENTER = 1;
        // Fix left top
        public const int RECT_FIXLEFTTOP = 2;

        #endregion



        #region constant define of SetVideoParam

        // Just copy
        public const int FIELD_JUSTCOPY = 0;
        // Copy after extend
        public const int FIELD_COPYEXTEND = 1;
        // Interleave field
        public const int FIELD_INTERLEAVE = 2;
        // Interleave after extend
        public const int FIELD_INTEREXTEND = 3;
        // Copy with interpolation
        public const int FIELD_COPYINTERPOL = 4;
        // Interleave with interpolation
        public const int FIELD_INTERINTERPOL = 5;
        // Interleave field only even frame
        public const int FIELD_INTEREVEN = 6;
        // Interleave after extend only even frame
        public const int FIELD_INTEREXTEVEN = 7;
        // Just copy only odd frame
        public const int FIELD_JUSTCOPYODD = 8;
        // Just copy only even frame
        public const int FIELD_JUSTCOPYEVEN = 9;
        // Odd-even frame cross
        public const int FIELD_ODDEVENCROSS = 10;

        #endregion



        #region codec constant define
        // Jpeg
        public const int CODE_JPEG = 1;
        // Mpeg Video
        public const int CODE_MPEG2 = 2;
        // Motion Jpeg
        public const int CODE_MJPG = 3;
        // Mpeg4 Video
        public const int CODE_MPEG4 = 4;
        // Jpeg2000
        public const int CODE_JPEG2 = 5;
        #endregion

        #region LOGFONT for drawing text on image

        /// <summary>
        /// This mirrors the Win32 LOGFONT layout as far as lfPitchAndFamily. The face name begins
        /// with four ints, and Size pads the struct to the LF_FACESIZE wide characters that Win32
        /// reserves, so field order and types must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 28 + 2 * LF_FACESIZE)]
        public struct LOGFONT
        {
            /// <summary>
            /// Under sequential layout the five 4-byte ints fill bytes 0 to 19, matching the LONG
            /// fields of the Win32 struct; by GDI rules a negative lfHeight asks for a character
            /// height and a positive one for a cell height.
            /// </summary>
            public int lfHeight;
            public int lfWidth;
            public int lfEscapement;
            public int lfOrientation;
            public int lfWeight;
            /// <summary>
            /// The eight byte fields fill bytes 20 to 27, so the fixed part ends at byte 28, which
            /// is the 28 in the Size expression.
            /// </summary>
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            /// <summary>
            /// lfFaceName1 starts at byte 28 with no padding, and the four ints cover bytes 28 to
            /// 43, the first eight UTF-16 characters; Size = 28 + 2 * 32 = 92 leaves bytes 44 to 91
            /// for the rest of the name and its terminator. Each int holds two characters, lower
            /// code unit first on little-endian Windows, so "Ar" packs to 0x00720041.
            /// </summary>
            public int lfFaceName1;
            public int lfFaceName2;
            public int lfFaceName3;
            public int lfFaceName4;
        }

        // These two interop need the parameter of LOGFONT structure
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr CreateFontIndirect([In] ref LOGFONT lplf);

        /// <summary>
        /// A handle from CreateFontIndirect is a GDI object and must be released with DeleteObject
        /// once no device context has it selected. CharSet.Auto binds CreateFontIndirect to the
        /// wide-character entry point on Windows, which is why LOGFONT reserves two bytes per
        /// face-name character.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr handle);

        /// <summary>
        /// This is the Win32 face-name length in characters, which LOGFONT above reserves.
        /// </summary>
        public const int LF_FACESIZE = 32;
        #endregion

        #region Control of driver reload

        /// <summary>
        /// FULLCOPY to XORFONT take 0 to 3 and STATICVXD to UNREGISTER take 1 to 6, so numbers
        /// repeat across the runs (COPYFONT and INSTNTDRV are both 2). They are plain ints with no
        /// type tying them to a call, so the caller has to pick the constant meant for the
        /// parameter being set.
        /// </summary>
        public const int FULLCOPY = 0;

        public const int FULLXOR = 1;

        public const int COPYFONT = 2;

        public const int XORFONT = 3;

        public const int STATICVXD = 1;

        public const int INSTNTDRV = 2;

        public const int ALLOCBUFFER = 3;

        public const int MEMBLOCKSIZE = 4;

        public const int MEMBLOCKCOUNT = 5;

        public const int UNREGISTER = 6;

        #endregion

        #region Audio and stream parameters

        /// <summary>
        /// AUDIO_RESETALL, NONE and STREAM_RESETALL all equal 0, and both the AUDIO_ and STREAM_
        /// runs end with a CALLINTERVAL of 4, so a bare number does not tell which group it came
        /// from.
        /// </summary>
        public const int AUDIO_RESETALL = 0;

        public const int AUDIO_SAMPLEFRQ = 1;

        public const int AUDIO_SAMPLEBITS = 2;

        public const int AUDIO_INVOLUME = 3;

        public const int AUDIO_CALLINTERVAL = 4;

        public const int NONE = 0;

        public const int STREAM_RESETALL = 0;

        public const int STREAM_RESOLUTION = 1;

        public const int STREAM_BITRATEMODE = 2;

        public const int STREAM_MAXBITRATE = 3;

        public const int STREAM_CALLINTERVAL = 4;

        #endregion


        #region External function define (Call dll function directly)

        // Step (2) Driver Opertion =================================

        // Step (2.1) Driver and Board

        [DllImport("okapi64.dll")]
        unsafe private static extern IntPtr okOpenBoard(long* lIndex);

        /// <summary>
        /// Takes the board handle that okOpenBoard returned; CloseBoard passes hBoard here.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern bool okCloseBoard(IntPtr iIndex);

        [DllImport("okapi64.dll")]
        private static extern bool okCloseBoardEx(IntPtr hBoard, uint dwSave);

        [DllImport("okapi64.dll")]
        private static extern ErrorCode okGetLastError();

        /// <summary>
        /// lpLinear and mSize are passed by reference so the native call can write both back;
        /// GetBufferSize returns the long result unchanged.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern long okGetBufferSize(IntPtr hBoard, ref IntPtr lpLinear, ref ulong mSize);

        [DllImport("okapi64.dll")]
        private static extern IntPtr okGetBufferAddr(IntPtr hBoard, long lNoFrame);

        /// <summary>
        /// wid, ht and stride go by reference as 2-, 2- and 8-byte integers, so the native side
        /// must write those same widths or it overwrites neighbouring memory.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern IntPtr okGetTargetInfo(IntPtr hApi, long tgt, long iNoFrame, ref short wid, ref short ht, ref long stride);

        /// <summary>
        /// The StringBuilder is marshaled as an ANSI buffer of its current capacity and filled by
        /// the native call; GetTypeCode gives it 100 characters.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern int okGetTypeCode(IntPtr hBoard, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder lpBoardName);

        /// <summary>
        /// This overload takes the name buffer as a raw address in a long, so the memory behind it
        /// must stay fixed for the call.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern int okGetTypeCode(IntPtr hBoard, long lpBoardName);

        [DllImport("okapi64.dll")]
        private static extern int okGetNetDevNumber(int iTypeCode, ref string lpNameString);


        [DllImport("okapi64.dll")]
        private static extern long okSetTargetRect(IntPtr hBoard, int target, ref RECT lpTgtRect);

        // Step (2.2) Capture and Playback

        [DllImport("okapi64.dll")]
        private static extern long okCaptureSingle(IntPtr hBoard, long Dest, long lStart);

        [DllImport("okapi64.dll")]
        private static extern long okCaptureActive(IntPtr hBoard, long Dest, long mStart);

        [DllImport("okapi64.dll")]
        private static extern IntPtr okCaptureThread(IntPtr hBoard, long Dest, long mStart, long mNoFrame);

        [DllImport("okapi64.dll")]
        private static extern long okCaptureToScreen(IntPtr hBoard);

        [DllImport("okapi64.dll")]
        private static extern long okCaptureTo(IntPtr hBoard, long dest, long start, long lParam);

        [DllImport("okapi64.dll")]
        private static extern long okPlaybackFrom(IntPtr hBoard, long src, long start, long mParam);

        /// <summary>
        /// A C# bool crosses P/Invoke as a 4-byte Win32 BOOL by default, so bWait reaches native
        /// code as 0 or 1 in an int.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern long okGetCaptureStatus(IntPtr hBoard, bool bWait);

        [DllImport("okapi64.dll")]
        private static extern long okGetLineReady(IntPtr hBoard, ref long iCurrFrameNo, ulong dwRes);

        [DllImport("okapi64.dll")]
        private static extern long okStopCapture(IntPtr hBoard);

        [DllImport("okapi64.dll")]
        private static extern long okStopCaptureEx(IntPtr hBoard, uint dwCmdCode, int lParam);

        [DllImport("okapi64.dll")]
        private static extern long okGetSeqCapture(IntPtr hBoard, long start, long count);

        [DllImport("okapi64.dll")]
        private static extern IntPtr okCaptureByBuffer(IntPtr hBoard, long dest, long start, long num);

        // Step (2.3) Set parameter

        [DllImport("okapi64.dll")]
        private static extern long okSetVideoParam(IntPtr hBoard, int wParam, long lParam);

        [DllImport("okapi64.dll")]
        private static extern long okSetCaptureParam(IntPtr hBoard, int wParam, long lParam);

        [DllImport("okapi64.dll")]
        private static extern long okSetDeviceParam(IntPtr hBoard, int wParam, long lParam);

        // Step (2.4) Memory read & write


        [DllImport("okapi64.dll")]
        private static extern int okReadPixel(IntPtr hBoard, long src, long start, short x, short y);

        [DllImport("okapi64.dll")]
        private static extern int okWritePixel(IntPtr hBoard, long tgt, long start, short x, short y, int lValue);

        [DllImport("okapi64.dll")]
        private static extern long okSetConvertParam(IntPtr hBoard, int wParam, long lParam);

        /// <summary>
        /// ref byte passes the address of a single byte, so callers hand over the first element of
        /// an array (ref buf[0]). No length is passed, so the array must already be big enough for
        /// everything the native call copies.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern int okReadRect(IntPtr hBoard, long src, long start, ref byte lpBuf);

        [DllImport("okapi64.dll")]
        private static extern int okWriteRect(IntPtr hBoard, long dst, long start, ref byte lpBuf);

        [DllImport("okapi64.dll")]
        private static extern int okReadRectEx(IntPtr hBoard, long src, long start, ref byte lpBuf, int lParam);

        [DllImport("okapi64.dll")]
        private static extern int okWriteRectEx(IntPtr hBoard, long dst, long start, ref byte lpBuf, int lParam);

        [DllImport("okapi64.dll")]
        private static extern int okTransferRect(IntPtr hBoard, long dest, long iFirst, long src, long iStart, long lNum);

        [DllImport("okapi64.dll")]
        private static extern int okConvertRect(IntPtr hBoard, long dst, long first, long src, long start, long lParam);

        /// <summary>
        /// These public okConvertRect overloads put a BLOCKINFO in place of the destination or
        /// source target code. The struct goes by reference, so native code sees its address and
        /// can write into it.
        /// </summary>
        [DllImport("okapi64.dll")]
        public static extern int okConvertRect(IntPtr hApi, ref BLOCKINFO dst, long first, long src, long start, long no);

        [DllImport("okapi64.dll")]
        public static extern int okConvertRect(IntPtr hApi, long dst, long first, ref BLOCKINFO src, long start, long no);

        // Step (2.5) Signal and Event

        [DllImport("okapi64.dll")]
        private static extern int okGetSignalParam(IntPtr hBoard, int wParam);

        [DllImport("okapi64.dll")]
        private static extern int okWaitSignalEvent(IntPtr hBoard, int wParam, long lMilliSecond);

        [DllImport("okapi64.dll")]
        private static extern long okPutSignalParam(IntPtr hBoard, int wParam, long lParam);

        /// <summary>
        /// The three delegates are marshaled to native function pointers. The runtime does not keep
        /// a delegate alive because native code holds its pointer, so the caller must hold
        /// references to all three for as long as callbacks can arrive.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern bool okSetSeqCallback(IntPtr hBoard, BeginCapture BeginProc, [MarshalAs(UnmanagedType.FunctionPtr)] ProcCapture SeqProc, [MarshalAs(UnmanagedType.FunctionPtr)] EndCapture EndProc);

        /// <summary>
        /// Takes ready-made function pointers, for example from
        /// Marshal.GetFunctionPointerForDelegate; the delegates behind them need the same lifetime
        /// as in the overload above.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern bool okSetSeqCallback(IntPtr hBoard, IntPtr BeginProc, IntPtr SeqProc, IntPtr EndProc);

        [DllImport("okapi64.dll")]
        private static extern long okSetUserData(IntPtr hBoard, long lUserData);

        // Step (2.6) File(Disk) operation

        [DllImport("okapi64.dll")]
        private static extern long okSaveImageFile(IntPtr hBoard, string szFileName, long first, TARGET target, long start, long num);

        /// <summary>
        /// With no CharSet the file name is marshaled as an ANSI string, so characters outside the
        /// current code page may not survive; this holds for every string import here that has no
        /// CharSet.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern long okSaveImageFile(IntPtr hBoard, string szFileName, long first, ref BLOCKINFO target, long start, long num);

        [DllImport("okapi64.dll")]
        private static extern long okLoadImageFile(IntPtr hBoard, string szFileName, long first, ref BLOCKINFO target, long start, long num);

        [DllImport("okapi64.dll")]
        private static extern long okLoadImageFile(IntPtr hBoard, string szFileName, long first, TARGET target, long start, long num);

        /// <summary>
        /// The RAWFILEPARAM overloads put a struct, passed by reference, in the slot that otherwise
        /// takes the long first.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern long okLoadImageFile(IntPtr hBoard, string szFileName, ref RAWFILEPARAM first, ref BLOCKINFO target, long start, long num);

        [DllImport("okapi64.dll")]
        private static extern long okLoadImageFile(IntPtr hBoard, string szFileName, ref RAWFILEPARAM first, TARGET target, long start, long num);

        /// <summary>
        /// The info buffer goes as a raw address in a long together with a byte count, so the
        /// caller must supply pinned or unmanaged memory of at least lSize bytes.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern bool okGetCurrImageInfo(IntPtr hBoard, long lpImgFrmInfo, long lSize);

        [DllImport("okapi64.dll")]
        private static extern bool okSaveConfigFile(IntPtr hBoard, string szFileName);

        [DllImport("okapi64.dll")]
        private static extern bool okLoadConfigFile(IntPtr hBoard, string szFileName);

        [DllImport("okapi64.dll")]
        private static extern bool okSaveFlatModelFile(IntPtr hApi, string szFile);

        [DllImport("okapi64.dll")]
        private static extern bool okLoadFlatModelFile(IntPtr hApi, string szFile);

        // Step (2.7) Mask operation

        [DllImport("okapi64.dll")]
        private static extern int okEnableMask(IntPtr hBoard, int bMask);

        [DllImport("okapi64.dll")]
        private static extern int okSetMaskRect(IntPtr hBoard, ref RECT lpRect, ref byte lpMask);

        /// <summary>
        /// Like the ref byte overload above, but the mask is given as a raw address in a long.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern int okSetMaskRect(IntPtr hBoard, ref RECT lpRect, long lpMask);

        // Step (2.8) LUT operation

        [DllImport("okapi64.dll")]
        private static extern int okFillOutLUT(IntPtr hBoard, IntPtr bLUT, int start, int num);

        /// <summary>
        /// The LUT overloads differ only in how the table reaches native code: IntPtr for unmanaged
        /// memory, ref byte for 8-bit entries and ref ushort for 16-bit entries. No array length
        /// crosses the boundary, so the table must hold every entry the start and num range
        /// touches.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern int okFillOutLUT(IntPtr hBoard, ref byte bLUT, int start, int num);

        [DllImport("okapi64.dll")]
        private static extern int okFillOutLUT(IntPtr hBoard, ref ushort bLUT, int start, int num);

        [DllImport("okapi64.dll")]
        private static extern int okFillInputLUT(IntPtr hBoard, IntPtr bLUT, int start, int num);

        [DllImport("okapi64.dll")]
        private static extern int okFillInputLUT(IntPtr hBoard, ref byte bLUT, int start, int num);

        [DllImport("okapi64.dll")]
        private static extern int okFillInputLUT(IntPtr hBoard, ref ushort bLUT, int start, int num);

        // Step (2.9) other functions

        [DllImport("okapi64.dll")]
        private static extern int okCaptureSequence(IntPtr hBoard, long lStart, long lNoFrame);

        [DllImport("okapi64.dll")]
        private static extern bool okPlaybackSequence(IntPtr hBoard, long lStart, long lNoFrame);

        [DllImport("okapi64.dll")]
        private static extern int okSetHistogramRect(IntPtr hBoard, ref RECT lpRect);

        /// <summary>
        /// ref uint passes the address of the first histogram entry, so callers pass ref hist[0] of
        /// an array large enough for every bin the native call writes.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern int okGetCurrHistogram(IntPtr hBoard, ref uint lpHist);

        /// <summary>
        /// Every argument except wChann goes by reference, so the kernel, kernel size, divisor and
        /// offset are addresses the native side reads and may also write.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern int okSetCustomFilter(IntPtr hBoard, ref RECT lpRect, ushort wChann, ref ushort wKernSize, ref uint lpwKernel, ref short iDivisor, ref short iOffset);

        // Step (3) Driver load and setting options ==========================================

        [DllImport("okapi64.dll")]
        private static extern long okSetDriverParam(int lWhich, long lParam);

        [DllImport("okapi64.dll")]
        private static extern long okSetAllocBuffer(long mSize);

        /// <summary>
        /// A public import of okSetStaticVxD further down takes a long and returns int;
        /// SetStaticVxD passes an int, so overload resolution binds it to this private one.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern bool okSetStaticVxD(int lMode);

        [DllImport("okapi64.dll")]
        private static extern int okSetNTDriver(int bCmd);

        [DllImport("okapi64.dll")]
        private static extern bool okUnRegister(uint dwCmd);

        /// <summary>
        /// iSize tells the native side how many characters the StringBuilder can take;
        /// GetProgramInfo keeps both at 100.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern int okGetProgramInfo(int iItem, [Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder lpString, int iSize);

        [DllImport("okapi64.dll")]
        private static extern int okSetLangResource(int langcode);

        /// <summary>
        /// The three okGetImageDevice overloads reach the same export with different pointer types;
        /// the IntPtr* forms let the native call write an address back into a managed local.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern int okGetImageDevice(IntPtr lpOkDevInfo, IntPtr lParam);

        [DllImport("okapi64.dll")]
        unsafe private static extern int okGetImageDevice(IntPtr* lpOkDevInfo, long* lParam);

        [DllImport("okapi64.dll")]
        unsafe private static extern int okGetImageDevice(IntPtr* lpOkDevInfo, IntPtr lParam);

        [DllImport("okapi64.dll")]
        private static extern bool okLoadInitParam(IntPtr hBoard, short iChannNo);

        [DllImport("okapi64.dll")]
        private static extern bool okSaveInitParam(IntPtr hBoard, short iChannNo);

        /// <summary>
        /// Both arguments are by reference, so the native call can return an address through
        /// lpLinear and a size through dwSize in addition to its IntPtr result.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern IntPtr okGetAvailBuffer(ref IntPtr lpLinear, ref ulong dwSize);

        /// <summary>
        /// Takes a requested byte count and writes a base address back through lpBasLinear.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern long okLockBuffer(IntPtr hBoard, ulong mwSizeByte, ref IntPtr lpBasLinear);

        [DllImport("okapi64.dll")]
        private static extern bool okUnlockAllBuffer();

        /// <summary>
        /// Static and handle-free, unlike okGetMemBlock and okLockMemBlock, which take a board
        /// handle.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern int okApplyMemBlock(uint dwBlockSize, uint dwBlockNo);

        [DllImport("okapi64.dll")]
        private static extern bool okFreeMemBlock();

        [DllImport("okapi64.dll")]
        private static extern int okGetMemBlock(IntPtr hBoard, ref uint dwEachSize, ref uint dwBlockNo);

        [DllImport("okapi64.dll")]
        private static extern int okLockMemBlock(IntPtr hBoard, uint dwBlockNo);

        [DllImport("okapi64.dll")]
        private static extern bool okUnlockMemBlock();

        // Step (4) Control of protect ===========================================


        [DllImport("okapi64.dll")]
        private static extern int okReadProtCode(IntPtr hBoard, short iIndex);

        [DllImport("okapi64.dll")]
        private static extern int okWriteProtCode(IntPtr hBoard, short iIndex, int code);

        // Step (5) Adapter control ==========================

        [DllImport("okapi64.dll")]
        private static extern IntPtr okOpenAudio(IntPtr hBoard, long lParam);

        [DllImport("okapi64.dll")]
        private static extern IntPtr okOpenStream(IntPtr hBoard, uint lParam);

        [DllImport("okapi64.dll")]
        private static extern int okSetSerial(IntPtr hBoard, int wParam, int lParam);

        /// <summary>
        /// The serial read and write imports take an unmanaged buffer; ReadSerial and WriteSerial
        /// stage byte arrays through AllocHGlobal so that no managed array is handed to native
        /// code.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern int okReadSerial(IntPtr hBoard, IntPtr lpBuffer, int lSize, long lTimeOut);

        [DllImport("okapi64.dll")]
        private static extern bool okWriteSerial(IntPtr hBoard, IntPtr lpBuffer, int lSize, long lTimeOut);

        [DllImport("okapi64.dll")]
        private static extern short okGetGPIOPort(short index, ref ushort wPortBase);

        [DllImport("okapi64.dll")]
        private static extern bool okSetPortBase(ushort wPortBase, short iPortCount);

        [DllImport("okapi64.dll")]
        private static extern bool okOutputByte(ushort wPort, byte data);

        [DllImport("okapi64.dll")]
        private static extern bool okOutputShort(ushort wPort, short data);

        [DllImport("okapi64.dll")]
        private static extern bool okOutputLong(ushort wPort, long data);

        [DllImport("okapi64.dll")]
        private static extern byte okInputByte(ushort wPort);

        [DllImport("okapi64.dll")]
        private static extern short okInputShort(ushort wPort);

        [DllImport("okapi64.dll")]
        private static extern long okInputLong(ushort wPort);

        [DllImport("okapi64.dll")]
        private static extern uint okGetTickCount();

        [DllImport("okapi64.dll")]
        private static extern void okSleep(uint dwMill);

        /// <summary>
        /// lpHiDWord goes by reference so the native call can fill it alongside the uint it
        /// returns.
        /// </summary>
        [DllImport("okapi64.dll")]
        private static extern uint okGetTickCountMicro(ref uint lpHiDWord);

        [DllImport("okapi64.dll")]
        private static extern void okSleepMicro(uint dwMicro);

        #endregion

        #region internal interface variables

        /// <summary>
        /// hStream and hCodec are typed long to match the public imports below, which take handles
        /// as long, as okCloseStream(long hStream) does.
        /// </summary>
        public long hStream;
        public String lpdib;
        public long hCodec;
        /// <summary>
        /// okSetTextTo takes a tpTextMode pointer, so passing this field means pinning the
        /// containing object with fixed in unsafe code.
        /// </summary>
        public tpTextMode SETTEXTMODE;

        /// <summary>
        /// Default sequential layout pads 4 bytes after dwSize on x64, so lpstrName, a
        /// pointer-sized long, sits at byte 8 and the struct is 24 bytes; field order and types set
        /// the bytes the native side reads.
        /// </summary>
        public struct tpJpegParam
        {
            public int dwSize;
            public long lpstrName;
            public int dwQuality;
            public int dwReserved1;
        }

        // Text show mode
        public struct tpTextMode
        {
            /// <summary>
            /// Five 4-byte ints give a 20-byte struct with no padding; the field order is what the
            /// native call reads.
            /// </summary>
            public int dwForeColor;
            public int dwBackColor;
            public int dwSetMode;
            public int wFrameNo;
            public int wReserved;
        }



        #endregion

        #region external interface warp

        // Stream 
        [DllImport("okapi64.dll")]
        public static extern int okSetStaticVxD(long lMode);
        /// <summary>
        /// The long-handle overload of okGetBufferAddr; GetBufferAddr passes hBoard as IntPtr and
        /// so binds to the private IntPtr import instead.
        /// </summary>
        [DllImport("okapi64.dll")]
        public static extern long okGetBufferAddr(long hApi, long iNoFrame);
        /// <summary>
        /// This public okPlaybackFrom returns bool, while the private one above returns long;
        /// PlaybackFrom passes an IntPtr handle and so calls the private one.
        /// </summary>
        [DllImport("okapi64.dll")]
        public static extern bool okPlaybackFrom(long hBoard, long src, long start, long lParam);
        [DllImport("okapi64.dll")]
        public static extern long okGetSeqCapture(long hApi, long start, long count);
        [DllImport("okapi64.dll")]
        public static extern bool okCaptureByBufferEx(long hBoard, long fileset, long dest, long start, long num);
        [DllImport("okapi64.dll")]
        public static extern bool okPlaybackByBuffer(long hBoard, long src, long start, long num);
        /// <summary>
        /// Takes pixel coordinates as 64-bit long; ReadPixel passes short coordinates with an
        /// IntPtr handle and binds to the private import.
        /// </summary>
        [DllImport("okapi64.dll")]
        public static extern long okReadPixel(long hBoard, long src, long start, long x, long y);
        [DllImport("okapi64.dll")]
        public static extern long okWritePixel(long hBoard, long tgt, long start, int x, int y, long lValue);
        [DllImport("okapi64.dll")]
        public static extern long okReadRect(long hApi, long src, long start, byte lpbuf);
        [DllImport("okapi64.dll")]
        public static extern long okWriteRect(long hApi, long dst, long start, byte lpbuf);
        [DllImport("okapi64.dll")]
        public static extern long okReadRectEx(long hApi, long src, long start, byte lpbuf, long lParam);
        [DllImport("okapi64.dll")]
        public static extern long okWriteRectEx(long hApi, long dst, long start, byte lpbuf, long lParam);
        [DllImport("okapi64.dll")]
        public static extern long okConvertRectEx(long hDstBoard, long dst, long first,
            long hSrcBoard, long src, long start, long no);
        [DllImport("okapi64.dll")]
        public static extern bool okUnifyFields(long hBoard, long target, long start);
        /// <summary>
        /// Takes raw pointers, so callers in unsafe code pass the addresses of a RECT, a LOGFONT
        /// laid out as above and a tpTextMode. The text goes as an address in lpString with its
        /// length in lLength, so it must be pinned or unmanaged for the whole call.
        /// </summary>
        [DllImport("okapi64.dll")]
        public unsafe static extern bool okSetTextTo(long hBoard, long target, RECT* lpRect, LOGFONT* lfLogFont, tpTextMode* textMode, long lpString, long lLength);
        [DllImport("okapi64.dll")]
        public static extern long okDrawEllipsTo(long hBoard, long target, long lStart, RECT lpRect, long iForeColor);
        /// <summary>
        /// okCreateDCBitmap returns a long that okMapDCBitmapTo and okFreeDCBitmap take back as
        /// hDCBitmap, so a map or free call needs a handle from a prior create.
        /// </summary>
        [DllImport("okapi64.dll")]
        public static extern long okCreateDCBitmap(long hBoard, long target, long hDCBitmap);
        [DllImport("okapi64.dll")]
        public static extern long okMapDCBitmapTo(long hDCBitmap, long lStart);
        [DllImport("okapi64.dll")]
        public static extern bool okFreeDCBitmap(long hDCBitmap);

        // Codes interface
        [DllImport("okapi64.dll")]
        public static extern long okBeginEncode(long hBoard, long dwCodeWay, long lpImageInfo);
        /// <summary>
        /// okEncodeImage and okEndEncode take as hCoder the long that okBeginEncode returns, so the
        /// calls go in that order.
        /// </summary>
        [DllImport("okapi64.dll")]
        public static extern long okEncodeImage(long hCoder, long src, long start, long lpData, long maxlen);

        [DllImport("okapi64.dll")]
        public static extern long okEndEncode(long hCoder);

        [DllImport("okapi64.dll")]
        public static extern long okBeginDecode(long hBoard, long dwCodeWay, long lpData, long lpImageInfo);

        /// <summary>
        /// okDecodeImage and okEndDecode take as hCoder the long that okBeginDecode returns.
        /// </summary>
        [DllImport("okapi64.dll")]
        public static extern long okDecodeImage(long hCoder, long lpData, long pLength, long target, long start);

        [DllImport("okapi64.dll")]
        public static extern long okEndDecode(long hCoder);

        //Real-time seqcap
        [DllImport("okapi64.dll")]
        public static extern bool okSetSeqProcWnd(long hBoard, long hwndMain);

        // Dialog System
        [DllImport("okapi64.dll")]
        public static extern bool okOpenSetParamDlg(long hBoard, long hParentWnd);

        // parameter of hParendWnd must be 0      
        [DllImport("okapi64.dll")]
        public static extern bool okOpenSeqCaptureDlg(long hBoard, long hParentWnd);

        //
        // Functions for the data acquisition extension
        //
        [DllImport("okapi64.dll")]
        public static extern bool okCloseStream(long hStream);

        /// <summary>
        /// 停止音频流或流端口数据接收， 以结束在该端口上的信息缓慢采集。 
        /// </summary>
        /// <param name="hStream">从 okOpenStream 打开的音频或者流端口句柄。 </param>
        /// <param name="dwCmdCode">命令： 0：停止当前线程或某一端口的信息采集任务。  
        /// 1 ：暂时停止该端口的信息采集任务过程， 但可以继续原有的任务。 音频端口不支持此功能。  
        /// 2 ：继续暂停端口的信息采集任务。 音频端口不支持此功能。 </param>
        /// <returns>是否成功。</returns>
        [DllImport("okapi64.dll")]
        public static extern bool okStopCaptureStream(long hStream, long dwCmdCode);

        #endregion

        #region public interface define

        public okApi64()
            : base()
        {
        }

        #region driver and Board

        /// <summary>
        /// okOpenBoard takes a pointer, so the index is copied to a local whose address can be
        /// taken, and anything written back through it is dropped. hBoard is assigned even when the
        /// open fails, so it then holds IntPtr.Zero and later instance calls pass that null handle.
        /// </summary>
        public unsafe override bool OpenBoard(long lIndex)
        {
            long lIdx = lIndex;
            hBoard = okOpenBoard(&lIdx);

            if (hBoard != IntPtr.Zero)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// hBoard keeps its value after closing, so later instance calls still pass the closed
        /// handle until OpenBoard runs again.
        /// </summary>
        public override bool CloseBoard()
        {
            return okCloseBoard(hBoard);
        }

        public override bool CloseBoardEx(uint dwSave)
        {
            return okCloseBoardEx(hBoard, dwSave);
        }

        public override long GetBufferSize(ref IntPtr lpLinear, ref ulong mSize)
        {
            return okGetBufferSize(hBoard, ref lpLinear, ref mSize);
        }

        public override IntPtr GetBufferAddr(long lNoFrame)
        {
            return okGetBufferAddr(hBoard, lNoFrame);
        }

        /// <summary>
        /// Static, so it returns the DLL's ErrorCode regardless of which instance made the failing
        /// call.
        /// </summary>
        public static ErrorCode GetLastError()
        {
            return okGetLastError();
        }

        /// <summary>
        /// tgt.GetHashCode() supplies the integer target code; for an enum with an int underlying
        /// type this is its numeric value. Most wrappers below convert TARGET and the parameter
        /// selectors the same way.
        /// </summary>
        public override IntPtr GetTargetInfo(TARGET tgt, long iNoFrame, ref short wid, ref short ht, ref long stride)
        {
            return okGetTargetInfo(hBoard, tgt.GetHashCode(), iNoFrame, ref wid, ref ht, ref stride);
        }


        /// <summary>
        /// A 100-character buffer receives the board name, and lpBoardName is replaced with its
        /// text whatever the returned type code is.
        /// </summary>
        public override int GetTypeCode(ref string lpBoardName)
        {
            int iTypeCode;

            StringBuilder cBoardName = new StringBuilder(100);

            iTypeCode = okGetTypeCode(hBoard, cBoardName);

            lpBoardName = cBoardName.ToString();

            return iTypeCode;
        }

        /// <summary>
        /// Passes a raw address through; the caller must keep that memory valid and large enough
        /// for the name.
        /// </summary>
        public override int GetTypeCode(long lpBoardName)
        {
            return okGetTypeCode(hBoard, lpBoardName);
        }

        public static int GetNetDevNumber(int iTypeCode, ref string lpNameString)
        {
            return okGetNetDevNumber(iTypeCode, ref lpNameString);
        }

        /// <summary>
        /// The rectangle goes by reference, so native code receives its address and may write it
        /// back.
        /// </summary>
        public override long SetTargetRect(TARGET target, ref RECT lpTgtRect)
        {
            return okSetTargetRect(hBoard, target.GetHashCode(), ref lpTgtRect);
        }

        #endregion

        #region capture and playback


        public override long CaptureSingle(TARGET Dest, long lStart)
        {
            return okCaptureSingle(hBoard, Dest.GetHashCode(), lStart);
        }

        public override long CaptureActive(TARGET Dest, long lStart)
        {
            return okCaptureActive(hBoard, Dest.GetHashCode(), lStart);
        }

        /// <summary>
        /// Returns whatever IntPtr the native call produces, with no check for IntPtr.Zero.
        /// </summary>
        public override IntPtr CaptureThread(TARGET Dest, long lStart, long lNoFrame)
        {
            return okCaptureThread(hBoard, Dest.GetHashCode(), lStart, lNoFrame);
        }

        public override long CaptureToScreen()
        {
            return okCaptureToScreen(hBoard);
        }

        public override long CaptureTo(TARGET dest, long start, long lParam)
        {
            return okCaptureTo(hBoard, dest.GetHashCode(), start, lParam);
        }

        public override long PlaybackFrom(TARGET src, long start, long lParam)
        {
            return okPlaybackFrom(hBoard, src.GetHashCode(), start, lParam);
        }

        /// <summary>
        /// bWait crosses as a 4-byte BOOL, as described at its import.
        /// </summary>
        public override long GetCaptureStatus(bool bWait)
        {
            return okGetCaptureStatus(hBoard, bWait);
        }

        /// <summary>
        /// iCurrFrameNo is by reference, so the native call can write a frame number back into the
        /// caller's variable.
        /// </summary>
        public override long GetLineReady(ref long iCurrFrameNo, ulong dwRes)
        {
            return okGetLineReady(hBoard, ref iCurrFrameNo, dwRes);
        }

        public override long StopCapture()
        {
            return okStopCapture(hBoard);
        }

        public override long StopCaptureEx(uint dwCmdCode, int lParam)
        {
            return okStopCaptureEx(hBoard, dwCmdCode, lParam);
        }

        public override long GetSeqCapture(long start, long count)
        {
            return okGetSeqCapture(hBoard, start, count);
        }

        /// <summary>
        /// The destination goes as its GetHashCode integer and the IntPtr result is returned
        /// unchecked.
        /// </summary>
        public override IntPtr CaptureByBuffer(TARGET dest, long start, long num)
        {
            return okCaptureByBuffer(hBoard, dest.GetHashCode(), start, num);
        }

        #endregion

        #region Set parameter

        public override long SetVideoParam(VideoParam wParam, long lParam)
        {
            return okSetVideoParam(hBoard, wParam.GetHashCode(), lParam);
        }

        public override long SetCaptureParam(CaptureParam wParam, long lParam)
        {
            return okSetCaptureParam(hBoard, wParam.GetHashCode(), lParam);
        }

        public override long SetDeviceParam(DeviceParam wParam, long lParam)
        {
            return okSetDeviceParam(hBoard, wParam.GetHashCode(), lParam);
        }

        #endregion

        #region Memory read and write


        /// <summary>
        /// The coordinates are shorts, so only values from -32768 to 32767 can be passed.
        /// </summary>
        public override int ReadPixel(TARGET src, long start, short x, short y)
        {
            return okReadPixel(hBoard, src.GetHashCode(), start, x, y);
        }

        public override int WritePixel(TARGET tgt, long start, short x, short y, int lValue)
        {
            return okWritePixel(hBoard, tgt.GetHashCode(), start, x, y, lValue);
        }

        public override long SetConvertParam(ConvertParam wParam, long lParam)
        {
            return okSetConvertParam(hBoard, wParam.GetHashCode(), lParam);
        }

        /// <summary>
        /// Callers pass ref buf[0] of a byte array big enough for the whole rectangle of the chosen
        /// target.
        /// </summary>
        public override int ReadRect(TARGET src, long start, ref byte lpBuf)
        {
            return okReadRect(hBoard, src.GetHashCode(), start, ref lpBuf);
        }

        public override int WriteRect(TARGET dst, long start, ref byte lpBuf)
        {
            return okWriteRect(hBoard, dst.GetHashCode(), start, ref lpBuf);
        }

        public override int ReadRectEx(TARGET src, long start, ref byte lpBuf, int lParam)
        {
            return okReadRectEx(hBoard, src.GetHashCode(), start, ref lpBuf, lParam);
        }

        public override int WriteRectEx(TARGET dst, long start, ref byte lpBuf, int lParam)
        {
            return okWriteRectEx(hBoard, dst.GetHashCode(), start, ref lpBuf, lParam);
        }

        /// <summary>
        /// Both the destination and the source target are converted with GetHashCode before the
        /// call.
        /// </summary>
        public override int TransferRect(TARGET dest, long iFirst, TARGET src, long iStart, long lNum)
        {
            return okTransferRect(hBoard, dest.GetHashCode(), iFirst, src.GetHashCode(), iStart, lNum);
        }


        public override int ConvertRect(TARGET dst, long first, TARGET src, long start, long lParam)
        {
            return okConvertRect(hBoard, dst.GetHashCode(), first, src.GetHashCode(), start, lParam);
        }

        /// <summary>
        /// Binds to the public okConvertRect overload that takes a BLOCKINFO as destination; the
        /// struct goes by reference so native code can fill it.
        /// </summary>
        public override int ConvertRect(ref BLOCKINFO dst, long first, TARGET src, long start, long lParam)
        {
            return okConvertRect(hBoard, ref dst, first, src.GetHashCode(), start, lParam);
        }

        public override int ConvertRect(TARGET dst, long first, ref BLOCKINFO src, long start, long lParam)
        {
            return okConvertRect(hBoard, dst.GetHashCode(), first, ref src, start, lParam);
        }

        #endregion

        #region Signal and Event

        public override int GetSignalParam(SignalParam wParam)
        {
            return okGetSignalParam(hBoard, wParam.GetHashCode());
        }

        public override int WaitSignalEvent(EventParam wParam, long lMilliSecond)
        {
            return okWaitSignalEvent(hBoard, wParam.GetHashCode(), lMilliSecond);
        }

        public override long PutSignalParam(PutSignalParam wParam, long lParam)
        {
            return okPutSignalParam(hBoard, wParam.GetHashCode(), lParam);
        }

        /// <summary>
        /// The delegates are passed straight through and this object keeps no reference to them, so
        /// the caller must keep them alive while the board can call back.
        /// </summary>
        public override bool SetSeqCallback(BeginCapture BeginProc, ProcCapture SeqProc, EndCapture EndProc)
        {
            return okSetSeqCallback(hBoard, BeginProc, SeqProc, EndProc);
        }

        public override bool SetSeqCallback(IntPtr BeginProc, IntPtr SeqProc, IntPtr EndProc)
        {
            return okSetSeqCallback(hBoard, BeginProc, SeqProc, EndProc);
        }

        public override long SetUserData(long lUserData)
        {
            return okSetUserData(hBoard, lUserData);
        }

        #endregion

        #region operate with file

        /// <summary>
        /// Unlike most wrappers, the target is passed as a TARGET value rather than through
        /// GetHashCode, so how TARGET marshals decides what native code receives; for an int-based
        /// enum that is its numeric value.
        /// </summary>
        public override long SaveImageFile(string szFileName, long first, TARGET target, long start, long num)
        {
            return okSaveImageFile(hBoard, szFileName, first, target, start, num);
        }

        public override long SaveImageFile(string szFileName, long first, ref BLOCKINFO target, long start, long num)
        {
            return okSaveImageFile(hBoard, szFileName, first, ref target, start, num);
        }

        public override long LoadImageFile(string szFileName, long first, ref BLOCKINFO target, long start, long num)
        {
            return okLoadImageFile(hBoard, szFileName, first, ref target, start, num);

        }

        public override long LoadImageFile(string szFileName, long first, TARGET target, long start, long num)
        {
            return okLoadImageFile(hBoard, szFileName, first, target, start, num);
        }

        /// <summary>
        /// The RAWFILEPARAM goes by reference in place of the first-frame number, as in the import.
        /// </summary>
        public override long LoadImageFile(string szFileName, ref RAWFILEPARAM first, ref BLOCKINFO target, long start, long num)
        {
            return okLoadImageFile(hBoard, szFileName, ref first, ref target, start, num);
        }

        public override long LoadImageFile(string szFileName, ref RAWFILEPARAM first, TARGET target, long start, long num)
        {
            return okLoadImageFile(hBoard, szFileName, ref first, target, start, num);
        }

        /// <summary>
        /// lpImgFrmInfo is an address held in a long; it must point at pinned or unmanaged memory
        /// of at least lSize bytes.
        /// </summary>
        public override bool GetCurrImageInfo(long lpImgFrmInfo, long lSize)
        {
            return okGetCurrImageInfo(hBoard, lpImgFrmInfo, lSize);
        }

        public override bool SaveConfigFile(string szFileName)
        {
            return okSaveConfigFile(hBoard, szFileName);
        }

        public override bool LoadConfigFile(string szFileName)
        {
            return okLoadConfigFile(hBoard, szFileName);
        }

        public override bool SaveFlatModelFile(string szFile)
        {
            return okSaveFlatModelFile(hBoard, szFile);
        }

        public override bool LoadFlatModelFile(string szFile)
        {
            return okLoadFlatModelFile(hBoard, szFile);
        }

        #endregion

        #region Mask Operation

        public override int EnableMask(int bMask)
        {
            return okEnableMask(hBoard, bMask);
        }

        /// <summary>
        /// lpMask is the first byte of the mask data, passed as ref mask[0], and must cover the
        /// whole rectangle.
        /// </summary>
        public override int SetMaskRect(ref RECT lpRect, ref byte lpMask)
        {
            return okSetMaskRect(hBoard, ref lpRect, ref lpMask);
        }

        public override int SetMaskRect(ref RECT lpRect, long lpMask)
        {
            return okSetMaskRect(hBoard, ref lpRect, lpMask);
        }

        #endregion

        #region LUT operation



        public override int FillOutLUT(IntPtr bLUT, int start, int num)
        {
            return okFillOutLUT(hBoard, bLUT, start, num);
        }

        /// <summary>
        /// Callers pass ref table[0]; the native call reads from that address for the entries start
        /// and num select.
        /// </summary>
        public override int FillOutLUT(ref byte bLUT, int start, int num)
        {
            return okFillOutLUT(hBoard, ref bLUT, start, num);
        }

        public override int FillOutLUT(ref ushort bLUT, int start, int num)
        {
            return okFillOutLUT(hBoard, ref bLUT, start, num);
        }

        public override int FillInputLUT(IntPtr bLUT, int start, int num)
        {
            return okFillInputLUT(hBoard, bLUT, start, num);
        }

        public override int FillInputLUT(ref byte bLUT, int start, int num)
        {
            return okFillInputLUT(hBoard, ref bLUT, start, num);
        }

        public override int FillInputLUT(ref ushort bLUT, int start, int num)
        {
            return okFillInputLUT(hBoard, ref bLUT, start, num);
        }

        #endregion

        #region other function

        /// <summary>
        /// Returns the native int unchanged; nothing here checks it.
        /// </summary>
        public override int CaptureSequence(long lStart, long lNoFrame)
        {
            return okCaptureSequence(hBoard, lStart, lNoFrame);
        }

        public override bool PlaybackSequence(long lStart, long lNoFrame)
        {
            return okPlaybackSequence(hBoard, lStart, lNoFrame);
        }

        public override int SetHistogramRect(ref RECT lpRect)
        {
            return okSetHistogramRect(hBoard, ref lpRect);
        }

        /// <summary>
        /// lpHist is the first element of the caller's histogram array, filled in place.
        /// </summary>
        public override int GetCurrHistogram(ref uint lpHist)
        {
            return okGetCurrHistogram(hBoard, ref lpHist);
        }

        /// <summary>
        /// All by-reference arguments share the caller's storage, so the native call can change
        /// kernel size, kernel, divisor and offset in place.
        /// </summary>
        public override int SetCustomFilter(ref RECT lpRect, ushort wChann, ref ushort wKernSize, ref uint lpwKernel, ref short iDivisor, ref short iOffset)
        {
            return okSetCustomFilter(hBoard, ref lpRect, wChann, ref wKernSize, ref lpwKernel, ref iDivisor, ref iOffset);
        }

        #endregion

        #region Driver and Setting options


        /// <summary>
        /// Static and handle-free, so it does not depend on OpenBoard having run on this object.
        /// </summary>
        public static long SetDriverParam(int lWhich, long lParam)
        {
            return okSetDriverParam(lWhich, lParam);
        }

        public static long SetAllocBuffer(long mSize)
        {
            return okSetAllocBuffer(mSize);
        }

        /// <summary>
        /// The int argument makes this bind to the private bool-returning okSetStaticVxD, not the
        /// public long overload.
        /// </summary>
        public static bool SetStaticVxD(int lMode)
        {
            return okSetStaticVxD(lMode);
        }

        public static int SetNTDriver(int bCmd)
        {
            return okSetNTDriver(bCmd);
        }

        public static bool UnRegister(uint dwCmd)
        {
            return okUnRegister(dwCmd);
        }

        /// <summary>
        /// The selector goes through GetHashCode, and the buffer capacity and the size argument are
        /// both 100, so a change to one must be matched in the other. lpString is replaced whatever
        /// the native call returns.
        /// </summary>
        public static int GetProgramInfo(ProgramParam iItem, ref string lpString)
        {
            int size;
            StringBuilder sString = new StringBuilder(100);
            size = okGetProgramInfo(iItem.GetHashCode(), sString, 100);
            lpString = sString.ToString();
            return size;
        }

        public static int SetLangResource(int langcode)
        {
            return okSetLangResource(langcode);
        }

        /// <summary>
        /// The native call writes the address of a device array into lpmem and returns the device
        /// count; each entry is read as an OKDEVTYPE_C and its fields are copied into OkDevInfo[i].
        /// </summary>
        unsafe public static int GetImageDevice(OKDEVTYPE[] OkDevInfo, long* lParam)
        {
            IntPtr lpmem;
            // Taking the address of lpmem lets the native call store its array pointer there;
            // lpmem is only read inside the loop.
            int DevCount = okGetImageDevice(&lpmem, lParam);

            // A zero or negative count skips the loop, so lpmem is never read. OkDevInfo must have
            // at least DevCount elements, or indexing throws after the earlier entries were
            // already copied.
            for (int i = 0; i < DevCount; i++)
            {
                // Entries sit back to back at Marshal.SizeOf(OKDEVTYPE_C): with an entry size of S
                // bytes, entry 2 starts at lpmem + 2 * S.
                IntPtr lps = new IntPtr(lpmem.ToInt64() + i * Marshal.SizeOf(typeof(OKDEVTYPE_C)));
                OKDEVTYPE_C OkDevInfo_C = (OKDEVTYPE_C)Marshal.PtrToStructure(lps, typeof(OKDEVTYPE_C));

                // The numeric fields are copied as they are, and the two names become managed
                // strings built from the entry's own fields.
                OkDevInfo[i].iBoardTYPECode = OkDevInfo_C.iBoardTYPECode;
                OkDevInfo[i].iBoardIdentCode = OkDevInfo_C.iBoardIdentCode;
                OkDevInfo[i].iBoardRankCode = OkDevInfo_C.iBoardRankCode;
                OkDevInfo[i].szBoardName = new string(OkDevInfo_C.szBoardName);
                OkDevInfo[i].szSubDrvName = new string(OkDevInfo_C.szSubDrvName);
                OkDevInfo[i].dwSpecCaps = OkDevInfo_C.dwSpecCaps;
            }

            return DevCount;
        }

        /// <summary>
        /// The same walk as the overload above, with lParam passed as IntPtr instead of a long
        /// pointer.
        /// </summary>
        unsafe public static int GetImageDevice(OKDEVTYPE[] OkDevInfo, IntPtr lParam)
        {
            IntPtr lpmem;
            int DevCount = okGetImageDevice(&lpmem, lParam);

            for (int i = 0; i < DevCount; i++)
            {
                IntPtr lps = new IntPtr(lpmem.ToInt64() + i * Marshal.SizeOf(typeof(OKDEVTYPE_C)));
                OKDEVTYPE_C OkDevInfo_C = (OKDEVTYPE_C)Marshal.PtrToStructure(lps, typeof(OKDEVTYPE_C));

                OkDevInfo[i].iBoardTYPECode = OkDevInfo_C.iBoardTYPECode;
                OkDevInfo[i].iBoardIdentCode = OkDevInfo_C.iBoardIdentCode;
                OkDevInfo[i].iBoardRankCode = OkDevInfo_C.iBoardRankCode;
                OkDevInfo[i].szBoardName = new string(OkDevInfo_C.szBoardName);
                OkDevInfo[i].szSubDrvName = new string(OkDevInfo_C.szSubDrvName);
                OkDevInfo[i].dwSpecCaps = OkDevInfo_C.dwSpecCaps;
            }

            return DevCount;
        }

        /// <summary>
        /// The caller's buffer goes straight through with no conversion, so the caller reads the
        /// native layout itself.
        /// </summary>
        unsafe public static int GetImageDevice(IntPtr lpOkDevInfo, IntPtr lParam)
        {
            return okGetImageDevice(lpOkDevInfo, lParam);
        }

        public override bool LoadInitParam(short iChannNo)
        {
            return okLoadInitParam(hBoard, iChannNo);
        }

        public override bool SaveInitParam(short iChannNo)
        {
            return okSaveInitParam(hBoard, iChannNo);
        }


        /// <summary>
        /// The address the native call writes goes into the local hAddr and is not returned, so
        /// this overload yields only the returned IntPtr and dwSize; the ref overload below also
        /// returns the address.
        /// </summary>
        public static IntPtr GetAvailBuffer(IntPtr lpLinear, ref ulong dwSize)
        {
            IntPtr hAddr = IntPtr.Zero;
            return okGetAvailBuffer(ref hAddr, ref dwSize);
        }

        /// <summary>
        /// lpLinear is by reference, so the caller's variable receives the address the native call
        /// writes.
        /// </summary>
        public static IntPtr GetAvailBuffer(ref IntPtr lpLinear, ref ulong dwSize)
        {
            return okGetAvailBuffer(ref lpLinear, ref dwSize);
        }

        /// <summary>
        /// lpBasLinear is by reference and receives the base address the native call writes.
        /// </summary>
        public override long LockBuffer(ulong dwSizeByte, ref IntPtr lpBasLinear)
        {
            return okLockBuffer(hBoard, dwSizeByte, ref lpBasLinear);
        }

        public static bool UnlockAllBuffer()
        {
            return okUnlockAllBuffer();
        }


        /// <summary>
        /// Static and handle-free; okGetMemBlock and okLockMemBlock are the board-bound calls in
        /// the same group.
        /// </summary>
        public static int ApplyMemBlock(uint dwBlockSize, uint dwBlockNo)
        {
            return okApplyMemBlock(dwBlockSize, dwBlockNo);
        }

        public static bool FreeMemBlock()
        {
            return okFreeMemBlock();
        }

        /// <summary>
        /// Both counts are by reference, so the native call writes its results into the caller's
        /// variables.
        /// </summary>
        public override int GetMemBlock(ref uint dwEachSize, ref uint dwBlockNo)
        {
            return okGetMemBlock(hBoard, ref dwEachSize, ref dwBlockNo);
        }

        public override int LockMemBlock(uint dwBlockNo)
        {
            return okLockMemBlock(hBoard, dwBlockNo);
        }

        public static bool UnlockMemBlock()
        {
            return okUnlockMemBlock();
        }

        #endregion

        #region Conditional Output and Input

        public override int ReadProtCode(short iIndex)
        {
            return okReadProtCode(hBoard, iIndex);
        }

        public override int WriteProtCode(short iIndex, int code)
        {
            return okWriteProtCode(hBoard, iIndex, code);
        }

        #endregion

        #region Adapter Control

        public override IntPtr OpenAudio(long lParam)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// The IntPtr handle returned here can be given to the long-handle stream imports such as
        /// okCloseStream through ToInt64.
        /// </summary>
        public override IntPtr OpenStream(uint lParam)
        {
            return okOpenStream(hBoard, lParam);
        }

        /// <summary>
        /// The serial attribute selector goes as its GetHashCode integer.
        /// </summary>
        public override int SetSerial(SerialAttribute wParam, int lParam)
        {
            return okSetSerial(hBoard, wParam.GetHashCode(), lParam);
        }

        /// <summary>
        /// Copies lSize bytes of the managed array into a fresh unmanaged block, passes that block
        /// to the native write and frees it before returning the native result.
        /// </summary>
        public override bool WriteSerial(byte[] lpBuffer, int lSize, long lTimeOut)
        {
            bool isSucceed;

            // Marshal.SizeOf(typeof(byte)) is 1, so the block is exactly lSize bytes.
            IntPtr bufferDest = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(byte)) * lSize);

            // Marshal.Copy throws ArgumentOutOfRangeException when lSize exceeds lpBuffer.Length,
            // and that happens before the native write.
            Marshal.Copy(lpBuffer, 0, bufferDest, lSize);

            isSucceed = okWriteSerial(hBoard, bufferDest, lSize, lTimeOut);

            Marshal.FreeHGlobal(bufferDest);

            return isSucceed;
        }

        /// <summary>
        /// Reads into a fresh unmanaged block of lSize bytes, copies only the bytes reported back
        /// into lpBuffer, frees the block and returns the native count.
        /// </summary>
        public override int ReadSerial(byte[] lpBuffer, int lSize, long lTimeOut)
        {
            int iReadSize;

            // lpBuffer must hold at least lSize bytes, since up to that many can be copied into
            // it.
            IntPtr bufferDest = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(byte)) * lSize);

            iReadSize = okReadSerial(hBoard, bufferDest, lSize, lTimeOut);

            // A negative iReadSize is an error and copies nothing. Otherwise iReadSize cannot
            // exceed lSize unless the driver writes past the buffer.
            if (iReadSize > 0)
                Marshal.Copy(bufferDest, lpBuffer, 0, iReadSize);

            Marshal.FreeHGlobal(bufferDest);

            return iReadSize;
        }

        /// <summary>
        /// wPortBase is by reference so the native call can write a port base back to the caller.
        /// </summary>
        public static short GetGPIOPort(short index, ref ushort wPortBase)
        {
            return okGetGPIOPort(index, ref wPortBase);
        }

        public static bool SetPortBase(ushort wPortBase, short iPortCount)
        {
            return okSetPortBase(wPortBase, iPortCount);
        }

        /// <summary>
        /// The port routines are static and take 16-bit port numbers from 0 to 65535 with no board
        /// handle.
        /// </summary>
        public static bool OutputByte(ushort wPort, byte data)
        {
            return okOutputByte(wPort, data);
        }

        public static bool OutputShort(ushort wPort, short data)
        {
            return okOutputShort(wPort, data);
        }

        /// <summary>
        /// data is a 64-bit C# long, so the native export must take the same width for the value to
        /// arrive intact.
        /// </summary>
        public static bool OutputLong(ushort wPort, long data)
        {
            return okOutputLong(wPort, data);
        }

        public static byte InputByte(ushort wPort)
        {
            return okInputByte(wPort);
        }

        public static short InputShort(ushort wPort)
        {
            return okInputShort(wPort);
        }

        public static long InputLong(ushort wPort)
        {
            return okInputLong(wPort);
        }

        #endregion

        #region Time function



        /// <summary>
        /// The counter is 32-bit, so measure elapsed time as an unsigned difference, which stays
        /// right across one wrap in an unchecked context: 5 - 4294967291 gives 10.
        /// </summary>
        public static uint GetTickCount()
        {
            return okGetTickCount();
        }

        public static void Sleep(uint dwMill)
        {
            okSleep(dwMill);
        }

        /// <summary>
        /// Returns the uint result and also fills lpHiDWord through its reference.
        /// </summary>
        public static uint GetTickCountMicro(ref uint lpHiDWord)
        {
            return okGetTickCountMicro(ref lpHiDWord);
        }

        public static void SleepMicro(uint dwMicro)
        {
            okSleepMicro(dwMicro);
        }

        #endregion

        #endregion
    }


}
