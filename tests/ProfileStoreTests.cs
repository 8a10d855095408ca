using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppDeploy.Tests;

public class ProfileStoreTests
{
    // Off Windows the fixed path is one file name in the working folder.
    private const string ProfilesFile = @"C:\ProgramData\AutoAppInstaller\profiles.json";

    private static readonly string[] DefaultNames = { "Default PC", "HR PC", "Finance PC", "IT PC" };

    public ProfileStoreTests()
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
    }

    [Fact]
    public void FirstLoadReturnsDefaultsAndWritesThem()
    {
        var profiles = ProfileStore.LoadProfiles().Profiles;

        Assert.Equal(DefaultNames, profiles.Select(p => p.Name));
        Assert.Equal(new[] { "Google.Chrome", "Adobe.Acrobat.Reader.64-bit", "Zoom.Zoom", "TeamViewer.TeamViewer.Host" }, profiles[1].Apps);
        var written = JsonSerializer.Deserialize<ProfileCollection>(File.ReadAllText(ProfilesFile));
        Assert.Equal(DefaultNames, written.Profiles.Select(p => p.Name));
    }

    [Fact]
    public void SavedProfilesAreLoadedNextTime()
    {
        var collection = ProfileStore.LoadProfiles();
        collection.Profiles[0].Name = "Lab PC";
        collection.Profiles.RemoveAt(1);

        ProfileStore.SaveProfiles(collection);

        Assert.Equal(new[] { "Lab PC", "Finance PC", "IT PC" }, ProfileStore.LoadProfiles().Profiles.Select(p => p.Name));
    }

    [Fact]
    public void UnreadableFileGivesDefaults()
    {
        File.WriteAllText(ProfilesFile, "{ not json");
        Assert.Equal(DefaultNames, ProfileStore.LoadProfiles().Profiles.Select(p => p.Name));

        File.WriteAllText(ProfilesFile, "null");
        Assert.Equal(DefaultNames, ProfileStore.LoadProfiles().Profiles.Select(p => p.Name));
        Assert.Equal("null", File.ReadAllText(ProfilesFile));
    }
}
