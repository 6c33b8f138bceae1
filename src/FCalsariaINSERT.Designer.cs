namespace Ixsato
{
    partial class FCalsariaINSERT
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FCalsariaINSERT));
            this.imgMeasurementDevices = new System.Windows.Forms.ImageList(this.components);
            this.grdMyActiveDevices = new System.Windows.Forms.DataGridView();
            this.colDeviceImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colSerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDeviceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colURL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSelect = new System.Windows.Forms.DataGridViewButtonColumn();
            this.grdSelectedDevices = new System.Windows.Forms.DataGridView();
            this.colSelectedDeviceImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colSelectedSerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSelectedDeviceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTerminationCommand = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.statusStripe = new System.Windows.Forms.StatusStrip();
            this.lblDeviceState = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtDeviceManagerState = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblWyBusVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlCommands = new System.Windows.Forms.Panel();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdStopMeasurement = new System.Windows.Forms.Button();
            this.cmdConfig = new System.Windows.Forms.Button();
            this.cmdDeviceManagement = new System.Windows.Forms.Button();
            this.cmdStartMeasurement = new System.Windows.Forms.Button();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.progress = new System.Windows.Forms.ProgressBar();
            this.systry = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsSysTry = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblMyActiveDevices = new System.Windows.Forms.Label();
            this.lblUsedDevices = new System.Windows.Forms.Label();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.cmdLicenceMaintenance = new System.Windows.Forms.Button();
            this.cmdMoveDown = new System.Windows.Forms.Button();
            this.cmdMoveUp = new System.Windows.Forms.Button();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.picCalsariaLogo = new System.Windows.Forms.PictureBox();
            this.btnCalsariaAbout = new System.Windows.Forms.Button();
            this.tableLayoutDevices = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutCalsariaInsert = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.grdMyActiveDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedDevices)).BeginInit();
            this.statusStripe.SuspendLayout();
            this.pnlCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.cmsSysTry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCalsariaLogo)).BeginInit();
            this.tableLayoutDevices.SuspendLayout();
            this.tableLayoutCalsariaInsert.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgMeasurementDevices
            // 
            this.imgMeasurementDevices.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgMeasurementDevices.ImageSize = new System.Drawing.Size(64, 64);
            this.imgMeasurementDevices.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // grdMyActiveDevices
            // 
            this.grdMyActiveDevices.AllowUserToAddRows = false;
            this.grdMyActiveDevices.AllowUserToDeleteRows = false;
            this.grdMyActiveDevices.AllowUserToResizeColumns = false;
            this.grdMyActiveDevices.AllowUserToResizeRows = false;
            this.grdMyActiveDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMyActiveDevices.ColumnHeadersVisible = false;
            this.grdMyActiveDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDeviceImage,
            this.colSerialNumber,
            this.colDeviceType,
            this.colURL,
            this.colSelect});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdMyActiveDevices.DefaultCellStyle = dataGridViewCellStyle1;
            this.grdMyActiveDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider.SetHelpKeyword(this.grdMyActiveDevices, "8");
            this.helpProvider.SetHelpNavigator(this.grdMyActiveDevices, System.Windows.Forms.HelpNavigator.TopicId);
            this.grdMyActiveDevices.Location = new System.Drawing.Point(3, 20);
            this.grdMyActiveDevices.Name = "grdMyActiveDevices";
            this.grdMyActiveDevices.RowHeadersVisible = false;
            this.tableLayoutDevices.SetRowSpan(this.grdMyActiveDevices, 2);
            this.grdMyActiveDevices.RowTemplate.Height = 25;
            this.grdMyActiveDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.helpProvider.SetShowHelp(this.grdMyActiveDevices, true);
            this.grdMyActiveDevices.Size = new System.Drawing.Size(479, 316);
            this.grdMyActiveDevices.TabIndex = 6;
            this.grdMyActiveDevices.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMyActiveDevices_CellContentClick);
            this.grdMyActiveDevices.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.grdMyActiveDevices_CellPainting);
            this.grdMyActiveDevices.SizeChanged += new System.EventHandler(this.grdMyActiveDevices_SizeChanged);
            this.grdMyActiveDevices.Paint += new System.Windows.Forms.PaintEventHandler(this.grdMyActiveDevices_Paint);
            // 
            // colDeviceImage
            // 
            this.colDeviceImage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDeviceImage.DataPropertyName = "DeviceImage";
            this.colDeviceImage.HeaderText = "";
            this.colDeviceImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colDeviceImage.MinimumWidth = 40;
            this.colDeviceImage.Name = "colDeviceImage";
            this.colDeviceImage.ReadOnly = true;
            this.colDeviceImage.Width = 40;
            // 
            // colSerialNumber
            // 
            this.colSerialNumber.DataPropertyName = "SerialNumberWithAxis";
            this.colSerialNumber.HeaderText = "Serial Number";
            this.colSerialNumber.Name = "colSerialNumber";
            this.colSerialNumber.ReadOnly = true;
            this.colSerialNumber.Width = 60;
            // 
            // colDeviceType
            // 
            this.colDeviceType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDeviceType.DataPropertyName = "DeviceTypeName";
            this.colDeviceType.FillWeight = 70F;
            this.colDeviceType.HeaderText = "Type";
            this.colDeviceType.MinimumWidth = 100;
            this.colDeviceType.Name = "colDeviceType";
            this.colDeviceType.ReadOnly = true;
            // 
            // colURL
            // 
            this.colURL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colURL.DataPropertyName = "URL";
            this.colURL.FillWeight = 20F;
            this.colURL.HeaderText = "URL";
            this.colURL.MinimumWidth = 60;
            this.colURL.Name = "colURL";
            this.colURL.ReadOnly = true;
            this.colURL.Width = 60;
            // 
            // colSelect
            // 
            this.colSelect.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSelect.HeaderText = "Select";
            this.colSelect.MinimumWidth = 50;
            this.colSelect.Name = "colSelect";
            this.colSelect.ReadOnly = true;
            this.colSelect.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSelect.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colSelect.Text = "Select";
            this.colSelect.UseColumnTextForButtonValue = true;
            // 
            // grdSelectedDevices
            // 
            this.grdSelectedDevices.AllowUserToAddRows = false;
            this.grdSelectedDevices.AllowUserToResizeColumns = false;
            this.grdSelectedDevices.AllowUserToResizeRows = false;
            this.grdSelectedDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSelectedDevices.ColumnHeadersVisible = false;
            this.grdSelectedDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelectedDeviceImage,
            this.colSelectedSerialNumber,
            this.colSelectedDeviceType,
            this.colTerminationCommand,
            this.colDelete});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdSelectedDevices.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdSelectedDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSelectedDevices.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.helpProvider.SetHelpKeyword(this.grdSelectedDevices, "8");
            this.helpProvider.SetHelpNavigator(this.grdSelectedDevices, System.Windows.Forms.HelpNavigator.TopicId);
            this.grdSelectedDevices.Location = new System.Drawing.Point(488, 20);
            this.grdSelectedDevices.MultiSelect = false;
            this.grdSelectedDevices.Name = "grdSelectedDevices";
            this.grdSelectedDevices.RowHeadersVisible = false;
            this.tableLayoutDevices.SetRowSpan(this.grdSelectedDevices, 2);
            this.grdSelectedDevices.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Gainsboro;
            this.grdSelectedDevices.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.grdSelectedDevices.RowTemplate.Height = 25;
            this.grdSelectedDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.helpProvider.SetShowHelp(this.grdSelectedDevices, true);
            this.grdSelectedDevices.Size = new System.Drawing.Size(479, 316);
            this.grdSelectedDevices.TabIndex = 9;
            this.grdSelectedDevices.DataSourceChanged += new System.EventHandler(this.grdSelectedDevices_DataSourceChanged);
            this.grdSelectedDevices.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdSelectedDevices_CellContentClick);
            this.grdSelectedDevices.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.grdSelectedDevices_CellPainting);
            this.grdSelectedDevices.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grdSelectedDevices_DataError);
            this.grdSelectedDevices.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdSelectedDevices_RowEnter);
            this.grdSelectedDevices.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.grdSelectedDevices_RowsAdded);
            this.grdSelectedDevices.SizeChanged += new System.EventHandler(this.grdSelectedDevices_SizeChanged);
            this.grdSelectedDevices.Paint += new System.Windows.Forms.PaintEventHandler(this.grdSelectedDevices_Paint);
            this.grdSelectedDevices.Validating += new System.ComponentModel.CancelEventHandler(this.grdSelectedDevices_Validating);
            this.grdSelectedDevices.Validated += new System.EventHandler(this.grdSelectedDevices_Validated);
            // 
            // colSelectedDeviceImage
            // 
            this.colSelectedDeviceImage.DataPropertyName = "DeviceImage";
            this.colSelectedDeviceImage.HeaderText = "Img";
            this.colSelectedDeviceImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colSelectedDeviceImage.MinimumWidth = 40;
            this.colSelectedDeviceImage.Name = "colSelectedDeviceImage";
            this.colSelectedDeviceImage.ReadOnly = true;
            this.colSelectedDeviceImage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSelectedDeviceImage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colSelectedDeviceImage.Width = 40;
            // 
            // colSelectedSerialNumber
            // 
            this.colSelectedSerialNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSelectedSerialNumber.DataPropertyName = "SerialNumberWithAxis";
            this.colSelectedSerialNumber.HeaderText = "SerialNumber";
            this.colSelectedSerialNumber.MinimumWidth = 60;
            this.colSelectedSerialNumber.Name = "colSelectedSerialNumber";
            this.colSelectedSerialNumber.ReadOnly = true;
            this.colSelectedSerialNumber.Width = 60;
            // 
            // colSelectedDeviceType
            // 
            this.colSelectedDeviceType.DataPropertyName = "DeviceTypeName";
            this.colSelectedDeviceType.HeaderText = "DeviceType";
            this.colSelectedDeviceType.MinimumWidth = 120;
            this.colSelectedDeviceType.Name = "colSelectedDeviceType";
            this.colSelectedDeviceType.ReadOnly = true;
            this.colSelectedDeviceType.Width = 120;
            // 
            // colTerminationCommand
            // 
            this.colTerminationCommand.DataPropertyName = "Tag";
            this.colTerminationCommand.HeaderText = "Termination";
            this.colTerminationCommand.Name = "colTerminationCommand";
            this.colTerminationCommand.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colDelete
            // 
            this.colDelete.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDelete.HeaderText = "Delete";
            this.colDelete.MinimumWidth = 60;
            this.colDelete.Name = "colDelete";
            this.colDelete.ReadOnly = true;
            this.colDelete.Text = "Delete";
            this.colDelete.UseColumnTextForButtonValue = true;
            // 
            // statusStripe
            // 
            this.statusStripe.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusStripe.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDeviceState,
            this.txtDeviceManagerState,
            this.lblWyBusVersion});
            this.statusStripe.Location = new System.Drawing.Point(0, 415);
            this.statusStripe.Name = "statusStripe";
            this.statusStripe.Size = new System.Drawing.Size(1031, 35);
            this.statusStripe.TabIndex = 11;
            this.statusStripe.Text = "statusStrip1";
            // 
            // lblDeviceState
            // 
            this.lblDeviceState.Name = "lblDeviceState";
            this.lblDeviceState.Size = new System.Drawing.Size(70, 30);
            this.lblDeviceState.Text = "Device state";
            // 
            // txtDeviceManagerState
            // 
            this.txtDeviceManagerState.AutoSize = false;
            this.txtDeviceManagerState.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.txtDeviceManagerState.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.txtDeviceManagerState.Name = "txtDeviceManagerState";
            this.txtDeviceManagerState.Size = new System.Drawing.Size(170, 30);
            this.txtDeviceManagerState.Text = "---";
            // 
            // lblWyBusVersion
            // 
            this.lblWyBusVersion.AutoSize = false;
            this.lblWyBusVersion.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lblWyBusVersion.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lblWyBusVersion.Name = "lblWyBusVersion";
            this.lblWyBusVersion.Size = new System.Drawing.Size(150, 30);
            this.lblWyBusVersion.Text = "WyBus dll: 98.0.0.1";
            // 
            // pnlCommands
            // 
            this.pnlCommands.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCommands.CausesValidation = false;
            this.pnlCommands.Controls.Add(this.cmdClose);
            this.pnlCommands.Controls.Add(this.cmdStopMeasurement);
            this.pnlCommands.Controls.Add(this.cmdConfig);
            this.pnlCommands.Controls.Add(this.cmdDeviceManagement);
            this.pnlCommands.Controls.Add(this.cmdStartMeasurement);
            this.pnlCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCommands.Location = new System.Drawing.Point(3, 368);
            this.pnlCommands.Name = "pnlCommands";
            this.pnlCommands.Size = new System.Drawing.Size(1025, 44);
            this.pnlCommands.TabIndex = 13;
            this.pnlCommands.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCommands_Paint);
            // 
            // cmdClose
            // 
            this.cmdClose.CausesValidation = false;
            this.cmdClose.Image = global::Ixsato.Properties.Resources.imgCloseApplication;
            this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdClose.Location = new System.Drawing.Point(786, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(180, 35);
            this.cmdClose.TabIndex = 18;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdStopMeasurement
            // 
            this.cmdStopMeasurement.CausesValidation = false;
            this.cmdStopMeasurement.Enabled = false;
            this.helpProvider.SetHelpKeyword(this.cmdStopMeasurement, "10");
            this.helpProvider.SetHelpNavigator(this.cmdStopMeasurement, System.Windows.Forms.HelpNavigator.TopicId);
            this.cmdStopMeasurement.Image = global::Ixsato.Properties.Resources.imgStop;
            this.cmdStopMeasurement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdStopMeasurement.Location = new System.Drawing.Point(601, 3);
            this.cmdStopMeasurement.Name = "cmdStopMeasurement";
            this.helpProvider.SetShowHelp(this.cmdStopMeasurement, true);
            this.cmdStopMeasurement.Size = new System.Drawing.Size(180, 35);
            this.cmdStopMeasurement.TabIndex = 17;
            this.cmdStopMeasurement.Text = "Stop Measurement";
            this.cmdStopMeasurement.UseVisualStyleBackColor = true;
            this.cmdStopMeasurement.Click += new System.EventHandler(this.cmdStopMeasurement_Click);
            // 
            // cmdConfig
            // 
            this.cmdConfig.CausesValidation = false;
            this.helpProvider.SetHelpKeyword(this.cmdConfig, "7");
            this.helpProvider.SetHelpNavigator(this.cmdConfig, System.Windows.Forms.HelpNavigator.TopicId);
            this.helpProvider.SetHelpString(this.cmdConfig, "");
            this.cmdConfig.Image = global::Ixsato.Properties.Resources.imgConfiguration;
            this.cmdConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdConfig.Location = new System.Drawing.Point(4, 3);
            this.cmdConfig.Name = "cmdConfig";
            this.helpProvider.SetShowHelp(this.cmdConfig, true);
            this.cmdConfig.Size = new System.Drawing.Size(180, 35);
            this.cmdConfig.TabIndex = 16;
            this.cmdConfig.Text = "Config";
            this.cmdConfig.UseVisualStyleBackColor = true;
            this.cmdConfig.Click += new System.EventHandler(this.cmdConfig_Click);
            // 
            // cmdDeviceManagement
            // 
            this.cmdDeviceManagement.CausesValidation = false;
            this.helpProvider.SetHelpKeyword(this.cmdDeviceManagement, "8");
            this.helpProvider.SetHelpNavigator(this.cmdDeviceManagement, System.Windows.Forms.HelpNavigator.TopicId);
            this.cmdDeviceManagement.Image = global::Ixsato.Properties.Resources.img_config_32;
            this.cmdDeviceManagement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDeviceManagement.Location = new System.Drawing.Point(190, 3);
            this.cmdDeviceManagement.Name = "cmdDeviceManagement";
            this.helpProvider.SetShowHelp(this.cmdDeviceManagement, true);
            this.cmdDeviceManagement.Size = new System.Drawing.Size(220, 35);
            this.cmdDeviceManagement.TabIndex = 15;
            this.cmdDeviceManagement.Text = "Device Management";
            this.cmdDeviceManagement.UseVisualStyleBackColor = true;
            this.cmdDeviceManagement.Click += new System.EventHandler(this.cmdDeviceManagement_Click);
            // 
            // cmdStartMeasurement
            // 
            this.cmdStartMeasurement.Enabled = false;
            this.helpProvider.SetHelpKeyword(this.cmdStartMeasurement, "9");
            this.helpProvider.SetHelpNavigator(this.cmdStartMeasurement, System.Windows.Forms.HelpNavigator.TopicId);
            this.cmdStartMeasurement.Image = global::Ixsato.Properties.Resources.imgPlay;
            this.cmdStartMeasurement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdStartMeasurement.Location = new System.Drawing.Point(416, 3);
            this.cmdStartMeasurement.Name = "cmdStartMeasurement";
            this.helpProvider.SetShowHelp(this.cmdStartMeasurement, true);
            this.cmdStartMeasurement.Size = new System.Drawing.Size(180, 35);
            this.cmdStartMeasurement.TabIndex = 14;
            this.cmdStartMeasurement.Text = "Start Measurement";
            this.cmdStartMeasurement.Click += new System.EventHandler(this.cmdStartMeasurement_Click);
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // progress
            // 
            this.tableLayoutDevices.SetColumnSpan(this.progress, 2);
            this.progress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progress.Location = new System.Drawing.Point(3, 342);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(964, 14);
            this.progress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progress.TabIndex = 14;
            this.progress.Visible = false;
            // 
            // systry
            // 
            this.systry.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.systry.BalloonTipText = "calsariaINSERT is still running";
            this.systry.BalloonTipTitle = "calsariaINSERT";
            this.systry.ContextMenuStrip = this.cmsSysTry;
            this.systry.Icon = ((System.Drawing.Icon)(resources.GetObject("systry.Icon")));
            this.systry.Text = "calsariaINSERT";
            this.systry.DoubleClick += new System.EventHandler(this.systry_DoubleClick);
            this.systry.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.systry_MouseDoubleClick);
            // 
            // cmsSysTry
            // 
            this.cmsSysTry.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.cmsSysTry.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem});
            this.cmsSysTry.Name = "cmsSysTry";
            this.cmsSysTry.Size = new System.Drawing.Size(104, 26);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // lblMyActiveDevices
            // 
            this.lblMyActiveDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMyActiveDevices.Location = new System.Drawing.Point(3, 1);
            this.lblMyActiveDevices.Name = "lblMyActiveDevices";
            this.lblMyActiveDevices.Size = new System.Drawing.Size(351, 16);
            this.lblMyActiveDevices.TabIndex = 17;
            this.lblMyActiveDevices.Text = "My devices";
            // 
            // lblUsedDevices
            // 
            this.lblUsedDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUsedDevices.Location = new System.Drawing.Point(488, 1);
            this.lblUsedDevices.Name = "lblUsedDevices";
            this.lblUsedDevices.Size = new System.Drawing.Size(159, 16);
            this.lblUsedDevices.TabIndex = 18;
            this.lblUsedDevices.Text = "Used devices";
            // 
            // cmdLicenceMaintenance
            // 
            this.cmdLicenceMaintenance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdLicenceMaintenance.CausesValidation = false;
            this.helpProvider.SetHelpKeyword(this.cmdLicenceMaintenance, "11");
            this.helpProvider.SetHelpNavigator(this.cmdLicenceMaintenance, System.Windows.Forms.HelpNavigator.TopicId);
            this.cmdLicenceMaintenance.Image = global::Ixsato.Properties.Resources.imgLicence;
            this.cmdLicenceMaintenance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdLicenceMaintenance.Location = new System.Drawing.Point(411, 420);
            this.cmdLicenceMaintenance.Name = "cmdLicenceMaintenance";
            this.helpProvider.SetShowHelp(this.cmdLicenceMaintenance, true);
            this.cmdLicenceMaintenance.Size = new System.Drawing.Size(169, 28);
            this.cmdLicenceMaintenance.TabIndex = 16;
            this.cmdLicenceMaintenance.Text = "Licence Maintenance";
            this.cmdLicenceMaintenance.UseVisualStyleBackColor = true;
            this.cmdLicenceMaintenance.Click += new System.EventHandler(this.cmdLicenceMaintenance_Click);
            // 
            // cmdMoveDown
            // 
            this.cmdMoveDown.Enabled = false;
            this.cmdMoveDown.Image = global::Ixsato.Properties.Resources.img_down;
            this.cmdMoveDown.Location = new System.Drawing.Point(973, 181);
            this.cmdMoveDown.Name = "cmdMoveDown";
            this.cmdMoveDown.Size = new System.Drawing.Size(46, 150);
            this.cmdMoveDown.TabIndex = 21;
            this.cmdMoveDown.UseVisualStyleBackColor = true;
            this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
            // 
            // cmdMoveUp
            // 
            this.cmdMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdMoveUp.Enabled = false;
            this.cmdMoveUp.Image = global::Ixsato.Properties.Resources.img_up;
            this.cmdMoveUp.Location = new System.Drawing.Point(973, 25);
            this.cmdMoveUp.Name = "cmdMoveUp";
            this.cmdMoveUp.Size = new System.Drawing.Size(46, 150);
            this.cmdMoveUp.TabIndex = 20;
            this.cmdMoveUp.UseVisualStyleBackColor = true;
            this.cmdMoveUp.Click += new System.EventHandler(this.cmdMoveUp_Click);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdHelp.CausesValidation = false;
            this.cmdHelp.Image = global::Ixsato.Properties.Resources.imgHelp;
            this.cmdHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdHelp.Location = new System.Drawing.Point(580, 420);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(133, 28);
            this.cmdHelp.TabIndex = 19;
            this.cmdHelp.Text = "Help";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // picCalsariaLogo
            // 
            this.picCalsariaLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picCalsariaLogo.BackgroundImage = global::Ixsato.Properties.Resources.calsaria_logo;
            this.picCalsariaLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picCalsariaLogo.Location = new System.Drawing.Point(856, 429);
            this.picCalsariaLogo.Name = "picCalsariaLogo";
            this.picCalsariaLogo.Size = new System.Drawing.Size(158, 19);
            this.picCalsariaLogo.TabIndex = 15;
            this.picCalsariaLogo.TabStop = false;
            // 
            // btnCalsariaAbout
            // 
            this.btnCalsariaAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCalsariaAbout.CausesValidation = false;
            this.btnCalsariaAbout.Image = global::Ixsato.Properties.Resources.imgHelp;
            this.btnCalsariaAbout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCalsariaAbout.Location = new System.Drawing.Point(715, 420);
            this.btnCalsariaAbout.Name = "btnCalsariaAbout";
            this.btnCalsariaAbout.Size = new System.Drawing.Size(133, 28);
            this.btnCalsariaAbout.TabIndex = 22;
            this.btnCalsariaAbout.Text = "About";
            this.btnCalsariaAbout.UseVisualStyleBackColor = true;
            this.btnCalsariaAbout.Click += new System.EventHandler(this.btnCalsariaAbout_Click);
            // 
            // tableLayoutDevices
            // 
            this.tableLayoutDevices.ColumnCount = 3;
            this.tableLayoutDevices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.36842F));
            this.tableLayoutDevices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.36842F));
            this.tableLayoutDevices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.263158F));
            this.tableLayoutDevices.Controls.Add(this.lblMyActiveDevices, 0, 0);
            this.tableLayoutDevices.Controls.Add(this.lblUsedDevices, 1, 0);
            this.tableLayoutDevices.Controls.Add(this.cmdMoveUp, 2, 1);
            this.tableLayoutDevices.Controls.Add(this.cmdMoveDown, 2, 2);
            this.tableLayoutDevices.Controls.Add(this.progress, 0, 3);
            this.tableLayoutDevices.Controls.Add(this.grdMyActiveDevices, 0, 1);
            this.tableLayoutDevices.Controls.Add(this.grdSelectedDevices, 1, 1);
            this.tableLayoutDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutDevices.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutDevices.Name = "tableLayoutDevices";
            this.tableLayoutDevices.RowCount = 4;
            this.tableLayoutDevices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tableLayoutDevices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutDevices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutDevices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tableLayoutDevices.Size = new System.Drawing.Size(1025, 359);
            this.tableLayoutDevices.TabIndex = 23;
            // 
            // tableLayoutCalsariaInsert
            // 
            this.tableLayoutCalsariaInsert.ColumnCount = 1;
            this.tableLayoutCalsariaInsert.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutCalsariaInsert.Controls.Add(this.tableLayoutDevices, 0, 0);
            this.tableLayoutCalsariaInsert.Controls.Add(this.pnlCommands, 0, 1);
            this.tableLayoutCalsariaInsert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutCalsariaInsert.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutCalsariaInsert.Name = "tableLayoutCalsariaInsert";
            this.tableLayoutCalsariaInsert.RowCount = 2;
            this.tableLayoutCalsariaInsert.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 88F));
            this.tableLayoutCalsariaInsert.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutCalsariaInsert.Size = new System.Drawing.Size(1031, 415);
            this.tableLayoutCalsariaInsert.TabIndex = 24;
            // 
            // FCalsariaINSERT
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(1031, 450);
            this.Controls.Add(this.tableLayoutCalsariaInsert);
            this.Controls.Add(this.btnCalsariaAbout);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.picCalsariaLogo);
            this.Controls.Add(this.cmdLicenceMaintenance);
            this.Controls.Add(this.statusStripe);
            this.HelpButton = true;
            this.helpProvider.SetHelpKeyword(this, "XXXX");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.helpProvider.SetHelpString(this, "");
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FCalsariaINSERT";
            this.helpProvider.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "calsariaINSERT";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FCalsariaInsert_FormClosing);
            this.Load += new System.EventHandler(this.FCalsariaInsert_Load);
            this.VisibleChanged += new System.EventHandler(this.FCalsariaInsert_VisibleChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FCalsariaInsert_HelpRequested);
            this.Resize += new System.EventHandler(this.FCalsariaInsert_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.grdMyActiveDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedDevices)).EndInit();
            this.statusStripe.ResumeLayout(false);
            this.statusStripe.PerformLayout();
            this.pnlCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.cmsSysTry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCalsariaLogo)).EndInit();
            this.tableLayoutDevices.ResumeLayout(false);
            this.tableLayoutCalsariaInsert.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList imgMeasurementDevices;
        private System.Windows.Forms.DataGridView grdMyActiveDevices;
        private System.Windows.Forms.DataGridView grdSelectedDevices;
        private System.Windows.Forms.StatusStrip statusStripe;
        private System.Windows.Forms.Panel pnlCommands;
        private System.Windows.Forms.Button cmdStopMeasurement;
        private System.Windows.Forms.Button cmdConfig;
        private System.Windows.Forms.Button cmdDeviceManagement;
        private System.Windows.Forms.Button cmdStartMeasurement;
        private System.Windows.Forms.ToolStripStatusLabel txtDeviceManagerState;
        private System.Windows.Forms.ErrorProvider errProvider;
        private System.Windows.Forms.ProgressBar progress;
        private System.Windows.Forms.ToolStripStatusLabel lblDeviceState;
        private System.Windows.Forms.NotifyIcon systry;
        private System.Windows.Forms.ContextMenuStrip cmsSysTry;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.PictureBox picCalsariaLogo;
        private System.Windows.Forms.DataGridViewImageColumn colDeviceImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDeviceType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colURL;
        private System.Windows.Forms.DataGridViewButtonColumn colSelect;
        private System.Windows.Forms.Button cmdLicenceMaintenance;
        private System.Windows.Forms.Label lblUsedDevices;
        private System.Windows.Forms.Label lblMyActiveDevices;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdHelp;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.Button cmdMoveDown;
        private System.Windows.Forms.Button cmdMoveUp;
        private System.Windows.Forms.DataGridViewImageColumn colSelectedDeviceImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSelectedSerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSelectedDeviceType;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTerminationCommand;
        private System.Windows.Forms.DataGridViewButtonColumn colDelete;
        private System.Windows.Forms.ToolStripStatusLabel lblWyBusVersion;
        private System.Windows.Forms.Button btnCalsariaAbout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutDevices;
        private System.Windows.Forms.TableLayoutPanel tableLayoutCalsariaInsert;
    }
}
