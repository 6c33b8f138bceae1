/*
 * A WPF window that shows two grids of measurement devices: the ones the device manager reports as
 * available, and the ones kept in a known-devices list. From this window the user can start or
 * cancel scans and move devices between the two lists. The constructor copies the manager's lists,
 * sets the scan buttons from the manager's current state, and subscribes three handlers to the
 * manager's completion, progress and state-change events. Those events can arrive off the UI
 * thread, so each path marshals onto the window's dispatcher before it rebuilds the grids.
 * Clicking a select or delete cell moves a device between the lists and writes its entry to, or
 * removes it from, the manager's known-devices file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Calsaria.Mts.Devices;
using Calsaria.Mts.Controls;
using System.Windows.Threading;
using System.Threading;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using System.Globalization;
using Application = System.Windows.Forms.Application;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridCell = System.Windows.Controls.DataGridCell;

namespace Ixsato
{
    public partial class UMeasurementDeviceManager : Window
    {
        /// <summary>
        /// Remembers which kind of scan the user last started: true for the known-devices scan,
        /// false for the full scan. The scan buttons set it and then pass it to ReSearchDevices,
        /// whose parameter of the same name shadows this field.
        /// </summary>
        bool blnKnownDevices = false;
        /// <summary>
        /// Assigned from the manager's static known list in the constructor. Every
        /// ShowKnownMeasurementDevices call replaces it with a deduplicated copy, so later Add or
        /// Remove calls change only this window's list.
        /// </summary>
        private List<CMeasurementDevice> objKnownMeasurementDevices = new List<CMeasurementDevice>();
        /// <summary>
        /// Taken from the manager's available list in the constructor and replaced by a
        /// Distinct().ToList() copy on each refresh. ReSearchDevices clears it, and the
        /// select/delete cell handlers add to it and remove from it.
        /// </summary>
        private List<CMeasurementDevice> objAvailableMeasurementDevices = new List<CMeasurementDevice>();
        /// <summary>
        /// Static, so it holds the manager passed to the most recently constructed window.
        /// ReSearchDevices and ShowAvailableMeasurementDevices read their data and commands through
        /// it.
        /// </summary>
        public static CMeasurementDeviceManager DeviceManager;
        /// <summary>
        /// Refers to the scan-range dialog only while a full scan is being prepared in
        /// ReSearchDevices. It is set back to null once its ranges have been handed to the manager.
        /// </summary>
        SerialPortWindow serialPortWindow;
        /// <summary>
        /// The three handler delegates are created once and kept in fields after the constructor
        /// subscribes them to the manager's events.
        /// </summary>
        SearchingDevicesCompletedHandler searchingDevicesCompletedHandler;
        SearchingDevicesProgressUpdateHandler searchingDevicesProgressHandler;
        DeviceManagerStateChangedHandler deviceManagerStateHandler;

        /// <summary>
        /// Paths of the English and German help files in the Help folder under the application's
        /// startup directory. btnDeviceHelp_Click chooses between them.
        /// </summary>
        private string strHelpFileEN = Application.StartupPath + "\\Help\\calsariaINSERT_en.chm";
        private string strHelpFileDE = Application.StartupPath + "\\Help\\calsariaINSERT_de.chm";

        /// <summary>
        /// Expects a manager whose State and AvailableMeasurementDevices can already be read.
        /// InitializeComponent must run first, because Translate and every later line use the named
        /// controls it creates.
        /// </summary>
        public UMeasurementDeviceManager(CMeasurementDeviceManager objDeviceManager)
        {
            this.InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // Translate sets default scan captions, which the state-dependent block further down
            // may replace.
            Translate();

            Title = Application.ProductName + " V" + Application.ProductVersion;
            this.lblAppName.Content = Application.ProductName;
            // TranslateDeviceManagerState only maps its argument, so it can run before the static
            // DeviceManager field is assigned.
            this.lblDeviceManagerState.Content = TranslateDeviceManagerState(objDeviceManager.State);
            DeviceManager = objDeviceManager;

            grdAvailableDevices.AutoGenerateColumns = false;
            grdKnownDevices.AutoGenerateColumns = false;

            // With an empty manager list, the empty local list stays in place and the grid's
            // ItemsSource is left unset.
            if (objDeviceManager.AvailableMeasurementDevices.Count > 0)
            {
                objAvailableMeasurementDevices = objDeviceManager.AvailableMeasurementDevices;
                // Each grid shows a filtered, sorted snapshot: Unknown and InsertExtension devices
                // are dropped, then rows are ordered by the state text and then by name. For
                // example, with the texts "Active" and "Not Active", active devices come first.
                // Because ToList makes a new list, the grid must be given a new snapshot after
                // every change to the underlying list.
                this.grdAvailableDevices.ItemsSource = objAvailableMeasurementDevices.Where(p => p.MeasurementDeviceType != enmMeasurementDeviceType.Unknown && p.MeasurementDeviceType != enmMeasurementDeviceType.InsertExtension).OrderBy(p => p.DeviceStates).ThenBy(p => p.Name).ToList();
            }

            if (CMeasurementDeviceManager.KnownMeasurementDevices.Count > 0)
            {
                objKnownMeasurementDevices = CMeasurementDeviceManager.KnownMeasurementDevices;
                // Stored state texts may be in English or German. Any of the four fixed spellings
                // is replaced with the current language's text, and any other text is left
                // unchanged. Every device also gets the current captions for its delete and select
                // buttons.
                for (int d = 0; d < objKnownMeasurementDevices.Count; d++)
                {
                    CMeasurementDevice device = objKnownMeasurementDevices[d];
                    if (device.DeviceStates == "Active" || device.DeviceStates == "Aktiv")
                    {
                        device.DeviceStates = Translation.txt_active;
                    }
                    else if (device.DeviceStates == "Not Active" || device.DeviceStates == "Nicht Aktiv")
                    {
                        device.DeviceStates = Translation.txt_not_active;
                    }
                    device.DeleteText = Translation.txt_delete;
                    device.SelectText = Translation.txt_select; 
                }

                this.grdKnownDevices.ItemsSource = objKnownMeasurementDevices.Where(p => p.MeasurementDeviceType != enmMeasurementDeviceType.Unknown && p.MeasurementDeviceType != enmMeasurementDeviceType.InsertExtension).OrderBy(p => p.DeviceStates).ThenBy(p => p.Name).ToList();
            }

            // The progress bar is shown only while the manager is searching or measuring.
            this.progressBar.Visibility = objDeviceManager.State == enmDeviceManagerState.SearchingDevices || objDeviceManager.State == enmDeviceManagerState.Measuring ? Visibility.Visible : Visibility.Hidden;


            // The running scan is inferred from whether the known list is empty. With no known
            // devices, the full-scan button turns into a cancel button. Otherwise the my-devices
            // button does, and the other button is disabled. Both grids are locked for the length
            // of a search.
            if (CMeasurementDeviceManager.KnownMeasurementDevices.Count == 0)
            {
                if (objDeviceManager.State == enmDeviceManagerState.SearchingDevices)
                {
                    btnScanKnownDevices.IsEnabled = false;
                    imgFullScan.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_cancel_refresh_24x24.png"));
                    txtFullScan.Text = Translation.txt_cancel_search;
                    txtScanKnownDevices.IsEnabled = false;
                    imgScanKnownDevices.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_refresh_24x24.png"));
                    txtScanKnownDevices.Text = Translation.txt_scan_my_devices;
                    grdAvailableDevices.IsEnabled = false;
                    grdKnownDevices.IsEnabled = false;
                }
                else
                {
                    imgFullScan.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_refresh_24x24.png"));
                    txtFullScan.Text = Translation.txt_full_scan;
                    imgScanKnownDevices.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_refresh_24x24.png"));
                    txtScanKnownDevices.Text = Translation.txt_scan_my_devices; 
                }
            }
            else
            {
                if (objDeviceManager.State == enmDeviceManagerState.SearchingDevices)
                {
                    btnFullScan.IsEnabled = false;
                    imgScanKnownDevices.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_cancel_refresh_24x24.png"));
                    txtScanKnownDevices.Text = Translation.txt_cancel_search;
                    btnFullScan.IsEnabled = false;
                    imgFullScan.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_refresh_24x24.png"));
                    txtFullScan.Text = Translation.txt_scan_all_devices;
                    grdAvailableDevices.IsEnabled = false;
                    grdKnownDevices.IsEnabled = false;
                }
                else
                {
                    imgScanKnownDevices.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_refresh_24x24.png"));
                    txtScanKnownDevices.Text = Translation.txt_scan_my_devices;
                    imgFullScan.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_refresh_24x24.png"));
                    txtFullScan.Text = Translation.txt_scan_all_devices;
                }   
            }

            // Measuring overrides the block above and disables both scan buttons whatever the
            // known list holds.
            if (objDeviceManager.State == enmDeviceManagerState.Measuring)
            {
                btnScanKnownDevices.IsEnabled = btnFullScan.IsEnabled = false;  
            }

            // Subscribing comes last, after every control has been set up, so a handler triggered
            // by one of these events never runs against a half-prepared window.
            searchingDevicesCompletedHandler = new SearchingDevicesCompletedHandler(objMeasurementDeviceManager_SearchingDevicesCompleted);
            searchingDevicesProgressHandler = new SearchingDevicesProgressUpdateHandler(objMeasurementDeviceManager_SearchingDevicesProgressUpdated);
            deviceManagerStateHandler = new DeviceManagerStateChangedHandler(objMeasurementDeviceManager_DeviceManagerStateChanged);
            objDeviceManager.SearchingDevicesCompleted += searchingDevicesCompletedHandler;
            objDeviceManager.SearchingDevicesProgressUpdate += searchingDevicesProgressHandler;
            objDeviceManager.DeviceManagerStateChanged += deviceManagerStateHandler;
        }

        /// <summary>
        /// Sets static captions and column headers from the Translation resources. The two scan
        /// texts set here are only defaults, which the constructor and the scan methods overwrite
        /// depending on the search state.
        /// </summary>
        public void Translate()
        {
            this.lblDeviceState.Content = Translation.txt_device_state;
            this.txtClose.Text = Translation.txt_close;
            this.txtDeviceHelp.Text = Translation.txt_help_with_connectivity_issues;
            this.lblAvailableDevices.Content = Translation.txt_available_devices;
            this.lblMyDevices.Content = Translation.txt_my_devices;
            this.txtFullScan.Text = Translation.txt_scan_all_devices;
            this.txtScanKnownDevices.Text = Translation.txt_scan_my_devices;

            this.colKnownDeviceImage.Header = Translation.txt_device_image;
            this.colKnownSerialNumber.Header = Translation.txt_serial_number;
            this.colWyBusAddress.Header = Translation.txt_wybus_address;
            this.colKnownDeviceType.Header = Translation.txt_device_type;
            this.colKnownDeviceStates.Header = Translation.txt_device_state;
            this.colAvailableDeviceImage.Header = Translation.txt_device_image;
            this.colAvailableSerialNumber.Header = Translation.txt_serial_number;
            this.colAvailableDeviceType.Header = Translation.txt_device_type;  
        }

        /// <summary>
        /// Rebuilds the available grid first and then the known grid. Each of them marshals itself
        /// to the UI thread, so this can be called from any thread.
        /// </summary>
        private void ShowMeasurementDevices()
        {
            ShowAvailableMeasurementDevices();
            ShowKnownMeasurementDevices();
        }

        private void ShowAvailableMeasurementDevices()
        {
            // Off the UI thread, Dispatcher.Invoke blocks the caller while the same method runs
            // again on the UI thread, where CheckAccess passes. The early return stops the method
            // from running twice.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke((Action)(() =>
                {
                    ShowAvailableMeasurementDevices();
                }));
                return;
            }
            // Rereads the manager's list each time and drops duplicates as judged by
            // CMeasurementDevice's equality. Changes made only to the old local list are therefore
            // replaced by the manager's contents.
            objAvailableMeasurementDevices = DeviceManager.AvailableMeasurementDevices.Distinct().ToList();
            foreach (CMeasurementDevice dev in objAvailableMeasurementDevices)
            {
                dev.DeleteText = Translation.txt_delete;
                dev.SelectText = Translation.txt_select;
            }
            this.grdAvailableDevices.ItemsSource = objAvailableMeasurementDevices.Where(p => p.MeasurementDeviceType != enmMeasurementDeviceType.Unknown && p.MeasurementDeviceType != enmMeasurementDeviceType.InsertExtension).OrderBy(p => p.DeviceStates).ThenBy(p => p.Name).ToList();
        }

        private void ShowKnownMeasurementDevices()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke((Action)(() =>
                {
                    ShowKnownMeasurementDevices();
                }));
                return;
            }
            // Reads the static known list of CMeasurementDeviceManager, not the instance held in
            // DeviceManager.
            objKnownMeasurementDevices = CMeasurementDeviceManager.KnownMeasurementDevices.Distinct().ToList();
            for (int d = 0; d < objKnownMeasurementDevices.Count; d++)
            {
                // Unlike the constructor, which matches fixed English and German spellings, this
                // compares the state with the resource texts for the current thread's UI culture.
                // Texts that match neither are kept.
                string strActive = Translation.ResourceManager.GetString("txt_active", Thread.CurrentThread.CurrentUICulture);
                string strNotActive = Translation.ResourceManager.GetString("txt_not_active", Thread.CurrentThread.CurrentUICulture);
                CMeasurementDevice device = objKnownMeasurementDevices[d];
                if (device.DeviceStates == strActive)
                {
                    device.DeviceStates = Translation.txt_active;
                }
                else if (device.DeviceStates == strNotActive)
                {
                    device.DeviceStates = Translation.txt_not_active;
                }
                device.DeleteText = Translation.txt_delete;
                device.SelectText = Translation.txt_select;
            }
            this.grdKnownDevices.ItemsSource = objKnownMeasurementDevices.Where(p => p.MeasurementDeviceType != enmMeasurementDeviceType.Unknown && p.MeasurementDeviceType != enmMeasurementDeviceType.InsertExtension).OrderBy(p => p.DeviceStates).ThenBy(p => p.Name).ToList();
        }

        /// <summary>
        /// Runs for every state change the manager reports. It updates the state label and both
        /// grids but leaves the scan buttons alone; OnSearchingDevicesCompleted is the method that
        /// re-enables those.
        /// </summary>
        public void OnDeviceManagerStateChanged(enmDeviceManagerState state)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke((Action)(() =>
                {
                    OnDeviceManagerStateChanged(state);
                }));
                return;
            }
            this.lblDeviceManagerState.Content = TranslateDeviceManagerState(state);
            ShowMeasurementDevices();
            // The same visibility rule as in the constructor: visible for SearchingDevices or
            // Measuring and hidden for any other state.
            this.progressBar.Visibility = state == enmDeviceManagerState.SearchingDevices || state == enmDeviceManagerState.Measuring ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Maps a manager state to display text. Idle returns the fixed text "Idle" and not a
        /// translation. A state with no case here, such as Measuring, falls through to default and
        /// is shown by its enum name, so Measuring displays as "Measuring".
        /// </summary>
        private string TranslateDeviceManagerState(enmDeviceManagerState deviceManagerState)
        {
            string strRet = "";
            switch (deviceManagerState)
            {
                case enmDeviceManagerState.ConnectingDevices:
                    strRet = Translation.txt_connecting_devices;
                    break;
                case enmDeviceManagerState.DisconnectingDevices:
                    strRet = Translation.txt_disconnecting_devices;
                    break;
                case enmDeviceManagerState.Idle:
                    strRet = "Idle";
                    break;
                case enmDeviceManagerState.Sampling:
                    strRet = Translation.txt_sampling;
                    break;
                case enmDeviceManagerState.SearchingDevices:
                    strRet = Translation.txt_searching_devices;
                    break;
                case enmDeviceManagerState.Unknown:
                    strRet = Translation.txt_unknown;
                    break;
                default:
                    strRet = deviceManagerState.ToString();
                    break;
            }
            return strRet;
        }

        /// <summary>
        /// Restores the window after a search ends. It refreshes both grids, hides the progress
        /// bar, and resets the bar to 0 and indeterminate, so the next search shows an animation
        /// until its first progress update. Both scan buttons go back to their refresh image and
        /// scan caption, and both grids are unlocked.
        /// </summary>
        public void OnSearchingDevicesCompleted()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke((Action)(() =>
                {
                    OnSearchingDevicesCompleted();
                }));
                return;
            }
            ShowMeasurementDevices();
            this.progressBar.Visibility = Visibility.Hidden;
            this.progressBar.Value = 0.0;
            this.progressBar.IsIndeterminate = true;
            txtFullScan.Text = Translation.txt_scan_all_devices;
            imgFullScan.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_refresh_24x24.png"));
            btnFullScan.IsEnabled = true;
            txtScanKnownDevices.Text = Translation.txt_scan_my_devices;
            imgScanKnownDevices.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_refresh_24x24.png"));
            btnScanKnownDevices.IsEnabled = true;
            grdAvailableDevices.IsEnabled = true;
            grdKnownDevices.IsEnabled = true;
        }

        /// <summary>
        /// One button toggles between starting and cancelling. If the manager is already searching,
        /// the click cancels; otherwise it starts a scan of the kind given by blnKnownDevices.
        /// </summary>
        private void ReSearchDevices(bool blnKnownDevices)
        {
            if (DeviceManager.State == enmDeviceManagerState.SearchingDevices)
            {
                // While a cancellation is pending, both buttons and grids stay disabled. Only
                // OnSearchingDevicesCompleted re-enables them.
                progressBar.Visibility = Visibility.Visible;
                btnFullScan.IsEnabled = false;
                txtFullScan.Text = Translation.txt_scan_all_devices;
                imgFullScan.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_refresh_24x24.png"));
                btnScanKnownDevices.IsEnabled = false;
                txtScanKnownDevices.Text = Translation.txt_scan_my_devices;
                imgScanKnownDevices.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_refresh_24x24.png"));
                grdAvailableDevices.IsEnabled = false;
                grdKnownDevices.IsEnabled = false;
                DeviceManager.CancelSearchDevices();
            }
            else
            {
                // A full scan first opens the modal scan-range dialog for the bus interfaces, and
                // ShowDialog blocks until it closes. The ranges are passed to the manager before
                // the cancel flag is checked. If the configuration flag reports the dialog was
                // cancelled, the method returns without starting a search or changing the UI.
                if (!blnKnownDevices)
                {
                    serialPortWindow = new SerialPortWindow(DeviceManager.WyBus.AvailableInterfaces, Application.ProductName, Application.ProductVersion);
                    serialPortWindow.ShowDialog();
                    DeviceManager.SetScanRanges(serialPortWindow.scanRanges);

                    serialPortWindow = null;

                    if (Calsaria.Mts.Devices.Config.WyBus.CancelSerialPortSearch) return;
                }

                // The search starts before the UI is cleared. Both grids are then unbound and
                // locked, and both the local and the manager's available lists are emptied, so the
                // refresh at the end shows only what the new search adds.
                DeviceManager.SearchDevices(blnKnownDevices);
                progressBar.Visibility = Visibility.Visible;

                grdAvailableDevices.ItemsSource = null;
                grdKnownDevices.ItemsSource = null;
                grdAvailableDevices.IsEnabled = false;
                grdKnownDevices.IsEnabled = false;
                objAvailableMeasurementDevices.Clear();
                DeviceManager.AvailableMeasurementDevices.Clear();
                // The button of the scan just started becomes the cancel button, and the other
                // scan button is disabled until the completion event.
                if (blnKnownDevices)
                {
                    btnFullScan.IsEnabled = false;
                    txtScanKnownDevices.Text = Translation.txt_cancel_search;
                    imgScanKnownDevices.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_cancel_refresh_24x24.png"));
                }
                else
                {
                    btnScanKnownDevices.IsEnabled = false;
                    txtFullScan.Text = Translation.txt_cancel_search;                    
                    imgFullScan.Source = new BitmapImage(new Uri("pack://application:,,,/Ixsato;component/Resources/Images/img_cancel_refresh_24x24.png"));
                }

                // Rebinds both grids, with the known list reread and the available list now empty,
                // so the known devices stay visible during the search.
                ShowMeasurementDevices();   
            }
        }

        /// <summary>
        /// Always goes through Dispatcher.Invoke, which also works on the UI thread. The first
        /// progress update switches the bar from indeterminate to determinate; a report of 40, for
        /// example, sets Value to 40.
        /// </summary>
        private void UpdateProgress(int intProgress)
        {
            this.Dispatcher.Invoke((Action)(() =>
            {
                this.progressBar.IsIndeterminate = false;
                this.progressBar.Value = intProgress;
            }));
        }

        /// <summary>
        /// A full scan is started with false, which makes ReSearchDevices show the scan-range
        /// dialog first.
        /// </summary>
        private void btnFullScan_Click(object sender, RoutedEventArgs e)
        {
            blnKnownDevices = false;
            ReSearchDevices(blnKnownDevices);
        }

        /// <summary>
        /// Passing true scans only the known devices and skips the scan-range dialog.
        /// </summary>
        private void btnScanKnownDevices_Click(object sender, RoutedEventArgs e)
        {
            blnKnownDevices = true;
            ReSearchDevices(blnKnownDevices);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void grdAvailableDevicesCell_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void grdKnownDevicesCell_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Adapts the manager's state-change event to OnDeviceManagerStateChanged and ignores the
        /// sender.
        /// </summary>
        private void objMeasurementDeviceManager_DeviceManagerStateChanged(object sender, enmDeviceManagerState state)
        {
            OnDeviceManagerStateChanged(state);
        }

        /// <summary>
        /// The device list the event passes is ignored; OnSearchingDevicesCompleted rereads the
        /// lists from the manager.
        /// </summary>
        private void objMeasurementDeviceManager_SearchingDevicesCompleted(object sender, List<CMeasurementDevice> objMeasurementDevices)
        {
            OnSearchingDevicesCompleted();
        }

        /// <summary>
        /// Forwards each progress report from the manager to UpdateProgress, which marshals it onto
        /// the UI thread.
        /// </summary>
        private void objMeasurementDeviceManager_SearchingDevicesProgressUpdated(object sender, int progress)
        {
            UpdateProgress(progress);
        }

        /// <summary>
        /// Reacts only when the routed event comes from a cell, not from the row or the grid
        /// itself. The delete column is identified by comparing display positions.
        /// </summary>
        private void grdKnownDevices_Selected(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource.GetType() == typeof(DataGridCell))
            {
                ((DataGrid)sender).BeginEdit(e);

                if (grdKnownDevices.SelectedCells.Count > 0)
                {
                    if (grdKnownDevices.SelectedCells[0].Column.DisplayIndex == colKnownDelete.DisplayIndex)
                    {
                        // Acts on the grid's current row, which is taken to be the row of the cell
                        // just clicked.
                        CMeasurementDevice objMeasurementDevice = grdKnownDevices.CurrentItem as CMeasurementDevice;

                        // The device leaves the local known list and the known grid is rebuilt
                        // from it.
                        objKnownMeasurementDevices.Remove(objMeasurementDevice);
                        this.grdKnownDevices.ItemsSource = objKnownMeasurementDevices.Where(p => p.MeasurementDeviceType != enmMeasurementDeviceType.Unknown && p.MeasurementDeviceType != enmMeasurementDeviceType.InsertExtension).OrderBy(p => p.DeviceStates).ThenBy(p => p.Name).ToList();
                        // Only a device whose state text equals the current "active" translation
                        // goes back to the available grid. An inactive device disappears from both
                        // grids.
                        if (objMeasurementDevice.DeviceStates == Translation.txt_active)
                        {
                            objAvailableMeasurementDevices.Add(objMeasurementDevice);
                            this.grdAvailableDevices.ItemsSource = objAvailableMeasurementDevices.Where(p => p.MeasurementDeviceType != enmMeasurementDeviceType.Unknown && p.MeasurementDeviceType != enmMeasurementDeviceType.InsertExtension).OrderBy(p => p.DeviceStates).ThenBy(p => p.Name).ToList();
                        }

                        // Its entry is then removed from the manager's known-devices file, so the
                        // deletion persists beyond this window.
                        DeviceManager.DeleteXmlNode(DeviceManager.KnownDevicesFileName, objMeasurementDevice);

                        grdKnownDevices.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same cell-only routing as the known grid. A click in the select column moves
        /// the current row's device from the available list to the known list.
        /// </summary>
        private void grdAvailableDevices_Selected(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource.GetType() == typeof(DataGridCell))
            {
                ((DataGrid)sender).BeginEdit(e);

                if (grdAvailableDevices.SelectedCells.Count > 0)
                {
                    if (grdAvailableDevices.SelectedCells[0].Column.DisplayIndex == colAvailableSelect.DisplayIndex)
                    {
                        CMeasurementDevice objMeasurementDevice = grdAvailableDevices.CurrentItem as CMeasurementDevice;

                        objKnownMeasurementDevices.Add(objMeasurementDevice);
                        objAvailableMeasurementDevices.Remove(objMeasurementDevice);


                        // Both grids are rebuilt before the state is changed. Until the next
                        // refresh, the known grid therefore orders the device by its previous
                        // state text.
                        this.grdAvailableDevices.ItemsSource = objAvailableMeasurementDevices.Where(p => p.MeasurementDeviceType != enmMeasurementDeviceType.Unknown && p.MeasurementDeviceType != enmMeasurementDeviceType.InsertExtension).OrderBy(p => p.DeviceStates).ThenBy(p => p.Name).ToList();
                        this.grdKnownDevices.ItemsSource = objKnownMeasurementDevices.Where(p => p.MeasurementDeviceType != enmMeasurementDeviceType.Unknown && p.MeasurementDeviceType != enmMeasurementDeviceType.InsertExtension).OrderBy(p => p.DeviceStates).ThenBy(p => p.Name).ToList();


                        // The device is marked active before WriteXml, so its entry in the
                        // known-devices file is saved with the active text.
                        objMeasurementDevice.DeviceStates = Translation.txt_active;
                        DeviceManager.WriteXml(DeviceManager.KnownDevicesFileName, objMeasurementDevice);

                        grdAvailableDevices.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the same help topic from the German file when the language is "de" and from the
        /// English file otherwise. The language comes from the operating system's installed UI
        /// culture when UseOperatingSystemLanguage is set, and from the configured Language
        /// otherwise. InstalledUICulture is the culture of the operating system installation, not
        /// the current thread's culture.
        /// </summary>
        private void btnDeviceHelp_Click(object sender, RoutedEventArgs e)
        {
            if (Config.GeneralSettings.UseOperatingSystemLanguage)
            {
                if (System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "de")
                {
                    Help.ShowHelp(null, strHelpFileDE, HelpNavigator.TopicId, "8");
                }
                else
                {
                    Help.ShowHelp(null, strHelpFileEN, HelpNavigator.TopicId, "8");
                }
            }
            else
            {
                if (Config.GeneralSettings.Language == "de")
                {
                    Help.ShowHelp(null, strHelpFileDE, HelpNavigator.TopicId, "8");
                }
                else
                {
                    Help.ShowHelp(null, strHelpFileEN, HelpNavigator.TopicId, "8");
                }
            }
        }
    }
}
