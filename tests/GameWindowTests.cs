namespace steeringWheelTraining.Tests;

using System.IO.Ports;
using Microsoft.Web.WebView2.Core;

public class GameWindowTests
{
    [Fact]
    public void GameOpensThePageBesideTheProgramAndKeepsNewWindowsInView()
    {
        var mark = Ui.Mark();
        var game = Ui.OpenGame();
        Ui.Box();
        var page = Path.Combine(Environment.CurrentDirectory, "html", "index.html");
        Assert.True(File.Exists(page));
        Assert.Contains($"navigate: file:///{page}", Ui.Printed(mark));

        var request = new CoreWebView2NewWindowRequestedEventArgs { Uri = "file:///other.html" };
        var browser = Ui.Run(() => game.browser.CoreWebView2);
        var raise = (EventHandler<CoreWebView2NewWindowRequestedEventArgs>)Ui.Field<Delegate>(browser, "NewWindowRequested");
        Ui.Run(() => { raise(browser, request); return 0; });
        Assert.True(request.Handled);
        Assert.EndsWith("navigate: file:///other.html", Ui.Printed(mark).TrimEnd());
        Ui.Run(() => { game.Close(); return 0; });
    }

    [Fact]
    public void ClosingGameStopsListenerAndReleasesPortAndBrowser()
    {
        var wheel = Ui.Start("wheel.py", "--caption \"USB Serial Port\"");
        try
        {
            var main = Ui.Open(() => new SceneMain("tok", "42", "Amy"));
            var game = Ui.OpenGame();
            var listener = Ui.Field<Thread>(game, "usbThread");
            Assert.True(listener.IsAlive);

            Ui.Run(() => { game.Close(); return 0; });
            Assert.True(listener.Join(5000));
            Assert.False(Ui.Field<SerialPort>(game, "sp").IsOpen);
            Assert.True(game.browser.IsDisposed);
            Assert.True(Ui.Run(() => main.Visible && !game.Visible));
            Ui.Run(() => { main.Close(); return 0; });
        }
        finally
        {
            Ui.Stop(wheel);
        }
    }
}
