// Squirrel.Windows stand-in (see README).
using System;
using System.Collections.Generic;

namespace Squirrel
{
    public static class SquirrelAwareApp
    {
        // Squirrel starts the app with one of these arguments and a version; the app exits once handled.
        public static void HandleEvents(Action<Version> onInitialInstall = null, Action<Version> onAppUpdate = null, Action<Version> onAppUninstall = null)
        {
            var args = Environment.GetCommandLineArgs();
            var handlers = new Dictionary<string, Action<Version>>
            {
                ["--squirrel-install"] = onInitialInstall,
                ["--squirrel-updated"] = onAppUpdate,
                ["--squirrel-uninstall"] = onAppUninstall
            };
            if (args.Length < 3 || !handlers.TryGetValue(args[1], out var handler))
            {
                return;
            }

            handler?.Invoke(new Version(args[2]));
            Environment.Exit(0);
        }
    }
}
