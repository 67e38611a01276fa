// Stand-in for the Janus.Windows.* WinForms suite, a commercial control library that no registry serves.
// Thin subclasses of the matching WinForms controls with only the members the product's code calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Janus.Windows.UI
{
    /// <summary>
    /// Every VisualStyle property in this stub is only stored and changes no drawing, whereas Janus
    /// controls paint themselves according to the chosen style.
    /// </summary>
    public enum VisualStyle { Standard, Office2003 }
    public enum InheritableBoolean { Default, True, False }
    public enum AlphaMode { Opaque, UseAlpha, UseFormattingStyle }
}

namespace Janus.Windows.EditControls
{
    using Janus.Windows.UI;
    using Janus.Windows.UI.CommandBars;

    public enum FrameStyle { Top, None, NoBorders, NoBorder }
    public enum ButtonStyle { PushButton, DropDown, SplitButton }
    public enum ComboStyle { Combo, DropDownList }
    public enum TextAlignment { Near, Center, Far }

    /// <summary>Colours and transparency of an item or box; held, not drawn.</summary>
    public class FormatStyle
    {
        public System.Drawing.Color ForeColor { get; set; }
        public int Alpha { get; set; }
        public AlphaMode ForeColorAlphaMode { get; set; }
    }

    /// <summary>An item of a UIComboBox: shown as Text, selected by Value.</summary>
    public class UIComboBoxItem
    {
        public UIComboBoxItem(string text, object value) { Text = text; Value = value; }
        public string Text { get; set; }
        public object Value { get; set; }
        public System.Drawing.Image Image { get; set; }
        public FormatStyle FormatStyle { get; } = new FormatStyle();
        public override string ToString() { return Text; }
    }

    public class UIComboBoxItemCollection
    {
        private readonly ComboBox.ObjectCollection m_items;
        internal UIComboBoxItemCollection(ComboBox.ObjectCollection items) { m_items = items; }
        public int Count { get { return m_items.Count; } }
        public UIComboBoxItem this[int index] { get { return (UIComboBoxItem)m_items[index]; } }
        public void Clear() { m_items.Clear(); }
        public UIComboBoxItem Add(object value) { return Add(Convert.ToString(value), value); }

        public UIComboBoxItem Add(string text, object value)
        {
            UIComboBoxItem item = new UIComboBoxItem(text, value);
            m_items.Add(item);
            return item;
        }
    }

    /// <summary>A combo box of UIComboBoxItems; SelectedValue is the selected item's Value.</summary>
    public class UIComboBox : ComboBox
    {
        public UIComboBox() { Items = new UIComboBoxItemCollection(base.Items); }
        public new UIComboBoxItemCollection Items { get; private set; }
        public FormatStyle ItemsFormatStyle { get; } = new FormatStyle();

        public ComboStyle ComboStyle
        {
            get { return DropDownStyle == ComboBoxStyle.DropDownList ? ComboStyle.DropDownList : ComboStyle.Combo; }
            set { DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public new object SelectedValue
        {
            get { UIComboBoxItem item = SelectedItem as UIComboBoxItem; return item == null ? null : item.Value; }
            set
            {
                int index = -1;
                for (int i = 0; i < Items.Count && index < 0; i++)
                    if (Equals(Items[i].Value, value))
                        index = i;
                SelectedIndex = index;
            }
        }
    }

    public class UIButton : Button
    {
        public ButtonStyle ButtonStyle { get; set; }
        public UIContextMenu DropDownContextMenu { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public bool HighlightActiveButton { get; set; }
        public TextAlignment TextVerticalAlignment { get; set; }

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
        /// <summary>
        /// Janus's group box draws its border according to FrameStyle; this stub stores the value
        /// and draws no frame, only the caption text at the top left.
        /// </summary>
        public FrameStyle FrameStyle { get; set; }
        public FormatStyle FormatStyle { get; } = new FormatStyle();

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
        public InheritableBoolean DefaultItem { get; set; }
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
        /// <summary>
        /// The rebar properties are only stored: no toolbars or menus are built from Commands,
        /// whereas Janus's command manager lays out its command bars in these rebars.
        /// </summary>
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
        public event CommandEventHandler CommandClick;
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
                    delegate { OnCommandClick(item); CommandManager.OnCommandClick(key); });
            }
            strip.Show(control, position);
            return strip;
        }

        private void OnCommandClick(UICommand item)
        {
            if (CommandClick != null)
                CommandClick(this, new CommandEventArgs(item));
        }
    }
}

namespace Janus.Windows.GridEX
{
    public enum InheritableBoolean { Default, True, False }
    public enum CellToolTip { Default, Disabled }
    public enum ButtonAppearance { Regular, Flat }
    public enum TabKeyBehavior { ControlNavigation, NextControl }
    public enum View { TableView, CardView }
    public enum TextAlignment { Near, Center, Far }

    /// <summary>
    /// A grid's layout as "Name=Value" pairs split by ';'. This stand-in reads one: Columns, the
    /// names of the columns to show, split by ','.
    /// </summary>
    public class GridEXLayout
    {
        public string LayoutString { get; set; }

        public string[] Columns
        {
            get
            {
                foreach (string pair in (LayoutString ?? string.Empty).Split(';'))
                    if (pair.StartsWith("Columns=", StringComparison.Ordinal))
                        return pair.Substring("Columns=".Length).Split(',');
                return null;
            }
        }
    }

    public class EditorsControlStyle
    {
        public ButtonAppearance ButtonAppearance { get; set; }
    }

    /// <summary>A read-only data grid; the card settings are held, not drawn.</summary>
    public class GridEX : DataGridView
    {
        public GridEX() { RowHeadersVisible = false; AllowUserToAddRows = false; }
        public bool AllowCardSizing { get; set; }
        /// <summary>
        /// Setting Default reads back as True here, because the value is kept only as ReadOnly;
        /// Janus's property returns the value that was set.
        /// </summary>
        public InheritableBoolean AllowEdit { get { return ReadOnly ? InheritableBoolean.False : InheritableBoolean.True; } set { ReadOnly = value == InheritableBoolean.False; } }
        public bool CardBorders { get; set; }
        public bool CardHeaders { get; set; }
        public int CardSpacing { get; set; }
        public int CardWidth { get; set; }
        public CellToolTip CellToolTip { get; set; }
        public bool CenterSingleCard { get; set; }
        public bool ColumnAutoResize { get; set; }
        public GridEXLayout DesignTimeLayout { get; set; }
        public EditorsControlStyle EditorsControlStyle { get; } = new EditorsControlStyle();
        public bool GroupByBoxVisible { get; set; }
        public bool ShowEmptyFields { get; set; }
        public TabKeyBehavior TabKeyBehavior { get; set; }
        public View View { get; set; }

        /// <summary>Builds the columns from DataSource and DataMember, showing those the layout names.</summary>
        public void RetrieveStructure()
        {
            AutoGenerateColumns = true;
            string[] shown = DesignTimeLayout == null ? null : DesignTimeLayout.Columns;
            foreach (DataGridViewColumn column in Columns)
                column.Visible = shown == null || Array.IndexOf(shown, column.Name) >= 0;
        }
    }
}

namespace Janus.Windows.GridEX.EditControls
{
    public class EditBox : TextBox
    {
        public TextAlignment TextAlignment { get; set; }
    }
}
