/*
 * Wraps the native okapi32.dll frame-grabber library: most public methods forward to a DllImport
 * entry point of matching name, narrowing 64-bit arguments to the 32-bit widths the imports
 * declare and turning enum arguments into integer codes with GetHashCode. Instance methods pass
 * the board handle hBoard, which OpenBoard fills and CloseBoard or CloseBoardEx hand back to the
 * library, so a successful OpenBoard comes before any of them. Static methods cover driver setup,
 * memory blocks, device listing, port I/O and timing, and need no handle. A few wrappers do their
 * own marshaling: string results through fixed StringBuilder buffers, serial data through
 * temporary unmanaged blocks, and device records copied out of a native array.
 */
namespace SYTARA
{
    using System;
    using System.Text;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

	/// <summary>
	/// okBaseApi implementation bound to okapi32.dll; its overrides map the base class's operations
	/// onto native calls, and nearly all of them share the inherited hBoard handle.
	/// </summary>
	internal class okApi32 : okBaseApi
	{
        /// <summary>
        /// Opens nothing; hBoard keeps whatever value the base class gives it until OpenBoard
        /// assigns one.
        /// </summary>
        public okApi32()
        {
        }

        // okAPI 3.3 functions define
        #region OK_API_3.3_FUNCTIONS
        // open-close board
        [DllImport("okapi32.dll")]
        private static extern unsafe IntPtr okOpenBoard(int* lIndex);

