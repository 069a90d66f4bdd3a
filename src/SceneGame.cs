/*
 * Hosts a local web page in an embedded WebView2 browser and drives it from a serial steering
 * device, turning the device's letters into keyboard events inside the page. SceneGame_Load sets
 * up the browser first, then looks for exactly one matching USB serial adapter, opens it and
 * checks that the device answers the mode 1 command without an F. Only when that check passes does
 * it start usbListener on a background thread, which reads lines, maps L, R, C and k to arrow and
 * space keys, and posts keyup and keydown scripts back to the UI thread. The listenEnabled flag is
 * the shared stop signal: FormClosing and read failures clear it, and the listener then closes the
 * port and exits.
 */
using System.IO.Ports;
using System.Management;
using System.Text;
using steeringWheelTraining.Classes;

namespace steeringWheelTraining;

using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Collections.Generic;
using System.IO;
using System.Web;

public partial class SceneGame : System.Windows.Forms.Form
{
    private readonly string token;
    private readonly string userId;
    private string homeURL = $"file:///{(Path.Combine(Environment.CurrentDirectory, "html", "index.html")).Replace('\\', '/')}";

    private SerialPort sp = null;
    private Thread? usbThread;
    /// <summary>
    /// Written by both the UI thread and the listener thread, and read by the listener on each
    /// pass; true only while the listener should keep reading.
    /// </summary>
    private bool listenEnabled;
    private StringBuilder response;

    public WebView2 browser;
    public SceneGame(string token, string userId)
    {
        InitializeComponent();
        this.token = token;
        this.userId = userId;
    }

