[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace steeringWheelTraining.Tests;

using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Runs the program's forms on one STA thread with a message loop, as Program.Main does, reads
/// what the browser stand-in prints, closes the message boxes, and starts the stand-ins in stubs/.
/// </summary>
static class Ui
{
    public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
    static readonly StringBuilder output = new StringBuilder();
    static readonly TextWriter writer = TextWriter.Synchronized(new StringWriter(output));
    static Form host;

    static Ui()
    {
        Console.SetOut(writer);
        var ready = new ManualResetEventSlim();
        Form form = null;
        var thread = new Thread(() =>
        {
            form = new Form();
            _ = form.Handle;
            ready.Set();
            Application.Run();
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        ready.Wait();
        host = form;
    }

    static string FindRoot(string dir) => Directory.Exists(Path.Combine(dir, "stubs")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));

    public static T Run<T>(Func<T> f) => (T)host.Invoke(f);

    public static void Post(Action a) => host.BeginInvoke(a);

    public static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    public static void Until(Func<bool> done, int seconds = 10)
    {
        for (var end = DateTime.Now.AddSeconds(seconds); !Run(done); Thread.Sleep(50))
            Assert.True(DateTime.Now < end, "timed out");
    }

    public static Form Find(string type)
    {
        Form form = null;
        Until(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible)) != null);
        return form;
    }

    /// <summary>Waits for a message box, closes it and returns its text.</summary>
    public static string Box()
    {
        var box = Find("MessageBoxForm");
        Run(() => { box.Close(); return 0; });
        return Field<string>(box, "msgbox_text");
    }

    /// <summary>Shows a new form on the UI thread, as a dialog where the program does, and waits until it is visible.</summary>
    public static T Open<T>(Func<T> create, bool dialog = false) where T : Form
    {
        T form = null;
        Post(() =>
        {
            form = create();
            if (dialog) form.ShowDialog(); else form.Show();
        });
        Until(() => form != null && form.Visible);
        return form;
    }

    /// <summary>Opens the game window as SceneMain's 開始 does.</summary>
    public static SceneGame OpenGame() => Open(() => new SceneGame("tok", "42"), dialog: true);

    public static int Mark()
    {
        lock (writer) return output.Length;
    }

    /// <summary>The keyboard events the browser stand-in was given since the mark, as "keyup ArrowUp".</summary>
    public static string[] Keys(int mark)
    {
        lock (writer)
            return Regex.Matches(output.ToString(mark, output.Length - mark), @"new KeyboardEvent\('(\w+)', \{key: '([^']*)'")
                .Cast<Match>().Select(m => m.Groups[1].Value + " " + m.Groups[2].Value).ToArray();
    }

    public static string Printed(int mark)
    {
        lock (writer) return output.ToString(mark, output.Length - mark);
    }

    /// <summary>Starts a stand-in in stubs/ and waits for its first line, which says it is ready.</summary>
    public static Process Start(string script, string args = "")
    {
        var p = Process.Start(new ProcessStartInfo("python3", $"{Path.Combine(Root, "stubs", script)} {args}")
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        });
        p.StandardOutput.ReadLine();
        return p;
    }

    /// <summary>Stops a stand-in with SIGTERM, so that a wheel unplugs itself.</summary>
    public static void Stop(Process p)
    {
        Process.Start("kill", $"-TERM {p.Id}").WaitForExit();
        p.WaitForExit(10000);
    }

    public static void Type(Process wheel, string state)
    {
        wheel.StandardInput.WriteLine(state);
        wheel.StandardInput.Flush();
        Thread.Sleep(400);
    }
}
