using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows.Forms;
using Alnenix.Licensing.Client;
using Microsoft.Win32;

namespace SecureLockdown
{
    public class Functions
    {
        private const string _AppName = "SecureLockdown_v2";
        private const string _SettingsKey = @"Software\Alnenix\" + _AppName;
        private const string _EnabledValue = "SecureLockdownEnabled";
        private const string _ExplorerPolicies = @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer";
        private const string _SystemPolicies = @"Software\Microsoft\Windows\CurrentVersion\Policies\System";
        private const string _Winlogon = @"Software\Microsoft\Windows NT\CurrentVersion\Winlogon";

        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;
        private const int SW_MAXIMIZE = 3;
        private const uint EWX_LOGOFF = 0;

        // Saved system option, then the Windows policy key and value it sets while lockdown is on.
        // The red ("Machine Level") options go under HKLM, "No Special Keys" under HKCU.
        private static readonly string[,] _MachinePolicies =
        {
            { "NoFastUserSwitching", _SystemPolicies, "HideFastUserSwitching" },
            { "LogoffShutdown", _ExplorerPolicies, "NoClose" },
            { "NoEaseOfAccess", _ExplorerPolicies, "NoEaseOfAccess" },
            { "NoHelpAndSupport", _ExplorerPolicies, "NoSMHelp" },
        };
        private static readonly string[,] _UserPolicies =
        {
            { "NoFuncKeys", _ExplorerPolicies, "NoWinKeys" },
        };

        private static System.Threading.Timer _KeepRunningTimer;

        [DllImport("user32.dll", EntryPoint = "FindWindowA", CharSet = CharSet.Ansi)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool ExitWindowsEx(uint uFlags, uint dwReason);

        public bool isAdministrator()
        {
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Moves a Registration value left under the user's settings key to HKLM, where the
        /// licensing library reads it.
        /// </summary>
        public void MoveRegistrationKeyValToHKLM()
        {
            RegistryKey userKey = Registry.CurrentUser.OpenSubKey(_SettingsKey, true);
            if (userKey == null)
                return;

            object registration = userKey.GetValue("Registration");
            if (registration != null)
            {
                RegistryKey machineKey = Registry.LocalMachine.CreateSubKey(_SettingsKey);
                machineKey.SetValue("Registration", registration, RegistryValueKind.String);
                machineKey.Close();
                userKey.DeleteValue("Registration", false);
            }
            userKey.Close();
        }

        public bool IsRegistrationRequired()
        {
            return true;
        }

        /// <summary>
        /// The product key an installer left for automatic registration, or null.
        /// </summary>
        public string GetAutoRegistrationKey()
        {
            return GetValue(Registry.LocalMachine, _SettingsKey, "AutoRegistrationKey") as string;
        }

        public string GetMachineID()
        {
            return RegistrationManager.GetCurrentMachineId(_AppName);
        }

        public string GetSystemSerialNo()
        {
            string serialNo = "none";
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BIOS");
                foreach (ManagementObject obj in searcher.Get())
                {
                    serialNo = (string)obj["SerialNumber"] ?? "none";
                    break;
                }
            }
            catch
            {
                serialNo = "serial-error";
            }
            return serialNo.Trim();
        }

        public bool DoSecureLockdownSettingsExist()
        {
            return GetSetting("MasterAppPath") != null;
        }

        /// <summary>
        /// With no password saved yet, only an empty entry is valid. A password is saved as
        /// "salt:hash" (see HashPassword); one saved in plain text by an earlier version still counts.
        /// </summary>
        public bool ValidatePassword(string password)
        {
            string saved = GetSetting("Password") as string;
            if (String.IsNullOrEmpty(saved))
                return password == "";

            string[] saltAndHash = saved.Split(':');
            try
            {
                if (saltAndHash.Length == 2)
                    return saltAndHash[1] == HashPassword(password, Convert.FromBase64String(saltAndHash[0]));
            }
            catch (FormatException)
            {
            }
            return password == saved;
        }

        /// <summary>
        /// The form in which a password is saved: a random salt and the password's PBKDF2 hash.
        /// </summary>
        public string HashPassword(string password)
        {
            byte[] salt = new byte[16];
            new RNGCryptoServiceProvider().GetBytes(salt);
            return Convert.ToBase64String(salt) + ":" + HashPassword(password, salt);
        }

        private static string HashPassword(string password, byte[] salt)
        {
            return Convert.ToBase64String(new Rfc2898DeriveBytes(password, salt, 10000, HashAlgorithmName.SHA256).GetBytes(32));
        }

        public bool CheckForChanges()
        {
            return wndMainWindow.isChanged;
        }

        public bool IsSecureLockdownEnabled()
        {
            return IsSettingOn(_EnabledValue);
        }

        public void EnableSecureLockdown()
        {
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(_SettingsKey);
            settings.SetValue(_EnabledValue, 0x00000001, RegistryValueKind.DWord);
            settings.Close();

            SetPolicies(Registry.LocalMachine, _MachinePolicies, true);
            SetPolicies(Registry.CurrentUser, _UserPolicies, true);

            if (IsSettingOn("RunAsShell"))
            {
                RegistryKey winlogon = Registry.CurrentUser.CreateSubKey(_Winlogon);
                winlogon.SetValue("Shell", Application.ExecutablePath, RegistryValueKind.String);
                winlogon.Close();
            }

            DisableTaskbar();
            DisableDesktop();
        }

        public void DisableSecureLockdown()
        {
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(_SettingsKey);
            settings.SetValue(_EnabledValue, 0x00000000, RegistryValueKind.DWord);
            settings.Close();

            SetPolicies(Registry.LocalMachine, _MachinePolicies, false);
            SetPolicies(Registry.CurrentUser, _UserPolicies, false);

            RegistryKey winlogon = Registry.CurrentUser.OpenSubKey(_Winlogon, true);
            if (winlogon != null)
            {
                winlogon.DeleteValue("Shell", false);
                winlogon.Close();
            }

            ShowWindowsTaskbar();
        }

        private void SetPolicies(RegistryKey root, string[,] policies, bool enable)
        {
            for (int i = 0; i < policies.GetLength(0); i++)
            {
                if (enable)
                {
                    if (!IsSettingOn(policies[i, 0]))
                        continue;

                    RegistryKey key = root.CreateSubKey(policies[i, 1]);
                    key.SetValue(policies[i, 2], 0x00000001, RegistryValueKind.DWord);
                    key.Close();
                }
                else
                {
                    RegistryKey key = root.OpenSubKey(policies[i, 1], true);
                    if (key == null)
                        continue;

                    key.DeleteValue(policies[i, 2], false);
                    key.Close();
                }
            }
        }

        public bool isUACEnabled()
        {
            return IsOne(GetValue(Registry.LocalMachine, _SystemPolicies, "EnableLUA"));
        }

        public bool IsRunOnStartup()
        {
            return IsSettingOn("MasterAppRunOnStartup");
        }

        public void StartMasterProcess(string path, string arguments, string workingDir)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(path, arguments);
                if (!String.IsNullOrEmpty(workingDir))
                    psi.WorkingDirectory = workingDir;

                Process p = Process.Start(psi);
                wndMainWindow.MasterProcessId = p.Id;
                wndMainWindow.MasterProcessName = Path.GetFileNameWithoutExtension(path);
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("Secure Lockdown", String.Format("Unable to start {0}. Error: {1}", path, ex.Message), EventLogEntryType.Error);
                wndMainWindow.MasterProcessId = -1;
            }
        }

