/*
 * Declares the managed side of an image-capture board interface: enumerations whose numbers are
 * passed as command codes, targets and error results, structs laid out for native interop,
 * callback delegates for sequence capture, and the okApi facade. The okApi constructor picks a
 * 32-bit or 64-bit implementation from the process pointer size and keeps it in okDevice. Each
 * instance method then hands its arguments unchanged to that object and returns its result as is.
 * Static members need no instance and choose between okApi32 and okApi64 on every call from the
 * shared bSys32 flag.
 */
using System;
using System.Runtime.InteropServices;

namespace SYTARA
{
    #region define const
     //PlatForm
    public enum PlatForm
    {
        /// <summary>
        /// Nothing in okApi reads this enum; the implementation is chosen from IntPtr.Size instead.
        /// </summary>
        Intel_x86 = 1,
        Intel_x64 = 2
    }
    //KindPixel
    public enum PixelFormat
    {
	    /// <summary>
	    /// Codes are explicit and not in declaration order: RGB8886 is 18 and YUV444 is 31. Every
	    /// value from 1 through 31 appears exactly once, so any integer in that range casts to
	    /// exactly one named member, and 0 matches none.
	    /// </summary>
	    FORM_RGB888 = 1,
	    FORM_RGB565 = 2,
	    FORM_RGB555 = 3,
	    FORM_RGB8888 = 4,
	    FORM_RGB332 = 5,
	    FORM_RGB8886 = 18,
	
	    FORM_YUV444 = 31,
	    FORM_YUV422 = 6,
	    FORM_YUV411 = 7,

	    FORM_YUV16 = 8,
	    FORM_YUV12 = 9,
	    FORM_YUV9 = 10,
	    FORM_YUV8 = 11,

	    FORM_GRAY888 = 12,
	    FORM_GRAY8888 = 13,
	    FORM_GRAY8 = 14,
	    FORM_GRAY10 = 15,
	    FORM_GRAY12 = 16,
	    FORM_GRAY14 = 17,
	    FORM_GRAY16 = 19,
        FORM_GRAY4 = 20,
        FORM_GRAY12PACKED = 21,
        FORM_GRAY10PACKED = 22,

        /// <summary>
        /// The BAY members take 23 to 30: four 8-bit orderings, then the same four orderings in
        /// 16-bit. Each 16-bit code is therefore its 8-bit counterpart plus 4, for example BAYGR8
        /// 23 and BAYGR16 27, or BAYBG8 26 and BAYBG16 30.
        /// </summary>
        FORM_BAYGR8 = 23,
        FORM_BAYRG8 = 24,
        FORM_BAYGB8 = 25,
        FORM_BAYBG8 = 26,
        FORM_BAYGR16 = 27,
        FORM_BAYRG16 = 28,
        FORM_BAYGB16 = 29,
        FORM_BAYBG16 = 30,
    }

     //Dest/Src Target
    public enum TARGET
    {
        /// <summary>
        /// BUFFER is the only positive code. VIDEO is zero and the remaining targets are negative,
        /// so the sign alone separates the buffer target from the others.
        /// </summary>
        BUFFER = 1,
	    VIDEO = 0,      //own source, source only
        SCREEN = -1,    //detination only
        FRAME = -2,     //detination only
        MONITOR = -3
    }

    //SetCaptureParam
    public enum CaptureParam
    {
	    /// <summary>
	    /// Parameter codes run 0 through 18, then 20 and 22. Casting 19 or 21 to CaptureParam gives
	    /// a value with no name, and ToString prints it as a plain number.
	    /// </summary>
	    CAPTURE_RESETALL = 0,
        CAPTURE_INTERVAL = 1,
        CAPTURE_CLIPMODE = 2,
        CAPTURE_SCRRGBFORMAT = 3,
        CAPTURE_BUFRGBFORMAT = 4,
        CAPTURE_FRMRGBFORMAT = 5,
        CAPTURE_BUFBLOCKSIZE = 6,

        CAPTURE_HARDMIRROR = 7,
        CAPTURE_VIASHARPEN = 8,         // VIA Sharpen filter
        CAPTURE_VIAKFILTER = 9,         // VIA Smooth filter 

        CAPTURE_SAMPLEFIELD = 10,       // field sample mode
        CAPTURE_HORZPIXELS = 11,        // horz sample pixels
        CAPTURE_VERTLINES = 12,         // vert sample lines

	    CAPTURE_ARITHMODE = 13,         // arithmetric mode

        CAPTURE_TO8BITMODE = 14,        // 10/12/14/16bit to 8bit mode

        CAPTURE_SEQCAPWAIT = 15,        // wait for sequence

        CAPTURE_MISCCONTROL = 16,       // misc function
        CAPTURE_TRIGCAPTURE = 17,       // external trig capture

        CAPTURE_TURNCHANNELS = 18,      // turn pixels order

        CAPTURE_EXPOSETIME = 20,        // exposed time
        CAPTURE_FRAMERATE = 22,         // set frame rate

	    /// <summary>
	    /// The SAMPLE_ members reuse 0 to 4, the same numbers as CAPTURE_RESETALL through
	    /// CAPTURE_BUFRGBFORMAT. Once cast they compare equal, so a switch over CaptureParam cannot
	    /// list, say, SAMPLE_INFRAME and CAPTURE_INTERVAL as separate cases; the compiler rejects
	    /// the duplicate label.
	    /// </summary>
	    SAMPLE_INFIELD = 0,             // sample mode
        SAMPLE_INFRAME = 1,
        SAMPLE_FIELDEXP = 2,
        SAMPLE_UPDNFRAME = 3,
        SAMPLE_FIELDINTER = 4
    }

