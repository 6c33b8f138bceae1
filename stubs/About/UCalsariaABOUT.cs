// Stand-in for the maker's calsariaABOUTWpf library: the About window. Written from the
// program's calls. WPF does not run under Mono.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Calsaria.Mts;

namespace calsariaABOUTWpf
{
    /// <summary>
    /// Lists each application's name, version and company, with a check box that switches the
    /// trace on and off.
    /// </summary>
    public class UCalsariaABOUT : Window
    {
        private readonly CheckBox chkTrace = new CheckBox() { Content = "Trace", Margin = new Thickness(0, 10, 0, 0) };

        public event EventHandler TraceEnabledChanged;

        public UCalsariaABOUT(List<CApplicationInformation> lstApplications)
        {
            Title = "About";
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            StackPanel pnlContent = new StackPanel() { Margin = new Thickness(12) };
            foreach (CApplicationInformation objApplication in lstApplications)
            {
                pnlContent.Children.Add(new TextBlock() { Text = objApplication.Name + " V" + objApplication.Version + ", " + objApplication.Company });
            }
            chkTrace.Checked += (s, e) => TraceEnabledChanged?.Invoke(this, EventArgs.Empty);
            chkTrace.Unchecked += (s, e) => TraceEnabledChanged?.Invoke(this, EventArgs.Empty);
            pnlContent.Children.Add(chkTrace);
            Button cmdClose = new Button() { Content = "Close", IsCancel = true, Margin = new Thickness(0, 10, 0, 0) };
            cmdClose.Click += (s, e) => Close();
            pnlContent.Children.Add(cmdClose);
            Content = pnlContent;
        }

        public bool TraceEnabled
        {
            get { return chkTrace.IsChecked == true; }
        }
    }
}
