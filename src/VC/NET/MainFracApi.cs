using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SYTARA;
using WINAPI;
using System.Runtime.InteropServices;

namespace VC.NET
{
	partial class main : Form
	{
		/// <summary>
		/// Sequence-start callback. It fills bi and blk so that Process can convert each captured
		/// buffer frame into lpdib.
		/// </summary>
		public bool Begin(IntPtr hBoard)
		{
			short width=0, height=0;
			// bufform receives the packed buffer format. Width and height come back as the current
			// buffer rectangle.
			bufform = exGetTargetSize(TARGET.BUFFER, ref width, ref height);

			// The header uses the screen format: high word is bits per pixel, low word is the
			// format code. This is what main_Paint and ConvertRect into lpdib expect.
			long temp = okDevice.SetCaptureParam(CaptureParam.CAPTURE_SCRRGBFORMAT, (int)ConstParam.GETCURRPARAM);
			short samplebits = (short)HIWORD(temp);

			// add to adjust ratio 2007-4-20
			short iRotate = (short)okDevice.SetConvertParam(ConvertParam.CONVERT_UPRIGHT, (int)ConstParam.GETCURRPARAM);
			// A positive CONVERT_UPRIGHT means the image is rotated, so width and height swap. For
			// example, 768x576 becomes 576x768.
			if(iRotate>0)
			{
				iRotate = width;
				width = height;
				height = iRotate;
			}
			exSetBitmapHeader(ref bi, width, height, samplebits, (short)LOWORD(temp));

			blk.iType = (short)ConstParam.BMPFILE;
			blk.lpBits = lpdib;  // base address
			blk.iBitCount = (short)bi.biBitCount;
			blk.iWidth = (short)bi.biWidth;
			// When a single field is sampled, the signal-type low word is 1 and field extension is
			// on, the display height is doubled. This happens after exSetBitmapHeader, so
			// biSizeImage keeps the undoubled size.
			if (okDevice.SetCaptureParam(CaptureParam.CAPTURE_SAMPLEFIELD, (int)ConstParam.GETCURRPARAM) == 0
				&& LOWORD(okDevice.SetVideoParam(VideoParam.VIDEO_SIGNALTYPE, (int)ConstParam.GETCURRPARAM)) == 1 
				&& okDevice.SetConvertParam(ConvertParam.CONVERT_FIELDEXTEND, (int)ConstParam.GETCURRPARAM) != 0 )
			{
				bi.biHeight *= 2;
			}
			// Blocks here always carry a negated height. exGetTargetSize(BLOCKINFO) takes the
			// absolute value back.
			blk.iHeight = (short)(-bi.biHeight);  // must minus
			return true;
		}
		
		/// <summary>
		/// Frames-per-second estimate. A window closes after 12 frames, or after more than 2000 ms
		/// with at least 2 frames. For example, 12 frames in 480 ms gives 12 * 1000 / 480 = 25.
		/// ratio keeps its last value, starting at 25, between windows.
		/// </summary>
		float exCalcCaptureRatio()
		{
			// && binds tighter than ||, so the 2000 ms test only counts once num is at least 2.
			if (num >= 12 || SYTARA.okApi.GetTickCount() - times > 2000 && num >= 2  )
			{
				// times briefly holds the elapsed milliseconds. It is reset to the current tick
				// count below once num is back at 0.
				times = SYTARA.okApi.GetTickCount() - times;
				ratio = num * 1000f / times;
				num = 0;
			}
			// The window restarts here, and num++ makes the first frame count as 1.
			if (num == 0)
			{
				times = SYTARA.okApi.GetTickCount();
			}
			num++;

			return ratio;
		}

		/// <summary>
		/// Per-frame callback. no is the buffer frame just filled. numframe counts every call, and
		/// the title shows rate, total and current frame.
		/// </summary>
		public bool Process(IntPtr hBoard, long no)
		{
			long atimes=0;
			numframe ++;

			// With display on, each frame is converted and repainted synchronously, so a slow
			// paint lowers the measured rate.
			if (bDispToScreen > 0)
			{
				atimes = exSetToScreen(no);
				Text = " Ratio = " + exCalcCaptureRatio().ToString("F2")
						+ "; Total frames =" + numframe.ToString("D6")
						+ "; Current ="+no.ToString("D6") 
						+ ";  Paint times="+atimes.ToString("D4")+"     ";
			}
			else
			{
				Text = " Ratio = " + exCalcCaptureRatio().ToString("F2")
						+ "; Total frames =" + numframe.ToString("D6")
						+ "; Current =" + no.ToString("D6") +" ";
			}
			return true;
		}

