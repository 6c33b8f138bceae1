// Stand-in for the maker's Calsaria.Mts.Controls library: the small wait and message windows
// that the program shows. Written from the program's calls.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Calsaria.Mts.Controls
{
    /// <summary>
    /// A small modeless wait window with a text and, when cancelable, a Cancel button.
    /// </summary>
    public class FInfo : Form
    {
        public FInfo(string strText, bool blnCancelable)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, blnCancelable ? 110 : 70);
            Text = Application.ProductName;
            Controls.Add(new Label() { Text = strText, Location = new Point(12, 12), Size = new Size(336, 46) });
            if (blnCancelable)
            {
                Button cmdCancel = new Button() { Text = "Cancel", Location = new Point(273, 72), Size = new Size(75, 28) };
                cmdCancel.Click += delegate { IsCanceled = true; };
                Controls.Add(cmdCancel);
            }
        }

        /// <summary>
        /// True once the user pressed Cancel.
        /// </summary>
        public bool IsCanceled { get; private set; }
    }

    /// <summary>
    /// A small dialog with a text and an OK button.
    /// </summary>
    public class FInfoEx : Form
    {
        public FInfoEx(string strText)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 110);
            Text = Application.ProductName;
            Controls.Add(new Label() { Text = strText, Location = new Point(12, 12), Size = new Size(336, 56) });
            Button cmdOk = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(273, 72), Size = new Size(75, 28) };
            Controls.Add(cmdOk);
            AcceptButton = cmdOk;
        }
    }

    public static class CControls
    {
        /// <summary>
        /// Waits the given time; a negative time does not wait. While it waits, a small window
        /// shows the two texts and the progress.
        /// </summary>
        /// <returns>true when the user pressed ESC in the window and blnCancelable is set.</returns>
        public static bool Sleep(TimeSpan tsTime, bool blnShowProgress, bool blnCancelable, string strText, string strText2)
        {
            if (tsTime <= TimeSpan.Zero) return false;

            bool blnCanceled = false;
            Form frm = null;
            ProgressBar prg = null;
            if (blnShowProgress)
            {
                frm = new Form()
                {
                    FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.CenterScreen,
                    ClientSize = new Size(320, 90), KeyPreview = true, TopMost = true, Text = Application.ProductName
                };
                frm.Controls.Add(new Label() { Text = strText, Location = new Point(10, 8), Size = new Size(300, 20) });
                frm.Controls.Add(new Label() { Text = strText2, Location = new Point(10, 30), Size = new Size(300, 20) });
                prg = new ProgressBar() { Location = new Point(10, 56), Size = new Size(300, 20), Maximum = 1000 };
                frm.Controls.Add(prg);
                frm.KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape && blnCancelable) blnCanceled = true; };
                frm.Show();
            }

            Stopwatch objWatch = Stopwatch.StartNew();
            while (objWatch.Elapsed < tsTime && !blnCanceled)
            {
                if (prg != null) prg.Value = (int)Math.Min(1000, 1000 * objWatch.Elapsed.TotalMilliseconds / tsTime.TotalMilliseconds);
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }

            if (frm != null)
            {
                frm.Close();
                frm.Dispose();
            }
            return blnCanceled;
        }
    }
}
