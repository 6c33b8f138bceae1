namespace Ixsato
{
    partial class FLicenceMaintenance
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
            this.lblProtectionType = new System.Windows.Forms.Label();
            this.txtProtectionType = new System.Windows.Forms.Label();
            this.lblLicence = new System.Windows.Forms.Label();
            this.txtLicence = new System.Windows.Forms.Label();
            this.lblProductKey = new System.Windows.Forms.Label();
            this.txtProductKey = new System.Windows.Forms.Label();
            this.lblExpiryDate = new System.Windows.Forms.Label();
            this.txtExpiryDate = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProtectionType
            // 
            this.lblProtectionType.Location = new System.Drawing.Point(16, 16);
            this.lblProtectionType.Name = "lblProtectionType";
            this.lblProtectionType.Size = new System.Drawing.Size(110, 20);
            this.lblProtectionType.TabIndex = 0;
            this.lblProtectionType.Text = "Protection:";
            // 
            // txtProtectionType
            // 
            this.txtProtectionType.Location = new System.Drawing.Point(130, 16);
            this.txtProtectionType.Name = "txtProtectionType";
            this.txtProtectionType.Size = new System.Drawing.Size(220, 20);
            this.txtProtectionType.TabIndex = 1;
            this.txtProtectionType.Text = "-";
            // 
            // lblLicence
            // 
            this.lblLicence.Location = new System.Drawing.Point(16, 44);
            this.lblLicence.Name = "lblLicence";
            this.lblLicence.Size = new System.Drawing.Size(110, 20);
            this.lblLicence.TabIndex = 2;
            this.lblLicence.Text = "Licence:";
            // 
            // txtLicence
            // 
            this.txtLicence.Location = new System.Drawing.Point(130, 44);
            this.txtLicence.Name = "txtLicence";
            this.txtLicence.Size = new System.Drawing.Size(220, 20);
            this.txtLicence.TabIndex = 3;
            this.txtLicence.Text = "-";
            // 
            // lblProductKey
            // 
            this.lblProductKey.Location = new System.Drawing.Point(16, 72);
            this.lblProductKey.Name = "lblProductKey";
            this.lblProductKey.Size = new System.Drawing.Size(110, 20);
            this.lblProductKey.TabIndex = 4;
            this.lblProductKey.Text = "Product key:";
            // 
            // txtProductKey
            // 
            this.txtProductKey.Location = new System.Drawing.Point(130, 72);
            this.txtProductKey.Name = "txtProductKey";
            this.txtProductKey.Size = new System.Drawing.Size(220, 20);
            this.txtProductKey.TabIndex = 5;
            this.txtProductKey.Text = "-";
            // 
            // lblExpiryDate
            // 
            this.lblExpiryDate.Location = new System.Drawing.Point(16, 100);
            this.lblExpiryDate.Name = "lblExpiryDate";
            this.lblExpiryDate.Size = new System.Drawing.Size(110, 20);
            this.lblExpiryDate.TabIndex = 6;
            this.lblExpiryDate.Text = "Expiry date:";
            // 
            // txtExpiryDate
            // 
            this.txtExpiryDate.Location = new System.Drawing.Point(130, 100);
            this.txtExpiryDate.Name = "txtExpiryDate";
            this.txtExpiryDate.Size = new System.Drawing.Size(220, 20);
            this.txtExpiryDate.TabIndex = 7;
            this.txtExpiryDate.Text = "-";
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(250, 132);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(100, 28);
            this.cmdClose.TabIndex = 8;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // FLicenceMaintenance
            // 
            this.AcceptButton = this.cmdClose;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(366, 176);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.lblProtectionType);
            this.Controls.Add(this.txtProtectionType);
            this.Controls.Add(this.lblLicence);
            this.Controls.Add(this.txtLicence);
            this.Controls.Add(this.lblProductKey);
            this.Controls.Add(this.txtProductKey);
            this.Controls.Add(this.lblExpiryDate);
            this.Controls.Add(this.txtExpiryDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FLicenceMaintenance";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Licence maintenance";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblProtectionType;
        private System.Windows.Forms.Label txtProtectionType;
        private System.Windows.Forms.Label lblLicence;
        private System.Windows.Forms.Label txtLicence;
        private System.Windows.Forms.Label lblProductKey;
        private System.Windows.Forms.Label txtProductKey;
        private System.Windows.Forms.Label lblExpiryDate;
        private System.Windows.Forms.Label txtExpiryDate;
        private System.Windows.Forms.Button cmdClose;
    }
}
