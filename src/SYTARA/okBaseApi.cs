/*
 * Declares a base class that holds one board handle and a long list of capture, buffer,
 * image-file, lookup-table, serial and device calls, each with a fixed default result. The
 * constructor sets the handle to IntPtr.Zero, and isOpen reports whether it is still zero. Every
 * call except isOpen and the static GetImageDevice is virtual, so a derived class can replace it.
 * Until that happens, each call returns a fixed value: -1 for most integer calls, false or
 * IntPtr.Zero for others, and true, 0 or ERR_NOERROR for a few. Several overloads forward to a ref
 * overload, so overriding that one overload also changes the result of the ones that forward to
 * it.
 */
using System;

namespace SYTARA
{
    /// <summary>
    /// The class is not abstract, so it can be created directly, and an instance of it answers each
    /// virtual call with the fixed value in that call's body.
    /// </summary>
    class okBaseApi
    {
        /// <summary>
        /// Protected so that derived classes can store the handle they open. IntPtr.Zero means no
        /// board, and isOpen reads nothing but this field.
        /// </summary>
        protected IntPtr hBoard;
        public okBaseApi()
        {
            // Starting at zero means isOpen returns false until some code stores a non-zero
            // handle.
            hBoard = IntPtr.Zero;
        }
        /// <summary>
        /// Makes no call and only compares the handle with zero. On a plain instance of this class,
        /// OpenBoard and CloseBoard never change hBoard, so this stays false.
        /// </summary>
        public bool isOpen()
        {
            if (hBoard == IntPtr.Zero)
                return false;
            return true;
        }

        #region VB system
        /// <summary>
        /// Returns false here and leaves hBoard at its current value, so isOpen does not change.
        /// </summary>
        public virtual bool OpenBoard(long lIndex)
        {
            return false;
        }
        public virtual bool CloseBoard()
        {
            return false;
        }
        public virtual bool CloseBoardEx(uint dwSave)
        {
            return false;
        }
        /// <summary>
        /// Returns ERR_NOERROR here, and the class keeps no error state of its own for it to
        /// report.
        /// </summary>
        public virtual ErrorCode GetLastError()
        {
            return ErrorCode.ERR_NOERROR;
        }

        /// <summary>
        /// Target of the two forwarding overloads below, so an override of this overload also sets
        /// their return value. Here it returns -1 and leaves both ref arguments as they were.
        /// </summary>
        public virtual long GetBufferSize(ref IntPtr lpLinear, ref ulong dwSize)
        {
            return -1;
        }
        /// <summary>
        /// Builds two zeroed locals and returns whatever the ref overload returns for them. On a
        /// plain instance that is -1.
        /// </summary>
        public virtual long GetBufferSize(IntPtr lpLinear, IntPtr dwSize)
        {
            IntPtr hAddr = IntPtr.Zero;
            ulong dwBufSize = 0;
            return GetBufferSize(ref hAddr, ref dwBufSize);
        }
        /// <summary>
        /// Passes dwSize on by ref, so a value written by an override of the ref overload reaches
        /// the caller's variable. lpLinear is replaced by a zeroed local.
        /// </summary>
        public virtual long GetBufferSize(IntPtr lpLinear, ref ulong dwSize)
        {
            IntPtr hAddr = IntPtr.Zero;

            return GetBufferSize(ref hAddr, ref dwSize);
        }

        public virtual IntPtr GetBufferAddr(long lNoFrame)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Returns IntPtr.Zero here and does not write wid, ht or stride, so the caller's values
        /// stay as they were.
        /// </summary>
        public virtual IntPtr GetTargetInfo(TARGET tgt, long iNoFrame, ref short wid, ref short ht, ref long stride)
        {
            return IntPtr.Zero;
        }

        public virtual int GetTypeCode(ref string lpBoardName)
        {
            return -1;
        }

        public virtual int GetTypeCode(long lpBoardName)
        {
            return -1;
        }

        public virtual long SetTargetRect(TARGET target, ref RECT lpTgtRect)
        {
            return -1;
        }
        public virtual long CaptureSingle(TARGET Dest, long lStart)
        {
            return -1;
        }
        public virtual long CaptureActive(TARGET Dest, long lStart)
        {
            return -1;
        }
        /// <summary>
        /// Returns IntPtr.Zero here, so a caller that checks the returned pointer against zero sees
        /// the plain case.
        /// </summary>
        public virtual IntPtr CaptureThread(TARGET Dest, long lStart, long lNoFrame)
        {
            return IntPtr.Zero;
        }

        public virtual long CaptureToScreen()
        {
            return -1;
        }
        public virtual long CaptureTo(TARGET dest, long start, long lParam)
        {
            return -1;
        }
        public virtual long PlaybackFrom(TARGET src, long start, long lParam)
        {
            return -1;
        }
        public virtual long GetCaptureStatus(bool bWait)
        {
            return -1;
        }
        /// <summary>
        /// Leaves iCurrFrameNo unchanged and returns -1.
        /// </summary>
        public virtual long GetLineReady(ref long iCurrFrameNo, ulong dwRes)
        {
            return -1;
        }
        public virtual long StopCapture()
        {
            return -1;
        }
        public virtual long StopCaptureEx(uint dwCmdCode, int lParam)
        {
            return -1;
        }

