using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calsaria.Mts.Devices;
using Calsaria.Support.Units;
using Ixsato;
using Xunit;

/// <summary>
/// The measurement behind the licence check, which never passes here: each test does what
/// StartMeasurement does once the check has passed, then presses the trigger.
/// </summary>
[Collection("main window")]
public class MeasurementTests
{
    private readonly MainWindowFixture objFixture;

    public MeasurementTests(MainWindowFixture objFixture)
    {
        this.objFixture = objFixture;
        objFixture.RestoreKnownDevices();
        objFixture.SearchAgain();
    }

    /// <summary>
    /// Chooses the two bus devices, then selects them for sampling and starts it, as
    /// StartMeasurement does after its licence check.
    /// </summary>
    private void StartSampling()
    {
        objFixture.ClickCell("grdMyActiveDevices", "colSelect", 0);
        objFixture.ClickCell("grdMyActiveDevices", "colSelect", 1);
        objFixture.Invoke(() =>
        {
            typeof(FCalsariaINSERT).GetField("displayUnit", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(objFixture.Window, Calsaria.Mts.Devices.Config.GeneralSettings.AngleUnit);
            Program.objDeviceManager.SelectDevices(objFixture.Field<List<CMeasurementDevice>>("objSelectedDevices").ToList(), new List<string>());
            Assert.True(Program.objDeviceManager.StartSampling());
            objFixture.Field<Button>("cmdStopMeasurement").Enabled = true;
        });
    }

    /// <summary>
    /// Presses the trigger: reads and types the values on a worker thread, as the trigger
    /// handler's worker does, for the output application of the given name.
    /// </summary>
    private Task PressTrigger(string strOutputApplication)
    {
        objFixture.Invoke(() => FCalsariaINSERT.OutputApplications.SelectedIndex = FCalsariaINSERT.OutputApplications.Items.Add(strOutputApplication));
        return Task.Run(() =>
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            typeof(FCalsariaINSERT).GetMethod("ReadValuesAsynch", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(objFixture.Window, new object[] { null, null });
        });
    }

    /// <summary>
    /// Waits for the trigger's worker, with a time limit, and passes on what it threw.
    /// </summary>
    private static void WaitForWorker(Task objWorker)
    {
        Assert.True(objWorker.Wait(TimeSpan.FromSeconds(30)));
    }

    [Fact]
    public void TriggerTypesTheStableAnglesWithTheirTerminationKeys()
    {
        Ixsato.Config.GeneralSettings.DisplayUnitFormat = "3";
        Calsaria.Mts.Devices.Config.GeneralSettings.AngleUnit = AngleUnit.Degree;
        Calsaria.Mts.Devices.Config.Measuring.AutomaticMeasurementRepetitions = 1;
        StartSampling();

        // The output application: a form of this process whose box takes TAB.
        TextBox txtOutput = new TextBox() { Multiline = true, AcceptsTab = true, Dock = DockStyle.Fill };
        Form frmOutput = objFixture.Invoke(() =>
        {
            Form frm = new Form();
            frm.Controls.Add(txtOutput);
            frm.Show();
            frm.Activate();
            txtOutput.Focus();
            return frm;
        });
        try
        {
            WaitForWorker(PressTrigger(Process.GetCurrentProcess().ProcessName));
            string strTyped = null;
            try
            {
                MainWindowFixture.WaitFor(() => (strTyped = objFixture.Invoke(() => txtOutput.Text)) == "0.069\t28.648\t" ? strTyped : null, 10);
            }
            catch (TimeoutException)
            {
            }
            Assert.Equal("0.069\t28.648\t", strTyped);
        }
        finally
        {
            objFixture.Invoke(frmOutput.Close);
        }

        objFixture.Invoke(() => objFixture.Field<Button>("cmdStopMeasurement").PerformClick());
        Assert.Equal(enmDeviceManagerState.Idle, Program.objDeviceManager.State);
        Assert.Equal(2, Program.objDeviceManager.SelectedDevices.Count(d => !d.WyBusDeviceObj.IsConnected));
    }

    [Fact]
    public void OutputApplicationThatIsNotRunningStopsTheMeasurement()
    {
        StartSampling();
        objFixture.Invoke(() => objFixture.Window.Hide());

        Task objTrigger = PressTrigger("ixsato-not-running");
        Assert.Equal("ixsato-not-running " + Translation.txt_is_not_running + "! " + Translation.msg_please_select_an_output_application,
            MainWindowFixture.DismissMessageBox());
        WaitForWorker(objTrigger);

        Assert.Equal(enmDeviceManagerState.Idle, Program.objDeviceManager.State);
        Assert.True(objFixture.Invoke(() => objFixture.Window.Visible && objFixture.Field<Button>("cmdStartMeasurement").Enabled));
    }
}
