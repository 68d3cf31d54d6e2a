using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using TorraTec;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts Form1 as the start script does: from a fresh install folder copied from stubs/install,
/// with the stand-in command shell first on PATH, on the tests' one UI thread.
/// </summary>
public sealed class FormHost
{
    public static readonly string Part = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
    public readonly string Install = Path.Combine(Path.GetTempPath(), "torratec-" + Guid.NewGuid().ToString("N"));
    public Form1 Form;

    public FormHost()
    {
        Copy(Path.Combine(Part, "stubs/install"), Install);
        string bin = Path.Combine(Install, ".bin");
        Directory.CreateDirectory(bin);
        foreach (string name in new[] { "cmd.exe", "\\cmd.exe" })
        {
            Process.Start("ln", "-s \"" + Path.Combine(Part, "stubs/cmd.exe") + "\" \"" + bin + "/" + name.Replace("\\", "\\\\") + "\"").WaitForExit();
        }
        Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
    }

    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string file in Directory.GetFiles(from))
        {
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        }
        foreach (string dir in Directory.GetDirectories(from))
        {
            Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }

    // Mono posts every BackgroundWorker's completion to the thread that made the first form, so
    // all forms live on one UI thread.
    private static readonly BlockingCollection<Action> uiQueue = new BlockingCollection<Action>();

    static FormHost()
    {
        Thread ui = new Thread(() =>
        {
            foreach (Action action in uiQueue.GetConsumingEnumerable())
            {
                action();
            }
        });
        ui.IsBackground = true;
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
    }

    /// <summary>
    /// Runs the steps on the UI thread: the form is created and shown (Form1_Load runs) first.
    /// </summary>
    public void Run(Action steps)
    {
        Exception error = null;
        using (ManualResetEventSlim done = new ManualResetEventSlim())
        {
            uiQueue.Add(() =>
            {
                try
                {
                    Directory.SetCurrentDirectory(Install);
                    Form = new Form1();
                    Form.Show();
                    steps();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    Form?.Dispose();
                    done.Set();
                }
            });
            done.Wait();
        }
        if (error != null)
        {
            ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    public T Get<T>(string field)
    {
        return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(Form);
    }

    public void Call(string method, params object[] args)
    {
        typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
    }

    /// <summary>
    /// Presses Run and pumps messages until the pipeline's run has finished.
    /// </summary>
    public void RunPipeline()
    {
        Call("button_Run_Click", null, EventArgs.Empty);
        Stopwatch clock = Stopwatch.StartNew();
        while (Get<Label>("label_Progress").Text != "Done" && clock.Elapsed < TimeSpan.FromSeconds(60))
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(Get<Label>("label_Progress").Text == "Done", Get<RichTextBox>("richTextBox_StdOut").Text + Get<RichTextBox>("richTextBox_StdErr").Text);
    }

    /// <summary>
    /// Closes each message box the steps show, and returns their captions.
    /// </summary>
    public string Captions(Action steps)
    {
        string captions = "";
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open != Form)
                {
                    captions += open.Text + ";";
                    open.Close();
                    break;
                }
            }
        };
        timer.Start();
        steps();
        timer.Stop();
        return captions;
    }
}