    /// <summary>
    /// Query codes run 1 through 22 with no gaps. They are read back through GetSignalParam, which
    /// returns an int.
    /// </summary>
    public enum SignalParam
    {
        SIGNAL_VIDEOEXIST = 1,
        SIGNAL_VIDEOTYPE = 2,
        SIGNAL_SCANLINES = 3,
        SIGNAL_LINEFREQ = 4,
        SIGNAL_FIELDFREQ = 5,
        SIGNAL_FRAMEFREQ = 6,
        SIGNAL_EXTTRIGGER = 7,
        SIGNAL_FIELDID = 8,
        SIGNAL_VIDEOCOLOR = 9,
        SIGNAL_TRANSFERING = 10,
        SIGNAL_CAPFINISHED = 11,
        SIGNAL_HORZSYNCTIME = 12,
        SIGNAL_VERTSYNCTIME = 13,
        SIGNAL_SYNCPOLARITY = 14,
        SIGNAL_HORZVALPOS = 15,
        SIGNAL_VERTVALPOS = 16,
        SIGNAL_VIDEOCHANGED = 17,
        SIGNAL_NETDISCONNECT = 18,
        SIGNAL_FIELDFREQEX = 19,
        SIGNAL_FRAMEFREQEX = 20,
        SIGNAL_CHECKNETRATE = 21,
        SIGNAL_SCANPIXELS = 22
    }

    /// <summary>
    /// Event codes 1 to 5, handed to WaitSignalEvent together with a millisecond count passed as a
    /// 64-bit long.
    /// </summary>
    public enum EventParam
    {
        EVENT_FIELDHEADER = 1,
        EVENT_FRAMEHEADER = 2,
        EVENT_ODDFIELD = 3,
        EVENT_EVENFIELD = 4,
        EVENT_EXTTRIGGER = 5
    }

    /// <summary>
    /// The members are declared out of order, but 1 through 15 each appear exactly once, so every
    /// code in that range maps back to a single name. The okApi method that takes these has the
    /// same name as the enum.
    /// </summary>
    public enum PutSignalParam
    {
        PUTSIGNAL_TRIGGER = 1,
        PUTSIGNAL_VERTSYNC = 2,     // 10/18/2007, unused
        PUTSIGNAL_SYNCSTART = 3,
        PUTSIGNAL_SYNCCOUNT = 4,
        PUTSIGNAL_DELAYSYNC = 5,
        PUTSIGNAL_SYNCWIDTH = 6,
        PUTSIGNAL_STARTCONSYNC = 11,    //10/18/2007,add
        PUTSIGNAL_SETVOLTRANGE = 12,
        PUTSIGNAL_FEEDBACKFACT = 13,

        PUTSIGNAL_SETFLASHMODE = 8,

        PUTSIGNAL_EXTRIGDELAY = 7,      // 11/27/2003 moved from _HandlePutSignalPara
        PUTSIGNAL_SETGPIODIR = 9,       // 11/27/2003 moved from _HandlePutSignalPara
        PUTSIGNAL_SETGPIOLEV = 10,      // 11/27/2003 moved from _HandlePutSignalPara

        PUTSIGNAL_SETLENS = 14,
        PUTSIGNAL_SETOPTFILTER = 15
    }

    //ConvertParam
    public enum ConvertParam
    {
	    /// <summary>
	    /// Codes 0 to 7, then 10 and 11; 8 and 9 have no member. SetConvertParam takes one of these
	    /// with a 64-bit argument.
	    /// </summary>
	    CONVERT_RESETALL = 0,
        CONVERT_FIELDEXTEND = 1,        // field extend mode
        CONVERT_PALETTE = 2,            // True color map
        CONVERT_HORZEXTEND = 3,         // horizon pixels extend mode
        CONVERT_HORZSTRETCH = 4,        // horizon pixels stretch mode
        CONVERT_MIRROR = 5,             // horizon mirror

        CONVERT_UPRIGHT = 6,            // vertical picture mirror

        CONVERT_NOSYNCSCREEN = 7,       // display not synchronize mode

        CONVERT_WINDOWLEVEL = 10,       // Gray output

        CONVERT_LEVELMAPLUT = 11        // Gray output
    }

    public enum AudioParam
    {
        /// <summary>
        /// Contiguous codes 0 to 7 with no duplicates.
        /// </summary>
        AUDIO_RESETALL = 0,
        AUDIO_SAMPLEFRQ = 1,            // sample frequency
        AUDIO_SAMPLEBITS = 2,           // sample bit widths
        AUDIO_INVOLUME = 3,             // input volume, (0, 32767)
        AUDIO_CALLINTERVAL = 4,         // alert segment length, -~0-50-100~
        AUDIO_SOURCECHAN = 5,           // source sound channel
        AUDIO_SOUNDCHAN = 6,	        // target sound channel
        AUDIO_SIGNALINFO = 7
    }

    public enum SerialAttribute
    {
        /// <summary>
        /// Codes 0 to 4, passed as wParam to SetSerial with the new setting as an int.
        /// </summary>
        SERIAL_COMMINDEX = 0,
        SERIAL_BAUDRATE = 1,
        SERIAL_DATABITS = 2,
        SERIAL_STOPBITS = 3,
        SERIAL_PARITY = 4
    }

    //SetDeviceParam
    public enum DeviceParam
    {
	    /// <summary>
	    /// Codes 0 to 5 and 8 to 16; 6 and 7 have no member. The GET names go through the same
	    /// SetDeviceParam entry point as the SET names, because okApi has no other method that
	    /// takes this enum.
	    /// </summary>
	    DEVICE_SETDEVMEMORY = 0,

