/*
 * Tests for the capture and playback menu items. Each test starts a mode by clicking an item, then
 * reads buffer, frame store or monitor frames from the device to check the result. Running modes
 * are ended through the Freeze item, after which the device's capture status must read 0.
 * AssertChanging is the shared check that a target keeps receiving new frames.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using SYTARA;
using Xunit;

public class CaptureTests : WindowTest
{
    [Fact]
    public void LiveDisplayThroughTheBufferRunsTheCallbacksUntilStopped()
    {
        Ui.Click(f, "CaptureCapToInDirect");
        Ui.Wait(500);

        // The title must show a ratio and a six-digit frame count that starts with four zeros, so
        // fewer than 100 frames have passed during the half-second wait.
        Assert.Matches("^ Ratio = [0-9.]+; Total frames =0000[0-9][0-9]; ", f.Text);
        // Only the lengths are compared, because the live image keeps changing. The shown image
        // must have the size of one buffer frame.
        Assert.Equal(Ui.Frame(dev, TARGET.BUFFER, 0).Length, Ui.Dib(f).Length);

        Task end = Ui.AnswerBox("End");
        // Freeze has to end live display before the click returns. The task created just before it
        // must already be complete, and the device must report no capture.
        Ui.Click(f, "Freeze");
        Assert.True(end.IsCompleted);
        Assert.Equal(0, dev.GetCaptureStatus(false));
    }

    [Fact]
    public void LiveDisplayNeedsTwoBufferFrames()
    {
        // A 2400x1200 buffer rectangle makes the two-frame check fail. The first box must carry
        // that message, and no capture may be running afterwards.
        var rect = new RECT { Right = 2400, Bottom = 1200 };
        dev.SetTargetRect(TARGET.BUFFER, ref rect);

        List<Form> boxes = Ui.Click(f, "CaptureCapToInDirect", Ui.Ok);

        Assert.Contains("at least two frame", Ui.BoxText(boxes[0]));
        Assert.Equal(0, dev.GetCaptureStatus(false));
    }

    /// <summary>
    /// Reads frame n of target t twice, 120 ms apart, and requires the bytes to differ. This holds
    /// only while something keeps writing that frame.
    /// </summary>
    void AssertChanging(TARGET t, long n)
    {
        byte[] first = Ui.Frame(dev, t, n);
        Ui.Wait(120);
        Assert.NotEqual(first, Ui.Frame(dev, t, n));
    }

    [Fact]
    public void ContinuousCaptureFillsBufferFrameZeroOrOne()
    {
        Ui.Click(f, "CaptureContToBuffer0");
        AssertChanging(TARGET.BUFFER, 0);
        Ui.Click(f, "Freeze");

        // Frame 0 is kept after the first run is frozen. A continuous capture into frame 1 must
        // leave it unchanged, byte for byte.
        byte[] zero = Ui.Frame(dev, TARGET.BUFFER, 0);
        Ui.Click(f, "CaptureContToBuffer1");
        AssertChanging(TARGET.BUFFER, 1);
        Ui.Click(f, "Freeze");
        Assert.Equal(zero, Ui.Frame(dev, TARGET.BUFFER, 0));
    }

    [Fact]
    public void CaptureToTheFrameStore()
    {
        Ui.Click(f, "CaptureCapToFrame");
        AssertChanging(TARGET.FRAME, 0);
        Ui.Click(f, "Freeze");
    }

    [Fact]
    public void SequencePlaybackPlaysTheBufferOnce()
    {
        // Passing IntPtr.Zero twice asks only for the frame count. The whole buffer is then
        // filled, and GetCaptureStatus(true) is called before the frames are read back.
        long frames = dev.GetBufferSize(System.IntPtr.Zero, System.IntPtr.Zero);
        dev.CaptureTo(TARGET.BUFFER, 0, frames);
        dev.GetCaptureStatus(true);

        Ui.Click(f, "PlaybackDispFromBuffer");

        // Freeze stays enabled while playback runs. Afterwards the monitor must equal the last
        // buffer frame and differ from the one before it, so the playback reached the end.
        Assert.True(Ui.Get<ToolStripMenuItem>(f, "Freeze").Enabled);
        dev.GetCaptureStatus(true);
        Assert.Equal(Ui.Frame(dev, TARGET.BUFFER, frames - 1), Ui.Frame(dev, TARGET.MONITOR, 0));
        Assert.NotEqual(Ui.Frame(dev, TARGET.BUFFER, frames - 2), Ui.Frame(dev, TARGET.MONITOR, 0));
    }

    [Fact]
    public void VideoInputGoesToTheMonitor()
    {
        Ui.Click(f, "PlaybackCapToMonitor");
        AssertChanging(TARGET.MONITOR, 0);
        Ui.Click(f, "Freeze");
    }

    [Fact]
    public void FrameStoreIsPlayedToTheMonitor()
    {
        dev.CaptureTo(TARGET.FRAME, 0, 1);

        Ui.Click(f, "PlaybackDispFromFrame");
        Ui.Wait(100);

        // After 100 ms of playback from the frame store, the monitor must hold exactly the
        // captured frame.
        Assert.Equal(Ui.Frame(dev, TARGET.FRAME, 0), Ui.Frame(dev, TARGET.MONITOR, 0));
        Ui.Click(f, "Freeze");
    }

    [Fact]
    public void OutputLutShapesTheMonitorOutput()
    {
        dev.CaptureTo(TARGET.FRAME, 0, 1);
        byte[] frame = Ui.Frame(dev, TARGET.FRAME, 0);

        // Each LUT item is applied, then one frame is played back directly and awaited, so the
        // monitor holds the frame mapped through that table.
        Ui.Click(f, "PlaybackInverseLut");
        dev.PlaybackFrom(TARGET.FRAME, 0, 1);
        dev.GetCaptureStatus(true);
        byte[] inverse = Ui.Frame(dev, TARGET.MONITOR, 0);

        Ui.Click(f, "PlaybackAbsoluteLut");
        dev.PlaybackFrom(TARGET.FRAME, 0, 1);
        dev.GetCaptureStatus(true);
        byte[] absolute = Ui.Frame(dev, TARGET.MONITOR, 0);

        // Every 997th byte is checked. Inverse: 200 becomes 55. Absolute: values below 128 pass
        // unchanged and the rest become 256 - v, so 100 stays 100 and 200 becomes 56.
        for (int i = 0; i < frame.Length; i += 997)
        {
            Assert.Equal(255 - frame[i], inverse[i]);
            Assert.Equal(frame[i] < 128 ? frame[i] : 256 - frame[i], absolute[i]);
        }
    }

    [Fact]
    public void StopEndsWhatRunsAndDisablesItself()
    {
        Ui.Click(f, "PlaybackCapToMonitor");
        Assert.True(Ui.Get<ToolStripMenuItem>(f, "Freeze").Enabled);

        Ui.Click(f, "Freeze");

        Assert.False(Ui.Get<ToolStripMenuItem>(f, "Freeze").Enabled);
        Assert.Equal(0, dev.GetCaptureStatus(false));
        // Two monitor reads 100 ms apart must match, which shows nothing writes to the monitor
        // after Freeze.
        byte[] last = Ui.Frame(dev, TARGET.MONITOR, 0);
        Ui.Wait(100);
        Assert.Equal(last, Ui.Frame(dev, TARGET.MONITOR, 0));
    }

    [Fact]
    public void SingleFrameCapturesANewFrameAndShowsIt()
    {
        byte[] before = Ui.Frame(dev, TARGET.BUFFER, 0);

        Ui.Click(f, "SingleCap");

        // The title must list start, capture, transfer and paint figures. The new buffer frame
        // must differ from the one before and equal the shown image.
        Assert.Matches("^ Start=\\d+ ms,  Capture=\\d+ ms,  Trans=\\d+,  Paint=\\d+ ms$", f.Text);
        byte[] frame = Ui.Frame(dev, TARGET.BUFFER, 0);
        Assert.NotEqual(before, frame);
        Assert.Equal(frame, Ui.Dib(f));
    }
}
