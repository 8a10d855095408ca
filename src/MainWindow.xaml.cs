using System.Windows;
using System.Windows.Controls;

namespace AppDeploy;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
        ProfileList.ItemsSource = ProfileStore.LoadProfiles().Profiles;
        ProfileList.SelectedIndex = 0;
    }

    private void ProfileList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        AppList.ItemsSource = (ProfileList.SelectedItem as AppProfile)?.Apps;
    }

    private async void InstallButton_Click(object sender, RoutedEventArgs e)
    {
        var profile = ProfileList.SelectedItem as AppProfile;
        if (profile?.Apps == null || profile.Apps.Count == 0)
        {
            LogBox.Text = "No profile with apps is selected; nothing to install.";
            return;
        }

        InstallButton.IsEnabled = false;
        LogBox.Clear();
        foreach (var app in profile.Apps)
        {
            var result = await WingetService.InstallAppAsync(app);
            LogBox.AppendText($"{app}: {(result.Success ? "succeeded" : "failed")} (exit code {result.ExitCode})\n{result.Output}\n");
            if (!string.IsNullOrEmpty(result.Error))
            {
                LogBox.AppendText($"Error: {result.Error}\n");
            }
        }
        InstallButton.IsEnabled = true;
    }
}
