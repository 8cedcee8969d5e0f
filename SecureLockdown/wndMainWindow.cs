/*
 * Runs the hidden configuration window of a kiosk lockdown tool. The window starts invisible.
 * OnShown checks for administrator rights, loads settings from a per-user registry key, installs a
 * global low-level keyboard hook and resolves licensing, then either launches the configured
 * master program through funcs or tells the user lockdown is off. The window appears only through
 * the Alt+Shift+S hotkey, and its settings tabs open only after btnTry accepts the password.
 * Change handlers set the shared static isChanged flag and enable Apply; btnApply_Click validates,
 * calls saveSettings and then switches lockdown on or off through funcs. A threading timer started
 * by the Test button restarts or re-maximizes the master program while Keep Running stays checked.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Alnenix.Licensing.Client;
using Microsoft.Win32;

namespace SecureLockdown 
{
    /// <summary>
    /// The public static fields can be reached from outside this form. Within this file they link
    /// the timer callback, support mode and the Apply button.
    /// </summary>
    public class wndMainWindow : Form
    {
        /// <summary>
        /// Helper through which this form checks lockdown state, hashes and validates passwords,
        /// hides or shows the taskbar, and starts, checks and maximizes the master program.
        /// </summary>
        Functions funcs = new Functions();
        /// <summary>
        /// Each change handler in this file sets this flag, and a successful save or a restore
        /// clears it. It is static, so one flag serves the whole process, not just this form
        /// instance.
        /// </summary>
        public static bool isChanged = false;
        /// <summary>
        /// Id of the launched master program. The value -1 stops the keep-running timer and blocks
        /// support mode. btnTestMasterApp_Click resets -1 to 0 before a test run.
        /// </summary>
        public static int MasterProcessId = 0;
        public static string MasterProcessName = string.Empty;
        /// <summary>
        /// True while support mode is on. The logo double-click handler flips it and sets or clears
        /// the Support Mode label.
        /// </summary>
        public static bool IsSupportActive = false;

        /// <summary>
        /// Hook type passed to SetWindowsHookEx. 13 is the Win32 low-level keyboard hook, which
        /// sees keystrokes for the whole desktop rather than for one thread.
        /// </summary>
        private const int WH_KEYBOARD_LL = 13;
        /// <summary>
        /// Keep-running timer created by the Test button. Pressing Test again disposes the old
        /// timer and replaces it, and killTestTimer disposes it when testing stops.
        /// </summary>
        private System.Threading.Timer serviceTimer;
        /// <summary>
        /// Serves both as the registry subkey name under the current user's Software key and as the
        /// product name given to RegistrationManager. Changing it points both the settings and the
        /// license lookups at a different entry.
        /// </summary>
        private string _AppName = "SecureLockdown_v2";
        /// <summary>
        /// Current license registration, assigned in OnShown. The hotkey handler reads it whenever
        /// registration is required.
        /// </summary>
        private Registration _Reg;

        /// <summary>
        /// Holds the hook delegate for as long as the form lives. Native code keeps only a function
        /// pointer, so without this reference the garbage collector could reclaim the delegate
        /// while Windows still calls it.
        /// </summary>
        private lowLevelKeyboardProcDelegate mHookProc;
        private IntPtr intLLKey;	//Keyboard low level Hook ID

        /// <summary>
        /// Designer container, disposed in Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox chkSecureLockdown;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnTry;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.TabControl tabCtrlMain;
        private System.Windows.Forms.TabPage tabMainPage1;
        private System.Windows.Forms.TabPage tabMainPage2;
        private System.Windows.Forms.TextBox txtArguments;
        private System.Windows.Forms.Label lblArguments;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnFindPath;
        private System.Windows.Forms.CheckBox chkKeepRunning;
        private System.Windows.Forms.CheckBox chkRunOnStartup;
        private System.Windows.Forms.TabPage tabMainAbout;
        private System.Windows.Forms.PictureBox picAlnenixLogo;
        private System.Windows.Forms.Label txtAboutCopy1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label txtAboutCopy2;
        private System.Windows.Forms.Label lblSerialNo;
        private System.Windows.Forms.Label lblSerialNolbl;
        private System.Windows.Forms.Label lblAboutVer;
        private System.Windows.Forms.Label lblConfirmPass;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.TextBox txtConfirmPass;
        private System.Windows.Forms.TextBox txtNewPass;
        private System.Windows.Forms.Button btnTestMasterApp;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.Label txtTimerStatus;
        private System.Windows.Forms.Button btnDeactivate;
        private System.Windows.Forms.CheckBox chkKeepMaximized;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkRunAsShell;
        private System.Windows.Forms.TabPage tabIE;
        private System.Windows.Forms.TextBox txtIEURL;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkNoRightClick;
        private System.Windows.Forms.CheckBox chkNoOpenDialog;
        private System.Windows.Forms.Button btnTestIE;
        private System.Windows.Forms.CheckBox chkKeepRunningIE;
        private System.Windows.Forms.CheckBox chkKeepMaximizedIE;
        private System.Windows.Forms.CheckBox chkNoNewWindow;
        private System.Windows.Forms.TabControl tabCtrlIEOptions;
        private System.Windows.Forms.TabPage tabIEPopular;
        private System.Windows.Forms.TabPage tabIEOther;
        private System.Windows.Forms.CheckBox chkNoFavoritesBar;
        private System.Windows.Forms.CheckBox chkNoCommandBar;
        private System.Windows.Forms.CheckBox chkNoFavTabsCmd;
        private System.Windows.Forms.CheckBox chkNoDownloads;
        private System.Windows.Forms.CheckBox chkNoPrinting;
        private System.Windows.Forms.CheckBox chkNoNavigation;
        private System.Windows.Forms.CheckBox chkNoMenuBar;
        private System.Windows.Forms.CheckBox chkNoSearchBox;
        private System.Windows.Forms.CheckBox chkStatusBar;
        private System.Windows.Forms.CheckBox chkLogoffShutdownIE;
        private System.Windows.Forms.TabPage tabMore;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label txtSupportMode;
        private System.Windows.Forms.TabPage tabCustomizations;
        private System.Windows.Forms.CheckBox chkLogoffShutdown;
        private System.Windows.Forms.CheckBox chkNoFuncKeys;
        private System.Windows.Forms.CheckBox chkNoFastUserSwitching;
        private System.Windows.Forms.CheckBox chkNoHelpAndSupport;
        private System.Windows.Forms.CheckBox chkNoEaseOfAccess;
        private System.Windows.Forms.Label lblCustHelp;
        private System.Windows.Forms.CheckBox chkNoHelpAndSupportIE;
        private System.Windows.Forms.CheckBox chkNoEaseOfAccessIE;
        private System.Windows.Forms.CheckBox chkNoFastUserSwitchingIE;
        private System.Windows.Forms.CheckBox chkNoFuncKeysIE;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkKioskMode;
        private System.Windows.Forms.CheckBox chkFixedBarsMenus;
        private System.Windows.Forms.TextBox txtMachineID;
        private System.Windows.Forms.Label lblMachineID;
        private System.Windows.Forms.GroupBox grpAppConfig;
        private System.Windows.Forms.GroupBox grpSysOptions;
        private System.Windows.Forms.Button btnConfigCircleDock;
        private System.Windows.Forms.Button btnConfigIELockdown;
        private System.Windows.Forms.Label lblWorkingDir;
        private System.Windows.Forms.TextBox txtWorkingDir;
        private System.Windows.Forms.CheckBox chkNoBrowserClose;
        private System.Windows.Forms.GroupBox grpIEConfig;
        private System.Windows.Forms.CheckBox chkPrivateBrowsing;
        private System.Windows.Forms.Label lblDelaySec;
        private System.Windows.Forms.Label lblDelay;
        /// <summary>
        /// Startup delay in seconds, limited to 0 through 10000 by InitializeComponent. It is
        /// enabled only while Run on Startup is checked.
        /// </summary>
        private System.Windows.Forms.NumericUpDown noUpDwnDelay;

        /// <summary>
        /// Passing IntPtr.Zero returns the handle of the running executable's module, which
        /// keyboardHook passes as the hook's module.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetModuleHandle(IntPtr path);
        /// <summary>
        /// With dwThreadId 0 the hook is global to the desktop, which Windows requires for
        /// low-level keyboard hooks.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowsHookExA", CharSet = CharSet.Ansi)]
        private static extern IntPtr SetWindowsHookEx(int idHook, lowLevelKeyboardProcDelegate lpfn, IntPtr hMod, int dwThreadId);
        [DllImport("user32.dll")]
        private static extern IntPtr UnhookWindowsHookEx(IntPtr hHook);
        /// <summary>
        /// Passes a keystroke on to the next hook in the chain. lowLevelKeyboardProc calls it for
        /// each keystroke it does not swallow, so other hooks and programs still receive those
        /// keys.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern int CallNextHookEx(int hHook, int nCode, IntPtr wParam, ref KBDLLHOOKSTRUCT lParam);

        /// <summary>
        /// Mirrors the native low-level keyboard structure field by field. Sequential layout keeps
        /// the offsets matching, and the private fields are never read but still take their space,
        /// so that vkCode and flags line up.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct KBDLLHOOKSTRUCT
        {
            public int vkCode;
            int scanCode;
            public int flags;
            int time;
            IntPtr dwExtraInfo;
        }

        /// <summary>
        /// Signature Windows calls for each keyboard event. lParam refers to the native structure
        /// by reference.
        /// </summary>
        private delegate int lowLevelKeyboardProcDelegate(int nCode, IntPtr wParam, ref KBDLLHOOKSTRUCT lParam);

        /// <summary>
        /// Registers Alt+Shift+S as the way to reveal the window, because the designer gives the
        /// form zero opacity and no taskbar button. Also sets up tooltips.
        /// </summary>
        public wndMainWindow()
        {
            InitializeComponent();

            //setup key sequence       
            Hotkey hotkey = new Hotkey();
            hotkey.Alt = true;
            hotkey.Shift = true;
            hotkey.KeyCode = System.Windows.Forms.Keys.S;
            // The handler runs each time the hotkey fires. When registration is required, a copy
            // that is neither registered nor in trial ignores the key, so the window stays hidden.
            hotkey.Pressed += delegate(object sender, HandledEventArgs e)
                {
                    if(funcs.IsRegistrationRequired())
                    {
                        if (_Reg.IsRegistered() || _Reg.IsTrialPeriod())
                        {
                            setKeySequence();
                        }
                    }
                    else
                        setKeySequence();
                };

            // When the combination cannot be claimed, the user is told and Show is called
            // directly. The Pressed handler is then never registered, so setKeySequence cannot be
            // reached through the hotkey.
            if (!hotkey.GetCanRegister(this))
            {
                MessageBox.Show("Can not register the Alt+Shift+S key sequence.", "Secure Lockdown", MessageBoxButtons.OK);
                base.Show();                
            }
            else
            {
                hotkey.Register(this);
            }
            
            //add tooltips
            ToolTip tTip = new ToolTip();
            // Tooltip timings are in milliseconds: a tip stays 5 s, first appears after 1 s, and
            // 0.5 s passes between tips.
            tTip.AutoPopDelay = 5000;
            tTip.InitialDelay = 1000;
            tTip.ReshowDelay  = 500;
            // Force the ToolTip text to be displayed whether or not the form is active.
            tTip.ShowAlways = true;
            // Set up the ToolTip text for the Button and Checkbox.
            tTip.SetToolTip(this.btnTry, "Leave Password field empty for first time use.");
            tTip.SetToolTip(this.chkKeepMaximizedIE, "");            
        }

        /// <summary>
        /// Writes the whole configuration to the current user's application key. Each checkbox
        /// becomes a DWORD of 1 or 0; the master program's path, arguments and working directory
        /// become strings. Values are written one at a time, so a failure midway leaves the earlier
        /// values saved. The catch logs the error to the event log, reports it and closes the form.
        /// </summary>
        public void saveSettings()
        {            
            try
            {
                // CreateSubKey also opens a key that already exists, so repeated saves overwrite
                // the values in place.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Alnenix\" + _AppName);

                // An empty New Password field leaves the stored hash as it is, so Apply without a
                // new password keeps the current one. Only the hash from funcs.HashPassword is
                // stored, never the typed text.
                if (txtNewPass.Text != "")
                {
                    key.SetValue("Password", funcs.HashPassword(txtNewPass.Text), RegistryValueKind.String);
                }

                if (chkNoFastUserSwitching.Checked)
                {
                    key.SetValue("NoFastUserSwitching", 0x00000001, RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue("NoFastUserSwitching", 0x00000000, RegistryValueKind.DWord);
                }

                if (chkNoFuncKeys.Checked)
                {
                    key.SetValue("NoFuncKeys", 0x00000001, RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue("NoFuncKeys", 0x00000000, RegistryValueKind.DWord);
                }

                if (chkNoEaseOfAccess.Checked)
                {
                    key.SetValue("NoEaseOfAccess", 0x00000001, RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue("NoEaseOfAccess", 0x00000000, RegistryValueKind.DWord);
                }

                if (chkNoHelpAndSupport.Checked)
                {
                    key.SetValue("NoHelpAndSupport", 0x00000001, RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue("NoHelpAndSupport", 0x00000000, RegistryValueKind.DWord);
                }

                if (chkLogoffShutdown.Checked)
                {
                    key.SetValue("LogoffShutdown", 0x00000001, RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue("LogoffShutdown", 0x00000000, RegistryValueKind.DWord);
                }
                
                // Delay in seconds. restoreSettings loads it back into noUpDwnDelay, and
                // runSLEnabledOrDisabled reads it from there.
                key.SetValue("NoStartUpDelay", noUpDwnDelay.Value, RegistryValueKind.DWord);                    

                //Master Application configs
                key.SetValue("MasterAppPath", txtPath.Text, RegistryValueKind.String);
                key.SetValue("MasterAppArguments", txtArguments.Text, RegistryValueKind.String);
                key.SetValue("MasterWorkingDir", txtWorkingDir.Text, RegistryValueKind.String);
                
                if (chkRunOnStartup.Checked)
                {
                    key.SetValue("MasterAppRunOnStartup", 0x00000001, RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue("MasterAppRunOnStartup", 0x00000000, RegistryValueKind.DWord);
                }

                if (chkKeepRunning.Checked)
                {
                    key.SetValue("MasterAppKeepRunning", 0x00000001, RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue("MasterAppKeepRunning", 0x00000000, RegistryValueKind.DWord);
                }

                if (chkKeepMaximized.Checked)
                {
                    key.SetValue("MasterAppKeepMaximized", 0x00000001, RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue("MasterAppKeepMaximized", 0x00000000, RegistryValueKind.DWord);
                }

                if (chkRunAsShell.Checked)
                {
                    key.SetValue("RunAsShell", 0x00000001, RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue("RunAsShell", 0x00000000, RegistryValueKind.DWord);
                }
                // Only after every write succeeds are the pending-change flag cleared and Apply
                // disabled. If a write throws, both stay set.
                key.Close();

                isChanged = false;
                btnApply.Enabled = false;
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("Secure Lockdown", ex.ToString(), EventLogEntryType.Error);
                MessageBox.Show("Application error. Unable to save settings.\n" + ex.Message, "Secure Lockdown");
                this.Close();
            }
        
        }

        /// <summary>
        /// Loads the saved configuration into the controls. The lockdown checkbox comes from the
        /// live state reported by funcs, not from the key, and is only ever set on here. The method
        /// returns early, leaving the controls as they are, when funcs reports no saved settings.
        /// Most checkboxes are changed in one direction only, so the method relies on the controls
        /// starting from designer defaults or from the previous restore.
        /// </summary>
        public void restoreSettings()
        {
            //Secure Lockdown
            if (funcs.IsSecureLockdownEnabled())
                chkSecureLockdown.Checked = true;

            if (!funcs.DoSecureLockdownSettingsExist())
                return;

            // Opened read-only and closed at the end of the method.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Alnenix\" + _AppName, false);  
            //Master Application
            txtPath.Text = (string)key.GetValue("MasterAppPath");
            txtArguments.Text = (string)key.GetValue("MasterAppArguments");
            // When this value is absent, the working directory box keeps its current text.
            string t = (string)key.GetValue("MasterWorkingDir");
            if (t != null)
                txtWorkingDir.Text = t;
            
            // The five machine-level options start checked in InitializeComponent, so only a
            // stored 0 changes them. A missing value throws on the int cast, and the empty catch
            // skips the rest of this block. Example: if NoFuncKeys is absent, NoFuncKeys,
            // NoEaseOfAccess, NoHelpAndSupport and the delay all keep their current values.
            try
            {
                int value = (int)key.GetValue("LogoffShutdown");
                if (value == 0x00000000)
                    chkLogoffShutdown.Checked = false;

                int value1 = (int)key.GetValue("NoFastUserSwitching");
                if (value1 == 0x00000000)
                    chkNoFastUserSwitching.Checked = false;

                int value2 = (int)key.GetValue("NoFuncKeys");
                if (value2 == 0x00000000)
                    chkNoFuncKeys.Checked = false;

                int value3 = (int)key.GetValue("NoEaseOfAccess");
                if (value3 == 0x00000000)
                    chkNoEaseOfAccess.Checked = false;

                int value4 = (int)key.GetValue("NoHelpAndSupport");
                if (value4 == 0x00000000)
                    chkNoHelpAndSupport.Checked = false;

                // The stored delay must fall within the control's 0–10000 range. A value outside
                // it makes the Value setter throw, and the catch below swallows that.
                noUpDwnDelay.Value = (int)key.GetValue("NoStartUpDelay");
            }
            catch { }
            
            // These two reads sit outside any try and have no null check, so they depend on
            // saveSettings having written both values. They can only turn checkboxes on.
            int valueRunOS = (int)key.GetValue("MasterAppRunOnStartup");
            if (valueRunOS == 0x00000001)
                chkRunOnStartup.Checked = true;                
            
            // Keep Running is copied into both the main checkbox and the browser-tab checkbox so
            // the two stay in step.
            int valueKR = (int)key.GetValue("MasterAppKeepRunning");
            if (valueKR == 0x00000001)
            {
                chkKeepRunning.Checked = true;
                chkKeepRunningIE.Checked = true;
            }

            // Keep Maximized and Run as Shell are null-checked first, so a key without them leaves
            // those boxes unchanged.
            if (key.GetValue("MasterAppKeepMaximized") != null)
            {
                int valueKM = (int)key.GetValue("MasterAppKeepMaximized");
                if (valueKM == 0x00000001)
                {
                    chkKeepMaximized.Checked = true;
                    chkKeepMaximizedIE.Checked = true;
                }
            }

            if (key.GetValue("RunAsShell") != null)
            {
                int valueRAS = (int)key.GetValue("RunAsShell");
                if (valueRAS == 0x00000001)
                    chkRunAsShell.Checked = true;
            }
            // Setting the controls above fired their change handlers, which set isChanged and
            // enabled Apply. Resetting both here makes the freshly loaded state count as
            // unchanged.
            key.Close();
            isChanged = false;
            btnApply.Enabled = false;
        }

        /// <summary>
        /// Starts with only the lockdown and About tabs visible. The Master Application, browser
        /// and Customizations tabs are removed here, and setEnableForm adds back the Master
        /// Application and Customizations tabs. If lockdown is already on, the taskbar and desktop
        /// are disabled right at load; otherwise the taskbar is shown.
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            grpAppConfig.Visible = false;
            grpIEConfig.Visible = false;
            tabCtrlMain.TabPages.Remove(tabMainPage2);
            tabCtrlMain.TabPages.Remove(tabIE);
            tabCtrlMain.TabPages.Remove(tabCustomizations);
                        
            if(funcs.IsSecureLockdownEnabled())
            {
                funcs.DisableTaskbar();
                funcs.DisableDesktop();
            }
            else
            {
                funcs.ShowWindowsTaskbar();
            }
        }

        /// <summary>
        /// Runs the startup sequence when the form is first shown, in this order: hide, require
        /// administrator rights, fill the About tab, load settings, install the keyboard hook,
        /// resolve the license, then start lockdown. Any exception in the sequence is logged,
        /// reported and closes the form.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            try
            {
                // Hidden before any dialog appears, so the configuration window stays out of sight
                // until the hotkey reveals it.
                this.Hide();

                if (!funcs.isAdministrator())
                {
                    MessageBox.Show("Secure Lockdown must be run under the context of an administrator.\nPlease log in as an administrator before attempting to run Secure Lockdown.", "Secure Lockdown");
                    // Exit followed by return stops startup before the hook, the license check or
                    // the master program are set up.
                    Application.Exit();
                    return;
                }

                //Machine serial number
                lblSerialNo.Text = funcs.GetSystemSerialNo();
                txtMachineID.Text = funcs.GetMachineID();

                // Settings must be loaded before the delay box is enabled below and before
                // runSLEnabledOrDisabled reads the delay.
                restoreSettings();
                            
                if(chkRunOnStartup.Checked)
                    noUpDwnDelay.Enabled = true;

                // The hook is installed before the license check, so it is present on both the
                // licensed and unlicensed paths. It swallows keys only while funcs reports
                // lockdown enabled.
                keyboardHook(this, e);

                try
                {
                    // If no registration object can be built, startup stops and the form closes.
                    _Reg = RegistrationManager.GetCurrentRegistration(_AppName);
                }
                catch (Exception ex)
                {
                    EventLog.WriteEntry("Secure Lockdown", ex.ToString(), EventLogEntryType.Error);
                    MessageBox.Show("License registration error. Can not continue.\nThe licensing component can not determine unique machine id information. Please contact Alnenix support.", "Secure Lockdown");
                    this.Close();
                    return;
                }

                // Licensed path: check the existing registration, then try an automatic key from
                // funcs. The splash screen appears in place of lockdown only when both fail.
                if (funcs.IsRegistrationRequired())
                {
                    bool isRegistered = _Reg.IsRegistered();
                    if (!isRegistered)
                    {
                        //attempt to autoregister
                        string AutoRegKey = funcs.GetAutoRegistrationKey();
                        if (!String.IsNullOrEmpty(AutoRegKey))
                        {
                            try
                            {
                                // The automatic key must parse as a GUID. A malformed key makes
                                // the Guid constructor throw; the catch logs the error and startup
                                // falls through to the splash screen.
                                RegistrationManager.Register(_AppName, new Guid(AutoRegKey));
                                _Reg = RegistrationManager.GetCurrentRegistration(_AppName);
                                isRegistered = true;
                            }
                            catch (Exception ex)
                            {
                                EventLog.WriteEntry("Secure Lockdown", String.Format("Unable to autoregister. Error: {0}", ex.Message), EventLogEntryType.Error);
                            }
                        }
                    }

                    if (!isRegistered)
                    {
                        // Display Required Registration screen
                        frmSplash fs = new frmSplash();
                        fs.Show();
                    }
                    else
                    {
                        // Deactivate is offered only on a registered copy.
                        btnDeactivate.Visible = true;
                        runSLEnabledOrDisabled();                        
                    }
                }
                else
                {
                    runSLEnabledOrDisabled();
                }
                // Raised only after the whole sequence completes; the early returns above skip it.
                base.OnShown(e);
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("Secure Lockdown", ex.ToString(), EventLogEntryType.Error);
                MessageBox.Show("Application error in OnShow event. Unable to continue.\n" + ex.Message, "Secure Lockdown");
                this.Close();
            }
        }

        /// <summary>
        /// Starts the lockdown session if it is enabled; otherwise it only tells the user the tool
        /// is idle in the background. When run on startup, the taskbar is hidden first and the UI
        /// thread then sleeps for the configured delay before the master program starts. A delay of
        /// 30 blocks the window for 30 × 1000 = 30000 ms. The maximum of 10000 gives 10,000,000 ms,
        /// still within int range.
        /// </summary>
        private void runSLEnabledOrDisabled()
        {
            if (funcs.IsSecureLockdownEnabled())
            {
                if (funcs.IsRunOnStartup())
                {
                    funcs.DisableTaskbar();
                    System.Threading.Thread.Sleep((int)noUpDwnDelay.Value * 1000);                    
                }

                funcs.RunMasterProcess();
            }
            else
            {
                MessageBox.Show("Secure Lockdown is now running in the background, but is disabled.\nThe configuration screen can be displayed by pressing ALT-SHIFT-S.\nNote: This message will not be displayed when starting Secure Lockdown while it's enabled.\n", "Secure Lockdown");
            }
        }

        /// <summary>
        /// Enter in the password box acts like pressing Try. The form's AcceptButton is Apply,
        /// which stays disabled until something changes.
        /// </summary>
        private void txtPassword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnTry_Click(sender, e);
            }                
        }

        /// <summary>
        /// Validates before anything is saved: the passwords must match, UAC draws a warning, and a
        /// master program path is required when Run on Startup or lockdown is checked. Settings are
        /// saved before the lockdown state changes, so declining the final confirmation keeps the
        /// saved settings but leaves lockdown as it was.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // A password mismatch is checked first and sends the user back to the first tab with
            // focus in New Password.
            if (!isConfirmPassCorrect())
            {
                MessageBox.Show("New Password and Confirm Password do not match.", "Secure Lockdown", MessageBoxButtons.OK);
                this.tabCtrlMain.SelectedTab = tabMainPage1;
                txtNewPass.Focus();
                return;
            }                

            // The UAC warning appears only when lockdown is checked. Answering No aborts before
            // anything is saved.
            if (chkSecureLockdown.Checked && funcs.isUACEnabled())
            {
                DialogResult dr = MessageBox.Show("Windows User Account Control (UAC) is enabled.\nIt is recommended that it be disabled before enabling Secure Lockdown. Do you want to continue without disabling UAC?", "Secure Lockdown", MessageBoxButtons.YesNo);
                if (dr == DialogResult.No)
                    return;
            }
            
            // Both path checks switch to the Master Application tab and focus the path box.
            if(chkRunOnStartup.Checked)
            {
                if (txtPath.Text == string.Empty)
                {
                    MessageBox.Show("If Run on Startup is enabled, must provide an application path.", "Secure Lockdown", MessageBoxButtons.OK);
                    this.tabCtrlMain.SelectedTab = tabMainPage2;
                    txtPath.Focus();
                    return;
                }
            }

            if (chkSecureLockdown.Checked && txtPath.Text == string.Empty)
            {
                MessageBox.Show("If Secure Lockdown is enabled, must provide an application path.", "Secure Lockdown", MessageBoxButtons.OK);
                this.tabCtrlMain.SelectedTab = tabMainPage2;                
                txtPath.Focus();
                return;
            }
            
            // Saved before the state change. The branches below act only when the checkbox differs
            // from the live lockdown state, so Apply with no state change just saves.
            saveSettings();
            try
            {
                if (chkSecureLockdown.Checked)
                {
                    // Confirmation appears only on an actual switch. Declining returns after the
                    // settings have already been saved.
                    if (!funcs.IsSecureLockdownEnabled())
                    {
                        DialogResult dr = MessageBox.Show("Are you sure you want to enable Secure Lockdown?\nPlease be sure you have your password before enabling Secure Lockdown. Also be sure that antivirus software is disable as this could prevent proper operation of Secure Lockdown when it is enabled.", "Secure Lockdown", MessageBoxButtons.YesNo);
                        if(dr == DialogResult.No)
                            return;

                        funcs.EnableSecureLockdown();                        
                    }
                }
                else
                {
                    if (funcs.IsSecureLockdownEnabled())
                    {
                        DialogResult dr = MessageBox.Show("Are you sure you want to disable Secure Lockdown?", "Secure Lockdown", MessageBoxButtons.YesNo);
                        if (dr == DialogResult.No)
                            return;

                        funcs.DisableSecureLockdown();
                    }
                }
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("Secure Lockdown", ex.ToString(), EventLogEntryType.Error);
                MessageBox.Show("Application error. Unable to apply Lockdown setttings.\n" + ex.Message, "Secure Lockdown");
                this.Close();
            }
        }        
        
        /// <summary>
        /// Unlocks the settings only when funcs accepts the typed password. The Try tooltip set in
        /// the constructor says an empty field is for first use; funcs.ValidatePassword makes that
        /// decision.
        /// </summary>
        private void btnTry_Click(object sender, EventArgs e)
        {
            if (funcs.ValidatePassword(txtPassword.Text))
            {
                setEnableForm();
            }
            else
            {
                MessageBox.Show("The password entered is not valid.", "Secure Lockdown", MessageBoxButtons.OK);
                txtPassword.Focus();
            }
        }

        /// <summary>
        /// Saves pending edits if funcs reports any, then locks the form and hides it. Cancel
        /// therefore keeps edits rather than discarding them.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (funcs.CheckForChanges())
            {
                saveSettings();
            }

            setDisableForm();
            this.Hide();
        }

        /// <summary>
        /// Returns the form to its locked state. The lockdown checkbox mirrors the live state and
        /// is disabled, the password box is cleared and enabled, and the new-password fields and
        /// settings tabs are hidden. The test timer stops and the controls are reloaded from the
        /// registry.
        /// </summary>
        private void setDisableForm()
        {
            if (funcs.IsSecureLockdownEnabled())
            {
                chkSecureLockdown.Checked = true;
            }
            else
            {
                chkSecureLockdown.Checked = false;
            }
            chkSecureLockdown.Enabled = false;
            btnApply.Enabled = false;
            btnTry.Enabled = true;
            txtPassword.Text = "";
            txtPassword.Enabled = true;

            lblNewPassword.Visible = false;
            lblConfirmPass.Visible = false;
            txtNewPass.Visible = false;
            txtConfirmPass.Visible = false;
            chkRunAsShell.Visible = false;
            txtNewPass.Text = "";
            txtConfirmPass.Text = "";            
            tabCtrlMain.TabPages.Remove(tabMainPage2);
            tabCtrlMain.TabPages.Remove(tabCustomizations);
            // An empty string clears the timer status label, provided a timer exists.
            killTestTimer(string.Empty);
            restoreSettings();
            isChanged = false;                      
        }       

        /// <summary>
        /// Opens the settings after a valid password. The Master Application and Customizations
        /// tabs are added only while lockdown is off, so a locked-down machine shows just the
        /// password page and About.
        /// </summary>
        private void setEnableForm()
        {            
            bool lock_On = funcs.IsSecureLockdownEnabled();
            if (lock_On)
            {
                chkSecureLockdown.Checked = true;
            }
            else
            {
                chkSecureLockdown.Checked = false;
            }
            chkSecureLockdown.Enabled = true;            
            btnTry.Enabled = false;
            txtPassword.Enabled = false;

            chkRunAsShell.Visible = true;            
            lblNewPassword.Visible = true;
            lblConfirmPass.Visible = true;
            txtNewPass.Visible = true;
            txtConfirmPass.Visible = true;
            if (!lock_On)
            {
                // TabPages.Add appends to the end, so About is removed and added back last. The
                // resulting order is lockdown, Master Application, Customizations, About.
                tabCtrlMain.TabPages.Remove(tabMainAbout);

                //Add commands don't move  
                tabCtrlMain.TabPages.Add(tabMainPage2);
                tabCtrlMain.TabPages.Add(tabCustomizations);
                tabCtrlMain.TabPages.Add(tabMainAbout);
            }
        }        

        /// <summary>
        /// Test launch of the configured program. With Keep Running checked, it starts a timer that
        /// first ticks after 1000 ms and then every 10000 ms, and testKeepRunning does the
        /// launching. Otherwise any timer is stopped and the program starts once. The browser tab's
        /// Test button is wired here too.
        /// </summary>
        private void btnTestMasterApp_Click(object sender, EventArgs e)
        {            
            if (txtPath.Text != string.Empty)
            {
                // A value of -1 would make testKeepRunning stop the timer on its first tick, so it
                // is reset to 0 before testing.
                if (MasterProcessId == -1)
                    MasterProcessId = 0;

                if (chkKeepRunning.Checked)
                {
                    System.Threading.TimerCallback cb = new System.Threading.TimerCallback(testKeepRunning);
                    // Disposing the previous timer first stops two timers from polling at once
                    // when Test is pressed repeatedly.
                    if (serviceTimer != null)
                        serviceTimer.Dispose();
                    serviceTimer = new System.Threading.Timer(cb, null, 1000, 10000);

                    SetTimerStatusText("Keep Running - Active");
                }
                else
                {
                    killTestTimer("Keep Running - Inactive");
                    funcs.StartMasterProcess(txtPath.Text, txtArguments.Text, txtWorkingDir.Text);
                }
            }
            else
            {
                txtPath.Focus();
                MessageBox.Show("Application path must be populated.", "Secure Lockdown", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread. Each tick restarts the master program if
        /// funcs finds it not running, or re-maximizes it if Keep Maximized is checked. If Keep
        /// Running is unchecked or MasterProcessId is -1, the tick disposes the timer instead.
        /// Status text goes through SetTimerStatusText because this is not the UI thread.
        /// </summary>
        private void testKeepRunning(object state)
        {
            if (chkKeepRunning.Checked && MasterProcessId != -1)
            {
                if (!funcs.IsMasterProcessRunning())
                {
                    funcs.StartMasterProcess(txtPath.Text, txtArguments.Text, txtWorkingDir.Text);
                }
                else
                {
                    if (chkKeepMaximized.Checked)
                        funcs.MaximizeMasterProcess();
                }
            }
            else
            {                
                killTestTimer("Keep Running - Inactive");
            }        
        }

        private delegate void SetTextCallback(string text);

        /// <summary>
        /// Called from the timer thread, it calls itself again on the UI thread through
        /// Control.Invoke, which blocks the caller until the label is updated.
        /// </summary>
        private void SetTimerStatusText(string text)
        {
            //InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true.
            if (this.txtTimerStatus.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetTimerStatusText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                this.txtTimerStatus.Text = text;
            }
        }

        /// <summary>
        /// Stops the keep-running timer and sets the status text. If no timer was ever created,
        /// Dispose throws and the empty catch swallows it, so the status text is left unchanged in
        /// that case.
        /// </summary>
        private void killTestTimer(string timerStatusText)
        {
            try
            {
                serviceTimer.Dispose();
                SetTimerStatusText(timerStatusText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Two empty fields count as matching, which is how Apply goes ahead without changing the
        /// password; saveSettings then skips the hash write.
        /// </summary>
        private bool isConfirmPassCorrect()
        {
            if (txtNewPass.Text != txtConfirmPass.Text)
                return false;
            else
                return true;                        
        }

        /// <summary>
        /// The change handlers from here down share one pattern: flag a pending change and enable
        /// Apply. saveSettings and restoreSettings clear both again.
        /// </summary>
        private void chkSecureLockdown_CheckStateChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;
        }
        private void txtNewPass_TextChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;
        }

        private void txtConfirmPass_TextChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// The dialog lists .exe and .vbs files and starts at the C: root. The chosen file fills
        /// the read-only path box, whose TextChanged handler marks the change.
        /// </summary>
        private void btnFindPath_Click(object sender, EventArgs e)
        {            
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "exe files (*.exe)|*.exe|vbs files (*.vbs)|*.vbs";
            fd.Title = "Select an executable file";
            fd.InitialDirectory = "C:\\";
            if (fd.ShowDialog() == DialogResult.OK)
                txtPath.Text = fd.FileName;            
        }

        private void txtPath_TextChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;
        }

        private void txtArguments_TextChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;
        }

        private void txtWorkingDir_TextChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// The delay box is usable only while Run on Startup is checked, because
        /// runSLEnabledOrDisabled applies the delay only on the startup path.
        /// </summary>
        private void chkRunOnStartup_CheckStateChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;

            if(!chkRunOnStartup.Checked)
                noUpDwnDelay.Enabled = false;
            else
                noUpDwnDelay.Enabled = true;            
        }
        
        private void chkKeepRunning_CheckStateChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkRunAsShell_CheckStateChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkKeepMaximized_CheckStateChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkLogoffShutdown_CheckStateChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoControlPanel_CheckStateChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoFuncKeys_CheckStateChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoFastUserSwitching_CheckStateChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoEaseOfAccess_CheckStateChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoHelpAndSupport_CheckStateChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void noUpDwnDelay_ValueChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        //IE configuration events
        private void txtIEURL_TextChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;
        }

        private void chkKioskMode_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkKeepRunningIE_CheckedChanged(object sender, EventArgs e)
        {            
            isChanged = true;
            btnApply.Enabled = true;                       
        }

        private void chkKeepMaximizedIE_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;           
        }

        private void chkLogoffShutdownIE_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoOpenDialog_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoRightClick_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkFixedBarsMenus_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;
        }

        private void chkNoNewWindow_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoPrinting_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoDownloads_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoNavigation_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoMenuBar_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoCommandBar_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoFavoritesBar_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;           
        }

        private void chkStatusBar_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoSearchBox_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;           
        }

        private void chkNoFavTabsCmd_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;
            
        }

        private void chkNoBrowserClose_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkPrivateBrowsing_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;
        }

        private void chkNoFastUserSwitchingIE_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;           
        }

        private void chkNoFuncKeysIE_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoEaseOfAccessIE_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        private void chkNoHelpAndSupportIE_CheckedChanged(object sender, EventArgs e)
        {
            isChanged = true;
            btnApply.Enabled = true;            
        }

        /// <summary>
        /// Decides for each keystroke whether to swallow it. wParam is the Win32 message: 0x100 key
        /// down, 0x101 key up, WM_SYSKEYDOWN, and 0x105 system key up. In flags, 32 is the Alt-down
        /// bit and 1 the extended-key bit, so the list catches Alt+Tab, Alt+Esc, plain Esc, Alt+F4
        /// and either Windows key. Returning 1 stops the key; otherwise it is passed on.
        /// </summary>
        private int lowLevelKeyboardProc(int nCode, IntPtr wParam, ref KBDLLHOOKSTRUCT lParam)
        {
            bool fEatKeystroke = false;                        
            switch ((int)wParam)
            {
                case 0x100: 
                case 0x101: 
                case WM_SYSKEYDOWN: 
                case 0x105:                    
                    {                        
                        // Flags are compared for exact equality, so any extra bit breaks a match.
                        // A Windows key press with flags 1 is eaten, but an event whose flags also
                        // carry the key-up bit 0x80, giving 0x81, is not.
                        if ((lParam.vkCode == (int)System.Windows.Forms.Keys.Tab && lParam.flags == 32)
                                || (lParam.vkCode == (int)System.Windows.Forms.Keys.Escape && lParam.flags == 32)
                                || (lParam.vkCode == (int)System.Windows.Forms.Keys.Escape && lParam.flags == 0)
                                || (lParam.vkCode == (int)System.Windows.Forms.Keys.F4 && lParam.flags == 32)
                                || (lParam.vkCode == (int)System.Windows.Forms.Keys.LWin && lParam.flags == 1)
                                || (lParam.vkCode == (int)System.Windows.Forms.Keys.RWin && lParam.flags == 1)
                            )
                        {
                            fEatKeystroke = true;
                        }                        
                        break;                       
                    }                
            }
            
            // Because of short-circuit evaluation, funcs.IsSecureLockdownEnabled is queried only
            // for listed keys. All other keys go straight to CallNextHookEx.
            if (fEatKeystroke && funcs.IsSecureLockdownEnabled())
                return 1;
            else
                return CallNextHookEx(0, nCode, wParam, ref lParam);
        }        
                      
        /// <summary>
        /// Installs the global low-level hook once, at startup. The delegate is stored in mHookProc
        /// first so it outlives this call. A zero handle means installation failed; only a warning
        /// with event id 1035 is written, and the program carries on without key filtering.
        /// </summary>
        private void keyboardHook(object sender, EventArgs e)
        {
            mHookProc = new lowLevelKeyboardProcDelegate(lowLevelKeyboardProc);

            IntPtr hInstance = GetModuleHandle(IntPtr.Zero);
            intLLKey = SetWindowsHookEx(WH_KEYBOARD_LL, mHookProc, hInstance, 0);
            if (intLLKey == IntPtr.Zero)
            {
                //  log the error if installing the Hook failed.

                EventLog myHookEventLog = new EventLog("Application");
                myHookEventLog.Source = "MellaTro";
                myHookEventLog.WriteEntry("Failed to set hook, error = " + System.Runtime.InteropServices.Marshal.GetLastWin32Error(), EventLogEntryType.Warning, 1035);
            }
        }

        /// <summary>
        /// Removes the hook installed by keyboardHook.
        /// </summary>
        private void releaseKeyboardHook()
        {
            intLLKey = UnhookWindowsHookEx(intLLKey);
        }

        // Swallow ALT-F4
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only one system-key-down message, identified by its exact lParam value, is consumed
            // here. Every other key returns false and continues through normal key dispatch.
            if (msg.Msg == WM_SYSKEYDOWN && (int)msg.LParam == 540934145)                
                return true;
            else
                return false;
        }

        /// <summary>
        /// 0x0104 is the Win32 system-key-down message, sent for keys pressed while Alt is held.
        /// The hook procedure uses the same constant.
        /// </summary>
        private const int WM_SYSKEYDOWN = 0x0104;

        /// <summary>
        /// Double-clicking the serial-number caption logs the user off, but only while lockdown is
        /// disabled.
        /// </summary>
        private void lblSerialNolbl_DoubleClick(object sender, EventArgs e)
        {
            if (!funcs.IsSecureLockdownEnabled())
                funcs.SystemLogoff();
        }

        /// <summary>
        /// Releases the license on this machine after confirmation. On failure the app keeps
        /// running and asks the user to check the Internet connection; on success it exits.
        /// </summary>
        private void btnDeactivate_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Are you sure you want to deactivate your product registration?\nDoing so will allow you to install and activate Secure Lockdown on a different computer.", "Secure Lockdown", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel)
            {
                return;
            }
            else
            {
                try
                {
                    RegistrationManager.Unregister(_AppName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error deactivating product. Please try again.\nBe sure the system is connected to the Internet.\n" + ex.Message, "Secure Lockdown");
                    return;
                }
                // Display message that product must be uninstalled. 
                MessageBox.Show("You have successfully deactivated the product.\nPress OK to close the application, then uninstall it.", "Secure Lockdown");
                System.Windows.Forms.Application.Exit();
            }   
        }

        /// <summary>
        /// Reveals the hidden configuration window. The opacity from InitializeComponent is 0, so
        /// setting Opacity here is what makes the form visible. While lockdown is on, the Master
        /// Application tab is removed and the close box hidden, so the window cannot be closed from
        /// its title bar. Focus goes to the password box, and funcs brings the window to the front
        /// by its title.
        /// </summary>
        private void setKeySequence()
        {
            //show window
            base.Show();

            if (funcs.IsSecureLockdownEnabled())
            {
                this.tabCtrlMain.TabPages.Remove(tabMainPage2);
                ControlBox = false;
            }
                    
            Opacity = 100.0;
            Visible = true;
            WindowState = FormWindowState.Normal;
            txtPassword.Focus();
            funcs.BringSLToFront(this.Text);
        }        

        /// <summary>
        /// Unchecks and disables both copies of the five machine-level options and relabels the
        /// help text. A later saveSettings would write the main copies as 0.
        /// </summary>
        private void disableHKLMOptions()
        {
            chkLogoffShutdown.Checked = false;
            chkLogoffShutdown.Enabled = false;

            chkLogoffShutdownIE.Checked = false;
            chkLogoffShutdownIE.Enabled = false;

            chkNoEaseOfAccess.Checked = false;
            chkNoEaseOfAccess.Enabled = false;

            chkNoEaseOfAccessIE.Checked = false;
            chkNoEaseOfAccessIE.Enabled = false;
            
            chkNoFastUserSwitching.Checked = false;
            chkNoFastUserSwitching.Enabled = false;

            chkNoFastUserSwitchingIE.Checked = false;
            chkNoFastUserSwitchingIE.Enabled = false;

            chkNoFuncKeys.Checked = false;
            chkNoFuncKeys.Enabled = false;

            chkNoFuncKeysIE.Checked = false;
            chkNoFuncKeysIE.Enabled = false;

            chkNoHelpAndSupport.Checked = false;
            chkNoHelpAndSupport.Enabled = false;

            chkNoHelpAndSupportIE.Checked = false;
            chkNoHelpAndSupportIE.Enabled = false;

            lblCustHelp.Text = "* Machine level settings disabled";
        }

        /// <summary>
        /// These Click handlers copy the browser tab's Keep Running, Keep Maximized and
        /// Logoff/Shutdown boxes onto the main-tab boxes that saveSettings and the timer read.
        /// Click fires after the box has toggled, so Checked already holds the new value.
        /// </summary>
        private void chkKeepRunningIE_Click(object sender, EventArgs e)
        {
            if (chkKeepRunningIE.Checked)
            {
                chkKeepRunning.Checked = true;
            }
            else
            {                
                chkKeepRunning.Checked = false;
            }
        }

        private void chkKeepMaximizedIE_Click(object sender, EventArgs e)
        {
            if (chkKeepMaximizedIE.Checked)
            {
                chkKeepMaximized.Checked = true;
            }
            else
            {
                chkKeepMaximized.Checked = false;
            }
        }

        private void chkLogoffShutdownIE_Click(object sender, EventArgs e)
        {
            if (chkLogoffShutdownIE.Checked)
            {
                chkLogoffShutdown.Checked = true;
            }
            else
            {
                chkLogoffShutdown.Checked = false;
            }
        }

        /// <summary>
        /// Toggles support mode. Entering it closes the master program's main window. Leaving it
        /// closes that window again if the program is running. Nothing happens when MasterProcessId
        /// is -1, or when, outside support mode, funcs finds the program not running.
        /// </summary>
        private void picAlnenixLogo_MouseDoubleClick(object sender, MouseEventArgs e)
        {            
            if (MasterProcessId != -1 && (IsSupportActive || funcs.IsMasterProcessRunning()))
            {
                if (!IsSupportActive)
                {
                    // GetProcessById throws if the id no longer matches a running process. The
                    // IsMasterProcessRunning check in the condition above runs just before this
                    // call.
                    Process p = Process.GetProcessById(MasterProcessId);
                    IsSupportActive = true;
                    txtSupportMode.Text = "Support Mode";
                    p.CloseMainWindow();                    
                }
                else
                {
                    IsSupportActive = false;
                    txtSupportMode.Text = "";
                    if (funcs.IsMasterProcessRunning())
                        Process.GetProcessById(MasterProcessId).CloseMainWindow();
                    
                }               
            }
            else
            {
                MessageBox.Show("Could not enable Support Mode. Master Process handle not found.", "Secure Lockdown");
            }            
        }

        /// <summary>
        /// Both configuration buttons only hand off to funcs to open the companion configuration
        /// tools.
        /// </summary>
        private void btnConfigCircleDock_Click(object sender, EventArgs e)
        {
            funcs.LaunchCircleDock();
        }

        private void btnConfigIELockdown_Click(object sender, EventArgs e)
        {
            funcs.LaunchIELockdown();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout, and the rest of the form depends on several of its defaults. The form
        /// starts with Opacity 0 and no taskbar button, so it stays invisible until setKeySequence.
        /// The five machine-level checkboxes start checked, and restoreSettings only clears them.
        /// Apply and the lockdown checkbox start disabled. The path box is read-only, so only the
        /// browse button or restoreSettings change it. Password fields take at most 30 characters,
        /// and the browser tab's Test button calls btnTestMasterApp_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(wndMainWindow));
            this.chkSecureLockdown = new System.Windows.Forms.CheckBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnTry = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.tabCtrlMain = new System.Windows.Forms.TabControl();
            this.tabMainPage1 = new System.Windows.Forms.TabPage();
            this.chkRunAsShell = new System.Windows.Forms.CheckBox();
            this.txtConfirmPass = new System.Windows.Forms.TextBox();
            this.txtNewPass = new System.Windows.Forms.TextBox();
            this.lblConfirmPass = new System.Windows.Forms.Label();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.tabMainPage2 = new System.Windows.Forms.TabPage();
            this.lblDelaySec = new System.Windows.Forms.Label();
            this.lblDelay = new System.Windows.Forms.Label();
            this.noUpDwnDelay = new System.Windows.Forms.NumericUpDown();
            this.lblWorkingDir = new System.Windows.Forms.Label();
            this.txtWorkingDir = new System.Windows.Forms.TextBox();
            this.chkKeepMaximized = new System.Windows.Forms.CheckBox();
            this.btnTestMasterApp = new System.Windows.Forms.Button();
            this.txtArguments = new System.Windows.Forms.TextBox();
            this.lblArguments = new System.Windows.Forms.Label();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnFindPath = new System.Windows.Forms.Button();
            this.chkKeepRunning = new System.Windows.Forms.CheckBox();
            this.chkRunOnStartup = new System.Windows.Forms.CheckBox();
            this.tabIE = new System.Windows.Forms.TabPage();
            this.tabCtrlIEOptions = new System.Windows.Forms.TabControl();
            this.tabIEPopular = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTimerStatus = new System.Windows.Forms.Label();
            this.chkNoHelpAndSupportIE = new System.Windows.Forms.CheckBox();
            this.chkNoEaseOfAccessIE = new System.Windows.Forms.CheckBox();
            this.chkNoFastUserSwitchingIE = new System.Windows.Forms.CheckBox();
            this.chkNoFuncKeysIE = new System.Windows.Forms.CheckBox();
            this.chkLogoffShutdownIE = new System.Windows.Forms.CheckBox();
            this.chkKeepMaximizedIE = new System.Windows.Forms.CheckBox();
            this.chkKeepRunningIE = new System.Windows.Forms.CheckBox();
            this.tabIEOther = new System.Windows.Forms.TabPage();
            this.chkFixedBarsMenus = new System.Windows.Forms.CheckBox();
            this.chkKioskMode = new System.Windows.Forms.CheckBox();
            this.chkStatusBar = new System.Windows.Forms.CheckBox();
            this.chkNoSearchBox = new System.Windows.Forms.CheckBox();
            this.chkNoMenuBar = new System.Windows.Forms.CheckBox();
            this.chkNoNavigation = new System.Windows.Forms.CheckBox();
            this.chkNoFavTabsCmd = new System.Windows.Forms.CheckBox();
            this.chkNoFavoritesBar = new System.Windows.Forms.CheckBox();
            this.chkNoCommandBar = new System.Windows.Forms.CheckBox();
            this.tabMore = new System.Windows.Forms.TabPage();
            this.chkPrivateBrowsing = new System.Windows.Forms.CheckBox();
            this.chkNoBrowserClose = new System.Windows.Forms.CheckBox();
            this.chkNoNewWindow = new System.Windows.Forms.CheckBox();
            this.chkNoDownloads = new System.Windows.Forms.CheckBox();
            this.chkNoPrinting = new System.Windows.Forms.CheckBox();
            this.chkNoRightClick = new System.Windows.Forms.CheckBox();
            this.chkNoOpenDialog = new System.Windows.Forms.CheckBox();
            this.btnTestIE = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtIEURL = new System.Windows.Forms.TextBox();
            this.tabCustomizations = new System.Windows.Forms.TabPage();
            this.grpIEConfig = new System.Windows.Forms.GroupBox();
            this.btnConfigIELockdown = new System.Windows.Forms.Button();
            this.grpAppConfig = new System.Windows.Forms.GroupBox();
            this.btnConfigCircleDock = new System.Windows.Forms.Button();
            this.lblCustHelp = new System.Windows.Forms.Label();
            this.grpSysOptions = new System.Windows.Forms.GroupBox();
            this.chkNoHelpAndSupport = new System.Windows.Forms.CheckBox();
            this.chkNoFuncKeys = new System.Windows.Forms.CheckBox();
            this.chkNoEaseOfAccess = new System.Windows.Forms.CheckBox();
            this.chkLogoffShutdown = new System.Windows.Forms.CheckBox();
            this.chkNoFastUserSwitching = new System.Windows.Forms.CheckBox();
            this.tabMainAbout = new System.Windows.Forms.TabPage();
            this.txtMachineID = new System.Windows.Forms.TextBox();
            this.lblMachineID = new System.Windows.Forms.Label();
            this.txtSupportMode = new System.Windows.Forms.Label();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDeactivate = new System.Windows.Forms.Button();
            this.lblHelp = new System.Windows.Forms.Label();
            this.lblAboutVer = new System.Windows.Forms.Label();
            this.lblSerialNo = new System.Windows.Forms.Label();
            this.lblSerialNolbl = new System.Windows.Forms.Label();
            this.txtAboutCopy2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAboutCopy1 = new System.Windows.Forms.Label();
            this.picAlnenixLogo = new System.Windows.Forms.PictureBox();
            this.tabCtrlMain.SuspendLayout();
            this.tabMainPage1.SuspendLayout();
            this.tabMainPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.noUpDwnDelay)).BeginInit();
            this.tabIE.SuspendLayout();
            this.tabCtrlIEOptions.SuspendLayout();
            this.tabIEPopular.SuspendLayout();
            this.tabIEOther.SuspendLayout();
            this.tabMore.SuspendLayout();
            this.tabCustomizations.SuspendLayout();
            this.grpIEConfig.SuspendLayout();
            this.grpAppConfig.SuspendLayout();
            this.grpSysOptions.SuspendLayout();
            this.tabMainAbout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAlnenixLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // chkSecureLockdown
            // 
            this.chkSecureLockdown.AutoSize = true;
            this.chkSecureLockdown.Enabled = false;
            this.chkSecureLockdown.Location = new System.Drawing.Point(69, 53);
            this.chkSecureLockdown.Name = "chkSecureLockdown";
            this.chkSecureLockdown.Size = new System.Drawing.Size(149, 17);
            this.chkSecureLockdown.TabIndex = 2;
            this.chkSecureLockdown.Text = "Enable Secure Lockdown";
            this.chkSecureLockdown.UseVisualStyleBackColor = true;
            this.chkSecureLockdown.CheckStateChanged += new System.EventHandler(this.chkSecureLockdown_CheckStateChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(69, 17);
            this.txtPassword.MaxLength = 30;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(242, 20);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyUp);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(10, 20);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(328, 186);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnTry
            // 
            this.btnTry.Location = new System.Drawing.Point(320, 15);
            this.btnTry.Name = "btnTry";
            this.btnTry.Size = new System.Drawing.Size(75, 23);
            this.btnTry.TabIndex = 1;
            this.btnTry.Text = "Try";
            this.btnTry.UseVisualStyleBackColor = true;
            this.btnTry.Click += new System.EventHandler(this.btnTry_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(247, 186);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 10;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // tabCtrlMain
            // 
            this.tabCtrlMain.Controls.Add(this.tabMainPage1);
            this.tabCtrlMain.Controls.Add(this.tabMainPage2);
            this.tabCtrlMain.Controls.Add(this.tabIE);
            this.tabCtrlMain.Controls.Add(this.tabCustomizations);
            this.tabCtrlMain.Controls.Add(this.tabMainAbout);
            this.tabCtrlMain.Location = new System.Drawing.Point(2, 2);
            this.tabCtrlMain.Name = "tabCtrlMain";
            this.tabCtrlMain.SelectedIndex = 0;
            this.tabCtrlMain.Size = new System.Drawing.Size(416, 178);
            this.tabCtrlMain.TabIndex = 5;
            // 
            // tabMainPage1
            // 
            this.tabMainPage1.Controls.Add(this.chkRunAsShell);
            this.tabMainPage1.Controls.Add(this.txtConfirmPass);
            this.tabMainPage1.Controls.Add(this.txtNewPass);
            this.tabMainPage1.Controls.Add(this.lblConfirmPass);
            this.tabMainPage1.Controls.Add(this.lblNewPassword);
            this.tabMainPage1.Controls.Add(this.lblPassword);
            this.tabMainPage1.Controls.Add(this.btnTry);
            this.tabMainPage1.Controls.Add(this.chkSecureLockdown);
            this.tabMainPage1.Controls.Add(this.txtPassword);
            this.tabMainPage1.Location = new System.Drawing.Point(4, 22);
            this.tabMainPage1.Name = "tabMainPage1";
            this.tabMainPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabMainPage1.Size = new System.Drawing.Size(408, 152);
            this.tabMainPage1.TabIndex = 0;
            this.tabMainPage1.Text = "Secure Lockdown";
            this.tabMainPage1.UseVisualStyleBackColor = true;
            // 
            // chkRunAsShell
            // 
            this.chkRunAsShell.AutoSize = true;
            this.chkRunAsShell.Location = new System.Drawing.Point(235, 53);
            this.chkRunAsShell.Name = "chkRunAsShell";
            this.chkRunAsShell.Size = new System.Drawing.Size(86, 17);
            this.chkRunAsShell.TabIndex = 7;
            this.chkRunAsShell.Text = "Run as Shell";
            this.chkRunAsShell.UseVisualStyleBackColor = true;
            this.chkRunAsShell.Visible = false;
            this.chkRunAsShell.CheckStateChanged += new System.EventHandler(this.chkRunAsShell_CheckStateChanged);
            // 
            // txtConfirmPass
            // 
            this.txtConfirmPass.Location = new System.Drawing.Point(235, 108);
            this.txtConfirmPass.MaxLength = 30;
            this.txtConfirmPass.Name = "txtConfirmPass";
            this.txtConfirmPass.Size = new System.Drawing.Size(159, 20);
            this.txtConfirmPass.TabIndex = 6;
            this.txtConfirmPass.UseSystemPasswordChar = true;
            this.txtConfirmPass.Visible = false;
            this.txtConfirmPass.TextChanged += new System.EventHandler(this.txtConfirmPass_TextChanged);
            // 
            // txtNewPass
            // 
            this.txtNewPass.Location = new System.Drawing.Point(235, 81);
            this.txtNewPass.MaxLength = 30;
            this.txtNewPass.Name = "txtNewPass";
            this.txtNewPass.Size = new System.Drawing.Size(159, 20);
            this.txtNewPass.TabIndex = 5;
            this.txtNewPass.UseSystemPasswordChar = true;
            this.txtNewPass.Visible = false;
            this.txtNewPass.TextChanged += new System.EventHandler(this.txtNewPass_TextChanged);
            // 
            // lblConfirmPass
            // 
            this.lblConfirmPass.AutoSize = true;
            this.lblConfirmPass.Location = new System.Drawing.Point(139, 111);
            this.lblConfirmPass.Name = "lblConfirmPass";
            this.lblConfirmPass.Size = new System.Drawing.Size(91, 13);
            this.lblConfirmPass.TabIndex = 4;
            this.lblConfirmPass.Text = "Confirm Password";
            this.lblConfirmPass.Visible = false;
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new System.Drawing.Point(139, 84);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(78, 13);
            this.lblNewPassword.TabIndex = 3;
            this.lblNewPassword.Text = "New Password";
            this.lblNewPassword.Visible = false;
            // 
            // tabMainPage2
            // 
            this.tabMainPage2.Controls.Add(this.lblDelaySec);
            this.tabMainPage2.Controls.Add(this.lblDelay);
            this.tabMainPage2.Controls.Add(this.noUpDwnDelay);
            this.tabMainPage2.Controls.Add(this.lblWorkingDir);
            this.tabMainPage2.Controls.Add(this.txtWorkingDir);
            this.tabMainPage2.Controls.Add(this.chkKeepMaximized);
            this.tabMainPage2.Controls.Add(this.btnTestMasterApp);
            this.tabMainPage2.Controls.Add(this.txtArguments);
            this.tabMainPage2.Controls.Add(this.lblArguments);
            this.tabMainPage2.Controls.Add(this.lblPath);
            this.tabMainPage2.Controls.Add(this.txtPath);
            this.tabMainPage2.Controls.Add(this.btnFindPath);
            this.tabMainPage2.Controls.Add(this.chkKeepRunning);
            this.tabMainPage2.Controls.Add(this.chkRunOnStartup);
            this.tabMainPage2.Location = new System.Drawing.Point(4, 22);
            this.tabMainPage2.Name = "tabMainPage2";
            this.tabMainPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabMainPage2.Size = new System.Drawing.Size(408, 152);
            this.tabMainPage2.TabIndex = 1;
            this.tabMainPage2.Text = "Master Application";
            this.tabMainPage2.UseVisualStyleBackColor = true;
            // 
            // lblDelaySec
            // 
            this.lblDelaySec.AutoSize = true;
            this.lblDelaySec.Location = new System.Drawing.Point(171, 127);
            this.lblDelaySec.Name = "lblDelaySec";
            this.lblDelaySec.Size = new System.Drawing.Size(24, 13);
            this.lblDelaySec.TabIndex = 13;
            this.lblDelaySec.Text = "sec";
            // 
            // lblDelay
            // 
            this.lblDelay.AutoSize = true;
            this.lblDelay.Location = new System.Drawing.Point(93, 127);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(34, 13);
            this.lblDelay.TabIndex = 12;
            this.lblDelay.Text = "Delay";
            // 
            // noUpDwnDelay
            // 
            this.noUpDwnDelay.Enabled = false;
            this.noUpDwnDelay.Location = new System.Drawing.Point(128, 125);
            this.noUpDwnDelay.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.noUpDwnDelay.Name = "noUpDwnDelay";
            this.noUpDwnDelay.Size = new System.Drawing.Size(40, 20);
            this.noUpDwnDelay.TabIndex = 6;
            this.noUpDwnDelay.ValueChanged += new System.EventHandler(this.noUpDwnDelay_ValueChanged);
            // 
            // lblWorkingDir
            // 
            this.lblWorkingDir.AutoSize = true;
            this.lblWorkingDir.Location = new System.Drawing.Point(10, 72);
            this.lblWorkingDir.Name = "lblWorkingDir";
            this.lblWorkingDir.Size = new System.Drawing.Size(40, 13);
            this.lblWorkingDir.TabIndex = 10;
            this.lblWorkingDir.Text = "Start in";
            // 
            // txtWorkingDir
            // 
            this.txtWorkingDir.Location = new System.Drawing.Point(77, 69);
            this.txtWorkingDir.Name = "txtWorkingDir";
            this.txtWorkingDir.Size = new System.Drawing.Size(234, 20);
            this.txtWorkingDir.TabIndex = 4;
            this.txtWorkingDir.TextChanged += new System.EventHandler(this.txtWorkingDir_TextChanged);
            // 
            // chkKeepMaximized
            // 
            this.chkKeepMaximized.AutoSize = true;
            this.chkKeepMaximized.Location = new System.Drawing.Point(214, 126);
            this.chkKeepMaximized.Name = "chkKeepMaximized";
            this.chkKeepMaximized.Size = new System.Drawing.Size(103, 17);
            this.chkKeepMaximized.TabIndex = 8;
            this.chkKeepMaximized.Text = "Keep Maximized";
            this.chkKeepMaximized.UseVisualStyleBackColor = true;
            this.chkKeepMaximized.CheckStateChanged += new System.EventHandler(this.chkKeepMaximized_CheckStateChanged);
            // 
            // btnTestMasterApp
            // 
            this.btnTestMasterApp.Location = new System.Drawing.Point(320, 98);
            this.btnTestMasterApp.Name = "btnTestMasterApp";
            this.btnTestMasterApp.Size = new System.Drawing.Size(75, 23);
            this.btnTestMasterApp.TabIndex = 9;
            this.btnTestMasterApp.Text = "Test";
            this.btnTestMasterApp.UseVisualStyleBackColor = true;
            this.btnTestMasterApp.Click += new System.EventHandler(this.btnTestMasterApp_Click);
            // 
            // txtArguments
            // 
            this.txtArguments.Location = new System.Drawing.Point(77, 43);
            this.txtArguments.Name = "txtArguments";
            this.txtArguments.Size = new System.Drawing.Size(234, 20);
            this.txtArguments.TabIndex = 3;
            this.txtArguments.TextChanged += new System.EventHandler(this.txtArguments_TextChanged);
            // 
            // lblArguments
            // 
            this.lblArguments.AutoSize = true;
            this.lblArguments.Location = new System.Drawing.Point(10, 46);
            this.lblArguments.Name = "lblArguments";
            this.lblArguments.Size = new System.Drawing.Size(57, 13);
            this.lblArguments.TabIndex = 5;
            this.lblArguments.Text = "Arguments";
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(10, 20);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(29, 13);
            this.lblPath.TabIndex = 4;
            this.lblPath.Text = "Path";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(77, 17);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(234, 20);
            this.txtPath.TabIndex = 1;
            this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged);
            // 
            // btnFindPath
            // 
            this.btnFindPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnFindPath.Location = new System.Drawing.Point(320, 15);
            this.btnFindPath.Name = "btnFindPath";
            this.btnFindPath.Size = new System.Drawing.Size(30, 23);
            this.btnFindPath.TabIndex = 2;
            this.btnFindPath.Text = "...";
            this.btnFindPath.UseVisualStyleBackColor = true;
            this.btnFindPath.Click += new System.EventHandler(this.btnFindPath_Click);
            // 
            // chkKeepRunning
            // 
            this.chkKeepRunning.AutoSize = true;
            this.chkKeepRunning.Location = new System.Drawing.Point(214, 102);
            this.chkKeepRunning.Name = "chkKeepRunning";
            this.chkKeepRunning.Size = new System.Drawing.Size(94, 17);
            this.chkKeepRunning.TabIndex = 7;
            this.chkKeepRunning.Text = "Keep Running";
            this.chkKeepRunning.UseVisualStyleBackColor = true;
            this.chkKeepRunning.CheckStateChanged += new System.EventHandler(this.chkKeepRunning_CheckStateChanged);
            // 
            // chkRunOnStartup
            // 
            this.chkRunOnStartup.AutoSize = true;
            this.chkRunOnStartup.Location = new System.Drawing.Point(77, 102);
            this.chkRunOnStartup.Name = "chkRunOnStartup";
            this.chkRunOnStartup.Size = new System.Drawing.Size(98, 17);
            this.chkRunOnStartup.TabIndex = 5;
            this.chkRunOnStartup.Text = "Run on Startup";
            this.chkRunOnStartup.UseVisualStyleBackColor = true;
            this.chkRunOnStartup.CheckStateChanged += new System.EventHandler(this.chkRunOnStartup_CheckStateChanged);
            // 
            // tabIE
            // 
            this.tabIE.Controls.Add(this.tabCtrlIEOptions);
            this.tabIE.Controls.Add(this.btnTestIE);
            this.tabIE.Controls.Add(this.label3);
            this.tabIE.Controls.Add(this.txtIEURL);
            this.tabIE.Location = new System.Drawing.Point(4, 22);
            this.tabIE.Name = "tabIE";
            this.tabIE.Padding = new System.Windows.Forms.Padding(3);
            this.tabIE.Size = new System.Drawing.Size(408, 152);
            this.tabIE.TabIndex = 3;
            this.tabIE.Text = "Customizations";
            this.tabIE.UseVisualStyleBackColor = true;
            // 
            // tabCtrlIEOptions
            // 
            this.tabCtrlIEOptions.Controls.Add(this.tabIEPopular);
            this.tabCtrlIEOptions.Controls.Add(this.tabIEOther);
            this.tabCtrlIEOptions.Controls.Add(this.tabMore);
            this.tabCtrlIEOptions.Location = new System.Drawing.Point(9, 32);
            this.tabCtrlIEOptions.Name = "tabCtrlIEOptions";
            this.tabCtrlIEOptions.SelectedIndex = 0;
            this.tabCtrlIEOptions.Size = new System.Drawing.Size(393, 114);
            this.tabCtrlIEOptions.TabIndex = 13;
            // 
            // tabIEPopular
            // 
            this.tabIEPopular.Controls.Add(this.label5);
            this.tabIEPopular.Controls.Add(this.txtTimerStatus);
            this.tabIEPopular.Controls.Add(this.chkNoHelpAndSupportIE);
            this.tabIEPopular.Controls.Add(this.chkNoEaseOfAccessIE);
            this.tabIEPopular.Controls.Add(this.chkNoFastUserSwitchingIE);
            this.tabIEPopular.Controls.Add(this.chkNoFuncKeysIE);
            this.tabIEPopular.Controls.Add(this.chkLogoffShutdownIE);
            this.tabIEPopular.Controls.Add(this.chkKeepMaximizedIE);
            this.tabIEPopular.Controls.Add(this.chkKeepRunningIE);
            this.tabIEPopular.Location = new System.Drawing.Point(4, 22);
            this.tabIEPopular.Name = "tabIEPopular";
            this.tabIEPopular.Padding = new System.Windows.Forms.Padding(3);
            this.tabIEPopular.Size = new System.Drawing.Size(385, 88);
            this.tabIEPopular.TabIndex = 0;
            this.tabIEPopular.Text = "System Options";
            this.tabIEPopular.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.DarkRed;
            this.label5.Location = new System.Drawing.Point(226, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "* Red = Machine Level setting";
            // 
            // txtTimerStatus
            // 
            this.txtTimerStatus.AutoSize = true;
            this.txtTimerStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.txtTimerStatus.Location = new System.Drawing.Point(6, 72);
            this.txtTimerStatus.Name = "txtTimerStatus";
            this.txtTimerStatus.Size = new System.Drawing.Size(19, 13);
            this.txtTimerStatus.TabIndex = 6;
            this.txtTimerStatus.Text = "    ";
            // 
            // chkNoHelpAndSupportIE
            // 
            this.chkNoHelpAndSupportIE.AutoSize = true;
            this.chkNoHelpAndSupportIE.Checked = true;
            this.chkNoHelpAndSupportIE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoHelpAndSupportIE.ForeColor = System.Drawing.Color.DarkRed;
            this.chkNoHelpAndSupportIE.Location = new System.Drawing.Point(252, 29);
            this.chkNoHelpAndSupportIE.Name = "chkNoHelpAndSupportIE";
            this.chkNoHelpAndSupportIE.Size = new System.Drawing.Size(126, 17);
            this.chkNoHelpAndSupportIE.TabIndex = 14;
            this.chkNoHelpAndSupportIE.Text = "No Help and Support";
            this.chkNoHelpAndSupportIE.UseVisualStyleBackColor = true;
            this.chkNoHelpAndSupportIE.CheckedChanged += new System.EventHandler(this.chkNoHelpAndSupportIE_CheckedChanged);
            // 
            // chkNoEaseOfAccessIE
            // 
            this.chkNoEaseOfAccessIE.AutoSize = true;
            this.chkNoEaseOfAccessIE.Checked = true;
            this.chkNoEaseOfAccessIE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoEaseOfAccessIE.ForeColor = System.Drawing.Color.DarkRed;
            this.chkNoEaseOfAccessIE.Location = new System.Drawing.Point(252, 6);
            this.chkNoEaseOfAccessIE.Name = "chkNoEaseOfAccessIE";
            this.chkNoEaseOfAccessIE.Size = new System.Drawing.Size(117, 17);
            this.chkNoEaseOfAccessIE.TabIndex = 13;
            this.chkNoEaseOfAccessIE.Text = "No Ease of Access";
            this.chkNoEaseOfAccessIE.UseVisualStyleBackColor = true;
            this.chkNoEaseOfAccessIE.CheckedChanged += new System.EventHandler(this.chkNoEaseOfAccessIE_CheckedChanged);
            // 
            // chkNoFastUserSwitchingIE
            // 
            this.chkNoFastUserSwitchingIE.AutoSize = true;
            this.chkNoFastUserSwitchingIE.Checked = true;
            this.chkNoFastUserSwitchingIE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoFastUserSwitchingIE.ForeColor = System.Drawing.Color.DarkRed;
            this.chkNoFastUserSwitchingIE.Location = new System.Drawing.Point(112, 29);
            this.chkNoFastUserSwitchingIE.Name = "chkNoFastUserSwitchingIE";
            this.chkNoFastUserSwitchingIE.Size = new System.Drawing.Size(137, 17);
            this.chkNoFastUserSwitchingIE.TabIndex = 11;
            this.chkNoFastUserSwitchingIE.Text = "No Fast User Switching";
            this.chkNoFastUserSwitchingIE.UseVisualStyleBackColor = true;
            this.chkNoFastUserSwitchingIE.CheckedChanged += new System.EventHandler(this.chkNoFastUserSwitchingIE_CheckedChanged);
            // 
            // chkNoFuncKeysIE
            // 
            this.chkNoFuncKeysIE.AutoSize = true;
            this.chkNoFuncKeysIE.Checked = true;
            this.chkNoFuncKeysIE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoFuncKeysIE.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoFuncKeysIE.Location = new System.Drawing.Point(112, 6);
            this.chkNoFuncKeysIE.Name = "chkNoFuncKeysIE";
            this.chkNoFuncKeysIE.Size = new System.Drawing.Size(104, 17);
            this.chkNoFuncKeysIE.TabIndex = 10;
            this.chkNoFuncKeysIE.Text = "No Special Keys";
            this.chkNoFuncKeysIE.UseVisualStyleBackColor = true;
            this.chkNoFuncKeysIE.CheckedChanged += new System.EventHandler(this.chkNoFuncKeysIE_CheckedChanged);
            // 
            // chkLogoffShutdownIE
            // 
            this.chkLogoffShutdownIE.AutoSize = true;
            this.chkLogoffShutdownIE.Checked = true;
            this.chkLogoffShutdownIE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLogoffShutdownIE.ForeColor = System.Drawing.Color.DarkRed;
            this.chkLogoffShutdownIE.Location = new System.Drawing.Point(112, 52);
            this.chkLogoffShutdownIE.Name = "chkLogoffShutdownIE";
            this.chkLogoffShutdownIE.Size = new System.Drawing.Size(126, 17);
            this.chkLogoffShutdownIE.TabIndex = 12;
            this.chkLogoffShutdownIE.Text = "No Logoff/Shutdown";
            this.chkLogoffShutdownIE.UseVisualStyleBackColor = true;
            this.chkLogoffShutdownIE.CheckedChanged += new System.EventHandler(this.chkLogoffShutdownIE_CheckedChanged);
            this.chkLogoffShutdownIE.Click += new System.EventHandler(this.chkLogoffShutdownIE_Click);
            // 
            // chkKeepMaximizedIE
            // 
            this.chkKeepMaximizedIE.AutoSize = true;
            this.chkKeepMaximizedIE.Location = new System.Drawing.Point(6, 29);
            this.chkKeepMaximizedIE.Name = "chkKeepMaximizedIE";
            this.chkKeepMaximizedIE.Size = new System.Drawing.Size(103, 17);
            this.chkKeepMaximizedIE.TabIndex = 9;
            this.chkKeepMaximizedIE.Text = "Keep Maximized";
            this.chkKeepMaximizedIE.UseVisualStyleBackColor = true;
            this.chkKeepMaximizedIE.CheckedChanged += new System.EventHandler(this.chkKeepMaximizedIE_CheckedChanged);
            this.chkKeepMaximizedIE.Click += new System.EventHandler(this.chkKeepMaximizedIE_Click);
            // 
            // chkKeepRunningIE
            // 
            this.chkKeepRunningIE.AutoSize = true;
            this.chkKeepRunningIE.Location = new System.Drawing.Point(6, 6);
            this.chkKeepRunningIE.Name = "chkKeepRunningIE";
            this.chkKeepRunningIE.Size = new System.Drawing.Size(94, 17);
            this.chkKeepRunningIE.TabIndex = 6;
            this.chkKeepRunningIE.Text = "Keep Running";
            this.chkKeepRunningIE.UseVisualStyleBackColor = true;
            this.chkKeepRunningIE.CheckedChanged += new System.EventHandler(this.chkKeepRunningIE_CheckedChanged);
            this.chkKeepRunningIE.Click += new System.EventHandler(this.chkKeepRunningIE_Click);
            // 
            // tabIEOther
            // 
            this.tabIEOther.Controls.Add(this.chkFixedBarsMenus);
            this.tabIEOther.Controls.Add(this.chkKioskMode);
            this.tabIEOther.Controls.Add(this.chkStatusBar);
            this.tabIEOther.Controls.Add(this.chkNoSearchBox);
            this.tabIEOther.Controls.Add(this.chkNoMenuBar);
            this.tabIEOther.Controls.Add(this.chkNoNavigation);
            this.tabIEOther.Controls.Add(this.chkNoFavTabsCmd);
            this.tabIEOther.Controls.Add(this.chkNoFavoritesBar);
            this.tabIEOther.Controls.Add(this.chkNoCommandBar);
            this.tabIEOther.Location = new System.Drawing.Point(4, 22);
            this.tabIEOther.Name = "tabIEOther";
            this.tabIEOther.Padding = new System.Windows.Forms.Padding(3);
            this.tabIEOther.Size = new System.Drawing.Size(385, 88);
            this.tabIEOther.TabIndex = 1;
            this.tabIEOther.Text = "IE Layout Options";
            this.tabIEOther.UseVisualStyleBackColor = true;
            // 
            // chkFixedBarsMenus
            // 
            this.chkFixedBarsMenus.AutoSize = true;
            this.chkFixedBarsMenus.Location = new System.Drawing.Point(6, 29);
            this.chkFixedBarsMenus.Name = "chkFixedBarsMenus";
            this.chkFixedBarsMenus.Size = new System.Drawing.Size(115, 17);
            this.chkFixedBarsMenus.TabIndex = 15;
            this.chkFixedBarsMenus.Text = "Fixed Bars/Menus ";
            this.chkFixedBarsMenus.UseVisualStyleBackColor = true;
            this.chkFixedBarsMenus.CheckedChanged += new System.EventHandler(this.chkFixedBarsMenus_CheckedChanged);
            // 
            // chkKioskMode
            // 
            this.chkKioskMode.AutoSize = true;
            this.chkKioskMode.Location = new System.Drawing.Point(6, 6);
            this.chkKioskMode.Name = "chkKioskMode";
            this.chkKioskMode.Size = new System.Drawing.Size(82, 17);
            this.chkKioskMode.TabIndex = 18;
            this.chkKioskMode.Text = "Kiosk Mode";
            this.chkKioskMode.UseVisualStyleBackColor = true;
            this.chkKioskMode.CheckedChanged += new System.EventHandler(this.chkKioskMode_CheckedChanged);
            // 
            // chkStatusBar
            // 
            this.chkStatusBar.AutoSize = true;
            this.chkStatusBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkStatusBar.Location = new System.Drawing.Point(263, 29);
            this.chkStatusBar.Name = "chkStatusBar";
            this.chkStatusBar.Size = new System.Drawing.Size(92, 17);
            this.chkStatusBar.TabIndex = 17;
            this.chkStatusBar.Text = "No Status Bar";
            this.chkStatusBar.UseVisualStyleBackColor = true;
            this.chkStatusBar.CheckedChanged += new System.EventHandler(this.chkStatusBar_CheckedChanged);
            // 
            // chkNoSearchBox
            // 
            this.chkNoSearchBox.AutoSize = true;
            this.chkNoSearchBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoSearchBox.Location = new System.Drawing.Point(263, 52);
            this.chkNoSearchBox.Name = "chkNoSearchBox";
            this.chkNoSearchBox.Size = new System.Drawing.Size(98, 17);
            this.chkNoSearchBox.TabIndex = 16;
            this.chkNoSearchBox.Text = "No Search Box";
            this.chkNoSearchBox.UseVisualStyleBackColor = true;
            this.chkNoSearchBox.CheckedChanged += new System.EventHandler(this.chkNoSearchBox_CheckedChanged);
            // 
            // chkNoMenuBar
            // 
            this.chkNoMenuBar.AutoSize = true;
            this.chkNoMenuBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoMenuBar.Location = new System.Drawing.Point(130, 52);
            this.chkNoMenuBar.Name = "chkNoMenuBar";
            this.chkNoMenuBar.Size = new System.Drawing.Size(89, 17);
            this.chkNoMenuBar.TabIndex = 15;
            this.chkNoMenuBar.Text = "No Menu Bar";
            this.chkNoMenuBar.UseVisualStyleBackColor = true;
            this.chkNoMenuBar.CheckedChanged += new System.EventHandler(this.chkNoMenuBar_CheckedChanged);
            // 
            // chkNoNavigation
            // 
            this.chkNoNavigation.AutoSize = true;
            this.chkNoNavigation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoNavigation.Location = new System.Drawing.Point(6, 52);
            this.chkNoNavigation.Name = "chkNoNavigation";
            this.chkNoNavigation.Size = new System.Drawing.Size(94, 17);
            this.chkNoNavigation.TabIndex = 14;
            this.chkNoNavigation.Text = "No Navigation";
            this.chkNoNavigation.UseVisualStyleBackColor = true;
            this.chkNoNavigation.CheckedChanged += new System.EventHandler(this.chkNoNavigation_CheckedChanged);
            // 
            // chkNoFavTabsCmd
            // 
            this.chkNoFavTabsCmd.AutoSize = true;
            this.chkNoFavTabsCmd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoFavTabsCmd.Location = new System.Drawing.Point(263, 6);
            this.chkNoFavTabsCmd.Name = "chkNoFavTabsCmd";
            this.chkNoFavTabsCmd.Size = new System.Drawing.Size(116, 17);
            this.chkNoFavTabsCmd.TabIndex = 13;
            this.chkNoFavTabsCmd.Text = "No Fav/Tabs/Cmd";
            this.chkNoFavTabsCmd.UseVisualStyleBackColor = true;
            this.chkNoFavTabsCmd.CheckedChanged += new System.EventHandler(this.chkNoFavTabsCmd_CheckedChanged);
            // 
            // chkNoFavoritesBar
            // 
            this.chkNoFavoritesBar.AutoSize = true;
            this.chkNoFavoritesBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoFavoritesBar.Location = new System.Drawing.Point(130, 6);
            this.chkNoFavoritesBar.Name = "chkNoFavoritesBar";
            this.chkNoFavoritesBar.Size = new System.Drawing.Size(86, 17);
            this.chkNoFavoritesBar.TabIndex = 12;
            this.chkNoFavoritesBar.Text = "No Favorites";
            this.chkNoFavoritesBar.UseVisualStyleBackColor = true;
            this.chkNoFavoritesBar.CheckedChanged += new System.EventHandler(this.chkNoFavoritesBar_CheckedChanged);
            // 
            // chkNoCommandBar
            // 
            this.chkNoCommandBar.AutoSize = true;
            this.chkNoCommandBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoCommandBar.Location = new System.Drawing.Point(130, 29);
            this.chkNoCommandBar.Name = "chkNoCommandBar";
            this.chkNoCommandBar.Size = new System.Drawing.Size(109, 17);
            this.chkNoCommandBar.TabIndex = 11;
            this.chkNoCommandBar.Text = "No Command Bar";
            this.chkNoCommandBar.UseVisualStyleBackColor = true;
            this.chkNoCommandBar.CheckedChanged += new System.EventHandler(this.chkNoCommandBar_CheckedChanged);
            // 
            // tabMore
            // 
            this.tabMore.Controls.Add(this.chkPrivateBrowsing);
            this.tabMore.Controls.Add(this.chkNoBrowserClose);
            this.tabMore.Controls.Add(this.chkNoNewWindow);
            this.tabMore.Controls.Add(this.chkNoDownloads);
            this.tabMore.Controls.Add(this.chkNoPrinting);
            this.tabMore.Controls.Add(this.chkNoRightClick);
            this.tabMore.Controls.Add(this.chkNoOpenDialog);
            this.tabMore.Location = new System.Drawing.Point(4, 22);
            this.tabMore.Name = "tabMore";
            this.tabMore.Padding = new System.Windows.Forms.Padding(3);
            this.tabMore.Size = new System.Drawing.Size(385, 88);
            this.tabMore.TabIndex = 2;
            this.tabMore.Text = "Other IE Options";
            this.tabMore.UseVisualStyleBackColor = true;
            // 
            // chkPrivateBrowsing
            // 
            this.chkPrivateBrowsing.AutoSize = true;
            this.chkPrivateBrowsing.Location = new System.Drawing.Point(262, 6);
            this.chkPrivateBrowsing.Name = "chkPrivateBrowsing";
            this.chkPrivateBrowsing.Size = new System.Drawing.Size(105, 17);
            this.chkPrivateBrowsing.TabIndex = 16;
            this.chkPrivateBrowsing.Text = "Private Browsing";
            this.chkPrivateBrowsing.UseVisualStyleBackColor = true;
            this.chkPrivateBrowsing.CheckedChanged += new System.EventHandler(this.chkPrivateBrowsing_CheckedChanged);
            // 
            // chkNoBrowserClose
            // 
            this.chkNoBrowserClose.AutoSize = true;
            this.chkNoBrowserClose.Location = new System.Drawing.Point(130, 53);
            this.chkNoBrowserClose.Name = "chkNoBrowserClose";
            this.chkNoBrowserClose.Size = new System.Drawing.Size(110, 17);
            this.chkNoBrowserClose.TabIndex = 15;
            this.chkNoBrowserClose.Text = "No Browser Close";
            this.chkNoBrowserClose.UseVisualStyleBackColor = true;
            this.chkNoBrowserClose.Visible = false;
            this.chkNoBrowserClose.CheckedChanged += new System.EventHandler(this.chkNoBrowserClose_CheckedChanged);
            // 
            // chkNoNewWindow
            // 
            this.chkNoNewWindow.AutoSize = true;
            this.chkNoNewWindow.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoNewWindow.Location = new System.Drawing.Point(6, 6);
            this.chkNoNewWindow.Name = "chkNoNewWindow";
            this.chkNoNewWindow.Size = new System.Drawing.Size(107, 17);
            this.chkNoNewWindow.TabIndex = 10;
            this.chkNoNewWindow.Text = "No New Window";
            this.chkNoNewWindow.UseVisualStyleBackColor = true;
            this.chkNoNewWindow.CheckedChanged += new System.EventHandler(this.chkNoNewWindow_CheckedChanged);
            // 
            // chkNoDownloads
            // 
            this.chkNoDownloads.AutoSize = true;
            this.chkNoDownloads.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoDownloads.Location = new System.Drawing.Point(130, 6);
            this.chkNoDownloads.Name = "chkNoDownloads";
            this.chkNoDownloads.Size = new System.Drawing.Size(96, 17);
            this.chkNoDownloads.TabIndex = 13;
            this.chkNoDownloads.Text = "No Downloads";
            this.chkNoDownloads.UseVisualStyleBackColor = true;
            this.chkNoDownloads.CheckedChanged += new System.EventHandler(this.chkNoDownloads_CheckedChanged);
            // 
            // chkNoPrinting
            // 
            this.chkNoPrinting.AutoSize = true;
            this.chkNoPrinting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoPrinting.Location = new System.Drawing.Point(6, 52);
            this.chkNoPrinting.Name = "chkNoPrinting";
            this.chkNoPrinting.Size = new System.Drawing.Size(78, 17);
            this.chkNoPrinting.TabIndex = 14;
            this.chkNoPrinting.Text = "No Printing";
            this.chkNoPrinting.UseVisualStyleBackColor = true;
            this.chkNoPrinting.CheckedChanged += new System.EventHandler(this.chkNoPrinting_CheckedChanged);
            // 
            // chkNoRightClick
            // 
            this.chkNoRightClick.AutoSize = true;
            this.chkNoRightClick.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoRightClick.Location = new System.Drawing.Point(130, 29);
            this.chkNoRightClick.Name = "chkNoRightClick";
            this.chkNoRightClick.Size = new System.Drawing.Size(123, 17);
            this.chkNoRightClick.TabIndex = 4;
            this.chkNoRightClick.Text = "No Right-click Menu";
            this.chkNoRightClick.UseVisualStyleBackColor = true;
            this.chkNoRightClick.CheckedChanged += new System.EventHandler(this.chkNoRightClick_CheckedChanged);
            // 
            // chkNoOpenDialog
            // 
            this.chkNoOpenDialog.AutoSize = true;
            this.chkNoOpenDialog.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoOpenDialog.Location = new System.Drawing.Point(6, 29);
            this.chkNoOpenDialog.Name = "chkNoOpenDialog";
            this.chkNoOpenDialog.Size = new System.Drawing.Size(102, 17);
            this.chkNoOpenDialog.TabIndex = 3;
            this.chkNoOpenDialog.Text = "No Open Dialog";
            this.chkNoOpenDialog.UseVisualStyleBackColor = true;
            this.chkNoOpenDialog.CheckedChanged += new System.EventHandler(this.chkNoOpenDialog_CheckedChanged);
            // 
            // btnTestIE
            // 
            this.btnTestIE.Location = new System.Drawing.Point(358, 5);
            this.btnTestIE.Name = "btnTestIE";
            this.btnTestIE.Size = new System.Drawing.Size(44, 23);
            this.btnTestIE.TabIndex = 5;
            this.btnTestIE.Text = "Test";
            this.btnTestIE.UseVisualStyleBackColor = true;
            this.btnTestIE.Visible = false;
            this.btnTestIE.Click += new System.EventHandler(this.btnTestMasterApp_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Homepage URL";
            // 
            // txtIEURL
            // 
            this.txtIEURL.Location = new System.Drawing.Point(96, 8);
            this.txtIEURL.Name = "txtIEURL";
            this.txtIEURL.Size = new System.Drawing.Size(304, 20);
            this.txtIEURL.TabIndex = 0;
            this.txtIEURL.TextChanged += new System.EventHandler(this.txtIEURL_TextChanged);
            // 
            // tabCustomizations
            // 
            this.tabCustomizations.Controls.Add(this.grpIEConfig);
            this.tabCustomizations.Controls.Add(this.grpAppConfig);
            this.tabCustomizations.Controls.Add(this.lblCustHelp);
            this.tabCustomizations.Controls.Add(this.grpSysOptions);
            this.tabCustomizations.Location = new System.Drawing.Point(4, 22);
            this.tabCustomizations.Name = "tabCustomizations";
            this.tabCustomizations.Padding = new System.Windows.Forms.Padding(3);
            this.tabCustomizations.Size = new System.Drawing.Size(408, 152);
            this.tabCustomizations.TabIndex = 4;
            this.tabCustomizations.Text = "Customizations";
            this.tabCustomizations.UseVisualStyleBackColor = true;
            // 
            // grpIEConfig
            // 
            this.grpIEConfig.Controls.Add(this.btnConfigIELockdown);
            this.grpIEConfig.Location = new System.Drawing.Point(180, 68);
            this.grpIEConfig.Name = "grpIEConfig";
            this.grpIEConfig.Size = new System.Drawing.Size(219, 62);
            this.grpIEConfig.TabIndex = 20;
            this.grpIEConfig.TabStop = false;
            this.grpIEConfig.Text = "Internet Explorer Configuration";
            // 
            // btnConfigIELockdown
            // 
            this.btnConfigIELockdown.Location = new System.Drawing.Point(28, 22);
            this.btnConfigIELockdown.Name = "btnConfigIELockdown";
            this.btnConfigIELockdown.Size = new System.Drawing.Size(161, 23);
            this.btnConfigIELockdown.TabIndex = 1;
            this.btnConfigIELockdown.Text = "Lock Down Internet Explorer...";
            this.btnConfigIELockdown.UseVisualStyleBackColor = true;
            this.btnConfigIELockdown.Click += new System.EventHandler(this.btnConfigIELockdown_Click);
            // 
            // grpAppConfig
            // 
            this.grpAppConfig.Controls.Add(this.btnConfigCircleDock);
            this.grpAppConfig.Location = new System.Drawing.Point(180, 6);
            this.grpAppConfig.Name = "grpAppConfig";
            this.grpAppConfig.Size = new System.Drawing.Size(219, 59);
            this.grpAppConfig.TabIndex = 19;
            this.grpAppConfig.TabStop = false;
            this.grpAppConfig.Text = "Application Launcher Configuration";
            // 
            // btnConfigCircleDock
            // 
            this.btnConfigCircleDock.Location = new System.Drawing.Point(28, 19);
            this.btnConfigCircleDock.Name = "btnConfigCircleDock";
            this.btnConfigCircleDock.Size = new System.Drawing.Size(161, 23);
            this.btnConfigCircleDock.TabIndex = 0;
            this.btnConfigCircleDock.Text = "Configure Circle Dock...";
            this.btnConfigCircleDock.UseVisualStyleBackColor = true;
            this.btnConfigCircleDock.Click += new System.EventHandler(this.btnConfigCircleDock_Click);
            // 
            // lblCustHelp
            // 
            this.lblCustHelp.AutoSize = true;
            this.lblCustHelp.ForeColor = System.Drawing.Color.DarkRed;
            this.lblCustHelp.Location = new System.Drawing.Point(238, 133);
            this.lblCustHelp.Name = "lblCustHelp";
            this.lblCustHelp.Size = new System.Drawing.Size(150, 13);
            this.lblCustHelp.TabIndex = 17;
            this.lblCustHelp.Text = "* Red = Machine Level setting";
            // 
            // grpSysOptions
            // 
            this.grpSysOptions.Controls.Add(this.chkNoHelpAndSupport);
            this.grpSysOptions.Controls.Add(this.chkNoFuncKeys);
            this.grpSysOptions.Controls.Add(this.chkNoEaseOfAccess);
            this.grpSysOptions.Controls.Add(this.chkLogoffShutdown);
            this.grpSysOptions.Controls.Add(this.chkNoFastUserSwitching);
            this.grpSysOptions.Location = new System.Drawing.Point(6, 6);
            this.grpSysOptions.Name = "grpSysOptions";
            this.grpSysOptions.Size = new System.Drawing.Size(168, 140);
            this.grpSysOptions.TabIndex = 18;
            this.grpSysOptions.TabStop = false;
            this.grpSysOptions.Text = "System Options";
            // 
            // chkNoHelpAndSupport
            // 
            this.chkNoHelpAndSupport.AutoSize = true;
            this.chkNoHelpAndSupport.Checked = true;
            this.chkNoHelpAndSupport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoHelpAndSupport.ForeColor = System.Drawing.Color.DarkRed;
            this.chkNoHelpAndSupport.Location = new System.Drawing.Point(6, 111);
            this.chkNoHelpAndSupport.Name = "chkNoHelpAndSupport";
            this.chkNoHelpAndSupport.Size = new System.Drawing.Size(126, 17);
            this.chkNoHelpAndSupport.TabIndex = 16;
            this.chkNoHelpAndSupport.Text = "No Help and Support";
            this.chkNoHelpAndSupport.UseVisualStyleBackColor = true;
            this.chkNoHelpAndSupport.CheckStateChanged += new System.EventHandler(this.chkNoHelpAndSupport_CheckStateChanged);
            // 
            // chkNoFuncKeys
            // 
            this.chkNoFuncKeys.AutoSize = true;
            this.chkNoFuncKeys.Checked = true;
            this.chkNoFuncKeys.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoFuncKeys.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkNoFuncKeys.Location = new System.Drawing.Point(6, 19);
            this.chkNoFuncKeys.Name = "chkNoFuncKeys";
            this.chkNoFuncKeys.Size = new System.Drawing.Size(104, 17);
            this.chkNoFuncKeys.TabIndex = 12;
            this.chkNoFuncKeys.Text = "No Special Keys";
            this.chkNoFuncKeys.UseVisualStyleBackColor = true;
            this.chkNoFuncKeys.CheckStateChanged += new System.EventHandler(this.chkNoFuncKeys_CheckStateChanged);
            // 
            // chkNoEaseOfAccess
            // 
            this.chkNoEaseOfAccess.AutoSize = true;
            this.chkNoEaseOfAccess.Checked = true;
            this.chkNoEaseOfAccess.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoEaseOfAccess.ForeColor = System.Drawing.Color.DarkRed;
            this.chkNoEaseOfAccess.Location = new System.Drawing.Point(6, 88);
            this.chkNoEaseOfAccess.Name = "chkNoEaseOfAccess";
            this.chkNoEaseOfAccess.Size = new System.Drawing.Size(117, 17);
            this.chkNoEaseOfAccess.TabIndex = 15;
            this.chkNoEaseOfAccess.Text = "No Ease of Access";
            this.chkNoEaseOfAccess.UseVisualStyleBackColor = true;
            this.chkNoEaseOfAccess.CheckStateChanged += new System.EventHandler(this.chkNoEaseOfAccess_CheckStateChanged);
            // 
            // chkLogoffShutdown
            // 
            this.chkLogoffShutdown.AutoSize = true;
            this.chkLogoffShutdown.Checked = true;
            this.chkLogoffShutdown.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLogoffShutdown.ForeColor = System.Drawing.Color.DarkRed;
            this.chkLogoffShutdown.Location = new System.Drawing.Point(6, 65);
            this.chkLogoffShutdown.Name = "chkLogoffShutdown";
            this.chkLogoffShutdown.Size = new System.Drawing.Size(126, 17);
            this.chkLogoffShutdown.TabIndex = 14;
            this.chkLogoffShutdown.Text = "No Logoff/Shutdown";
            this.chkLogoffShutdown.UseVisualStyleBackColor = true;
            this.chkLogoffShutdown.CheckStateChanged += new System.EventHandler(this.chkLogoffShutdown_CheckStateChanged);
            // 
            // chkNoFastUserSwitching
            // 
            this.chkNoFastUserSwitching.AutoSize = true;
            this.chkNoFastUserSwitching.Checked = true;
            this.chkNoFastUserSwitching.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoFastUserSwitching.ForeColor = System.Drawing.Color.DarkRed;
            this.chkNoFastUserSwitching.Location = new System.Drawing.Point(6, 42);
            this.chkNoFastUserSwitching.Name = "chkNoFastUserSwitching";
            this.chkNoFastUserSwitching.Size = new System.Drawing.Size(137, 17);
            this.chkNoFastUserSwitching.TabIndex = 13;
            this.chkNoFastUserSwitching.Text = "No Fast User Switching";
            this.chkNoFastUserSwitching.UseVisualStyleBackColor = true;
            this.chkNoFastUserSwitching.CheckedChanged += new System.EventHandler(this.chkNoFastUserSwitching_CheckStateChanged);
            // 
            // tabMainAbout
            // 
            this.tabMainAbout.Controls.Add(this.txtMachineID);
            this.tabMainAbout.Controls.Add(this.lblMachineID);
            this.tabMainAbout.Controls.Add(this.txtSupportMode);
            this.tabMainAbout.Controls.Add(this.webBrowser1);
            this.tabMainAbout.Controls.Add(this.label1);
            this.tabMainAbout.Controls.Add(this.btnDeactivate);
            this.tabMainAbout.Controls.Add(this.lblHelp);
            this.tabMainAbout.Controls.Add(this.lblAboutVer);
            this.tabMainAbout.Controls.Add(this.lblSerialNo);
            this.tabMainAbout.Controls.Add(this.lblSerialNolbl);
            this.tabMainAbout.Controls.Add(this.txtAboutCopy2);
            this.tabMainAbout.Controls.Add(this.label2);
            this.tabMainAbout.Controls.Add(this.txtAboutCopy1);
            this.tabMainAbout.Controls.Add(this.picAlnenixLogo);
            this.tabMainAbout.Location = new System.Drawing.Point(4, 22);
            this.tabMainAbout.Name = "tabMainAbout";
            this.tabMainAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabMainAbout.Size = new System.Drawing.Size(408, 152);
            this.tabMainAbout.TabIndex = 2;
            this.tabMainAbout.Text = "About";
            this.tabMainAbout.UseVisualStyleBackColor = true;
            // 
            // txtMachineID
            // 
            this.txtMachineID.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtMachineID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMachineID.Location = new System.Drawing.Point(128, 103);
            this.txtMachineID.Name = "txtMachineID";
            this.txtMachineID.Size = new System.Drawing.Size(271, 13);
            this.txtMachineID.TabIndex = 11;
            // 
            // lblMachineID
            // 
            this.lblMachineID.AutoSize = true;
            this.lblMachineID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMachineID.Location = new System.Drawing.Point(107, 103);
            this.lblMachineID.Name = "lblMachineID";
            this.lblMachineID.Size = new System.Drawing.Size(21, 13);
            this.lblMachineID.TabIndex = 10;
            this.lblMachineID.Text = "ID:";
            // 
            // txtSupportMode
            // 
            this.txtSupportMode.AutoSize = true;
            this.txtSupportMode.Location = new System.Drawing.Point(10, 42);
            this.txtSupportMode.Name = "txtSupportMode";
            this.txtSupportMode.Size = new System.Drawing.Size(0, 13);
            this.txtSupportMode.TabIndex = 9;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(326, 15);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(69, 20);
            this.webBrowser1.TabIndex = 8;
            this.webBrowser1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(107, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Build 2.00.041";
            // 
            // btnDeactivate
            // 
            this.btnDeactivate.Location = new System.Drawing.Point(7, 91);
            this.btnDeactivate.Name = "btnDeactivate";
            this.btnDeactivate.Size = new System.Drawing.Size(73, 23);
            this.btnDeactivate.TabIndex = 7;
            this.btnDeactivate.Text = "Deactivate";
            this.btnDeactivate.UseVisualStyleBackColor = true;
            this.btnDeactivate.Visible = false;
            this.btnDeactivate.Click += new System.EventHandler(this.btnDeactivate_Click);
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Location = new System.Drawing.Point(107, 122);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(226, 13);
            this.lblHelp.TabIndex = 6;
            this.lblHelp.Text = "Alt-Shift-S to reveal Secure Lockdown window";
            // 
            // lblAboutVer
            // 
            this.lblAboutVer.AutoSize = true;
            this.lblAboutVer.Location = new System.Drawing.Point(107, 28);
            this.lblAboutVer.Name = "lblAboutVer";
            this.lblAboutVer.Size = new System.Drawing.Size(60, 13);
            this.lblAboutVer.TabIndex = 6;
            this.lblAboutVer.Text = "Version 2.0";
            // 
            // lblSerialNo
            // 
            this.lblSerialNo.AutoSize = true;
            this.lblSerialNo.Location = new System.Drawing.Point(196, 84);
            this.lblSerialNo.Name = "lblSerialNo";
            this.lblSerialNo.Size = new System.Drawing.Size(31, 13);
            this.lblSerialNo.TabIndex = 5;
            this.lblSerialNo.Text = "none";
            // 
            // lblSerialNolbl
            // 
            this.lblSerialNolbl.AutoSize = true;
            this.lblSerialNolbl.Location = new System.Drawing.Point(107, 84);
            this.lblSerialNolbl.Name = "lblSerialNolbl";
            this.lblSerialNolbl.Size = new System.Drawing.Size(93, 13);
            this.lblSerialNolbl.TabIndex = 4;
            this.lblSerialNolbl.Text = "System Serial No: ";
            this.lblSerialNolbl.DoubleClick += new System.EventHandler(this.lblSerialNolbl_DoubleClick);
            // 
            // txtAboutCopy2
            // 
            this.txtAboutCopy2.AutoSize = true;
            this.txtAboutCopy2.Location = new System.Drawing.Point(107, 61);
            this.txtAboutCopy2.Name = "txtAboutCopy2";
            this.txtAboutCopy2.Size = new System.Drawing.Size(284, 13);
            this.txtAboutCopy2.TabIndex = 3;
            this.txtAboutCopy2.Text = "Copyright © 2012 Alnenix Systems, LLC. All rights reserved.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 5F);
            this.label2.Location = new System.Drawing.Point(232, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 7);
            this.label2.TabIndex = 2;
            this.label2.Text = "TM";
            // 
            // txtAboutCopy1
            // 
            this.txtAboutCopy1.AutoSize = true;
            this.txtAboutCopy1.Location = new System.Drawing.Point(107, 15);
            this.txtAboutCopy1.Name = "txtAboutCopy1";
            this.txtAboutCopy1.Size = new System.Drawing.Size(129, 13);
            this.txtAboutCopy1.TabIndex = 0;
            this.txtAboutCopy1.Text = "MellaTro";
            // 
            // picAlnenixLogo
            // 
            this.picAlnenixLogo.Image = ((System.Drawing.Image)(resources.GetObject("picAlnenixLogo.Image")));
            this.picAlnenixLogo.InitialImage = ((System.Drawing.Image)(resources.GetObject("picAlnenixLogo.InitialImage")));
            this.picAlnenixLogo.Location = new System.Drawing.Point(7, 6);
            this.picAlnenixLogo.Name = "picAlnenixLogo";
            this.picAlnenixLogo.Size = new System.Drawing.Size(94, 30);
            this.picAlnenixLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picAlnenixLogo.TabIndex = 1;
            this.picAlnenixLogo.TabStop = false;
            this.picAlnenixLogo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picAlnenixLogo_MouseDoubleClick);
            // 
            // wndMainWindow
            // 
            this.AcceptButton = this.btnApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(417, 216);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabCtrlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "wndMainWindow";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MellaTro v2";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.tabCtrlMain.ResumeLayout(false);
            this.tabMainPage1.ResumeLayout(false);
            this.tabMainPage1.PerformLayout();
            this.tabMainPage2.ResumeLayout(false);
            this.tabMainPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.noUpDwnDelay)).EndInit();
            this.tabIE.ResumeLayout(false);
            this.tabIE.PerformLayout();
            this.tabCtrlIEOptions.ResumeLayout(false);
            this.tabIEPopular.ResumeLayout(false);
            this.tabIEPopular.PerformLayout();
            this.tabIEOther.ResumeLayout(false);
            this.tabIEOther.PerformLayout();
            this.tabMore.ResumeLayout(false);
            this.tabMore.PerformLayout();
            this.tabCustomizations.ResumeLayout(false);
            this.tabCustomizations.PerformLayout();
            this.grpIEConfig.ResumeLayout(false);
            this.grpAppConfig.ResumeLayout(false);
            this.grpSysOptions.ResumeLayout(false);
            this.grpSysOptions.PerformLayout();
            this.tabMainAbout.ResumeLayout(false);
            this.tabMainAbout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAlnenixLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
