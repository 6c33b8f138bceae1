using System.Windows.Forms;

namespace Ixsato
{
    /// <summary>
    /// The splash screen shown while the program starts: the product's logo, name and version.
    /// </summary>
    public partial class FSplash : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FSplash"/> class.
        /// </summary>
        public FSplash()
        {
            InitializeComponent();

            lblProductName.Text = Application.ProductName;
            lblVersion.Text = "V" + Application.ProductVersion;
        }
    }
}
