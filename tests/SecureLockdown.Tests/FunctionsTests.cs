/*
 * Exercises the Functions helpers directly against the registry and real processes: the password
 * check, applying and removing the lockdown policy values, starting and watching the master
 * process, the keep-running timer, moving the registration value, and the UAC and run-on-startup
 * flags. Settings go in through the base class's SaveSettings and are read back with ReadValue.
 * The master process id and the support flag are static fields on wndMainWindow that Functions
 * writes and the tests read. Keep-running timers are taken out through reflection and disposed, so
 * a restart loop does not go on after its test.
 */
using System;
using Microsoft.Win32;
using Xunit;

namespace SecureLockdown.Tests
{
    public class FunctionsTests : TestBase
    {
        /// <summary>
        /// xUnit builds a new test-class object for each fact, so every test gets its own Functions
        /// instance.
        /// </summary>
        private readonly Functions funcs = new Functions();

        [Fact]
        public void PasswordIsEmptyUntilOneIsSaved()
        {
            // With no password stored, only the empty string passes, so an empty entry unlocks
            // until a password is saved.
            Assert.True(funcs.ValidatePassword(""));
            Assert.False(funcs.ValidatePassword("guess"));

            // Once a password exists the empty string no longer passes, and the check is
            // case-sensitive: "Secret" fails against "secret".
            SaveSettings("Password", "secret");
            Assert.True(funcs.ValidatePassword("secret"));
            Assert.False(funcs.ValidatePassword(""));
            Assert.False(funcs.ValidatePassword("Secret"));
        }

        [Fact]
        public void EnableAppliesChosenPoliciesAndDisableRemovesThemAll()
        {
            // NoEaseOfAccess is 0 to show that a zero setting leaves its policy value unwritten.
            // Each setting of 1 maps to a policy value with another name: NoFastUserSwitching
            // becomes HideFastUserSwitching, LogoffShutdown becomes NoClose and NoHelpAndSupport
            // becomes NoSMHelp.
            SaveSettings("NoFastUserSwitching", 1, "LogoffShutdown", 1, "NoEaseOfAccess", 0, "NoHelpAndSupport", 1,
                "NoFuncKeys", 1, "RunAsShell", 1);

            funcs.EnableSecureLockdown();
            Assert.True(funcs.IsSecureLockdownEnabled());
            Assert.Equal(1, ReadValue(Registry.LocalMachine, SystemPolicies, "HideFastUserSwitching"));
            Assert.Equal(1, ReadValue(Registry.LocalMachine, ExplorerPolicies, "NoClose"));
            Assert.Equal(1, ReadValue(Registry.LocalMachine, ExplorerPolicies, "NoSMHelp"));
            Assert.Null(ReadValue(Registry.LocalMachine, ExplorerPolicies, "NoEaseOfAccess"));
            // Per-user settings land under CurrentUser: NoFuncKeys becomes NoWinKeys, and
            // RunAsShell becomes a Winlogon Shell value whose content is only checked to exist.
            Assert.Equal(1, ReadValue(Registry.CurrentUser, ExplorerPolicies, "NoWinKeys"));
            Assert.NotNull(ReadValue(Registry.CurrentUser, Winlogon, "Shell"));

            funcs.DisableSecureLockdown();
            Assert.False(funcs.IsSecureLockdownEnabled());
            // Disable must leave no value in any of the three keys under either hive, not just the
            // ones Enable wrote. A key that is absent counts as empty.
            foreach (RegistryKey root in new[] { Registry.LocalMachine, Registry.CurrentUser })
            {
                foreach (string key in new[] { SystemPolicies, ExplorerPolicies, Winlogon })
                    Assert.Empty(root.OpenSubKey(key) == null ? new string[0] : root.OpenSubKey(key).GetValueNames());
            }
        }