		// convert the buffer frame to screen and repaint, returns the paint time
		long exSetToScreen(long no)
		{
			// Converts only frame no of the buffer into lpdib through the blk prepared in Begin.
			okDevice.ConvertRect(ref blk, 0, TARGET.BUFFER, no, 1);
			long atimes = okApi.GetTickCount();
			// Only a fixed 768x576 region at the client origin is invalidated. The painted part of
			// a larger image is limited to this area.
			Rectangle rcPaint = new Rectangle(0, 0, 768, 576);
			this.Invalidate(rcPaint, true);
			// Update paints at once, so the tick difference below includes the drawing time.
			this.Update();
			atimes = okApi.GetTickCount() - atimes;
			return atimes;
		}

		/// <summary>
		/// Sequence-end callback. Returning true and showing the box are its only effects.
		/// </summary>
		public bool End(IntPtr hBoard)
		{
			MessageBox.Show("End");
			return true;
		}

		// works, read from okcard
		ushort exGetBitmapHeader(TARGET src, ref BITMAPINFOHEADER bi)
		{
			// Fills bi for a device target and returns the format code, the low word of the packed
			// format.
			long samplebits, fieldmode;
			short width=0, height=0;

			samplebits = exGetTargetSize(src, ref width, ref height);

			fieldmode = okDevice.SetCaptureParam(CaptureParam.CAPTURE_SAMPLEFIELD, (int)ConstParam.GETCURRPARAM);
			if (fieldmode == 0)
			{
				fieldmode = okDevice.SetConvertParam(ConvertParam.CONVERT_FIELDEXTEND, (int)ConstParam.GETCURRPARAM);
			}
			// Targets whose enum value is 0 or 1 use the screen format queried with GETCURRPARAM,
			// replacing what exGetTargetSize returned.
			if((int)src <=1)
				samplebits = okDevice.SetCaptureParam(CaptureParam.CAPTURE_SCRRGBFORMAT, (int)ConstParam.GETCURRPARAM);	// 2007-9-10 min form to get locked value

			// add to adjust ratio 2007-4-20
			short iRotate = (short)okDevice.SetConvertParam(ConvertParam.CONVERT_UPRIGHT, (int)ConstParam.GETCURRPARAM);
			if(iRotate>0)
			{
				iRotate = width;
				width = height;
				height = iRotate;
			}
			// The packed value splits into bits (high word) and format (low word). For example,
			// 0x00180000 gives 24 bits with format code 0.
			exSetBitmapHeader(ref bi, width, height,
									(short)HIWORD(samplebits), (short)LOWORD(samplebits));

			return LOWORD(samplebits);
		}

		/// <summary>
		/// Same as the TARGET overload, but the size comes from a BLOCKINFO already filled by
		/// LoadImageFile.
		/// </summary>
		ushort exGetBitmapHeader(BLOCKINFO src, ref BITMAPINFOHEADER bi)
		{
			long samplebits, fieldmode;
			short width=0, height=0;

			// The block overload returns the block's own bits and format. The screen format is
			// substituted below only for a block that carries no bit count.
			samplebits = exGetTargetSize(src, ref width, ref height);

			fieldmode = okDevice.SetCaptureParam(CaptureParam.CAPTURE_SAMPLEFIELD, (int)ConstParam.GETCURRPARAM);
			if (fieldmode == 0)
			{
				fieldmode = okDevice.SetConvertParam(ConvertParam.CONVERT_FIELDEXTEND, (int)ConstParam.GETCURRPARAM);
			}
			if(HIWORD(samplebits) == 0)
				samplebits = okDevice.SetCaptureParam(CaptureParam.CAPTURE_SCRRGBFORMAT, (int)ConstParam.GETCURRPARAM);	// 2007-9-10 min form to get locked value

			// add to adjust ratio 2007-4-20
			short iRotate = (short)okDevice.SetConvertParam(ConvertParam.CONVERT_UPRIGHT, (int)ConstParam.GETCURRPARAM);
			if(iRotate>0)
			{
				iRotate = width;
				width = height;
				height = iRotate;
			}
			exSetBitmapHeader(ref bi, width, height,
									(short)HIWORD(samplebits), (short)LOWORD(samplebits));

			return LOWORD(samplebits);
		}

