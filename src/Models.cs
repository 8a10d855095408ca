/*
 * Plain data holders for a command's outcome and for named app lists, which ProfileStore saves and
 * loads as one collection.
 */
using System.Collections.Generic;

namespace AppDeploy;

public class CommandResult
{
    public bool Success { get; set; }
    public int ExitCode { get; set; }
    public string Output { get; set; }
    public string Error { get; set; }
}

public class AppProfile
{
    public string Name { get; set; } = string.Empty;
    public List<string> Apps { get; set; } = new();
}

public class ProfileCollection
{
    public List<AppProfile> Profiles { get; set; } = new();
}
