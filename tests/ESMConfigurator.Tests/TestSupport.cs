/*
 * Holds shared test helpers. Parallel runs are off because tests share the COM1 device file,
 * environment variables, files on disk and the WinForms message loop. X21Device runs the device
 * script with python3 and waits for its COM1 file. Ui reads private members through reflection,
 * pumps window messages while a test waits, and closes modal windows from a WinForms timer.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The X21 stand-in device (stubs/x21_device.py) on the port COM1 of the tests' App.config
internal sealed class X21Device : IDisposable
{
    private readonly Process process;

    public X21Device(int bootSeconds = 1)
    {
        var stubs = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        // Walks up from the output folder to the folder holding stubs/x21_device.py. If no such
        // folder exists, Parent ends up null and the loop throws.
        while (!File.Exists(Path.Combine(stubs.FullName, "stubs", "x21_device.py")))
            stubs = stubs.Parent;
        // The arguments are the quoted script path, the port name and the boot seconds.
        this.process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(stubs.FullName, "stubs", "x21_device.py") + "\" COM1 " + bootSeconds)
        {
            UseShellExecute = false,
            WorkingDirectory = Environment.CurrentDirectory,
        });
        // COM1 is looked up relative to the working directory the script was given. If the file
        // never appears in 5 s, nothing is thrown here; the connection fails later instead.
        Ui.Pump(() => File.Exists("COM1"), 5000);
    }

    public void Dispose()
    {
        // Waiting for the exit before deleting COM1 keeps the next X21Device from finding a stale
        // file.
        this.process.Kill();
        this.process.WaitForExit();
        File.Delete("COM1");
    }
}

internal static class Ui
{
    public static T Field<T>(object owner, string name)
    {
        // Finds instance fields of either visibility; a name that matches no field throws.
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    public static void Call(object owner, string name, params object[] arguments)
    {
        // Finds only non-public instance methods.
        owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, arguments);
    }

    // Runs the window messages until done() or the time is up
    public static void Pump(Func<bool> done, int milliseconds)
    {
        var timer = Stopwatch.StartNew();
        while (!done() && timer.ElapsedMilliseconds < milliseconds)
        {
            // DoEvents runs timer ticks and control events while the test thread waits.
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    // Confirms (or, when accept is false, closes) the next modal window with this caption, from inside its own message loop
    public static void Confirm(string caption, bool accept = true)
    {
        // A WinForms timer ticks on the UI thread, so it still fires inside a modal window's loop
        // while ShowDialog blocks the test code.
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            var prompt = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption && f.Modal);
            if (prompt != null)
            {
                // The timer is disposed first so it acts on one window only. A window with no
                // AcceptButton would throw on accept.
                timer.Dispose();
                if (accept)
                    prompt.AcceptButton.PerformClick();
                else
                    prompt.Close();
            }
        };
        timer.Start();
    }
}
