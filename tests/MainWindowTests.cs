namespace steeringWheelTraining.Tests;

using System.Diagnostics;

public class MainWindowTests : IDisposable
{
    readonly Process service = Ui.Start("exercise_service.py", new Uri(Common.apiUrl).Port.ToString());

    public void Dispose() => Ui.Stop(service);

    [Fact]
    public void StartShowsMemberAndProgram()
    {
        var main = Ui.Open(() => new SceneMain("tok", "42", "Amy"));
        Assert.Equal("42", Ui.Run(() => Ui.Field<TextBox>(main, "txtUserId").Text));
        Assert.Equal("Amy", Ui.Run(() => Ui.Field<TextBox>(main, "txtName").Text));
        Assert.Equal("steeringWheelTraining v1.0.0", Ui.Run(() => Ui.Field<Label>(main, "labNameVersion").Text));
        Ui.Run(() => { main.Close(); return 0; });
    }

    [Fact]
    public void StartRecordsExerciseAndOpensGame()
    {
        var main = Ui.Open(() => new SceneMain("tok", "42", "Amy"));
        Ui.Post(() => Ui.Field<Button>(main, "btnStart").PerformClick());
        Assert.Equal(
            "exercise recorded: {\"userId\": \"42\", \"log\": \"steeringWheelTraining start_browser -v1.0.0 -userId:42 -cardName:Amy\"",
            service.StandardOutput.ReadLine().Split(new[] { ", \"time\"" }, 0)[0]);
        var game = Ui.Find("SceneGame");
        Assert.Contains("No SERIAL CH340", Ui.Box());
        Ui.Run(() => { game.Close(); main.Close(); return 0; });
    }

    [Fact]
    public void RefusedOrUnreachableServiceShowsPR410AndNoGame()
    {
        var main = Ui.Open(() => new SceneMain());
        Ui.Post(() => Ui.Field<Button>(main, "btnStart").PerformClick());
        var refused = Ui.Box();
        Assert.Contains("PR410", refused);
        Assert.Contains("\"status\": false", refused);

        var apiUrl = Common.apiUrl;
        Common.apiUrl = "http://127.0.0.1:9/";
        try
        {
            Ui.Post(() => Ui.Field<Button>(main, "btnStart").PerformClick());
            Assert.Contains("PR410", Ui.Box());
        }
        finally
        {
            Common.apiUrl = apiUrl;
        }
        Assert.False(Ui.Run(() => Application.OpenForms.OfType<SceneGame>().Any()));
        Ui.Run(() => { main.Close(); return 0; });
    }
}
