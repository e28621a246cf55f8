/*
 * Tests for the two Help dialogs. Texts joins the text of every label in the shown dialog with
 * "|". Each test captures that string inside the handler before pressing OK, then looks for the
 * expected pieces in it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SYTARA;
using Xunit;

public class HelpTests : WindowTest
{
    static string Texts(Form m)
    {
        return string.Join("|", Ui.All<Label>(m).Select(l => l.Text));
    }

    [Fact]
    public void SignalInfoShowsTheBoardsVideoSignal()
    {
        string texts = null;

        Ui.Click(f, "HelpSignalInfo", m => { texts = Texts(m); Ui.Ok(m); });

        Assert.Contains("视频信号: 有", texts);
        Assert.Contains("扫描行数: 576", texts);
        Assert.Contains("行频: 14400 Hz", texts);
        Assert.Contains("帧频: 25 Hz", texts);
    }

    [Fact]
    public void SystemInfoShowsBoardBufferAndProgram()
    {
        string texts = null;
        IntPtr lin = IntPtr.Zero;
        ulong size = 0;
        // GetAvailBuffer returns the physical address and fills in the linear one. The About text
        // must show both as eight-digit hex, together with the size in MB.
        IntPtr phys = okApi.GetAvailBuffer(ref lin, ref size);

        Ui.Click(f, "HelpAbout", m => { texts = Texts(m); Ui.Ok(m); });

        Assert.Contains("(No. 0) OK_MC10A", texts);
        Assert.Contains("PHYS " + phys.ToInt64().ToString("X8") + "(" + lin.ToInt64().ToString("X8") + "): 16 MB", texts);
        // The current buffer is reported as 12+0 frames in the 768x576x24 layout.
        Assert.Contains("当前缓存帧数: 12+0 (768x576x24)", texts);
        Assert.Contains("程序申请内存大小:  16 MB", texts);
        Assert.Contains("okapi64 stand-in", texts);
    }
}
