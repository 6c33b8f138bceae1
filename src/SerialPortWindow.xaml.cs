using System.Collections.Generic;
using System.Windows;
using Calsaria.WyBus;

namespace Ixsato
{
    /// <summary>
    /// The wizard window in which the user picks the interfaces that a full scan searches: a View
    /// around the SelectInterfaces page, with Next and Cancel.
    /// </summary>
    public partial class SerialPortWindow : Window
    {
        private SelectInterfaces pgSelectInterfaces;

        /// <summary>
        /// The interfaces chosen with Next; empty after Cancel.
        /// </summary>
        public List<WyBusInterface> scanRanges = new List<WyBusInterface>();

        public SerialPortWindow(List<WyBusInterface> lstInterfaces, string strProductName, string strProductVersion)
        {
            InitializeComponent();
            Title = strProductName + " V" + strProductVersion;

            pgSelectInterfaces = new SelectInterfaces(lstInterfaces);
            // There is no page to go back to, so Back stays disabled.
            Content = new View(pgSelectInterfaces, OnNext, null, OnCancel);
        }

        /// <summary>
        /// Called after SelectInterfaces.Next has saved the chosen ports.
        /// </summary>
        private void OnNext()
        {
            scanRanges = pgSelectInterfaces.SelectedInterfaces;
            Close();
        }

        /// <summary>
        /// Called by View's Cancel, which then sets CancelSerialPortSearch.
        /// </summary>
        private void OnCancel()
        {
            Close();
        }
    }
}
