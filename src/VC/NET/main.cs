/*
 * Holds the form's shared state: the capture device, the unmanaged display image lpdib with its
 * header bi, and the frame counters. Load stores Begin, Process and End as capture delegates,
 * reads the ini settings and opens the board. Closing the form closes the board, frees lpdib and
 * lpMemory and writes the settings back. Paint draws lpdib at the offset held in lScrnOffset:
 * 24-bit data is copied into a Bitmap of its own, and other depths are wrapped in place. The word
 * helpers split the packed 32-bit values that the device calls return.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SYTARA;
using WINAPI;

namespace VC.NET
{
public partial class main : System.Windows.Forms.Form
{
	public main()
	{
		InitializeComponent();
	}
	public SYTARA.okApi okDevice = new SYTARA.okApi();
	
	/// <summary>
	/// -1 until the selection dialog returns a board; exOpenCard passes it to OpenBoard.
	/// </summary>
	long iCurrUsedNo = -1;		// select board
	/// <summary>
	/// Capacity of lpdib in bytes, 4 MiB to start; exAllocateDIBMemory raises it and reallocates,
	/// and never lowers it.
	/// </summary>
	uint dwDIBCurrSize = 4*1024*1024;
	IntPtr lpdib = IntPtr.Zero;
	IntPtr lpMemory = IntPtr.Zero;
	BLOCKINFO blk = new BLOCKINFO();
	/// <summary>
	/// Last frames-per-second figure from exCalcCaptureRatio; it stays 25 until the first
	/// measurement.
	/// </summary>
	float ratio = 25;

	SYTARA.BeginCapture BegCapture;
	SYTARA.ProcCapture ProCapture;
	SYTARA.EndCapture EndCapture;
	int bActive;
	long intrMISCCONTROL;
	int bScrnCenter;
	long lScrnOffset;
	int sampwidth;
	int sampheight;
	int bMatchClient;
	int bMakeMirror;
	int iClientWidth;
	int iClientHeight;
	short bMaskMode;
	uint dwMaxMemSize;
	ulong dwBufSize;
	BITMAPINFOHEADER bi;
	int bDispToScreen;
	long numframe;
	long bufform;
	long num;
	static uint times;

	private void main_Load(System.Object sender, System.EventArgs e)
	{
		// The delegates are kept in fields and registered later through SetSeqCallback in
		// CaptureCapToInDirect.
		BegCapture = Begin;
		ProCapture = Process;
		EndCapture = End;

		// Must come before exOpenCard, which uses bScrnCenter through InitSetMenu.
		exGetInitSet();		// get initial setting (centerize, client size)

		WINAPI.IniFile.WritePrivateProfileString("Route", "Created Win", "", "OkDemo.ini");
		exOpenCard();			// open 
		okDevice.SetConvertParam(ConvertParam.CONVERT_MIRROR, bMakeMirror);
	}
    
	private void main_FormClosed(object sender, FormClosedEventArgs e)
	{
		exCloseThisBoard();		// 6-3-2004 add
		// Each pointer is zeroed after freeing, so a later Paint finds no image instead of freed
		// memory.
		Marshal.FreeHGlobal(lpdib);
		lpdib = IntPtr.Zero;

		Marshal.FreeHGlobal(lpMemory);
		lpMemory = IntPtr.Zero;

		exSaveInitSet(bScrnCenter);
	}

	private void main_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
	{
		// lScrnOffset packs x in the low word and y in the high word.
		int x = LOWORD(lScrnOffset);
		int y = HIWORD(lScrnOffset);
		if (lpdib!=IntPtr.Zero) 
		{
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

			Bitmap BufferBitmap =null;
			if(bi.biBitCount == 24)
			{
				// libgdiplus misreads a 24-bit Bitmap over user memory, so lpdib is copied into a
				// Bitmap of its own, whose rows have the same padded size.
				BufferBitmap = new Bitmap(bi.biWidth, bi.biHeight,
					System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				System.Drawing.Imaging.BitmapData bd = BufferBitmap.LockBits(
					new Rectangle(0, 0, bi.biWidth, bi.biHeight),
					System.Drawing.Imaging.ImageLockMode.WriteOnly, BufferBitmap.PixelFormat);
				byte[] bits = new byte[bi.biSizeImage];
				Marshal.Copy(lpdib, bits, 0, bits.Length);
				Marshal.Copy(bits, 0, bd.Scan0, bits.Length);
				BufferBitmap.UnlockBits(bd);
			}
			else
			{
				// The stride is biSizeImage / biHeight, e.g. 2560 bytes for 640 pixels at 32 bits;
				// every bit count other than 24 is drawn as 32-bit.
				BufferBitmap = new Bitmap(
					bi.biWidth,bi.biHeight, 
					(int)(bi.biSizeImage/bi.biHeight),
					System.Drawing.Imaging.PixelFormat.Format32bppRgb,
					lpdib); 	
			}

			// The 32-bit Bitmap constructor wraps lpdib without copying it, so lpdib must stay
			// allocated and unchanged in size while it is drawn.
			e.Graphics.DrawImage(BufferBitmap, x, y);
			BufferBitmap.Dispose();
		} 
	}

	/// <summary>
	/// Word helpers: 0x00200008 gives HIWORD 32 and LOWORD 8; with long input, bits above 31 are
	/// dropped by the cast.
	/// </summary>
	public static ushort LOWORD(uint value)  
	{   
		return (ushort)(value & 0xFFFFU);   
	} 
	public static ushort LOWORD(long value)  
	{   
		return (ushort)(value & 0xFFFFU);   
	} 
	public static ushort HIWORD(uint value)  
	{   
		return (ushort)(value >> 16);   
	} 
	public static ushort HIWORD(long value)  
	{   
		return (ushort)(value >> 16);   
	} 
	public static byte LOWBYTE(ushort value)  
	{   
		return (byte)(value & 0xFF);   
	}   
	public static byte HIGHBYTE(ushort value)  
	{   
		return (byte)(value >> 8);   
	}  

	private void MainMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
	{

	}
}//class
}//namespace