		/// <summary>
		/// Returns the current rectangle size of tgt through width and height. The packed format is
		/// returned only for SCREEN and BUFFER, and 0 for other targets.
		/// </summary>
		long exGetTargetSize(TARGET tgt, ref short width, ref short height)
		{
			long temp = 0;
			SYTARA.RECT dstRect = new SYTARA.RECT();

			// Right = -1 makes SetTargetRect report the current rectangle instead of setting one.
			// The same convention appears in exAllocateDIBMemory.
			dstRect.Right = -1;
			okDevice.SetTargetRect(tgt, ref dstRect);
			width = (short)(dstRect.Right - dstRect.Left);
			height = (short)(dstRect.Bottom - dstRect.Top);

			// A screen target is clamped to the video size. For example, a 1024x768 screen with
			// 768x576 video gives 768x576.
			if (tgt == TARGET.SCREEN)	// when capture to screen, we shall control the size
			{
				temp = okDevice.SetCaptureParam(CaptureParam.CAPTURE_SCRRGBFORMAT, (int)ConstParam.GETCURRPARAM);
				dstRect.Right = -1;
				okDevice.SetTargetRect(TARGET.VIDEO, ref dstRect);
				width = (short)Math.Min(width, dstRect.Right - dstRect.Left);
				height = (short)Math.Min(height, dstRect.Bottom - dstRect.Top);
			}
			else if (tgt == TARGET.BUFFER) 	// Set the capture format of buffer to same to screen format 07-07-03
			{
				// Buffer format is read with GETCURRPARAM, the same query used for the screen
				// format.
				temp = okDevice.SetCaptureParam(CaptureParam.CAPTURE_BUFRGBFORMAT, (int)ConstParam.GETCURRPARAM);
			}

			return temp;
		}

		/// <summary>
		/// Block heights are stored negated, so the absolute value is taken. Returns the block's
		/// bits (high word) and format (low word).
		/// </summary>
		long exGetTargetSize(BLOCKINFO tgt, ref short width, ref short height)
		{
			long retvalue = ((long)tgt.iBitCount << 16) | (ushort)tgt.iFormType;

			width = tgt.iWidth;
			height = (short)Math.Abs(tgt.iHeight);

			return retvalue;
		}

		/// <summary>
		/// Fills a DIB header whose rows are padded to 4 bytes. For example, width 766 at 24 bits
		/// gives 766 * 24 = 18384 bits, rounded up to 18400 bits, which is 2300 bytes per row.
		/// Returns biClrUsed, which is always 0.
		/// </summary>
		long exSetBitmapHeader(ref BITMAPINFOHEADER bi, short width, short height, short bits, short form)
		{
			// RGB555 pixels occupy 16-bit words, so the row size must use 16, not 15.
			if (form == (int)SYTARA.PixelFormat.FORM_RGB555)
			{
				bits = 16;		// it's no 15 bits
			}
			// Adding 31 and masking with ~31 rounds the bit count up to a multiple of 32. The
			// shift by 3 converts bits to bytes.
			long biWidthBytes = ((width * bits + 31) & ~31) >> 3;  // align to along of 4 bytes
			// ~31 = ~0x0000,001F = 0xFFFF,FFE0, 

			bi.biWidth = width;
			bi.biHeight = height;
			bi.biSize = (uint)Marshal.SizeOf(typeof(BITMAPINFOHEADER));
			bi.biPlanes = 1;			// bug cause all color changed to BLUE !!!!
			bi.biBitCount = (ushort)bits;  // input pixel format
			// biSizeImage is the padded stride times the unsigned height. Other code divides it by
			// biHeight to get the stride back.
			bi.biSizeImage = (uint)biWidthBytes * (uint)height;
			bi.biClrUsed = 0;

			// Packed 16- and 32-bit forms are marked BI_BITFIELDS so their channel layout is taken
			// from masks. All other formats are plain BI_RGB.
			if (form == (int)SYTARA.PixelFormat.FORM_RGB555 || form == (int)SYTARA.PixelFormat.FORM_RGB565 
				|| form == (int)SYTARA.PixelFormat.FORM_RGB8888 || form == (int)SYTARA.PixelFormat.FORM_RGB8886)
				bi.biCompression = BitmapCompressionMode.BI_BITFIELDS;	// it s a change value to say to show 15 bits
			else
				bi.biCompression = BitmapCompressionMode.BI_RGB;

			bi.biClrImportant = bi.biClrUsed;

			return bi.biClrUsed;
		}