        DEVICE_SETIPADDRESS = 1,
        DEVICE_GETMACADDRESS = 2,
        DEVICE_GETACCEPTTHREAD = 3,
        DEVICE_GETPARAMCHANGED = 4,
        DEVICE_MISCCAPABILITY = 5,

        //V1.1.59
        DEVICE_SETDESCRIBDATA = 8,
        DEVICE_GETDESCRIBDATA = 9,
        DEVICE_SETCLINPUTTYPE = 10,
        DEVICE_GETCLINPUTTYPE = 11,
        DEVICE_SELECTCLCFGNUM = 12,
        DEVICE_SETCLCFGCODE = 13,
        DEVICE_GETCLCFGCODE = 14,
        DEVICE_SETTRIGPARAM = 15,
        DEVICE_SETMULTIBASE = 16
    }

    //ConstParam
    public enum ConstParam
    {
        /// <summary>
        /// The only negative member; every other member is a two-character tag.
        /// </summary>
        GETCURRPARAM = -1,

        //file header type
        SEQFILE = ((int)('S') | (((int)('Q')) << 8)),
	    /// <summary>
	    /// Each tag puts its first character in the low byte and its second in the next byte. For
	    /// 'B' (0x42) and 'M' (0x4D), 0x42 | (0x4D &lt;&lt; 8) gives 0x4D42.
	    /// </summary>
	    BMPFILE = ((int)('B') | (((int)('M')) << 8)),
	    JPGFILE = ((int)('J') | (((int)('P')) << 8)),
        RAWFILE = ((int)('R') | (((int)('W')) << 8)),   // 10/12/2005, unsupported
        JHIFILE = ((int)('J') | (((int)('H')) << 8)),

        BLKHEADER = ((int)('B') | (((int)('K')) << 8)),
	    /// <summary>
	    /// BMPHEADER is built from the same two characters as BMPFILE, so the two names share one
	    /// value and cannot be told apart after a cast.
	    /// </summary>
	    BMPHEADER = ((int)('B') | (((int)('M')) << 8)),
	    BUFHEADER = ((int)('B') | (((int)('F')) << 8)),

        IPADDRESS = ((int)('I') | (((int)('J')) << 8)),
        MACADDRESS = ((int)('M') | (((int)('C')) << 8))
    }

    //Error Code
    public enum ErrorCode
    {
        /// <summary>
        /// Only the first member has an explicit value; each later one is one more than the one
        /// before. That makes ERR_FUNNOTSUPPORT 9, ERR_OPERATEFAILED 10 and ERR_NOSPECIFIEDBOARD
        /// 16. Inserting a member partway down would renumber every member after it.
        /// </summary>
        ERR_NOERROR = 0,
        ERR_NOTFOUNDBOARD,
        ERR_NOTFOUNDVXDDRV,	    //Windows 9X Virtual Driver not on
        ERR_NOTALLOCATEDBUF,
        ERR_BUFFERNOTENOUGH,	//Buffer size not big enough
        ERR_BEYONDFRAMEBUF,     //Current frame index value beyond allocated frame buffers
        ERR_NOTFOUNDDRIVER,
        ERR_NOTCORRECTDRIVER,	//do not found driver or driver version error
        ERR_MEMORYNOTENOUGH,	//memory not enough in Windows NT/2000
        ERR_FUNNOTSUPPORT,
        ERR_OPERATEFAILED,

        ERR_HANDLEAPIERROR,     //handle static lib method error
        ERR_DRVINITWRONG,       //device driver not installed or started
        ERR_RECTVALUEWRONG,     //rectangle value setted is not correct
        ERR_FORMNOTSUPPORT,     //format is not supported
        ERR_TARGETNOTSUPPORT,   //target do not support
        ERR_NOSPECIFIEDBOARD    //do not found specified board in running
    }

    /// <summary>
    /// Managed form of a device record, with both names held as strings. OKDEVTYPE_C below has the
    /// same fields, with fixed-length character arrays in place of the strings. The GetImageDevice
    /// overloads that take an array take this type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct OKDEVTYPE
    {
        public int    iBoardTYPECode;
        public int    iBoardIdentCode;
        public int    iBoardRankCode;
        public string szBoardName;
        public string szSubDrvName;
        public uint   dwSpecCaps;
    }
    /// <summary>
    /// Internal fixed-size layout. ByValArray places 24 and then 88 characters inline between the
    /// integer fields instead of pointers, and Pack=1 puts each field directly after the one
    /// before. Changing either SizeConst moves the offset of every field that follows it,
    /// dwSpecCaps included.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    struct OKDEVTYPE_C
    {
        public int    iBoardTYPECode;
        public int    iBoardIdentCode;
        public int    iBoardRankCode;
        [MarshalAs(UnmanagedType.ByValArray,SizeConst=24)]
        public char[] szBoardName;
        [MarshalAs(UnmanagedType.ByValArray,SizeConst=88)]
        public char[] szSubDrvName;
        public uint   dwSpecCaps;
    }
    
