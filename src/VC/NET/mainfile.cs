using System;
using System.Windows.Forms;
using SYTARA;

namespace VC.NET
{
	partial class main : Form
	{
		/// <summary>
		/// Three paths. Sequence, AVI and M2V files go into the buffer with a page-count dialog.
		/// Other files also go into the buffer when one exists. Otherwise, with the board open, a
		/// single image is loaded straight into lpdib. Returns false on cancel, a name without '.',
		/// or a failed load.
		/// </summary>
		bool exLoadImageFile()
		{
			string szFileName = "";
			long pages, ret=1;
			BLOCKINFO blk = new BLOCKINFO();

			// Cancel in the file dialog leaves bi and lpdib unchanged.
			if (!exGetLoadName(ref szFileName)) {
				return false;
			}
			// 2005-06-13 debug for load file to abort
			if(szFileName.IndexOf('.') == -1)
			{
				// A name without '.' cannot be matched to any format, so it is rejected before any
				// load.
				return false;
			}

			// Matching is a case-insensitive substring search anywhere in the path, so "x.seq.bmp"
			// and "X.SEQ" both take this branch.
			if(szFileName.IndexOf(".seq", StringComparison.OrdinalIgnoreCase) !=-1 || szFileName.IndexOf(".avi", StringComparison.OrdinalIgnoreCase) !=-1 
				|| szFileName.IndexOf(".m2v", StringComparison.OrdinalIgnoreCase) != -1)
			{

				// A first load with 0 pages into an empty block returns the number of pages in the
				// file.
				pages = okDevice.LoadImageFile(szFileName,0,ref blk,0,0);
	
				SetSeqFileNumBox tempSetSeqFileNumBox = new SetSeqFileNumBox();

				// The dialog opens showing the file's page count, and the user picks how many to
				// load.
				tempSetSeqFileNumBox.SetFileNum(pages);			// pass the count of pages

				ret = pages;
				if (tempSetSeqFileNumBox.ShowDialog() == DialogResult.OK)
				{
					pages = tempSetSeqFileNumBox.GetFileNum();	//Get the pages to be read.
					
					// The chosen number of pages is loaded into the buffer from frame 0.
					ret= okDevice.LoadImageFile(szFileName,0,TARGET.BUFFER,0,pages);
					if(ret > 0)
					{
						// lpdib must be large enough before frame 0 is converted into it.
						if (exAllocateDIBMemory() == 0) return false;
						exGetBitmapHeader(TARGET.BUFFER, ref bi);
						exSetDataToDIB(TARGET.BUFFER, 0, bi, lpdib);
					} // end of load.

				}	// else if cancel do nothing
				tempSetSeqFileNumBox.Dispose();
			}
			else if(okDevice.GetBufferSize(IntPtr.Zero,ref dwBufSize) !=0)
			{	
				// check the file that whether is a raw file.
				long pw=1;
				// fcfg is filled only by the raw-file probe and stays zero for other files.
				RAWFILEPARAM fcfg = new RAWFILEPARAM();
				blk.lpBits = IntPtr.Zero;
				if(szFileName.IndexOf(".raw", StringComparison.OrdinalIgnoreCase) !=-1) 				// it's a raw file. To load
				{
					if(okDevice.LoadImageFile(szFileName, ref fcfg, ref blk, 0, 1) <0)
					{return false;}					// load RAW file error! exceed.
				}
				else
				{
					if(okDevice.LoadImageFile(szFileName, 0, ref blk, 0, 1) <0)
					{return false;}					// load file error! exceed.
				}

			    // A non-zero pixel width from the raw probe marks fcfg as raw for the second load.
			    if(fcfg.wPixBits !=0)
					fcfg.wRawFlag = (ushort)ConstParam.RAWFILE;	// force to set fcfg-->wRawFlags to

				SetSeqFileNumBox tempSetSeqFileNumBox = new SetSeqFileNumBox();
				tempSetSeqFileNumBox.SetFileNum(pw);			// pass the count of pages

				if(tempSetSeqFileNumBox.ShowDialog() == DialogResult.OK)
				{
					pw = tempSetSeqFileNumBox.GetFileNum();	//Get the pages to be read.
					
					if(szFileName.IndexOf(".raw", StringComparison.OrdinalIgnoreCase) !=-1) 				// it's a raw file. To load
					{
						ret = okDevice.LoadImageFile(szFileName, ref fcfg, TARGET.BUFFER, 0, pw);
					}
					else
					{
						ret= okDevice.LoadImageFile(szFileName, 0, TARGET.BUFFER, 0, pw);
					}
					if(ret > 0)
					{
						if (exAllocateDIBMemory() == 0) return false;
						exGetBitmapHeader(TARGET.BUFFER, ref bi);
						exSetDataToDIB(TARGET.BUFFER, 0, bi, lpdib);
					}
				}	// else don nothing!
				tempSetSeqFileNumBox.Dispose();
			}
			else if(okDevice.isOpen())
			{
				// Two-step load. The first call with no pixel pointer only fills the block size.
				// The header and lpdib are then sized, and the second call writes the pixels into
				// lpdib.
				blk.lpBits = IntPtr.Zero;
				if(okDevice.LoadImageFile(szFileName, 0, ref blk, 0, 1) <= 0)
				{return false;}					// load file error! exceed.
				exGetBitmapHeader(blk, ref bi);
				if (exAllocateDIBMemory() == 0) return false;
				blk.lpBits = lpdib;   //knock
				blk.lpExtra = IntPtr.Zero;
				ret= okDevice.LoadImageFile(szFileName, 0, ref blk, 0, 1); // knock
				if(ret > 0)
				{
					exConvertBitmap(bi, lpdib);
				}
			}
			// ret starts at 1, so a cancelled dialog shows no warning. A load returning 0 or less
			// does, and the method returns false.
			if(ret <= 0)
			{
				MessageBox.Show(" Load file failed ?!  Try to check the file or memory size. ", "Warning !", MessageBoxButtons.OK);
				return false;
			}
			return true;
		}
			
		//// Works, to get load file name, used by, ExLoadImageFile,
		bool exGetLoadName(ref string szFileName)
		{
			// Entries are label|pattern pairs, and one label can list several patterns separated
			// by ';'.
			openFileDialog1.Filter = "BMP file  (*.BMP)|*.BMP|"
									+ "Jpeg format file (*.JPG,JPEG)|*.JPG;*.JPEG|"
									+ "Sequence file  (*.SEQ)|*.SEQ|"
									+ "Audio-video interleaved (*.AVI)|*.AVI|"
									+ "Mpeg2 Video stream (*.M2V)|*.M2V|"
									+ "Jpeg2000 format file (*.JP2)|*.JP2|"
									+ "TIFF file  (*.TIF)|*.TIF|"
									+ "GIF file  (*.GIF)|*.GIF|"
									+ "Raw format files (*.RAW)|*.RAW|"
									+ "All Above format files |*.BMP;*.JPG;*.JPEG;*.SEQ;*.AVI;*.M2V;*.JP2;*.TIF;*.GIF;*.RAW";
			// FilterIndex is 1-based: entry 10 lists all above formats.
			openFileDialog1.FilterIndex = 10;
			
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
				szFileName = openFileDialog1.FileName;
			else
				return false;

			return true;
		}
	}
}
