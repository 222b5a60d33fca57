using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ハイ_地_図;

// The form reads and writes its files in the working directory and sends its requests through
// the default proxy, both global: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs FormMap as Program does, on an STA thread of its own, in a new working directory, with
/// the wiki's requests sent to 127.0.0.1:port; waits until the list has loaded, answering each
/// message box on the way.
/// </summary>
public sealed class RunningForm : IDisposable
{
    public static readonly string Pages = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pages");
    public static readonly WikiStub Wiki = new WikiStub(0, Pages).Start();
    public readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    public readonly List<string> Messages = new List<string>();
    public FormMap Form;
    private readonly Thread thread;

    // Mono's input method calls into Xlib from the form's thread and the download thread's
    // message box at once and can crash the process; the tests need no input method.
    static RunningForm() { Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled"); }

    public RunningForm(int port, Action<string> prepare = null)
    {
        Directory.CreateDirectory(Dir);
        if (prepare != null) prepare(Dir);
        Environment.CurrentDirectory = Dir;
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        thread = new Thread(() => { Form = new FormMap(); Application.Run(Form); });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        DateTime limit = DateTime.Now.AddSeconds(60);
        while (Form == null || !Form.IsHandleCreated || !Do(() => Form.Visible && !Find<Label>("labelLoadNow").Visible))
        {
            Assert.True(DateTime.Now < limit, "the list did not load");
            AnswerMessageBoxes();
            Thread.Sleep(50);
        }
    }

    // Mono shows MessageBox.Show as a form of its own, modal on the download thread; its text is
    // Mono's internal field.
    private void AnswerMessageBoxes()
    {
        foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
        {
            if (box == Form || !box.IsHandleCreated || !box.Visible) continue;
            box.Invoke(new Action(() =>
            {
                if (box.DialogResult != DialogResult.None) return;
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                box.Controls.OfType<Button>().First().PerformClick();
            }));
        }
    }

    public T Do<T>(Func<T> action) { return (T)Form.Invoke(action); }

    public void Do(Action action) { Form.Invoke(action); }

    public T Find<T>(string name) where T : Control { return (T)Form.Controls.Find(name, true)[0]; }

    // The grid's cells as text, row by row, without the new-row line.
    public string[][] Rows(string grid)
    {
        return Do(() => Find<DataGridView>(grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
            .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? "" : c.Value.ToString()).ToArray()).ToArray());
    }

    public string File(string name) { return Path.Combine(Dir, name); }

    public void Dispose()
    {
        Do(() => Form.Close());
        thread.Join();
    }
}
