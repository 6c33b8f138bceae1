using System;
using System.IO;
using Ixsato;
using Xunit;

/// <summary>
/// The program's versioned configuration file. Config's static constructor runs once an
/// application domain, so each start runs in a fresh one.
/// </summary>
public class ConfigFileTests : IDisposable
{
    private const string C_BACKUP = ".testbackup";

    public ConfigFileTests()
    {
        // Each test gets a new instance, so each one starts from an empty configuration directory;
        // Dispose puts the real one back.
        MainWindowFixture.MoveAside(MainWindowFixture.ConfigDirectory, C_BACKUP);
        Directory.CreateDirectory(MainWindowFixture.ConfigDirectory);
    }

    public void Dispose()
    {
        MainWindowFixture.PutBack(MainWindowFixture.ConfigDirectory, C_BACKUP);
    }

    private static string ConfigFile(string strVersion)
    {
        return Path.Combine(MainWindowFixture.ConfigDirectory, "calsariaINSERT_V" + strVersion + ".xml");
    }

    private static void WriteConfig(string strFile, string strTerminationCommand)
    {
        File.WriteAllText(strFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>" +
            "<section name=\"general_settings\" type=\"Ixsato.CfgGeneralSettings, Ixsato\" /></configSections>" +
            "<general_settings default_termination_command=\"" + strTerminationCommand + "\" /></configuration>");
    }

    /// <summary>
    /// Starts the configuration in a fresh application domain and returns the default termination
    /// command that it reads.
    /// </summary>
    private static string StartConfig()
    {
        // Copying the current setup lets the new domain load the same assemblies and reach the
        // same files.
        AppDomain objDomain = AppDomain.CreateDomain("config", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            objDomain.DoCallBack(ReadTerminationCommand);
            // The value comes back through domain data and must be read before the domain is
            // unloaded.
            return (string)objDomain.GetData("value");
        }
        finally
        {
            // Unloading drops Config's static state, so the next start reads the files again.
            AppDomain.Unload(objDomain);
        }
    }

    private static void ReadTerminationCommand()
    {
        AppDomain.CurrentDomain.SetData("value", Config.GeneralSettings.DefaultTerminationCommand);
    }

    [Fact]
    public void FirstStartCreatesTheVersionedFileWithDefaults()
    {
        Assert.Equal("{TAB}", StartConfig());
        Assert.Contains("Ixsato.CfgGeneralSettings", File.ReadAllText(MainWindowFixture.ConfigFile));
    }

    [Fact]
    public void OlderVersionIsCopiedWithItsValues()
    {
        WriteConfig(ConfigFile("2.0.0.0"), "{ENTER}");

        Assert.Equal("{ENTER}", StartConfig());
        Assert.True(File.Exists(MainWindowFixture.ConfigFile));
        // Copying leaves the older versioned file where it was.
        Assert.True(File.Exists(ConfigFile("2.0.0.0")));
    }

    [Fact]
    public void OldUnversionedFileIsCopiedWhenNoVersionedOneExists()
    {
        WriteConfig(Path.Combine(MainWindowFixture.ConfigDirectory, "Ixsato.xml"), "{DOWN}");

        Assert.Equal("{DOWN}", StartConfig());
    }

    [Fact]
    public void CopyOfASettingsFileDoesNotStopTheStart()
    {
        WriteConfig(ConfigFile("2.0.0.0"), "{ENTER}");
        WriteConfig(ConfigFile("2.0.0.0 - Copy"), "{ENTER}");

        Assert.Equal("{ENTER}", StartConfig());
    }

    [Fact]
    public void HighestVersionWinsAndBackupsAreLeftOut()
    {
        foreach (string strVersion in new[] { "2.0.5.0", "2.10.0.0", "2.9.1.0", "2.99.0.0.backup" })
        {
            WriteConfig(ConfigFile(strVersion), "{TAB}");
        }

        Assert.Equal("2.10.0.0", Config.GetMostRecentVersion(MainWindowFixture.ConfigDirectory + "/"));
    }

    [Fact]
    public void UnreadableFileFallsBackToTheBackup()
    {
        // The cut-off XML cannot be parsed, so the value must come from the ".backup.xml" file
        // beside it.
        File.WriteAllText(MainWindowFixture.ConfigFile, "<configuration><general_settings");
        WriteConfig(MainWindowFixture.ConfigFile.Replace(".xml", ".backup.xml"), "{UP}");

        Assert.Equal("{UP}", StartConfig());
    }
}
