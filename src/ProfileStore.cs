/*
 * Saves app profiles as JSON at a fixed machine-wide path. When the file is missing, unreadable or
 * holds null, a built-in set of four profiles is used instead. LoadProfiles writes those defaults
 * on first run through SaveProfiles. Both methods create the folder first and swallow every
 * failure instead of throwing.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace AppDeploy;

public class ProfileStore
{
    private static readonly string _profilesFilePath = @"C:\ProgramData\AutoAppInstaller\profiles.json";

    public static ProfileCollection LoadProfiles()
    {
        try
        {
            var dir = Path.GetDirectoryName(_profilesFilePath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            if (File.Exists(_profilesFilePath))
            {
                var content = File.ReadAllText(_profilesFilePath);
                var profiles = JsonSerializer.Deserialize<ProfileCollection>(content);
                // A file holding the JSON literal null deserializes to null; the defaults are
                // returned but not written, so every later load repeats this.
                return profiles ?? CreateDefaultProfiles();
            }
            else
            {
                var defaultProfiles = CreateDefaultProfiles();
                // Saving here lets the next load read the file; if the save fails silently, the
                // defaults are still returned.
                SaveProfiles(defaultProfiles);
                return defaultProfiles;
            }
        }
        catch
        {
            // Malformed JSON or an I/O error lands here; the existing file is left untouched.
            return CreateDefaultProfiles();
        }
    }

    public static void SaveProfiles(ProfileCollection profiles)
    {
        try
        {
            var dir = Path.GetDirectoryName(_profilesFilePath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // Property names are written as declared, matching the case-sensitive default used
            // when LoadProfiles reads them back.
            var options = new JsonSerializerOptions { WriteIndented = true };
            var json = JsonSerializer.Serialize(profiles, options);
            File.WriteAllText(_profilesFilePath, json);
        }
        catch
        {
            // Suppress exceptions
        }
    }

    /// <summary>
    /// Builds a new collection on each call, so callers can change it without affecting later
    /// fallbacks.
    /// </summary>
    private static ProfileCollection CreateDefaultProfiles()
    {
        return new ProfileCollection
        {
            Profiles = new List<AppProfile>
            {
                new AppProfile
                {
                    Name = "Default PC",
                    Apps = new List<string> { "Google.Chrome", "Adobe.Acrobat.Reader.64-bit", "7zip.7zip", "Zoom.Zoom", "TeamViewer.TeamViewer.Host" }
                },
                new AppProfile
                {
                    Name = "HR PC",
                    Apps = new List<string> { "Google.Chrome", "Adobe.Acrobat.Reader.64-bit", "Zoom.Zoom", "TeamViewer.TeamViewer.Host" }
                },
                new AppProfile
                {
                    Name = "Finance PC",
                    Apps = new List<string> { "Google.Chrome", "Adobe.Acrobat.Reader.64-bit", "7zip.7zip", "Zoom.Zoom", "Microsoft.PowerBI" }
                },
                new AppProfile
                {
                    Name = "IT PC",
                    Apps = new List<string> { "Google.Chrome", "Adobe.Acrobat.Reader.64-bit", "7zip.7zip", "Zoom.Zoom", "TeamViewer.TeamViewer.Host", "Microsoft.VisualStudioCode", "Microsoft.PowerShell" }
                }
            }
        };
    }
}
