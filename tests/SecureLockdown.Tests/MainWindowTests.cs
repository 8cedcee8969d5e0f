/*
 * Drives wndMainWindow and its Hotkey helper, mostly on the UI thread. Private handlers such as
 * OnShown, btnTry_Click and btnApply_Click are called through reflection, and private controls are
 * read by field name. MessageBoxes answers every dialog with one fixed result and records its
 * text, so the order of boxes.Texts follows the order in which the handlers raise dialogs, and
 * several assertions index into it. Most flows start from Unlocked, which mimics unlocking with an
 * empty password. The master process id and support flag are static on wndMainWindow and shared
 * with Functions. The keyboard test feeds built key records straight into the hook procedure.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SecureLockdown.Tests
{
    public class MainWindowTests : TestBase
    {
        /// <summary>
        /// Message id of a hotkey press. HotkeyMessage puts the hotkey's id in wParam, which is
        /// where Windows carries it for this message.
        /// </summary>
        private const int WM_HOTKEY = 0x0312;

        /// <summary>
        /// Lets a test drop the process's effective user id away from root and later restore it
        /// with seteuid(0).
        /// </summary>
        [DllImport("libc")]
        private static extern int seteuid(uint euid);

        /// <summary>
        /// With idOffset 0 the message carries the hotkey's own id, read from its private _Id
        /// field. Any other offset gives a neighbouring id that the hotkey must ignore.
        /// </summary>
        private static Message HotkeyMessage(Hotkey hotkey, IntPtr handle, int idOffset)
        {
            return Message.Create(handle, WM_HOTKEY, (IntPtr)(Get<int>(hotkey, "_Id") + idOffset), IntPtr.Zero);
        }

        /// <summary>
        /// The main window, unlocked with the (empty) first-use password as the Try button does.
        /// </summary>
        private static wndMainWindow Unlocked()
        {
            wndMainWindow w = new wndMainWindow();
            // Goes through the normal password check, so this unlocks only while no password is
            // saved.
            Get<TextBox>(w, "txtPassword").Text = "";
            Click(w, "btnTry_Click");
            return w;
        }

        [Fact]
        public void HotkeyRaisesPressedForItsOwnId()
        {
            // The hotkey registers on a plain Form. PreFilterMessage returns false for a
            // neighbouring id, and returns true with exactly one Pressed call for its own id.
            OnUiThread(() =>
            {
                Form owner = new Form();
                Hotkey hotkey = new Hotkey();
                hotkey.Alt = true;
                hotkey.KeyCode = Keys.S;
                int pressed = 0;
                hotkey.Pressed += delegate(object sender, HandledEventArgs e) { pressed++; e.Handled = true; };

                Assert.True(hotkey.GetCanRegister(owner));
                hotkey.Register(owner);
                Message other = HotkeyMessage(hotkey, owner.Handle, 1);
                Assert.False(hotkey.PreFilterMessage(ref other));
                Message own = HotkeyMessage(hotkey, owner.Handle, 0);
                Assert.True(hotkey.PreFilterMessage(ref own));
                Assert.Equal(1, pressed);
            });
        }

        [Fact]
        public void AutoRegistrationKeyIsRefusedByTheServiceAndTheSplashShown()
        {
            // A random GUID as the auto-registration key is refused when the window is shown. The
            // window stays unregistered, keeps Deactivate hidden and opens exactly one more
            // visible splash.
            Registry.LocalMachine.CreateSubKey(SettingsKey).SetValue("AutoRegistrationKey", Guid.NewGuid().ToString());
            OnUiThread(() =>
            {
                // Only the difference in the count is checked, so splash forms already open before
                // the call don't affect the result.
                Func<int> splashes = () => Application.OpenForms.Cast<Form>().Count(f => f is frmSplash && f.Visible);
                int before = splashes();
                wndMainWindow w = new wndMainWindow();
                Call(w, "OnShown", EventArgs.Empty);

                Assert.False(Get<Alnenix.Licensing.Client.Registration>(w, "_Reg").IsRegistered());
                Assert.False(Get<Button>(w, "btnDeactivate").Visible);
                Assert.Equal(before + 1, splashes());
            });
        }

        [Fact]
        public void StartStopsForAUserWhoIsNotAnAdministrator()
        {
            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
                {
                    wndMainWindow w = new wndMainWindow();
                    // Under a non-root effective user, OnShown's administrator check fails. The
                    // finally block restores root even if OnShown throws, so the rest of the run
                    // keeps its rights.
                    seteuid(65534);
                    try
                    {
                        Call(w, "OnShown", EventArgs.Empty);
                    }
                    finally
                    {
                        seteuid(0);
                    }
                    // The refusal shows exactly one box, installs no keyboard hook (intLLKey stays
                    // zero) and opens no splash.
                    Assert.Contains("must be run under the context of an administrator", boxes.Texts.Single());
                    Assert.Equal(IntPtr.Zero, Get<IntPtr>(w, "intLLKey"));
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmSplash && f.Visible);
                }
            });
        }

        [Fact]
        public void AltShiftSRevealsNothingWithoutRegistrationOrTrial()
        {
            OnUiThread(() =>
            {
                wndMainWindow w = new wndMainWindow();
                Call(w, "OnShown", EventArgs.Empty);

                // Relies on the hotkey OnShown registers being the last entry in Application's
                // private message_filters list.
                ArrayList filters = (ArrayList)typeof(Application).GetField("message_filters", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Hotkey hotkey = (Hotkey)filters[filters.Count - 1];
                Message m = HotkeyMessage(hotkey, w.Handle, 0);
                // Without a registration or trial, the hotkey press leaves the window hidden.
                // Calling setKeySequence directly shows it, fully opaque.
                hotkey.PreFilterMessage(ref m);
                Assert.False(w.Visible);

                Call(w, "setKeySequence");
                Assert.True(w.Visible);
                Assert.Equal(1.0, w.Opacity);
            });
        }

        [Fact]
        public void TryUnlocksWithThePasswordOnly()
        {
            SaveSettings("Password", "secret");
            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
                {
                    wndMainWindow w = new wndMainWindow();
                    // With a password saved, an empty entry raises the invalid-password box and
                    // keeps the settings disabled. The right password enables them and adds the
                    // second tab without a further box.
                    Get<TextBox>(w, "txtPassword").Text = "";
                    Click(w, "btnTry_Click");
                    Assert.Equal("The password entered is not valid.", boxes.Texts[0]);
                    Assert.False(Get<CheckBox>(w, "chkSecureLockdown").Enabled);

                    Get<TextBox>(w, "txtPassword").Text = "secret";
                    Click(w, "btnTry_Click");
                    Assert.True(Get<CheckBox>(w, "chkSecureLockdown").Enabled);
                    Assert.True(Get<TabControl>(w, "tabCtrlMain").TabPages.Contains(Get<TabPage>(w, "tabMainPage2")));
                    Assert.Single(boxes.Texts);
                }
            });
        }

        [Fact]
        public void ApplyChecksInputSavesAndTurnsLockdownOnAndOff()
        {
            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.Yes))
                {
                    wndMainWindow w = Unlocked();
                    // Each click that fails a check records exactly one box. First the new and
                    // confirm passwords must match, then Run on Startup needs a path, then
                    // enabling Secure Lockdown needs a path. After the path check fails, nothing
                    // has been saved.
                    Get<TextBox>(w, "txtNewPass").Text = "new";
                    Click(w, "btnApply_Click");
                    Assert.Contains("do not match", boxes.Texts[0]);

                    Get<TextBox>(w, "txtConfirmPass").Text = "new";
                    Get<CheckBox>(w, "chkRunOnStartup").Checked = true;
                    Click(w, "btnApply_Click");
                    Assert.Contains("If Run on Startup is enabled, must provide an application path.", boxes.Texts[1]);

                    Get<CheckBox>(w, "chkRunOnStartup").Checked = false;
                    Get<CheckBox>(w, "chkSecureLockdown").Checked = true;
                    Click(w, "btnApply_Click");
                    Assert.Contains("If Secure Lockdown is enabled, must provide an application path.", boxes.Texts[2]);
                    Assert.False(new Functions().DoSecureLockdownSettingsExist());

                    // With a path set, the Yes answer confirms enabling. The new password
                    // validates but is not stored as its plain text, and the machine policy values
                    // are written.
                    Get<TextBox>(w, "txtPath").Text = "/bin/true";
                    Click(w, "btnApply_Click");
                    Assert.Contains("Are you sure you want to enable Secure Lockdown?", boxes.Texts[3]);
                    Assert.True(new Functions().ValidatePassword("new"));
                    Assert.False(new Functions().ValidatePassword("old"));
                    Assert.NotEqual("new", ReadValue(Registry.CurrentUser, SettingsKey, "Password"));
                    Assert.True(new Functions().IsSecureLockdownEnabled());
                    Assert.Equal(1, ReadValue(Registry.LocalMachine, SystemPolicies, "HideFastUserSwitching"));

                    // Unchecking and applying asks again, and Yes removes the machine policy
                    // values.
                    Get<CheckBox>(w, "chkSecureLockdown").Checked = false;
                    Click(w, "btnApply_Click");
                    Assert.Contains("Are you sure you want to disable Secure Lockdown?", boxes.Texts[4]);
                    Assert.False(new Functions().IsSecureLockdownEnabled());
                    Assert.Null(ReadValue(Registry.LocalMachine, SystemPolicies, "HideFastUserSwitching"));
                }
            });
        }

        [Fact]
        public void ApplyWarnsOfUacAndStopsWhenTheAnswerIsNo()
        {
            // With EnableLUA at 1, Apply shows a UAC warning. Answering No ends the apply, so that
            // warning is the only box and no settings are saved.
            Registry.LocalMachine.CreateSubKey(SystemPolicies).SetValue("EnableLUA", 1);
            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.No))
                {
                    wndMainWindow w = Unlocked();
                    Get<TextBox>(w, "txtPath").Text = "/bin/true";
                    Get<CheckBox>(w, "chkSecureLockdown").Checked = true;
                    Click(w, "btnApply_Click");

                    Assert.Contains("User Account Control (UAC) is enabled", boxes.All);
                    Assert.Single(boxes.Texts);
                    Assert.False(new Functions().DoSecureLockdownSettingsExist());
                }
            });
        }

        [Fact]
        public void CancelSavesPendingChangesHidesAndResetsTheWindow()
        {
            OnUiThread(() =>
            {
                wndMainWindow w = Unlocked();
                // The window is shown first so its hiding can be seen. Cancel saves the edited
                // path into the user settings, hides the window and restores the locked state:
                // settings disabled, password box enabled, second tab removed.
                w.Show();
                Get<TextBox>(w, "txtPath").Text = "/bin/true";
                Click(w, "btnCancel_Click");

                Assert.Equal("/bin/true", ReadValue(Registry.CurrentUser, SettingsKey, "MasterAppPath"));
                Assert.False(w.Visible);
                Assert.False(Get<CheckBox>(w, "chkSecureLockdown").Enabled);
                Assert.True(Get<TextBox>(w, "txtPassword").Enabled);
                Assert.False(Get<TabControl>(w, "tabCtrlMain").TabPages.Contains(Get<TabPage>(w, "tabMainPage2")));
            });
        }

        [Fact]
        public void TestButtonStartsTheMasterApplicationAndKeepsItRunning()
        {
            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
                {
                    wndMainWindow w = Unlocked();
                    // With an empty path, Test shows one box and starts nothing. With a path, it
                    // starts the program and records its id in the shared static field.
                    Click(w, "btnTestMasterApp_Click");
                    Assert.Equal("Application path must be populated.", boxes.Texts[0]);

                    Get<TextBox>(w, "txtPath").Text = "/bin/sleep";
                    Get<TextBox>(w, "txtArguments").Text = "5";
                    Click(w, "btnTestMasterApp_Click");
                    Assert.True(new Functions().IsMasterProcessRunning());
                    // The five-second sleep is killed at once so it does not run on after the
                    // test.
                    Process.GetProcessById(wndMainWindow.MasterProcessId).Kill();

                    Get<TextBox>(w, "txtPath").Text = "/bin/true";
                    // With Keep Running checked, a timer restarts the short-lived /bin/true, seen
                    // as a changed id within 3000 ms. The status label reports the timer, and
                    // killTestTimer stops it so the restarts end with the test.
                    Get<CheckBox>(w, "chkKeepRunning").Checked = true;
                    int before = wndMainWindow.MasterProcessId;
                    Click(w, "btnTestMasterApp_Click");
                    Assert.Equal("Keep Running - Active", Get<Label>(w, "txtTimerStatus").Text);
                    Assert.True(WaitFor(() => wndMainWindow.MasterProcessId != before, 3000));
                    Call(w, "killTestTimer", "");
                }
            });
        }

        [Fact]
        public void StartRunsTheMasterApplicationOnlyWithLockdownOn()
        {
            SaveSettings("MasterAppPath", "/bin/true", "MasterAppRunOnStartup", 1);
            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
                {
                    wndMainWindow w = new wndMainWindow();
                    // With lockdown off, the call shows the background-but-disabled box and starts
                    // nothing, leaving the id at 0.
                    Call(w, "runSLEnabledOrDisabled");
                    Assert.Contains("running in the background, but is disabled", boxes.Texts[0]);
                    Assert.Equal(0, wndMainWindow.MasterProcessId);

                    new Functions().EnableSecureLockdown();
                    // After lockdown is enabled and the delay set to 0, the next call starts the
                    // master program and shows no further box.
                    Get<NumericUpDown>(w, "noUpDwnDelay").Value = 0;
                    Call(w, "runSLEnabledOrDisabled");
                    Assert.True(wndMainWindow.MasterProcessId > 0);
                    Assert.Single(boxes.Texts);
                }
            });
        }

        [Fact]
        public void AboutTabDeactivateAndSupportMode()
        {
            SaveSettings("MasterAppPath", "/bin/sleep", "MasterAppArguments", "30", "MasterAppKeepRunning", 1);
            Functions funcs = new Functions();
            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
                {
                    wndMainWindow w = new wndMainWindow();
                    // Deactivating an install that was never registered fails with an error box.
                    // That box is the second one recorded, so one box comes before it in this
                    // flow.
                    Click(w, "btnDeactivate_Click");
                    Assert.Contains("Error deactivating product", boxes.Texts[1]);

                    // With the id set to -1 there is no master process, and double-clicking the
                    // logo can't enter support mode.
                    wndMainWindow.MasterProcessId = -1;
                    Call(w, "picAlnenixLogo_MouseDoubleClick", w, null);
                    Assert.Contains("Could not enable Support Mode", boxes.Texts[2]);

                    // With a master process running, the double-click enters support mode and
                    // stops it. The keep-running timer leaves it stopped, so the id is unchanged
                    // after 1500 ms.
                    funcs.RunMasterProcess();
                    int master = wndMainWindow.MasterProcessId;
                    Call(w, "picAlnenixLogo_MouseDoubleClick", w, null);
                    Assert.True(wndMainWindow.IsSupportActive);
                    Assert.Equal("Support Mode", Get<Label>(w, "txtSupportMode").Text);
                    System.Threading.Thread.Sleep(1500);
                    Assert.False(funcs.IsMasterProcessRunning());
                    Assert.Equal(master, wndMainWindow.MasterProcessId);

                    // A second double-click leaves support mode, clears the label, and the timer
                    // starts a new process within 10000 ms.
                    Call(w, "picAlnenixLogo_MouseDoubleClick", w, null);
                    Assert.False(wndMainWindow.IsSupportActive);
                    Assert.Equal("", Get<Label>(w, "txtSupportMode").Text);
                    Assert.True(WaitFor(() => wndMainWindow.MasterProcessId != master && funcs.IsMasterProcessRunning(), 10000));
                    Assert.Equal(3, boxes.Texts.Count);
                }
            });
            // After the UI work, this Functions' timer is disposed and the restarted 30-second
            // sleep is killed.
            Get<System.Threading.Timer>(funcs, "_KeepRunningTimer").Dispose();
            Process.GetProcessById(wndMainWindow.MasterProcessId).Kill();
        }

        [Fact]
        public void KeyboardHookSwallowsSwitchingKeysAndAltF4()
        {
            // Runs off the UI thread. Each call builds a KBDLLHOOKSTRUCT through reflection and
            // passes it with code 0 and wParam 0x104. A result of 1 means the key was swallowed,
            // and 0 means it passed on.
            wndMainWindow w = new wndMainWindow();
            Type hookStruct = typeof(wndMainWindow).GetNestedType("KBDLLHOOKSTRUCT", BindingFlags.NonPublic);
            Func<Keys, int, int> hook = (key, flags) =>
            {
                object info = Activator.CreateInstance(hookStruct);
                hookStruct.GetField("vkCode").SetValue(info, (int)key);
                hookStruct.GetField("flags").SetValue(info, flags);
                return (int)Call(w, "lowLevelKeyboardProc", 0, (IntPtr)0x104, info);
            };

            // With lockdown off, Escape passes.
            Assert.Equal(0, hook(Keys.Escape, 0));
            // Once SecureLockdownEnabled is 1, these are swallowed: Tab, Escape and F4 with flags
            // 32, plain Escape, and both Windows keys with flags 1. Plain Tab and A with flags 32
            // still pass.
            SaveSettings("SecureLockdownEnabled", 1);
            Assert.Equal(1, hook(Keys.Tab, 32));
            Assert.Equal(1, hook(Keys.Escape, 32));
            Assert.Equal(1, hook(Keys.Escape, 0));
            Assert.Equal(1, hook(Keys.LWin, 1));
            Assert.Equal(1, hook(Keys.RWin, 1));
            Assert.Equal(1, hook(Keys.F4, 32));
            Assert.Equal(0, hook(Keys.Tab, 0));
            Assert.Equal(0, hook(Keys.A, 32));

            // ProcessCmdKey returns true, swallowing the key, for Alt+F4, and returns false for
            // Alt+A.
            object[] altF4 = { Message.Create(w.Handle, 0x0104, (IntPtr)Keys.F4, (IntPtr)540934145), Keys.Alt | Keys.F4 };
            Assert.True((bool)Call(w, "ProcessCmdKey", altF4));
            object[] altA = { Message.Create(w.Handle, 0x0104, (IntPtr)Keys.A, (IntPtr)0x201E0001), Keys.Alt | Keys.A };
            Assert.False((bool)Call(w, "ProcessCmdKey", altA));
        }
    }
}