        public virtual long GetSeqCapture(long start, long count)
        {
            return -1;
        }
        public virtual IntPtr CaptureByBuffer(TARGET dest, long start, long num)
        {
            return IntPtr.Zero;
        }

        public virtual long SetVideoParam(VideoParam wParam, long lParam)
        {
            return -1;
        }
        public virtual long SetCaptureParam(CaptureParam wParam, long lParam)
        {
            return -1;
        }
        public virtual long SetDeviceParam(DeviceParam wParam, long lParam)
        {
            return -1;
        }
        public virtual int ReadPixel(TARGET src, long start, short x, short y)
        {
            return -1;
        }

        public virtual int WritePixel(TARGET tgt, long start, short x, short y, int lValue)
        {
            return -1;
        }

        public virtual long SetConvertParam(ConvertParam wParam, long lParam)
        {
            return -1;
        }

        /// <summary>
        /// Here the call neither reads nor writes lpBuf and returns -1. The same holds for
        /// WriteRect and for both Ex forms below.
        /// </summary>
        public virtual int ReadRect(TARGET src, long start, ref byte lpBuf)
        {
            return -1;
        }

        public virtual int WriteRect(TARGET dst, long start, ref byte lpBuf)
        {
            return -1;
        }

        public virtual int ReadRectEx(TARGET src, long start, ref byte lpBuf, int lParam)
        {
            return -1;
        }

        public virtual int WriteRectEx(TARGET dst, long start, ref byte lpBuf, int lParam)
        {
            return -1;
        }

        public virtual int TransferRect(TARGET dest, long iFirst, TARGET src, long iStart, long lNum)
        {
            return -1;
        }
        public virtual int ConvertRect(TARGET dst, long first, TARGET src, long start, long lParam)
        {
            return -1;
        }
        public virtual int ConvertRect(ref BLOCKINFO dst, long first, TARGET src, long start, long lParam)
        {
            return -1;
        }
        public virtual int ConvertRect(TARGET dst, long first, ref BLOCKINFO src, long start, long lParam)
        {
            return -1;
        }
        public virtual int GetSignalParam(SignalParam wParam)
        {
            return -1;
        }
        public virtual int WaitSignalEvent(EventParam wParam, long lMilliSecond)
        {
            return -1;
        }
        public virtual long PutSignalParam(PutSignalParam wParam, long lParam)
        {
            return -1;
        }
        /// <summary>
        /// Unlike most calls, this returns true here even though nothing is stored. A caller that
        /// tests the result cannot tell that no callbacks were set. The IntPtr overload below does
        /// the same.
        /// </summary>
        public virtual bool SetSeqCallback(BeginCapture BeginProc, ProcCapture SeqProc, EndCapture EndProc)
        {
            return true;
        }
        public virtual bool SetSeqCallback(IntPtr BeginProc, IntPtr SeqProc, IntPtr EndProc)
        {
            return true;
        }


        public virtual long SetUserData(long lUserData)
        {
            return -1;
        }

        public virtual long SaveImageFile(string szFileName, long first, TARGET target, long start, long num)
        {
            return -1;
        }

        public virtual long SaveImageFile(string szFileName, long first, ref BLOCKINFO target, long start, long num)
        {
            return -1;
        }
        /// <summary>
        /// The LoadImageFile overloads return 0 here, not -1. On a plain instance, a test such as
        /// "result == -1" is therefore false for these four while SaveImageFile returns -1.
        /// </summary>
        public virtual long LoadImageFile(string szFileName, long first, TARGET target, long start, long num)
        {
            return 0;
        }
        public virtual long LoadImageFile(string szFileName, long first, ref BLOCKINFO target, long start, long num)
        {
            return 0;
        }
        public virtual long LoadImageFile(string szFileName, ref RAWFILEPARAM first, ref BLOCKINFO target, long start, long num)
        {
            return 0;
        }
        public virtual long LoadImageFile(string szFileName, ref RAWFILEPARAM first, TARGET target, long start, long num)
        {
            return 0;
        }

        /// <summary>
        /// Returns false here and does not use lpImgFrmInfo or lSize.
        /// </summary>
        public virtual bool GetCurrImageInfo(long lpImgFrmInfo, long lSize)
        {
            return false;
        }

        public virtual bool SaveConfigFile(string szFileName)
        {
            return false;
        }

        public virtual bool LoadConfigFile(string szFileName)
        {
            return false;
        }

