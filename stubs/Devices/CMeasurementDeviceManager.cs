// Stand-in for the maker's Calsaria.Mts.Devices library: the device manager, which keeps the
// user's known devices in a file, searches the WyBus stand-in (see CWyBus) for devices and
// connects them for sampling. The stand-in's devices have no trigger button (zapper), so
// ZapperStateChanged is never raised.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Calsaria.Mts.Devices.Interfaces;
using Calsaria.WyBus;

namespace Calsaria.Mts.Devices
{
    public class CMeasurementDeviceManager : IDisposable
    {
        const string C_DEVICES = "MeasurementDevices";
        const string C_DEVICE = "MeasurementDevice";

        /// <summary>
        /// The time that searching one interface takes.
        /// </summary>
        static readonly TimeSpan tsInterfaceSearchTime = TimeSpan.FromMilliseconds(200);

        private List<string> lstSerialPorts;
        private List<WyBusInterface> lstScanRanges = null;
        private volatile bool blnCancelSearch = false;

        public event EventHandler<SZapperStateEventArgs> ZapperStateChanged;
        public event SearchingDevicesCompletedHandler SearchingDevicesCompleted;
        public event DeviceManagerStateChangedHandler DeviceManagerStateChanged;
        public event SearchingDevicesProgressUpdateHandler SearchingDevicesProgressUpdate;

        /// <param name="lstSerialPorts">The URLs of the interfaces that the user chose.</param>
        public CMeasurementDeviceManager(List<string> lstSerialPorts)
        {
            this.lstSerialPorts = lstSerialPorts ?? new List<string>();
            initWyBus();
        }

        /// <summary>
        /// The user's devices, as read from the known-devices file.
        /// </summary>
        public static List<CMeasurementDevice> KnownMeasurementDevices { get; private set; } = new List<CMeasurementDevice>();

        /// <summary>
        /// Devices found by a full scan that are not known.
        /// </summary>
        public List<CMeasurementDevice> AvailableMeasurementDevices { get; private set; } = new List<CMeasurementDevice>();

        public List<CMeasurementDevice> SelectedDevices { get; private set; } = new List<CMeasurementDevice>();

        /// <summary>
        /// Devices that show other devices' values; the stand-in has none.
        /// </summary>
        public List<CMeasurementDevice> DisplayDevices { get; private set; } = new List<CMeasurementDevice>();

        public enmDeviceManagerState State { get; private set; } = enmDeviceManagerState.Idle;

        public bool IsSearchingDevices { get; private set; }

        public bool IsContinuousReading { get; private set; }

        public CWyBus WyBus { get; private set; }

