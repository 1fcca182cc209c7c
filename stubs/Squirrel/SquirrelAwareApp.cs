// Squirrel.Windows stand-in.
using System;

namespace Squirrel
{
    public static class SquirrelAwareApp
    {
        // Squirrel starts the app with one of these arguments and a version; the app exits once it is handled.
        public static void HandleEvents(Action<Version> onInitialInstall = null, Action<Version> onAppUpdate = null, Action<Version> onAppUninstall = null)
        {
            var args = Environment.GetCommandLineArgs();
            var index = args.Length == 3 ? Array.IndexOf(new[] { "--squirrel-install", "--squirrel-updated", "--squirrel-uninstall" }, args[1]) : -1;
            if (index >= 0)
            {
                new[] { onInitialInstall, onAppUpdate, onAppUninstall }[index]?.Invoke(new Version(args[2]));
                Environment.Exit(0);
            }
        }
    }
}
