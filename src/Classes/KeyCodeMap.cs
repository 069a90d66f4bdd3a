namespace steeringWheelTraining.Classes;

/// <summary>
/// A key as the page's KeyboardEvent names it.
/// </summary>
public class KeyCodeMap
{
    public string Key { get; set; }
    public int KeyCode { get; set; }
}
