using System;
using System.Windows.Forms;
using Calsaria.Mts;

namespace Ixsato
{
    /// <summary>
    /// The licence maintenance dialog: shows what the program knows of its licence.
    /// </summary>
    public partial class FLicenceMaintenance : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FLicenceMaintenance"/> class.
        /// </summary>
        public FLicenceMaintenance()
        {
            InitializeComponent();

            Text = Translation.txt_licence_maintenance;
            cmdClose.Text = Translation.txt_close;
            ShowLicence();
        }

        /// <summary>
        /// Shows the protection type and the state of the licence found by Program.CheckLicence.
        /// </summary>
        private void ShowLicence()
        {
            CTrace.TraceStartMethod();

            txtProtectionType.Text = Config.GeneralSettings.ProtectionType.ToString();

            if (Program.objWyBusLicense != null)
            {
                // A bus licence was accepted: it names the licensed application.
                txtLicence.Text = "valid (" + Program.objWyBusLicense.Application + ")";
            }
            else if (Program.objLicence != null)
            {
                txtLicence.Text = Program.objLicence.CheckLicence(false, false) ? "valid" : "not valid";
                txtProductKey.Text = Program.objLicence.HasValidProductKey ? "yes" : "no";
                txtExpiryDate.Text = Program.objLicence.ExpiryDate == DateTime.MinValue ? "-" : Program.objLicence.ExpiryDate.ToShortDateString();
            }
            else
            {
                txtLicence.Text = "not valid";
            }

            CTrace.TraceEndMethod();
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
    }
}