    /// <summary>
    /// The ten 16-bit fields take the first 20 bytes, followed by two pointers. With sequential
    /// layout and default packing each pointer aligns to its own size. The struct is therefore 28
    /// bytes in a 32-bit process, and 40 in a 64-bit one, which includes 4 padding bytes after
    /// iInterval.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BLOCKINFO
    {
        public short       iType;  
        public short       iWidth;	    //x size
        public short       iHeight;	    //y size
        public short       iBitCount;      //sample bits
        public short       iFormType;      //PixelFormat
        public short       lBlockStep;     // reduce define from int to short 2007/10/22
        public short       iHiStep;        // same memory size as before
        public short       lTotal;
        public short       iHiTotal;       // use 16 bits mean use same memory size to save it for compatible OKI
        public short       iInterval;      // capture image frame time interval (ms), no used save
        /// <summary>
        /// The ConvertRect, SaveImageFile and LoadImageFile overloads that take a BLOCKINFO by ref
        /// use it in place of a TARGET code, so these pointers describe the caller's own image
        /// memory.
        /// </summary>
        public IntPtr      lpBits;         //pointer to image data
        public IntPtr      lpExtra;	       
    }

    //Delegate Function Declare-----------------------------------
    public delegate bool BeginCapture( IntPtr hBoard );
    /// <summary>
    /// These delegate types are the parameters of the typed SetSeqCallback overload. The other
    /// overload takes three IntPtr values for the same three roles.
    /// </summary>
    public delegate bool EndCapture( IntPtr hBoard );
    /// <summary>
    /// The frame number is a C# long, which is 64 bits in both 32-bit and 64-bit processes.
    /// </summary>
    public delegate bool ProcCapture( IntPtr hBoard, long no );

    /// <summary>
    /// The fields add up to 20 bytes and each one falls on its natural alignment, so sequential
    /// layout adds no padding. Two LoadImageFile overloads take this by ref in place of their frame
    /// index argument.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RAWFILEPARAM
    {
        public ushort wRawFlag;
        public ushort wPixBits;
        public uint dwWidth;
        public uint dwHeight;
        public uint dwOffset;
        public byte bByteOrder;
        public byte reserved2;
        public ushort reserved3;
    }

    /// <summary>
    /// Item codes 1 to 6, then 8; 7 has no member. GetProgramInfo takes one of these together with
    /// a ref string.
    /// </summary>
    public enum ProgramParam
    {
        PROGRAM = 1,
        VERSION,
        PREFIX,
        COMPANY,
        TELFAX,
        WEBEMAIL,

        DRIVERDATA = 8
    }

    #endregion
    
    /// <summary>
    /// Public facade over the two native layers. Each virtual instance method forwards to okDevice
    /// with the same arguments and returns the result unchanged, so a subclass that overrides one
    /// method changes only that call. Static members cannot reach okDevice. On every call they test
    /// bSys32 to choose between the static methods of okApi32 and okApi64.
    /// </summary>
    public class okApi
    {
        /// <summary>
        /// Assigned only in the constructor and never replaced. Every instance call on one okApi
        /// object therefore goes to the same implementation object.
        /// </summary>
        okBaseApi okDevice;

        /// <summary>
        /// This field is static and starts from the process bitness, so the static members pick
        /// the right native layer before any okApi has been constructed.
        /// </summary>
        static bool bSys32 = IntPtr.Size == 4;

        public okApi()
        {
            // This sets bSys32 to the same value its initializer already gave it, since
            // IntPtr.Size cannot change while a process runs. The flag then decides whether
            // okApi32 or okApi64 is constructed and kept as okDevice.
            if (IntPtr.Size == 4)
            {
                bSys32 = true;
            }
            else
            {
                bSys32 = false;
            }

            if (bSys32)
            {
                okDevice = new okApi32();
            }
            else
            {
                okDevice = new okApi64();
            }
        }

        public bool isOpen()
        {
            // Unlike most of the forwarding instance methods, isOpen is not virtual, so a subclass
            // cannot override it.
            return okDevice.isOpen();
        }

        //API functions.......................................
        // Operate device methods
        virtual public bool OpenBoard(long lIndex)
        {
            return okDevice.OpenBoard(lIndex);
        }

        virtual public bool CloseBoard()
        {
            return this.okDevice.CloseBoard();
        }

        virtual public bool CloseBoardEx(uint dwSave)
        {
            return this.okDevice.CloseBoardEx(dwSave);
        }

        public static ErrorCode GetLastError()
        {
            // Static, so it can be called without an okApi. It asks the layer that matches the
            // process bitness, not the okDevice of any particular instance.
            if (bSys32)
            {
                return okApi32.GetLastError();
            }
            else
            {
                return okApi64.GetLastError();
            }
        }

        // Operate buffer methods
        virtual public long GetBufferSize(ref IntPtr lpLinear, ref ulong dwSize)
        {
            // The overloads differ only in how arguments are passed. A ref argument lets the
            // implementation write a new address or size back into the caller's variable; an
            // IntPtr passed by value returns nothing through that parameter.
            return this.okDevice.GetBufferSize(ref lpLinear, ref dwSize);
        }

        virtual public long GetBufferSize(IntPtr lpLinear, IntPtr dwSize)
        {
            return this.okDevice.GetBufferSize(lpLinear, dwSize);
        }

        virtual public long GetBufferSize(IntPtr lpLinear, ref ulong dwSize)
        {
            return this.okDevice.GetBufferSize(lpLinear, ref dwSize);
        }

        virtual public IntPtr GetBufferAddr(long lNoFrame)
        {
            return this.okDevice.GetBufferAddr(lNoFrame);
        }

        virtual public IntPtr GetTargetInfo(TARGET tgt, long iNoFrame, ref short wid, ref short ht, ref long stride)
        {
            // wid, ht and stride are ref, so any values the implementation assigns reach the
            // caller's variables alongside the returned pointer.
            return this.okDevice.GetTargetInfo(tgt, iNoFrame, ref wid, ref ht, ref stride);
        }