        /// <summary>
        /// CommonApplicationData\company\product\MeasurementDevices.xml.
        /// </summary>
        public string KnownDevicesFileName
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" +
                    Application.CompanyName + "\\" + Application.ProductName + "\\" + C_DEVICES + ".xml";
            }
        }

        /// <summary>
        /// Opens the bus again, which reads the bus stand-in's devices file again.
        /// </summary>
        public void initWyBus()
        {
            WyBus = new CWyBus();
        }

        /// <summary>
        /// Loads the known-devices file into KnownMeasurementDevices.
        /// </summary>
        /// <returns>The number of known devices; 0 when there is no file.</returns>
        public int ReadMeasurementDevices(string strFileName)
        {
            CTrace.TraceStartMethod(strFileName);
            KnownMeasurementDevices.Clear();
            foreach (XElement objElement in LoadKnownDevicesFile(strFileName).Root.Elements(C_DEVICE))
            {
                KnownMeasurementDevices.Add(new CMeasurementDevice()
                {
                    SerialNumber = (string)objElement.Attribute("SerialNumber"),
                    URL = (string)objElement.Attribute("URL"),
                    WyBusAddress = (int)objElement.Attribute("WyBusAddress"),
                    DeviceTypeName = (string)objElement.Attribute("DeviceTypeName"),
                    DeviceStates = (string)objElement.Attribute("DeviceStates")
                });
            }
            CTrace.TraceEndMethod();
            return KnownMeasurementDevices.Count;
        }

        /// <summary>
        /// Adds the device to the known devices and their file, or replaces the one with its
        /// serial number. A known device is no longer available.
        /// </summary>
        public void WriteXml(string strFileName, CMeasurementDevice objDevice)
        {
            CTrace.TraceStartMethod(strFileName, objDevice.SerialNumber);
            AvailableMeasurementDevices.RemoveAll(d => d.SerialNumber == objDevice.SerialNumber);
            int intIndex = KnownMeasurementDevices.FindIndex(d => d.SerialNumber == objDevice.SerialNumber);
            if (intIndex >= 0)
                KnownMeasurementDevices[intIndex] = objDevice;
            else
                KnownMeasurementDevices.Add(objDevice);

            XDocument objDocument = LoadKnownDevicesFile(strFileName);
            XElement objNew = new XElement(C_DEVICE,
                new XAttribute("SerialNumber", objDevice.SerialNumber ?? ""),
                new XAttribute("URL", objDevice.URL ?? ""),
                new XAttribute("WyBusAddress", objDevice.WyBusAddress),
                new XAttribute("DeviceTypeName", objDevice.DeviceTypeName ?? ""),
                new XAttribute("DeviceStates", objDevice.DeviceStates ?? ""));
            XElement objOld = FindElement(objDocument, objDevice);
            if (objOld != null)
                objOld.ReplaceWith(objNew);
            else
                objDocument.Root.Add(objNew);
            Directory.CreateDirectory(Path.GetDirectoryName(strFileName));
            objDocument.Save(strFileName);
            CTrace.TraceEndMethod();
        }

        /// <summary>
        /// Removes the device from the known devices and their file.
        /// </summary>
        public void DeleteXmlNode(string strFileName, CMeasurementDevice objDevice)
        {
            CTrace.TraceStartMethod(strFileName, objDevice.SerialNumber);
            KnownMeasurementDevices.RemoveAll(d => d.SerialNumber == objDevice.SerialNumber);
            if (File.Exists(strFileName))
            {
                XDocument objDocument = LoadKnownDevicesFile(strFileName);
                FindElement(objDocument, objDevice)?.Remove();
                objDocument.Save(strFileName);
            }
            CTrace.TraceEndMethod();
        }

        private static XDocument LoadKnownDevicesFile(string strFileName)
        {
            return File.Exists(strFileName) ? XDocument.Load(strFileName) : new XDocument(new XElement(C_DEVICES));
        }

        private static XElement FindElement(XDocument objDocument, CMeasurementDevice objDevice)
        {
            return objDocument.Root.Elements(C_DEVICE).FirstOrDefault(e => (string)e.Attribute("SerialNumber") == objDevice.SerialNumber);
        }

        /// <summary>
        /// The interfaces that the next full scan covers; null: all.
        /// </summary>
        public void SetScanRanges(List<WyBusInterface> lstInterfaces)
        {
            lstScanRanges = lstInterfaces;
        }

        /// <summary>
        /// Searches the bus on a background thread: for the known devices only, or all the
        /// devices on the chosen interfaces. Ends with SearchingDevicesCompleted.
        /// </summary>
        public void SearchDevices(bool blnKnownDevicesOnly)
        {
            CTrace.TraceStartMethod(blnKnownDevicesOnly);
            blnCancelSearch = false;
            IsSearchingDevices = true;
            SetState(enmDeviceManagerState.SearchingDevices);
            Thread trdSearch = new Thread(() => Search(blnKnownDevicesOnly))
            {
                IsBackground = true,
                Name = "search_devices",
                // The state texts are those of the caller's language.
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };
            trdSearch.Start();
            CTrace.TraceEndMethod();
        }

        private void Search(bool blnKnownDevicesOnly)
        {
            CTrace.TraceStartMethod(blnKnownDevicesOnly);
            List<CMeasurementDevice> lstFound = new List<CMeasurementDevice>();
            try
            {
                bool blnGerman = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de";
                string strActive = blnGerman ? "Aktiv" : "Active";
                string strNotActive = blnGerman ? "Nicht Aktiv" : "Not Active";
                List<CWyBusDevice> lstBusDevices = CWyBus.ReadDevices();

                List<string> lstUrls;
                if (blnKnownDevicesOnly)
                    lstUrls = KnownMeasurementDevices.Select(d => d.URL).Distinct().ToList();
                else if (lstScanRanges != null)
                    lstUrls = lstScanRanges.Select(i => i.URL).ToList();
                else if (lstSerialPorts.Count > 0)
                    lstUrls = lstSerialPorts;
                else
                    lstUrls = lstBusDevices.Select(d => d.URL).Distinct().ToList();

                SearchingDevicesProgressUpdate?.Invoke(this, 0);
                for (int i = 0; i < lstUrls.Count && !blnCancelSearch; i++)
                {
                    Thread.Sleep(tsInterfaceSearchTime);
                    foreach (CWyBusDevice objBusDevice in lstBusDevices.Where(d => d.URL == lstUrls[i]))
                    {
                        CMeasurementDevice objDevice = KnownMeasurementDevices.Find(d => d.SerialNumber == objBusDevice.SerialNumber);
                        if (objDevice == null)
                        {
                            if (blnKnownDevicesOnly) continue;
                            objDevice = AvailableMeasurementDevices.Find(d => d.SerialNumber == objBusDevice.SerialNumber);
                            if (objDevice == null)
                            {
                                objDevice = new CMeasurementDevice() { SerialNumber = objBusDevice.SerialNumber };
                                AvailableMeasurementDevices.Add(objDevice);
                            }
                        }
                        objDevice.URL = objBusDevice.URL;
                        objDevice.WyBusAddress = objBusDevice.Address;
                        objDevice.DeviceTypeName = objBusDevice.TypeName;
                        objDevice.WyBusDeviceObj = objBusDevice;
                        objDevice.DeviceStates = strActive;
                        lstFound.Add(objDevice);
                    }
                    SearchingDevicesProgressUpdate?.Invoke(this, (i + 1) * 100 / lstUrls.Count);
                }

                if (blnKnownDevicesOnly && !blnCancelSearch)
                {
                    foreach (CMeasurementDevice objDevice in KnownMeasurementDevices.Except(lstFound))
                    {
                        objDevice.DeviceStates = strNotActive;
                        objDevice.WyBusDeviceObj = null;
                    }
                }
                SearchingDevicesProgressUpdate?.Invoke(this, 100);
            }
            catch (Exception ex)
            {
                CTrace.TraceException(this, new ErrorEventArguments(System.Reflection.MethodBase.GetCurrentMethod(), ex));
            }
            finally
            {
                IsSearchingDevices = false;
                SetState(enmDeviceManagerState.Idle);
                SearchingDevicesCompleted?.Invoke(this, lstFound);
                CTrace.TraceEndMethod();
            }
        }

        /// <summary>
        /// Ends a running search early; it still completes.
        /// </summary>
        public void CancelSearchDevices()
        {
            blnCancelSearch = true;
        }

        /// <summary>
        /// Ends a running search and the sampling.
        /// </summary>
        public void Cancel()
        {
            CancelSearchDevices();
            if (IsContinuousReading) StopSampling();
        }

        /// <summary>
        /// The devices that the next sampling reads, in this order.
        /// </summary>
        /// <param name="lstDisplayDevices">Serial numbers of display devices to read the values
        /// from; the stand-in has none.</param>
        public void SelectDevices(List<CMeasurementDevice> lstDevices, List<string> lstDisplayDevices)
        {
            SelectedDevices = lstDevices;
        }

        /// <summary>
        /// Connects each selected device that is on the bus.
        /// </summary>
        /// <returns>false when a selected device is not on the bus.</returns>
        public bool StartSampling()
        {
            CTrace.TraceStartMethod();
            try
            {
                SetState(enmDeviceManagerState.ConnectingDevices);
                List<CWyBusDevice> lstBusDevices = CWyBus.ReadDevices();
                foreach (CMeasurementDevice objDevice in SelectedDevices)
                {
                    CWyBusDevice objBusDevice = lstBusDevices.Find(d => d.SerialNumber == objDevice.SerialNumber && d.URL == objDevice.URL);
                    if (objBusDevice == null)
                    {
                        SetState(enmDeviceManagerState.Idle);
                        return false;
                    }
                    objBusDevice.Connect();
                    objDevice.WyBusDeviceObj = objBusDevice;
                }
                IsContinuousReading = true;
                SetState(enmDeviceManagerState.Sampling);
                return true;
            }
            finally
            {
                CTrace.TraceEndMethod();
            }
        }

        public void StopSampling()
        {
            CTrace.TraceStartMethod();
            SetState(enmDeviceManagerState.DisconnectingDevices);
            foreach (CMeasurementDevice objDevice in SelectedDevices)
            {
                objDevice.WyBusDeviceObj?.Disconnect();
            }
            IsContinuousReading = false;
            SetState(enmDeviceManagerState.Idle);
            CTrace.TraceEndMethod();
        }

        private void SetState(enmDeviceManagerState state)
        {
            State = state;
            DeviceManagerStateChanged?.Invoke(this, state);
        }

        /// <summary>
        /// Ends the search and the sampling. The search thread is not waited for: it completes
        /// through the UI thread, which calls Dispose when the main window closes.
        /// </summary>
        public void Dispose()
        {
            Cancel();
        }
    }
}
