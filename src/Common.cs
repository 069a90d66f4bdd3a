namespace steeringWheelTraining;

using System.Configuration;

internal static class Common
{
    public static bool debugMode = false;
    public static Point debugWindowsPosition = new Point(0, 0);
    public static string programName = "steeringWheelTraining";
    public static string version = "1.0.0";
    public static string programNameVersion = $"{programName} v{version}";

    /// <summary>
    /// The exercise service's address, from App.config; it ends with '/'.
    /// </summary>
    public static string apiUrl = ConfigurationManager.AppSettings["apiUrl"];
}