    private async void SceneGame_Load(object sender, EventArgs e)
    {
        this.Icon = Properties.Resources.icon;

        if (Common.debugMode)
        {
            this.StartPosition = FormStartPosition.Manual;
            this.Location = Common.debugWindowsPosition;
        }
        this.Text = Common.programNameVersion;

        string webUserDataFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "steeringWheelTraining",
            "WebView2Data");
        Directory.CreateDirectory(webUserDataFolder);
        try
        {
            var env = await CoreWebView2Environment.CreateAsync(
            browserExecutableFolder: null,
            userDataFolder: webUserDataFolder,
            new CoreWebView2EnvironmentOptions(null, null, null, false, null));
            browser = new WebView2 { Dock = DockStyle.Fill };
            webPanel.Controls.Add(browser);
            await browser.EnsureCoreWebView2Async(env); // 使用自訂環境初始化

            browser.CoreWebView2.Settings.IsStatusBarEnabled = true;
            browser.CoreWebView2.Settings.IsZoomControlEnabled = true;
            browser.CoreWebView2.Settings.AreDefaultContextMenusEnabled = true;
            browser.CoreWebView2.Settings.AreDevToolsEnabled = true;

            // Links that would open a new window are cancelled and loaded in this same view
            // instead, so the game stays inside the form.
            browser.CoreWebView2.NewWindowRequested += (s, ee) =>
            {
                ee.Handled = true;
                if (!string.IsNullOrEmpty(ee.Uri))
                {
                    browser.CoreWebView2.Navigate(ee.Uri); // 在內嵌瀏覽器中打開
                }
            };

            browser.CoreWebView2.Navigate(homeURL);
        }
        catch (Exception err)
        {
            // A browser failure is only reported; the serial setup below still runs, and browser
            // may stay null or uninitialized.
            System.Windows.Forms.MessageBox.Show($"WebView2 初始化失敗: {err.Message}\n\n請確保已安裝 WebView2 Runtime。", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        bool isReady = true;
        try
        {
            string portName = "";
            int spCount = 0;
            // WMI lists the plug-and-play devices whose caption contains (COM, which supplies the
            // driver name for each port number.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE Caption like '%(COM%'"))
            {
                string[] portNames = SerialPort.GetPortNames();

                var captions = searcher.Get().Cast<ManagementBaseObject>().ToList().Select(p => p["Caption"].ToString());
                // Each port name is paired with the first PnP caption that names it in parentheses,
                // as in "(COM1)", so COM1 is not paired with COM10. The list keeps the order of
                // portNames, so ind indexes both lists.
                List<string> portCaptions = portNames.Select(n => n + " - " + captions.FirstOrDefault(s => s.Contains("(" + n + ")"))).ToList();
                int ind = 0;
                foreach (string s in portCaptions)
                {
                    // A port counts when its paired caption names one of these two adapter
                    // drivers; portName keeps the last such port and spCount counts all of them,
                    // so none or more than one is refused below. For example, COM3 with the
                    // caption USB Serial Port (COM3) gives portName COM3 and spCount 1.
                    if (s.Contains("USB Serial Port") || s.Contains("SERIAL CH340")) 
                    {
                        portName = portNames[ind];
                        spCount++;
                    }
                    
                    ind++;
                }
            }

            if (portName == "")
            {
               throw new Exception("偵查不到硬件，請返回，重新再試。\n錯誤信息: No SERIAL CH340 deivce");
            }

            if (spCount > 1)
            {
                throw new Exception("無法支援多個SERIAL CH340硬件連接。請返回，重新再試。\n錯誤信息: Mult SERIAL CH340 deivce issue");
            }

            // 115200 baud, no parity, 8 data bits and one stop bit; each ReadLine waits at most
            // 3000 ms and otherwise throws a TimeoutException.
            sp = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One);

            sp.ReadTimeout = 3000;
            sp.Open();

            // 偵查1號駕駛模式有沒有啟動
            sp.WriteLine("1");
            // After the 1 command is written, a 100 ms pause comes before the two reply lines are
            // read and joined into one string; a reply that contains F is taken as mode 1 not
            // started.
            Thread.Sleep(100);
            string response = sp.ReadLine();

            response += sp.ReadLine();

            bool hardwareIssue = true;
            // The command is resent up to three times, and each resent reply (two lines) is judged
            // on its own, the reply to the last resend after the loop.
            for (int i = 0; i < 3; i++)
            {
                if (response.Contains("F"))
                {

                    hardwareIssue = true;
                    sp.WriteLine("1");
                    Thread.Sleep(100);
                    response = sp.ReadLine() + sp.ReadLine();


                }
                else
                {
                    hardwareIssue = false;
                    break;
                }
            }

            // Throws only when the first reply and the replies to all three resends contain F; a
            // reply without F to the last resend passes even though hardwareIssue is still true.
            if (hardwareIssue && response.Contains("F"))
            {
                throw new Exception("硬件信訊中駕駛模式1未啟動，請返回，重新再試。");
            }
        }
        catch (Exception err)
        {
            // Any failure in detection, opening or the mode check closes the port if it was
            // opened, hides the web panel and leaves isReady false, so no listener thread starts.
            try
            {
                if (sp != null && sp.IsOpen) 
                    { sp.Close();
                    }
               
            }
            catch { }
            System.Windows.Forms.MessageBox.Show(err.Message, "發生錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
            webPanel.Visible = false;
            isReady = false;

        }

        if (isReady)
        {
            listenEnabled = true;
            usbThread = new Thread(usbListener);
            usbThread.Start();
        }
    }

    /// <summary>
    /// Written only by the listener thread; it changes as soon as a new letter is read, before the
    /// posted scripts run in the page.
    /// </summary>
    char lastKey;
    private void usbListener()
    {
       
        response = new StringBuilder();
        int mistake = 0;
        while (true)
        {
            if (listenEnabled == false)
            {
                closeSPIfOpen(sp);
                return;
            }

            Thread.Sleep(50);
            try
            {
                response.Append(sp.ReadLine());
            }
            catch (Exception err)
            {
                // Any read failure, including a timeout when the device sends nothing for 3000 ms,
                // is treated as a lost connection; continue returns to the top of the loop, where
                // the cleared flag closes the port and ends the thread.
                listenEnabled = false;

                // Invoke runs the hide and the message box on the UI thread and waits for them,
                // and is skipped once the form has no handle or is disposed.
                if (this.InvokeRequired && this.IsHandleCreated && !this.IsDisposed)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        webPanel.Visible = false;

                        System.Windows.Forms.MessageBox.Show(this, "硬件連接被中斷。請返回，重新再試。", "", MessageBoxButtons.OK, MessageBoxIcon.Error);

                      

                    }));
                }

