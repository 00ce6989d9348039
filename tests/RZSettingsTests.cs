/*
 * Tests RZSettings on its string results, "TRUE" or "FALSE", and on values read back. xUnit builds
 * a new instance for each test, so every test gets a fresh file with a random name in the temp
 * folder, which Dispose deletes.
 */
using System;
using System.IO;
using Evnetix.Ru;
using Xunit;

public class RZSettingsTests : IDisposable
{
    private readonly string settingsFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public RZSettingsTests()
    {
        // Any test fails at once if the empty settings file can't be created.
        Assert.Equal("TRUE", (string)RZSettings.CreateSettingsFile(settingsFile));
    }

    public void Dispose()
    {
        File.Delete(settingsFile);
    }

    [Fact]
    public void SetValueAddsAKeyThenChangesItsValue()
    {
        Assert.Equal("TRUE", (string)RZSettings.SetValue(settingsFile, "name", "Ann"));
        // SetSettings must overwrite a key that SetValue wrote, so the two methods act on the same
        // entries.
        Assert.Equal("TRUE", (string)RZSettings.SetSettings(settingsFile, "name", "Bob"));

        Assert.Equal("Bob", (string)RZSettings.GetValue(settingsFile, "name"));
        // A stored value of "FALSE" is overwritten like any other value.
        RZSettings.SetValue(settingsFile, "flag", "FALSE");
        RZSettings.SetValue(settingsFile, "flag", "on");
        Assert.Equal("on", (string)RZSettings.GetValue(settingsFile, "flag"));
        // Keys are listed in the order they were first added, numbered from 0. Changing a value
        // neither moves nor duplicates its key.
        Assert.Equal("0=name;1=flag;", (string)RZSettings.GetAllParametersNames(settingsFile));
    }

    [Fact]
    public void GetKeyByValueAndGetAllParametersNamesReadEveryKey()
    {
        RZSettings.SetValue(settingsFile, "width", "640");
        RZSettings.SetValue(settingsFile, "height", "480");

        Assert.Equal("height", (string)RZSettings.GetKeyByValue(settingsFile, "480"));
        // No key holds "800", so the lookup gives "FALSE".
        Assert.Equal("FALSE", (string)RZSettings.GetParameterName(settingsFile, "800"));
        Assert.Equal("0=width;1=height;", (string)RZSettings.GetAllParametersNames(settingsFile));
    }

    [Fact]
    public void DelValueRemovesOnlyThatKey()
    {
        RZSettings.SetValue(settingsFile, "width", "640");
        RZSettings.SetValue(settingsFile, "height", "480");

        Assert.Equal("TRUE", (string)RZSettings.DelValue(settingsFile, "width"));
        // The key is already gone, so deleting it a second time gives "FALSE".
        Assert.Equal("FALSE", (string)RZSettings.DeleteSetting(settingsFile, "width"));
        Assert.Equal("FALSE", (string)RZSettings.GetValue(settingsFile, "width"));
        Assert.Equal("480", (string)RZSettings.GetValue(settingsFile, "height"));
    }

    [Fact]
    public void MissingKeyOrFileGivesFalseAndClearEmptiesTheFile()
    {
        // This path lies in a folder that doesn't exist, so the file can be neither read nor
        // created there.
        string missingFile = Path.Combine(settingsFile + ".folder", "settings.xml");
        RZSettings.SetValue(settingsFile, "name", "Ann");

        Assert.Equal("FALSE", (string)RZSettings.GetValue(settingsFile, "age"));
        Assert.Equal("FALSE", (string)RZSettings.GetValue(missingFile, "name"));
        Assert.Equal("FALSE", (string)RZSettings.CreateSettingsFile(missingFile));
        Assert.Equal("TRUE", (string)RZSettings.ClearSettingsFile(settingsFile));
        // Once the file is cleared, no key names are listed, so the result is the empty string.
        Assert.Equal("", (string)RZSettings.GetAllParametersNames(settingsFile));
    }
}
