using System;
using System.Windows.Forms;
using SelsaRen.Diff.Integration;
using SelsaRen.Diff.Integration.UI.Controls.Compare;

namespace SelsaRen.Diff.Example
{
    /// <summary>
    /// A window hosting the schema compare panel, as a host program would:
    /// DiffExample.exe [server database login password] pre-fills both sides with that database.
    /// </summary>
    public static class DiffExample
    {
        public static Form CreateWindow(string[] args)
        {
            IntegrationCompareControl control = new IntegrationCompareControl();
            if (args.Length >= 4)
            {
                control.SetSourceDatabase(DiffSessionEx.Init(args[0], args[1], false, args[2], args[3], false));
                control.SetDestinationDatabase(DiffSessionEx.Init(args[0], args[1], false, args[2], args[3], false));
            }
            Form form = new Form { Text = "SelsaRen Diff - Compare", Width = 760, Height = 460 };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            return form;
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(CreateWindow(args));
        }
    }
}
