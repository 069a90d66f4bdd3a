// Stand-in for the WebView2 browser off Windows (it needs the Edge WebView2 runtime and a
// Windows loader). It is not a browser: the control shows the address it was told to open and
// the last script it was given, and writes each navigation and each script to standard output.
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2EnvironmentOptions
    {
        public CoreWebView2EnvironmentOptions(string arguments, string language, string version, bool singleSignOn, object schemes) { }
    }

    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, CoreWebView2EnvironmentOptions options = null)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2Settings
    {
        public bool IsStatusBarEnabled { get; set; }
        public bool IsZoomControlEnabled { get; set; }
        public bool AreDefaultContextMenusEnabled { get; set; }
        public bool AreDevToolsEnabled { get; set; }
    }

    public class CoreWebView2NewWindowRequestedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
        public string Uri { get; set; }
    }

    public class CoreWebView2
    {
        private readonly Control view;
        private string address = "";

        internal CoreWebView2(Control view) { this.view = view; }

        public CoreWebView2Settings Settings { get; } = new CoreWebView2Settings();

        public event EventHandler<CoreWebView2NewWindowRequestedEventArgs> NewWindowRequested;

        public void Navigate(string uri)
        {
            address = uri;
            Show("navigate", uri, "");
        }

        public Task<string> ExecuteScriptAsync(string script)
        {
            Show("script", script, script);
            return Task.FromResult("null");
        }

        private void Show(string what, string text, string script)
        {
            Console.WriteLine($"WebView2 stand-in {what}: {text}");
            view.Text = address + Environment.NewLine + script;
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class WebView2 : Label
    {
        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment)
        {
            CoreWebView2 = new CoreWebView2(this);
            return Task.CompletedTask;
        }
    }
}
