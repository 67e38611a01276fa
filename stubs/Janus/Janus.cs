// Stand-in for the Janus.Windows.* WinForms suite, a commercial control library that no registry serves.
// Thin subclasses of the matching WinForms controls with only the members the product's code calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Janus.Windows.UI
{
    public enum VisualStyle { Standard, Office2003 }
    public enum InheritableBoolean { Default, True, False }
}

namespace Janus.Windows.EditControls
{
    using Janus.Windows.UI;
    using Janus.Windows.UI.CommandBars;

    public enum FrameStyle { Top, None, NoBorders, NoBorder }
    public enum ButtonStyle { PushButton, DropDown, SplitButton }

    public class UIButton : Button
    {
        public ButtonStyle ButtonStyle { get; set; }
        public UIContextMenu DropDownContextMenu { get; set; }
        public VisualStyle VisualStyle { get; set; }

        /// <summary>A drop-down button opens its context menu instead of raising Click.</summary>
        protected override void OnClick(EventArgs e)
        {
            if (ButtonStyle == ButtonStyle.DropDown && DropDownContextMenu != null)
                DropDownContextMenu.Show(this, new System.Drawing.Point(0, Height));
            else
                base.OnClick(e);
        }
    }

    public class UICheckBox : CheckBox
    {
    }

    /// <summary>A scrollable panel that draws its caption at the top.</summary>
    public class UIGroupBox : Panel, ISupportInitialize
    {
        public FrameStyle FrameStyle { get; set; }

        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(e.Graphics, Text, Font, new System.Drawing.Point(0, 0), ForeColor);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Janus.Windows.UI.Tab
{
    public class UITab : TabControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UITabPage : TabPage
    {
        public string Key { get; set; }
    }
}

namespace Janus.Windows.UI.CommandBars
{
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(UICommand command) { Command = command; }
        public UICommand Command { get; private set; }
    }

    public class UICommand : Component
    {
        public UICommand(string key) { Key = key; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class UICommandCollection : List<UICommand>
    {
        public UICommand this[string key] { get { return Find(c => c.Key == key); } }
    }

    public class UIContextMenuCollection : List<UIContextMenu>
    {
    }

    public class UIRebar : Panel, ISupportInitialize
    {
        public UICommandManager CommandManager { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UICommandManager : Component, ISupportInitialize
    {
        public UICommandManager(IContainer container) { if (container != null) container.Add(this); }
        public UIRebar BottomRebar { get; set; }
        public UIRebar TopRebar { get; set; }
        public UIRebar LeftRebar { get; set; }
        public UIRebar RightRebar { get; set; }
        public UICommandCollection Commands { get; } = new UICommandCollection();
        public UIContextMenuCollection ContextMenus { get; } = new UIContextMenuCollection();
        public Control ContainerControl { get; set; }
        public Guid Id { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public event CommandEventHandler CommandClick;
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Raises CommandClick for the manager's command that has the given key.</summary>
        public void OnCommandClick(string key)
        {
            UICommand command = Commands[key];
            if (command != null && CommandClick != null)
                CommandClick(this, new CommandEventArgs(command));
        }
    }

    /// <summary>A context menu whose items are the manager's commands, linked by key.</summary>
    public class UIContextMenu : Component, ISupportInitialize
    {
        public UICommandManager CommandManager { get; set; }
        public UICommandCollection Commands { get; } = new UICommandCollection();
        public string Key { get; set; }
        public InheritableBoolean UseThemes { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        public ContextMenuStrip Show(Control control, System.Drawing.Point position)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (UICommand item in Commands)
            {
                UICommand command = CommandManager == null ? null : CommandManager.Commands[item.Key];
                string key = item.Key;
                strip.Items.Add(item.Text ?? (command != null ? command.Text : key), null,
                    delegate { CommandManager.OnCommandClick(key); });
            }
            strip.Show(control, position);
            return strip;
        }
    }
}
