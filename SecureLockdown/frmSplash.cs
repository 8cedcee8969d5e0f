/*
 * Shows the licensing state of the app and lets the user start a trial, activate with a product
 * key, run the trial, or quit. Each path starts in RefreshInfo, which loads the current
 * Registration for _AppName, reads the HKLM key under Software for the same name, and sets the
 * labels and buttons from both. The button handlers call the RegistrationManager library and then
 * either call RefreshInfo again or exit so the app restarts in its new state. Running the trial
 * closes the splash, starts the master process and, if lockdown is disabled, checks for a Windows
 * update on a BackgroundWorker.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Alnenix.Licensing;
using Alnenix.Licensing.Client;

namespace SecureLockdown
{
    public partial class frmSplash : Form
    {
        /// <summary>
        /// Used both as the licensing application name and as the last part of the HKLM registry
        /// path, so the two lookups in RefreshInfo always refer to the same product.
        /// </summary>
        string _AppName = "SecureLockdown_v2";
        /// <summary>
        /// Stays null until RefreshInfo runs from Load; btnCancel_Click and btnTrial_Click read it
        /// and so depend on Load having run first.
        /// </summary>
        Registration _Reg;
        Functions funcs = new Functions();

        public frmSplash()
        {
            InitializeComponent();
            // The designer sets only BackgroundImage and InitialImage; this also sets the
            // foreground Image to the same resource.
            picSecureLockdown.Image = global::SecureLockdown.Properties.Resources.Windows7_Lock_lowres;
        }

        /// <summary>
        /// Called on Load, after a trial starts, and after a successful activation; it rebuilds the
        /// UI from scratch each time, so it must not assume an earlier state.
        /// </summary>
        public void RefreshInfo()
        {
            //ensure admin
            if (funcs.isAdministrator()) //ensures admin permissions
                funcs.MoveRegistrationKeyValToHKLM();
            else
            {
                MessageBox.Show("You must be logged in as an administrator in order to try Secure Lockdown."
                                + "\nPlease log in as an administrator, then try running Secure Lockdown again.", "Secure Lockdown");
                Application.Exit();
            }

            //update UI
            _Reg = RegistrationManager.GetCurrentRegistration(_AppName);
            // Opened after GetCurrentRegistration closes its own handle to the same key: under
            // Mono that Close drops every open handle to the key.
            RegistryKey rkRegSLV2 = Registry.LocalMachine.OpenSubKey(@"Software\Alnenix\" + _AppName);

            // The status text comes straight from the enum name of the registration status.
            lblStatus.Text = _Reg.Status.ToString();
            // If the Registration value is missing, no trial or activation has happened on this
            // machine yet, and only the prompt text is shown.
            if (rkRegSLV2 != null && rkRegSLV2.GetValue("Registration") != null)
            {
                // TimeSpan.Days truncates toward zero: an expiry 3 days 5 hours away shows 3, and
                // one 2 days 4 hours past shows -2.
                lblTrialExpires.Text = _Reg.Expires.Subtract(DateTime.Now).Days.ToString();
                if (_Reg.IsTrialPeriod())
                {
                    // While lockdown is on during a trial, cancelling and activating are disabled,
                    // so the user can only go on with Run Trial.
                    if (funcs.IsSecureLockdownEnabled())
                    {
                        btnCancel.Enabled = false;
                        label1.Enabled = false;
                        txtActivationCode.Enabled = false;
                        btnActivate.Enabled = false;
                    }

                    // Run Trial sits almost exactly where Get Trial is, so one replaces the other
                    // on screen.
                    btnTrial.Visible = false;
                    btnRunTrial.Visible = true;
                }
                else
                {
                    // Outside the trial period both trial buttons are disabled, and the machine ID
                    // is shown.
                    btnTrial.Enabled = false;
                    btnRunTrial.Enabled = false;
                    txtMachineID.Text = "ID:" + funcs.GetMachineID();
                }

            }
            else
            {
                lblTrialExpires.Text = "<press 'Get Trial' button to begin trial period>";
            }

            // Checked against the exact time rather than the day count, so an expiry half a day
            // ago shows 0 days but in red.
            if (_Reg.Expires < DateTime.Now)
                lblTrialExpires.ForeColor = Color.Red;
            else
                lblTrialExpires.ForeColor = Color.Black;
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {

            // The empty Guid is only a default; a parse failure returns before it is used.
            Guid key = new Guid();
            try
            {
                // The Guid constructor throws on any text that is not a valid GUID format,
                // including an empty box, which leads to the message below.
                key = new Guid(txtActivationCode.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error processing the product key. Please try again."
                    + "\nBe sure you have the correct product key that was emailed to you by Alnenix.\n"
                    + ex.Message, "Secure Lockdown");
                return;
            }
            try
            {
                RegistrationManager.Register(_AppName, key);
            }
            catch (RegistrationException rx)
            {
                // The two known RegistrationException messages are matched as lower-case
                // substrings, so a change in the message case does not matter.
                if (rx.Message.ToLower().Contains("invalid licensekey"))
                {
                    MessageBox.Show("Error processing the product key:"
                        + "\nThe product activation code you entered could not be found in our activation database."
                        + "\n\nPlease ensure you have entered the correct activation code emailed to you when you purchased this product", "Secure Lockdown"
                        , MessageBoxButtons.OK);
                    return;
                }
                if (rx.Message.ToLower().Contains("installation limit reached for license"))
                {
                    MessageBox.Show("Error processing the product key:"
                        + "\nThe product activation code you entered has reached its installation limit."
                        + "\n\nIn order to activate this product, you will need to either purchase a new license"
                        + " or deactivate an existing one already activated on another computer. Refer to the User Guide"
                        + " regarding how to deactivate a license on another computer.", "Secure Lockdown"
                        , MessageBoxButtons.OK);
                    return;
                }
            }
            catch (Exception e3)
            {
                // Any other exception counts as a connectivity problem, and the user is offered
                // offline activation with the key they typed.
                DialogResult dr = MessageBox.Show("Error processing the product key with error: " + e3.Message
                    + "\n\nEnsure the system is connected to the Internet."
                    + "\n\nAs an alternative, you can use off-line product activation which does not require an Intenet connection. Would you like to try off-line activation?"
                    , "Secure Lockdown"
                    , MessageBoxButtons.YesNo);

                if (dr == DialogResult.No)
                    return;

                // The offline form gets the raw text, not the parsed Guid.
                frmOfflineActivation frm = new frmOfflineActivation(txtActivationCode.Text);
                frm.ShowDialog();

                return;
            }

            // Refreshes the labels to show the activated state before the exit message.
            RefreshInfo();
            MessageBox.Show("You have successfully activated the product!" +
                            "\nPress OK to close the application, then re-start it." +
                            "\nPress Alt-Shift-S to display the configuration screen." +
                            "\n\nNOTE: You can deactivate Secure Lockdown by pressing the Deactivate button under the About tab if you wish to move this license to a different computer.", "Secure Lockdown");
            // The app exits so that it restarts under the new registration.
            Application.Exit();
        }

        private void frmSplash_Load(object sender, EventArgs e)
        {
            RefreshInfo();
        }

        private void btnTrial_Click(object sender, EventArgs e)
        {
            lblTrialExpires.Text = "initializing trial period...";
            try
            {
                // On failure the label goes back to the prompt text set by RefreshInfo for an
                // unregistered machine.
                RegistrationManager.RegisterTrial(_AppName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error initializing trial period. Ensure the system is connected to the Internet.\n"
                    + ex.Message, "Secure Lockdown");
                lblTrialExpires.Text = "<press 'Get Trial' button to begin trial period>";
                return;
            }


            // Reloads _Reg, so the check below sees the registration just returned by the server.
            RefreshInfo();

            if (_Reg.IsTrialPeriod())
            {
                MessageBox.Show("Your are now running a full featured trial version of Secure Lockdown."
                                + "\nPress OK to close the application, then re-start it."
                                , "Secure Lockdown");
                Application.Exit();
            }
            else
            {
                // The trial call succeeded but the returned registration is already outside its
                // trial period, so the app stays open for activation.
                MessageBox.Show("The trial period has expired."
                                + "\nPlease purchase a product key from Alnenix to continue (http://www.softvendor.example)."
                                , "Secure Lockdown");
            }
        }

        private void btnRunTrial_Click(object sender, EventArgs e)
        {
            // The splash closes first; the message and the master process come after it.
            this.Close(); //close splash

            if (!funcs.IsSecureLockdownEnabled())
            {
                MessageBox.Show("Secure Lockdown is now running in the background, but is disabled."
                                + "\nThe configuration screen can be displayed by pressing ALT-SHIFT-S."
                                + "\nNote: This message will not be displayed when starting Secure Lockdown while it's enabled.\n"

                    , "Secure Lockdown");

                // Only started when lockdown is disabled; the update check then runs without
                // blocking the master process launch below.
                backgroundWorker1.RunWorkerAsync();
            }

            funcs.RunMasterProcess();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {

            // Only when the trial is over, the product is not registered, and lockdown is still
            // on: lockdown is turned off and the form stays open instead of exiting.
            if (!_Reg.IsTrialPeriod() && !_Reg.IsRegistered() && funcs.IsSecureLockdownEnabled())
            {
                MessageBox.Show("The trial period has expired."
                                + "\nPlease purchase a product key from Alnenix to continue (http://www.softvendor.example)."
                                + "\nThe application will now close and Secure Lockdown will be disabled.", "Secure Lockdown");
                funcs.DisableSecureLockdown();
                return;
            }
            Application.Exit();
        }

        private void lnkAlnenix_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.softvendor.example");
        }

        /// <summary>
        /// Runs on a worker thread; the result of the search only leads to a message when the
        /// update is found.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            if (isKB2515325Installed(worker))
            {
                MessageBox.Show("An installed Windows Update (KB2515325) was found that needs to be uninstalled for smooth operation when Secure Lockdown is enabled."
                                + "\n\nThis Update affects the removal of the Windows Task Bar when Secure Lockdown is enabled."
                                + "\n\nIt can be removed by selecting 'View installed updates' from the Control Panel/Uninstall Programs screen. This Windows Update is none-critical and can be removed safely."
                                , "Secure Lockdown");
            }
        }

        /// <summary>
        /// Returns true at the first installed, non-hidden update whose title contains the KB
        /// string, or false otherwise.
        /// </summary>
        private bool isKB2515325Installed(BackgroundWorker bw)
        {
            try
            {
                WUApiLib.UpdateSession uSession = new WUApiLib.UpdateSession();
                WUApiLib.IUpdateSearcher uSearcher = uSession.CreateUpdateSearcher();
                // Searching with Online set to false uses only what is on the machine and does not
                // contact the update server.
                uSearcher.Online = false;
                WUApiLib.ISearchResult uResult = uSearcher.Search("IsInstalled=1 and IsHidden=0");

                foreach (WUApiLib.IUpdate update in uResult.Updates)
                {
                    if (update.Title.Contains("KB2515325"))
                    {
                        return true;
                    }
                }
            }
            catch (Exception e1)
            {
                // Any failure in the update API is written to the Application event log as
                // Information with event id 1027, and the method then returns false.
                System.Diagnostics.EventLog ev1 = new System.Diagnostics.EventLog("Application");
                ev1.Source = "MellaTro";
                ev1.WriteEntry("Could not run Windows Update Service. Windows Update list not validated." + "\nERROR: " + e1.Message, System.Diagnostics.EventLogEntryType.Information, 1027);
            }

            return false;
        }

        /// <summary>
        /// An exception thrown out of DoWork arrives here as e.Error instead of stopping the worker
        /// thread.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                MessageBox.Show("Operation was canceled");
            }
            else if (e.Error != null)
            {
                string msg = String.Format("An error occurred: {0}", e.Error.Message);
                MessageBox.Show(msg);
            }
            else
            {
                MessageBox.Show("Search Completed");
            }
        }

    }
}
