using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SYTARA;
using VC.NET;
using WINAPI;

/// <summary>
/// Drives the main window as a user would: menu items through their Click handlers, modal
/// dialogs answered from a timer that ticks inside their modal loop.
/// </summary>
static class Ui
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    public static T Get<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, Any).GetValue(o);
    }

    public static void Set(object o, string name, object value)
    {
        o.GetType().GetField(name, Any).SetValue(o, value);
    }

    public static List<Form> Run(Action act, params Action<Form>[] answers)
    {
        var seen = new List<Form>(Forms());
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        int answered = 0, before = seen.Count;
        DateTime giveUp = DateTime.Now.AddSeconds(20);
        timer.Tick += (s, e) =>
        {
            // A dialog the answers left open fails the test instead of hanging it.
            if (DateTime.Now > giveUp)
                foreach (Form x in Forms().Where(x => x.Modal))
                    x.Close();
            Form m = Forms().FirstOrDefault(x => x.Modal && !seen.Contains(x));
            if (m == null)
                return;
            seen.Add(m);
            if (answered < answers.Length)
                answers[answered++](m);
            else
                m.Close();
        };
        timer.Start();
        try
        {
            act();
        }
        finally
        {
            timer.Dispose();
        }
        return seen.Skip(before).ToList();
    }

    /// <summary>Clicks a menu item of the window; each dialog it opens goes to the next answer.</summary>
    public static List<Form> Click(main f, string item, params Action<Form>[] answers)
    {
        return Run(() => Get<ToolStripMenuItem>(f, item).PerformClick(), answers);
    }

    public static Form[] Forms()
    {
        try
        {
            return Application.OpenForms.Cast<Form>().ToArray();
        }
        catch (InvalidOperationException)
        {
            return new Form[0];
        }
    }

    public static IEnumerable<T> All<T>(Control c) where T : Control
    {
        return c.Controls.Cast<Control>().SelectMany(k => All<T>(k)).Concat(c.Controls.OfType<T>());
    }

    public static void Ok(Form m)
    {
        ((Button)m.AcceptButton ?? All<Button>(m).First(b => b.Text == "OK")).PerformClick();
    }

    /// <summary>Types a name into a file dialog and presses Open or Save.</summary>
    public static Action<Form> File(string path)
    {
        return m =>
        {
            All<ComboBox>(m).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Ok(m);
        };
    }

    /// <summary>Answers the page-count dialog with n, keeping what it showed in shown.</summary>
    public static Action<Form> Pages(long n, List<string> shown = null)
    {
        return m =>
        {
            TextBox t = All<TextBox>(m).Single();
            if (shown != null)
                shown.Add(t.Text);
            t.Text = n.ToString();
            Ok(m);
        };
    }

    public static string BoxText(Form m)
    {
        FieldInfo fi = m.GetType().GetField("msgbox_text", Any);
        return fi == null ? null : (string)fi.GetValue(m);
    }

    /// <summary>Presses OK on the message box with this text, which another thread shows.</summary>
    public static Task AnswerBox(string text)
    {
        return Task.Run(() =>
        {
            for (int i = 0; i < 500; i++)
            {
                Form m = Forms().FirstOrDefault(x => BoxText(x) == text);
                if (m != null)
                {
                    m.Invoke((Action)(() => Ok(m)));
                    return;
                }
                Thread.Sleep(20);
            }
        });
    }

    public static void Wait(int ms)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>Frame n of a target, as the stand-in holds it.</summary>
    public static byte[] Frame(okApi dev, TARGET t, long n)
    {
        short w = 0, h = 0;
        long stride = 0;
        IntPtr p = dev.GetTargetInfo(t, n, ref w, ref h, ref stride);
        var a = new byte[stride * h];
        Marshal.Copy(p, a, 0, a.Length);
        return a;
    }

    /// <summary>The picture the window shows.</summary>
    public static byte[] Dib(main f)
    {
        var bi = Get<BITMAPINFOHEADER>(f, "bi");
        var a = new byte[bi.biSizeImage];
        Marshal.Copy(Get<IntPtr>(f, "lpdib"), a, 0, a.Length);
        return a;
    }
}

/// <summary>
/// Each test starts the program as Main does, in a folder of its own for OkDemo.ini, and closes
/// it at the end.
/// </summary>
public abstract class WindowTest : IDisposable
{
    protected main f;
    protected okApi dev;
    protected List<Form> startBoxes;
    protected readonly string dir;

    protected WindowTest()
    {
        dir = Path.Combine(Path.GetTempPath(), "okdemo-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.CurrentDirectory = dir;
        // Mono's file dialogs fall back to the desktop folder and complain when it is missing.
        Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
        Start();
    }

    protected void Start()
    {
        f = new main();
        dev = f.okDevice;
        startBoxes = Ui.Run(() => f.Show());
    }

    protected string PathOf(string name)
    {
        return Path.Combine(dir, name);
    }

    public void Dispose()
    {
        if (!f.IsDisposed)
        {
            dev.StopCapture();
            f.Close();
        }
        Environment.CurrentDirectory = Path.GetTempPath();
        Directory.Delete(dir, true);
    }
}