		/// <summary>
		/// Converts frame start of src into lpdib. The block is sized from the bi field with a
		/// negated height.
		/// </summary>
		long exSetDataToDIB(SYTARA.TARGET src, short start, BITMAPINFOHEADER lpbi, IntPtr lpdib)
		{
			BLOCKINFO dib = new BLOCKINFO();

			dib.lpBits = lpdib;
			dib.iWidth = (short)bi.biWidth;
			dib.iHeight = (short)-bi.biHeight;
			dib.iBitCount = (short)bi.biBitCount;
			// biSizeImage is split across two 16-bit fields. For example, 768 * 576 * 3 =
			// 1,327,104 = 0x144000 gives lBlockStep 0x4000 and iHiStep 0x14.
			dib.lBlockStep = (short)bi.biSizeImage;
			dib.iHiStep = (short)HIWORD(bi.biSizeImage);

			return okDevice.ConvertRect(ref dib, 0, src, start, 1);
		}

		/// <summary>
		/// Passes the mask mode straight to the device and always returns true.
		/// </summary>
		bool exDemoMask(int bMaskMode)
		{
			okDevice.EnableMask(bMaskMode);
			return true;
		}

		/// <summary>
		/// Draws a colour test image into lpLinear, which has height rows of stride bytes. Gray
		/// ramps fill the rows below min(256, height / 2). Colour strips fill the right half and
		/// colour columns the left half above that. bits must be 24 or 32. Returns false only for a
		/// zero pointer.
		/// </summary>
		bool exSetTestBands(IntPtr lpLinear, short bits, short height, long stride)
		{
			short bpp = (short)(bits / 8);  //16/8  pixel size
			// One block is 32 pixels. For example, at 32 bits that is 128 bytes.
			short iBlockWidth = (short)(32 * bits / 8);  //width of a block
			// stride / 2 rounded down to a multiple of bits marks where the right half begins. For
			// example, stride 3072 at 32 bits gives 1536, and stride 2304 at 24 bits gives 1152.
			short iSecondLine = (short)((stride / 2 / bits) * bits);  // A constant so that the test tool has a constant position.
			// Highest byte offset the right-half loops run to. For example, stride 3072 with
			// 4-byte pixels gives 3069.
			short BorderWidth = (short)(stride - bpp + 1);  //border line width
			
			short iYcnt;  //the count of the lines of the color block area

			byte[] buffer = new byte[(int)stride];  //a new line
			
			int i;  //temp variable
			int j;  //temp variable
			byte shade;  //color value of the pure color blocks
			byte rowcolor;  //color value of the lower color blocks

			short colorpos;  //the row of the pure color blocks
			short iColorBlockCnt;  //the column of the color blocks

			if (lpLinear == IntPtr.Zero)
			{
				return false;  //linear=0. Exception.
			}

			for (i = 0; i < stride; i++)
			{
				buffer[i] = 0;  //Fill the buffer with 0s as a new line.
			}

			// Every row is cleared first, so any area no later loop writes stays black.
			for (i = 0; i < height; i++)
			{
				Marshal.Copy(buffer, 0, (IntPtr)(lpLinear.ToInt64() + stride * i), (int)stride);  //Fill all lines with 0s.
			}

			/******************************
			 * Part 1 RGB Gray
			 * 
			 * *******************************/
			iYcnt = (short)Math.Min(256, height / 2);
			// Gray area: rows from min(256, height / 2) to the bottom. With height 576 that is
			// rows 256 to 575.
			for (i = iYcnt; i < height; i++)  //the lines below the color block area
			{
				// First third: each pixel's index is copied into all three channels, so pixel 10
				// becomes 0x0A0A0A.
				for (j = 0; j < stride / 3; j += bpp)  //The first third part of a line has 0-255 in turn.
				{
					int temp;
					temp = j / bpp;
					temp = temp | (temp << 8) | (temp << 16);
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), temp);
				}
				int temp2;
				temp2 = 0;
				// Second third: 96-byte bars, each 32 levels brighter than the last. The levels
				// run 0, 32, ..., 224, and then 255.
				for (j = (int)(stride / 3); j < 2 * stride / 3; j += 96)  //The second third part of a line has 0-255 in steps of 32, 96 bytes each.
				{
					// 256 does not fit in a byte, so the last bar is held at 255.
					if (temp2 == 256)
					{	// 09-12-06 fixed bugs caused system crash 5808!
						temp2 = 255;  //07-07-25
					}

					for (int k = 0; k < 96; k++)//32*3 = 96
					{
						Marshal.WriteByte((IntPtr)(lpLinear.ToInt64() + stride * i + j + k), (byte)(temp2));
					}
					temp2 += 32;
				}
				// Last third: the row number counted from the top of the gray area. The byte cast
				// makes it wrap every 256 rows.
				for (j = 0; j < stride / 3; j++)  //The third third part is the line number.
				{
					Marshal.WriteByte((IntPtr)(lpLinear.ToInt64() + stride * i + 2 * stride / 3 + j), (byte)(i - iYcnt));
				}
			}

