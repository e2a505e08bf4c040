/*
 * Starts the desktop app. Main builds an Avalonia app that detects the platform and logs to trace,
 * then runs it with a classic desktop lifetime.
 */
using System;
using Avalonia;

namespace ASignClientAvalonia
{
    internal class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
        }

        public static AppBuilder BuildAvaloniaApp()
        {
            return AppBuilder.Configure<App>().UsePlatformDetect().LogToTrace();
        }
    }
}