        virtual public int GetTypeCode(ref string lpBoardName)
        {
            return this.okDevice.GetTypeCode(ref lpBoardName);
        }

        virtual public int GetTypeCode(long lpBoardName)
        {
            // This overload passes a 64-bit number where the other passes a ref string. Each
            // reaches the implementation overload with the matching parameter kinds.
            return this.okDevice.GetTypeCode(lpBoardName);
        }

        // Operate device methods
        public static int GetNetDevNumber( int iTypeCode, ref string lpNameString )
        {
            // Static, so board enumeration by type code can run without any okApi instance.
            if (bSys32)
            {
                return okApi32.GetNetDevNumber(iTypeCode, ref lpNameString);
            }
            else
            {
                return okApi64.GetNetDevNumber(iTypeCode, ref lpNameString);
            }
        }

        virtual public long SetTargetRect(TARGET target, ref RECT lpTgtRect)
        {
            // The rectangle is passed by ref, so the implementation can both read and change the
            // caller's RECT.
            return this.okDevice.SetTargetRect(target, ref lpTgtRect);
        }

        virtual public long CaptureSingle(TARGET Dest, long lStart)
        {
            return this.okDevice.CaptureSingle(Dest, lStart);
        }

        virtual public long CaptureActive(TARGET Dest, long lStart)
        {
            return this.okDevice.CaptureActive(Dest, lStart);
        }

        virtual public IntPtr CaptureThread(TARGET Dest, long lStart, long lNoFrame)
        {
            // Returns an IntPtr rather than the long that the nearby capture calls return. The
            // start frame and frame count pass through unchanged.
            return this.okDevice.CaptureThread(Dest, lStart, lNoFrame);
        }

        virtual public long CaptureToScreen()
        {
            return this.okDevice.CaptureToScreen();
        }

        virtual public long CaptureTo(TARGET dest, long start, long lParam)
        {
            return this.okDevice.CaptureTo(dest, start, lParam);
        }

        virtual public long PlaybackFrom(TARGET src, long start, long lParam)
        {
            return this.okDevice.PlaybackFrom(src, start, lParam);
        }

        virtual public long GetCaptureStatus(bool bWait)
        {
            return this.okDevice.GetCaptureStatus(bWait);
        }

        virtual public long GetLineReady(ref long iCurrFrameNo, ulong dwRes)
        {
            // iCurrFrameNo is ref, so a frame number assigned by the implementation comes back in
            // the caller's variable.
            return this.okDevice.GetLineReady(ref iCurrFrameNo, dwRes);
        }

        virtual public long StopCapture()
        {
            return this.okDevice.StopCapture();
        }

        virtual public long StopCaptureEx(uint dwCmdCode, int lParam)
        {
            return this.okDevice.StopCaptureEx(dwCmdCode, lParam);
        }

        virtual public long GetSeqCapture(long start, long count)
        {
            return this.okDevice.GetSeqCapture(start, count);
        }

        virtual public IntPtr CaptureByBuffer(TARGET dest, long start, long num)
        {
            return this.okDevice.CaptureByBuffer(dest, start, num);
        }

        virtual public long SetVideoParam(VideoParam wParam, long lParam)
        {
            return this.okDevice.SetVideoParam(wParam, lParam);
        }

        virtual public long SetCaptureParam(CaptureParam wParam, long lParam)
        {
            return this.okDevice.SetCaptureParam(wParam, lParam);
        }

        virtual public long SetDeviceParam(DeviceParam wParam, long lParam)
        {
            return this.okDevice.SetDeviceParam(wParam, lParam);
        }

        virtual public int ReadPixel(TARGET src, long start, short x, short y)
        {
            // x and y are short, so coordinates above 32767 cannot be passed.
            return this.okDevice.ReadPixel(src, start, x, y);
        }

        virtual public int WritePixel(TARGET tgt, long start, short x, short y, int lValue)
        {
            // The pixel value travels as a 32-bit int, whatever PixelFormat the target uses.
            return this.okDevice.WritePixel(tgt, start, x, y, lValue);
        }

        virtual public long SetConvertParam(ConvertParam wParam, long lParam)
        {
            return this.okDevice.SetConvertParam(wParam, lParam);
        }

        virtual public int TransferRect(TARGET dest, long iFirst, TARGET src, long iStart, long lNum)
        {
            return this.okDevice.TransferRect(dest, iFirst, src, iStart, lNum);
        }

        virtual public int ConvertRect(TARGET dst, long first, TARGET src, long start, long lParam)
        {
            return this.okDevice.ConvertRect(dst, first, src, start, lParam);
        }
        /// <summary>
        /// Across the three ConvertRect overloads, either end of the conversion can be a TARGET
        /// code or a caller-described BLOCKINFO. None of them takes a BLOCKINFO on both sides.
        /// </summary>
        virtual public int ConvertRect(ref BLOCKINFO dst, long first, TARGET src, long start, long lParam)
        {
            return this.okDevice.ConvertRect(ref dst, first, src, start, lParam);
        }
        virtual public int ConvertRect(TARGET dst, long first, ref BLOCKINFO src, long start, long lParam)
        {
            return this.okDevice.ConvertRect(dst, first, ref src, start, lParam);
        }

        virtual public int GetSignalParam(SignalParam wParam)
        {
            return this.okDevice.GetSignalParam(wParam);
        }

        virtual public int WaitSignalEvent(EventParam wParam, long lMilliSecond)
        {
            // The timeout is a 64-bit long in milliseconds; the result is the implementation's int
            // unchanged.
            return this.okDevice.WaitSignalEvent(wParam, lMilliSecond);
        }