        [Fact]
        public void MasterProcessIsRecordedUntilItExits()
        {
            // sleep 0.5 stays alive long enough for the running check, and the wait then allows up
            // to 5000 ms for it to exit. The recorded name is the bare executable name, without
            // its path.
            funcs.StartMasterProcess("/bin/sleep", "0.5", "/tmp");
            Assert.True(wndMainWindow.MasterProcessId > 0);
            Assert.Equal("sleep", wndMainWindow.MasterProcessName);
            Assert.True(funcs.IsMasterProcessRunning());
            Assert.True(WaitFor(() => !funcs.IsMasterProcessRunning(), 5000));

            // A path that can't be started sets the recorded id to -1 instead of keeping the
            // previous sleep's id, so the running check reports false.
            funcs.StartMasterProcess("/no/such/program", "", "");
            Assert.Equal(-1, wndMainWindow.MasterProcessId);
            Assert.False(funcs.IsMasterProcessRunning());
        }

        [Fact]
        public void KeepRunningRestartsTheMasterApplicationOutsideSupportMode()
        {
            // /bin/true exits at once, so any restart by the keep-running timer shows up as a new
            // process id.
            SaveSettings("MasterAppPath", "/bin/true", "MasterAppArguments", "", "MasterAppKeepRunning", 1);

            // In support mode the timer must not restart the process: after 1500 ms the id still
            // equals the first one.
            wndMainWindow.IsSupportActive = true;
            funcs.RunMasterProcess();
            int first = wndMainWindow.MasterProcessId;
            Assert.True(first > 0);
            System.Threading.Thread.Sleep(1500);
            Assert.Equal(first, wndMainWindow.MasterProcessId);
            // The first instance's timer is disposed before a second Functions starts its own, so
            // only one timer drives restarts in the next half.
            Get<System.Threading.Timer>(funcs, "_KeepRunningTimer").Dispose();

            wndMainWindow.IsSupportActive = false;
            Functions restarting = new Functions();
            restarting.RunMasterProcess();
            int second = wndMainWindow.MasterProcessId;
            // With support mode off, the same settings must produce a new id within 3000 ms.
            Assert.True(WaitFor(() => wndMainWindow.MasterProcessId != second, 3000));
            Get<System.Threading.Timer>(restarting, "_KeepRunningTimer").Dispose();
        }

        [Fact]
        public void RegistrationValueMovesToHKLMAndAutoRegistrationKeyIsRead()
        {
            SaveSettings("Registration", "encrypted");
            // The move copies the value saved in the user settings into the machine key and
            // removes the user copy. With nothing else saved, DoSecureLockdownSettingsExist then
            // reports false.
            funcs.MoveRegistrationKeyValToHKLM();
            Assert.Equal("encrypted", ReadValue(Registry.LocalMachine, SettingsKey, "Registration"));
            Assert.Null(ReadValue(Registry.CurrentUser, SettingsKey, "Registration"));
            Assert.False(funcs.DoSecureLockdownSettingsExist());

            // A missing auto-registration key gives null, not an empty string. Once written under
            // LocalMachine, it comes back as written.
            Assert.Null(funcs.GetAutoRegistrationKey());
            Registry.LocalMachine.CreateSubKey(SettingsKey).SetValue("AutoRegistrationKey", "key");
            Assert.Equal("key", funcs.GetAutoRegistrationKey());
        }

        [Fact]
        public void UacAndStartupFlagsNeedTheValueOne()
        {
            // A missing EnableLUA counts as UAC off, and 1 in the machine's system policies counts
            // as on. MasterAppRunOnStartup likewise reads 0 as false and 1 as true.
            Assert.False(funcs.isUACEnabled());
            Registry.LocalMachine.CreateSubKey(SystemPolicies).SetValue("EnableLUA", 1);
            Assert.True(funcs.isUACEnabled());

            SaveSettings("MasterAppRunOnStartup", 0);
            Assert.False(funcs.IsRunOnStartup());
            SaveSettings("MasterAppRunOnStartup", 1);
            Assert.True(funcs.IsRunOnStartup());
        }
    }
}
