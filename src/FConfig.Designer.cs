namespace Ixsato
{
    partial class FConfig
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
            this.chkUseOperatingSystemLanguage = new System.Windows.Forms.CheckBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.lblOutputApplication = new System.Windows.Forms.Label();
            this.lblTerminationCommand = new System.Windows.Forms.Label();
            this.cboTerminationCommand = new System.Windows.Forms.ComboBox();
            this.lblDisplayUnitFormat = new System.Windows.Forms.Label();
            this.cboDisplayUnitFormat = new System.Windows.Forms.ComboBox();
            this.lblAngleUnit = new System.Windows.Forms.Label();
            this.cboAngleUnit = new System.Windows.Forms.ComboBox();
            this.lblRepetitions = new System.Windows.Forms.Label();
            this.numRepetitions = new System.Windows.Forms.NumericUpDown();
            this.lblDelayTime = new System.Windows.Forms.Label();
            this.numDelayTime = new System.Windows.Forms.NumericUpDown();
            this.chkShowYouCanStartMessage = new System.Windows.Forms.CheckBox();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numRepetitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelayTime)).BeginInit();
            this.SuspendLayout();
            // 
            // chkUseOperatingSystemLanguage
            // 
            this.chkUseOperatingSystemLanguage.Location = new System.Drawing.Point(16, 16);
            this.chkUseOperatingSystemLanguage.Name = "chkUseOperatingSystemLanguage";
            this.chkUseOperatingSystemLanguage.Size = new System.Drawing.Size(404, 21);
            this.chkUseOperatingSystemLanguage.TabIndex = 0;
            this.chkUseOperatingSystemLanguage.Text = "Use the language of the operating system";
            this.chkUseOperatingSystemLanguage.UseVisualStyleBackColor = true;
            this.chkUseOperatingSystemLanguage.CheckedChanged += new System.EventHandler(this.chkUseOperatingSystemLanguage_CheckedChanged);
            // 
            // lblLanguage
            // 
            this.lblLanguage.Location = new System.Drawing.Point(16, 47);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(200, 20);
            this.lblLanguage.TabIndex = 1;
            this.lblLanguage.Text = "Language";
            // 
            // cboLanguage
            // 
            this.cboLanguage.Location = new System.Drawing.Point(220, 44);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(200, 21);
            this.cboLanguage.TabIndex = 2;
            this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblOutputApplication
            // 
            this.lblOutputApplication.Location = new System.Drawing.Point(16, 75);
            this.lblOutputApplication.Name = "lblOutputApplication";
            this.lblOutputApplication.Size = new System.Drawing.Size(200, 20);
            this.lblOutputApplication.TabIndex = 3;
            this.lblOutputApplication.Text = "Output application";
            // 
            // lblTerminationCommand
            // 
            this.lblTerminationCommand.Location = new System.Drawing.Point(16, 103);
            this.lblTerminationCommand.Name = "lblTerminationCommand";
            this.lblTerminationCommand.Size = new System.Drawing.Size(200, 20);
            this.lblTerminationCommand.TabIndex = 4;
            this.lblTerminationCommand.Text = "Default termination command";
            // 
            // cboTerminationCommand
            // 
            this.cboTerminationCommand.Location = new System.Drawing.Point(220, 100);
            this.cboTerminationCommand.Name = "cboTerminationCommand";
            this.cboTerminationCommand.Size = new System.Drawing.Size(200, 21);
            this.cboTerminationCommand.TabIndex = 5;
            this.cboTerminationCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblDisplayUnitFormat
            // 
            this.lblDisplayUnitFormat.Location = new System.Drawing.Point(16, 131);
            this.lblDisplayUnitFormat.Name = "lblDisplayUnitFormat";
            this.lblDisplayUnitFormat.Size = new System.Drawing.Size(200, 20);
            this.lblDisplayUnitFormat.TabIndex = 6;
            this.lblDisplayUnitFormat.Text = "Number of decimals";
            // 
            // cboDisplayUnitFormat
            // 
            this.cboDisplayUnitFormat.Location = new System.Drawing.Point(220, 128);
            this.cboDisplayUnitFormat.Name = "cboDisplayUnitFormat";
            this.cboDisplayUnitFormat.Size = new System.Drawing.Size(200, 21);
            this.cboDisplayUnitFormat.TabIndex = 7;
            this.cboDisplayUnitFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblAngleUnit
            // 
            this.lblAngleUnit.Location = new System.Drawing.Point(16, 159);
            this.lblAngleUnit.Name = "lblAngleUnit";
            this.lblAngleUnit.Size = new System.Drawing.Size(200, 20);
            this.lblAngleUnit.TabIndex = 8;
            this.lblAngleUnit.Text = "Angle unit";
            // 
            // cboAngleUnit
            // 
            this.cboAngleUnit.Location = new System.Drawing.Point(220, 156);
            this.cboAngleUnit.Name = "cboAngleUnit";
            this.cboAngleUnit.Size = new System.Drawing.Size(200, 21);
            this.cboAngleUnit.TabIndex = 9;
            this.cboAngleUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblRepetitions
            // 
            this.lblRepetitions.Location = new System.Drawing.Point(16, 187);
            this.lblRepetitions.Name = "lblRepetitions";
            this.lblRepetitions.Size = new System.Drawing.Size(200, 20);
            this.lblRepetitions.TabIndex = 10;
            this.lblRepetitions.Text = "Measurement repetitions";
            // 
            // numRepetitions
            // 
            this.numRepetitions.Location = new System.Drawing.Point(220, 184);
            this.numRepetitions.Name = "numRepetitions";
            this.numRepetitions.Size = new System.Drawing.Size(200, 21);
            this.numRepetitions.TabIndex = 11;
            this.numRepetitions.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRepetitions.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // lblDelayTime
            // 
            this.lblDelayTime.Location = new System.Drawing.Point(16, 215);
            this.lblDelayTime.Name = "lblDelayTime";
            this.lblDelayTime.Size = new System.Drawing.Size(200, 20);
            this.lblDelayTime.TabIndex = 12;
            this.lblDelayTime.Text = "Delay between repetitions (s)";
            // 
            // numDelayTime
            // 
            this.numDelayTime.Location = new System.Drawing.Point(220, 212);
            this.numDelayTime.Name = "numDelayTime";
            this.numDelayTime.Size = new System.Drawing.Size(200, 21);
            this.numDelayTime.TabIndex = 13;
            this.numDelayTime.DecimalPlaces = 1;
            this.numDelayTime.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            // 
            // chkShowYouCanStartMessage
            // 
            this.chkShowYouCanStartMessage.Location = new System.Drawing.Point(16, 240);
            this.chkShowYouCanStartMessage.Name = "chkShowYouCanStartMessage";
            this.chkShowYouCanStartMessage.Size = new System.Drawing.Size(404, 21);
            this.chkShowYouCanStartMessage.TabIndex = 14;
            this.chkShowYouCanStartMessage.Text = "Show the \"you can start now\" message";
            this.chkShowYouCanStartMessage.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(234, 276);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(90, 28);
            this.cmdOk.TabIndex = 15;
            this.cmdOk.Text = "OK";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(330, 276);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(90, 28);
            this.cmdCancel.TabIndex = 16;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // FConfig
            // 
            this.AcceptButton = this.cmdOk;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(436, 320);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.chkUseOperatingSystemLanguage);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cboLanguage);
            this.Controls.Add(this.lblOutputApplication);
            this.Controls.Add(this.lblTerminationCommand);
            this.Controls.Add(this.cboTerminationCommand);
            this.Controls.Add(this.lblDisplayUnitFormat);
            this.Controls.Add(this.cboDisplayUnitFormat);
            this.Controls.Add(this.lblAngleUnit);
            this.Controls.Add(this.cboAngleUnit);
            this.Controls.Add(this.lblRepetitions);
            this.Controls.Add(this.numRepetitions);
            this.Controls.Add(this.lblDelayTime);
            this.Controls.Add(this.numDelayTime);
            this.Controls.Add(this.chkShowYouCanStartMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FConfig_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.numRepetitions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDelayTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkUseOperatingSystemLanguage;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cboLanguage;
        private System.Windows.Forms.Label lblOutputApplication;
        private System.Windows.Forms.Label lblTerminationCommand;
        private System.Windows.Forms.ComboBox cboTerminationCommand;
        private System.Windows.Forms.Label lblDisplayUnitFormat;
        private System.Windows.Forms.ComboBox cboDisplayUnitFormat;
        private System.Windows.Forms.Label lblAngleUnit;
        private System.Windows.Forms.ComboBox cboAngleUnit;
        private System.Windows.Forms.Label lblRepetitions;
        private System.Windows.Forms.NumericUpDown numRepetitions;
        private System.Windows.Forms.Label lblDelayTime;
        private System.Windows.Forms.NumericUpDown numDelayTime;
        private System.Windows.Forms.CheckBox chkShowYouCanStartMessage;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
    }
}
