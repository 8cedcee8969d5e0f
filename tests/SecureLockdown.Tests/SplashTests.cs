/*
 * Checks frmSplash and frmOfflineActivation, mostly on the UI thread, with dialogs answered and
 * recorded by MessageBoxes. It covers what the splash shows for a fresh or expired install, how
 * Activate and Get Trial report refusals and an unreachable service, how offline activation writes
 * request files and rejects activation files, and what Run Trial and Cancel do. OpenSplash finds a
 * splash that the main window opened by itself. The update check reads installed titles from the
 * file named by WUAPI_INSTALLED_UPDATES, which one test sets and then clears.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Alnenix.Licensing;
using Alnenix.Licensing.Client;
using Microsoft.Win32;
using Xunit;

namespace SecureLockdown.Tests
{
    public class SplashTests : TestBase
    {
        /// <summary>
        /// Returns the first visible frmSplash in Application.OpenForms, or null when none is
        /// shown. Hidden splashes that are still open are skipped.
        /// </summary>
        private static frmSplash OpenSplash()
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is frmSplash && f.Visible)
                    return (frmSplash)f;
            }
            return null;
        }

        [Fact]
        public void StartShowsTheSplashOfAFreshInstallWithTheGetTrialPrompt()
        {
            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
                {
                    wndMainWindow w = new wndMainWindow();
                    Call(w, "OnShown", EventArgs.Empty);

                    // A fresh install shows no box and keeps the main window hidden. The splash
                    // shows a Trial status, a red prompt to start the trial and an enabled Get
                    // Trial button. The splash is closed so it does not linger in OpenForms.
                    Assert.Empty(boxes.Texts);
                    Assert.False(w.Visible);

                    frmSplash splash = OpenSplash();
                    Assert.NotNull(splash);
                    Assert.Equal("Trial", Get<Label>(splash, "lblStatus").Text);
                    Label expires = Get<Label>(splash, "lblTrialExpires");
                    Assert.Equal("<press 'Get Trial' button to begin trial period>", expires.Text);
                    Assert.Equal(Color.Red, expires.ForeColor);
                    Assert.True(Get<Button>(splash, "btnTrial").Enabled);
                    splash.Close();
                }
            });
        }

        [Fact]
        public void ExpiredRegistrationLeftUnderTheUserKeyIsMovedAndShownExpired()
        {
            // An expired trial saved under the user settings is moved to LocalMachine when the
            // splash shows. The expiry label reads -1 in red, Get Trial is disabled and Run Trial
            // hidden. The machine id box shows this machine's V3 id, not the stored
            // "other-machine".
            Registration old = new Registration(AppName, null, "other-machine", ActivationStatus.Trial, DateTime.Now.AddDays(-3));
            SaveSettings("Registration", old.ToEcryptedBase64String());

            OnUiThread(() =>
            {
                frmSplash splash = new frmSplash();
                splash.Show();

                Assert.NotNull(ReadValue(Registry.LocalMachine, SettingsKey, "Registration"));
                Assert.Equal("-1", Get<Label>(splash, "lblTrialExpires").Text);
                Assert.Equal(Color.Red, Get<Label>(splash, "lblTrialExpires").ForeColor);
                Assert.False(Get<Button>(splash, "btnTrial").Enabled);
                Assert.False(Get<Button>(splash, "btnRunTrial").Visible);
                Assert.Equal("ID:" + RegistrationManager.GetCurrentMachineIdV3(), Get<TextBox>(splash, "txtMachineID").Text);
                splash.Close();
            });
        }

        [Fact]
        public void ActivateReportsMalformedKeyRefusalAndUnreachableService()
        {
            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.No))
                {
                    frmSplash splash = new frmSplash();

                    // Three Activate attempts record one box each. "abc" fails as a product key,
                    // and a random GUID is refused by the service.
                    splash.txtActivationCode.Text = "abc";
                    Click(splash, "btnActivate_Click");
                    Assert.Contains("Error processing the product key. Please try again.", boxes.Texts[0]);

                    splash.txtActivationCode.Text = Guid.NewGuid().ToString();
                    Click(splash, "btnActivate_Click");
                    Assert.Contains("could not be found in our activation database", boxes.Texts[1]);

                    // An address where nothing answers makes the service unreachable, so the
                    // splash offers off-line activation, which is answered No. The finally block
                    // restores the address so later tests reach the service.
                    string address = ServiceAddress;
                    ServiceAddress = "http://localhost:9/RegistrationService.asmx";
                    try
                    {
                        Click(splash, "btnActivate_Click");
                    }
                    finally
                    {
                        ServiceAddress = address;
                    }
                    Assert.Contains("Would you like to try off-line activation?", boxes.Texts[2]);
                    Assert.Equal(3, boxes.Texts.Count);
                    Assert.False(RegistrationManager.GetCurrentRegistration(AppName).IsRegistered());
                }
            });
        }

        [Fact]
        public void GetTrialReportsTheRefusalAndRestoresThePrompt()
        {
            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
                {
                    frmSplash splash = new frmSplash();
                    splash.Show();
                    // Get Trial reports the service's refusal, puts the prompt back and stores no
                    // registration.
                    Click(splash, "btnTrial_Click");

                    Assert.Contains("Error initializing trial period", boxes.All);
                    Assert.Contains("No trial is granted", boxes.All);
                    Assert.Equal("<press 'Get Trial' button to begin trial period>", Get<Label>(splash, "lblTrialExpires").Text);
                    Assert.Null(ReadValue(Registry.LocalMachine, SettingsKey, "Registration"));
                    splash.Close();
                }
            });
        }

        [Fact]
        public void OfflineActivationSavesARequestAndRefusesAnotherMachinesFile()
        {
            string request = Path.GetTempFileName();
            string activation = Path.GetTempFileName();
            Guid key = Guid.NewGuid();
            ActivationResponse foreign = new ActivationResponse(new ActivationRequest(key, "other-machine"));
            // The activation file is UTF-16 little-endian with no byte-order mark. It holds a
            // response issued for another machine under the same key the form is built with.
            File.WriteAllText(activation, foreign.ToEcryptedBase64String(), new UnicodeEncoding(false, false));

            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
                {
                    frmOfflineActivation form = new frmOfflineActivation(key.ToString());
                    // The saved request decrypts to the form's key and this machine's V3 id.
                    // Loading the foreign activation is refused with "different machine", recorded
                    // as the second box, and nothing is registered.
                    form.SaveActivationRequest(request);
                    ActivationRequest saved = ActivationRequest.FromEncryptedBase64String(File.ReadAllText(request));
                    Assert.Equal(key, saved.LicenseKey);
                    Assert.Equal(RegistrationManager.GetCurrentMachineIdV3(), saved.MachineId);

                    form.LoadActivation(activation);
                    Assert.Contains("different machine", boxes.Texts[1]);
                    Assert.False(RegistrationManager.GetCurrentRegistration(AppName).IsRegistered());

                    // The file is deleted first so that its absence proves nothing was written. A
                    // malformed key makes the save report a product-key error instead.
                    File.Delete(request);
                    new frmOfflineActivation("abc").SaveActivationRequest(request);
                    Assert.Contains("Error processing the product key", boxes.Texts[2]);
                    Assert.False(File.Exists(request));
                }
            });
        }

        [Fact]
        public void RunTrialClosesTheSplashAndRunsTheMasterApplication()
        {
            // Run Trial hides the splash and starts sleep 1. Lockdown is off, so the
            // background-but-disabled box appears as well.
            SaveSettings("MasterAppPath", "/bin/sleep", "MasterAppArguments", "1");

            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
                {
                    frmSplash splash = new frmSplash();
                    splash.Show();
                    Click(splash, "btnRunTrial_Click");

                    Assert.False(splash.Visible);
                    Assert.Contains("running in the background, but is disabled", boxes.All);
                    Assert.True(wndMainWindow.MasterProcessId > 0);
                }
            });
        }

        [Fact]
        public void UpdateCheckFindsKB2515325OnlyWhenInstalled()
        {
            // At first the list holds only another update's title, so the check is false. Once the
            // searched update's title is appended, it becomes true. The null fills the method's
            // single parameter, and clearing the variable in finally leaves no installed updates
            // for other tests.
            string updates = Path.GetTempFileName();
            File.WriteAllLines(updates, new[] { "Security Update for Windows (KB2500000)" });
            Environment.SetEnvironmentVariable("WUAPI_INSTALLED_UPDATES", updates);
            try
            {
                frmSplash splash = new frmSplash();
                Assert.False((bool)Call(splash, "isKB2515325Installed", new object[] { null }));

                File.AppendAllLines(updates, new[] { "Update for Windows 7 (KB2515325)" });
                Assert.True((bool)Call(splash, "isKB2515325Installed", new object[] { null }));
            }
            finally
            {
                Environment.SetEnvironmentVariable("WUAPI_INSTALLED_UPDATES", null);
            }
        }

        [Fact]
        public void CancelExitsButTurnsOffLockdownOfAnExpiredInstallFirst()
        {
            OnUiThread(() =>
            {
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
                {
                    // With lockdown on, the first Cancel shows one box, turns lockdown off and
                    // leaves the splash open. Only the second Cancel closes it, with no further
                    // box.
                    new Functions().EnableSecureLockdown();
                    frmSplash splash = new frmSplash();
                    splash.Show();

                    Click(splash, "btnCancel_Click");
                    Assert.Contains("Secure Lockdown will be disabled", boxes.All);
                    Assert.False(new Functions().IsSecureLockdownEnabled());
                    Assert.True(splash.Visible);

                    Click(splash, "btnCancel_Click");
                    Assert.False(splash.Visible);
                    Assert.Single(boxes.Texts);
                }
            });
        }
    }
}
