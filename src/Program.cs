/*
 * Starts the application as a single instance: a named system mutex guards Main, then the device
 * configuration is adjusted, UI culture, DPI awareness and visual styles are set, the main form is
 * built and its device manager stored, a splash screen is shown, and the licence is checked before
 * the form's message loop runs. CheckLicence depends on objDeviceManager being set first, because
 * it asks that manager's bus for licences. The licence outcome is kept in the public static fields
 * objLicence, objWyBusLicense, intFeatures and objProtectionType, and the chosen protection type
 * is written back to the configuration. IsApplicationRunning and SendPipeMessage find another
 * process of the same name, bring its window forward and send it a named-pipe message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using Calsaria.Mts;
using Calsaria.Mts.Controls;
using Calsaria.WyBus;
using Calsaria.Mts.Devices;
using Calsaria.Mts.Devices.Interfaces;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO.Pipes;
using System.Globalization;
using Calsaria.Support.Licence;
using Calsaria.Support;
using Calsaria.Mts.Database;

// Programm Einstiegspunkt
// Nach Applikations-Aufruf recht fruehe Aufruf:
//      Mutex: Nicht mehr als 1x moeglich
//      Einrichtung Sprachumschaltung
//      Initialisierung Messgeräte ('objDeviceManager') und Kommunikationsbus  
//      Splash Screen anzeigen       
//      Check Licence
//      main selected #  Aufruf Dialog Formular 'FCalsariaINSERT'
namespace Ixsato
{
    static class Program
    {
        /// <summary>
        /// Created with initiallyOwned true when the static class initialises: if no other process
        /// holds the name, this thread owns it at once; if another instance already holds it, the
        /// object is opened without ownership and Main's zero-timeout wait fails.
        /// </summary>
        static readonly Mutex mutex = new Mutex(true, "calsariaINSERTmutex");

        public static LicenceBase objLicence = null;
        public static FSplash objSplash = null;
        /// <summary>
        /// Ends in a backslash, so file names are appended directly, e.g. the License folder plus
        /// "cm.dll"; CopyLicenseLibraries fills this folder and both licence checkers receive it.
        /// </summary>
        public static string strLicenseDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + Application.CompanyName + "\\" + Application.ProductName + "\\License\\";
        public static CMeasurementDeviceManager objDeviceManager = null;
        public static CWyBusLicense objWyBusLicense = null;
        public static UInt32 intFeatures = 0;
        /// <summary>
        /// Protection type as last saved by CheckLicence in this process; comparing the configured
        /// type against it decides whether Config.Save runs.
        /// </summary>
        public static ProtectionType objProtectionType = ProtectionType.CalsariaConnect;

        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();

        [STAThread]
        static void Main()
        {
            bool blnMutexAcquired = false;
            try
            {
                CTrace.TraceStartMethod();
                CTrace.TraceInformation("Checking if Application is running");
                // When this process created the mutex it already owns it, and WaitOne re-enters
                // without waiting; when another instance owns it, the zero timeout returns false
                // immediately and the else branch warns instead of blocking.
                if (mutex.WaitOne(TimeSpan.Zero, true))
                {
                    // Recorded so the finally block releases only a mutex this thread holds;
                    // ReleaseMutex on a mutex the thread does not own throws ApplicationException.
                    blnMutexAcquired = true;
                    CTrace.TraceInformation("PRODUCT VERSION = V" + Application.ProductVersion);

                    // SetProcessDPIAware exists from Windows Vista (major version 6) onward and
                    // must run before any window is created, so it precedes the splash and the
                    // main form.
                    if (Environment.OSVersion.Version.Major >= 6)
                    {
                        SetProcessDPIAware();
                    }

                    // The UI culture is set before any form or Translation text is loaded, so
                    // resource lookups use the configured language instead of the system one.
                    if (!Config.GeneralSettings.UseOperatingSystemLanguage)
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo(Config.GeneralSettings.Language);

                    // Set connction-status for certain calsaria-devices
                    // responsible devices to set certain info to "showing-up" in either "Free Devices (keine facility) oder "Dev's-w/Facility"
                    SetInterfaceFreeDevices();

                    // Both calls must come before the first window is created;
                    // SetCompatibleTextRenderingDefault throws InvalidOperationException once a
                    // window exists.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    // The main form is constructed before the licence check because CheckLicence
                    // reaches the bus through the form's device manager; a null manager would
                    // throw there, the exception would reach the catch below, and Application.Run
                    // would be skipped.
                    FCalsariaINSERT formMainDialog = new FCalsariaINSERT();

                    objDeviceManager = formMainDialog.GetDeviceManager;

                    ShowSplashScreen();
                    // The boolean result is not used here: with an invalid licence CheckLicence
                    // shows its warning and the main form still runs.
                    CheckLicence();
                    Application.Run(formMainDialog);
                }
                else
                {
                    CTrace.TraceWarning("Application is already running!");
                    MessageBox.Show("Only one instance of calsariaINSERT can run at a time!");
                }
            }
            catch (Exception ex)
            {
                // Any startup failure is traced and shown to the user before the process exits.
                ErrorEventArguments e = new ErrorEventArguments(MethodInfo.GetCurrentMethod(), ex);
                CTrace.TraceException(null, e);
                CException.ShowException(e);
            }
            finally
            {
                if (blnMutexAcquired)
                    mutex.ReleaseMutex();
                CTrace.TraceEndMethod();
            }
        }

        /// <summary>
        /// Runs before the main form exists and writes device-library settings: it turns off laser
        /// search and saves in full mode every time, then compares the stored device-type lists
        /// with the two fixed lists below and rewrites them only on a mismatch. Exceptions are
        /// shown and traced but not rethrown, so startup continues with whatever configuration is
        /// loaded.
        /// </summary>
        private static void SetInterfaceFreeDevices()
        {
            try
            {
                CTrace.TraceStartMethod();

                Calsaria.Mts.Devices.Config.GeneralSettings.SearchForLaser = false;
                Calsaria.Mts.Devices.Config.Save(System.Configuration.ConfigurationSaveMode.Full);         // To be sure that ConfigVersion is correct for Methods that have changed

                List<enmCalsariaDeviceType> lstInterfaceFreeDevices = new List<enmCalsariaDeviceType>()
                {
                    enmCalsariaDeviceType.PreciTest,
                    enmCalsariaDeviceType.BA1000, 
                    enmCalsariaDeviceType.InsertB5,     
                    enmCalsariaDeviceType.PL1000,
                    enmCalsariaDeviceType.Excoder2000,
                    enmCalsariaDeviceType.ExcoderD2000,
                    enmCalsariaDeviceType.BBF1000,
                    enmCalsariaDeviceType.CalsariaB5,
                    enmCalsariaDeviceType.PL2000,                    
                    enmCalsariaDeviceType.MM2,
                    enmCalsariaDeviceType.ExcoderIonizer,
                    enmCalsariaDeviceType.ExcoderBall,
                    enmCalsariaDeviceType.BA2000,
                    enmCalsariaDeviceType.MicroGaugeTrafo,
                    enmCalsariaDeviceType.P40,
                    enmCalsariaDeviceType.IonizerD2000,
                    enmCalsariaDeviceType.MM8036E,
                    enmCalsariaDeviceType.Wynis,
                    enmCalsariaDeviceType.MM8024E_USB
                };

                List<enmCalsariaDeviceType> lstInterfaceDevices = new List<enmCalsariaDeviceType>() {
                    enmCalsariaDeviceType.MA2002,                 
                    enmCalsariaDeviceType.IMD1000,                  
                    enmCalsariaDeviceType.N40,
                    enmCalsariaDeviceType.DigiStation,
                    enmCalsariaDeviceType.ExcoderDS,
                    enmCalsariaDeviceType.BA4000
                };

                // SequenceEqual is order-sensitive, so the same devices in another order, or one
                // added or removed, trigger the second save; if either stored list is null it
                // throws ArgumentNullException, which the general catch reports, leaving the lists
                // as they were.
                if (!Calsaria.Mts.Devices.Config.WyBus.InterfaceFreeDevices.SequenceEqual(lstInterfaceFreeDevices) || !Calsaria.Mts.Devices.Config.WyBus.InterfaceDevices.SequenceEqual(lstInterfaceDevices))
                {
                    Calsaria.Mts.Devices.Config.WyBus.InterfaceFreeDevices = lstInterfaceFreeDevices;
                    Calsaria.Mts.Devices.Config.WyBus.InterfaceDevices = lstInterfaceDevices;
                    Calsaria.Mts.Devices.Config.Save(System.Configuration.ConfigurationSaveMode.Full);
                }
            }
            catch (TypeInitializationException exTI)
            {
                ErrorEventArguments e = new ErrorEventArguments(MethodInfo.GetCurrentMethod(), exTI);
                CException.ShowException(e);
                CTrace.TraceException(null, e);
            }
            catch (Exception ex)
            {
                ErrorEventArguments e = new ErrorEventArguments(MethodInfo.GetCurrentMethod(), ex);
                CException.ShowException(e);
                CTrace.TraceException(null, e);
            }
            finally
            {
                CTrace.TraceEndMethod();
            }
        }


        /// <summary>
        /// Checks the licence of the current running application
        /// </summary>
        public static bool CheckLicence()
        {
            try
            {
                CTrace.TraceStartMethod();

                // Sources are tried in a fixed order and the first valid one wins: a bus licence
                // for application "029-INSERT" in Valid state, then the dongle, then CopyMinder.
                bool blnIsValid = false;
                // The result is ignored: if copying fails, the error has already been shown and
                // the checkers run against whatever files the licence directory already holds.
                CopyLicenseLibraries();

                // Reset so that afterwards objLicence is null on the bus-licence path, the dongle
                // object when the dongle was valid, and otherwise the CopyMinder object.
                objLicence = null;

                CTrace.TraceInformation("Checking CalsariaConnect protection");
                // Find returns null when no licence matches both the application string and the
                // Valid state, which sends control to the dongle and CopyMinder checks.
                CWyBusLicense lic = objDeviceManager.WyBus.GetLicenses().Find(p => p.Application == "029-INSERT" && p.State == WyBusLicenseState.Valid);
                if (lic != null)
                {
                    CheckCalsariaConnectProtection(lic, 0, out blnIsValid);
                }
                else
                {
                    CTrace.TraceInformation("Is CalsariaConnect Licence valid=" + blnIsValid);

                    CTrace.TraceInformation("Checking dongle protection");
                    objLicence = new DinkeyDonglePro(strLicenseDirectory, Application.ProductName, 11070, "WYLERSFT", "IXSATO");
                    blnIsValid = objLicence.CheckLicence(false, false);

                    CTrace.TraceInformation("Is dongle Licence valid=" + blnIsValid);

                    if (blnIsValid)
                    {
                        Config.GeneralSettings.ProtectionType = ProtectionType.Dongle;
                    }
                    else
                    {
                        CTrace.TraceInformation("Checking CopyMinder protection");
                        objLicence = new CopyMinder(strLicenseDirectory, Application.ProductName, "KF", "CALSARIA_CM_IXSATO");
                        // Passes if the full check succeeds, or if the product key is valid and
                        // the expiry date lies strictly between now and 1 January 2200; e.g. a
                        // valid key expiring next month passes even when CheckLicence(true, true)
                        // returns false, while an expiry earlier today fails.
                        blnIsValid = objLicence.CheckLicence(true, true) || (objLicence.HasValidProductKey && objLicence.ExpiryDate > DateTime.Now && objLicence.ExpiryDate < new DateTime(2200, 1, 1));

                        CTrace.TraceInformation("Is Copy Minder Licence valid=" + blnIsValid);
                        if (blnIsValid)
                        {
                            Config.GeneralSettings.ProtectionType = ProtectionType.CopyMinder;
                        }
                        else
                        {
                            Config.GeneralSettings.ProtectionType = ProtectionType.None;
                        }
                    }
                }

                // The configuration is saved only when the protection type differs from the one
                // held in memory, which starts as CalsariaConnect on every run.
                if (objProtectionType != Config.GeneralSettings.ProtectionType)
                {
                    objProtectionType = Config.GeneralSettings.ProtectionType;
                    Config.Save();
                }

                // Only an invalid result shows the translated warning; the return value carries
                // the same outcome to the caller.
                if (!blnIsValid)
                    MessageBox.Show(Translation.msg_invalid_licence_data_detected, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return blnIsValid;
            }
            finally
            {
                CTrace.TraceEndMethod();
            }
        }

        /// <summary>
        /// Records the bus licence and feature value in the static fields, reports valid and marks
        /// the protection type CalsariaConnect; validity needs no further check because the call
        /// site passes only a licence already filtered for Valid state. The only call here passes
        /// feature 0.
        /// </summary>
        private static void CheckCalsariaConnectProtection(CWyBusLicense license, UInt32 feature, out bool blnIsValid)
        {
            objWyBusLicense = license;
            blnIsValid = true;
            intFeatures = feature;
            Config.GeneralSettings.ProtectionType = ProtectionType.CalsariaConnect;
        }

        /// <summary>
        /// Function to check for license located on Server. This function will copy the
        /// necessary libraries to a local folder in programdata directory. 
        /// </summary>
        /// <returns>true if libraries were copies successfully, false if not</returns>
        private static bool CopyLicenseLibraries()
        {
            try
            {
                // When the application already runs from the licence directory, the files are
                // taken to be in place and nothing is copied.
                if (Application.StartupPath == strLicenseDirectory)
                    return true;

                CTrace.TraceStartMethod();
                CTrace.TraceInformation("Copying License library. Local Directory = " + Application.StartupPath + "\\, License Directory = " + strLicenseDirectory);

                // 32-bit libraries go to the root of the licence directory and 64-bit ones to its
                // x64 subfolder; every copy is skipped when the destination file exists, so files
                // already there are never overwritten and a rerun only fills gaps.
                string strSrc = Application.StartupPath + "\\License\\";
                string strDest = strLicenseDirectory + "\\x64\\";

                // Zielordner erstellen
                if (!Directory.Exists(strLicenseDirectory))
                    Directory.CreateDirectory(strLicenseDirectory);

                if (!Directory.Exists(strDest))
                    Directory.CreateDirectory(strDest);

                if (File.Exists(strSrc + "cm.dll") && !File.Exists(strLicenseDirectory + "cm.dll"))
                {
                    File.Copy(strSrc + "cm.dll", strLicenseDirectory + "cm.dll");
                }

                // cm64.dll is copied into x64 twice, under its own name and as cm.dll, so that
                // folder holds the 64-bit library under both names.
                if (File.Exists(strSrc + "cm64.dll"))
                {
                    if (!File.Exists(strDest + "cm64.dll"))
                    {
                        File.Copy(strSrc + "cm64.dll", strDest + "cm64.dll");
                    }
                    if (!File.Exists(strDest + "cm.dll"))
                    {
                        File.Copy(strSrc + "cm64.dll", strDest + "cm.dll");
                    }
                }

                // The cm.dll.cm file is placed beside both cm.dll copies, in the root and in x64.
                if (File.Exists(strSrc + "cm.dll.cm"))
                {
                    if (!File.Exists(strLicenseDirectory + "cm.dll.cm"))
                    {
                        File.Copy(strSrc + "cm.dll.cm", strLicenseDirectory + "cm.dll.cm");
                    }
                    if (!File.Exists(strDest + "cm.dll.cm"))
                    {
                        File.Copy(strSrc + "cm.dll.cm", strDest + "cm.dll.cm");
                    }
                }

                if (File.Exists(strSrc + "dpcom32.dll") && !File.Exists(strLicenseDirectory + "dpcom32.dll"))
                {
                    File.Copy(strSrc + "dpcom32.dll", strLicenseDirectory + "dpcom32.dll");
                }

                if (File.Exists(strSrc + "dpwin32.dll") && !File.Exists(strLicenseDirectory + "dpwin32.dll"))
                {
                    File.Copy(strSrc + "dpwin32.dll", strLicenseDirectory + "dpwin32.dll");
                }

                if (File.Exists(strSrc + "dpwin32debug.dll") && !File.Exists(strLicenseDirectory + "dpwin32debug.dll"))
                {
                    File.Copy(strSrc + "dpwin32debug.dll", strLicenseDirectory + "dpwin32debug.dll");
                }

                if (File.Exists(strSrc + "dpcom64.dll") && !File.Exists(strDest + "dpcom64.dll"))
                {
                    File.Copy(strSrc + "dpcom64.dll", strDest + "dpcom64.dll");
                }

                if (File.Exists(strSrc + "dpwin64.dll") && !File.Exists(strDest + "dpwin64.dll"))
                {
                    File.Copy(strSrc + "dpwin64.dll", strDest + "dpwin64.dll");
                }

                return true;
            }
            catch (Exception ex)
            {
                ErrorEventArguments e = new ErrorEventArguments(MethodInfo.GetCurrentMethod(), ex);
                CTrace.TraceException(null, e);
                CException.ShowException(e);
                // Files copied before the failure stay in place; CheckLicence carries on without
                // looking at this false.
                return false;
            }
            finally
            {
                CTrace.TraceEndMethod();
            }
        }

        /// <summary>
        /// zeigt den Splash-Screen an wenn das Applikationsprogramm aufgerufen wird
        /// </summary>
        private static void ShowSplashScreen()
        {
            // The splash is shown modelessly before Application.Run starts a message loop, so
            // Refresh paints it at once and DoEvents processes pending messages; without them it
            // would stay blank during the blocking licence check.
            objSplash = new FSplash();
            objSplash.Show();
            objSplash.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Detects another instance by process name rather than by mutex: when more than one
        /// process is named Ixsato, it drops the current one, restores and focuses the first
        /// remaining window, asks that instance over the named pipe to return to normal window
        /// state, and returns true.
        /// </summary>
        private static bool IsApplicationRunning()
        {
            var localByName = Process.GetProcessesByName("Ixsato").ToList();
            if (localByName.Count > 1)
            {
                // The count of more than one includes this process, so after filtering by Id at
                // least one entry remains and index 0 exists.
                localByName = localByName.FindAll(p => p.Id != Process.GetCurrentProcess().Id);
                Api.ShowWindow(localByName[0].MainWindowHandle, Api.SW_SHOWNORMAL);
                Api.SetForegroundWindow(localByName[0].MainWindowHandle);
                SendPipeMessage();
                CTrace.TraceWarning("Application is already running!" + localByName.Count.ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the enum name of pmSetWindowStateNormal as one text line to the local pipe
        /// "ixsato_pipe"; WaitForPipeDrain holds until the reading side has taken the bytes.
        /// Failures are only traced, never shown, so the caller's flow is not interrupted.
        /// </summary>
        private static void SendPipeMessage()
        {
            try
            {
                var pipeStream = new NamedPipeClientStream("ixsato_pipe");
                var sw = new StreamWriter(pipeStream);
                // Connect without a timeout blocks until a server opens "ixsato_pipe"; if no
                // instance listens, this call never returns.
                pipeStream.Connect();
                sw.WriteLine(enmPipeMessage.pmSetWindowStateNormal.ToString());
                sw.Flush();
                pipeStream.WaitForPipeDrain();
                // Closing the writer also closes the pipe stream; the later Close and Dispose
                // calls on the pipe have no further effect.
                sw.Close();
                sw.Dispose();
                pipeStream.Close();
                pipeStream.Dispose();
            }
            catch (Exception ex)
            {
                ErrorEventArguments e = new ErrorEventArguments(MethodInfo.GetCurrentMethod(), ex);
                CTrace.TraceException(null, e);
            }
        }
    }
}