        virtual public long PutSignalParam(PutSignalParam wParam, long lParam)
        {
            return this.okDevice.PutSignalParam(wParam, lParam);
        }

        virtual public bool SetSeqCallback(BeginCapture BeginProc, ProcCapture SeqProc, EndCapture EndProc)
        {
            // Typed delegate overload. The IntPtr overload below accepts the same three roles as
            // raw function addresses.
            return okDevice.SetSeqCallback(BeginProc, SeqProc, EndProc);
        }
        virtual public bool SetSeqCallback(IntPtr BeginProc, IntPtr SeqProc, IntPtr EndProc)
        {
            return okDevice.SetSeqCallback(BeginProc, SeqProc, EndProc);
        }

        virtual public long SetUserData(long lUserData)
        {
            return this.okDevice.SetUserData(lUserData);
        }

        virtual public long SaveImageFile(string szFileName, long first, TARGET target, long start, long num)
        {
            return this.okDevice.SaveImageFile(szFileName, first, target, start, num);
        }

        virtual public long SaveImageFile(string szFileName, long first, ref BLOCKINFO target, long start, long num)
        {
            return this.okDevice.SaveImageFile(szFileName, first, ref target, start, num);
        }

        virtual public long LoadImageFile(string szFileName, long first, TARGET target, long start, long num)
        {
            // LoadImageFile has four overloads: a frame index or a RAWFILEPARAM by ref, each
            // paired with either a TARGET or a BLOCKINFO by ref. SaveImageFile offers only the
            // frame-index forms.
            return this.okDevice.LoadImageFile(szFileName, first, target, start, num);
        }

        virtual public long LoadImageFile(string szFileName, long first, ref BLOCKINFO target, long start, long num)
        {
            return this.okDevice.LoadImageFile(szFileName, first, ref target, start, num);
        }

        virtual public long LoadImageFile(string szFileName, ref RAWFILEPARAM first, ref BLOCKINFO target, long start, long num)
        {
            return this.okDevice.LoadImageFile(szFileName, ref first, ref target, start, num);
        }

        virtual public long LoadImageFile(string szFileName, ref RAWFILEPARAM first, TARGET target, long start, long num)
        {
            return this.okDevice.LoadImageFile(szFileName, ref first, target, start, num);
        }

        virtual public bool GetCurrImageInfo(long lpImgFrmInfo, long lSize)
        {
            // The info address is passed as a 64-bit integer rather than an IntPtr.
            return this.okDevice.GetCurrImageInfo(lpImgFrmInfo, lSize);
        }

        virtual public bool SaveConfigFile(string szFileName)
        {
            return this.okDevice.SaveConfigFile(szFileName);
        }

        virtual public bool LoadConfigFile(string szFileName)
        {
            return this.okDevice.LoadConfigFile(szFileName);
        }

        virtual public bool SaveFlatModelFile(string szFile)
        {
            return this.okDevice.SaveFlatModelFile(szFile);
        }

        virtual public bool LoadFlatModelFile(string szFile)
        {

            return this.okDevice.LoadFlatModelFile(szFile);
        }

        virtual public int EnableMask(int bMask)
        {
            return this.okDevice.EnableMask(bMask);
        }

        virtual public int SetMaskRect(ref RECT lpRect, ref byte lpMask)
        {
            // ref byte passes the address of a single byte, so a caller can hand over a mask array
            // as ref mask[0]. The overload below takes the mask address as a number.
            return this.okDevice.SetMaskRect(ref lpRect, ref lpMask);
        }

        virtual public int SetMaskRect(ref RECT lpRect, long lpMask)
        {
            return this.okDevice.SetMaskRect(ref lpRect, lpMask);
        }

        virtual public int FillOutLUT(IntPtr bLUT, int start, int num)
        {
            // Each LUT fill offers three forms: an IntPtr, a ref to the first byte, or a ref to
            // the first ushort. In all of them start and num are int.
            return this.okDevice.FillOutLUT(bLUT, start, num);
        }

        virtual public int FillOutLUT(ref byte bLUT, int start, int num)
        {
            return this.okDevice.FillOutLUT(ref bLUT, start, num);
        }

        virtual public int FillOutLUT(ref ushort bLUT, int start, int num)
        {
            return this.okDevice.FillOutLUT(ref bLUT, start, num);
        }

        virtual public int FillInputLUT(IntPtr bLUT, int start, int num)
        {
            return this.okDevice.FillInputLUT(bLUT, start, num);
        }

        virtual public int FillInputLUT(ref byte bLUT, int start, int num)
        {
            return this.okDevice.FillInputLUT(ref bLUT, start, num);
        }

        virtual public int FillInputLUT(ref ushort bLUT, int start, int num)
        {
            return this.okDevice.FillInputLUT(ref bLUT, start, num);
        }

        virtual public int CaptureSequence(long lStart, long lNoFrame)
        {
            return this.okDevice.CaptureSequence(lStart, lNoFrame);
        }

        virtual public int SetHistogramRect(ref RECT lpRect)
        {
            return this.okDevice.SetHistogramRect(ref lpRect);
        }

        virtual public int GetCurrHistogram(ref uint lpHist)
        {
            return this.okDevice.GetCurrHistogram(ref lpHist);
        }

        virtual public bool PlaybackSequence(long lStart, long lNoFrame)
        {
            return this.okDevice.PlaybackSequence(lStart, lNoFrame);
        }

