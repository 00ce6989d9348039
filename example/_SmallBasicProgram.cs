// A Small Basic program that uses the Evnetix.Ru extension, in the form that the Small Basic compiler gives it,
// with its start. Small Basic can't run here, so this program does its part.
using Evnetix.Ru;
using Microsoft.SmallBasic.Library;

/// <summary>
/// Calls each RZSettings, RZDriveInfo and RZColCheck method once, in order, and writes what it
/// returns to the console through TextWindow, so the printed lines show each result.
/// </summary>
internal sealed class _SmallBasicProgram
{
    /// <summary>
    /// Variables of the program are static Primitive fields, shared by every statement of _Main.
    /// </summary>
    private static Primitive settingsFile;
    private static Primitive first;
    private static Primitive second;

    private static void Main()
    {
        _Main();
    }

    internal static void _Main()
    {
        settingsFile = "settings.xml";
        TextWindow.WriteLine("CreateSettingsFile: " + RZSettings.CreateSettingsFile(settingsFile));
        TextWindow.WriteLine("SetValue width 640: " + RZSettings.SetValue(settingsFile, "width", 640));
        TextWindow.WriteLine("SetValue height 480: " + RZSettings.SetValue(settingsFile, "height", 480));
        // Width is set a second time, first to 640 and then to 800, so the GetValue that follows
        // shows whether a second SetValue replaces the stored value.
        TextWindow.WriteLine("SetValue width 800: " + RZSettings.SetValue(settingsFile, "width", 800));
        TextWindow.WriteLine("GetValue width: " + RZSettings.GetValue(settingsFile, "width"));
        TextWindow.WriteLine("GetKeyByValue 480: " + RZSettings.GetKeyByValue(settingsFile, 480));
        TextWindow.WriteLine("GetAllParametersNames: " + RZSettings.GetAllParametersNames(settingsFile));
        TextWindow.WriteLine("DelValue height: " + RZSettings.DelValue(settingsFile, "height"));
        // Height was deleted on the line before, so this prints what GetValue gives for a key that
        // is missing.
        TextWindow.WriteLine("GetValue height: " + RZSettings.GetValue(settingsFile, "height"));

        TextWindow.WriteLine("GetAllReadyDrives: " + RZDriveInfo.GetAllReadyDrives());
        // "/" is the root path on Unix-like systems.
        TextWindow.WriteLine("GetDriveSpace /: " + RZDriveInfo.GetDriveSpace("/"));
        TextWindow.WriteLine("GetFreeDriveSpace /: " + RZDriveInfo.GetFreeDriveSpace("/"));

        // The rectangles are 40 by 40 and sit at (100,100) and (120,120), so they overlap by 20 on
        // each axis.
        first = Shapes.AddRectangle(40, 40);
        Shapes.Move(first, 100, 100);
        second = Shapes.AddRectangle(40, 40);
        Shapes.Move(second, 120, 120);
        TextWindow.WriteLine("CheckCollision: " + RZColCheck.CheckCollision(first, second, 40, 40, 40, 40));
        // (110,110) lies inside the first rectangle, which spans 100 to 140 on both axes.
        GraphicsWindow.MouseX = 110;
        GraphicsWindow.MouseY = 110;
        TextWindow.WriteLine("MouseIsOver: " + RZColCheck.MouseIsOver(first, 40, 40));
    }
}
