/// <summary>
/// Waits one second, deletes the "temporary" and "program" folders under the program's own
/// directory, then ends, pausing first only if the text window is visible.
/// </summary>
internal sealed class _SmallBasicProgram {
    private static Microsoft.SmallBasic.Library.Primitive pd;
    internal static void _Main() {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        pd = Microsoft.SmallBasic.Library.Program.Directory;
        // Delay counts milliseconds, so 1000 holds off both deletions for one second.
        Microsoft.SmallBasic.Library.Program.Delay(1000);
        Microsoft.SmallBasic.Library.File.DeleteDirectory(pd + "/temporary");
        Microsoft.SmallBasic.Library.File.DeleteDirectory(pd + "/program");
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }
}
