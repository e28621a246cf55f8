/*
 * Implements the menu handlers and the helpers they share: loading and saving image and config
 * files, copying frames between the device's buffer, frame store and screen, filling lookup
 * tables, sizing the unmanaged display memory, and opening, closing and probing the board. Most
 * handlers call okDevice and then refresh lpdib through exGetBitmapHeader followed by
 * exSetDataToDIB, so bi describes the data before Paint reads it. Handlers that start capture or
 * playback enable Freeze, and Freeze_Click stops the capture, clears the sequence callbacks and
 * resets bActive. exOpenCard sizes memory through exAllocateDIBMemory, then InitSetMenu enables
 * each menu item by probing what the board supports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYTARA;
using System.Runtime.InteropServices;
using System.Threading;
using WINAPI;

namespace VC.NET
{
	partial class main : Form
	{
		#region 菜单项
		/// <summary>
		/// Runs the rest whatever the load dialog returned: sampwidth and sampheight are taken from
		/// bi, lpdib is grown if bi now needs more, and the window repaints and shows the size in
		/// the title.
		/// </summary>
		private void FileLoadFile_Click(System.Object sender, System.EventArgs e)
		{
			exLoadImageFile();

			sampwidth = (short)bi.biWidth;//bi.biWidth;
			sampheight = (short)bi.biHeight;//bi.biHeight
			// exSetToWndRectEx returns 0 as written, so Paint draws at the client origin.
			lScrnOffset = exSetToWndRectEx(bScrnCenter);	// set to window
			exAllocateDIBMemory();
			this.Refresh();
			exDisplayDIBInfo();
		}

		private void FileSaveScreen_Click(System.Object sender, System.EventArgs e)
		{
			exSaveScreenFile();
			this.Refresh();
		}

		private void FileSaveBuffer_Click(System.Object sender, System.EventArgs e)
		{
			exSaveBufferFile();
			this.Refresh();
		}

		/// <summary>
		/// Clears the display image first, then device buffer frame 0 if GetTargetInfo returns an
		/// address.
		/// </summary>
		private void FileSetToZero_Click(System.Object sender, System.EventArgs e)
		{
			IntPtr Buffer;
			short wWidth = 0, wHeight = 0;
			long lPitch = 0;

			// With a zero height there is no header to size the clear, so lpdib is skipped.
			if (bi.biHeight != 0)
			{
				for (int i = 0; i < bi.biSizeImage; i++)
				{
					Marshal.WriteByte((IntPtr)(lpdib.ToInt64() + i), 0);
				}
			}
			// Repaints before the device buffer is touched, so the screen already shows the
			// cleared image.
			this.Refresh();  /* ok */

			// GetTargetInfo fills the height before the width, then the row pitch; a null return
			// skips the second clear.
			Buffer = okDevice.GetTargetInfo(TARGET.BUFFER, 0, ref wHeight, ref wWidth, ref lPitch);

			if (Buffer != IntPtr.Zero)
			{
				for (int i = 0; i < lPitch * wWidth; i++)
				{
					Marshal.WriteByte((IntPtr)(Buffer.ToInt64() + i), 0);
				}
			}
		}

		private void FileSetToBand_Click(System.Object sender, System.EventArgs e)
		{
			// The row stride comes from the header: 640 pixels at 32 bits over 480 rows gives
			// biSizeImage 1228800 and a stride of 2560 bytes.
			exSetTestBands(lpdib, (short)(bi.biBitCount), (short)bi.biHeight, bi.biSizeImage / bi.biHeight);	// set image to bands
			exConvertBitmap(bi, lpdib);
			this.Refresh();							// it's Ok!
		}

		private void FileLoadConfigFile_Click(System.Object sender, System.EventArgs e)
		{
			// The result is ignored, so InitSetMenu below runs even after a cancel or a failed
			// load, re-reading the device state and which menu items are available.
			exLoadCfgFile();	// to load the *.okf format file

			InitSetMenu();
			exGetBitmapHeader(TARGET.BUFFER, ref bi);
			sampwidth = (short)bi.biWidth;//bi.biWidth;
			sampheight = (short)bi.biHeight;//bi.biHeight
			lScrnOffset = exSetToWndRectEx(bScrnCenter);	// set to window
			// Grows lpdib to the new biSizeImage before Refresh, because the 24-bit paint path
			// copies biSizeImage bytes out of it.
			exAllocateDIBMemory();
			this.Refresh();
		}

		private void FileSaveConfigFile_Click(System.Object sender, System.EventArgs e)
		{
			exSaveCfgFile();	// to save the *.okf format file
		}

		private void FileExitOkdemo_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Toggles the check mark and bMaskMode between 1 and 0, then sends the new mode to the
		/// device.
		/// </summary>
		private void OptionEnableMask_Click(System.Object sender, System.EventArgs e)
		{
			if (OptionEnableMask.Checked == true)
			{
				OptionEnableMask.Checked = false;
				bMaskMode = 0;
			}
			else
			{
				OptionEnableMask.Checked = true;
				bMaskMode = 1;
			}
			okDevice.EnableMask(bMaskMode);
		}

		private void OptionNormainLut_Click(System.Object sender, System.EventArgs e)
		{
			exFillInputLUT(0);
		}

		private void OptionInverseinLut_Click(System.Object sender, System.EventArgs e)
		{
			exFillInputLUT(1);
		}

		private void OptionBufferToScreen_Click(System.Object sender, System.EventArgs e)
		{
			// Uses whatever header bi holds; unlike Freeze_Click and SingleCap, it does not
			// re-read the header first.
			exSetDataToDIB(TARGET.BUFFER, 0, bi, lpdib);
			this.Refresh();
		}

		private void OptionScreenToBuffer_Click(System.Object sender, System.EventArgs e)
		{
			BLOCKINFO dbuf = new BLOCKINFO();
			// A block over lpdib with negated height, built as in Begin, is the source;
			// ConvertRect takes the destination first, here buffer frame 0.
			dbuf.lpBits = lpdib;
			dbuf.iBitCount = (short)bi.biBitCount;
			dbuf.iWidth = (short)bi.biWidth;
			dbuf.iHeight = (short)-(bi.biHeight);
			okDevice.ConvertRect(TARGET.BUFFER, 0, ref dbuf, 0, 1);

		}

		private void OptionBuffer0ToBuffer1_Click(System.Object sender, System.EventArgs e)
		{
			// Destination first: frame 1 receives frame 0 through TransferRect, while the reverse
			// item uses ConvertRect.
			okDevice.TransferRect(TARGET.BUFFER, 1, TARGET.BUFFER, 0, 1);
		}

		private void OptionBuffer1ToBuffer0_Click(System.Object sender, System.EventArgs e)
		{
			okDevice.ConvertRect(TARGET.BUFFER, 0, TARGET.BUFFER, 1, 1);
		}

		private void OptionBufferToFrame_Click(System.Object sender, System.EventArgs e)
		{
			Freeze.Enabled = true;
			// A positive TransferRect result is followed by an 80 ms pause; otherwise the same
			// copy from buffer frame 0 to the frame store is made with ConvertRect.
			if (okDevice.TransferRect(TARGET.FRAME, 0, TARGET.BUFFER, 0, 1) > 0)
			{
				Thread.Sleep(80);
			}
			else
			{
				okDevice.ConvertRect(TARGET.FRAME, 0, TARGET.BUFFER, 0, 1);
			}
		}

		private void OptionFrameToBuffer_Click(System.Object sender, System.EventArgs e)
		{
			// Boards reporting OK_RGB30 use TransferRect; every other type goes through
			// ConvertRect.
			if (okDevice.GetTypeCode(0) == (int)SYTARA.TypeCode.OK_RGB30)
			{
				okDevice.TransferRect(TARGET.BUFFER, 0, TARGET.FRAME, 0, 1);
			}
			else
			{
				okDevice.ConvertRect(TARGET.BUFFER, 0, TARGET.FRAME, 0, 1);
			}
		}

		private void OptionFrameToScreen_Click(System.Object sender, System.EventArgs e)
		{
			if (okDevice.GetTypeCode(0) == (int)SYTARA.TypeCode.OK_RGB30)
			{
				okDevice.TransferRect(TARGET.SCREEN, 0, TARGET.FRAME, 0, 1);
			}
			else
			{
				// After a successful conversion to the screen, lpdib is refilled from the screen,
				// with the copy sized by a header read for the buffer.
				if (okDevice.ConvertRect(TARGET.SCREEN, 0, TARGET.FRAME, 0, 1) > 0)
				{
					exGetBitmapHeader(TARGET.BUFFER, ref bi);
					exSetDataToDIB(TARGET.SCREEN, 0, bi, lpdib);
				}
			}
		}

		private void OptionSelectCard_Click(object sender, System.EventArgs e)
		{
			SelectBox tempSelectBox = new SelectBox();
			// The dialog starts on the current board number, which is -1 before any choice.
			tempSelectBox.SetCurrUsedNo(iCurrUsedNo);		// set current selected board no 
			tempSelectBox.ShowDialog();						// show to select another one

			// Nothing changes unless a different board is chosen. The old board is closed before
			// iCurrUsedNo changes, so exCloseThisBoard acts on it; exOpenCard then opens the new
			// number and reruns InitSetMenu.
			if (iCurrUsedNo != tempSelectBox.GetCurrUsedNo())	// if another one had been selected
			{
				exCloseThisBoard();
				iCurrUsedNo = tempSelectBox.GetCurrUsedNo();	// change to last selected board
				exOpenCard();
				bActive = 0;
				lScrnOffset = exSetToWndRectEx(bScrnCenter);	// set to window
			}

		}

		private void CaptureCapToInDirect_Click(object sender, System.EventArgs e)
		{
			CaptureCapToInDirect.Checked = true;
			CaptureInterToInDirect.Checked = false;

			// Stops any running capture and clears the old callbacks before new ones are
			// registered below.
			Freeze_Click(sender, e);	// first to call this item
			Freeze.Enabled = true;
			okDevice.SetConvertParam(ConvertParam.CONVERT_PALETTE, 0);	//10-17-2004

			// Clears the low two bits of MISCCONTROL and keeps the rest, e.g. 0x83 becomes 0x80;
			// InitSetMenu reads the same two bits into intrMISCCONTROL.
			long temp = (okDevice.SetCaptureParam(CaptureParam.CAPTURE_MISCCONTROL, (int)ConstParam.GETCURRPARAM)) & ~3L;
			okDevice.SetCaptureParam(CaptureParam.CAPTURE_MISCCONTROL, temp); // such operator setting capture continue
			// Any value above 0 makes Process repaint each frame through exSetToScreen and show
			// the paint time in the title.
			bDispToScreen = 2;

			// Begin sizes blk over lpdib, Process counts frames and repaints, and End shows a
			// message box.
			okDevice.SetSeqCallback(BegCapture, ProCapture, EndCapture);
			// A return of 1 is reported as too little buffer for two frames.
			if (okDevice.CaptureByBuffer(TARGET.BUFFER, 0, 0) == (IntPtr)1)
			{
				MessageBox.Show("\n This need at least two frame size! \n\t\t Try to increase bigger size of BUFFER .", " No enough BUFFER can be used ", MessageBoxButtons.OK);
			}
		}

		private void CaptureContToBuffer0_Click(object sender, System.EventArgs e)
		{
			Freeze.Enabled = true;
			okDevice.CaptureTo(TARGET.BUFFER, 0, 0);

			// bDispToScreen matters only to Process; here it follows the CaptureBackToScreen check
			// mark.
			if (CaptureBackToScreen.Checked)
				bDispToScreen = 1;
			else
				bDispToScreen = 0;
		}
		private void CaptureContToBuffer1_Click(object sender, System.EventArgs e)
		{
			Freeze.Enabled = true;
			okDevice.CaptureTo(TARGET.BUFFER, 1, 0);

			if (CaptureBackToScreen.Checked)
				bDispToScreen = 1;
			else
				bDispToScreen = 0;
		}

		private void CaptureCapToFrame_Click(object sender, System.EventArgs e)
		{
			Freeze.Enabled = true;
			okDevice.CaptureTo(TARGET.FRAME, 0, 0);
		}

		private void PlaybackDispFromBuffer_Click(object sender, System.EventArgs e)
		{
			// GetBufferSize with two null pointers supplies the frame count passed as the last
			// argument.
			Freeze.Enabled = true;
			// Plays every frame the buffer holds once.
			okDevice.PlaybackFrom(TARGET.BUFFER, 0, okDevice.GetBufferSize(IntPtr.Zero, IntPtr.Zero));
		}

		private void PlaybackCapToMonitor_Click(object sender, System.EventArgs e)
		{
			Freeze.Enabled = true;
			okDevice.CaptureTo(TARGET.MONITOR, 0, 0);
		}

		private void PlaybackDispFromFrame_Click(object sender, System.EventArgs e)
		{
			Freeze.Enabled = true;
			okDevice.PlaybackFrom(TARGET.FRAME, 0, 0);
		}

		/// <summary>
		/// Output table indexes: 0 normal, 1 inverse, and 2 and 3 the folded tables built in
		/// exFillOutLUT.
		/// </summary>
		private void PlaybackNormalLut_Click(System.Object sender, System.EventArgs e)
		{
			exFillOutLUT(0);
		}

		private void PlaybackInverseLut_Click(System.Object sender, System.EventArgs e)
		{
			exFillOutLUT(1);
		}

		private void PlaybackAbsoluteLut_Click(System.Object sender, System.EventArgs e)
		{
			exFillOutLUT(2);
		}

		private void PlaybackAbsoluteDsa_Click(System.Object sender, System.EventArgs e)
		{
			exFillOutLUT(3);
		}

		private void Freeze_Click(System.Object sender, System.EventArgs e)
		{
			// Capture is stopped first, then the window repaints from lpdib as it stands.
			okDevice.StopCapture();

			this.Refresh();
			// Only while bActive is set is the screen copied back into lpdib; bActive is cleared
			// in either case.
			if (bActive != 0)
			{
				// Should fill bitmapinfo and set to screen. 16-05-2003
				exGetBitmapHeader(TARGET.BUFFER, ref bi);
				exSetDataToDIB(TARGET.SCREEN, 0, bi, lpdib);
				exDisplayDIBInfo();
			}

			bActive = 0;
			Freeze.Enabled = false;
			Active.Enabled = true;
			// Null pointers for all three callbacks replace the ones registered by
			// CaptureCapToInDirect.
			okDevice.SetSeqCallback(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
		}

		private void SingleCap_Click(System.Object sender, System.EventArgs e)
		{
			// Stops any running capture before the single grab.
			Freeze_Click(sender, e);
			// OK_C70 boards capture into the frame store and copy through the screen; every other
			// type captures into buffer frame 0.
			if (okDevice.GetTypeCode(0) == (int)SYTARA.TypeCode.OK_C70)
			{
				okDevice.CaptureTo(TARGET.FRAME, 0, 1);
				if (okDevice.ConvertRect(TARGET.SCREEN, 0, TARGET.FRAME, 0, 1) > 0)
				{
					exGetBitmapHeader(TARGET.BUFFER, ref bi);
					exSetDataToDIB(TARGET.SCREEN, 0, bi, lpdib);
				}
			}
			else
			{
				long start, t1, t2, t3, t4, temp;
				string word = "";

				// A nonzero low word of TRIGCAPTURE selects the trigger message. Otherwise a
				// nonzero high word of VIDEO_SIGNALTYPE selects the external-video message, and
				// with neither the title is cleared.
				temp = okDevice.SetCaptureParam(CaptureParam.CAPTURE_TRIGCAPTURE, (int)ConstParam.GETCURRPARAM); // is a triggered capture mode
				if (LOWORD(temp) > 0)
				{
					word = " Triggered capture mode!   Now waiting for trigger ...";
				}
				else			// no triggered capture, wait for video signal
				{
					temp = okDevice.SetVideoParam(VideoParam.VIDEO_SIGNALTYPE, (int)ConstParam.GETCURRPARAM); // no video signal 
					if (HIWORD(temp) != 0)
					{
						word = " Video by external trigger!   Now waiting for video of next frame ...";
					}
				}
				this.Text = word;

				// Timings for the title: Start covers the CaptureTo call, Capture the status call
				// plus the fixed 80 ms sleep, Trans the header read and the copy into lpdib, and
				// Paint the repaint. With an immediate status return, Capture reads about 80.
				start = okApi.GetTickCount();
				okDevice.CaptureTo(TARGET.BUFFER, 0, 1);	// Added for P53E 05-06-12
				t1 = okApi.GetTickCount();
				okDevice.GetCaptureStatus(true);

				// Check the devices to make sure that data transfer correctly
				// The screen image is to be refreshed shortly
				// then the aimed image has been transfered.
				Thread.Sleep(80);
				t2 = okApi.GetTickCount();


				exGetBitmapHeader(TARGET.BUFFER, ref bi);
				exSetDataToDIB(TARGET.BUFFER, 0, bi, lpdib);
				t3 = okApi.GetTickCount();


				lScrnOffset = exSetToWndRectEx(bScrnCenter);	// set to window
				this.Refresh();

				t4 = okApi.GetTickCount();
				word = " Start=" + (t1 - start).ToString();
				word += " ms,  Capture=" + (t2 - t1).ToString();
				word += " ms,  Trans=" + (t3 - t2).ToString();
				word += ",  Paint=" + (t4 - t3).ToString();
				word += " ms";
				this.Text = word;
			}
		}

		private void HelpSignalInfo_Click(object sender, System.EventArgs e)
		{
			SignalBox tempSignalBox = new SignalBox();

			// Capture stops while the dialog has the device; the header and sizes are re-read
			// after it closes.
			if (bActive > 0)
			{
				okDevice.StopCapture();
			}
			tempSignalBox.SetDevice(okDevice);				// pass datum
			tempSignalBox.ShowDialog();
			exGetBitmapHeader(TARGET.BUFFER, ref bi);
			sampwidth = (short)bi.biWidth;
			sampheight = (short)bi.biHeight;
			lScrnOffset = exSetToWndRectEx(bScrnCenter);	// set to window
			this.Refresh();																	// notice display
		}

		private void HelpAbout_Click(object sender, System.EventArgs e)
		{
			InfoBox tempInfoBox = new InfoBox();

			if (bActive > 0)
			{
				okDevice.StopCapture();
			}
			tempInfoBox.SetDevice(okDevice);				// pass datum
			// dwMaxMemSize is the lpMemory size chosen by exAllocateDIBMemory.
			tempInfoBox.SetMemSize(dwMaxMemSize);
			tempInfoBox.ShowDialog();
		}
		#endregion

		#region 命名与参数获取
		/// <summary>
		/// Tests only the final extension, ignoring case: 'a.SEQ' matches and 'a.seq.bmp' does not,
		/// unlike the substring test in exLoadImageFile.
		/// </summary>
		private bool exIfSeqFileName(string szFileName)
		{
			if (string.Equals(System.IO.Path.GetExtension(szFileName), ".seq", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(System.IO.Path.GetExtension(szFileName), ".avi", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(System.IO.Path.GetExtension(szFileName), ".m2v", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(System.IO.Path.GetExtension(szFileName), ".mpg", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(System.IO.Path.GetExtension(szFileName), ".mp4", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(System.IO.Path.GetExtension(szFileName), ".ts", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(System.IO.Path.GetExtension(szFileName), ".h265", StringComparison.OrdinalIgnoreCase))
				return true;
			return false;
		}
		// Get the name to save as, used by exSaveScreenFile and exSaveBufferFile
		private bool exGetSaveName(ref string szFileName)
		{
			// Thirteen entries; FilterIndex is 1-based, so the 4, 6, 7 and 8 below are the JPEG
			// sequence, MJPEG, H264 and H265 entries.
			saveFileDialog1.Filter = "BMP file (*.BMP)|*.BMP|"
									+ "Jpeg format file (*.JPG)|*.JPG|"
									+ "Sequence file (*.SEQ)|*.SEQ|"
									+ "Sequence file in JPEG (*.SEQ)|*.SEQ|"
									+ "Audio-video interleaved (*.AVI)|*.AVI|"
									+ "Compressed AVI in MJPEG  (*.AVI)|*.AVI|"
									+ "Compressed AVI in H264  (*.AVI)|*.AVI|"
									+ "Compressed AVI in H265  (*.AVI)|*.AVI|"
									+ "MP4 format file (*.mp4)|*.mp4|"
									+ "Jpeg 2000 format file (*.JP2)|*.JP2|"
									+ "TIFF format file (*.TIF)|*.TIF|"
									+ "TS format file (*.ts)|*.TS|"
									+ "Raw format files (*.RAW)|*.RAW";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.DefaultExt = "SEQ";

			if (saveFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return false;
			}

			szFileName = saveFileDialog1.FileName;
			// An existing sequence-type file is deleted first; a failed delete, such as on a
			// locked file, is ignored and the save goes ahead.
			if (exIfSeqFileName(szFileName))							// saved, delete it
			{
				try
				{
					System.IO.File.Delete(szFileName);
				}
				catch (Exception)
				{
				}
			}

			// The codec suffix is appended after the extension test, so 'clip.avi' saved with
			// entry 6 reaches SaveImageFile as 'clip.avi,mjpg,60'.
			if (saveFileDialog1.FilterIndex == 4)	// JPEG seq
			{
				szFileName = szFileName + ",jpg,50";
			}
			else if (saveFileDialog1.FilterIndex == 6)  // MJPEG AVI
			{
				szFileName = szFileName + ",mjpg,60";
			}
			else if (saveFileDialog1.FilterIndex == 7)  // H264 AVI
			{
				szFileName = szFileName + ",h264";
			}
			else if (saveFileDialog1.FilterIndex == 8)  // H265 AVI
			{
				szFileName = szFileName + ",h265";
			}

			return true;
		}

		private bool exSaveScreenFile()
		{
			string szFileName = "";
			BLOCKINFO dib = new BLOCKINFO();
			int pages = 0;

			if (!exGetSaveName(ref szFileName))
			{
				return false;
			}
			dib.iWidth = (short)bi.biWidth;
			// The height stays positive here, while Begin and exSetDataToDIB negate it.
			dib.iHeight = (short)(bi.biHeight);
			dib.iBitCount = (short)bi.biBitCount;	// pixel bits
			dib.lpBits = lpdib;  // current display linear
			dib.lpExtra = IntPtr.Zero;
			dib.iFormType = 0;

			exConvertBitmap(bi, lpdib);		// In barrel interface, convert lut to seqence file

			pages = (int)okDevice.SaveImageFile(szFileName, 0, ref dib, 0, 1);
			exConvertBitmap(bi, lpdib);		// In barrel interface, convert lut to seqence file
			// A zero page count shows a warning, but the method still returns true, so false means
			// only a cancelled dialog.
			if (pages == 0)
			{
				MessageBox.Show(" Can't save file ?! Try to check media to store. ", "Warning !", MessageBoxButtons.OK);
			}

			return true;
		}

		//save as a sequence file . 05-05-31
		// sampled image data fetched from the VGA card, 
		// can be saved as a sequence file and reuse later.
		// used in key function: ExSaveBufferFile
		private bool exSaveBufferFile()
		{
			string szFileName = "";
			BLOCKINFO dib = new BLOCKINFO();
			long start = 0, pages = 1;
			string word;

			if (!exGetSaveName(ref szFileName))
			{
				return false;
			}

			// Three paths: sequence-type names save a chosen number of buffer frames, other names
			// save a count that defaults to 1 when a buffer exists, and without a buffer lpdib
			// itself is saved.
			if (exIfSeqFileName(szFileName))
			{
				long totalsize =	(short)okDevice.GetBufferSize(IntPtr.Zero, IntPtr.Zero);
				// get now buffer size 
				SetSeqFileNumBox dlg = new SetSeqFileNumBox();
				dlg.SetFileNum(totalsize);
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					totalsize = dlg.GetFileNum();

					// start is reused to hold the elapsed milliseconds for the title.
					start = okApi.GetTickCount();
					pages = okDevice.SaveImageFile(szFileName, 0, 
						TARGET.BUFFER, 0, totalsize);
					start = okApi.GetTickCount() - start;

					// After the save, lpdib is refreshed from buffer frame 0.
					exGetBitmapHeader(TARGET.BUFFER, ref bi);
					exSetDataToDIB(TARGET.BUFFER, 0, bi, lpdib);
				}		// else to nothing; if canceled.
				dlg.Dispose();
			}
			else if (okDevice.GetBufferSize(IntPtr.Zero, ref dwBufSize) != 0)
			{	// exist buffer , convert to a none-sequence dib file.
				SetSeqFileNumBox dlg = new SetSeqFileNumBox();
				dlg.SetFileNum(1);
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					start = okApi.GetTickCount();
					pages = okDevice.SaveImageFile(szFileName, 0,
						TARGET.BUFFER, 0, dlg.GetFileNum());


					start = okApi.GetTickCount() - start;

					exGetBitmapHeader(TARGET.BUFFER, ref bi);
					exSetDataToDIB(TARGET.BUFFER, 0, bi, lpdib);
				}
				// else to nothing; if canceled.
				dlg.Dispose();
			}
			else
			{	// no buffer, to convert display screen to a none-sequence dib file.
				dib.iWidth = (short)bi.biWidth;
				dib.iHeight = (short)(bi.biHeight);
				dib.lBlockStep = 0;
				dib.iHiStep = 0;
				dib.iBitCount = (short)bi.biBitCount;
				dib.lpBits = lpdib;  // current display buffer
				dib.lpExtra = IntPtr.Zero;
				dib.iFormType = 0;

				exConvertBitmap(bi, lpdib);
				start = okApi.GetTickCount();
				pages = okDevice.SaveImageFile(szFileName, 0, ref dib, 0, 1);
				start = okApi.GetTickCount() - start;
				exConvertBitmap(bi, lpdib);
			}

			// start now holds the elapsed milliseconds, or 0 if the dialog was cancelled. pages
			// starts at 1, so a cancelled dialog shows no warning.
			word = " Spent times: " + start.ToString() + " ms ";
			this.Text = word;
			if (pages == 0)
			{
				MessageBox.Show(" Can't save file ?! Try to check media to store. ", "Warning !", MessageBoxButtons.OK);
			}
			return true;
		}
		#endregion

		#region 文件读写
		private bool exLoadCfgFile()
		{
			openFileDialog1.Filter = "Config file with full params. (*.OKF) |*.OKF|"
									+ "Config file just for sample (*.OKS) |*.OKS|"
									+ "Config file just for output (*.OKO) |*.OKO|"
									+ "CamLink Mode Config File (*.CLF) |*.CLF";
			openFileDialog1.DefaultExt = "okf";
			openFileDialog1.FilterIndex = 1;
			if (openFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return false;
			}
			// A failed load shows the device error code but still returns true; only a cancel
			// returns false.
			bool isok = okDevice.LoadConfigFile(openFileDialog1.FileName);
			if (isok == false)
			{
				int err = ((int)okApi.GetLastError());
				MessageBox.Show("load error code = " + err.ToString(), "Error", MessageBoxButtons.OK);
			}
			return true;
		}

		private bool exSaveCfgFile()
		{
			saveFileDialog1.Filter = "Config file with full params. (*.OKF) |*.OKF|"
									+ "Config file just for sample (*.OKS) |*.OKS|"
									+ "Config file just for output (*.OKO) |*.OKO|"
									+ "CamLink Mode Config File (*.CLF) |*.CLF";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.DefaultExt = "okf";
			if (saveFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return false;
			}
			okDevice.SaveConfigFile(saveFileDialog1.FileName);

			return true;
		}
		#endregion

		#region set and get params
		// type is index : 0 nomal; 1 reserve;
		private int exFillInputLUT(short index) // fill luts
		{
			short i;
			short start = 0;
			short depth = 0;

			// A null table with count 0 asks for the table depth in bits; -1 means the board has
			// no input table, and nothing is written.
			depth = (short)okDevice.FillInputLUT(IntPtr.Zero, 0, 0);
			if (depth == -1)	// Not support
			{
				return -1;
			}

			if (depth <= 8)
			{
				// 256 rows of three bytes; a rectangular array is laid out row by row, so passing
				// LUT[0, 0] by reference hands the device every row in order.
				byte[,] LUT = new byte[256, 3];
				short buflen, step;
				switch (index)
				{
					case 0:	// normal
						buflen = 256;
						step = 256;
						for (i = 0; i < step; i++)
						{
							LUT[i, 0] = (byte)i;
							LUT[i, 1] = (byte)i;
							LUT[i, 2] = (byte)i;
						}
						break;

					case 1:	// reversal
						// Entries 0 to 254 get 255 - i and entry 255 is set to 0 below, so entry 0
						// is 255, entry 128 is 127 and entry 255 is 0.
						buflen = 255;
						step = 256;
						for (i = 0; i < buflen; i++)
						{
							LUT[i, 0] = (byte)(buflen - i);
							LUT[i, 1] = (byte)(buflen - i);
							LUT[i, 2] = (byte)(buflen - i);
						}

						for (i = buflen; i < step; i++)
						{
							LUT[i, 0] = 0;
							LUT[i, 1] = 0;
							LUT[i, 2] = 0;
						}
						break;

					// An unknown index returns 0 here but -1 in the deeper branch, and neither
					// writes a table.
					default:
						return 0;
				}


				okDevice.FillInputLUT(ref LUT[0, 0], start, step);
			}
			else
			{
				// 4096 rows cover depths up to 12 bits; step is the entry count, e.g. depth 10
				// gives 1024 entries.
				ushort[,] LUT = new ushort[4096, 3];
				short step = (short)(1 << depth);
				switch (index)
				{
					case 0:	// normal
						for (i = 0; i < step; i++)
						{
							LUT[i, 0] = (ushort)i;
							LUT[i, 1] = (ushort)i;
							LUT[i, 2] = (ushort)i;
						}
						break;

					// Entry i gets step - i - 1, so at depth 10 entry 0 is 1023 and entry 1023 is
					// 0.
					case 1:	// reversal
						for (i = 0; i < step; i++)
						{
							LUT[i, 0] = (ushort)(step - i - 1);
							LUT[i, 1] = (ushort)(step - i - 1);
							LUT[i, 2] = (ushort)(step - i - 1);
						}
						break;

					default:
						return -1;
				}

				okDevice.FillInputLUT(ref LUT[0, 0], start, step);
			}

			// 1 means a table was sent to the device.
			return 1;
		}

		private int exFillOutLUT(short index) // fill luts in Frame
		{
			short i;
			short start = 0;
			short depth = 0;

			// The same depth probe as for the input table.
			depth = (short)okDevice.FillOutLUT(IntPtr.Zero, 0, 0);

			if (depth <= 8)
			{
				// There is room for 768 rows, but step stays 256, so only the first 256 rows are
				// sent.
				byte[,] LUT = new byte[3 * 256, 3];
				short[] LUTA = new short[256];
				// Cases 2 and 3 leave step at its initial 256.
				short buflen = 255, step = 256;
				switch (index)
				{
					case 0:	// normal
						buflen = 256;
						step = 256;
						for (i = 0; i < step; i++)
						{
							LUT[i, 0] = (byte)i;
							LUT[i, 1] = (byte)i;
							LUT[i, 2] = (byte)i;
						}
						break;

					// Entries 0 to 255 get 255 - i; the second loop then rewrites only entry 255,
					// which is already 0.
					case 1:	// reversal
						buflen = 255;
						step = 256;
						for (i = 0; i <= buflen; i++)
						{
							LUT[i, 0] = (byte)(buflen - i);
							LUT[i, 1] = (byte)(buflen - i);
							LUT[i, 2] = (byte)(buflen - i);
						}

						for (i = buflen; i < step; i++)
						{
							LUT[i, 0] = 0;
							LUT[i, 1] = 0;
							LUT[i, 2] = 0;
						}
						break;

					// Identity up to 127, then 256 - i, which folds the upper half back down: 128
					// stays 128, 200 becomes 56 and 255 becomes 1.
					case 2:	// distorted abs dsa lut
						for (i = 0; i < 128; i++)
						{
							LUT[i, 0] = (byte)i;	// 0-255
							LUT[i, 1] = (byte)i;	// 0-255
							LUT[i, 2] = (byte)i;	// 0-255
						}
						for (i = 128; i < 256; i++)
						{
							LUT[i, 0] = (byte)(256 - i);
							LUT[i, 1] = (byte)(256 - i);
							LUT[i, 2] = (byte)(256 - i);
						}

						break;

					// Reads each index as a signed byte (200 becomes -56), subtracts it from 165,
					// then maps the result through four linear pieces; each result is truncated
					// toward zero.
					case 3:
						for (i = 0; i < 128; i++)
						{
							LUTA[i] = (byte)i;	// 0-255
						}
						for (i = 128; i < 256; i++)
						{
							LUTA[i] = (short)(i - 256);
						}

						// A -B
						for (i = 0; i < 256; i++)
						{
							// Range after this step: index 127 gives 38, index 0 gives 165, index
							// 255 (-1) gives 166 and index 128 (-128) gives 293.
							LUTA[i] = (short)(165 - LUTA[i]);
						}

						for (i = 0; i < 256; i++)
						{
							// Worked values: 38 becomes 12, 165 becomes 150, 166 becomes 153 and
							// 293 becomes 255, so every entry fits in a byte.
							if (LUTA[i] < 105)
								LUTA[i] = (short)(0.334 * LUTA[i]);
							else if (LUTA[i] < 165)
								LUTA[i] = (short)(1.916 * LUTA[i] - 166);
							else if (LUTA[i] < 205)
								LUTA[i] = (short)(2.380 * LUTA[i] - 242);
							else
								LUTA[i] = (short)(0.113 * LUTA[i] + 222);
						}

						for (i = 0; i < 256; i++)
						{
							LUT[i, 0] = (byte)LUTA[i];
							LUT[i, 1] = (byte)LUTA[i];
							LUT[i, 2] = (byte)LUTA[i];
						}

						break;

					default:
						return 0;
				}


				okDevice.FillOutLUT(ref LUT[0, 0], start, step);
			}
			else
			{
				// Same layout as the deeper branch of the input table; the reversal maps entry i
				// to step - 1 - i.
				ushort[,] LUT = new ushort[4096, 3];
				short step = (short)(1 << depth);
				short buflen = (short)(step - 1);
				switch (index)
				{
					case 0:	// normal
						for (i = 0; i < step; i++)
						{
							LUT[i, 0] = (ushort)i;
							LUT[i, 1] = (ushort)i;
							LUT[i, 2] = (ushort)i;
						}
						break;

					case 1:	// reversal
						for (i = 0; i <= buflen; i++)
						{
							LUT[i, 0] = (ushort)(buflen - i);
							LUT[i, 1] = (ushort)(buflen - i);
							LUT[i, 2] = (ushort)(buflen - i);
						}
						break;

					default:
						return -1;
				}

				okDevice.FillOutLUT(ref LUT[0, 0], start, step);
			}

			return 1;
		}
		#endregion

		#region 更新幻灯图像
		/// <summary>
		/// Returns the capacity of lpdib in bytes, or 0 when the board is not open or the
		/// allocation check fails. Within this method lpdib only grows: it is freed and reallocated
		/// only when a larger size is needed.
		/// </summary>
		uint exAllocateDIBMemory()
		{
			int bNewMem = 0;
			uint dwNewSize = 0;
			SYTARA.RECT rect;

			dwNewSize = 0;	// init set

			if (!okDevice.isOpen())
			{ return dwNewSize; }

			// Right and Bottom of -1 are filled in by SetTargetRect with the buffer extent, as in
			// exGetTargetSize; with Left and Top at 0 they are the width and height.
			rect.Left = 0; rect.Top = 0; rect.Right = -1; rect.Bottom = -1;
			okDevice.SetTargetRect(TARGET.BUFFER, ref rect);  // for ok sop bugs
			//----------------------------------------------------------------------------------
			// Build a temp dib memory handle to store
			//----------------------------------------------------------------------------------
			dwNewSize = (uint)(((rect.Right + 3) * 4 / 4) * rect.Bottom * 4);	// is align by dword;
			// (w + 3) * 4 / 4 equals w + 3 in integer math, so a 768 x 576 buffer needs 771 * 576
			// * 4 = 1,776,384 bytes, which is below the 4 MiB start, and the current block is
			// kept.
			if (dwNewSize > dwDIBCurrSize)
			{
				dwDIBCurrSize = dwNewSize;

				if (lpdib != IntPtr.Zero) Marshal.FreeHGlobal(lpdib);	// rebuild
				lpdib = IntPtr.Zero;
			}
			// bi.biSizeImage is checked separately because bi can come from a loaded file rather
			// than from the buffer.
			if (bi.biSizeImage > dwDIBCurrSize)	// std dib buffer
			{
				dwDIBCurrSize = bi.biSizeImage;
				if (lpdib != IntPtr.Zero) Marshal.FreeHGlobal(lpdib);	// rebuild
				lpdib = IntPtr.Zero;
			}
			if (lpdib == IntPtr.Zero)
			{
				// for the Bitmap12.ok image, dwNewSize is to be 4546560 
				// max rgb32 bitmap is (1344+3)/4*4*1080*4 = 1344*1080*4+12(=5806092) bytes
				lpdib = Marshal.AllocHGlobal((int)dwDIBCurrSize);
				bNewMem = 1;
			}

			if (lpdib == IntPtr.Zero)
			{
				MessageBox.Show("Allocate DIB memory failed !", "Warning", MessageBoxButtons.OK);
				return 0;
			}

			// lpMemory is rebuilt only together with a new lpdib: four times its size up to 4 MiB,
			// so the initial 4 MiB gives 16 MiB, and the same size as lpdib above that.
			if (bNewMem == 1)
			{
				// can to add 4 times to keep images.
				if (dwDIBCurrSize <= 1024 * 1024 * 4)
					dwMaxMemSize = dwDIBCurrSize * 4;
				else
					dwMaxMemSize = dwDIBCurrSize;

				if (lpMemory != IntPtr.Zero) Marshal.FreeHGlobal(lpMemory);	// rebuild memory
				lpMemory = Marshal.AllocHGlobal((int)dwMaxMemSize);
			}

			return dwDIBCurrSize;
		}
		#endregion

		#region 开关或重启设备
		void exGetInitSet()
		{
			// Defaults when a key is missing: centring on, the other settings 0.
			bScrnCenter = WINAPI.IniFile.GetPrivateProfileInt("Init", "Centerize", 1, "OkDemo.ini");
			bMatchClient = WINAPI.IniFile.GetPrivateProfileInt("Init", "MatchClient", 0, "OkDemo.ini");
			iClientWidth = WINAPI.IniFile.GetPrivateProfileInt("Init", "ClientWidth", 0, "OkDemo.ini");
			iClientHeight = WINAPI.IniFile.GetPrivateProfileInt("Init", "ClientHeight", 0, "OkDemo.ini");
		}

		bool exSaveInitSet(int bScrnCenter)
		{
			WINAPI.IniFile.WritePrivateProfileString("Init", "Centerize", bScrnCenter.ToString(), "OkDemo.ini");
			WINAPI.IniFile.WritePrivateProfileString("Init", "MatchClient", bMatchClient.ToString(), "OkDemo.ini");
			WINAPI.IniFile.WritePrivateProfileString("Init", "MakeMirror", bMakeMirror.ToString(), "OkDemo.ini");
			WINAPI.IniFile.WritePrivateProfileString("Init", "ClientWidth", iClientWidth.ToString(), "OkDemo.ini");
			WINAPI.IniFile.WritePrivateProfileString("Init", "ClientHeight", iClientHeight.ToString(), "OkDemo.ini");
			return true;
		}

		// even if we can not open any card, we still can use the screen and clients in memory 
		bool exOpenCard()
		{
			bool bOpenBoard = false;

			// dwBufSize receives the available buffer size; a zero size or a missing driver only
			// warns, and opening still goes ahead.
			okApi.GetImageDevice(IntPtr.Zero, IntPtr.Zero);
			// uses default action to set
			okApi.GetAvailBuffer(IntPtr.Zero, ref dwBufSize);

			// Method 1. Open the proper board
			if (okApi.SetNTDriver(0) == 0)
			{
				MessageBox.Show("There are not yet registered device service driver!");
			}
			else if (dwBufSize == 0)
			{
				MessageBox.Show("There are no buffer pre-allocated !");
			}

			WINAPI.IniFile.WritePrivateProfileString("Route", "To Open Board", "", "OkDemo.ini");
			ErrorCode code;
			string szMsg;
			// On failure, the last error code decides whether the message reports a missing board
			// or a general open failure.
			if (!okDevice.OpenBoard(iCurrUsedNo))
			{
				code = okApi.GetLastError();
				if (code == ErrorCode.ERR_NOTFOUNDBOARD)
				{
					szMsg = " ErrorCode=" + ((int)code).ToString();
					szMsg += "\n\n Not found correct 'Ok series Image Boards' in this Machine! ";
				}
				else
				{
					szMsg = " ErrorCode=" + ((int)code).ToString();
					szMsg += "\n\n Open selected board failed! ";
				}
				MessageBox.Show(szMsg);
			}
			else
			{
				bOpenBoard = true;
				// Even after a successful open, the last error is checked for a missing driver.
				code = okApi.GetLastError();
				if (code == ErrorCode.ERR_NOTFOUNDVXDDRV)
				{
					szMsg = " ErrorCode=" + ((int)code).ToString();
					szMsg += "\n\n Failed to open device driver for Ok Image Board!";
					MessageBox.Show(szMsg);
				}
			}

			// Runs whether or not the board opened; it returns 0 before allocating when the device
			// is closed.
			exAllocateDIBMemory();					// allocate memory according image size 10-19-2004

			// InitSetMenu needs an open device, so a closed one returns false here.
			if (!okDevice.isOpen())
			{
				return false;
			}

			InitSetMenu();

			return bOpenBoard;
		}

		// we can use this function to close current image card
		int exCloseThisBoard()
		{
			uint hVxdBoard = 0;
			// Rotation and mirror are reset and parameter-change tracking is stopped while the
			// device is still open; CloseBoardEx receives a handle of 0.
			okDevice.SetConvertParam(ConvertParam.CONVERT_UPRIGHT, 0); // no rotate

			okDevice.SetConvertParam(ConvertParam.CONVERT_MIRROR, 0);	// no mirror
			okDevice.SetDeviceParam(DeviceParam.DEVICE_GETPARAMCHANGED, 0);	// quit it
			okDevice.CloseBoardEx(hVxdBoard);		// modified for P07/P03 3-17-2004
			return 1;
		}

		// Set menus according to card function
		bool InitSetMenu()
		{
			long code;
			string szModel = "";
			// Keeps only the low two MISCCONTROL bits, the ones CaptureCapToInDirect clears.
			intrMISCCONTROL = (okDevice.SetCaptureParam(CaptureParam.CAPTURE_MISCCONTROL, (int)ConstParam.GETCURRPARAM)) & 3;

			// init menu setting for screen status 4-28-2004
			exGetBitmapHeader(TARGET.BUFFER, ref bi);
			sampwidth = (short)bi.biWidth;
			sampheight = (short)bi.biHeight;

			lScrnOffset = exSetToWndRectEx(bScrnCenter);	// set to window
			this.Refresh();

			okDevice.GetBufferAddr(0);

			// Fewer than two buffer frames triggers a warning, matching the two-frame need that
			// CaptureCapToInDirect reports.
			if (okDevice.GetBufferSize(IntPtr.Zero, IntPtr.Zero) < 2)
			{
				MessageBox.Show("     Some operation can not run correctly !\n Because BUFFER is not enough for current image size. ", " Warning !", MessageBoxButtons.OK);
			}

			// The low word of the screen format selects the 16-bit warning for RGB565 and RGB555.
			code = (okDevice.SetCaptureParam(CaptureParam.CAPTURE_SCRRGBFORMAT, (int)ConstParam.GETCURRPARAM));	// use bits5,0
			switch ((SYTARA.PixelFormat)LOWORD(code))
			{
				case SYTARA.PixelFormat.FORM_RGB565:
				case SYTARA.PixelFormat.FORM_RGB555:
					MessageBox.Show("     Current display mode is 16 bits ! \n\n You should change it to 8, 24 or 32 bits mode", " Warning !", MessageBoxButtons.OK);
					break;
				default:
					break;
			}


			// to set convet bits to non-rotate
			okDevice.SetConvertParam(ConvertParam.CONVERT_UPRIGHT, 0);	// no rotate
			// Device and menu are reset together, so the check marks match the device's no-rotate,
			// no-mirror state.
			OptionUpToRight.Checked = false;
			OptionUpToLeft.Checked = false;
			// to set image mirror
			okDevice.SetConvertParam(ConvertParam.CONVERT_MIRROR, 0);	// no mirror
			OptionMakeXMirror.Checked = false;
			OptionMakeYMirror.Checked = false;

			// code holds the type code from here until it is reused for the MISCCONTROL read
			// below; a negative code prefixes the model with '_'.
			code = okDevice.GetTypeCode(ref szModel);
			if (code < 0) szModel = "_" + szModel;
			OKModel.Text = szModel;

			// -1 for VIDEO_FRAMELINES disables the whole Playback menu; otherwise its four LUT
			// items follow the output-table probe, and OK_M30 boards get them disabled.
			if (okDevice.SetVideoParam(VideoParam.VIDEO_FRAMELINES, (int)ConstParam.GETCURRPARAM) != -1)
			{
				Playback.Enabled = true;
				if (okDevice.FillOutLUT(IntPtr.Zero, 0, 0) <= 0 || code == (int)SYTARA.TypeCode.OK_M30)
				{
					PlaybackNormalLut.Enabled = false;		// LUT value is written by host,
					PlaybackInverseLut.Enabled = false;		// LUT value is written by host,
					PlaybackAbsoluteLut.Enabled = false;		// LUT value is written by host,
					PlaybackAbsoluteDsa.Enabled = false;		// LUT value is written by host,
				}
				else
				{
					PlaybackNormalLut.Enabled = true;
					PlaybackInverseLut.Enabled = true;
					PlaybackAbsoluteLut.Enabled = true;
					PlaybackAbsoluteDsa.Enabled = true;
				}
			}
			else
			{
				Playback.Enabled = false;
			}

			// Each probe is a FillInputLUT or FillOutLUT call with a null table; a result of 0 or
			// less is treated as no table.
			if (okDevice.FillInputLUT(IntPtr.Zero, 0, 0) <= 0)
			{
				OptionNormainLut.Enabled = false;
				OptionInverseinLut.Enabled = false;
			}
			else
			{
				OptionNormainLut.Enabled = true;
				OptionInverseinLut.Enabled = true;
			}


			if ((okDevice.FillInputLUT(IntPtr.Zero, 0, 0) > 0) || (okDevice.FillOutLUT(IntPtr.Zero, 0, 0) > 0))
				OptionFillingLut.Enabled = true;
			else
				OptionFillingLut.Enabled = false;

			// A low word of 0xffff for the frame format turns off both frame capture and frame
			// playback.
			if (LOWORD(okDevice.SetCaptureParam(CaptureParam.CAPTURE_FRMRGBFORMAT, (int)ConstParam.GETCURRPARAM)) != 0xffff)
			{
				CaptureCapToFrame.Enabled = true;
				PlaybackDispFromFrame.Enabled = true;
			}
			else
			{
				CaptureCapToFrame.Enabled = false;
				PlaybackDispFromFrame.Enabled = false;
			}

			// TransferRect with a count of 0 serves as a capability probe: a positive result
			// enables the matching copy items.
			if (okDevice.TransferRect(TARGET.FRAME, 0, TARGET.BUFFER, 0, 0) > 0)
				OptionBufferToFrame.Enabled = true;

			else
				OptionBufferToFrame.Enabled = false;

			if (okDevice.TransferRect(TARGET.BUFFER, 0, TARGET.FRAME, 0, 0) > 0)
			{
				OptionFrameToBuffer.Enabled = true;
				OptionFrameToScreen.Enabled = true;
			}
			else
			{
				OptionFrameToBuffer.Enabled = false;
				OptionFrameToScreen.Enabled = false;
			}

			// Type-code overrides applied after the probes: OK_M60 and OK_RGB30 switch some frame
			// items on.
			if (code == (int)SYTARA.TypeCode.OK_M60)
			{
				CaptureCapToFrame.Enabled = true;
				OptionBufferToFrame.Enabled = true;
			}
			else if (code == (int)SYTARA.TypeCode.OK_RGB30)
			{
				CaptureCapToFrame.Enabled = true;
				OptionFrameToBuffer.Enabled = true;
				OptionFrameToScreen.Enabled = true;
			}

			// Audio and stream handles are probed with argument 1; a null handle disables the
			// item.
			if (okDevice.OpenAudio(1) != IntPtr.Zero)
			{
				CaptureAudio.Enabled = true;
			}
			else
			{
				CaptureAudio.Enabled = false;
			}

			if (okDevice.OpenStream(1) != IntPtr.Zero)
			{
				CaptureMpeg2.Enabled = true;
			}
			else
			{
				CaptureMpeg2.Enabled = false;
			}

			if (okApi.SetNTDriver(0) != 0)
			{
				HelpRegDevDriver.Enabled = false;
			}

			// EnableMask(-1) reads the current mode; -1 disables the item, and any other mode is
			// applied again through exDemoMask.
			bMaskMode = (short)okDevice.EnableMask(-1);
			if (bMaskMode == -1)
			{
				OptionEnableMask.Checked = false;
				OptionEnableMask.Enabled = false;
			}
			else
			{
				OptionEnableMask.Enabled = true;
				if (bMaskMode != 0) OptionEnableMask.Checked = true;
				else OptionEnableMask.Checked = false;

				exDemoMask(bMaskMode);
			}

			// CaptureSequence(0, 0) returning -1 disables the interrupt-driven capture items.
			if (okDevice.CaptureSequence(0, 0) == -1)
			{
				CaptureSeqCapToBuf.Enabled = false;	// is new function
				CaptureLoopSeqCapToBuf.Enabled = false;	// is new function
				CaptureInterToInDirect.Enabled = false;
			}
			else
			{
				CaptureSeqCapToBuf.Enabled = true;	// is new function
				CaptureLoopSeqCapToBuf.Enabled = true;	// is new function
				CaptureInterToInDirect.Enabled = true;
			}

			code = okDevice.SetCaptureParam(CaptureParam.CAPTURE_MISCCONTROL, (int)ConstParam.GETCURRPARAM);
			// Bit 23 or bit 7 of MISCCONTROL checks HelpDisableActive.
			if (((code & 0x00800000) != 0) || ((code & 0x00000080) != 0))
			{
				HelpDisableActive.Checked = true;
			}
			else
			{
				HelpDisableActive.Checked = false;
			}

			code = okDevice.SetConvertParam(ConvertParam.CONVERT_NOSYNCSCREEN, (int)ConstParam.GETCURRPARAM);
			if (code != 0)
			{
				HelpDisableSyncVert.Checked = true;
			}
			else
			{
				HelpDisableSyncVert.Checked = false;
			}

			return true;
		}
		#endregion
	}
}
