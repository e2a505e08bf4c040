/*
 * Starts the app: it exits at once if another process of the same name is running, sets up DEBUG
 * file logging from a per-platform source, then attaches a main window or view bound to a new
 * MainViewModel. Windows reads the log directory from a registry Trace key and Linux reads it from
 * ConfigFile; other platforms get no file logging.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ASignClientAvalonia.Classes;
using ASignClientAvalonia.ViewModels;
using ASignClientAvalonia.Views;
using SolviDor.Logging;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Microsoft.Win32;

namespace ASignClientAvalonia
{
    public class App : Application
    {
        public override void Initialize()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public override void OnFrameworkInitializationCompleted()
        {
            checkIfRunning();

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                try
                {
                    // The per-user key wins, and the machine-wide key is read only when the
                    // per-user key is absent. Any exception in this block is swallowed, and
                    // startup goes on without file logging.
                    var traceKey = Registry.CurrentUser.OpenSubKey("Software")?.OpenSubKey("A-Trust GmbH")
                        ?.OpenSubKey("a.sign Client")?.OpenSubKey("Trace");
                    if (traceKey == null)
                    {
                        traceKey = Registry.LocalMachine.OpenSubKey("Software")?.OpenSubKey("A-Trust GmbH")
                            ?.OpenSubKey("a.sign Client")?.OpenSubKey("Trace");
                    }

                    if (traceKey != null)
                    {
                        // Only the directory part of the Filename value is kept and passed on as
                        // the log location.
                        var logDirectory = Path.GetDirectoryName((string)traceKey.GetValue("Filename"));
                        MetaLogging.Instance().InitFileLogging("DEBUG", "ASignClient", logDirectory, false);
                    }
                }
                catch
                {
                }
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                // Unlike the Windows branch, errors raised here are not caught.
                var configFile = new ConfigFile();
                var logPath = configFile.logpath;
                MetaLogging.Instance().InitFileLogging("DEBUG", "ASignClient", logPath, false);
            }

            if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            {
                desktop.MainWindow = new MainWindow
                {
                    DataContext = new MainViewModel()
                };
            }
            else if (ApplicationLifetime is ISingleViewApplicationLifetime singleView)
            {
                singleView.MainView = new MainView
                {
                    DataContext = new MainViewModel()
                };
            }

            base.OnFrameworkInitializationCompleted();
        }

        private static void checkIfRunning()
        {
            // The list includes this process, so a count above one means another copy is running.
            // This one then exits with code 0 before logging or any window is set up.
            var processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
            if (processes != null && processes.Count() > 1)
            {
                System.Environment.Exit(0);
            }
        }
    }
}
