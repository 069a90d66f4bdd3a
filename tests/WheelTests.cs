namespace steeringWheelTraining.Tests;

using System.Diagnostics;
using System.IO.Ports;

public class WheelTests
{
    static void Closed(SceneGame game)
    {
        var listener = Ui.Field<Thread>(game, "usbThread");
        Ui.Run(() => { game.Close(); return 0; });
        listener?.Join(5000);
    }

    [Fact]
    public void WheelOnPortTenInModeOneAfterThreeResendsStartsTheListener()
    {
        // Ports 0 to 9 without a device caption, so the wheel is /dev/ttyUSB10 beside /dev/ttyUSB1.
        var links = Enumerable.Range(0, 10).Select(n => $"/dev/ttyUSB{n}").ToList();
        links.ForEach(l => Process.Start("ln", $"-s /dev/null {l}").WaitForExit());
        var wheel = Ui.Start("wheel.py", "--off 3");
        try
        {
            var game = Ui.OpenGame();
            Assert.True(Ui.Field<Thread>(game, "usbThread").IsAlive);
            Assert.Equal("/dev/ttyUSB10", Ui.Field<SerialPort>(game, "sp").PortName);
            Assert.Equal(
                new[] { "request 1: mode 1 off", "request 2: mode 1 off", "request 3: mode 1 off", "request 4: mode 1 on" },
                Enumerable.Range(0, 4).Select(_ => wheel.StandardOutput.ReadLine()));
            Closed(game);
        }
        finally
        {
            Ui.Stop(wheel);
            links.ForEach(File.Delete);
        }
    }

    [Theory]
    [InlineData("No SERIAL CH340", "--caption \"USB Serial Modem\"")]
    [InlineData("Mult SERIAL CH340", "", "")]
    [InlineData("駕駛模式1未啟動", "--off 99")]
    public void WheelCheckFailureShowsItsMessageAndStartsNoListener(string message, params string[] wheelArgs)
    {
        var wheels = wheelArgs.Select(a => Ui.Start("wheel.py", a)).ToList();
        try
        {
            var game = Ui.OpenGame();
            Assert.Contains(message, Ui.Box());
            Ui.Until(() => !Ui.Field<Panel>(game, "webPanel").Visible);
            Assert.Null(Ui.Field<Thread>(game, "usbThread"));
            Closed(game);
        }
        finally
        {
            wheels.ForEach(Ui.Stop);
        }
    }

    [Fact]
    public void SteeringSendsKeyupAndKeydownOnEachChange()
    {
        var wheel = Ui.Start("wheel.py");
        try
        {
            // The first line starts with a character that no key stands for.
            Ui.Type(wheel, "xC");
            var mark = Ui.Mark();
            var game = Ui.OpenGame();
            Thread.Sleep(300);
            foreach (var state in new[] { "L", "L", "Rx", "k" })
                Ui.Type(wheel, state);
            Assert.Equal(
                new[] { "keyup ArrowUp", "keydown ArrowLeft", "keyup ArrowLeft", "keydown ArrowRight", "keyup ArrowRight", "keydown  " },
                Ui.Keys(mark));
            Closed(game);
        }
        finally
        {
            Ui.Stop(wheel);
        }
    }

    [Fact]
    public void LostOrGarbledSignalStopsListening()
    {
        var wheel = Ui.Start("wheel.py");
        var game = Ui.OpenGame();
        Ui.Stop(wheel);
        Assert.Contains("硬件連接被中斷", Ui.Box());
        Ui.Until(() => !Ui.Field<Panel>(game, "webPanel").Visible);
        Closed(game);

        wheel = Ui.Start("wheel.py");
        try
        {
            game = Ui.OpenGame();
            Ui.Type(wheel, "x");
            Assert.Contains("沒有L/R/C/k", Ui.Box());
            Closed(game);
        }
        finally
        {
            Ui.Stop(wheel);
        }
    }
}
