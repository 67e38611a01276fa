// Stand-in for SQL Server Management Studio (not served): the host objects behind the real EnvDTE
// interfaces (DTE2, AddIn, Commands, Command, Windows, Window) over WinForms. Members nothing calls
// are in Unused.cs and throw NotImplementedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;

namespace SelsaRen.Stubs.Ssms
{
    /// <summary>The host application object handed to the add-in's OnConnection.</summary>
    public partial class HostDte : DTE2
    {
        public HostDte(Form mainWindow, MenuStrip menuBar)
        {
            MainForm = mainWindow;
            HostCommandBars = new HostCommandBars(this, menuBar);
            HostCommands = new HostCommands();
            HostWindows = new HostWindows(mainWindow);
        }

        public Form MainForm { get; private set; }
        public HostCommandBars HostCommandBars { get; private set; }
        public HostCommands HostCommands { get; private set; }
        public HostWindows HostWindows { get; private set; }

        public object CommandBars { get { return HostCommandBars; } }
        public Commands Commands { get { return HostCommands; } }
        public Windows Windows { get { return HostWindows; } }
        public DTE DTE { get { return this; } }
        public int LocaleID { get { return System.Globalization.CultureInfo.CurrentUICulture.LCID; } }
    }

    /// <summary>The loaded add-in: its ProgID names its commands, Object is its command target.</summary>
    public partial class HostAddIn : AddIn
    {
        public HostAddIn(string progId) { ProgID = progId; }

        public string ProgID { get; private set; }
        public object Object { get; set; }
    }

    /// <summary>The named commands of the add-ins.</summary>
    public partial class HostCommands : Commands2
    {
        private readonly List<HostCommand> commands = new List<HostCommand>();

        public int Count { get { return commands.Count; } }

        public Command AddNamedCommand2(AddIn AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, object Bitmap, ref object[] ContextUIGUIDs, int vsCommandStatusValue, int CommandStyleFlags, vsCommandControlType ControlType)
        {
            HostCommand command = new HostCommand(this, AddInInstance, AddInInstance.ProgID + "." + Name, ButtonText, Tooltip);
            commands.Add(command);
            return command;
        }

        /// <summary>The command of the given full name; like the host, throws when there is none.</summary>
        public Command Item(object index, int ID)
        {
            HostCommand found = commands.Find(c => String.Equals(c.Name, index as string, StringComparison.OrdinalIgnoreCase));
            if (found == null) throw new ArgumentException("No command named " + index);
            return found;
        }

        public IEnumerator GetEnumerator() { return commands.GetEnumerator(); }

        internal void Remove(HostCommand command) { commands.Remove(command); }
    }

    /// <summary>A named command: its controls run it through the add-in's Exec.</summary>
    public partial class HostCommand : Command
    {
        private readonly HostCommands owner;
        private readonly AddIn addIn;
        private readonly List<HostControl> controls = new List<HostControl>();

        internal HostCommand(HostCommands owner, AddIn addIn, string name, string buttonText, string tooltip)
        {
            this.owner = owner;
            this.addIn = addIn;
            Name = name;
            ButtonText = buttonText;
            Tooltip = tooltip;
        }

        public string Name { get; private set; }
        public string ButtonText { get; private set; }
        public string Tooltip { get; private set; }
        public object Bindings { get; set; }

        /// <summary>Puts a button for this command on the bar, at the 1-based position.</summary>
        public object AddControl(object Owner, int Position)
        {
            HostCommandBar bar = (HostCommandBar)Owner;
            HostControl control = new HostControl(bar, new ToolStripMenuItem(ButtonText) { ToolTipText = Tooltip }, this);
            bar.Insert(control, Position);
            controls.Add(control);
            return control;
        }

        public void Delete()
        {
            foreach (HostControl control in controls)
                control.Delete(Type.Missing);
            controls.Clear();
            owner.Remove(this);
        }

        /// <summary>What the host does on a click: asks the add-in to execute the command.</summary>
        internal void Execute()
        {
            object variantIn = null, variantOut = null;
            bool handled = false;
            ((IDTCommandTarget)addIn.Object).Exec(Name, vsCommandExecOption.vsCommandExecOptionDoDefault, ref variantIn, ref variantOut, ref handled);
        }
    }

    /// <summary>Creates tool windows; each shows as a window owned by the main window.</summary>
    public partial class HostWindows : Windows2
    {
        private readonly Form mainWindow;

        public HostWindows(Form mainWindow) { this.mainWindow = mainWindow; }

        public Window CreateToolWindow2(AddIn Addin, string Assembly, string Class, string Caption, string GuidPosition, ref object ControlObject)
        {
            Control control = (Control)System.Reflection.Assembly.LoadFrom(Assembly).CreateInstance(Class);
            Form form = new Form { Text = Caption, Owner = mainWindow, Width = 900, Height = 650 };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            ControlObject = control;
            return new HostWindow(form);
        }
    }

    /// <summary>A tool window.</summary>
    public partial class HostWindow : Window
    {
        public HostWindow(Form form) { Form = form; }

        public Form Form { get; private set; }
        public bool Visible { get { return Form.Visible; } set { Form.Visible = value; } }
        public string Caption { get { return Form.Text; } set { Form.Text = value; } }
        public void Activate() { Form.Activate(); }
        public void Close(vsSaveChanges SaveChanges) { Form.Close(); }
    }
}
