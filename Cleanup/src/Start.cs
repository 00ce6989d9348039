// The start that the Small Basic compiler gives a program: it calls the program's _Main.
internal static class Start
{
    private static void Main()
    {
        // Takes no arguments, so command-line input never reaches _Main.
        _SmallBasicProgram._Main();
    }
}