        /// <summary>
        /// Opens the board numbered lIndex and stores the returned handle in hBoard; the result is
        /// true exactly when that handle is non-zero.
        /// </summary>
        public override Boolean OpenBoard(long lIndex)
        {
            // Index stays 0 when the conversion below fails, so an out-of-range lIndex does not
            // throw.
            Int32 Index = 0;
            try
            {
                // Convert.ToInt32 throws OverflowException outside the Int32 range and the empty
                // catch swallows it; for example lIndex = 3_000_000_000 leaves Index at 0, so
                // board 0 is opened.
                Index = System.Convert.ToInt32(lIndex);
            }
            catch (OverflowException)
            {
            }

            unsafe
            {
                // The import takes a pointer to the index, so the local's address is taken inside
                // the unsafe block; the returned handle overwrites any earlier hBoard.
                hBoard = okOpenBoard(&Index);
            }
            if (hBoard != IntPtr.Zero)
                return true;
            else
                return false;
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okCloseBoard(IntPtr iIndex);

        /// <summary>
        /// Hands hBoard back to the library and returns its Boolean; hBoard is not cleared here, so
        /// it still holds the old value afterwards.
        /// </summary>
        public override Boolean CloseBoard()
        {
            return okCloseBoard(hBoard);
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okCloseBoardEx(IntPtr hBoard, UInt32 dwSave);

        /// <summary>
        /// Same as CloseBoard but forwards dwSave unchanged to the native close.
        /// </summary>
        public override Boolean CloseBoardEx(UInt32 dwSave)
        {
            return okCloseBoardEx(hBoard, dwSave);
        }

		// global
		[DllImport("okapi32.dll")]
		private static extern ErrorCode okGetLastError();

		/// <summary>
		/// Static because it takes no handle; the native ErrorCode value is returned unchanged.
		/// </summary>
		public static ErrorCode GetLastError()
		{
			return okGetLastError();
		}

        // buffer
        [DllImport("okapi32.dll")]
        private static extern Int32 okGetBufferSize(IntPtr hBoard, ref IntPtr lpLinear, ref UInt32 mSize);

        /// <summary>
        /// mSize is in-out: it is narrowed to UInt32 for the call and whatever the native side
        /// leaves there is widened back into mSize, while lpLinear is handed to the import by
        /// reference directly.
        /// </summary>
        public override Int64 GetBufferSize(ref IntPtr lpLinear, ref UInt64 mSize)
        {
            Int32 ret;
            UInt32 tmp = 0;

            try
            {
                // Overflow leaves tmp at 0: mSize = 5_000_000_000 exceeds UInt32.MaxValue
                // (4_294_967_295), so the native call sees a size of 0 instead of an exception
                // reaching the caller.
                tmp = System.Convert.ToUInt32(mSize);
            }
            catch (OverflowException)
            {
            }
            ret = okGetBufferSize(hBoard, ref lpLinear, ref tmp);
            // Copied back whatever ret says, so mSize always reflects tmp after the call.
            mSize = tmp;
            return ret;
        }

        [DllImport("okapi32.dll")]
        private static extern IntPtr okGetBufferAddr(IntPtr hBoard, Int32 lNoFrame);

        public override IntPtr GetBufferAddr(Int64 lNoFrame)
        {
            // A plain cast, not Convert: in the default unchecked context a frame number beyond
            // the Int32 range keeps only its low 32 bits instead of throwing.
            return okGetBufferAddr(hBoard, (Int32)lNoFrame);
        }

        [DllImport("okapi32.dll")]
        private static extern IntPtr okGetTargetInfo(IntPtr hApi, Int32 tgt, Int32 iNoFrame, ref Int16 wid, ref Int16 ht, ref Int64 stride);

        public override IntPtr GetTargetInfo(TARGET tgt, Int64 iNoFrame, ref Int16 wid, ref Int16 ht, ref Int64 stride)
        {
            // The target enum's GetHashCode supplies the integer code; wid, ht and stride are
            // passed by reference so native changes reach the caller, and the returned IntPtr
            // comes back unchanged.
            return okGetTargetInfo(hBoard, tgt.GetHashCode(), (Int32)iNoFrame, ref wid, ref ht, ref stride);
        }

		// board capacity
		[DllImport("okapi32.dll")]
		private static extern Int32 okGetTypeCode(IntPtr hBoard, [MarshalAs(UnmanagedType.LPStr), Out] StringBuilder lpBoardName);

        /// <summary>
        /// Reads the board name into a StringBuilder of capacity 100 marshaled as an ANSI out
        /// buffer; the import receives no length, so the name has to fit that capacity. The native
        /// return value is the method result.
        /// </summary>
        public override int GetTypeCode(ref String lpBoardName)
        {
            Int32 retCode;
            StringBuilder BoardName = new StringBuilder(100);

            retCode = okGetTypeCode(hBoard, BoardName);

            // Overwrites the caller's string even when retCode reports failure.
            lpBoardName = BoardName.ToString();
            return retCode;
        }

        // 1.12
		[DllImport("okapi32.dll")]
		private static extern Int32 okGetTypeCode(IntPtr hBoard, Int32 lpBoardName);

        /// <summary>
        /// Overload that sends an integer where the other passes a name buffer; the value is cast,
        /// not range-checked.
        /// </summary>
        public override Int32 GetTypeCode(Int64 lpBoardName)
        {
            return okGetTypeCode(hBoard, (Int32)lpBoardName);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okGetNetDevNumber(Int32 iTypeCode, ref String lpNameString);

        /// <summary>
        /// Static, so it can run before any board is opened; lpNameString goes by reference with
        /// the default string marshaling.
        /// </summary>
        public static Int32 GetNetDevNumber(Int32 iTypeCode, ref String lpNameString)
        {
            return okGetNetDevNumber(iTypeCode, ref lpNameString);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okSetTargetRect(IntPtr hBoard, Int32 target, ref RECT lpTgtRect);

        /// <summary>
        /// The caller's RECT goes by reference, so any change the native side makes to it is
        /// visible afterwards.
        /// </summary>
        public override long SetTargetRect(TARGET target, ref RECT lpTgtRect)
        {
            return okSetTargetRect(hBoard, target.GetHashCode(), ref lpTgtRect);
        }

        // capture section
        [DllImport("okapi32.dll")]
        private static extern Int32 okCaptureSingle(IntPtr hBoard, Int32 Dest, Int32 lStart);

        /// <summary>
        /// The capture wrappers share one pattern: hBoard, the target's code from GetHashCode, and
        /// frame numbers narrowed with Convert.ToInt32, which throws OverflowException outside the
        /// Int32 range rather than truncating.
        /// </summary>
        public override Int64 CaptureSingle(TARGET Dest, Int64 lStart)
        {		
            return okCaptureSingle(hBoard, Dest.GetHashCode(), System.Convert.ToInt32(lStart));
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okCaptureActive(IntPtr hBoard, Int32 Dest, Int32 mStart);

        public override Int64 CaptureActive(TARGET Dest, Int64 lStart)
        {
            // Same shape as CaptureSingle for the continuous capture entry point.
            return okCaptureActive(hBoard, Dest.GetHashCode(), System.Convert.ToInt32(lStart));
        }

        [DllImport("okapi32.dll")]
        private static extern IntPtr okCaptureThread(IntPtr hBoard, Int32 Dest, Int32 mStart, Int32 mNoFrame);

        /// <summary>
        /// Returns the native IntPtr as is; IntPtr.Zero is not turned into an exception here.
        /// </summary>
        public override IntPtr CaptureThread(TARGET Dest, Int64 lStart, Int64 lNoFrame)
        {
            return okCaptureThread(hBoard, Dest.GetHashCode(), System.Convert.ToInt32(lStart), System.Convert.ToInt32(lNoFrame));
        }

        // 1.14
        [DllImport("okapi32.dll")]
        private static extern Int32 okCaptureToScreen(IntPtr hBoard);

        public override Int64 CaptureToScreen()
        {
            // Takes only the handle, so it follows whatever target settings were made earlier.
            return okCaptureToScreen(hBoard);
        }

        // 2.0
        [DllImport("okapi32.dll")]
        private static extern Int32 okCaptureTo(IntPtr hBoard, Int32 dest, Int32 start, Int32 lParam);

        /// <summary>
        /// Plain casts instead of Convert, so start and lParam beyond the Int32 range keep only
        /// their low 32 bits.
        /// </summary>
        public override Int64 CaptureTo(TARGET dest, Int64 start, Int64 lParam)
        {
            return okCaptureTo(hBoard, dest.GetHashCode(), (Int32)start, (Int32)lParam);
        }

        // 2.0
        [DllImport("okapi32.dll")]
        private static extern Int32 okPlaybackFrom(IntPtr hBoard, Int32 src, Int32 start, Int32 mParam);

        /// <summary>
        /// Mirror of CaptureTo with src as the source; the same truncating casts apply.
        /// </summary>
        public override Int64 PlaybackFrom(TARGET src, Int64 start, Int64 lParam)
        {
            return okPlaybackFrom(hBoard, src.GetHashCode(), (Int32)start, (Int32)lParam);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okGetCaptureStatus(IntPtr hBoard, Boolean bWait);

        public override Int64 GetCaptureStatus(Boolean bWait)
        { 
            // bWait is forwarded as is; whether the call blocks is up to the native function.
            return okGetCaptureStatus(hBoard, bWait);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okGetLineReady(IntPtr hBoard, ref Int32 iCurrFrameNo, UInt32 dwRes);

        /// <summary>
        /// iCurrFrameNo is in-out: narrowed to Int32 (throwing OverflowException when out of
        /// range), passed by reference, and the native value widened back; dwRes is narrowed to
        /// UInt32 the same way.
        /// </summary>
        public override Int64 GetLineReady(ref Int64 iCurrFrameNo, UInt64 dwRes)
        {
            Int32 Ret;
            Int32 Tmp;

            Tmp = System.Convert.ToInt32(iCurrFrameNo);
            Ret = okGetLineReady(hBoard, ref Tmp, System.Convert.ToUInt32(dwRes));
            // Written back after the call so the caller sees the frame number the native side left
            // in Tmp.
            iCurrFrameNo = Tmp;
            return Ret;
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okStopCapture(IntPtr hBoard);

        public override Int64 StopCapture()
        {
            return okStopCapture(hBoard);
        }

        // 2.8
        [DllImport("okapi32.dll")]
        private static extern Int32 okStopCaptureEx(IntPtr hBoard, UInt32 dwCmdCode, Int32 lParam);

        /// <summary>
        /// dwCmdCode and lParam already have the native widths, so nothing is converted.
        /// </summary>
        public override Int64 StopCaptureEx(UInt32 dwCmdCode, Int32 lParam)
        {
            return okStopCaptureEx(hBoard, dwCmdCode, lParam);
        }

		[DllImport("okapi32.dll")]
		private static extern Int32 okGetSeqCapture(IntPtr hBoard, Int32 start, Int32 count);

        public override Int64 GetSeqCapture(Int64 start, Int64 count)
        {
            // Both counts are narrowed with Convert.ToInt32 and can throw before the native call.
            return okGetSeqCapture(hBoard, System.Convert.ToInt32(start), System.Convert.ToInt32(count));
        }

		[DllImport("okapi32.dll")]
		private static extern IntPtr okCaptureByBuffer(IntPtr hBoard, Int32 dest, Int32 start, Int32 num);

        public override IntPtr CaptureByBuffer(TARGET dest, Int64 start, Int64 num)
        {
            // Returns the native IntPtr unchanged; start and num go through Convert.ToInt32.
            return okCaptureByBuffer(hBoard, dest.GetHashCode(), System.Convert.ToInt32(start), System.Convert.ToInt32(num));
        }

        // capture param
        [DllImport("okapi32.dll")]
        private static extern Int32 okSetVideoParam(IntPtr hBoard, Int32 wParam, Int32 lParam);

        /// <summary>
        /// The parameter setters send the enum's GetHashCode as the selector and lParam narrowed by
        /// Convert.ToInt32, then widen the Int32 result to Int64.
        /// </summary>
        public override Int64 SetVideoParam(VideoParam wParam, Int64 lParam)
        {
            return okSetVideoParam(hBoard, wParam.GetHashCode(), System.Convert.ToInt32(lParam));
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okSetCaptureParam(IntPtr hBoard, Int32 wParam, Int32 lParam);

        public override Int64 SetCaptureParam(CaptureParam wParam, Int64 lParam)
        {
            // Same pattern as SetVideoParam for capture parameters.
            return okSetCaptureParam(hBoard, wParam.GetHashCode(), System.Convert.ToInt32(lParam));
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okSetDeviceParam(IntPtr hBoard, Int32 wParam, Int32 lParam);

        public override Int64 SetDeviceParam(DeviceParam wParam, Int64 lParam)
        {
            // Same pattern for device parameters.
            return okSetDeviceParam(hBoard, wParam.GetHashCode(), System.Convert.ToInt32(lParam));
        }

        // direct
        [DllImport("okapi32.dll")]
        private static extern Int32 okReadPixel(IntPtr hBoard, Int32 src, Int32 start, Int16 x, Int16 y);

        public override Int32 ReadPixel(TARGET src, Int64 start, Int16 x, Int16 y)
        {
            // x and y are Int16 on both sides, so coordinates above 32767 cannot be expressed; the
            // pixel value comes back as the Int32 result.
            return okReadPixel(hBoard, src.GetHashCode(), System.Convert.ToInt32(start), x, y);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okWritePixel(IntPtr hBoard, Int32 tgt, Int32 start, Int16 x, Int16 y, Int32 lValue);

        public override Int32 WritePixel(TARGET tgt, Int64 start, Int16 x, Int16 y, Int32 lValue)
        {
            // lValue is forwarded at its native width, so no conversion can throw for it.
            return okWritePixel(hBoard, tgt.GetHashCode(), System.Convert.ToInt32(start), x, y, lValue);
        }

        // convert
        [DllImport("okapi32.dll")]
        private static extern Int32 okSetConvertParam(IntPtr hBoard, Int32 wParam, Int32 lParam);

        public override Int64 SetConvertParam(ConvertParam wParam, Int64 lParam)
        {
            // Selector via GetHashCode, value via Convert.ToInt32, as with the other parameter
            // setters.
            return okSetConvertParam(hBoard, wParam.GetHashCode(), System.Convert.ToInt32(lParam));
        }

        // copy memory
        [DllImport("okapi32.dll")]
        private static extern Int32 okReadRect(IntPtr hBoard, Int32 src, Int32 start, ref byte lpBuf);

        /// <summary>
        /// lpBuf is a ref byte, so the native side gets the address of that one byte; passing ref
        /// buf[0] gives it the start of an array, and that array must be large enough for the
        /// rectangle transferred.
        /// </summary>
        public override Int32 ReadRect(TARGET src, Int64 start, ref byte lpBuf)
        {
            return okReadRect(hBoard, src.GetHashCode(), System.Convert.ToInt32(start), ref lpBuf);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okWriteRect(IntPtr hBoard, Int32 dst, Int32 start, ref byte lpBuf);

        public override Int32 WriteRect(TARGET dst, Int64 start, ref byte lpBuf)
        {
            // Same buffer rule as ReadRect, in the writing direction.
            return okWriteRect(hBoard, dst.GetHashCode(), System.Convert.ToInt32(start), ref lpBuf);
        }

        // 1.18 add
        [DllImport("okapi32.dll")]
        private static extern Int32 okReadRectEx(IntPtr hBoard, Int32 src, Int32 start, ref byte lpBuf,Int32 lParam);

        public override Int32 ReadRectEx(TARGET src, Int64 start, ref byte lpBuf, Int32 lParam)
        {
            // Adds lParam, forwarded without conversion; the buffer rule of ReadRect holds.
            return okReadRectEx(hBoard, src.GetHashCode(), System.Convert.ToInt32(start), ref lpBuf, lParam);
        }

        // 1.18 add
        [DllImport("okapi32.dll")]
        private static extern Int32 okWriteRectEx(IntPtr hBoard, Int32 dst, Int32 start, ref byte lpBuf, Int32 lParam);

        public override Int32 WriteRectEx(TARGET dst, Int64 start, ref byte lpBuf, Int32 lParam)
        {
            // Writing counterpart of ReadRectEx with the same buffer rule.
            return okWriteRectEx(hBoard, dst.GetHashCode(), System.Convert.ToInt32(start), ref lpBuf, lParam);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okTransferRect(IntPtr hBoard, Int32 dest, Int32 iFirst, Int32 src, Int32 iStart, Int32 lNum);

        public override Int32 TransferRect(TARGET dest, Int64 iFirst, TARGET src, Int64 iStart, Int64 lNum)
        {
            // All three frame numbers go through Convert.ToInt32, so any out-of-range value throws
            // before the native call is made.
            return okTransferRect(hBoard, dest.GetHashCode(), System.Convert.ToInt32(iFirst), src.GetHashCode(), System.Convert.ToInt32(iStart), System.Convert.ToInt32(lNum));
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okConvertRect(IntPtr hBoard, Int32 dst, Int32 first, Int32 src, Int32 start, Int32 lParam);

        public override Int32 ConvertRect(TARGET dst, Int64 first, TARGET src, Int64 start, Int64 lParam)
        {
            // Both targets are sent as their GetHashCode codes; this overload selects the import
            // whose second and fourth parameters are integers.
            return okConvertRect(hBoard, dst.GetHashCode(), System.Convert.ToInt32(first), src.GetHashCode(), System.Convert.ToInt32(start), System.Convert.ToInt32(lParam));
        }

		// 1.12
		[DllImport("okapi32.dll")]
		private static extern Int32 okConvertRect(IntPtr hBoard, ref BLOCKINFO dst, Int32 first, Int32 src, Int32 start, Int32 lParam);

        public override Int32 ConvertRect(ref BLOCKINFO dst, Int64 first, TARGET src, Int64 start, Int64 lParam)
        {
            // The BLOCKINFO destination goes by reference and selects the okConvertRect import
            // declared with ref BLOCKINFO as its second parameter.
            return okConvertRect(hBoard, ref dst, System.Convert.ToInt32(first), src.GetHashCode(), System.Convert.ToInt32(start), System.Convert.ToInt32(lParam));
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okConvertRect(IntPtr hBoard, Int32 dst, Int32 first, ref BLOCKINFO src, Int32 start, Int32 lParam);

        public override Int32 ConvertRect(TARGET dst, Int64 first, ref BLOCKINFO src, Int64 start, Int64 lParam)
        {
            // Reverse of the previous overload: the BLOCKINFO by reference is the source.
            return okConvertRect(hBoard, dst.GetHashCode(), System.Convert.ToInt32(first), ref src, System.Convert.ToInt32(start), System.Convert.ToInt32(lParam));
        }

        // capture signal
        [DllImport("okapi32.dll")]
        private static extern Int32 okGetSignalParam(IntPtr hBoard, Int32 wParam);

        public override Int32 GetSignalParam(SignalParam wParam)
        {
            // Returns the raw Int32 from the native query for the selected signal parameter.
            return okGetSignalParam(hBoard, wParam.GetHashCode());
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okWaitSignalEvent(IntPtr hBoard, Int32 wParam, Int32 lMilliSecond);

        public override Int32 WaitSignalEvent(EventParam wParam, Int64 lMilliSecond)
        {
            // lMilliSecond is narrowed with Convert.ToInt32, so a timeout over 2_147_483_647 ms
            // throws OverflowException before any wait starts.
            return okWaitSignalEvent(hBoard, wParam.GetHashCode(), System.Convert.ToInt32(lMilliSecond));
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okPutSignalParam(IntPtr hBoard, Int32 wParam, Int32 lParam);

        public override Int64 PutSignalParam(PutSignalParam wParam, Int64 lParam)
        {				
            // The selector comes from GetHashCode and the value is narrowed with Convert.ToInt32.
            return okPutSignalParam(hBoard, wParam.GetHashCode(), System.Convert.ToInt32(lParam));
        }

        [DllImport("okapi32.dll")]
		private static extern Boolean okSetSeqCallback(IntPtr hBoard, BeginCapture BeginProc, ProcCapture SeqProc, EndCapture EndProc);

        /// <summary>
        /// The delegates are marshaled to native function pointers for this call only and nothing
        /// here keeps them reachable, so the caller must hold references for as long as the library
        /// may invoke them.
        /// </summary>
        public override Boolean SetSeqCallback(BeginCapture BeginProc, ProcCapture SeqProc, EndCapture EndProc)
		{
			return okSetSeqCallback(hBoard, BeginProc, SeqProc, EndProc);
		}

        // 1.12
        [DllImport("okapi32.dll")]
		private static extern Boolean okSetSeqCallback(IntPtr hBoard, IntPtr BeginProc, IntPtr SeqProc, IntPtr EndProc);
	
        public override Boolean SetSeqCallback(IntPtr BeginProc, IntPtr SeqProc, IntPtr EndProc)
		{
			// Variant taking raw function pointers, forwarded unchanged.
			return okSetSeqCallback(hBoard, BeginProc, SeqProc, EndProc);
		}

        [DllImport("okapi32.dll")]
        private static extern Int32 okSetUserData(IntPtr hBoard, Int32 lUserData);

        public override Int64 SetUserData(Int64 lUserData)
        {
            // User data travels as Int32; values outside that range throw from Convert.ToInt32.
            return okSetUserData(hBoard, System.Convert.ToInt32(lUserData));
        }

        [DllImport("okapi32.dll")]
		public static extern Int32 okSaveImageFile(IntPtr hBoard, String szFileName, Int32 first, TARGET target, Int32 start, Int32 num);

        public override Int64 SaveImageFile(String szFileName, Int64 first, TARGET target, Int64 start, Int64 num)
        {
            // The TARGET enum is handed straight to the import here rather than through
            // GetHashCode; first, start and num are narrowed with Convert.ToInt32.
            return okSaveImageFile(hBoard, szFileName, System.Convert.ToInt32(first), target, System.Convert.ToInt32(start), System.Convert.ToInt32(num));
        }

		[DllImport("okapi32.dll")]
		public static extern Int32 okSaveImageFile(IntPtr hBoard, String szFileName, Int32 first, ref BLOCKINFO target, Int32 start, Int32 num);

        public override Int64 SaveImageFile(String szFileName, Int64 first, ref BLOCKINFO target, Int64 start, Int64 num)
        {
            // Variant describing the target with a BLOCKINFO passed by reference.
            return okSaveImageFile(hBoard, szFileName, System.Convert.ToInt32(first), ref target, System.Convert.ToInt32(start), System.Convert.ToInt32(num));
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okLoadImageFile(IntPtr hBoard, String szFileName, Int32 first, ref BLOCKINFO target, Int32 start, Int32 num);

        public override Int64 LoadImageFile(String szFileName, Int64 first, ref BLOCKINFO target, Int64 start, Int64 num)
        {
            // The four LoadImageFile overloads choose imports by the static types of first and
            // target: an Int64 frame number or a RAWFILEPARAM by reference, each paired with a
            // BLOCKINFO by reference or a TARGET.
            return okLoadImageFile(hBoard, szFileName, System.Convert.ToInt32(first), ref target, System.Convert.ToInt32(start), System.Convert.ToInt32(num));
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okLoadImageFile(IntPtr hBoard, String szFileName, Int32 first, TARGET target, Int32 start, Int32 num);

        public override Int64 LoadImageFile(String szFileName, Int64 first, TARGET target, Int64 start, Int64 num)
        {
            return okLoadImageFile(hBoard, szFileName, System.Convert.ToInt32(first), target, System.Convert.ToInt32(start), System.Convert.ToInt32(num));
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okLoadImageFile(IntPtr hBoard, String szFileName, ref RAWFILEPARAM first, ref BLOCKINFO target, Int32 start, Int32 num);

        public override Int64 LoadImageFile(String szFileName, ref RAWFILEPARAM first, ref BLOCKINFO target, Int64 start, Int64 num)
        {
            // RAWFILEPARAM and BLOCKINFO both go by reference; only start and num are narrowed.
            return okLoadImageFile(hBoard, szFileName, ref first, ref target, System.Convert.ToInt32(start), System.Convert.ToInt32(num));
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okLoadImageFile(IntPtr hBoard, String szFileName, ref RAWFILEPARAM first, TARGET target, Int32 start, Int32 num);

        public override Int64 LoadImageFile(String szFileName, ref RAWFILEPARAM first, TARGET target, Int64 start, Int64 num)
        {
            return okLoadImageFile(hBoard, szFileName, ref first, target, System.Convert.ToInt32(start), System.Convert.ToInt32(num));
        }

		// 1.12 add
		[DllImport("okapi32.dll")]
		private static extern Boolean okGetCurrImageInfo(IntPtr hBoard, Int32 lpImgFrmInfo, Int32 lSize);
        
        public override Boolean GetCurrImageInfo(Int64 lpImgFrmInfo, Int64 lSize)
        {
            // Both arguments are narrowed with Convert.ToInt32, so lpImgFrmInfo reaches the import
            // as a 32-bit integer.
            return okGetCurrImageInfo(hBoard, System.Convert.ToInt32(lpImgFrmInfo), System.Convert.ToInt32(lSize));
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okSaveConfigFile(IntPtr hBoard, String szFileName);

        public override Boolean SaveConfigFile(String szFileName)
        {
            // The file name uses the default DllImport string marshaling; the Boolean result is
            // returned unchanged.
            return okSaveConfigFile(hBoard, szFileName);
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okLoadConfigFile(IntPtr hBoard, String szFileName);

        public override Boolean LoadConfigFile(String szFileName)
        {
            // Loading counterpart of SaveConfigFile with the same marshaling.
            return okLoadConfigFile(hBoard, szFileName);
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okSaveFlatModelFile(IntPtr hApi, String szFile);

        public override Boolean SaveFlatModelFile(String szFile)
        {
            // The board handle fills the import's hApi parameter.
            return okSaveFlatModelFile(hBoard, szFile);
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okLoadFlatModelFile(IntPtr hApi, String szFile);

        public override Boolean LoadFlatModelFile(String szFile)
        {
            // Loading counterpart of SaveFlatModelFile, again passing hBoard as hApi.
            return okLoadFlatModelFile(hBoard, szFile);
        }

		[DllImport("okapi32.dll")]
		private static extern Int32 okEnableMask(IntPtr hBoard, Int32 bMask);

        public override Int32 EnableMask(Int32 bMask)
        {
            // bMask is forwarded without conversion.
            return okEnableMask(hBoard, bMask);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okSetMaskRect(IntPtr hBoard, ref RECT lpRect, ref byte lpMask);

        public override Int32 SetMaskRect(ref RECT lpRect, ref byte lpMask)
        {
            // This overload passes the mask as a byte reference, so an array's first element gives
            // the native side the array's start.
            return okSetMaskRect(hBoard, ref lpRect, ref lpMask);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okSetMaskRect(IntPtr hBoard, ref RECT lpRect, Int32 lpMask);

        public override Int32 SetMaskRect(ref RECT lpRect, Int64 lpMask)
        {
            // Integer form of the mask argument, narrowed with Convert.ToInt32.
            return okSetMaskRect(hBoard, ref lpRect, System.Convert.ToInt32(lpMask));
        }

        [DllImport("okapi32.dll")]
		private static extern Int32 okFillOutLUT(IntPtr hBoard, IntPtr bLUT, Int32 start, Int32 num);

        public override Int32 FillOutLUT(IntPtr bLUT, Int32 start, Int32 num)
        {
            // The three FillOutLUT overloads send the table as a raw pointer, a byte reference or
            // a UInt16 reference; start and num pass unchanged, so the referenced table must hold
            // the entries they cover.
            return okFillOutLUT(hBoard, bLUT, start, num);
        }

		[DllImport("okapi32.dll")]
		private static extern Int32 okFillOutLUT(IntPtr hBoard, ref byte bLUT, Int32 start, Int32 num);

        public override Int32 FillOutLUT(ref byte bLUT, Int32 start, Int32 num)
        {
            return okFillOutLUT(hBoard, ref bLUT, start, num);
        }

		[DllImport("okapi32.dll")]
		private static extern Int32 okFillOutLUT(IntPtr hBoard, ref UInt16 bLUT, Int32 start, Int32 num);

        public override Int32 FillOutLUT(ref UInt16 bLUT, Int32 start, Int32 num)
        {
            return okFillOutLUT(hBoard, ref bLUT, start, num);
        }

		[DllImport("okapi32.dll")]
		private static extern Int32 okFillInputLUT(IntPtr hBoard, IntPtr bLUT, Int32 start, Int32 num);

        public override Int32 FillInputLUT(IntPtr bLUT, Int32 start, Int32 num)
        {
            // The FillInputLUT overloads follow the same three forms and table-size rule as
            // FillOutLUT.
            return okFillInputLUT(hBoard, bLUT, start, num);
        }

		[DllImport("okapi32.dll")]
		private static extern Int32 okFillInputLUT(IntPtr hBoard, ref byte bLUT, Int32 start, Int32 num);

        public override Int32 FillInputLUT(ref byte bLUT, Int32 start, Int32 num)
        {
            return okFillInputLUT(hBoard, ref bLUT, start, num);
        }

		[DllImport("okapi32.dll")]
		private static extern Int32 okFillInputLUT(IntPtr hBoard, ref UInt16 bLUT, Int32 start, Int32 num);

        public override Int32 FillInputLUT(ref UInt16 bLUT, Int32 start, Int32 num)
        {
            return okFillInputLUT(hBoard, ref bLUT, start, num);
        }

		[DllImport("okapi32.dll")]
		private static extern Int32 okCaptureSequence(IntPtr hBoard, Int32 lStart, Int32 lNoFrame);

        public override Int32 CaptureSequence(Int64 lStart, Int64 lNoFrame)
        {
            // Both values are narrowed with Convert.ToInt32 and may throw OverflowException.
            return okCaptureSequence(hBoard, System.Convert.ToInt32( lStart), System.Convert.ToInt32(lNoFrame));
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okPlaybackSequence(IntPtr hBoard, Int64 lStart, Int64 lNoFrame);

        public override Boolean PlaybackSequence(Int64 lStart, Int64 lNoFrame)
        {
			return okPlaybackSequence(hBoard, System.Convert.ToInt32(lStart), System.Convert.ToInt32(lNoFrame));
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okSetHistogramRect(IntPtr hBoard, ref RECT lpRect);

        public override Int32 SetHistogramRect(ref RECT lpRect)
        {
            // The rectangle goes by reference.
            return okSetHistogramRect(hBoard, ref lpRect);
        }

		[DllImport("okapi32.dll")]
		private static extern Int32 okGetCurrHistogram(IntPtr hBoard, ref UInt32 lpHist);

        public override Int32 GetCurrHistogram(ref UInt32 lpHist)
        {
            // lpHist is a reference to the caller's first UInt32, so the histogram array behind it
            // must hold every count the native side writes.
            return okGetCurrHistogram(hBoard, ref lpHist);
        }

		// 1.12 add
		[DllImport("okapi32.dll")]
		private static extern Int32 okSetCustomFilter(IntPtr hBoard, ref RECT lpRect, UInt16 wChann, ref UInt16 wKernSize, ref UInt32 lpwKernel, ref Int16 iDivisor, ref Int16 iOffset);
        
        public override Int32 SetCustomFilter(ref RECT lpRect, UInt16 wChann, ref UInt16 wKernSize, ref UInt32 lpwKernel, ref Int16 iDivisor, ref Int16 iOffset)
        {
            // Kernel, kernel size, divisor and offset are references to the caller's storage
            // forwarded unchanged; only wChann goes by value.
            return okSetCustomFilter(hBoard, ref lpRect, wChann, ref wKernSize, ref lpwKernel, ref iDivisor, ref iOffset);
        }

		[DllImport("okapi32.dll")]
		private static extern Int32 okSetDriverParam(Int32 lWhich, Int32 lParam);

        /// <summary>
        /// Static driver setting with no board handle; lParam is narrowed with Convert.ToInt32.
        /// </summary>
        public static Int64 SetDriverParam(Int32 lWhich, Int64 lParam)
        {
            return okSetDriverParam(lWhich, System.Convert.ToInt32(lParam));
        }

		[DllImport("okapi32.dll")]
		private static extern Int32 okSetAllocBuffer(Int32 mSize);

        public static Int64 SetAllocBuffer(Int64 mSize)
        {
            // Static: sizes above 2_147_483_647 throw OverflowException from Convert.ToInt32
            // before reaching the import.
            return okSetAllocBuffer(System.Convert.ToInt32(mSize));
        }

		[DllImport("okapi32.dll")]
	    private static extern Boolean okSetStaticVxD(Int32 lMode);
    
        public static Boolean SetStaticVxD(Int32 lMode)
        {
            // Static forward with no handle; lMode passes unchanged.
            return okSetStaticVxD(lMode);
        }

		// 1.12 add
		[DllImport("okapi32.dll")]
		private static extern Int32 okSetNTDriver(Int32 bCmd);

        public static Int32 SetNTDriver(Int32 bCmd)
        {
            // Static forward; bCmd passes unchanged.
            return okSetNTDriver(bCmd);
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okUnRegister(UInt32 dwCmd);

        public static Boolean UnRegister(UInt32 dwCmd)
        {
            // Static forward; dwCmd passes unchanged.
            return okUnRegister(dwCmd);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okGetProgramInfo(Int32 iItem, [MarshalAs(UnmanagedType.LPStr), Out] StringBuilder lpString, Int32 iSize);

        /// <summary>
        /// Fetches a program information string into a 100-character StringBuilder, passing the
        /// same 100 as the size limit, then copies the text into lpString; the native return code
        /// is the result.
        /// </summary>
        public static Int32 GetProgramInfo(ProgramParam iItem, ref String lpString)
        {
            Int32 retCode;
            StringBuilder Str = new StringBuilder(100);

            retCode = okGetProgramInfo(iItem.GetHashCode(), Str, 100);

            lpString = Str.ToString();
            return retCode;
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okSetLangResource(Int32 langcode);

        public static Int32 SetLangResource(Int32 langcode)
        {
            // Static forward; langcode passes unchanged.
            return okSetLangResource(langcode);
        }

        // 2.0
        [DllImport("okapi32.dll")]
        private static extern Int32 okGetImageDevice(IntPtr lpOkDevInfo, IntPtr lParam);

        /// <summary>
        /// Pointer overloads let a caller receive the address of a native OKDEVTYPE_C array through
        /// an IntPtr* slot.
        /// </summary>
        [DllImport("okapi32.dll")]
        private static extern unsafe Int32 okGetImageDevice(IntPtr* lpOkDevInfo, Int32* lParam);

        [DllImport("okapi32.dll")]
        private static extern unsafe Int32 okGetImageDevice(IntPtr* lpOkDevInfo, IntPtr lParam);

        // Marshal by value. Du to the length of Marshlaling OKDEVTPE, we can not call mis function directly.
        // We have to save the returned structure IntPtr, and manually Marshal them to
        // OKDEVTPE after calling mis function.
        public static unsafe Int32 GetImageDevice(OKDEVTYPE[] OkDevInfo, Int64* lParam)
        {
            // Receives the address of the native array of OKDEVTYPE_C records written by
            // okGetImageDevice.
            IntPtr pOkDevInfo;
            Int32 Count;
            OKDEVTYPE_C OkDevInfo_c = new OKDEVTYPE_C();

            // Count is the number of records; the Int64* lParam is reinterpreted as an Int32* for
            // this call.
            Count = okGetImageDevice(&pOkDevInfo, (Int32*)lParam);
            // Walks Count records; OkDevInfo needs at least Count elements or the indexing throws
            // IndexOutOfRangeException, and Count = 0 copies nothing.
            for (Int32 i = 0; i < Count; i++)
            {
                // Entry i lies i record sizes past the base: with a record size of S bytes, entry
                // 2 starts at pOkDevInfo + 2*S.
                IntPtr ptr = new IntPtr(pOkDevInfo.ToInt64() + i * Marshal.SizeOf(typeof(OKDEVTYPE_C)));
                // PtrToStructure copies the native record into a managed, boxed OKDEVTYPE_C, which
                // the cast then unboxes.
                OkDevInfo_c = (OKDEVTYPE_C)(Marshal.PtrToStructure(ptr, typeof(OKDEVTYPE_C)));
                OkDevInfo[i].iBoardTYPECode = OkDevInfo_c.iBoardTYPECode;
                OkDevInfo[i].iBoardIdentCode = OkDevInfo_c.iBoardIdentCode;
                OkDevInfo[i].iBoardRankCode = OkDevInfo_c.iBoardRankCode;
                // The character-array fields become strings through new string(char[]).
                OkDevInfo[i].szBoardName = new string(OkDevInfo_c.szBoardName);
                OkDevInfo[i].szSubDrvName = new string(OkDevInfo_c.szSubDrvName);
                OkDevInfo[i].dwSpecCaps = OkDevInfo_c.dwSpecCaps;
            }

            // The native count is returned so the caller knows how many array elements were
            // filled.
            return Count;
        }

        /// <summary>
        /// Same copy loop as the Int64* overload, but lParam is forwarded as an IntPtr.
        /// </summary>
        public static unsafe Int32 GetImageDevice(OKDEVTYPE[] OkDevInfo, IntPtr lParam)
        {
            IntPtr pOkDevInfo;
            Int32 Count;
            OKDEVTYPE_C OkDevInfo_c = new OKDEVTYPE_C();

            Count = okGetImageDevice(&pOkDevInfo, lParam);

            for (Int32 i = 0; i < Count; i++)
            {
                IntPtr ptr = new IntPtr(pOkDevInfo.ToInt64() + i * Marshal.SizeOf(typeof(OKDEVTYPE_C)));
                OkDevInfo_c = (OKDEVTYPE_C)(Marshal.PtrToStructure(ptr, typeof(OKDEVTYPE_C)));
                OkDevInfo[i].iBoardTYPECode = OkDevInfo_c.iBoardTYPECode;
                OkDevInfo[i].iBoardIdentCode = OkDevInfo_c.iBoardIdentCode;
                OkDevInfo[i].iBoardRankCode = OkDevInfo_c.iBoardRankCode;
                OkDevInfo[i].szBoardName = new string(OkDevInfo_c.szBoardName);
                OkDevInfo[i].szSubDrvName = new string(OkDevInfo_c.szSubDrvName);
                OkDevInfo[i].dwSpecCaps = OkDevInfo_c.dwSpecCaps;
            }

            return Count;
        }

        /// <summary>
        /// Raw form: the caller supplies lpOkDevInfo and interprets it; no records are copied.
        /// </summary>
        public static Int32 GetImageDevice(IntPtr lpOkDevInfo, IntPtr lParam)
        {
            return okGetImageDevice(lpOkDevInfo, lParam);
        }
		
		// 2.0
        [DllImport("okapi32.dll")]
        private static extern Boolean okLoadInitParam(IntPtr hBoard, Int16 iChannNo);

        public override Boolean LoadInitParam(Int16 iChannNo)
        {
            // iChannNo is forwarded unchanged with the handle.
            return okLoadInitParam(hBoard, iChannNo);
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okSaveInitParam(IntPtr hBoard, Int16 iChannNo);

        public override Boolean SaveInitParam(Int16 iChannNo)
        {
            // Saving counterpart of LoadInitParam.
            return okSaveInitParam(hBoard, iChannNo);
        }

        [DllImport("okapi32.dll")]
        private static extern IntPtr okGetAvailBuffer(ref IntPtr lpLinear, ref UInt32 dwSize);

        public static IntPtr GetAvailBuffer(IntPtr lpLinear, ref UInt64 dwSize)
        {
            IntPtr hRet = System.IntPtr.Zero;
            UInt32 Size = 0;
			
            hRet = okGetAvailBuffer(ref hRet, ref Size);
            dwSize = Size;
            return hRet;
        }

        /// <summary>
        /// lpLinear and the size are filled through the native call; the UInt32 size is widened
        /// into dwSize and the native IntPtr is returned.
        /// </summary>
        public static IntPtr GetAvailBuffer(ref IntPtr lpLinear, ref UInt64 dwSize)
        {
            UInt32 Size = 0;
            IntPtr hRet;

            hRet = okGetAvailBuffer(ref lpLinear, ref Size);
            dwSize = Size;
            return hRet;
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okLockBuffer(IntPtr hBoard, UInt32 mwSizeByte, ref IntPtr lpBasLinear);

        public override Int64 LockBuffer(UInt64 dwSizeByte, ref IntPtr lpBasLinear)
        {
            // dwSizeByte is narrowed with Convert.ToUInt32, which throws above 4_294_967_295;
            // lpBasLinear receives the native output by reference.
            return okLockBuffer(hBoard, System.Convert.ToUInt32(dwSizeByte), ref lpBasLinear);
        }
		
		// 2.4
		[DllImport("okapi32.dll")]
        private static extern Boolean okUnlockAllBuffer();

        public static Boolean UnlockAllBuffer()
        {
            // Static and handle-free, like the other memory block helpers.
            return okUnlockAllBuffer();
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okApplyMemBlock(UInt32 dwBlockSize, UInt32 dwBlockNo);

        public static Int32 ApplyMemBlock(UInt32 dwBlockSize, UInt32 dwBlockNo)
        {
            // Both sizes already have the native width and pass unchanged.
            return okApplyMemBlock(dwBlockSize, dwBlockNo);
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okFreeMemBlock();

        public static Boolean FreeMemBlock()
        {
            return okFreeMemBlock();
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okGetMemBlock(IntPtr hBoard, ref UInt32 dwEachSize, ref UInt32 dwBlockNo);

        public override Int32 GetMemBlock(ref UInt32 dwEachSize, ref UInt32 dwBlockNo)
        {
            // dwEachSize and dwBlockNo are passed by reference, so the native values land in the
            // caller's variables.
            return okGetMemBlock(hBoard, ref dwEachSize, ref dwBlockNo);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okLockMemBlock(IntPtr hBoard, UInt32 dwBlockNo);

        public override Int32 LockMemBlock(UInt32 dwBlockNo)
        {
            // Locks the given block number for hBoard; the number passes unchanged.
            return okLockMemBlock(hBoard, dwBlockNo);
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okUnlockMemBlock();

        public static Boolean UnlockMemBlock()
        {
            return okUnlockMemBlock();
        }
        
        [DllImport("okapi32.dll")]
        private static extern Int32 okReadProtCode(IntPtr hBoard, Int16 iIndex);

        public override Int32 ReadProtCode(Int16 iIndex)
        {
            // iIndex passes unchanged at its Int16 width.
            return okReadProtCode(hBoard, iIndex);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okWriteProtCode(IntPtr hBoard, Int16 iIndex, Int32 code);

        public override Int32 WriteProtCode(Int16 iIndex, Int32 code)
        {
            // Writing counterpart of ReadProtCode.
            return okWriteProtCode(hBoard, iIndex, code);
        }
		
		
		[DllImport("okapi32.dll")]
        private static extern IntPtr okOpenAudio(IntPtr hBoard, Int32 lParam);
        
		public override IntPtr OpenAudio(Int64 lParam)
        {
            return IntPtr.Zero;
        }
        
        // 2.3
        [DllImport("okapi32.dll")]
        private static extern IntPtr okOpenStream(IntPtr hBoard, UInt32 lParam);

        public override IntPtr OpenStream(UInt32 lParam)
        {
            // lParam already has the native width; the returned IntPtr is passed back unchanged.
            return okOpenStream(hBoard, lParam);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okSetSerial(IntPtr hBoard, Int32 wParam, Int32 lParam);

        public override Int32 SetSerial(SerialAttribute wParam, Int32 lParam)
        {
            // The attribute enum goes through GetHashCode; lParam is already Int32.
            return okSetSerial(hBoard, wParam.GetHashCode(), lParam);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okReadSerial(IntPtr hBoard, IntPtr lpBuffer, Int32 lSize, Int32 lTimeOut);

        [DllImport("okapi32.dll")]
        private static extern Boolean okWriteSerial(IntPtr hBoard, IntPtr lpBuffer, Int32 lSize, Int32 lTimeOut);

        /// <summary>
        /// Copies the managed bytes into an unmanaged block of lSize bytes (Marshal.SizeOf(byte) is
        /// 1) and hands that block to the native writer; lSize must not exceed lpBuffer.Length or
        /// Marshal.Copy throws ArgumentException.
        /// </summary>
        public override Boolean WriteSerial(byte[] lpBuffer, Int32 lSize, Int64 lTimeOut)
        {
            int Size;
            IntPtr bufferDest;

            Size = Marshal.SizeOf(typeof(byte)) * lSize;
            bufferDest = Marshal.AllocHGlobal(Size);
            Marshal.Copy(lpBuffer, 0, bufferDest, lSize);

            // The timeout is narrowed with Convert.ToInt32; the block is freed only after the
            // native call returns, because the call reads from it.
            Boolean Ret = okWriteSerial(hBoard, bufferDest, lSize, System.Convert.ToInt32(lTimeOut));

            Marshal.FreeHGlobal(bufferDest);
            return Ret;
        }

        /// <summary>
        /// Reads into a temporary unmanaged block of lSize bytes and copies back only as many bytes
        /// as the native reader reports.
        /// </summary>
        public override Int32 ReadSerial(byte[] lpBuffer, Int32 lSize, Int64 lTimeOut)
        {
            Int32 ret;

            int Size;
            IntPtr bufferDest;

            Size = Marshal.SizeOf(typeof(byte)) * lSize;
            // A fresh block per call whose prior contents are undefined, which is why only the
            // reported byte count is copied out.
            bufferDest = Marshal.AllocHGlobal(Size);

            ret = okReadSerial(hBoard, bufferDest, lSize, System.Convert.ToInt32(lTimeOut));

            // A negative count is an error and copies nothing. Otherwise the returned count must
            // not exceed lSize or lpBuffer.Length.
            if (ret > 0)
                Marshal.Copy(bufferDest, lpBuffer, 0, ret);

            // Freed after the copy, so lpBuffer holds the only copy of the data; a return of 0
            // leaves lpBuffer untouched.
            Marshal.FreeHGlobal(bufferDest);

            return ret;
        }

        // Misc
        [DllImport("okapi32.dll")]
        private static extern Int16 okGetGPIOPort(Int16 index, ref UInt16 wPortBase);

        public static Int16 GetGPIOPort(Int16 index, ref UInt16 wPortBase)
        {
            // Static; wPortBase goes by reference, so the native value ends up in the caller's
            // variable.
            return okGetGPIOPort(index, ref wPortBase);
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okSetPortBase(UInt16 wPortBase, Int16 iPortCount);

        public static Boolean SetPortBase(UInt16 wPortBase, Int16 iPortCount)
        {
            // Static forward of a port base and count.
            return okSetPortBase(wPortBase, iPortCount);
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okOutputByte(UInt16 wPort, byte data);

        public static Boolean OutputByte(UInt16 wPort, byte data)
        {
            // The port I/O helpers are static and take no board handle; each forwards the port
            // number and value directly.
            return okOutputByte(wPort, data);
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okOutputShort(UInt16 wPort, Int16 data);

        public static Boolean OutputShort(UInt16 wPort, Int16 data)
        {
            return okOutputShort(wPort, data);
        }

        [DllImport("okapi32.dll")]
        private static extern Boolean okOutputLong(UInt16 wPort, Int32 data);

        public static Boolean OutputLong(UInt16 wPort, Int64 data)
        {
            // data is narrowed with Convert.ToInt32 and throws OverflowException outside the Int32
            // range.
            return okOutputLong(wPort, System.Convert.ToInt32(data));
        }

        [DllImport("okapi32.dll")]
        private static extern byte okInputByte(UInt16 wPort);

        public static byte InputByte(UInt16 wPort)
        {
            return okInputByte(wPort);
        }

        [DllImport("okapi32.dll")]
        private static extern Int16 okInputShort(UInt16 wPort);

        public static Int16 InputShort(UInt16 wPort)
        {
            // Returns the native Int16 as is.
            return okInputShort(wPort);
        }

        [DllImport("okapi32.dll")]
        private static extern Int32 okInputLong(UInt16 wPort);

        public static Int64 InputLong(UInt16 wPort)
        {
            // The Int32 result is sign-extended to Int64, so a value with its top bit set comes
            // back negative.
            return okInputLong(wPort);
        }

        [DllImport("okapi32.dll")]
        private static extern UInt32 okGetTickCount();

        public static UInt32 GetTickCount()
        {
            // Static forward of the library's tick count.
            return okGetTickCount();
        }

        [DllImport("okapi32.dll")]
        private static extern void okSleep(UInt32 dwMill);

        public static void Sleep(UInt32 dwMill)
        {
            // Static forward; dwMill passes unchanged.
            okSleep(dwMill);
        }

        [DllImport("okapi32.dll")]
        private static extern UInt32 okGetTickCountMicro(ref UInt32 lpHiDWord);

        public static UInt32 GetTickCountMicro(ref UInt32 lpHiDWord)
        {
            // lpHiDWord is forwarded by reference, so the native value written there reaches the
            // caller along with the returned UInt32.
            return okGetTickCountMicro(ref lpHiDWord);
        }

        [DllImport("okapi32.dll")]
        private static extern void okSleepMicro(UInt32 dwMicro);

        public static void SleepMicro(UInt32 dwMicro)
        {
            // Static forward; dwMicro passes unchanged.
            okSleepMicro(dwMicro);
        }
        #endregion
    }
}