        virtual public int SetCustomFilter(ref RECT lpRect, ushort wChann, ref ushort wKernSize, ref uint lpwKernel, ref short iDivisor, ref short iOffset)
        {
            // Every argument except wChann is ref, including the kernel size, divisor and offset,
            // so the implementation can write to any of those caller variables.
            return this.okDevice.SetCustomFilter(ref lpRect, wChann, ref wKernSize, ref lpwKernel, ref iDivisor, ref iOffset);
        }

        public static long SetDriverParam(int lWhich, long lParam)
        {
            // Static, so it can run without any okApi instance. lWhich is an int while lParam is a
            // 64-bit long.
            if (bSys32)
            {
                return okApi32.SetDriverParam(lWhich, lParam);
            }
            else
            {
                return okApi64.SetDriverParam(lWhich, lParam);
            }
        }

        // Operate buffer methods
        public static long SetAllocBuffer(long lSize)
        {
            if (bSys32)
            {
                // Static and takes only a size, so it acts through the bitness layer, not through
                // any opened okDevice.
                return okApi32.SetAllocBuffer(lSize);
            }
            else
            {
                return okApi64.SetAllocBuffer(lSize);
            }
        }

        // Operate device methods
        public static bool SetStaticVxD(int lMode)
        {
            if (bSys32)
            {
                return okApi32.SetStaticVxD(lMode);
            }
            else
            {
                return okApi64.SetStaticVxD(lMode);
            }
        }

        public static int SetNTDriver(int bCmd)
        {
            if (bSys32)
            {
                return okApi32.SetNTDriver(bCmd);
            }
            else
            {
                return okApi64.SetNTDriver(bCmd);
            }
        }

        public static bool UnRegister(uint dwCmd)
        {
            if (bSys32)
            {
                return okApi32.UnRegister(dwCmd);
            }
            else
            {
                return okApi64.UnRegister(dwCmd);
            }
        }

        public static int GetProgramInfo(ProgramParam iItem, ref string lpString)
        {
            if (bSys32)
            {
                return okApi32.GetProgramInfo(iItem, ref lpString);
            }
            else
            {
                return okApi64.GetProgramInfo(iItem, ref lpString);
            }
        }
        public static int SetLangResource(int langcode)
        {
            if (bSys32)
            {
                return okApi32.SetLangResource(langcode);
            }
            else
            {
                return okApi64.SetLangResource(langcode);
            }
        }

        public static unsafe int GetImageDevice(OKDEVTYPE[] OkDevInfo, long* lParam)
        {
            if (bSys32)
            {
                // Taking a long* means a caller needs an unsafe context to use this overload. The
                // IntPtr overloads below take the same argument as a plain address.
                return okApi32.GetImageDevice(OkDevInfo, lParam);
            }
            else
            {
                return okApi64.GetImageDevice(OkDevInfo, lParam);
            }
        }
        public static unsafe int GetImageDevice(OKDEVTYPE[] OkDevInfo, IntPtr lParam)
        {
            if (bSys32)
            {
                return okApi32.GetImageDevice(OkDevInfo, lParam);
            }
            else
            {
                return okApi64.GetImageDevice(OkDevInfo, lParam);
            }
        }
        public static int GetImageDevice(IntPtr lpOkDevInfo, IntPtr lParam)
        {
            if (bSys32)
            {
                // Takes the device records as an unmanaged address instead of an OKDEVTYPE array,
                // which leaves their layout and size to the caller.
                return okApi32.GetImageDevice(lpOkDevInfo, lParam);
            }
            else
            {
                return okApi64.GetImageDevice(lpOkDevInfo, lParam);
            }
        }

        virtual public bool LoadInitParam(short iChannNo)
        {
            // The channel number is a short and passes through unchanged.
            return this.okDevice.LoadInitParam(iChannNo);
        }

        virtual public bool SaveInitParam(short iChannNo)
        {
            return this.okDevice.SaveInitParam(iChannNo);
        }

        /// <summary>
        /// The overloads forward the same arguments. Only the ref form returns the linear address
        /// the driver writes into lpLinear.
        /// </summary>
        public static IntPtr GetAvailBuffer(IntPtr lpLinear, ref ulong dwSize)
        {
            if (bSys32)
            {
                return okApi32.GetAvailBuffer(lpLinear, ref dwSize);
            }
            else
            {
                return okApi64.GetAvailBuffer(lpLinear, ref dwSize);
            }
        }

        public static IntPtr GetAvailBuffer(ref IntPtr lpLinear, ref ulong dwSize)
        {
            if (bSys32)
            {
                return okApi32.GetAvailBuffer(ref lpLinear, ref dwSize);
            }
            else
            {
                return okApi64.GetAvailBuffer(ref lpLinear, ref dwSize);
            }
        }

        virtual public long LockBuffer(ulong dwSizeByte, ref IntPtr lpBasLinear)
        {
            // Instance method, while UnlockAllBuffer below is static and takes no buffer argument.
            return this.okDevice.LockBuffer(dwSizeByte, ref lpBasLinear);
        }

        public static bool UnlockAllBuffer()
        {
            if (bSys32)
            {
                return okApi32.UnlockAllBuffer();
            }
            else
            {
                return okApi64.UnlockAllBuffer();
            }
        }

        public int ApplyMemBlock(uint dwBlockSize, uint dwBlockNo)
        {
            // Unlike the other methods that switch on bitness, this one is not static. It needs an
            // okApi instance even though it uses neither okDevice nor any other instance state.
            if (bSys32)
            {
                return okApi32.ApplyMemBlock(dwBlockSize, dwBlockNo);
            }
            else
            {
                return okApi64.ApplyMemBlock(dwBlockSize, dwBlockNo);
            }
        }

