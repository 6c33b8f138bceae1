using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Calsaria.Mts.Devices;
using Calsaria.Mts;
using System.IO;
using Calsaria.Support.Units;
using System.Threading;
using Calsaria.Mts.Controls;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Calsaria.WyBus;
using Calsaria.Mts.Database;
using System.Diagnostics;
using System.Media;
using System.Drawing;
using Ixsato.Properties;
using System.IO.Pipes;
using System.Data;
using System.Globalization;
using calsariaABOUTWpf;

namespace Ixsato
{
    /// <summary>
    /// The calsaria Controlling Application form.
    /// </summary>
    public partial class FCalsariaINSERT : Form
    {
        public CMeasurementDeviceManager GetDeviceManager
        {
            get { return objDeviceManager; }
        }

        private CMeasurementDeviceManager objDeviceManager;
        private List<CMeasurementDevice> objSelectedDevices = new List<CMeasurementDevice>();
        private List<CMeasurementDevice> objMyActiveDevices = new List<CMeasurementDevice>();
        private AngleUnit displayUnit = Calsaria.Mts.Devices.Config.GeneralSettings.AngleUnit;
        private BackgroundWorker valueReadWorker;
        private AutoResetEvent valueReadEvent;
        private SoundPlayer objSoundPlayer = new SoundPlayer(Resources.snd_angle_read);
        private bool bStartSamplingComplete = false;
        private bool bStartSampling = false;
        private bool bSamplingCancelled = false;
        private Thread trdCancelSampling = null;
        private bool bIsTraceEnabled = false;
        private string strHelpFile = Application.StartupPath + @"\Help\calsariaINSERT_en.chm";
        private NamedPipeServerStream pipeServer = new NamedPipeServerStream("ixsato_pipe", PipeDirection.InOut, 1,
                    PipeTransmissionMode.Byte,
                    PipeOptions.Asynchronous, 256, 256);

        public static ComboBox OutputApplications = new ComboBox();

        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Initializes a new instance of the <see cref="FCalsariaINSERT"/> class.
        /// </summary>
        public FCalsariaINSERT()
        {
            InitializeComponent();

            grdMyActiveDevices.AutoGenerateColumns = false;
            grdSelectedDevices.AutoGenerateColumns = false;

            DriveInfo driveC = new DriveInfo(Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)));
            if (driveC.IsReady == true)
            {
                // The division is done on whole numbers before conversion, so the logged value is
                // truncated to whole GB. For example, 5.9 GB logs as 5.
                double availableFreeSpace = driveC.AvailableFreeSpace / (1024 * 1024 * 1024);
                CTrace.TraceInformation("Available free space on C:\\ drive : " + availableFreeSpace.ToString() + " GB");

            }

            // Get open applications
            Process[] localByName = Process.GetProcesses();

            foreach (var item in localByName)
            {
                
                // Only processes with a visible main window are offered as targets for typing.
                if (!string.IsNullOrEmpty(item.MainWindowTitle))
                {
                    OutputApplications.Items.Add(item.ProcessName);
                }
            }

            // Select outputapplicationdefault
            int index = OutputApplications.Items.IndexOf(Config.GeneralSettings.DefaultOutputApplication);
            // Falls back to the first listed process when the configured default application is
            // not running.
            if( index >= 0 )
            {
                OutputApplications.SelectedItem = OutputApplications.Items[index];
            }
            else
            {
                OutputApplications.SelectedItem = OutputApplications.Items[0];
            }
            objDeviceManager = new CMeasurementDeviceManager(Calsaria.Mts.Devices.Config.WyBus.SerialPorts);
            objDeviceManager.ZapperStateChanged +=
                objDeviceManager_ZapperStateChanged;
            objDeviceManager.SearchingDevicesCompleted +=
                objDeviceManager_SearchingDevicesCompleted;
            objDeviceManager.DeviceManagerStateChanged +=
                objDeviceManager_DeviceManagerStateChanged;
            objDeviceManager.SearchingDevicesProgressUpdate +=
                objDeviceManager_SearchingDevicesProgressUpdate;

            Text = Application.ProductName + " V" + Application.ProductVersion;
            lblWyBusVersion.Text =  "WyBus dll: " + objDeviceManager.WyBus.Version.ToString();

            Translate();

            // Close must work even when the grid is invalid, so it does not trigger validation.
            cmdClose.CausesValidation = false;

