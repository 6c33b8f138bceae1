/*
 * These tests drive the main window through one shared fixture. Any action that opens a modal
 * dialog or message box is posted with BeginInvoke, so the window's thread blocks inside the
 * dialog while the test thread reads, operates or dismisses it; EndInvoke then waits for the
 * handler to return. Checks that only read go through the fixture's Invoke and its Field lookups
 * of controls by name. Licence checks are refused here, so the tests check that the refusal path
 * leaves the window usable.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Calsaria.Mts.Database;
using Calsaria.Mts.Devices;
using Calsaria.Support.Licence;
using Ixsato;
using Xunit;

/// <summary>
/// Every class in the "main window" collection shares one fixture instance, and xUnit runs those
/// classes one after another, so the tests never touch the window at the same time.
/// </summary>
[Collection("main window")]
public class MainWindowTests
{
    private readonly MainWindowFixture objFixture;

    public MainWindowTests(MainWindowFixture objFixture)
    {
        this.objFixture = objFixture;
        // xUnit builds a new instance for each test, so the known devices are restored before
        // every test, including after the test that deletes their file.
        objFixture.RestoreKnownDevices();
    }

    [Fact]
    public void StartRefusesTheLicenceAndSavesProtectionNone()
    {
        Assert.Equal(Translation.msg_invalid_licence_data_detected, objFixture.StartWarning);

        // The protection type is set to something other than None so the test can see CheckLicence
        // save None to the config file.
        Program.objProtectionType = ProtectionType.CalsariaConnect;
        // CheckLicence shows a modal message box, so a synchronous Invoke would block this thread
        // with no one left to dismiss the box.
        IAsyncResult objResult = objFixture.Window.BeginInvoke(new Func<bool>(Program.CheckLicence));
        Assert.Equal(Translation.msg_invalid_licence_data_detected, MainWindowFixture.DismissMessageBox());

        // EndInvoke hands back CheckLicence's return value as an object, so it is cast to bool.
        Assert.False((bool)objFixture.Window.EndInvoke(objResult));
        Assert.Contains("protection_type=\"None\"", File.ReadAllText(MainWindowFixture.ConfigFile));
    }

    [Fact]
    public void SearchListsTheKnownDevicesOnTheBusOnly()
    {
        objFixture.SearchAgain();

        Assert.Equal(new[] { "4711", "815" }, objFixture.Rows("grdMyActiveDevices"));
        Assert.Equal(100, objFixture.Invoke(() => objFixture.Field<ProgressBar>("progress").Value));
    }

    [Fact]
    public void WithoutKnownDevicesAFullScanLeavesTheGridEmpty()
    {
        File.Delete(objFixture.KnownDevicesFile);
        objFixture.SearchAgain();

        Assert.Empty(objFixture.Rows("grdMyActiveDevices"));
        // Ordering by length puts "4711" before "815", whatever order the manager lists them in.
        Assert.Equal(new[] { "4711", "815" }, Program.objDeviceManager.AvailableMeasurementDevices.Select(d => d.SerialNumber).OrderByDescending(s => s.Length));
    }

    [Fact]
    public void DevicesAreChosenOrderedAndGivenBack()
    {
        objFixture.SearchAgain();

        objFixture.ClickCell("grdMyActiveDevices", "colSelect", 0);
        // The second click on the same row must not add the device a second time.
        objFixture.ClickCell("grdMyActiveDevices", "colSelect", 0);
        Assert.Equal(new[] { "4711" }, objFixture.Rows("grdSelectedDevices"));
        CMeasurementDevice objFirst = CMeasurementDeviceManager.KnownMeasurementDevices.Single(d => d.SerialNumber == "4711");
        Assert.False(objFirst.IsSelectable);
        // A newly chosen device gets the default termination command in its Tag.
        Assert.Equal(Ixsato.Config.GeneralSettings.DefaultTerminationCommand, ((CDatabase)objFirst).Tag);

        objFixture.ClickCell("grdMyActiveDevices", "colSelect", 1);
        objFixture.Invoke(() =>
        {
            DataGridView grd = objFixture.Field<DataGridView>("grdSelectedDevices");
            // Editing the termination cell writes through to the device's Tag, as the later
            // assertion shows.
            grd.Rows[0].Cells[objFixture.Field<DataGridViewColumn>("colTerminationCommand").Index].Value = "{ENTER}";
            // Putting the current cell on the second row makes cmdMoveUp move 815 above 4711.
            grd.CurrentCell = grd.Rows[1].Cells[0];
            objFixture.Field<Button>("cmdMoveUp").PerformClick();
        });
        Assert.Equal("{ENTER}", ((CDatabase)objFirst).Tag);
        Assert.Equal(new[] { "815", "4711" }, objFixture.Rows("grdSelectedDevices"));

        objFixture.Invoke(() => objFixture.Field<Button>("cmdMoveDown").PerformClick());
        Assert.Equal(new[] { "4711", "815" }, objFixture.Rows("grdSelectedDevices"));

        // Deleting the row gives the device back, so it becomes selectable again.
        objFixture.ClickCell("grdSelectedDevices", "colDelete", 0);
        Assert.Equal(new[] { "815" }, objFixture.Rows("grdSelectedDevices"));
        Assert.True(objFirst.IsSelectable);
    }

    [Fact]
    public void StartMeasurementIsRefusedWithoutLicence()
    {
        objFixture.SearchAgain();
        objFixture.ClickCell("grdMyActiveDevices", "colSelect", 0);

        // The start click is refused with a modal message, so it is posted rather than invoked.
        IAsyncResult objResult = objFixture.Window.BeginInvoke(new MethodInvoker(objFixture.Field<Button>("cmdStartMeasurement").PerformClick));
        Assert.Equal(Translation.msg_invalid_licence_data_detected, MainWindowFixture.DismissMessageBox());
        objFixture.Window.EndInvoke(objResult);

        // After the refusal the controls are enabled again and the manager is idle and not
        // reading.
        Assert.True(objFixture.Invoke(() => objFixture.Field<Button>("cmdStartMeasurement").Enabled && objFixture.Field<Button>("cmdConfig").Enabled &&
                                            objFixture.Field<DataGridView>("grdSelectedDevices").Enabled && objFixture.Field<Panel>("pnlCommands").Enabled));
        Assert.False(Program.objDeviceManager.IsContinuousReading);
        Assert.Equal(enmDeviceManagerState.Idle, Program.objDeviceManager.State);
    }

    [Fact]
    public void HiddenWindowIsRestoredByPipeAndTray()
    {
        objFixture.Invoke(() => objFixture.Window.Hide());
        using (NamedPipeClientStream objPipe = new NamedPipeClientStream("ixsato_pipe"))
        {
            // Connect waits at most 5000 ms for the window's pipe server; the message is the enum
            // member's name sent as UTF-8 text.
            objPipe.Connect(5000);
            byte[] arrMessage = System.Text.Encoding.UTF8.GetBytes(enmPipeMessage.pmSetWindowStateNormal.ToString());
            objPipe.Write(arrMessage, 0, arrMessage.Length);
        }
        // The lambda returns "" once the window is visible and null while it is not, so WaitFor
        // keeps polling until the pipe message has been handled.
        MainWindowFixture.WaitFor(() => objFixture.Invoke(() => objFixture.Window.Visible) ? "" : null, 10);

        objFixture.Invoke(() => objFixture.Window.Hide());
        objFixture.Invoke(() => objFixture.Field<ToolStripMenuItem>("showToolStripMenuItem").PerformClick());
        Assert.True(objFixture.Invoke(() => objFixture.Window.Visible));

        objFixture.Invoke(() => objFixture.Window.Hide());
        // The tray icon's double-click handler is private, so it is called through reflection with
        // a null sender.
        objFixture.Invoke(() => typeof(FCalsariaINSERT).GetMethod("systry_DoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(objFixture.Window, new object[] { null, EventArgs.Empty }));
        Assert.True(objFixture.Invoke(() => objFixture.Window.Visible && objFixture.Window.WindowState == FormWindowState.Normal));
    }

    [Fact]
    public void LicenceMaintenanceShowsTheRefusedLicence()
    {
        IAsyncResult objResult = objFixture.Window.BeginInvoke(new MethodInvoker(objFixture.Field<Button>("cmdLicenceMaintenance").PerformClick));
        // The dialog is found among the open forms, because it is shown modally from the posted
        // click.
        FLicenceMaintenance frm = MainWindowFixture.WaitFor(() => Application.OpenForms.OfType<FLicenceMaintenance>().FirstOrDefault(f => f.Visible));

        // The dialog's controls belong to the window thread, so they are read through frm.Invoke.
        Assert.Equal("None", (string)frm.Invoke(new Func<string>(() => MainWindowFixture.Field<Label>(frm, "txtProtectionType").Text)));
        Assert.Equal("not valid", (string)frm.Invoke(new Func<string>(() => MainWindowFixture.Field<Label>(frm, "txtLicence").Text)));

        // Closing the dialog lets the posted click return, so the EndInvoke below completes.
        frm.Invoke(new MethodInvoker(MainWindowFixture.Field<Button>(frm, "cmdClose").PerformClick));
        objFixture.Window.EndInvoke(objResult);
        Assert.True(objFixture.Invoke(() => objFixture.Field<Button>("cmdLicenceMaintenance").Enabled && objFixture.Field<TableLayoutPanel>("tableLayoutCalsariaInsert").Enabled));
    }

    /// <summary>
    /// Opens the configuration dialog from the main window, changes it and presses OK or Cancel.
    /// </summary>
    private void Configure(Action<FConfig> objChange, string strButton)
    {
        IAsyncResult objResult = objFixture.Window.BeginInvoke(new MethodInvoker(objFixture.Field<Button>("cmdConfig").PerformClick));
        FConfig frm = MainWindowFixture.WaitFor(() => Application.OpenForms.OfType<FConfig>().FirstOrDefault(f => f.Visible));
        // The change and the button press run in one Invoke on the dialog's thread; OK or Cancel
        // closes the modal dialog, which lets the cmdConfig handler return.
        frm.Invoke(new MethodInvoker(() =>
        {
            objChange(frm);
            MainWindowFixture.Field<Button>(frm, strButton).PerformClick();
        }));
        objFixture.Window.EndInvoke(objResult);
    }

    [Fact]
    public void ConfigurationIsSavedOnOkOnly()
    {
        // This gives a value from 1 to 100 that differs from any current value from 1 to 100: 5
        // gives 6, 99 gives 100 and 100 gives 1.
        int intRepetitions = Calsaria.Mts.Devices.Config.Measuring.AutomaticMeasurementRepetitions % 100 + 1;
        Configure(frm =>
        {
            MainWindowFixture.Field<ComboBox>(frm, "cboDisplayUnitFormat").SelectedItem = "3";
            MainWindowFixture.Field<NumericUpDown>(frm, "numRepetitions").Value = intRepetitions;
            MainWindowFixture.Field<CheckBox>(frm, "chkShowYouCanStartMessage").Checked = false;
        }, "cmdOk");
        Assert.Contains("display_unit_format=\"3\"", File.ReadAllText(MainWindowFixture.ConfigFile));
        // Reloading from the file shows that the repetitions were saved to disk and not only held
        // in memory.
        Calsaria.Mts.Devices.Config.Load();
        Assert.Equal(intRepetitions, Calsaria.Mts.Devices.Config.Measuring.AutomaticMeasurementRepetitions);
        Assert.False(Ixsato.Config.GeneralSettings.ShowYouCanStartWithMeasurementMessage);

        // Cancel must throw away the change to 5, both in memory and in the saved file.
        Configure(frm => MainWindowFixture.Field<ComboBox>(frm, "cboDisplayUnitFormat").SelectedItem = "5", "cmdCancel");
        Assert.Equal("3", Ixsato.Config.GeneralSettings.DisplayUnitFormat);
        Assert.Contains("display_unit_format=\"3\"", File.ReadAllText(MainWindowFixture.ConfigFile));

        // The dialog can be opened again: the shared output application box was handed back.
        Assert.Null(FCalsariaINSERT.OutputApplications.Parent);
    }

    [Fact]
    public void GermanChangesTheMainWindowsCaptions()
    {
        // The finally block puts back the first language, so later tests that share the fixture do
        // not see German captions.
        try
        {
            Configure(frm =>
            {
                MainWindowFixture.Field<CheckBox>(frm, "chkUseOperatingSystemLanguage").Checked = false;
                // Index 1 is German, as the captions and language="de" show.
                MainWindowFixture.Field<ComboBox>(frm, "cboLanguage").SelectedIndex = 1;
            }, "cmdOk");

            Assert.Equal("Konfiguration", objFixture.Invoke(() => objFixture.Field<Button>("cmdConfig").Text));
            Assert.Equal("Messung starten", objFixture.Invoke(() => objFixture.Field<Button>("cmdStartMeasurement").Text));
            Assert.Contains("language=\"de\"", File.ReadAllText(MainWindowFixture.ConfigFile));
        }
        finally
        {
            Configure(frm => MainWindowFixture.Field<ComboBox>(frm, "cboLanguage").SelectedIndex = 0, "cmdOk");
        }
    }
}
