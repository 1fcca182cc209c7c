/*
 * Wires up Squirrel install and update handling. Initialize runs at startup: it handles install,
 * update and uninstall hook events by creating or removing the shortcut. It then starts an update
 * check ten seconds later without waiting for it. One UpdateManager serves both jobs and is
 * released in Dispose.
 */
using LorlaZo.Lib.Infrastructure;
using Squirrel;
using System;
using System.Threading.Tasks;

namespace LorlaZo.Lib.Services
{
    internal class UpdateService : IUpdateService, IDisposable
    {
        private readonly UpdateManager manager;

        public UpdateService(IAppConstants appConstants)
        {
            Ensure.Argument.IsNotNull(appConstants, nameof(appConstants));

            manager = new UpdateManager(appConstants.UpdateUrl);
        }

        public void Initialize()
        {
            SquirrelAwareApp.HandleEvents(
                onInitialInstall: v => manager.CreateShortcutForThisExe(),
                onAppUpdate: v => manager.CreateShortcutForThisExe(),
                onAppUninstall: v => manager.RemoveShortcutForThisExe()
            );

            // The task is not awaited, so Initialize returns at once and neither the delay nor the
            // update holds up startup.
            CheckForUpdatesAfterDelayAsync().ConfigureAwait(false);
        }

        private async Task CheckForUpdatesAfterDelayAsync()
        {
            await Task.Delay(TimeSpan.FromSeconds(10));
            await CheckForUpdatesAsync();
        }

        private async Task CheckForUpdatesAsync()
        {
            // UpdateApp checks the configured update URL and applies any newer release.
            await manager.UpdateApp();
        }

        public void Dispose()
        {
            manager?.Dispose();
        }
    }
}
