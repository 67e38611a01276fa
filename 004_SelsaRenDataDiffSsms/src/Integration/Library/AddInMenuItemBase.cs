using System;
using System.Drawing;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

namespace SelsaRen.DataDiff.Integration.Library
{
    /// <summary>
    /// A command of the add-in: registered with the host as "&lt;ProgID&gt;.&lt;ShortName&gt;" and shown as a
    /// button in the popup named MenuName. The host runs it through the add-in's Exec.
    /// </summary>
    public abstract class AddInMenuItemBase
    {
        /// <summary>The host application.</summary>
        protected readonly DTE2 applicationObject;

        /// <summary>The add-in that owns the command.</summary>
        protected readonly AddIn addInInstance;

        protected AddInMenuItemBase(DTE2 applicationObject, AddIn addInInstance)
        {
            this.applicationObject = applicationObject;
            this.addInInstance = addInInstance;
        }

        public abstract string ShortName { get; }
        public abstract string ButtonText { get; }
        public abstract string ToolTip { get; }
        public abstract int Bitmap { get; }
        public abstract object[] Bindings { get; }
        public abstract void Exec();
        public abstract bool DisplayCommand(UIHierarchyItem item);
        public abstract string MenuName { get; }

        /// <summary>The item's own icon, if any.</summary>
        public Image CustomIcon { get; set; }

        /// <summary>Whether a separator goes before the item.</summary>
        public virtual bool SeparatorMenu
        {
            get { return false; }
        }

        /// <summary>The full name of the command in the host.</summary>
        public string CommandName
        {
            get { return addInInstance.ProgID + "." + ShortName; }
        }

        /// <summary>Registers the command and puts its button last in the popup named MenuName.</summary>
        public void AddCommand()
        {
            Commands2 commands = (Commands2)applicationObject.Commands;
            object[] contextGuids = new object[] { };
            Command command = commands.AddNamedCommand2(addInInstance, ShortName, ButtonText, ToolTip, true, Bitmap, ref contextGuids,
                (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled,
                (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);
            if (Bindings != null)
                command.Bindings = Bindings;

            CommandBar menu = ((CommandBars)applicationObject.CommandBars)[MenuName];
            CommandBarControl control = (CommandBarControl)command.AddControl(menu, menu.Controls.Count + 1);
            control.BeginGroup = SeparatorMenu;
        }

        /// <summary>Removes the command, and with it its buttons, from the host.</summary>
        public void DeleteCommand()
        {
            applicationObject.Commands.Item(CommandName, -1).Delete();
        }
    }
}
