/*
 * Tests for the Option menu: mask mode, input LUTs, copies between buffer frames, frame store and
 * screen, and board selection. Copies are checked byte for byte against device frames or the shown
 * image. Choose builds the handler for the board list dialog: it records the listed items, selects
 * one index and presses OK.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYTARA;
using WINAPI;
using Xunit;

public class OptionTests : WindowTest
{
    [Fact]
    public void MaskItemTogglesTheBoardsMaskMode()
    {
        // The check mark and the device's mask mode must flip together on each click.
        var item = Ui.Get<ToolStripMenuItem>(f, "OptionEnableMask");

        Ui.Click(f, "OptionEnableMask");
        Assert.True(item.Checked);
        Assert.Equal(1, dev.EnableMask(-1));

        Ui.Click(f, "OptionEnableMask");
        Assert.False(item.Checked);
        Assert.Equal(0, dev.EnableMask(-1));
    }

    [Fact]
    public void InverseInputLutInvertsLaterCapturesAndNormalUndoesIt()
    {
        Ui.Click(f, "OptionInverseinLut");
        Ui.Click(f, "SingleCap");
        byte[] inverted = Ui.Frame(dev, TARGET.BUFFER, 0);
        Ui.Click(f, "OptionNormainLut");
        Ui.Click(f, "SingleCap");
        byte[] normal = Ui.Frame(dev, TARGET.BUFFER, 0);

        // Below the moving marker the source is the same in both frames.
        for (int i = 16 * 2304; i < normal.Length; i += 997)
            Assert.Equal(255 - normal[i], inverted[i]);
        Assert.NotEqual(normal[300 * 2304], inverted[300 * 2304]);
    }

    [Fact]
    public void BufferZeroAndScreenAreCopiedBothWays()
    {
        Ui.Click(f, "SingleCap");
        dev.CaptureTo(TARGET.BUFFER, 0, 1);
        // SingleCap shows frame 0, then a direct capture replaces frame 0 without redrawing, so
        // the two differ before the copy.
        Assert.NotEqual(Ui.Frame(dev, TARGET.BUFFER, 0), Ui.Dib(f));

        Ui.Click(f, "OptionBufferToScreen");
        Assert.Equal(Ui.Frame(dev, TARGET.BUFFER, 0), Ui.Dib(f));

        Ui.Click(f, "FileSetToBand");
        Ui.Click(f, "OptionScreenToBuffer");
        Assert.Equal(Ui.Dib(f), Ui.Frame(dev, TARGET.BUFFER, 0));
    }

    [Fact]
    public void BufferFramesZeroAndOneAreCopiedBothWays()
    {
        dev.CaptureTo(TARGET.BUFFER, 0, 2);
        dev.GetCaptureStatus(true);
        byte[] zero = Ui.Frame(dev, TARGET.BUFFER, 0), one = Ui.Frame(dev, TARGET.BUFFER, 1);
        Assert.NotEqual(zero, one);

        Ui.Click(f, "OptionBuffer0ToBuffer1");
        Assert.Equal(zero, Ui.Frame(dev, TARGET.BUFFER, 1));

        // A new capture into frame 1 gives the copy to frame 0 fresh content to carry.
        dev.CaptureTo(TARGET.BUFFER, 1, 1);
        one = Ui.Frame(dev, TARGET.BUFFER, 1);
        Ui.Click(f, "OptionBuffer1ToBuffer0");
        Assert.Equal(one, Ui.Frame(dev, TARGET.BUFFER, 0));
    }

    [Fact]
    public void FrameStoreIsCopiedFromAndToBufferAndToScreen()
    {
        dev.CaptureTo(TARGET.BUFFER, 0, 1);
        byte[] zero = Ui.Frame(dev, TARGET.BUFFER, 0);
        Ui.Click(f, "OptionBufferToFrame");
        Assert.Equal(zero, Ui.Frame(dev, TARGET.FRAME, 0));

        dev.CaptureTo(TARGET.BUFFER, 0, 1);
        Ui.Click(f, "OptionFrameToBuffer");
        Assert.Equal(zero, Ui.Frame(dev, TARGET.BUFFER, 0));

        // The screen is cleared first, so the copy from the frame store can be seen.
        Ui.Click(f, "FileSetToZero");
        Ui.Click(f, "OptionFrameToScreen");
        Assert.Equal(zero, Ui.Dib(f));
    }

    /// <summary>
    /// Index is the list position to pick. Every listed item is appended to listed, across calls.
    /// </summary>
    static System.Action<Form> Choose(int index, List<string> listed)
    {
        return m =>
        {
            ListBox list = Ui.All<ListBox>(m).Single();
            listed.AddRange(list.Items.Cast<string>());
            list.SelectedIndex = index;
            Ui.Ok(m);
        };
    }

    [Fact]
    public void SelectingAnotherBoardReopensWithItAndTheSameChangesNothing()
    {
        var listed = new List<string>();
        var model = Ui.Get<ToolStripMenuItem>(f, "OKModel");

        // Picking board 1 must show only the list dialog and reopen with that board. The model
        // item, type code and 640-pixel width all follow it.
        Assert.Single(Ui.Click(f, "OptionSelectCard", Choose(1, listed)));

        Assert.Equal(new[] { "No. 0  OK_MC10A", "No. 1  OK_M60" }, listed);
        Assert.Equal("OK_M60", model.Text);
        Assert.Equal(1, dev.GetTypeCode(-4));
        Assert.Equal(640, Ui.Get<BITMAPINFOHEADER>(f, "bi").biWidth);

        // Reopening would clear the mask mode.
        dev.EnableMask(1);
        // The stored number is 1 here, so choosing index 1 again matches and leaves the device as
        // it is.
        Ui.Click(f, "OptionSelectCard", Choose(1, listed));
        Assert.Equal(1, dev.EnableMask(-1));

        // Board 0 is the default the program started with.
        Ui.Click(f, "OptionSelectCard", Choose(0, listed));
        // Index 0 differs from the stored 1, so the board is reopened, which restores the model
        // and clears the mask.
        Assert.Equal("OK_MC10A", model.Text);
        Assert.Equal(0, dev.EnableMask(-1));

        // Board 1 is the first of its type: its rank code is 0, its ident code 1.
        var devs = new OKDEVTYPE[2];
        okApi.GetImageDevice(devs, System.IntPtr.Zero);
        Assert.Equal(new[] { 0, 1, 0 }, new[] { devs[1].iBoardRankCode, devs[1].iBoardIdentCode, devs[0].iBoardRankCode });
        devs = new OKDEVTYPE[2];
        // The null pointer overload must give the same rank code as the IntPtr.Zero call above.
        unsafe { okApi.GetImageDevice(devs, (long*)null); }
        Assert.Equal(0, devs[1].iBoardRankCode);
    }
}