        public static bool FreeMemBlock()
        {
            if (bSys32)
            {
                return okApi32.FreeMemBlock();
            }
            else
            {
                return okApi64.FreeMemBlock();
            }
        }

        virtual public int GetMemBlock(ref uint dwEachSize, ref uint dwBlockNo)
        {
            // In the ref form the implementation can write the block size and count back to the
            // caller. The value form below only passes them in.
            return this.okDevice.GetMemBlock(ref dwEachSize, ref dwBlockNo);
        }

        virtual public int GetMemBlock(uint dwEachSize, uint dwBlockNo)
        {
            return this.okDevice.GetMemBlock(dwEachSize, dwBlockNo);
        }

        virtual public int LockMemBlock(uint dwBlockNo)
        {
            return this.okDevice.LockMemBlock(dwBlockNo);
        }

        public static bool UnlockMemBlock()
        {
            if (bSys32)
            {
                return okApi32.UnlockMemBlock();
            }
            else
            {
                return okApi64.UnlockMemBlock();
            }
        }

        virtual public int ReadProtCode(short iIndex)
        {
            // The index is a short, and the code read comes back as the int result.
            return this.okDevice.ReadProtCode(iIndex);
        }

        virtual public int WriteProtCode(short iIndex, int code)
        {
            return this.okDevice.WriteProtCode(iIndex, code);
        }

        virtual public IntPtr OpenAudio(long lParam)
        {
            // OpenAudio takes a 64-bit long and OpenStream a uint; both return whatever IntPtr the
            // implementation gives.
            return this.okDevice.OpenAudio(lParam);
        }

        virtual public IntPtr OpenStream(uint lParam)
        {
            return this.okDevice.OpenStream(lParam);
        }

        virtual public int SetSerial(SerialAttribute wParam, int lParam)
        {
            return this.okDevice.SetSerial(wParam, lParam);
        }

        virtual public bool WriteSerial(byte[] lpBuffer, int lSize, long lTimeOut)
        {
            // lSize is passed next to lpBuffer rather than taken from its Length, along with a
            // 64-bit timeout.
            return this.okDevice.WriteSerial(lpBuffer, lSize, lTimeOut);
        }

        virtual public int ReadSerial(byte[] lpBuffer, int lSize, long lTimeOut)
        {
            return this.okDevice.ReadSerial(lpBuffer, lSize, lTimeOut);
        }

        public static short GetGPIOPort(short index, ref ushort wPortBase)
        {
            if (bSys32)
            {
                // wPortBase is ref, so a base port assigned by the layer reaches the caller's
                // variable.
                return okApi32.GetGPIOPort(index, ref wPortBase);
            }
            else
            {
                return okApi64.GetGPIOPort(index, ref wPortBase);
            }
        }

        public static bool SetPortBase(ushort wPortBase, short iPortCount)
        {
            if (bSys32)
            {
                return okApi32.SetPortBase(wPortBase, iPortCount);
            }
            else
            {
                return okApi64.SetPortBase(wPortBase, iPortCount);
            }
        }

        public static bool OutputByte(ushort wPort, byte data)
        {
            if (bSys32)
            {
                return okApi32.OutputByte(wPort, data);
            }
            else
            {
                return okApi64.OutputByte(wPort, data);
            }
        }

        public static bool OutputShort(ushort wPort, short data)
        {
            if (bSys32)
            {
                return okApi32.OutputShort(wPort, data);
            }
            else
            {
                return okApi64.OutputShort(wPort, data);
            }
        }

        public static bool OutputLong(ushort wPort, long data)
        {
            if (bSys32)
            {
                // Ports are 16-bit for every Output and Input call. The Long variants carry a C#
                // long, which is 64 bits in either process bitness.
                return okApi32.OutputLong(wPort, data);
            }
            else
            {
                return okApi64.OutputLong(wPort, data);
            }
        }

        public static byte InputByte(ushort wPort)
        {
            if (bSys32)
            {
                return okApi32.InputByte(wPort);
            }
            else
            {
                return okApi64.InputByte(wPort);
            }
        }

        public static short InputShort(ushort wPort)
        {
            if (bSys32)
            {
                return okApi32.InputShort(wPort);
            }
            else
            {
                return okApi64.InputShort(wPort);
            }
        }

        public static long InputLong(ushort wPort)
        {
            if (bSys32)
            {
                return okApi32.InputLong(wPort);
            }
            else
            {
                return okApi64.InputLong(wPort);
            }
        }

        public static uint GetTickCount()
        {
            if (bSys32)
            {
                return okApi32.GetTickCount();
            }
            else
            {
                return okApi64.GetTickCount();
            }
        }

        public static void Sleep(uint dwMill)
        {
            if (bSys32)
            {
                okApi32.Sleep(dwMill);
            }
            else
            {
                okApi64.Sleep(dwMill);
            }
        }

        public static uint GetTickCountMicro(ref uint lpHiDWord)
        {
            if (bSys32)
            {
                // Besides the uint result, a second uint is written into the caller's variable
                // through lpHiDWord.
                return okApi32.GetTickCountMicro(ref lpHiDWord);
            }
            else
            {
                return okApi64.GetTickCountMicro(ref lpHiDWord);
            }
        }

        public static void SleepMicro(uint dwMicro)
        {
            if (bSys32)
            {
                okApi32.SleepMicro(dwMicro);
            }
            else
            {
                okApi64.SleepMicro(dwMicro);
            }
        }
    }
}