            // Starts listening for other instances as soon as the form exists, before it is shown.
            pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnection), pipeServer);

            if (Environment.GetCommandLineArgs().Contains("-h"))
            {
                // For testing help file.
                ShowHelp();
            }

            colTerminationCommand.DataSource = Config.GeneralSettings.PossibleTerminationCommands;
        }

        /// <summary>
        /// Handles the wait for connection with clients.
        /// </summary>
        /// <param name="result">The result.</param>
        private void WaitForConnection(IAsyncResult result)
        {
            try
            {
                NamedPipeServerStream pipe = (NamedPipeServerStream)result.AsyncState;
                pipe.EndWaitForConnection(result);
                StreamReader sr = new StreamReader(pipe);

                string strMessage = sr.ReadToEnd();
                
                // The message text is matched to the enum without regard to case. Unknown text
                // throws and ends up in the trace.
                enmPipeMessage objMsg = (enmPipeMessage)Enum.Parse(typeof(enmPipeMessage), strMessage, true);

                sr.Close();
                sr.Dispose();

                // A second instance can ask this one to show its window by sending this message
                // over the pipe.
                if (objMsg == enmPipeMessage.pmSetWindowStateNormal)
                {
                    // Activate the Calsaria INSERT window on the UI thread; this callback runs on a
                    // thread-pool thread.
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        Visible = true;
                        this.WindowState = FormWindowState.Normal;
                        this.BringToFront();
                    }));
                }

                // After client request, close and create a new pipe to listen again
                pipe.Close();
                pipe.Dispose();

                pipe = new NamedPipeServerStream("ixsato_pipe", PipeDirection.InOut, 1,
                    PipeTransmissionMode.Byte,
                    PipeOptions.Asynchronous, 256, 256);

                // Re-arms listening so that each client connection is served by a new pipe.
                pipe.BeginWaitForConnection(new AsyncCallback(WaitForConnection), pipe);
            }
            catch (Exception ex)
            {
                ErrorEventArguments objErrorEventArguments =
                    new ErrorEventArguments(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                CTrace.TraceException(this, objErrorEventArguments);
            }
        }

        #region private methods

        /// <summary>
        /// Translate all so far with the resources translated texts.
        /// This method will also trigger translation of all user controls.
        /// </summary>
        private void Translate()
        {
            CTrace.TraceStartMethod();

            cmdConfig.Text = Translation.txt_configuration;

            if (objDeviceManager != null && objDeviceManager.IsSearchingDevices)
            {
                cmdDeviceManagement.Text = Translation.txt_cancel_search;
            }
            else
            {
                cmdDeviceManagement.Text = Translation.txt_device_management;
            }
            cmdStartMeasurement.Text = Translation.txt_start_measurement;
            cmdStopMeasurement.Text = Translation.txt_stop_measurement;
            cmdClose.Text = Translation.txt_close;
            cmdLicenceMaintenance.Text = Translation.txt_licence_maintenance;
            cmdHelp.Text = Translation.txt_help;

            lblMyActiveDevices.Text = Translation.txt_my_active_devices;
            lblUsedDevices.Text = Translation.txt_used_devices;
            lblDeviceState.Text = Translation.txt_device_state;
      
            colSelect.Text = Translation.txt_select;
            colDelete.Text = Translation.txt_delete;

            this.Refresh();


            // Set the languagedependet helpfile
            // If there is no helpfile for the selected language then use the english.
            strHelpFile = Application.StartupPath + @"\Help\calsariaINSERT_" + System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName + ".chm";
            if (!File.Exists(strHelpFile))
            {
                strHelpFile = Application.StartupPath + @"\Help\calsariaINSERT_en.chm";
            }
            helpProvider.HelpNamespace = strHelpFile;

            CTrace.TraceEndMethod();
        }

        /// <summary>
        /// Searches the devices.
        /// </summary>
        public void SearchDevices()
        {
            progress.Visible = true;
            // Change the close button to cancel
            // otherwise it is not possible to close the application
            // while searching the devices
            cmdClose.Enabled = false;

            progress.Style = ProgressBarStyle.Marquee;

            cmdDeviceManagement.Text = Translation.txt_cancel_search;
            cmdDeviceManagement.Image = Properties.Resources.img_cancel_refresh_24x24;
            cmdStartMeasurement.Enabled = false;

            // Clear devices if there are new enumerated
            // after reenumeration
            objMyActiveDevices.Clear();
            objSelectedDevices.Clear();

            grdMyActiveDevices.DataSource = new BindingSource(objMyActiveDevices, null);
            grdSelectedDevices.DataSource = new BindingSource(objSelectedDevices, null);

            // Now try to read the measurement devices from database
            if (objDeviceManager.ReadMeasurementDevices(objDeviceManager.KnownDevicesFileName) > 0)
            {
                // Try to connect the known measurement devices to verify the connection state.
                objDeviceManager.SearchDevices(true);
            }
            else
            {
                // Otherwise search for devices.
                objDeviceManager.SearchDevices(false);
            }
        }

        /// <summary>
        /// Shows the device management.
        /// while the user is configuring the devices.
        /// </summary>
        private void ShowDeviceManagement()
        {
            // The same button either opens device management or, during a search, cancels it.
            if (objDeviceManager.IsSearchingDevices == false)
            {
                // Show the device management
                UMeasurementDeviceManager frm = new UMeasurementDeviceManager(objDeviceManager);

                frm.ShowDialog();
            }
            else
            {
                // Cancel searching measurement devices
                objDeviceManager.Cancel();
            }

            // After the dialog the search may still be running, so the controls are locked until
            // SearchingDevicesCompleted.
            if (objDeviceManager.IsSearchingDevices == true)
            {
                cmdStartMeasurement.Enabled = false;
                grdMyActiveDevices.Enabled = false;
                grdSelectedDevices.Enabled = false;
                progress.Visible = true;

                cmdDeviceManagement.Text = Translation.txt_cancel_search;
                cmdDeviceManagement.Image = Properties.Resources.img_cancel_refresh_24x24;

            }
            else
            {
                cmdDeviceManagement.Text = Translation.txt_device_management;
                cmdDeviceManagement.Image = Properties.Resources.img_config_32;
            }
        }

        /// <summary>
        /// Actions after device manager is finishing the search for devices.
        /// Update the user, that the search in the devicemanger is complete.
        /// </summary>
        private void SearchingDevicesCompleted(List<CMeasurementDevice> objMeasurementDevices)
        {
            // Called on the context of another thread.
            if (grdMyActiveDevices.InvokeRequired)
            {
                // Marshals to the UI thread and runs this method again there.
                this.Invoke(new MethodInvoker(delegate
                {
                    SearchingDevicesCompleted(objMeasurementDevices);
                }));
                return;
            }

            foreach( CMeasurementDevice device in objMeasurementDevices)
            {
                // By default termination command line is not shown
                SetBrowsableAttributValue(device, "Tag", true);
            }

            // Only real devices whose state reads as active are offered; simulations are excluded.
            // The comparison is with translated text, so it depends on the current language.
            objMyActiveDevices = CMeasurementDeviceManager.KnownMeasurementDevices.FindAll(
                delegate (CMeasurementDevice md)
                { return md.MeasurementDeviceType != enmMeasurementDeviceType.dtSimulation &&
                         md.MeasurementDeviceType != enmMeasurementDeviceType.dtCalsariaConfigurationSimulation &&
                         md.DeviceStates == Translation.txt_active; });

            // Bind the devices to the main
            grdMyActiveDevices.DataSource = new BindingSource(objMyActiveDevices, null);
            // The selection is emptied after every search, so devices chosen before a re-search
            // must be picked again.
            objSelectedDevices.Clear();

            cmdDeviceManagement.Text = Translation.txt_device_management;
            cmdDeviceManagement.Image = Properties.Resources.img_config_32;

            progress.Visible = false;

            cmdStartMeasurement.Enabled = cmdClose.Enabled = true;
            grdMyActiveDevices.Enabled = grdSelectedDevices.Enabled = true;
        }

        /// <summary>
        /// Actions after clicked on the grdMyActiveDevices DataGridView.
        /// </summary>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void MyActiveDevicesCellClick(DataGridViewCellEventArgs e)
        {
            CTrace.TraceStartMethod(e);

            // Add the new device in the SelectedDevices list only if the select button was pressed
            // and the device is selectable (to prevent multiple selection from the same device)
            if (e.ColumnIndex == colSelect.Index)
            {
                CMeasurementDevice objMeasurementDevice = (CMeasurementDevice)grdMyActiveDevices.Rows[e.RowIndex].DataBoundItem;

                // Check if the devivce is selectable
                if (objMeasurementDevice.IsSelectable == false) return;

                // Set default termination command
                ((CDatabase)objMeasurementDevice).Tag = Config.GeneralSettings.DefaultTerminationCommand;

                // Add the device to the selceted devices
                objSelectedDevices.Add(objMeasurementDevice);
                
                // Set the selected device unselectable to prevent multiple selection of the same device
                objMeasurementDevice.IsSelectable = false;

                // Rebind grids
                grdMyActiveDevices.DataSource = new BindingSource(objMyActiveDevices, null);
                grdSelectedDevices.DataSource = new BindingSource(objSelectedDevices, null);

                grdSelectedDevices.Focus();
            }

            CTrace.TraceEndMethod();
        }

        /// <summary>
        /// Actions after clicked on the grdSelectedDevices DataGridView.
        /// </summary>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void SelectedDevicesCellClick(DataGridViewCellEventArgs e)
        {
            CTrace.TraceStartMethod(e);

            // Remove the device from the SelectedDevices list only if the delete button was pressed
            if (e.ColumnIndex == colDelete.Index)
            {
                CMeasurementDevice objMeasurementDevice = (CMeasurementDevice)grdSelectedDevices.Rows[e.RowIndex].DataBoundItem;

                // Prevent the live delete during sampling
                if (objDeviceManager.IsContinuousReading == true) return;

                // Remove the device from the selceted devices
                objSelectedDevices.Remove(objMeasurementDevice);

                // Set the selected device unselectable to prevent multiple selection of the same device
                objMeasurementDevice.IsSelectable = true;

                // Rebind grids
                grdSelectedDevices.DataSource = new BindingSource(objSelectedDevices, null);
                grdMyActiveDevices.DataSource = new BindingSource(objMyActiveDevices, null);
                grdSelectedDevices.Focus();
            }

            CTrace.TraceEndMethod();
        }

        /// <summary>
        /// Move the device in the list up.
        /// </summary>
        /// <param name="objMeasurementDevices">The measurement devices.</param>
        /// <param name="objMeasurementDevice">The measurement device which should be moved.</param>
        private void MoveListElementUp(List<CMeasurementDevice> objMeasurementDevices,
            CMeasurementDevice objMeasurementDevice)
        {
            CTrace.TraceStartMethod(objMeasurementDevices, objMeasurementDevice);

            // Get the index, that should be moved
            int indx = objMeasurementDevices.IndexOf(objMeasurementDevice);
            // A device already at index 0 or not found is left in place.
            if (indx > 0)
            {
                // Remove the device from the old position
                objMeasurementDevices.RemoveAt(indx);
                // Insert the device to the new position
                objMeasurementDevices.Insert(indx - 1, objMeasurementDevice);

                // Rebind the grids
                grdSelectedDevices.DataSource = new BindingSource(objMeasurementDevices, null);
            }

            CTrace.TraceEndMethod();
        }

        /// <summary>
        /// Move the device in the list down.
        /// </summary>
        /// <param name="objMeasurementDevices">The measurement devices.</param>
        /// <param name="objMeasurementDevice">The measurement device which should be moved.</param>
        private void MoveListElementDown(List<CMeasurementDevice> objMeasurementDevices,
            CMeasurementDevice objMeasurementDevice)
        {
            CTrace.TraceStartMethod(objMeasurementDevices, objMeasurementDevice);

            // Get the index, that should be moved
            int indx = objMeasurementDevices.IndexOf(objMeasurementDevice);
            // A device already last is left in place.
            if (indx < objMeasurementDevices.Count - 1)
            {
                // Remove the device from the old position
                objMeasurementDevices.RemoveAt(indx);
                // Insert the device to the new position
                objMeasurementDevices.Insert(indx + 1, objMeasurementDevice);

                // Rebind the grids
                grdSelectedDevices.DataSource = new BindingSource(objMeasurementDevices, null);
            }

            CTrace.TraceEndMethod();
        }

        /// <summary>
        /// Start the measurement.
        /// </summary>
        private void StartMeasurement()
        {
            try
            {
                CTrace.TraceStartMethod();

                // All commands are disabled during the licence check and connection. Every early
                // return below re-enables them with the same chained assignment.
                cmdConfig.Enabled = cmdDeviceManagement.Enabled = cmdStartMeasurement.Enabled = cmdClose.Enabled =
                    grdMyActiveDevices.Enabled = grdSelectedDevices.Enabled = pnlCommands.Enabled = 
                    cmdStopMeasurement.Enabled = false;

                // Validate licence
                if (Program.objWyBusLicense == null)
                {
                    if (Program.objLicence == null)
                    {
                        Program.objDeviceManager.initWyBus();

                        Program.CheckLicence();
                        if (Program.objWyBusLicense == null)
                        {

                            MessageBox.Show(this, Translation.msg_invalid_licence_data_detected, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cmdConfig.Enabled = cmdDeviceManagement.Enabled = cmdStartMeasurement.Enabled = cmdClose.Enabled =
                                grdMyActiveDevices.Enabled = grdSelectedDevices.Enabled = pnlCommands.Enabled = 
                                true;
                            return;
                        }
                    }
                    else
                    {
                        if (Program.objLicence.CheckLicence(true, false) == false)
                        {
                            MessageBox.Show(this, Translation.msg_invalid_licence_data_detected, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            cmdConfig.Enabled = cmdDeviceManagement.Enabled = cmdStartMeasurement.Enabled = cmdClose.Enabled =
                                grdMyActiveDevices.Enabled = grdSelectedDevices.Enabled = pnlCommands.Enabled = true;
                            return;
                        }
                    }
                }




                // Runs the Validating handlers, including ValidateSelectedDevices. This blocks the
                // start when no device or no termination command is set.
                if (this.ValidateChildren() == false)
                {
                    MessageBox.Show(this, Translation.msg_invalid_data_detected, Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmdConfig.Enabled = cmdDeviceManagement.Enabled = cmdStartMeasurement.Enabled = cmdClose.Enabled =
                                grdMyActiveDevices.Enabled = grdSelectedDevices.Enabled = pnlCommands.Enabled =
                                true;
                    return;
                }

                Calsaria.Mts.Controls.FInfo objWaitForm = new Calsaria.Mts.Controls.FInfo(Translation.msg_connecting_devices_please_wait, true);

                // Show wait from and bring it to the front
                objWaitForm.Show(this);
                objWaitForm.Location = new Point(this.Left + (this.Width - objWaitForm.Width) / 2,
                                                                   this.Top + (this.Height - objWaitForm.Height) / 2);

                // Save the current measurement unit
                displayUnit = Calsaria.Mts.Devices.Config.GeneralSettings.AngleUnit;

                // And select the devices for measurement.
                objDeviceManager.SelectDevices(objSelectedDevices.ToList(),
                                                           new List<string>());

                // Show waitform and start the sampling
                bStartSamplingComplete = false;
                BackgroundWorker bw = new BackgroundWorker();
                bw.WorkerSupportsCancellation = true;
                bw.DoWork += new DoWorkEventHandler(bw_StartSampling);
                bw.RunWorkerAsync();

                // wait for cancel or completion of the bw_StartSampling function (in separate thread)
                while (bStartSamplingComplete == false)
                {
                    if (objWaitForm.IsCanceled)
                    {
                        // On cancel, the device manager is stopped first, then the worker is
                        // flagged. The controls are re-enabled before returning.
                        objDeviceManager.Cancel();
                        bw.CancelAsync();
                        MessageBox.Show(this, Translation.msg_connecting_devices_failed, Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmdConfig.Enabled = cmdDeviceManagement.Enabled = cmdStartMeasurement.Enabled = cmdClose.Enabled =
                                grdMyActiveDevices.Enabled = grdSelectedDevices.Enabled = pnlCommands.Enabled = 
                                true;
                        return;
                    }
                    Thread.Sleep(10);
                    Application.DoEvents();
                }
                // bStartSampling is only meaningful once bStartSamplingComplete is true. The
                // worker sets the result before setting the completion flag in finally.
                if (bStartSampling == false)
                {
                    objWaitForm.Close();
                    MessageBox.Show(this, Translation.msg_connecting_devices_failed, Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmdConfig.Enabled = cmdDeviceManagement.Enabled = cmdStartMeasurement.Enabled = cmdClose.Enabled =
                                grdMyActiveDevices.Enabled = grdSelectedDevices.Enabled = pnlCommands.Enabled = true;
                    return;
                }


                pnlCommands.Enabled = true;
                cmdStopMeasurement.Enabled = true;
                objWaitForm.Close();

                // While measuring, the form lives only in the tray. The user switches to the
                // target program and presses the device trigger.
                systry.Visible = true;
                WindowState = FormWindowState.Minimized;
                this.Hide();

                // Up to version 1.0 should the User inform to use mouse and cancel of measurement after the start
                // After it the user should switch to the target application and start measurement with configured key
                if (Config.GeneralSettings.ShowYouCanStartWithMeasurementMessage == true)
                {
                    FInfoEx objFInfoEx = new FInfoEx(Translation.msg_you_can_start_now_with_measuring);
                    objFInfoEx.ShowDialog(this);

                    objFInfoEx.Close();
                    objFInfoEx.Dispose();
                    objFInfoEx = null;
                }
            }
            finally
            {
                CTrace.TraceEndMethod();
            }
        }

        /// <summary>
        /// Bws the start sampling.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void bw_StartSampling(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Prepare devices for sampling operation
                bStartSampling = objDeviceManager.StartSampling();
            }
            catch (WyBusException ex)
            {
                // A WyBus failure counts as "sampling not started". Other exception types are not
                // caught here.
                bStartSampling = false;
                ErrorEventArguments objErrorEventArguments =
                    new ErrorEventArguments(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                CTrace.TraceException(this, objErrorEventArguments);
            }
            finally
            {
                // Set in finally so the polling loop in StartMeasurement always ends, even when
                // StartSampling throws.
                bStartSamplingComplete = true;
            }
        }

        /// <summary>
        /// Stop the measurement.
        /// </summary>
        private void StopMeasurement()
        {
            // If stop was requested by other thread
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    StopMeasurement();
                }));
                return;
            }

            CTrace.TraceStartMethod();

            // Show stop measurement info
            FInfo frm = new FInfo(Translation.txt_stopping_measurement, false);
            frm.Show();
            frm.Refresh();

            try
            {
                // Stop sampling
                objDeviceManager.StopSampling();

                // Every selected device with a bus object is disconnected after sampling stops.
                // Devices without a bus object are skipped.
                foreach (CMeasurementDevice objMeasurementDevice in objSelectedDevices)
                {
                    if (objMeasurementDevice.WyBusDeviceObj != null)
                    {
                        // Disconnect the devices
                        objMeasurementDevice.WyBusDeviceObj.Disconnect();
                    }
                }
            }
            catch (WyBusException ex)
            {
                ErrorEventArguments objErrorEventArguments =
                    new ErrorEventArguments(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                CTrace.TraceException(this, objErrorEventArguments);
            }

            // The disable list of StartMeasurement is undone here, plus the help, licence and
            // about buttons.
            cmdConfig.Enabled = cmdDeviceManagement.Enabled = cmdStartMeasurement.Enabled = cmdClose.Enabled =
                                grdMyActiveDevices.Enabled = grdSelectedDevices.Enabled = cmdHelp.Enabled = 
                                cmdLicenceMaintenance.Enabled = btnCalsariaAbout.Enabled = 
                                true;
            cmdStopMeasurement.Enabled = false;
            grdSelectedDevices.Invalidate();
            EnableDisableMoveUpDownButtons();

            frm.Close();
            frm.Dispose();

            CTrace.TraceEndMethod();
        }

        /// <summary>
        /// Send the angle to the target application.
        /// </summary>
        private void SendAngleToApplication()
        {
            // If stop was requested by other thread
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    SendAngleToApplication();
                }));
                return;
            }

            // The event is created lazily on the first trigger and reused for every later one.
            if (valueReadEvent == null)
            {
                valueReadEvent = new AutoResetEvent(
                    false);
            }

            // If the valueReadWorker is already responsible to read the value
            // skip the new call to read the value.
            if (valueReadWorker != null)
            {
                // A trigger that arrives while a reading is still running is dropped rather than
                // queued. This prevents overlapping keystroke streams.
                if (valueReadWorker.IsBusy == true) return;
            }

            // Read the angle on a new thread
            // Otherwise the background worker thread event
            // is trigered again while the function is still running
            // and so blocks the event (#1806)
            valueReadWorker = new BackgroundWorker();
            valueReadWorker.DoWork += new DoWorkEventHandler(ReadValuesAsynch);

            // reset the event - to unblock the new thread
            valueReadEvent.Reset();

            valueReadWorker.RunWorkerAsync();

            // Only one keyboard watcher thread exists for the life of the process. It is created
            // on the first trigger.
            if (trdCancelSampling == null)
            {

                // Read the keyboard in a background thread
                trdCancelSampling = new Thread(new ThreadStart(CancelReadValues));
                // STA apartment is needed because the WPF Keyboard class is used on this thread to
                // poll the ESC key.
                trdCancelSampling.SetApartmentState(System.Threading.ApartmentState.STA);
                // Copies the UI culture so any text produced on this thread matches the form's
                // language.
                trdCancelSampling.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                trdCancelSampling.Name = "cancel_sampling";

                trdCancelSampling.Start();

            }
        }

        /// <summary>
        /// Reads the values synchroniously for sending them to the target application.
        /// </summary>
        private void ReadValuesAsynch(object sender, DoWorkEventArgs e)
        {
            // Check for valid selection of output application
            if (OutputApplications.SelectedItem == null)
            {
                MessageBox.Show(Translation.msg_please_select_an_output_application, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                StopMeasurement();
                ShowCalsariaInsertForm();
                return;
            }

            // Check if terget application is running
            Process[] processes = Process.GetProcessesByName(OutputApplications.SelectedItem.ToString());
            Process process = processes.FirstOrDefault();
            if (process == null)
            {
                MessageBox.Show(OutputApplications.SelectedItem.ToString() + " " + Translation.txt_is_not_running + "! " + Translation.msg_please_select_an_output_application, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                StopMeasurement();
                ShowCalsariaInsertForm();
                return;
            }

            // reset the cancel sampling flag
            bSamplingCancelled = false;

            Stopwatch measurementTime = new Stopwatch();

            // at the first: play sound
            objSoundPlayer.Stream = Resources.snd_angle_read;
            objSoundPlayer.Play();

            // now repeat this sampling as configured

            for (int i = 0; i < Calsaria.Mts.Devices.Config.Measuring.AutomaticMeasurementRepetitions; i++)
            {
                // The ESC flag from the cancel thread is checked once per repetition. A press
                // during typing takes effect at the next round.
                if (bSamplingCancelled) return;

                // reset or start the stopwatch
                measurementTime.Restart();

                // read the devices
                // with specified count of retries or waiting for stable value
                foreach (CMeasurementDevice objMeasurementDevice in objDeviceManager.SelectedDevices)
                {
                    enmMeasurementFailedAction objAction;
                    bool blnNextDevice = false;

                    // Asks the device again until it reports an outcome that ends the loop. Any
                    // action not listed in the switch repeats the wait for a stable value.
                    do
                    {
                        objAction = objMeasurementDevice.WaitUntilValueIsStable();

                        switch (objAction)
                        {
                            // All three "offer" outcomes move on to the next device, so one
                            // unstable device does not block the others.
                            case enmMeasurementFailedAction.offerRepeat:
                                blnNextDevice = true;
                                break;
                            case enmMeasurementFailedAction.offerRepeatOrSkip:
                                // Skip for this device, but try other devices
                                blnNextDevice = true;
                                break;
                            case enmMeasurementFailedAction.offerRepeatOrCancel:
                                blnNextDevice = true;
                                break;
                            // A cancel from the device stops the whole measurement and brings the
                            // form back. No value from this round is sent.
                            case enmMeasurementFailedAction.operationCanceled:
                                // Cancel measurement for all devices
                                StopMeasurement();
                                ShowCalsariaInsertForm();
                                return;
                        }
                    } while (!blnNextDevice && objAction != enmMeasurementFailedAction.offerCancel);

                    // Leave the sampling without sending any value
                    if (!blnNextDevice) return;
                }

                // wait for the sending a little
                // Wait for so long for the minimum time 'Config.Measuring.AutomaticMeasurementDelayTime'
                // minus the time, that the device uses for the measurement
                // and every little work
                measurementTime.Stop();

                // The target window must have focus before SendKeys, because keystrokes go to
                // whichever window is in the foreground.
                SetForegroundWindow(process.MainWindowHandle);
                
                // Send the angle and press return in one loop for all device
                int Delay = 20;
                
                // Devices are typed in the user's chosen order, the order of SelectedDevices. Each
                // value is followed by that device's own termination keys.
                foreach (CMeasurementDevice objMeasurementDevice in objDeviceManager.SelectedDevices)
                {
                    string txt = GetValueAsStringForSendingKeys(objMeasurementDevice.StableAngle, displayUnit, Config.GeneralSettings.DisplayUnitFormat);
                    // Handle '$' as tabulator, not as decimal separator
                     for (int j = 0; j < txt.Length; j++)
                    {
                        char c = txt[j];
                        Thread.Sleep(5);
                        // "$" is the field separator produced by GetValueAsStringForSendingKeys,
                        // and it is typed as TAB.
                        if (c == '$')
                        {
                            SendKeys.SendWait("{TAB}");
                        }
                        else
                        {
                            SendKeys.SendWait(c.ToString());
                        }
                        Thread.Sleep(5);
                        SendKeys.Flush();

                    }

                    Thread.Sleep(Delay);
                    // Tag holds the termination command chosen in the grid. It is sent as a
                    // SendKeys sequence, so braces such as "{ENTER}" are interpreted as key names.
                    SendKeys.SendWait(((CDatabase)objMeasurementDevice).Tag.ToString());
                    Thread.Sleep(Delay);
                    SendKeys.Flush();
                    Application.DoEvents();
                }

                // Play the sound of stable angles after the commit of the value to target application
                objSoundPlayer.Stream = Resources.snd_angle_commited;
                objSoundPlayer.Play();
                Thread.Sleep(Delay);


                // The wait runs only between repetitions, never after the last one. For example,
                // with 3 repetitions the pause happens after rounds 1 and 2.
                if (Calsaria.Mts.Devices.Config.Measuring.AutomaticMeasurementRepetitions > 1 &&
                    i < Calsaria.Mts.Devices.Config.Measuring.AutomaticMeasurementRepetitions - 1)
                {
                    // generate text for progress bar
                    string strProgressText = "Step " + (i + 2) + "/" + Calsaria.Mts.Devices.Config.Measuring.AutomaticMeasurementRepetitions;
                    string strProgressText2 = @"Press ESC to cancel";

                    // The pause is the configured delay minus the time spent reading. For example,
                    // 5 s configured and 1.2 s measured gives 3.8 s. A true result means ESC was
                    // pressed, which ends the repetitions.
                    if (Calsaria.Mts.Controls.CControls.Sleep(TimeSpan.FromSeconds(
                            Calsaria.Mts.Devices.Config.Measuring.AutomaticMeasurementDelayTime - measurementTime.Elapsed.TotalSeconds),
                            true, true, strProgressText, strProgressText2) == true)
                        // Cancel sampling because of escape
                        break;
                }
                else
                {
                    Thread.Sleep(Delay);
                }

            }

            measurementTime = null;
        }


        /// <summary>
        /// Gets the value as string for sending keys.
        /// </summary>
        /// <param name="stableAngle">The stable angle.</param>
        /// <param name="angleUnit">angle unit.</param>
        /// <param name="displayUnitFormat">The display format.</param>
        /// <returns></returns>
        public static string GetValueAsStringForSendingKeys(double stableAngle, AngleUnit angleUnit, string displayUnitFormat)
        {
            // Captures the thread culture name before it is overwritten. Both branches rely on it
            // to put the caller's culture back.
            string actualCulture = Thread.CurrentThread.CurrentCulture.ToString();
            // en-US is forced so the angle library formats with "." as decimal separator. The
            // later replacements and the invariant parse depend on that.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");

            string result=string.Empty;
            Console.WriteLine(string.Format("{0} Is value: {1}", DateTime.Now.ToString("T"), stableAngle));
            if (angleUnit == AngleUnit.Sexagesimal)
            {
                // Sexagesimal output: the degree, minute and second signs each become a "{TAB}"
                // marker. For example, "+12°30'15\"" becomes "+12{TAB}30{TAB}15{TAB}".
                result = Calsaria.Support.Units.Angle.ToString(stableAngle, angleUnit, angleUnit.GetDefaultFormatSettings(), synthesize: false, 1, true, false).Replace("°", "{TAB}").Replace("'", "{TAB}").Replace("\"", "{TAB}");
                // The leading sign is repeated in front of every following field, so each field
                // the target receives carries the same sign. A leading "=" is treated like "+" and
                // then rewritten as "+". For example, "+12{TAB}30{TAB}15{TAB}" becomes
                // "+12$+30$+15$+".
                if (result.StartsWith("=") || result.StartsWith("+"))
                {
                    result = result.Replace("{TAB}", "$+");
                    result = result.Replace("=", "+");
                }
                else
                {
                    // Without a leading "+" or "=", the fields are prefixed with "-". For example,
                    // "-1{TAB}5{TAB}0{TAB}" becomes "-1$-5$-0$-".
                    result = result.Replace("{TAB}", "$-");
                }
                // The last seconds sign also produced a separator, which leaves a dangling
                // separator and sign at the end. Stripping both turns "+12$+30$+15$+" into
                // "+12$+30$+15".
                if(result.Last()=='-' || result.Last() == '+')
                {
                    result = result.Substring(0, result.Length - 2);
                }
                    
                // The culture was switched to en-US at the top. This branch must restore it itself
                // because it returns before DoubleToPlain runs.
                CultureInfo.CurrentCulture = new CultureInfo(actualCulture);
                
                return result;
            }
            else
            {
                //Round like calsariaMTS Angle.ToString()
                result = Math.Round(angleUnit.ConvertTo(stableAngle), Convert.ToInt32(displayUnitFormat), MidpointRounding.AwayFromZero).ToString();

                // Escape the special characters of the SendKeys function
                result = Regex.Replace(result, @"[+^%~()°]", "{$0}");
                // A comma from any culture is normalised to "." so the invariant parse below reads
                // the same digits back.
                result = result.Replace(",", ".");
                stableAngle = Double.Parse(result, System.Globalization.CultureInfo.InvariantCulture);
                // Parsing and formatting again drops any exponent notation and pads to a fixed
                // number of decimals. DoubleToPlain also restores the saved culture.
                return DoubleToPlain(stableAngle, Convert.ToInt32(displayUnitFormat), actualCulture);
            }
        }

        /// <summary>
        /// Formats a non-exponent string based on a double value and a culture's decimal separator
        /// </summary>
        /// <param name="value">The double to be converted</param>
        /// <param name="decimals">The number of desired decimal point</param>
        /// <param name="culture">The current thread culture</param>
        /// <returns></returns>
        public static string DoubleToPlain(double value, int decimals, string culture)
        {
            // Builds a fixed-decimals pattern. For example, decimals 3 gives "0.000", so 1.5
            // becomes "1.500". With decimals 0 the pattern is "0." and 2.0 becomes "2".
            string formatString = new string('0',decimals);
            string fullFormatString = "0." + formatString;
            string intermediate = value.ToString(fullFormatString, System.Globalization.CultureInfo.InvariantCulture);
            // Side effect: this sets the thread's current culture to the given name, and callers
            // depend on that to undo the en-US switch.
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            // The invariant "." is swapped for the culture's separator. For example, "1.500" under
            // de-DE becomes "1,500", so the target program reads it as a number.
            string final = intermediate.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            return final;
        }

        /// <summary>
        /// Cancel sampling.
        /// </summary>
        private void CancelReadValues()
        {

            // This loop never exits by itself. It ends through Abort in CloseApplication or
            // through process exit.
            while (true)
            {
                // Pressed Abbrtechen ?
                if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.Escape))
                {
                    bSamplingCancelled = true;
                }

                // until program is terminating no break is necessary - the thread will be killed
                Thread.Sleep(10);
            Application.DoEvents();
            }

        }

        /// <summary>
        /// Sets the text of a selected control in a thread safe way - text is set to specified string.
        /// </summary>
        /// <param name="strText">The string text.</param>
        private void SetControlTextThreadSafe(Control control, string strText)
        {
            if (control.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    SetControlTextThreadSafe(control, strText);
                }));
                return;
            }

            // Set the text to string value.
            control.Text = strText;
        }

        /// <summary>
        /// Sets the text of a selected control in a thread safe way - text is set to specified string.<br/>
        /// Function differs to the other function in parameter type: ToolStripLAbel
        /// </summary>
        /// <param name="strText">The string text.</param>
        private void SetControlTextThreadSafe(ToolStripLabel control, string strText)
        {

            // Fix for object disposed exception, which can occur, if the thread is disposed after the window is closed.
            try
            {
                // The form can be gone when a late state change arrives from the device manager
                // thread.
                if (IsDisposed)
                    return;

                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        SetControlTextThreadSafe(control, strText);
                    }));
                    return;
                }

                // Set the text to string value.
                control.Text = strText;

                // Calling the DoEvents Method to make sure, the GUI is updated, because this thread has
                // a higher process priority as the message pump in the main application thread. And if
                // the priority is not released, the app will spend an amount in this thread and leave
                // the main application thread only a little bit of time to re-draw the GUI.
                Application.DoEvents();
            }
            // Fix for object disposed exception, which can occur, if the thread is disposed after the window is closed.
            catch (ObjectDisposedException) { }

        }

        private void ShowEmptyGridInfo(object sender, PaintEventArgs e, string strText)
        {
            DataGridView dgv = (DataGridView)sender;

            // Draws the hint text only when the grid has no rows, so an empty list still tells the
            // user why it is empty.
            if (dgv.Rows.Count == 0)
            {
                StringFormat strF = new StringFormat();

                strF.Alignment = StringAlignment.Center;
                strF.LineAlignment = StringAlignment.Center;

                using (Font objFont = new Font(dgv.Font.FontFamily, 26, FontStyle.Bold))
                {
                    e.Graphics.DrawString(strText, objFont, Brushes.White, dgv.ClientRectangle, strF);
                }
                strF.Dispose();
                strF = null;
            }
        }




        /// <summary>
        /// Shows the configuration for the calsaria INSERT application.
        /// </summary>
        private void ShowConfig()
        {
            CTrace.TraceStartMethod();

            // A copy is taken before the dialog so the change can be detected afterwards.
            List<string> strTerminationCommands = new List<string>();
            strTerminationCommands.AddRange(Config.GeneralSettings.PossibleTerminationCommands);

            FConfig frm = new FConfig(objDeviceManager);
            frm.ShowDialog(this); frm.Close(); frm.Dispose();
            // If user configured other calsaria INSERT language
            // the exit commands are set to new values, so they may be different.
            foreach (CMeasurementDevice device in objSelectedDevices)
            {
                // After a language change, a termination command not in the new list is cleared.
                // The combo box column would otherwise hold a value it cannot show.
                if (((CDatabase)device).Tag != null && 
                    !Config.GeneralSettings.PossibleTerminationCommands.Contains(((CDatabase)device).Tag.ToString()))
                {
                    // Unbind the current value from the combobox, it doesn't exist in new configured languages
                    ((CDatabase)device).Tag = null;
                }
            }
            // The column is rebound only when the list of commands actually changed.
            if (!strTerminationCommands.SequenceEqual(Config.GeneralSettings.PossibleTerminationCommands))
            {
                // Termination commands changed. Rebind the dadgridview term. command combobox
                colTerminationCommand.DataSource = Config.GeneralSettings.PossibleTerminationCommands;
            }

            // Save the (new) culture info.
            if (!Config.GeneralSettings.UseOperatingSystemLanguage)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Config.GeneralSettings.Language);
            }
            else
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InstalledUICulture;
            }

            // Translate takes the texts and the help file from the UI culture just set.
            this.Translate();

            CTrace.TraceEndMethod();
        }

        /// <summary>
        /// Shows the help.
        /// The language dependet helpfile is shown (that was set in Translate() - if the helpfile 
        /// for the current language exists - otherwise the english version is shown.
        /// </summary>
        private void ShowHelp()
        {
            Help.ShowHelp(this, strHelpFile, HelpNavigator.Topic);
        }

        /// <summary>
        /// Shows the application again if it is invisible (while it running) 
        /// or only in the notify icon (while measuring)
        /// </summary>
        private void ShowCalsariaInsertForm()
        {
            // If stop was requested by other thread
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    ShowCalsariaInsertForm();
                }));
                return;
            }

            Show();
            WindowState = FormWindowState.Normal;
            Application.DoEvents();
            this.BringToFront();
            // Show the window in its normal state
            Api.ShowWindow(this.Handle, Api.SW_SHOWNORMAL);
            systry.Visible = false;
        }

        /// <summary>
        /// Checks if atleast any device is selcted and
        /// if every device also a termination commands is selected.
        /// </summary>
        /// <param name="e"></param>
        private void ValidateSelectedDevices(CancelEventArgs e)
        {
            // Check if devices are selected and if every device has a termination command.
            if (grdSelectedDevices.Rows.Count == 0)
            {
                // An empty selection cancels validation, so StartMeasurement shows its warning.
                e.Cancel = true;
                errProvider.SetError(grdSelectedDevices, Translation.txt_no_measurement_device_selected);
            }
            
            foreach (DataGridViewRow row in grdSelectedDevices.Rows)
            {
                // Every row needs a termination command. A single empty one is enough to block the
                // start.
                if ((row.Cells[colTerminationCommand.Index].Value == null))
                {
                    e.Cancel = true;
                    errProvider.SetError(grdSelectedDevices, Translation.txt_termination_command_not_defined);
                }
            }
        }

        /// <summary>
        /// Enables all controls, except the specified.
        /// </summary>
        /// <param name="blnEnable"></param>
        /// <param name="objControls"></param>
        private void EnableControls(bool blnEnable, params Control[] objControls)
        {
            // Only top-level controls are switched. Children follow the Enabled state of their
            // parent.
            foreach (Control ctl in this.Controls)
            {
                if (!objControls.Contains(ctl))
                {
                    ctl.Enabled = blnEnable;
                }
            }
        }

        /// <summary>
        /// Shows the licence informations.
        /// </summary>
        private void ShowLicenceInformations()
        {
            // Disable all controls
            EnableControls(false);
            // TopMost is turned off so the licence dialog is not hidden behind this form. It is
            // restored afterwards.
            TopMost = false;
            this.Cursor = Cursors.WaitCursor;

            FLicenceMaintenance frm = new FLicenceMaintenance();
            frm.ShowDialog(this);
            frm.Dispose();

            // Enable all controls
            this.Cursor = Cursors.Default;
            TopMost = true;
            EnableControls(true);
        }
        
        /// <summary> 
        /// Sets the state of the device manager.
        /// Event handler. Called by objDeviceManager for DeviceManagerStateChanged events.
        /// </summary>
        /// <param name="deviceManagerState">State of the device manager.</param>
        private void SetDeviceManagerState( enmDeviceManagerState deviceManagerState)
        {
            // State events may arrive during shutdown, after the status bar is disposed.
            if (statusStripe.IsDisposed)
            {
                return;
            }

            string strState = TranslateDeviceManagerState(deviceManagerState);
           
            SetControlTextThreadSafe(txtDeviceManagerState, strState);
        }

        /// <summary>
        /// Moves the selected device up in the list.
        /// </summary>
        private void MoveSelectedDeviceUp()
        {
            if (grdSelectedDevices.CurrentRow == null) return;

            CMeasurementDevice objMeasurementDevice = (CMeasurementDevice)grdSelectedDevices.CurrentRow.DataBoundItem;

            int iIndex = objSelectedDevices.IndexOf(objMeasurementDevice);
            // Index 0 is already the top. -1 means the row is not in the list, and both cases are
            // left unchanged.
            if (iIndex < 1) return;

            objSelectedDevices.RemoveAt(iIndex);
            objSelectedDevices.Insert( iIndex - 1, objMeasurementDevice);

            grdSelectedDevices.Invalidate();
            // The current cell follows the moved device so repeated clicks keep moving the same
            // row.
            grdSelectedDevices.CurrentCell = grdSelectedDevices.Rows[iIndex -1].Cells[0];
        }

        /// <summary>
        /// Moves the selected device down in the list.
        /// </summary>
        private void MoveSelectedDeviceDown()
        {
            if (grdSelectedDevices.CurrentRow == null) return;

            CMeasurementDevice objMeasurementDevice = (CMeasurementDevice)grdSelectedDevices.CurrentRow.DataBoundItem;

            int iIndex = objSelectedDevices.IndexOf(objMeasurementDevice);
            // The last row cannot move further down.
            if (iIndex >= objSelectedDevices.Count - 1) return;

            objSelectedDevices.RemoveAt(iIndex);
            objSelectedDevices.Insert(iIndex + 1, objMeasurementDevice);

            grdSelectedDevices.Invalidate();
            // Keeps the selection on the moved device at its new position.
            grdSelectedDevices.CurrentCell = grdSelectedDevices.Rows[iIndex +1].Cells[0];
        }

        /// <summary>
        /// Translates the state of the device managerr into an language dependent text.
        /// </summary>
        /// <param name="deviceManagerState">State of the device manager.</param>
        private string TranslateDeviceManagerState(enmDeviceManagerState deviceManagerState)
        {
            string strReturn = "";

            switch (deviceManagerState)
            {
                case enmDeviceManagerState.ConnectingDevices:
                    strReturn = Translation.txt_connecting_devices;
                    break;
                case enmDeviceManagerState.DisconnectingDevices:
                    strReturn = Translation.txt_disconnecting_devices;
                    break;
                case enmDeviceManagerState.Idle:
                    strReturn = "Idle";
                    break;
                case enmDeviceManagerState.Sampling:
                    strReturn = Translation.txt_sampling;
                    break;
                case enmDeviceManagerState.SearchingDevices:
                    strReturn = Translation.txt_searching_devices;
                    break;
                case enmDeviceManagerState.Unknown:
                    strReturn = Translation.txt_unknown;
                    break;
                default:
                    // Unlisted states show the enum name, and the label is set here directly as
                    // well.
                    txtDeviceManagerState.Text = strReturn = deviceManagerState.ToString();
                    break;
            }

            return strReturn;
        }

        /// <summary>
        /// Paints the state of a cell in the grdMyActiveDevices.
        /// If the device is already added to the list of selcted ones
        /// the cell value is shown in grey with "Selectd" in red
        /// </summary>
        /// <param name="e">DataGridViewCellPaintingEventArgs.</param>
        private void OnMyActiveDevicesCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewRow objRow = grdMyActiveDevices.Rows[e.RowIndex];

            // A selected device is greyed out, and its select button is replaced by a red label so
            // it cannot be picked twice.
            if (((CMeasurementDevice)objRow.DataBoundItem).IsSelectable == false)
            {
                objRow.ReadOnly = true;
                objRow.DefaultCellStyle.ForeColor = Color.Gray;
                objRow.DefaultCellStyle.SelectionForeColor = Color.Gray;
                if (e.ColumnIndex == colSelect.Index)
                {
                    StringFormat strFormat = new StringFormat();
                    strFormat.Alignment = StringAlignment.Center;
                    strFormat.LineAlignment = StringAlignment.Center;

                    ControlPaint.DrawButton(e.Graphics, e.CellBounds, ButtonState.Inactive);
                    using (Font objFont = new Font(grdMyActiveDevices.Font.FontFamily, 10))
                    {
                        e.Graphics.DrawString(Translation.txt_selected, objFont, Brushes.Red, e.CellBounds, strFormat);
                    }
                    e.Handled = true;

                    strFormat.Dispose();
                    strFormat = null;
                }
            }
            else
            {
                objRow.ReadOnly = false;
                objRow.DefaultCellStyle.ForeColor = grdMyActiveDevices.RowsDefaultCellStyle.ForeColor;
                objRow.DefaultCellStyle.SelectionForeColor = grdMyActiveDevices.RowsDefaultCellStyle.ForeColor;
            }
        }

        /// <summary>
        /// Paints the state of a cell in the grdSelectedDevices.
        /// If the measurement process is running the delete button must be grey 
        /// beside the delete button the sampling status is shown in red.
        /// </summary>
        /// <param name="e">DataGridViewCellPaintingEventArgs.</param>
        private void OnSelectedDevicesCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewRow objRow = grdSelectedDevices.Rows[e.RowIndex];
            CMeasurementDevice objMeasurementDevice = (CMeasurementDevice)objRow.DataBoundItem;

            // While sampling, the delete buttons are replaced by a red sampling label, matching
            // the guard in SelectedDevicesCellClick.
            if (objDeviceManager.IsContinuousReading == true)
            {
                objRow.DefaultCellStyle.ForeColor = Color.Gray;
                objRow.DefaultCellStyle.SelectionForeColor = Color.Gray;

                if (e.ColumnIndex == colDelete.Index)
                {
                    StringFormat strFormat = new StringFormat();
                    strFormat.Alignment = StringAlignment.Center;
                    strFormat.LineAlignment = StringAlignment.Center;

                    ControlPaint.DrawButton(e.Graphics, e.CellBounds, ButtonState.Inactive);
                    using (Font objFont = new Font(grdSelectedDevices.Font.FontFamily, 9))
                    {
                        e.Graphics.DrawString(Translation.txt_sampling, objFont, Brushes.Red, e.CellBounds, strFormat);
                    }
                    e.Handled = true;

                    strFormat.Dispose();
                    strFormat = null;
                }
            }
            else
            {
                objRow.DefaultCellStyle.ForeColor = grdSelectedDevices.RowsDefaultCellStyle.ForeColor;
                objRow.DefaultCellStyle.SelectionForeColor = grdSelectedDevices.RowsDefaultCellStyle.ForeColor;
            }
        }

        /// <summary>
        /// Enable/Disable the moe up and move down buttons
        /// After the last and first row are selected the affected buttons are disabled
        /// </summary>
        private void EnableDisableMoveUpDownButtons()
        {
            try
            {
                DataGridViewRow objRow = grdSelectedDevices.CurrentRow;
                if (objRow == null)
                    return;
                // Up is disabled on the first row and down on the last, matching the guards in the
                // move methods.
                cmdMoveUp.Enabled = objRow.Index != 0;
                cmdMoveDown.Enabled = objRow.Index < grdSelectedDevices.Rows.Count - 1;
            }
            // Fix because of crash - claims the index can be -1 - how is it possible
            catch { }
        }

        /// <summary>
        /// Checks the display devices. The cehck mark is not unsetable if the device is the only
        /// display that is used for reading its parent device.
        /// </summary>
        /// <param name="blnSet">if set to <c>true</c> [BLN set].</param>
        private void CheckSelectedDevices(bool blnSet)
        {
            // The display-device rules apply only when values are read from a display device.
            if (Calsaria.Mts.Devices.Config.Measuring.ReadValuesFromDisplayDevice == true)
            {
                foreach (CMeasurementDevice objDisplayDevice in objDeviceManager.DisplayDevices)
                {
                    // Get all selected devices with specified parent device
                    // Filter all selected devices where parent device != null
                    List<CMeasurementDevice> objSelectedDevicesWithParent = objSelectedDevices
                        .FindAll(delegate(CMeasurementDevice md)
                        { return md.ParentDevice != null; })
                        // Filter the fitting parent device
                        .FindAll(delegate(CMeasurementDevice md)
                        { return md.ParentDevice.SerialNumber == objDisplayDevice.SerialNumber;});
                    // Every device with specified parent device is unselectable if blnset is set - all but the
                    // devices with the same parent device count = 1; in this case this device can be unchecked
                    foreach (CMeasurementDevice objMeasurementDevice in objMyActiveDevices)
                    {
                        // With blnSet false, every active device is re-evaluated. With blnSet
                        // true, only selectable devices that have a parent are touched.
                        if ((objMeasurementDevice.ParentDevice != null &&
                            objMeasurementDevice.IsSelectable == true && blnSet == true) ||
                            blnSet == false)
                        {
                            // further control for grdysIsSelectable column
                            objMeasurementDevice.IsSelectable = (objMeasurementDevice.ParentDevice.SerialNumber != objDisplayDevice.SerialNumber) ||
                                        // This condition is never true - because the devices are removed before
                                        (objSelectedDevicesWithParent.Count < 2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the browsable status of an option property, because reflection is the only way to deal with that.
        /// </summary>
        /// <param name="obj">obj (f.e. CMeasurementDevice object)</param>
        /// <param name="strPropertyName">strPropertyName (f.e. Tag)</param>
        /// <param name="blnValue">blnValue (true/false)</param>
        protected void SetBrowsableAttributValue(object obj, string strPropertyName, bool blnValue)
        {
            // TypeDescriptor returns a shared attribute instance for the type. Changing its
            // private "browsable" field therefore affects every object of that type, not just obj.
            BrowsableAttribute objAttribute = (BrowsableAttribute)TypeDescriptor.GetProperties(obj.GetType())[strPropertyName]
                                                .Attributes[typeof(BrowsableAttribute)];

            

            // The field name is looked up by reflection: "browsable" on .NET Framework, the
            // property's backing field on Mono.
            (objAttribute.GetType().GetField("browsable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) ??
             objAttribute.GetType().GetField("<Browsable>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)).SetValue(objAttribute, blnValue);
        }

        /// <summary>
        /// Closes the application.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void CloseApplication(FormClosingEventArgs e)
        {
            CTrace.TraceStartMethod();

            // Closing from Task Manager is refused, and the window is restored instead.
            if (e.CloseReason == CloseReason.TaskManagerClosing)
            {
                this.WindowState = FormWindowState.Normal;
                e.Cancel = true;
                return;
            }

            errProvider.Clear();

            if (objDeviceManager != null)
            {
                try
                {
                    // Any running search or sampling is cancelled before the manager is disposed.
                    // A bus error is shown but does not stop the shutdown.
                    objDeviceManager.Cancel();
                }
                catch (WyBusException ex)
                {
                    ErrorEventArguments objErrorEventArguments = new ErrorEventArguments(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                    CTrace.TraceException(this, objErrorEventArguments);
                    CException.ShowException(objErrorEventArguments);
                }

                objDeviceManager.Dispose();
                objDeviceManager = null;
            }

            if (objSoundPlayer != null)
            {
                objSoundPlayer.Dispose();
                objSoundPlayer = null;
            }


            // Cancel the reading asynch keyboard 
            if (trdCancelSampling != null)
            {
                // Abort is only attempted on a thread that has started and not yet ended.
                if (trdCancelSampling.ThreadState == System.Threading.ThreadState.Running ||
                    trdCancelSampling.ThreadState == System.Threading.ThreadState.WaitSleepJoin )
                {
                    trdCancelSampling.Abort();
                }
            }

            systry.Dispose();
            Application.ExitThread();
            // Ends the process even if foreground threads remain.
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Handles the Load event of the FCalsariaInsert control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FCalsariaInsert_Load(object sender, EventArgs e)
        {
            SearchDevices();

            // The splash screen is closed only after the device search has been started.
            Program.objSplash.Dispose();
        }

        /// <summary>
        /// Handles the VisibleChanged event of the FCalsariaInsert control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FCalsariaInsert_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == false)
            {
                // Inform the user, that the application is still there
                systry.ShowBalloonTip(5000, Application.ProductName, Translation.txt_ixsato_is_still_running + "\n" +
                                      Translation.txt_pleas_doubleclick_this_icon_to_show_application, ToolTipIcon.Info);
            }
        }

        /// <summary>
        /// Handles the FormClosing event of the FCalsariaInsert control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void FCalsariaInsert_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseApplication(e);
        }

        /// <summary>
        /// Handles the Resize event of the FCalsariaInsert control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FCalsariaInsert_Resize(object sender, EventArgs e)
        {
            // Minimising sends the application to the tray instead of the taskbar.
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
                systry.Visible = true;
            }
        }

        /// <summary>
        /// Handles the HelpRequested event of the FCalsariaInsert control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="hlpevent">The <see cref="System.Windows.Forms.HelpEventArgs"/> instance containing the event data.</param>
        private void FCalsariaInsert_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
        }

        /// <summary>
        /// Handles the Click event of the cmdStartMeasurement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdStartMeasurement_Click(object sender, EventArgs e)
        {
            StartMeasurement();
        }

        /// <summary>
        /// Handles the Click event of the cmdStopMeasurement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdStopMeasurement_Click(object sender, EventArgs e)
        {
            StopMeasurement();
        }

        /// <summary>
        /// Handles the Click event of the cmdClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the Click event of the cmdConfig control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdConfig_Click(object sender, EventArgs e)
        {
            ShowConfig();
        }

        /// <summary>
        /// Handles the Click event of the cmdLicenceMaintenance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdLicenceMaintenance_Click(object sender, EventArgs e)
        {
            ShowLicenceInformations();
        }

        /// <summary>
        /// Handles the Click event of the cmdHelp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Handles the Click event of the cmdMoveUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdMoveUp_Click(object sender, EventArgs e)
        {
            MoveSelectedDeviceUp();
        }

        /// <summary>
        /// Handles the Click event of the cmdMoveDown control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdMoveDown_Click(object sender, EventArgs e)
        {
            MoveSelectedDeviceDown();
        }

        /// <summary>
        /// Invoked by objDeviceManger. It is raised, when a ZAPPER was pressed in any connected device.
        /// Send the current angle to the target application.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SZapperStateEventArgs"/> instance containing the event data.</param>
        private void objDeviceManager_ZapperStateChanged(object sender, SZapperStateEventArgs e)
        {
            SendAngleToApplication();
        }

        /// <summary>
        /// Sets the state of the device manager.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="state">The state.</param>
        void objDeviceManager_DeviceManagerStateChanged(object sender, enmDeviceManagerState state)
        {
            SetDeviceManagerState(state);
        }

        /// <summary>
        /// Searching devices completed.
        /// Handles the SearchingDevicesCompleted event of the objDeviceManager control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="objMeasurementDevices">The found measurement devices.</param>
        void objDeviceManager_SearchingDevicesCompleted(object sender, List<CMeasurementDevice> objMeasurementDevices)
        {
            SearchingDevicesCompleted(objMeasurementDevices);
        }
        /// <summary>
        /// Set the state of the progress bar, visually showing the progress of the device search
        /// Handles the SearchingDevicesProgressUpdate event of the objDeviceManager control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="progress">The progress.</param>
        void objDeviceManager_SearchingDevicesProgressUpdate(object sender, int progress)
        {
            // The first progress report switches from the marquee to a real bar, which then
            // follows the reported value.
            if (this.progress.Style == ProgressBarStyle.Marquee)
            {
                this.progress.Style = ProgressBarStyle.Continuous;
            }

            this.progress.Value = progress;
        }

        /// <summary>
        /// Handles the CellContentClick event of the grdMyActiveDevices control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void grdMyActiveDevices_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            MyActiveDevicesCellClick(e);
        }

        /// <summary>
        /// Handles the Paint event of the grdMyActiveDevices control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        private void grdMyActiveDevices_Paint(object sender, PaintEventArgs e)
        {
            ShowEmptyGridInfo(sender, e, objDeviceManager.State == enmDeviceManagerState.SearchingDevices ? Translation.msg_searching_measurement_devices : Translation.msg_no_measurement_devices);
        }

        /// <summary>
        /// Handles the CellPainting event of the grdMyActiveDevices control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellPaintingEventArgs"/> instance containing the event data.</param>
        private void grdMyActiveDevices_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            OnMyActiveDevicesCellPainting(e);
        }

        /// <summary>
        /// Handles the CellContentClick event of the grdSelectedDevices control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void grdSelectedDevices_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            SelectedDevicesCellClick(e);
        }

        /// <summary>
        /// Handles the Paint event of the grdSelectedDevices control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        private void grdSelectedDevices_Paint(object sender, PaintEventArgs e)
        {
            ShowEmptyGridInfo(sender, e, Translation.msg_no_measurement_devices);
        }

        /// <summary>
        /// Handles the CellPainting event of the grdSelectedDevices control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellPaintingEventArgs"/> instance containing the event data.</param>
        private void grdSelectedDevices_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            OnSelectedDevicesCellPainting(e);
        }

        /// <summary>
        /// Handles the Validating event of the grdSelectedDevices control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void grdSelectedDevices_Validating(object sender, CancelEventArgs e)
        {
            ValidateSelectedDevices(e);
        }

        /// <summary>
        /// Handles the Validated event of the grdSelectedDevices control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void grdSelectedDevices_Validated(object sender, EventArgs e)
        {
            errProvider.SetError(grdSelectedDevices, "");
        }

        /// <summary>
        /// Handles the DataSourceChanged event of the grdSelectedDevices control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void grdSelectedDevices_DataSourceChanged(object sender, EventArgs e)
        {
            EnableDisableMoveUpDownButtons();
        }

        /// <summary>
        /// Handles the RowEnter event of the grdSelectedDevices control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void grdSelectedDevices_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Updates the buttons on row change, because CurrentRow is not yet updated when
            // RowEnter fires.
            cmdMoveUp.Enabled = e.RowIndex != 0;
            cmdMoveDown.Enabled = e.RowIndex < grdSelectedDevices.Rows.Count - 1;
        }

        private void pnlCommands_Paint(object sender, PaintEventArgs e)
        {

        }

        private void systry_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowCalsariaInsertForm();
        }

        /// <summary>
        /// Handles the DoubleClick event of the systry control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void systry_DoubleClick(object sender, EventArgs e)
        {
            // Show application again after double click the tray menu
            ShowCalsariaInsertForm();
        }

        /// <summary>
        /// Handles the Click event of the showToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show application again after click on the tray menu (visible property)
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.BringToFront();
        }

        private void grdSelectedDevices_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {

        }

        private void grdSelectedDevices_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Handles the TraceEnabled event of the CalsariaAbout control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CalsariaAbout_TraceEnabledChanged(object sender, EventArgs e)
        {
            bIsTraceEnabled = ((UCalsariaABOUT)sender).TraceEnabled;
        }
        #endregion
        private void grdSelectedDevices_SizeChanged(object sender, EventArgs e)
        {
            grdSelectedDevices.Invalidate();
        }

        private void grdMyActiveDevices_SizeChanged(object sender, EventArgs e)
        {

            grdMyActiveDevices.Invalidate();
        }
        private void cmdDeviceManagement_Click(object sender, EventArgs e)
        {
            // The grids are unbound before the dialog so they do not show devices the dialog may
            // change.
            grdMyActiveDevices.DataSource = null;
            grdSelectedDevices.DataSource = null;
            ShowDeviceManagement();
            // The same filter as after a search is applied here. The active list is rebuilt after
            // the dialog because devices may have been added or removed there.
            objMyActiveDevices = CMeasurementDeviceManager.KnownMeasurementDevices
                    .Where(p => p.MeasurementDeviceType != enmMeasurementDeviceType.dtSimulation &&
                                p.MeasurementDeviceType != enmMeasurementDeviceType.dtCalsariaConfigurationSimulation &&
                                p.DeviceStates == Translation.txt_active)
                                .ToList();
            // Every device becomes selectable again because the selection list is cleared below.
            foreach(CMeasurementDevice device in objMyActiveDevices)
            {
                device.IsSelectable = true;
            }
            grdMyActiveDevices.DataSource = new BindingSource(objMyActiveDevices, null);

            objSelectedDevices.Clear();
            grdSelectedDevices.DataSource = new BindingSource(objSelectedDevices, null);
        }

        private void btnCalsariaAbout_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
            Visible = true;
            Calsaria.Mts.CApplicationInformation objAppInfo = new Calsaria.Mts.CApplicationInformation();
            List<Calsaria.Mts.CApplicationInformation> lstAppInfo = new List<Calsaria.Mts.CApplicationInformation>() { objAppInfo };
            UCalsariaABOUT objAbout = new UCalsariaABOUT(lstAppInfo);
            objAbout.TraceEnabledChanged += CalsariaAbout_TraceEnabledChanged;
            objAbout.ShowDialog();
        }
    }
}