        public virtual bool SaveFlatModelFile(string szFile)
        {
            return false;
        }
        public virtual bool LoadFlatModelFile(string szFile)
        {
            return false;
        }
        public virtual int EnableMask(int bMask)
        {
            return -1;
        }
        public virtual int SetMaskRect(ref RECT lpRect, ref byte lpMask)
        {
            return -1;
        }
        public virtual int SetMaskRect(ref RECT lpRect, long lpMask)
        {
            return -1;
        }
        /// <summary>
        /// The IntPtr, ref byte and ref ushort forms of the lookup-table calls all return -1 here
        /// and read nothing from bLUT, start or num.
        /// </summary>
        public virtual int FillOutLUT(IntPtr bLUT, int start, int num)
        {
            return -1;
        }
        public virtual int FillOutLUT(ref byte bLUT, int start, int num)
        {
            return -1;
        }
        public virtual int FillOutLUT(ref ushort bLUT, int start, int num)
        {
            return -1;
        }
        public virtual int FillInputLUT(IntPtr bLUT, int start, int num)
        {
            return -1;
        }
        public virtual int FillInputLUT(ref byte bLUT, int start, int num)
        {
            return -1;
        }
        public virtual int FillInputLUT(ref ushort bLUT, int start, int num)
        {
            return -1;
        }
        public virtual int CaptureSequence(long lStart, long lNoFrame)
        {
            return -1;
        }
        /// <summary>
        /// Returns bool here while CaptureSequence returns int. On a plain instance they give false
        /// and -1.
        /// </summary>
        public virtual bool PlaybackSequence(long lStart, long lNoFrame)
        {
            return false;
        }

        public virtual int SetHistogramRect(ref RECT lpRect)
        {
            return -1;
        }

        public virtual int GetCurrHistogram(ref uint lpHist)
        {
            return -1;
        }
        public virtual int SetCustomFilter(ref RECT lpRect, ushort wChann, ref ushort wKernSize, ref uint lpwKernel, ref short iDivisor, ref short iOffset)
        {
            return -1;
        }

        public virtual int SetNTDriver(int bCmd)
        {
            return -1;
        }

        public virtual int GetProgramInfo(ProgramParam iItem, ref string lpString)
        {
            return -1;
        }

        /// <summary>
        /// Static, so no derived class can override it, and a call through this class always
        /// returns -1. The long* parameter means callers must compile with unsafe code enabled.
        /// </summary>
        public static unsafe int GetImageDevice(OKDEVTYPE[] OkDevInfo, long* lParam)
        {
            return -1;
        }

        /// <summary>
        /// The virtual counterpart of the static form, taking the extra parameter as IntPtr instead
        /// of a pointer. Here it also returns -1.
        /// </summary>
        public virtual int GetImageDevice(OKDEVTYPE[] OkDevInfo, IntPtr lParam)
        {
            return -1;
        }
        public virtual int GetImageDevice(IntPtr lpOkDevInfo, IntPtr lParam)
        {
            return -1;
        }
        public virtual bool LoadInitParam(short iChannNo)
        {
            return false;
        }
        public virtual bool SaveInitParam(short iChannNo)
        {
            return false;
        }
        /// <summary>
        /// Both GetAvailBuffer overloads return IntPtr.Zero here and leave dwSize unchanged.
        /// </summary>
        public virtual IntPtr GetAvailBuffer(IntPtr lpLinear, ref ulong dwSize)
        {
            return IntPtr.Zero;
        }

        public virtual IntPtr GetAvailBuffer(ref IntPtr lpLinear, ref ulong dwSize)
        {
            return IntPtr.Zero;
        }

        public virtual long LockBuffer(ulong dwSizeByte, ref IntPtr lpBasLinear)
        {
            return -1;
        }
        public virtual int GetMemBlock(ref uint dwEachSize, ref uint dwBlockNo)
        {
            return -1;
        }

        /// <summary>
        /// Like the GetBufferSize forwarder, this passes two zeroed locals to the ref overload and
        /// returns its result, which here is -1.
        /// </summary>
        public virtual int GetMemBlock(uint dwEachSize, uint dwBlockNo)
        {
            uint dwSize = 0, dwCount = 0;
            return GetMemBlock(ref dwSize, ref dwCount);
        }

        public virtual int LockMemBlock(uint dwBlockNo)
        {
            return -1;
        }
        public virtual int ReadProtCode(short iIndex)
        {
            return -1;
        }
        public virtual int WriteProtCode(short iIndex, int code)
        {
            return -1;
        }
        public virtual IntPtr OpenAudio(long lParam)
        {
            return IntPtr.Zero;
        }
        public virtual IntPtr OpenStream(uint lParam)
        {
            return IntPtr.Zero;
        }
        public virtual int SetSerial(SerialAttribute wParam, int lParam)
        {
            return -1;
        }
        /// <summary>
        /// Returns false here without reading lpBuffer. ReadSerial below returns -1 and writes
        /// nothing into its buffer.
        /// </summary>
        public virtual bool WriteSerial(byte[] lpBuffer, int lSize, long lTimeOut)
        {
            return false;
        }
        public virtual int ReadSerial(byte[] lpBuffer, int lSize, long lTimeOut)
        {
            return -1;
        }
        /// <summary>
        /// Returns 0 here, so on a plain instance two calls in a row give a difference of 0.
        /// </summary>
        public virtual uint GetTickCount()
        {
            return 0;
        }

        #endregion



    }




}
