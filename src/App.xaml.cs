using System.Windows;

namespace AppDeploy;

/// <summary>
/// Application entry point.
/// </summary>
public partial class App : Application
{
}
