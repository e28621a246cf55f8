/*
 * Tests for start-up, exit, and the File menu: loading and saving .bmp, .seq and .raw files,
 * clearing, test bands, and configuration files. The assembly attribute makes xUnit run the test
 * classes one after another instead of in parallel. Most checks compare device frames with the
 * shown image or with files written through the device.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYTARA;
using VC.NET;
using WINAPI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FileTests : WindowTest
{
    [Fact]
    public void StartOpensBoardZeroAndSetsMenusFromIt()
    {
        // At start no box may have appeared, and the menus must follow board 0: playback and LUT
        // items on, sequence capture to buffer off, and an image width of 768.
        Assert.Empty(startBoxes);
        Assert.True(dev.isOpen());
        Assert.Equal(0, dev.GetTypeCode(-4));
        Assert.Equal("OK_MC10A", Ui.Get<ToolStripMenuItem>(f, "OKModel").Text);
        Assert.True(Ui.Get<ToolStripMenuItem>(f, "Playback").Enabled);
        Assert.True(Ui.Get<ToolStripMenuItem>(f, "OptionInverseinLut").Enabled);
        Assert.True(Ui.Get<ToolStripMenuItem>(f, "OptionBufferToFrame").Enabled);
        Assert.False(Ui.Get<ToolStripMenuItem>(f, "CaptureSeqCapToBuf").Enabled);
        Assert.Equal(768, Ui.Get<BITMAPINFOHEADER>(f, "bi").biWidth);
    }

    [Fact]
    public void ExitWritesInitValuesThatTheNextStartReadsBack()
    {
        // Exit must write these values to OkDemo.ini, and a restart must read them back.
        // bScrnCenter is never set here yet must come back as 1.
        Ui.Set(f, "bMatchClient", 1);
        Ui.Set(f, "iClientWidth", 640);
        Ui.Click(f, "FileExitOkdemo");
        Assert.True(f.IsDisposed);
        Assert.Contains("ClientWidth=640", File.ReadAllLines(PathOf("OkDemo.ini")));

        Start();
        Assert.Equal(1, Ui.Get<int>(f, "bMatchClient"));
        Assert.Equal(640, Ui.Get<int>(f, "iClientWidth"));
        Assert.Equal(1, Ui.Get<int>(f, "bScrnCenter"));

        // A second close replaces the values instead of adding lines.
        Ui.Set(f, "iClientWidth", 320);
        Ui.Click(f, "FileExitOkdemo");
        string[] lines = File.ReadAllLines(PathOf("OkDemo.ini"));
        Assert.Single(lines, "[Init]");
        Assert.Single(lines, l => l.StartsWith("ClientWidth="));
        Start();
        // The restart must see 320. IniFile replaced the key's line instead of appending a second
        // one that might be read in place of it.
        Assert.Equal(320, Ui.Get<int>(f, "iClientWidth"));
    }

    [Fact]
    public void LoadBmpFillsTheBufferAndShowsIt()
    {
        var bmp = new Bitmap(320, 240, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        bmp.SetPixel(5, 7, Color.FromArgb(10, 20, 30));
        // A 320x240 24-bit bitmap with one known pixel at column 5, row 7.
        bmp.Save(PathOf("a.bmp"), ImageFormat.Bmp);

        List<Form> boxes = Ui.Click(f, "FileLoadFile", Ui.File(PathOf("a.bmp")), Ui.Pages(1));

        // Loading a .bmp still shows the page count box after the file dialog, so two boxes must
        // be shown.
        Assert.Equal(2, boxes.Count);
        Assert.EndsWith("- 320x240x24", f.Text);
        byte[] frame = Ui.Frame(dev, TARGET.BUFFER, 0);
        // Offset is row 7 times 960 bytes (320 pixels x 3) plus column 5 times 3: 6720 + 15 =
        // 6735. The bytes are in blue, green, red order, so 30, 20, 10, and row 7 is counted from
        // the top.
        int at = 7 * 960 + 5 * 3;
        Assert.Equal(new byte[] { 30, 20, 10 }, frame.Skip(at).Take(3));
        Assert.Equal(frame, Ui.Dib(f));
    }

    [Fact]
    public void LoadSeqOffersTheFilesPageCount()
    {
        // A three-frame .seq is saved and copied, then the buffer is overwritten, so the load must
        // restore frames 0 and 1 from the file.
        dev.CaptureTo(TARGET.BUFFER, 0, 3);
        dev.GetCaptureStatus(true);
        Assert.Equal(3, dev.SaveImageFile(PathOf("a.seq"), 0, TARGET.BUFFER, 0, 3));
        File.Copy(PathOf("a.seq"), PathOf("B.SEQ"));
        byte[] first = Ui.Frame(dev, TARGET.BUFFER, 0), second = Ui.Frame(dev, TARGET.BUFFER, 1);
        dev.CaptureTo(TARGET.BUFFER, 0, 2);
        dev.GetCaptureStatus(true);
        var shown = new List<string>();

        Ui.Click(f, "FileLoadFile", Ui.File(PathOf("a.seq")), Ui.Pages(2, shown));

        // The page box must be prefilled with 3, the file's page count, although only 2 pages are
        // then requested.
        Assert.Equal(new[] { "3" }, shown);
        Assert.Equal(first, Ui.Frame(dev, TARGET.BUFFER, 0));
        Assert.Equal(second, Ui.Frame(dev, TARGET.BUFFER, 1));
        // After the load, the shown image is frame 0 and the title gives the 768x576x24 layout.
        Assert.Equal(first, Ui.Dib(f));
        Assert.EndsWith("- 768x576x24", f.Text);

        // An upper-case extension, as the dialog's filters list it, is a sequence too.
        Ui.Click(f, "FileLoadFile", Ui.File(PathOf("B.SEQ")), Ui.Pages(1, shown));
        Assert.Equal(new[] { "3", "3" }, shown);
    }

    [Fact]
    public void LoadRawTakesTheBufferLayout()
    {
        dev.CaptureTo(TARGET.BUFFER, 0, 2);
        dev.GetCaptureStatus(true);
        Assert.Equal(2, dev.SaveImageFile(PathOf("a.raw"), 0, TARGET.BUFFER, 0, 2));
        byte[] second = Ui.Frame(dev, TARGET.BUFFER, 1);
        dev.CaptureTo(TARGET.BUFFER, 0, 2);
        dev.GetCaptureStatus(true);
        var shown = new List<string>();

        Ui.Click(f, "FileLoadFile", Ui.File(PathOf("a.raw")), Ui.Pages(2, shown));

        // A .raw file is only frame bytes with no header, as the size check on b.raw shows. The
        // box therefore offers 1, and the frames are split using the current buffer layout.
        Assert.Equal(new[] { "1" }, shown);
        Assert.Equal(second, Ui.Frame(dev, TARGET.BUFFER, 1));
    }

    [Fact]
    public void LoadRejectsANameWithoutDotAndAFileItCannotRead()
    {
        // None of the three failed loads may change buffer frame 0 or the shown image.
        byte[] before = Ui.Frame(dev, TARGET.BUFFER, 0), shown = Ui.Dib(f);
        File.WriteAllText(PathOf("noext"), "x");
        File.WriteAllText(PathOf("bad.bmp"), "not a bitmap");

        // A name without a dot and an unreadable .bmp both stop after the file dialog. The bad
        // .seq gets past the page box and ends in a failure box.
        Assert.Single(Ui.Click(f, "FileLoadFile", Ui.File(PathOf("noext"))));
        Assert.Single(Ui.Click(f, "FileLoadFile", Ui.File(PathOf("bad.bmp"))));
        File.WriteAllText(PathOf("bad.seq"), "not a sequence");
        List<Form> boxes = Ui.Click(f, "FileLoadFile", Ui.File(PathOf("bad.seq")), Ui.Pages(1), Ui.Ok);
        Assert.Contains("Load file failed", Ui.BoxText(boxes.Last()));

        Assert.Equal(before, Ui.Frame(dev, TARGET.BUFFER, 0));
        Assert.Equal(shown, Ui.Dib(f));
    }

    [Fact]
    public void SaveScreenWritesTheWindowsPicture()
    {
        Ui.Click(f, "FileSetToBand");

        // Saving the screen must show only the file dialog. The file must read back as one page,
        // 768 wide, equal to the shown image.
        Assert.Single(Ui.Click(f, "FileSaveScreen", Ui.File(PathOf("s.bmp"))));

        var blk = new BLOCKINFO();
        Assert.Equal(1, dev.LoadImageFile(PathOf("s.bmp"), 0, ref blk, 0, 1));
        Assert.Equal(768, blk.iWidth);
        Assert.Equal(1, dev.LoadImageFile(PathOf("s.bmp"), 0, TARGET.BUFFER, 0, 1));
        Assert.Equal(Ui.Dib(f), Ui.Frame(dev, TARGET.BUFFER, 0));
    }

    [Fact]
    public void SaveScreenInAFormatTheBoardCannotWriteWarns()
    {
        // A .jpg name brings up a warning as the second box, and no file may be created.
        List<Form> boxes = Ui.Click(f, "FileSaveScreen", Ui.File(PathOf("s.jpg")), Ui.Ok);

        Assert.Equal(2, boxes.Count);
        Assert.Contains("Can't save file", Ui.BoxText(boxes[1]));
        Assert.False(File.Exists(PathOf("s.jpg")));
    }

    [Fact]
    public void SaveBufferAsSeqWritesTheChosenFrames()
    {
        Ui.Click(f, "FileSaveBuffer", Ui.File(PathOf("b.seq")), Ui.Pages(4));

        var blk = new BLOCKINFO();
        Assert.Equal(4, dev.LoadImageFile(PathOf("b.seq"), 0, ref blk, 0, 0));
        // The file must report 4 pages, and the title must give the time spent.
        Assert.Matches("^ Spent times: \\d+ ms $", f.Text);
    }

    [Fact]
    public void SaveBufferAsBmpWritesOnePageAndAsRawTheChosenFrames()
    {
        Ui.Click(f, "FileSaveBuffer", Ui.File(PathOf("b.bmp")), Ui.Pages(3));
        Ui.Click(f, "FileSaveBuffer", Ui.File(PathOf("b.raw")), Ui.Pages(3));

        // A .bmp is a 54-byte header plus 576 rows of 2304 bytes (768 x 3), one page whatever
        // count is asked. The .raw is 3 x 1,327,104 = 3,981,312 bytes with no header.
        Assert.Equal(54 + 2304 * 576, new FileInfo(PathOf("b.bmp")).Length);
        Assert.Equal(3 * 2304 * 576, new FileInfo(PathOf("b.raw")).Length);
    }

    [Fact]
    public void ClearZeroesTheWindowAndBufferFrameZero()
    {
        // Capturing first makes frame 0 non-zero, so the all-zero checks that follow show the
        // clear had an effect.
        Ui.Click(f, "SingleCap");

        Ui.Click(f, "FileSetToZero");

        Assert.All(Ui.Dib(f), b => Assert.Equal(0, b));
        Assert.All(Ui.Frame(dev, TARGET.BUFFER, 0), b => Assert.Equal(0, b));
    }

    [Fact]
    public void TestBandsDrawTheColourPattern()
    {
        Ui.Click(f, "FileSetToBand");

        byte[] dib = Ui.Dib(f);
        // Offset 300*2304 + 30 is row 300, column 10: grey 10. Offset 32*2304 + 1152 is row 32,
        // column 384: bytes 255, 0, 0 in blue, green, red order. The screenshot checks that grey
        // is also drawn on the window itself.
        Assert.Equal(new byte[] { 10, 10, 10 }, dib.Skip(300 * 2304 + 30).Take(3));
        Assert.Equal(new byte[] { 255, 0, 0 }, dib.Skip(32 * 2304 + 1152).Take(3));
        var shot = new Bitmap(f.Width, f.Height);
        f.DrawToBitmap(shot, new Rectangle(0, 0, f.Width, f.Height));
        Assert.Equal(Color.FromArgb(10, 10, 10).ToArgb(), shot.GetPixel(10, 300).ToArgb());
    }

    [Fact]
    public void ConfigIsSavedAndLoadedBack()
    {
        Ui.Click(f, "FileSaveConfigFile", Ui.File(PathOf("c.okf")));
        // The config is saved with the default settings, then the buffer rectangle and trigger
        // mode are changed, so loading must undo both.
        var rect = new RECT { Right = 320, Bottom = 240 };
        dev.SetTargetRect(TARGET.BUFFER, ref rect);
        dev.SetCaptureParam(CaptureParam.CAPTURE_TRIGCAPTURE, 1);

        Assert.Single(Ui.Click(f, "FileLoadConfigFile", Ui.File(PathOf("c.okf"))));

        // The block size packs width | height << 16: 768 + 576 * 65536 = 37,749,504. These calls
        // pass -1 and compare the value returned.
        Assert.Equal(768 | 576 << 16, dev.SetCaptureParam(CaptureParam.CAPTURE_BUFBLOCKSIZE, -1));
        Assert.Equal(0, dev.SetCaptureParam(CaptureParam.CAPTURE_TRIGCAPTURE, -1));
        Assert.Equal(768, Ui.Get<BITMAPINFOHEADER>(f, "bi").biWidth);
    }

    [Fact]
    public void LoadingAFileThatIsNoConfigShowsTheErrorCode()
    {
        File.WriteAllText(PathOf("c.okf"), "nothing");

        List<Form> boxes = Ui.Click(f, "FileLoadConfigFile", Ui.File(PathOf("c.okf")), Ui.Ok);

        Assert.Equal(2, boxes.Count);
        // The second box must show the numeric value of ERR_FORMNOTSUPPORT after the prefix.
        Assert.Equal("load error code = " + (int)ErrorCode.ERR_FORMNOTSUPPORT, Ui.BoxText(boxes[1]));
    }
}
