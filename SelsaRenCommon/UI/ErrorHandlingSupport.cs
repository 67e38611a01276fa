using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.Misc;

namespace SelsaRen.Common.UI
{
    /// <summary>Reports an unexpected exception to the user: message, details and where to ask for help.</summary>
    public static class ErrorHandlingSupport
    {
        /// <summary>Whether the report offers to end the application; a host's add-in turns it off.</summary>
        public static bool AllowTerminateApplication = true;

        /// <summary>Shows the exception and the details (environment text) in a modal dialog.</summary>
        /// <param name="canContinue">Whether the report offers to go on.</param>
        public static void DisplayException(Exception ex, bool canContinue, string version, string forumLink, string details)
        {
            using (Form form = new Form())
            {
                form.Text = ProductInfo.ProductName + (String.IsNullOrEmpty(version) ? "" : " " + version) + " - Error";
                form.ClientSize = new Size(520, 340);
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowInTaskbar = false;

                TextBox text = new TextBox { Name = "txtDetails", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
                text.Text = ex.Message + Environment.NewLine + Environment.NewLine + details
                    + Environment.NewLine + Environment.NewLine + ex;
                Label intro = new Label { Dock = DockStyle.Top, Height = 32, Text = "An unexpected error occurred. If it goes on, please report it on the support forum." };
                LinkLabel link = new LinkLabel { Dock = DockStyle.Top, Height = 20, Text = forumLink };
                link.LinkClicked += delegate { Process.Start(forumLink); };
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                if (canContinue)
                    buttons.Controls.Add(new Button { Text = "Continue", DialogResult = DialogResult.OK });
                if (AllowTerminateApplication)
                    buttons.Controls.Add(new Button { Text = "Terminate", DialogResult = DialogResult.Abort });

                form.Controls.Add(text);
                form.Controls.Add(link);
                form.Controls.Add(intro);
                form.Controls.Add(buttons);
                if (form.ShowDialog() == DialogResult.Abort)
                    Application.Exit();
            }
        }
    }
}
