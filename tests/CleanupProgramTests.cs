/*
 * Checks that _Main removes the "temporary" and "program" folders in the app's base directory,
 * with everything in them, and leaves a third folder untouched.
 */
using System;
using System.IO;
using Xunit;

public class CleanupProgramTests
{
    [Fact]
    public void MainDeletesTemporaryAndProgramBesideItAndNothingElse()
    {
        string directory = AppContext.BaseDirectory;
        // "temporary/inner" makes a nested folder, so "temporary" can only be removed together
        // with its contents.
        foreach (string folder in new[] { "temporary/inner", "program", "kept" })
        {
            Directory.CreateDirectory(Path.Combine(directory, folder));
            File.WriteAllText(Path.Combine(directory, folder, "file.txt"), "data");
        }

        _SmallBasicProgram._Main();

        Assert.False(Directory.Exists(Path.Combine(directory, "temporary")));
        Assert.False(Directory.Exists(Path.Combine(directory, "program")));
        Assert.True(File.Exists(Path.Combine(directory, "kept", "file.txt")));
        // Removes the kept folder so that the base directory is left as it was before the test.
        Directory.Delete(Path.Combine(directory, "kept"), true);

        _SmallBasicProgram._Main(); // the folders are gone now: it still ends normally
    }
}
