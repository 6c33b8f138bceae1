/*
 * Hosts one wizard page inside a Canvas. The constructor clears the saved serial-port search
 * cancel flag, gives the page the navigation callbacks and a button-enabling callback, initializes
 * the page and displays it. Clicks are forwarded to the page, and Cancel also sets the cancel flag
 * and saves the config.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Ixsato
{
    public partial class View : Canvas
    {

        private ViewBase _pg;

        public View(ViewBase pg, ViewBase.onNextClick onNext, ViewBase.onBackClick onBack, ViewBase.onCancelClick onCancel)
        {
            InitializeComponent();
            Calsaria.Mts.Devices.Config.WyBus.CancelSerialPortSearch = false;
            Calsaria.Mts.Devices.Config.Save();

            // This runs before Init so that _enabledButtons is already set if an overridden Init
            // calls SetButtonsEnable.
            pg.setWizard(onNext, onBack, onCancel, enabledButtons);
            pg.Init();

            btnCancel.Content = "Cancel";
            pnlContent.Content = pg;

            _pg = pg;
        }



        private void enabledButtons(bool next, bool back, bool cancel)
        {
            // WPF controls can only be changed on their owning thread. A call from another thread
            // is re-invoked synchronously on the dispatcher and then returns.
            if (Dispatcher.CheckAccess() == false)
            {
                Dispatcher.Invoke(new Action(delegate { enabledButtons(next, back, cancel); }));
                return;
            }
            btnNext.IsEnabled = next;
            btnBack.IsEnabled = back;
            btnCancel.IsEnabled = cancel;

            // Restores the label that BtnCancel_Click changed to "Canceling ...".
            btnCancel.Content = "Cancel";
        }



        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            btnCancel.Content = "Canceling ...";
            btnCancel.IsEnabled = false;
            _pg.Cancel();
            Calsaria.Mts.Devices.Config.WyBus.CancelSerialPortSearch = true;
            Calsaria.Mts.Devices.Config.Save();
        }
        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            _pg.Back();
        }
        private void BtnNext_Click(object sender, RoutedEventArgs e)
        {
            _pg.Next();
        }
    }
}
