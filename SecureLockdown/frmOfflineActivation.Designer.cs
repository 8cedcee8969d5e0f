namespace SecureLockdown
{
    partial class frmOfflineActivation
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtProductKey = new System.Windows.Forms.TextBox();
            this.btnSaveRequest = new System.Windows.Forms.Button();
            this.btnLoadActivation = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Product key:";
            // 
            // txtProductKey
            // 
            this.txtProductKey.Location = new System.Drawing.Point(85, 12);
            this.txtProductKey.Name = "txtProductKey";
            this.txtProductKey.Size = new System.Drawing.Size(294, 20);
            this.txtProductKey.TabIndex = 1;
            // 
            // btnSaveRequest
            // 
            this.btnSaveRequest.Location = new System.Drawing.Point(15, 45);
            this.btnSaveRequest.Name = "btnSaveRequest";
            this.btnSaveRequest.Size = new System.Drawing.Size(180, 23);
            this.btnSaveRequest.TabIndex = 2;
            this.btnSaveRequest.Text = "Save Activation Request...";
            this.btnSaveRequest.UseVisualStyleBackColor = true;
            this.btnSaveRequest.Click += new System.EventHandler(this.btnSaveRequest_Click);
            // 
            // btnLoadActivation
            // 
            this.btnLoadActivation.Location = new System.Drawing.Point(199, 45);
            this.btnLoadActivation.Name = "btnLoadActivation";
            this.btnLoadActivation.Size = new System.Drawing.Size(180, 23);
            this.btnLoadActivation.TabIndex = 3;
            this.btnLoadActivation.Text = "Load Activation File...";
            this.btnLoadActivation.UseVisualStyleBackColor = true;
            this.btnLoadActivation.Click += new System.EventHandler(this.btnLoadActivation_Click);
            // 
            // frmOfflineActivation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 80);
            this.Controls.Add(this.btnLoadActivation);
            this.Controls.Add(this.btnSaveRequest);
            this.Controls.Add(this.txtProductKey);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOfflineActivation";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Off-line Product Activation";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtProductKey;
        private System.Windows.Forms.Button btnSaveRequest;
        private System.Windows.Forms.Button btnLoadActivation;
    }
}
