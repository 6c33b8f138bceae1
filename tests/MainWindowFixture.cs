using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calsaria.Mts.Devices;
using Ixsato;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program once for the test process, as the program starts: Program.Main on an STA
/// thread, with a bus of two devices and a known-devices file that names them and one absent
/// device, and no configuration. The program's folders are moved aside and put back afterwards.
/// The invalid-licence warning of the start is dismissed and kept.
/// </summary>
public sealed class MainWindowFixture : IDisposable
{
    public const string C_ABSENT_SERIAL_NUMBER = "9999";

    public FCalsariaINSERT Window { get; private set; }

    public string StartWarning { get; private set; }

    public string KnownDevicesFile { get; private set; }

    private readonly string strKnownDevices;

    private readonly List<string> lstFolders;

    private const string C_BACKUP = ".fixturebackup";

    public MainWindowFixture()
    {
        string strBusFile = Path.Combine(Path.GetTempPath(), "ixsato-test-bus.txt");
        File.WriteAllText(strBusFile, "COM3; USB; 4711; BlueLEVEL; 1; 0.0012\nCOM4; RS232; 815; Clinotronic; 1; 0.5\n");
        Environment.SetEnvironmentVariable("WYBUS_DEVICES", strBusFile);

        CMeasurementDeviceManager objManager = new CMeasurementDeviceManager(new List<string>());
        KnownDevicesFile = objManager.KnownDevicesFileName;

        // The program's folder, and the device library's: without an entry assembly, as in this
        // test host, Mono names the calling assembly's company and product in the library's paths.
        lstFolders = new[] { Path.GetDirectoryName(ConfigDirectory), Path.GetDirectoryName(KnownDevicesFile.Replace('\\', Path.DirectorySeparatorChar)) }.Distinct().ToList();
        foreach (string strFolder in lstFolders) MoveAside(strFolder, C_BACKUP);
        foreach (string[] arrDevice in new[] { new[] { "4711", "COM3" }, new[] { "815", "COM4" }, new[] { C_ABSENT_SERIAL_NUMBER, "COM5" } })
        {
            objManager.WriteXml(KnownDevicesFile, new CMeasurementDevice() { SerialNumber = arrDevice[0], URL = arrDevice[1], DeviceTypeName = "BlueLEVEL", DeviceStates = "Active" });
        }
        strKnownDevices = File.ReadAllText(KnownDevicesFile);

        Thread trdUi = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
        trdUi.IsBackground = true;
        trdUi.SetApartmentState(ApartmentState.STA);
        trdUi.Start();

        StartWarning = DismissMessageBox();
        Window = WaitFor(() => Application.OpenForms.OfType<FCalsariaINSERT>().FirstOrDefault());
        WaitForSearch();
    }

    public void Dispose()
    {
        foreach (string strFolder in lstFolders) PutBack(strFolder, C_BACKUP);
    }

    /// <summary>
    /// Moves the user's folder aside under the suffix. A backup left by a cut-off run holds the
    /// user's folder: it goes back first.
    /// </summary>
    internal static void MoveAside(string strFolder, string strSuffix)
    {
        if (Directory.Exists(strFolder + strSuffix)) PutBack(strFolder, strSuffix);
        if (Directory.Exists(strFolder)) Directory.Move(strFolder, strFolder + strSuffix);
    }

    /// <summary>
    /// Drops the test's folder and puts the user's back from under the suffix.
    /// </summary>
    internal static void PutBack(string strFolder, string strSuffix)
    {
        if (Directory.Exists(strFolder)) Directory.Delete(strFolder, true);
        if (Directory.Exists(strFolder + strSuffix)) Directory.Move(strFolder + strSuffix, strFolder);
    }

    /// <summary>
    /// Writes the known-devices file back as the fixture made it.
    /// </summary>
    public void RestoreKnownDevices()
    {
        File.WriteAllText(KnownDevicesFile, strKnownDevices);
    }

    public static T WaitFor<T>(Func<T> objGet, int intSeconds = 30) where T : class
    {
        DateTime dtEnd = DateTime.Now.AddSeconds(intSeconds);
        while (DateTime.Now < dtEnd)
        {
            T objValue = objGet();
            if (objValue != null) return objValue;
            Thread.Sleep(50);
        }
        throw new TimeoutException("Waited in vain for " + typeof(T).Name);
    }

    /// <summary>
    /// Waits for a message box of the program, closes it from the UI thread and returns its text.
    /// </summary>
    public static string DismissMessageBox()
    {
        Form frmBox = WaitFor(() => Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible));
        string strText = (string)frmBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frmBox);
        frmBox.Invoke(new MethodInvoker(frmBox.Close));
        return strText;
    }

    public T Invoke<T>(Func<T> objFunction)
    {
        return (T)Window.Invoke(objFunction);
    }

    public void Invoke(Action objAction)
    {
        Window.Invoke(objAction);
    }

    /// <summary>
    /// A private field of a form, such as one of its controls.
    /// </summary>
    public static T Field<T>(object objForm, string strName)
    {
        return (T)objForm.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(objForm);
    }

    public T Field<T>(string strName)
    {
        return Field<T>(Window, strName);
    }

    /// <summary>
    /// Raises a grid's CellContentClick, as a click on a button cell does.
    /// </summary>
    public void ClickCell(string strGrid, string strColumn, int intRow)
    {
        Invoke(() =>
        {
            DataGridView grd = Field<DataGridView>(strGrid);
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grd, new object[] { new DataGridViewCellEventArgs(Field<DataGridViewColumn>(strColumn).Index, intRow) });
        });
    }

    /// <summary>
    /// Waits until the running device search has completed in the window.
    /// </summary>
    public void WaitForSearch()
    {
        WaitFor(() => Invoke(() => !Program.objDeviceManager.IsSearchingDevices && !Field<ProgressBar>("progress").Visible &&
                                   Field<ToolStripStatusLabel>("txtDeviceManagerState").Text == "Idle") ? "" : null);
    }

    /// <summary>
    /// Searches the devices again from the window and waits until the search has completed.
    /// </summary>
    public void SearchAgain()
    {
        Invoke(() => Window.SearchDevices());
        WaitForSearch();
    }

    /// <summary>
    /// The devices listed in a grid, by serial number.
    /// </summary>
    public List<string> Rows(string strGrid)
    {
        return Invoke(() => Field<DataGridView>(strGrid).Rows.Cast<DataGridViewRow>().Select(r => ((CMeasurementDevice)r.DataBoundItem).SerialNumber).ToList());
    }

    /// <summary>
    /// The directory of the program's configuration files.
    /// </summary>
    public static string ConfigDirectory
    {
        get
        {
            Assembly objProgram = typeof(Ixsato.Config).Assembly;
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                objProgram.GetCustomAttribute<AssemblyCompanyAttribute>().Company,
                objProgram.GetCustomAttribute<AssemblyProductAttribute>().Product, "config");
        }
    }

    public static string ConfigFile
    {
        get { return Path.Combine(ConfigDirectory, "calsariaINSERT_V" + typeof(Ixsato.Config).Assembly.GetName().Version + ".xml"); }
    }
}

[CollectionDefinition("main window")]
public class MainWindowCollection : ICollectionFixture<MainWindowFixture>
{
}
