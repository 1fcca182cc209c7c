/*
 * Manages this application's registration as a URL handler in the current user's registry hive.
 * RegisterSchemes writes a scheme key and a ProgId key for each scheme, plus a Capabilities key
 * listed under RegisteredApplications. CheckAndLaunchRegistration relaunches the executable
 * elevated when the mailto ProgId's open command does not point here. CheckMailto reads the user's
 * mailto choice, and ResetDefault clears it and opens a mailto link. Registry and process errors
 * are swallowed.
 */
using LorlaZo.Lib.Helpers;
using LorlaZo.Lib.Infrastructure;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LorlaZo.Lib.Services
{
    internal class RegistryService : IRegistryService
    {
        private readonly IAppConstants appConstants;
        private readonly ITextHelpers textHelpers;
        private readonly string executablePath;
        /// <summary>
        /// Set by an elevated launch or a reset, and read by CheckMailto. While it is null,
        /// GetValueOrDefault yields DateTime.MinValue, so the cooldown cannot apply before the
        /// first attempt.
        /// </summary>
        private DateTime? lastRegistrationAttempt;

        public RegistryService(
            IAppConstants appConstants,
            ITextHelpers textHelpers)
        {
            Ensure.Argument.IsNotNull(appConstants, nameof(appConstants));
            Ensure.Argument.IsNotNull(textHelpers, nameof(textHelpers));

            this.appConstants = appConstants;
            this.textHelpers = textHelpers;
            // Path of the running assembly, used to relaunch and written into the command lines
            // and icon paths.
            executablePath = Assembly.GetExecutingAssembly().Location;
        }

        public void CheckAndLaunchRegistration()
        {
            CheckAndLaunch(appConstants.ParameterRegisterSchemes, new string[] { "lorlazo", "front-mailto", "mailto" });
        }

        public void RegisterSchemes()
        {
            RegisterSchemes(new string[] { "lorlazo", "front-mailto", "mailto" });
        }

        public bool CheckMailto()
        {
            // Cooldown to prevent registration loops
            if ((DateTime.UtcNow - lastRegistrationAttempt.GetValueOrDefault()) < TimeSpan.FromSeconds(5))
            {
                return true;
            }

            // UserChoice holds the ProgId the user picked for mailto; a missing key or value
            // counts as not default.
            using (var userChoice = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\mailto\UserChoice"))
            {
                if (userChoice?.GetValue("ProgId") is string value && value == "Front.AssocUrl.Mailto")
                {
                    return true;
                }
            }

            return false;
        }

        public void ResetDefault()
        {
            try
            {
                // The time is stamped before deleting, so a check made during the reset reports
                // true.
                lastRegistrationAttempt = DateTime.UtcNow;
                // Both the roaming and the local UserChoice keys are removed; with
                // throwOnMissingSubKey false, a missing key is a no-op.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\Windows\Roaming\OpenWith\UrlAssociations\mailto\UserChoice", throwOnMissingSubKey: false);
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\mailto\UserChoice", throwOnMissingSubKey: false);

                // Starting a mailto URL hands it to whatever the shell now treats as the mailto
                // handler.
                Process.Start("mailto:default");
            }
            catch
            {
            }
        }

        private void CheckAndLaunch(string launchArgs, params string[] schemes)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\Front.AssocUrl.Mailto\shell\open\command"))
            {
                // If the open command's default value already contains this executable's path, no
                // elevated launch happens.
                if (key?.GetValue(string.Empty) is string value && value.Contains(executablePath))
                {
                    return;
                }
            }

            // ShellExecute with the runas verb requests elevation. If the user declines,
            // Process.Start throws and lastRegistrationAttempt stays unchanged.
            var start = new ProcessStartInfo
            {
                UseShellExecute = true,
                WorkingDirectory = Environment.CurrentDirectory,
                FileName = executablePath,
                Verb = "runas",
                Arguments = launchArgs
            };

            try
            {
                Process.Start(start);
                lastRegistrationAttempt = DateTime.UtcNow;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes three groups of keys in order; the early returns below keep the earlier groups in
        /// place if a later key cannot be created.
        /// </summary>
        private void RegisterSchemes(params string[] schemes)
        {
            try
            {
                foreach (var scheme in schemes)
                {
                    var key = Registry.CurrentUser.OpenSubKey(@"Software\Classes", writable: true)?.CreateSubKey(scheme);
                    if (key != null)
                    {
                        // A default value of "URL:scheme" plus a "URL Protocol" value is what
                        // marks a key as a URL protocol handler for the shell.
                        key.SetValue(string.Empty, $"URL:{scheme}");
                        key.SetValue("URL Protocol", string.Empty);

                        // ",0" selects the first icon resource in the executable, and the shell
                        // replaces "%1" in the command with the full URL being opened.
                        key.CreateSubKey("DefaultIcon")?.SetValue(string.Empty, $"{executablePath},0");
                        key.CreateSubKey(@"shell\open\command")?.SetValue(string.Empty, $"\"{executablePath}\" \"%1\"");
                    }
                }

                foreach (var scheme in schemes)
                {
                    // Writes one ProgId key per scheme, named with CapitalizeFirstLetter applied
                    // to the scheme; UrlAssociations below and CheckMailto rely on these names.
                    var key = Registry.CurrentUser.OpenSubKey(@"Software\Classes", writable: true)?.CreateSubKey($"Front.AssocUrl.{textHelpers.CapitalizeFirstLetter(scheme)}");
                    if (key != null)
                    {
                        key.SetValue(string.Empty, $"URL:{scheme}");

                        key.CreateSubKey("DefaultIcon")?.SetValue(string.Empty, $"{executablePath},0");
                        key.CreateSubKey(@"shell\open\command")?.SetValue(string.Empty, $"\"{executablePath}\" \"%1\"");
                    }
                }

                var capabilities = Registry.CurrentUser.CreateSubKey(@"Software\Front\Application\Capabilities");
                if (capabilities == null)
                {
                    return;
                }
                capabilities.SetValue("ApplicationDescription", "Your all-in-one, collaborative email client.");
                var urlAssociations = capabilities.CreateSubKey("UrlAssociations");
                if (urlAssociations == null)
                {
                    return;
                }
                foreach (var scheme in schemes)
                {
                    // Maps each scheme to its ProgId, so this naming must match the ProgId keys
                    // written above.
                    urlAssociations.SetValue(scheme, $"Front.AssocUrl.{textHelpers.CapitalizeFirstLetter(scheme)}");
                }
                // Registering the Capabilities path under RegisteredApplications is what lets
                // Windows offer the app as a default-app choice.
                Registry.CurrentUser.OpenSubKey(@"Software\RegisteredApplications", writable: true)?.SetValue("Front.Application.1.0", @"Software\Front\Application\Capabilities");
            }
            catch
            {
            }
        }

        /// <summary>
        /// COM import of the shell's association UI class; because the interface names it as its
        /// CoClass, constructing the interface creates this object.
        /// </summary>
        [ComImport, ClassInterface(ClassInterfaceType.None), Guid("1968106d-f3b5-44cf-890e-116fcb9ecef1"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
        public sealed class ApplicationAssociationRegistrationUI : IApplicationAssociationRegistrationUI
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            public extern void LaunchAdvancedAssociationUI([MarshalAs(UnmanagedType.LPWStr)] string appRegistryName);
        }

        [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("1f76a169-f994-40ac-8fc8-0959e8874710"), CoClass(typeof(ApplicationAssociationRegistrationUI)), TypeLibImportClass(typeof(ApplicationAssociationRegistrationUI))]
        public interface IApplicationAssociationRegistrationUI
        {
            void LaunchAdvancedAssociationUI([MarshalAs(UnmanagedType.LPWStr)] string appRegistryName);
        }
    }
}