			/*******************************
			 * Part 2 color blocks
			 * 
			 * ********************************/
			colorpos = 0;
			// Rows 0 to 31 of the right half are written black, so the colour strips start at row
			// 32.
			for (i = colorpos; i < colorpos + 32; i++)  //The border width is 32 lines.
			{
				for (j = iSecondLine; j <= BorderWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0);  //Fill the area with black border lines.
				}
			}
			// colorpos is now 32, the first row of strip 1.
			colorpos = (short)i;
			iColorBlockCnt = 0;
			// The left column block 0 is black down to min(256, height / 2). The colour columns
			// start one block width to its right.
			for (i = 0; i < Math.Min(256, height / 2 ); i++) //Fill the area of the first block with black as background
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0);
				}
			}

			// block 1
			for (i = colorpos; i < colorpos + 32; i++) //Fill the pure color blocks
			{
				// Each 32-row strip has three parts: 128 pixels stepping down by 2 from 255, then
				// 128 pixels stepping down by 1 over a fixed tint, then the rest stepping down
				// from 127. This strip ramps blue.
				shade = 255;
				for (j = iSecondLine; j < iSecondLine + 128 * bpp; j += bpp)
				{
					// A pixel is written as the int 0x00RRGGBB, so blue is the low byte and red is
					// bits 16 to 23.
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), shade);
					shade -= 2;  //The color is vary with the pixels
				}

				shade = 255;
				for (j = iSecondLine + 128 * bpp; j < iSecondLine + 256 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x003f3f00 | shade--);
				}

				shade = 127;
				for (j = iSecondLine + 256 * bpp; j < BorderWidth; j += bpp)
				{
					// The operands are evaluated left to right, so red and green both take the
					// current shade before shade-- decrements it.
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x000000df | (shade << 16) | (shade-- << 8));
				}
			}

			// The next strip starts 32 rows lower, and the next colour column starts one block
			// width further right.
			colorpos += 32;
			iColorBlockCnt += iBlockWidth;
			// Solid blue down to min(256, height / 4) rows.
			for (i = 0; i < Math.Min(256, height / 4 ); i++) //Fill the color block
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x000000ff);
				}
			}

			// Rows 64 to 127 are overwritten with a ramp. Row 64 gives scale 0.0625, so blue 4 and
			// red/green 1. Row 127 gives scale 4, so blue 252 and red/green 32.
			for (i = 64; i < Math.Min(128, height / 4 ); i++)
			{
				float iScale;
				short Red, Green, Blue;
				iScale = (i - 63) / 16.0f;
				Blue = (short)(63.0f * iScale + 0.5);
				Red = Green = (short)(8.0f * iScale + 0.5);

				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), (Red << 16) | (Green << 8) | Blue);
				}
			}

			rowcolor = 1;
			// From row 128, red and green rise by 2 per row over a fixed blue. The byte wraps
			// after 128 rows, so row 128 gives 1 and row 255 gives 255.
			for (i = 128; i < Math.Min(256, height / 2 ); i++) //Fill the color block, changing by line
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x0000007f | (rowcolor << 16) | (rowcolor << 8));
				}
				rowcolor += 2;
			}

			// block 2
			for (i = colorpos; i < colorpos + 32; i++) //Fill the pure color blocks
			{
				// Same layout as block 1, with green as the ramp channel.
				shade = 255;
				for (j = iSecondLine; j < iSecondLine + 128 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), shade * 256);
					shade -= 2;  //The color is vary with the pixels
				}
				shade = 255;
				for (j = iSecondLine + 128 * bpp; j < iSecondLine + 256 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x003f003f | (shade-- << 8));
				}
				shade = 127;
				for (j = iSecondLine + 256 * bpp; j < BorderWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x0000df00 | (shade << 16) | shade--);
				}
			}

			colorpos += 32;
			iColorBlockCnt += iBlockWidth;
			for (i = 0; i < Math.Min(256, height / 4 ); i++) //Fill the color block
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x0000ff00);
				}
			}

			for (i = 64; i < Math.Min(128, height / 4 ); i++)
			{
				float iScale;
				short Red, Green, Blue;
				iScale = (i - 63) / 16.0f;
				Green = (short)(63.0f * iScale + 0.5);
				Red = Blue = (short)(8.0f * iScale + 0.5);

				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), (Red << 16) | (Green << 8) | Blue);
				}
			}

			rowcolor = 1;
			for (i = 128; i < Math.Min(256, height / 2 ); i++) //Fill the color block, changing by line
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00007f00 | (rowcolor << 16) | rowcolor);
				}
				rowcolor += 2;
			}

			// block 3
			for (i = colorpos; i < colorpos + 32; i++) //Fill the pure color blocks
			{
				// Same layout as block 1, with red as the ramp channel.
				shade = 255;
				for (j = iSecondLine; j < iSecondLine + 128 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), shade << 16);
					shade -= 2;  //The color is vary with the pixels
				}
				shade = 255;
				for (j = iSecondLine + 128 * bpp; j < iSecondLine + 256 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00003f3f | (shade-- << 16));
				}
				shade = 127;
				for (j = iSecondLine + 256 * bpp; j < BorderWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00df0000 | (shade << 8) | shade--);
				}
			}

			colorpos += 32;
			iColorBlockCnt += iBlockWidth;
			for (i = 0; i < Math.Min(256, height / 4 ); i++) //Fill the color block
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00ff0000);
				}
			}

			for (i = 64; i < Math.Min(128, height / 4 ); i++)
			{
				float iScale;
				short Red, Green, Blue;
				iScale = (i - 63) / 16.0f;
				Red = (short)(63.0f * iScale + 0.5);
				Blue = Green = (short)(8.0f * iScale + 0.5);

				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), (Red << 16) | (Green << 8) | Blue);
				}
			}

			rowcolor = 1;
			for (i = 128; i < Math.Min(256, height / 2 ); i++) //Fill the color block, changing by line
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x007f0000 | (rowcolor << 8) | rowcolor);
				}
				rowcolor += 2;
			}

			// block 4
			for (i = colorpos; i < colorpos + 32; i++) //Fill the pure color blocks
			{
				// Same layout as block 1, with green and blue ramping together.
				shade = 255;
				for (j = iSecondLine; j < iSecondLine + 128 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), (shade << 8) | shade);
					shade -= 2;  //The color is vary with the pixels
				}
				shade = 255;
				for (j = iSecondLine + 128 * bpp; j < iSecondLine + 256 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x003f0000 | (shade << 8) | shade--);
				}
				shade = 127;
				for (j = iSecondLine + 256 * bpp; j < BorderWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x0000dfdf | (shade-- << 16));
				}
			}

			colorpos += 32;
			iColorBlockCnt += iBlockWidth;
			for (i = 0; i < Math.Min(256, height / 4 ); i++) //Fill the color block
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x0000ffff);
				}
			}

			for (i = 64; i < Math.Min(128, height / 4 ); i++)
			{
				float iScale;
				short Red, Green, Blue;
				iScale = (i - 63) / 16.0f;
				Blue = Green = (short)(63.0f * iScale + 0.5);
				Red = (short)(8.0f * iScale + .5);

				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), (Red << 16) | (Green << 8) | Blue);
				}
			}

			rowcolor = 1;
			for (i = 128; i < Math.Min(256, height / 2 ); i++) //Fill the color block, changing by line
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00007f7f | (rowcolor << 16));
				}
				rowcolor += 2;
			}

			// block 5
			for (i = colorpos; i < colorpos + 32; i++) //Fill the pure color blocks
			{
				// Same layout as block 1, with red and blue ramping together.
				shade = 255;
				for (j = iSecondLine; j < iSecondLine + 128 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), (shade << 16) | shade);
					shade -= 2;  //The color is vary with the pixels
				}
				shade = 255;
				for (j = iSecondLine + 128 * bpp; j < iSecondLine + 256 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00003f00 | (shade << 16) | shade--);
				}
				shade = 127;
				for (j = iSecondLine + 256 * bpp; j < BorderWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00df00df | (shade-- << 8));
				}
			}

			colorpos += 32;
			iColorBlockCnt += iBlockWidth;
			for (i = 0; i < Math.Min(256, height / 4 ); i++) //Fill the color block
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00ff00ff);
				}
			}

			for (i = 64; i < Math.Min(128, height / 4 ); i++)
			{
				float iScale;
				short Red, Green, Blue;
				iScale = (i - 63) / 16.0f;
				Red = Blue = (short)(63.0f * iScale + 0.5);
				Green = (short)(8.0f * iScale + 0.5);

				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), (Red << 16) | (Green << 8) | Blue);
				}
			}

			rowcolor = 1;
			for (i = 128; i < Math.Min(256, height / 2 ); i++) //Fill the color block, changing by line
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x007f007f | (rowcolor << 8));
				}
				rowcolor += 2;
			}

			// block 6
			for (i = colorpos; i < colorpos + 32; i++) //Fill the pure color blocks
			{
				// Same layout as block 1, with red and green ramping together.
				shade = 255;
				for (j = iSecondLine; j < iSecondLine + 128 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), (shade << 16) | (shade << 8));
					shade -= 2;  //The color is vary with the pixels
				}
				shade = 255;
				for (j = iSecondLine + 128 * bpp; j < iSecondLine + 256 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x0000003f | (shade << 16) | (shade-- << 8));
				}
				shade = 127;
				for (j = iSecondLine + 256 * bpp; j < BorderWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00dfdf00 | shade--);
				}
			}

			colorpos += 32;
			iColorBlockCnt += iBlockWidth;
			for (i = 0; i < Math.Min(256, height / 4 ); i++) //Fill the color block
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00ffff00);
				}
			}

			for (i = 64; i < Math.Min(128, height / 4 ); i++)
			{
				float iScale;
				short Red, Green, Blue;
				iScale = (i - 63) / 16.0f;
				Red = Green = (short)(63.0f * iScale + 0.5);
				Blue = (short)(8.0f * iScale + 0.5);

				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), (Red << 16) | (Green << 8) | Blue);
				}
			}

			rowcolor = 1;
			for (i = 128; i < Math.Min(256, height / 2 ); i++) //Fill the color block, changing by line
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x007f7f00 | rowcolor);
				}
				rowcolor += 2;
			}

			// block 7
			for (i = colorpos; i < colorpos + 32; i++) //Fill the pure color blocks
			{
				// Gray strip. All three channels ramp, and the third part is a fixed 0xDFDFDF.
				shade = 255;
				for (j = iSecondLine; j < iSecondLine + 128 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), (shade << 16) | (shade << 8) | shade);
					shade -= 2;  //The color is vary with the pixels
				}
				shade = 255;
				for (j = iSecondLine + 128 * bpp; j < iSecondLine + 256 * bpp; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), (shade << 16) | (shade << 8) | shade--);
				}
				for (j = iSecondLine + 256 * bpp; j < BorderWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00dfdfdf);
				}
			}

			colorpos += 32;
			iColorBlockCnt += iBlockWidth;
			// The white column runs the full min(256, height / 2) rows, unlike the colour columns,
			// which change at row 64 and row 128.
			for (i = 0; i < Math.Min(256, height / 2 ); i++) //Fill the color block
			{
				for (j = iColorBlockCnt; j < iColorBlockCnt + iBlockWidth; j += bpp)
				{
					Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00ffffff);
				}
			}

			// Color marker lines
			iColorBlockCnt += iBlockWidth;
			// The marker lines start one and a half blocks past the white column. Each later line
			// is half a block further right.
			iColorBlockCnt += (short)(iBlockWidth / 2);
			// Each vertical marker is one pixel wide and covers min(128, height / 4) rows.
			for (i = 0; i < Math.Min(128, height / 4 ); i++)  //draw a vertical line
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + iColorBlockCnt), 0x000000ff);
			}

			short GrayBlockPos;
			// 256 - 128 + 16 = 144. The horizontal markers fall on rows 144, 160, 176, 192, 208
			// and 224.
			GrayBlockPos = 256 - 128 + 16;
			// i stays fixed on the marker row. Only j moves, from 8 block widths up to the start
			// of the right half.
			for (i = GrayBlockPos, j = iBlockWidth * 8; j < iSecondLine - 1; j += bpp)
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x000000ff);
			}

			iColorBlockCnt += (short)(iBlockWidth / 2);
			for (i = 0; i < Math.Min(128, height / 4 ); i++)  //draw a vertical line
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + iColorBlockCnt), 0x0000FF00);
			}
			GrayBlockPos += 16;
			for (i = GrayBlockPos, j = iBlockWidth * 8; j < iSecondLine - 1; j += bpp)
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x0000FF00);
			}

			iColorBlockCnt += (short)(iBlockWidth / 2);
			for (i = 0; i < Math.Min(128, height / 4 ); i++)  //draw a vertical line
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + iColorBlockCnt), 0x00FF0000);
			}
			GrayBlockPos += 16;
			for (i = GrayBlockPos, j = iBlockWidth * 8; j < iSecondLine - 1; j += bpp)
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00FF0000);
			}

			iColorBlockCnt += (short)(iBlockWidth / 2);
			for (i = 0; i < Math.Min(128, height / 4 ); i++)  //draw a vertical line
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + iColorBlockCnt), 0x0000FFFF);
			}
			GrayBlockPos += 16;
			for (i = GrayBlockPos, j = iBlockWidth * 8; j < iSecondLine - 1; j += bpp)
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x0000FFFF);
			}

			iColorBlockCnt += (short)(iBlockWidth / 2);
			for (i = 0; i < Math.Min(128, height / 4 ); i++)  //draw a vertical line
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + iColorBlockCnt), 0x00FF00FF);
			}
			GrayBlockPos += 16;
			for (i = GrayBlockPos, j = iBlockWidth * 8; j < iSecondLine - 1; j += bpp)
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00FF00FF);
			}

			iColorBlockCnt += (short)(iBlockWidth / 2);
			for (i = 0; i < Math.Min(128, height / 4 ); i++)  //draw a vertical line
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + iColorBlockCnt), 0x00FFFF00);
			}
			GrayBlockPos += 16;
			for (i = GrayBlockPos, j = iBlockWidth * 8; j < iSecondLine - 1; j += bpp)
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00FFFF00);
			}

			iColorBlockCnt += (short)(iBlockWidth / 2);
			for (i = 0; i < Math.Min(128, height / 4 ); i++)  //draw a vertical line
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + iColorBlockCnt), 0x00FFFFFF);
			}
			GrayBlockPos += 16;
			for (i = GrayBlockPos, j = iBlockWidth * 8; j < iSecondLine - 1; j += bpp)
			{
				Marshal.WriteInt32((IntPtr)(lpLinear.ToInt64() + stride * i + j), 0x00FFFFFF);
			}

			// resize buffer 
			Array.Resize(ref buffer, (int)(stride / 2 - iColorBlockCnt));
			// buffer was resized to the longest copy. Each copy below runs from the current column
			// up to exactly stride / 2, so the repeats fill the left half without touching the
			// right-half strips.
			iColorBlockCnt += iBlockWidth;
			// To repeat the blocks in the rest of the first half
			while (stride / 2 > iColorBlockCnt)
			{
				for (i = 0; i < Math.Min(256, height / 2 ); i++)
				{
					// The source starts at column block 1, so the repeat skips the black block 0.
					Marshal.Copy((IntPtr)(lpLinear.ToInt64() + stride * i + iBlockWidth), buffer, 0, (int)(stride / 2 - iColorBlockCnt));
					Marshal.Copy(buffer, 0, (IntPtr)(lpLinear.ToInt64() + stride * i + iColorBlockCnt), (int)(stride / 2 - iColorBlockCnt));
				}
				// Each repeat advances 8 block widths, the span of the 7 colour columns plus the
				// markers.
				iColorBlockCnt += (short)(iBlockWidth * 8);
			}

			return true;
		}

		bool exConvertBitmap(BITMAPINFOHEADER bi, IntPtr lpdib)
		{
			return true;
		}

		/// <summary>
		/// Always returns 0, so lScrnOffset is 0 and main_Paint draws at the client origin.
		/// </summary>
		long exSetToWndRectEx(long lMode)
		{
			return 0;
		}

		// Display main title by size and bitdepth 4-28-2004
		void exDisplayDIBInfo()
		{
			// The title keeps the text before its first '-' and then appends "- WxHxBits". For
			// example, "Demo" becomes "Demo- 768x576x24".
			string szTitle = this.Text;
			// A '-' at index 0 is not cut, so such a title keeps growing on each call.
			int p = szTitle.IndexOf('-');
			if (p > 0)
				szTitle = szTitle.Remove(p);

			szTitle += "- " + bi.biWidth.ToString() + "x"
						+ bi.biHeight.ToString() + "x"
						+ bi.biBitCount.ToString();

			// With no header built (width 0), the title is left unchanged.
			if (bi.biWidth > 0)
				Text = szTitle;
		}
	}
}