                continue;
            }

            string tmpResponse = response.ToString().Replace("\r", "").Replace("\n", "");

            if (!tmpResponse.Contains("L") && !tmpResponse.Contains("R") && !tmpResponse.Contains("C") && !tmpResponse.Contains("k"))
            {
              
                // A read with none of the four key letters is thrown away. The check comes before
                // the increment and mistake is never reset, so the sixth such read in the thread's
                // life stops listening, and the next pass closes the port and returns.
                if (mistake >= 5)
                {

                    listenEnabled = false;
                    if (this.InvokeRequired && this.IsHandleCreated && !this.IsDisposed)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            webPanel.Visible = false;
                            System.Windows.Forms.MessageBox.Show(this, "硬件信號沒有L/R/C/k。請返回，重新再試。", "", MessageBoxButtons.OK, MessageBoxIcon.Error);

                           

                        }));
                    }
                }

                mistake++;
                response.Clear();
                continue;
            }

            char[] readChar = tmpResponse.ToCharArray();

            // '\0' means no key has been seen yet. The first L, R, C or k read becomes the starting
            // state, and no event is sent for it.
            if (lastKey == '\0')
                lastKey = readChar.First(c => c == 'L' || c == 'R' || c == 'C' || c == 'k');

            // Maps each device letter to the key and keyCode placed in the page's KeyboardEvent.
            var keyMappings = new Dictionary<char, KeyCodeMap>
            {
                { 'L', new KeyCodeMap { Key = "ArrowLeft", KeyCode = 37 }},
                { 'R', new KeyCodeMap { Key = "ArrowRight", KeyCode = 39 }},
                { 'C', new KeyCodeMap { Key = "ArrowUp", KeyCode = 38 }},
                { 'k', new KeyCodeMap { Key = " ", KeyCode = 32 }},
            };

            //如果兩次的值不是同一個值，才會數值，
            for (int i = 0; i < readChar.Length; i++)
            {

                // Events fire only when the character changes, and characters that no key stands
                // for are skipped. A run of one character acts as a held key. For example, "LLR"
                // after an 'L' gives one keyup ArrowLeft and then one keydown ArrowRight.
                if (lastKey != readChar[i] && keyMappings.ContainsKey(readChar[i]))
                {
                    {
                        var currentChar = readChar[i];

                        var previousMapping = keyMappings[lastKey];
                        var currentMapping = keyMappings[currentChar];

                        // The background thread can't call WebView2 directly, so the scripts are
                        // posted to the UI thread: keyup for the previous key first, then keydown
                        // for the new key about 10 ms later, posted again from a thread-pool
                        // continuation.
                        if (this.InvokeRequired && this.IsHandleCreated && !this.IsDisposed)
                        {
                            this.BeginInvoke(new MethodInvoker(delegate
                            {
                                // browser is null, or not initialized, if WebView2 failed to start.
                                browser?.CoreWebView2?.ExecuteScriptAsync($"document.dispatchEvent(new KeyboardEvent('keyup', {{key: '{previousMapping.Key}', keyCode: {previousMapping.KeyCode}, bubbles: true}}));");
                                Task.Delay(10).ContinueWith(_ =>
                                {
                                    // The delayed keydown is skipped when the form was disposed
                                    // during the wait.
                                    if (!this.IsDisposed)
                                    {
                                        this.BeginInvoke(new MethodInvoker(() =>
                                        {
                                            browser?.CoreWebView2?.ExecuteScriptAsync($"document.dispatchEvent(new KeyboardEvent('keydown', {{key: '{currentMapping.Key}', keyCode: {currentMapping.KeyCode}, bubbles: true}}));");
                                        }));
                                    }
                                });
                               
                            }));

                        }

                        lastKey = currentChar;
                    }
                }

            }

            response.Clear();
        }
    }

    private void SceneGame_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Closing always proceeds. Clearing listenEnabled only signals the listener, which closes
        // the port on its next pass after its current ReadLine returns or times out; the browser
        // is disposed right away.
        e.Cancel = false;

        listenEnabled = false;

        this.browser?.Dispose();
    }

    /// <summary>
    /// Closes the port when it exists and is open, and ignores any error from Close.
    /// </summary>
    private void closeSPIfOpen(SerialPort sp)
    {
        try
        {
            if (sp != null && sp.IsOpen) { sp.Close(); }
        }
        catch
        {

        }
    }
}
