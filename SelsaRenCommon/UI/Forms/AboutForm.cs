/*
 * Builds and shows a modal About dialog that stacks an optional banner, the product name, the
 * version, the company and an optional extra line top to bottom, above an OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.Misc;

namespace SelsaRen.Common.UI.Forms
{
    /// <summary>The About box: product name, version and company, with an optional banner and extra text.</summary>
    public class AboutForm : Form
    {
        /// <summary>
        /// Private, so the dialog can only be opened through Show, which also disposes it.
        /// </summary>
        private AboutForm(Image banner, string extra, int minorVersion)
        {
            Version version = ProductInfo.Version;
            Text = "About " + ProductInfo.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 170);

            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
            if (banner != null)
                panel.Controls.Add(new PictureBox { Image = banner, SizeMode = PictureBoxSizeMode.AutoSize });
            panel.Controls.Add(new Label { Name = "lblProduct", AutoSize = true, Font = new Font(Font, FontStyle.Bold), Text = ProductInfo.ProductName });
            // The major number comes from ProductInfo and the minor from the argument; for
            // example, Major 5 with minorVersion 2 shows "Version 5.2".
            panel.Controls.Add(new Label { Name = "lblVersion", AutoSize = true, Text = String.Format("Version {0}.{1}", version.Major, minorVersion) });
            panel.Controls.Add(new Label { AutoSize = true, Text = "© " + ProductInfo.CompanyName });
            if (!String.IsNullOrEmpty(extra))
                panel.Controls.Add(new Label { AutoSize = true, Text = extra });
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            panel.Controls.Add(ok);
            // OK serves as both accept and cancel button, so Enter and Esc each close the dialog.
            AcceptButton = CancelButton = ok;
            Controls.Add(panel);
        }

        /// <summary>Shows the About box modally over the owner.</summary>
        public static void Show(IWin32Window owner, Image banner, string extra, int minorVersion)
        {
            // Blocks until the dialog closes, then disposes it.
            using (AboutForm form = new AboutForm(banner, extra, minorVersion))
                form.ShowDialog(owner);
        }
    }
}
