using System;
using System.IO;
using System.Windows.Forms;
using Alnenix.Licensing;
using Alnenix.Licensing.Client;

namespace SecureLockdown
{
    public partial class frmOfflineActivation : Form
    {
        string _AppName = "SecureLockdown_v2";

        public frmOfflineActivation(string productKey)
        {
            InitializeComponent();
            txtProductKey.Text = productKey;
        }

        private void btnSaveRequest_Click(object sender, EventArgs e)
        {
            SaveFileDialog fd = new SaveFileDialog();
            fd.Filter = "Activation request files (*.req)|*.req";
            fd.Title = "Save the activation request";
            fd.FileName = "SecureLockdown.req";
            if (fd.ShowDialog() == DialogResult.OK)
                SaveActivationRequest(fd.FileName);
        }

        /// <summary>
        /// Writes the activation request for the typed key and this machine, the file that is
        /// sent to Alnenix to be processed.
        /// </summary>
        public void SaveActivationRequest(string fileName)
        {
            Guid key;
            try
            {
                key = new Guid(txtProductKey.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error processing the product key. Please try again."
                    + "\nBe sure you have the correct product key that was emailed to you by Alnenix.\n"
                    + ex.Message, "Secure Lockdown");
                return;
            }

            ActivationRequest request = new ActivationRequest(key, RegistrationManager.GetCurrentMachineIdV3());
            File.WriteAllText(fileName, request.ToEcryptedBase64String());
            MessageBox.Show("The activation request was saved to " + fileName + "."
                + "\nSend it to Alnenix, then load the activation file you receive.", "Secure Lockdown");
        }

        private void btnLoadActivation_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "All files (*.*)|*.*";
            fd.Title = "Select the activation file";
            if (fd.ShowDialog() == DialogResult.OK)
                LoadActivation(fd.FileName);
        }

        /// <summary>
        /// Registers from the activation file that Alnenix returned.
        /// </summary>
        public void LoadActivation(string fileName)
        {
            try
            {
                RegistrationManager.RegisterFromFile(_AppName, fileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error processing the activation file:\n" + ex.Message, "Secure Lockdown");
                return;
            }

            MessageBox.Show("You have successfully activated the product!" +
                            "\nPress OK to close the application, then re-start it." +
                            "\nPress Alt-Shift-S to display the configuration screen.", "Secure Lockdown");
            Application.Exit();
        }
    }
}
