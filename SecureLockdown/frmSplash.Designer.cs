namespace SecureLockdown
{
    partial class frmSplash
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnTrial = new System.Windows.Forms.Button();
            this.btnActivate = new System.Windows.Forms.Button();
            this.lnkAlnenix = new System.Windows.Forms.LinkLabel();
            this.txtActivationCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTrialExpires = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnRunTrial = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.picSecureLockdown = new System.Windows.Forms.PictureBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.txtMachineID = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picSecureLockdown)).BeginInit();
            this.SuspendLayout();
            // 
            // btnTrial
            // 
            this.btnTrial.Location = new System.Drawing.Point(375, 394);
            this.btnTrial.Name = "btnTrial";
            this.btnTrial.Size = new System.Drawing.Size(75, 23);
            this.btnTrial.TabIndex = 0;
            this.btnTrial.Text = "Get Trial";
            this.btnTrial.UseVisualStyleBackColor = true;
            this.btnTrial.Click += new System.EventHandler(this.btnTrial_Click);
            // 
            // btnActivate
            // 
            this.btnActivate.Location = new System.Drawing.Point(375, 363);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(75, 23);
            this.btnActivate.TabIndex = 1;
            this.btnActivate.Text = "Activate";
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // lnkAlnenix
            // 
            this.lnkAlnenix.AutoSize = true;
            this.lnkAlnenix.Location = new System.Drawing.Point(6, 9);
            this.lnkAlnenix.Name = "lnkAlnenix";
            this.lnkAlnenix.Size = new System.Drawing.Size(125, 13);
            this.lnkAlnenix.TabIndex = 2;
            this.lnkAlnenix.TabStop = true;
            this.lnkAlnenix.Text = "www.softvendor.example";
            this.lnkAlnenix.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAlnenix_LinkClicked);
            // 
            // txtActivationCode
            // 
            this.txtActivationCode.Location = new System.Drawing.Point(75, 365);
            this.txtActivationCode.Name = "txtActivationCode";
            this.txtActivationCode.Size = new System.Drawing.Size(294, 20);
            this.txtActivationCode.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(2, 368);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Product key:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(2, 397);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Trial days remaining:";
            // 
            // lblTrialExpires
            // 
            this.lblTrialExpires.AutoSize = true;
            this.lblTrialExpires.BackColor = System.Drawing.Color.Transparent;
            this.lblTrialExpires.Location = new System.Drawing.Point(105, 397);
            this.lblTrialExpires.Name = "lblTrialExpires";
            this.lblTrialExpires.Size = new System.Drawing.Size(40, 13);
            this.lblTrialExpires.TabIndex = 6;
            this.lblTrialExpires.Text = "expires";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Location = new System.Drawing.Point(95, 427);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(27, 13);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.Text = "Trial";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(2, 427);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Registration status:";
            // 
            // btnRunTrial
            // 
            this.btnRunTrial.Location = new System.Drawing.Point(375, 393);
            this.btnRunTrial.Name = "btnRunTrial";
            this.btnRunTrial.Size = new System.Drawing.Size(75, 23);
            this.btnRunTrial.TabIndex = 10;
            this.btnRunTrial.Text = "Run Trial";
            this.btnRunTrial.UseVisualStyleBackColor = true;
            this.btnRunTrial.Visible = false;
            this.btnRunTrial.Click += new System.EventHandler(this.btnRunTrial_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(375, 422);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // picSecureLockdown
            // 
            this.picSecureLockdown.BackgroundImage = global::SecureLockdown.Properties.Resources.Windows7_Lock_lowres;
            this.picSecureLockdown.ErrorImage = null;
            this.picSecureLockdown.InitialImage = global::SecureLockdown.Properties.Resources.Windows7_Lock_lowres;
            this.picSecureLockdown.Location = new System.Drawing.Point(48, 9);
            this.picSecureLockdown.Name = "picSecureLockdown";
            this.picSecureLockdown.Size = new System.Drawing.Size(352, 356);
            this.picSecureLockdown.TabIndex = 12;
            this.picSecureLockdown.TabStop = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // txtMachineID
            // 
            this.txtMachineID.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtMachineID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMachineID.Location = new System.Drawing.Point(128, 427);
            this.txtMachineID.Name = "txtMachineID";
            this.txtMachineID.Size = new System.Drawing.Size(241, 13);
            this.txtMachineID.TabIndex = 13;
            // 
            // frmSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(459, 453);
            this.ControlBox = false;
            this.Controls.Add(this.txtMachineID);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRunTrial);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblTrialExpires);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtActivationCode);
            this.Controls.Add(this.lnkAlnenix);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.btnTrial);
            this.Controls.Add(this.picSecureLockdown);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSplash";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmSplash_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picSecureLockdown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnTrial;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.LinkLabel lnkAlnenix;
        public System.Windows.Forms.TextBox txtActivationCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTrialExpires;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnRunTrial;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox picSecureLockdown;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.TextBox txtMachineID;
    }
}
