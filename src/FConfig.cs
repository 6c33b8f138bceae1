using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Calsaria.Mts;
using Calsaria.Mts.Devices;
using Calsaria.Support.Units;

namespace Ixsato
{
    /// <summary>
    /// The configuration dialog of calsariaINSERT. OK writes and saves the settings, Cancel
    /// changes nothing.
    /// </summary>
    public partial class FConfig : Form
    {
        /// <summary>
        /// The languages that the program has texts for (Translation.resx and its satellites).
        /// </summary>
        private static readonly string[] C_LANGUAGES = { "en", "de" };

        /// <summary>
        /// The output application selected when the dialog opened, restored on Cancel.
        /// </summary>
        private object objOutputApplication;

        /// <summary>
        /// Initializes a new instance of the <see cref="FConfig"/> class.
        /// </summary>
        /// <param name="objDeviceManager">The device manager of the main window.</param>
        public FConfig(CMeasurementDeviceManager objDeviceManager)
        {
            InitializeComponent();

            Text = Translation.txt_configuration;

            // The shared combo box of the main window is shown here itself, with its selection.
            objOutputApplication = FCalsariaINSERT.OutputApplications.SelectedItem;
            FCalsariaINSERT.OutputApplications.DropDownStyle = ComboBoxStyle.DropDownList;
            FCalsariaINSERT.OutputApplications.Location = new System.Drawing.Point(220, 72);
            FCalsariaINSERT.OutputApplications.Size = new System.Drawing.Size(200, 21);
            FCalsariaINSERT.OutputApplications.TabIndex = 5;
            Controls.Add(FCalsariaINSERT.OutputApplications);

            ShowSettings();
        }

        /// <summary>
        /// Fills the controls with the current settings.
        /// </summary>
        private void ShowSettings()
        {
            CTrace.TraceStartMethod();

            chkUseOperatingSystemLanguage.Checked = Config.GeneralSettings.UseOperatingSystemLanguage;
            cboLanguage.DisplayMember = "NativeName";
            cboLanguage.DataSource = C_LANGUAGES.Select(l => new CultureInfo(l)).ToList();
            cboLanguage.SelectedIndex = Math.Max(0, Array.IndexOf(C_LANGUAGES, Config.GeneralSettings.Language));
            cboLanguage.Enabled = !chkUseOperatingSystemLanguage.Checked;

            cboTerminationCommand.DataSource = Config.GeneralSettings.PossibleTerminationCommands.ToList();
            cboTerminationCommand.SelectedItem = Config.GeneralSettings.DefaultTerminationCommand;

            cboDisplayUnitFormat.DataSource = Config.GeneralSettings.SelectableDisplayUnitFormats.Split('|').ToList();
            cboDisplayUnitFormat.SelectedItem = Config.GeneralSettings.DisplayUnitFormat;

            cboAngleUnit.DataSource = Enum.GetValues(typeof(AngleUnit));
            cboAngleUnit.SelectedItem = Calsaria.Mts.Devices.Config.GeneralSettings.AngleUnit;

            numRepetitions.Value = Math.Max(numRepetitions.Minimum, Math.Min(numRepetitions.Maximum,
                Calsaria.Mts.Devices.Config.Measuring.AutomaticMeasurementRepetitions));
            numDelayTime.Value = Math.Max(numDelayTime.Minimum, Math.Min(numDelayTime.Maximum,
                (decimal)Calsaria.Mts.Devices.Config.Measuring.AutomaticMeasurementDelayTime));

            chkShowYouCanStartMessage.Checked = Config.GeneralSettings.ShowYouCanStartWithMeasurementMessage;

            CTrace.TraceEndMethod();
        }

        /// <summary>
        /// Writes the controls' values to both configurations and saves them.
        /// </summary>
        private void SaveSettings()
        {
            CTrace.TraceStartMethod();

            Config.GeneralSettings.UseOperatingSystemLanguage = chkUseOperatingSystemLanguage.Checked;
            Config.GeneralSettings.Language = ((CultureInfo)cboLanguage.SelectedItem).TwoLetterISOLanguageName;

            if (FCalsariaINSERT.OutputApplications.SelectedItem != null)
            {
                Config.GeneralSettings.DefaultOutputApplication = FCalsariaINSERT.OutputApplications.SelectedItem.ToString();
            }
            if (cboTerminationCommand.SelectedItem != null)
            {
                Config.GeneralSettings.DefaultTerminationCommand = cboTerminationCommand.SelectedItem.ToString();
            }
            if (cboDisplayUnitFormat.SelectedItem != null)
            {
                Config.GeneralSettings.DisplayUnitFormat = cboDisplayUnitFormat.SelectedItem.ToString();
            }
            Config.GeneralSettings.ShowYouCanStartWithMeasurementMessage = chkShowYouCanStartMessage.Checked;

            Calsaria.Mts.Devices.Config.GeneralSettings.AngleUnit = (AngleUnit)cboAngleUnit.SelectedItem;
            Calsaria.Mts.Devices.Config.Measuring.AutomaticMeasurementRepetitions = (int)numRepetitions.Value;
            Calsaria.Mts.Devices.Config.Measuring.AutomaticMeasurementDelayTime = (double)numDelayTime.Value;

            Config.Save();
            Calsaria.Mts.Devices.Config.Save();

            CTrace.TraceEndMethod();
        }

        /// <summary>
        /// Handles the Click event of the cmdOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            SaveSettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Handles the Click event of the cmdCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Handles the CheckedChanged event of the chkUseOperatingSystemLanguage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void chkUseOperatingSystemLanguage_CheckedChanged(object sender, EventArgs e)
        {
            cboLanguage.Enabled = !chkUseOperatingSystemLanguage.Checked;
        }

        /// <summary>
        /// Handles the FormClosed event of the FConfig control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        private void FConfig_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                FCalsariaINSERT.OutputApplications.SelectedItem = objOutputApplication;
            }
            // The shared combo box outlives this dialog, so it must not be disposed with it.
            Controls.Remove(FCalsariaINSERT.OutputApplications);
        }
    }
}