        public bool IsMasterProcessRunning()
        {
            if (wndMainWindow.MasterProcessId <= 0)
                return false;

            try
            {
                return !Process.GetProcessById(wndMainWindow.MasterProcessId).HasExited;
            }
            catch
            {
                return false;
            }
        }

        public void MaximizeMasterProcess()
        {
            try
            {
                ShowWindow(Process.GetProcessById(wndMainWindow.MasterProcessId).MainWindowHandle, SW_MAXIMIZE);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts the saved master application; with Keep Running, it is checked every 10 s,
        /// restarted when it has stopped (unless support mode is active) and kept maximized.
        /// </summary>
        public void RunMasterProcess()
        {
            string path = GetSetting("MasterAppPath") as string;
            if (String.IsNullOrEmpty(path))
                return;

            string arguments = GetSetting("MasterAppArguments") as string ?? "";
            string workingDir = GetSetting("MasterWorkingDir") as string;
            StartMasterProcess(path, arguments, workingDir);

            if (!IsSettingOn("MasterAppKeepRunning"))
                return;

            bool keepMaximized = IsSettingOn("MasterAppKeepMaximized");
            _KeepRunningTimer = new System.Threading.Timer(delegate(object state)
                {
                    if (wndMainWindow.IsSupportActive)
                        return;

                    if (!IsMasterProcessRunning())
                        StartMasterProcess(path, arguments, workingDir);
                    else if (keepMaximized)
                        MaximizeMasterProcess();
                }, null, 1000, 10000);
        }

        public void DisableTaskbar()
        {
            ShowWindow(FindWindow("Shell_TrayWnd", null), SW_HIDE);
        }

        public void DisableDesktop()
        {
            ShowWindow(FindWindow("Progman", null), SW_HIDE);
        }

        public void ShowWindowsTaskbar()
        {
            ShowWindow(FindWindow("Shell_TrayWnd", null), SW_SHOW);
            ShowWindow(FindWindow("Progman", null), SW_SHOW);
        }

        public void BringSLToFront(string title)
        {
            SetForegroundWindow(FindWindow(null, title));
        }

        public void SystemLogoff()
        {
            ExitWindowsEx(EWX_LOGOFF, 0);
        }

        public void LaunchCircleDock()
        {
            LaunchCompanion("CircleDock.exe");
        }

        public void LaunchIELockdown()
        {
            LaunchCompanion("IELockdown.exe");
        }

        private void LaunchCompanion(string fileName)
        {
            try
            {
                Process.Start(Path.Combine(Application.StartupPath, fileName));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to start " + fileName + ".\n" + ex.Message, "Secure Lockdown");
            }
        }

        private static object GetValue(RegistryKey root, string keyName, string name)
        {
            RegistryKey key = root.OpenSubKey(keyName, false);
            if (key == null)
                return null;

            object value = key.GetValue(name);
            key.Close();
            return value;
        }

        private static bool IsOne(object value)
        {
            return value is int && (int)value == 1;
        }

        private object GetSetting(string name)
        {
            return GetValue(Registry.CurrentUser, _SettingsKey, name);
        }

        private bool IsSettingOn(string name)
        {
            return IsOne(GetSetting(name));
        }
    }
}
