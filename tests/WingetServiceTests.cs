using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace AppDeploy.Tests;

public class WingetServiceTests
{
    private static readonly string OriginalPath = Environment.GetEnvironmentVariable("PATH");
    private static readonly string Stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs"));

    public WingetServiceTests()
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Environment.SetEnvironmentVariable("PATH", Stubs + Path.PathSeparator + OriginalPath);
    }

    [Fact]
    public async Task InstallsEachAppOfBuiltInProfiles()
    {
        foreach (var app in ProfileStore.LoadProfiles().Profiles.SelectMany(p => p.Apps))
        {
            var result = await WingetService.InstallAppAsync(app);
            Assert.True(result.Success, app);
            Assert.Contains(app, result.Output);
        }
    }

    [Fact]
    public async Task FailuresGiveUnsuccessfulResults()
    {
        var unknown = await WingetService.InstallAppAsync("NoSuchApp");
        Assert.False(unknown.Success);
        Assert.Equal(1, unknown.ExitCode);
        Assert.Contains("No package found matching input criteria.", unknown.Output);

        Environment.SetEnvironmentVariable("PATH", Directory.GetCurrentDirectory());
        var missing = await WingetService.InstallAppAsync("Google.Chrome");
        Assert.False(missing.Success);
        Assert.Equal(-1, missing.ExitCode);
        Assert.NotEmpty(missing.Error);
    }
}
