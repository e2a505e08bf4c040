/*
 * Tests app startup and config reading. The assembly attribute makes the headless tests use
 * BuildAvaloniaApp, which starts App on the headless platform. One test runs startup with a
 * desktop lifetime and checks the main window and its view model. The other test checks ConfigFile
 * against a temporary configuration folder.
 */
using System;
using System.IO;
using ASignClientAvalonia.Classes;
using ASignClientAvalonia.ViewModels;
using ASignClientAvalonia.Views;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(ASignClientAvalonia.Tests.AppTests))]

namespace ASignClientAvalonia.Tests
{
    public class AppTests
    {
        public static AppBuilder BuildAvaloniaApp()
        {
            return AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
        }

        [AvaloniaFact]
        public void StartShowsMainWindowWithMainViewModel()
        {
            var desktop = new ClassicDesktopStyleApplicationLifetime();
            new App { ApplicationLifetime = desktop }.OnFrameworkInitializationCompleted();

            var window = Assert.IsType<MainWindow>(desktop.MainWindow);
            Assert.IsType<MainViewModel>(window.DataContext);
        }

        [Fact]
        public void ConfigFileReadsLogpathOrGivesNull()
        {
            var home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // On Linux, ApplicationData follows XDG_CONFIG_HOME. Pointing it at a GUID-named
            // folder that doesn't exist yet means there is no config file, so logpath stays null.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Assert.Null(new ConfigFile().logpath);

            Directory.CreateDirectory(Path.Combine(home, "ASignClient"));
            File.WriteAllText(Path.Combine(home, "ASignClient", "config"), "other=1\nlogpath=/tmp/logs\n");
            Assert.Equal("/tmp/logs", new ConfigFile().logpath);
        }
    }
}
