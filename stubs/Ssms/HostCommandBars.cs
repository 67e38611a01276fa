// Stand-in for SQL Server Management Studio (not served): the host objects behind the real
// Microsoft.VisualStudio.CommandBars interfaces (CommandBars, CommandBar, controls, popups) over a
// WinForms MenuStrip. Members nothing calls are in Unused.cs and throw NotImplementedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.CommandBars;

namespace SelsaRen.Stubs.Ssms
{
    /// <summary>All command bars by name: the menu bar and the bar of each popup.</summary>
    public partial class HostCommandBars : CommandBars
    {
        private readonly List<HostCommandBar> bars = new List<HostCommandBar>();

        public HostCommandBars(object application, MenuStrip menuBar)
        {
            MenuBar = new HostCommandBar(this, "MenuBar", menuBar.Items, application);
        }

        public HostCommandBar MenuBar { get; private set; }

        public CommandBar this[object Index]
        {
            get
            {
                HostCommandBar bar = bars.FirstOrDefault(b => String.Equals(b.Name, Index as string, StringComparison.OrdinalIgnoreCase));
                if (bar == null) throw new ArgumentException("No command bar named " + Index);
                return bar;
            }
        }

        internal void Register(HostCommandBar bar) { bars.Add(bar); }
    }

    /// <summary>A command bar over a WinForms item collection (the menu bar or a drop-down).</summary>
    public partial class HostCommandBar : CommandBar, CommandBarControls
    {
        private readonly HostCommandBars all;
        private readonly ToolStripItemCollection items;
        private readonly List<HostControl> controls = new List<HostControl>();

        internal HostCommandBar(HostCommandBars all, string name, ToolStripItemCollection items, object parent)
        {
            this.all = all;
            this.items = items;
            Name = name;
            Parent = parent;
            all.Register(this);
        }

        public string Name { get; set; }
        public object Parent { get; private set; }
        public CommandBarControls Controls { get { return this; } }
        public int Count { get { return controls.Count; } }
        public IEnumerator GetEnumerator() { return controls.ToList().GetEnumerator(); }
        CommandBarControl CommandBarControls.this[object Index] { get { return controls[(int)Index - 1]; } }

        /// <summary>Adds a popup (the only kind the add-in adds) before the 1-based position Before.</summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            if (!MsoControlType.msoControlPopup.Equals(Type)) throw new NotImplementedException("Only popups are served.");
            HostPopup popup = new HostPopup(this, new ToolStripMenuItem());
            Insert(popup, Before is int ? (int)Before : controls.Count + 1);
            return popup;
        }

        /// <summary>Adds an existing menu item of the host as a popup (the host's own menus).</summary>
        public HostPopup AddHostPopup(ToolStripMenuItem item, string barName)
        {
            HostPopup popup = new HostPopup(this, item);
            popup.CommandBar.Name = barName;
            controls.Add(popup);
            return popup;
        }

        internal void Insert(HostControl control, int position)
        {
            int at = Math.Max(0, Math.Min(position - 1, controls.Count));
            int itemAt = at < controls.Count ? items.IndexOf(controls[at].Item) : items.Count;
            controls.Insert(at, control);
            items.Insert(itemAt, control.Item);
        }

        internal int IndexOf(HostControl control) { return controls.IndexOf(control) + 1; }

        internal void Remove(HostControl control)
        {
            controls.Remove(control);
            items.Remove(control.Item);
        }

        internal HostCommandBar NewPopupBar(HostPopup popup, ToolStripMenuItem item)
        {
            return new HostCommandBar(all, item.Text, item.DropDownItems, popup);
        }
    }

    /// <summary>A control on a bar: a menu item; a click runs its command.</summary>
    public partial class HostControl : CommandBarControl
    {
        private readonly HostCommandBar bar;

        internal HostControl(HostCommandBar bar, ToolStripMenuItem item, HostCommand command)
        {
            this.bar = bar;
            Item = item;
            if (command != null) item.Click += delegate { command.Execute(); };
        }

        public ToolStripMenuItem Item { get; private set; }
        public string Caption { get { return Item.Text; } set { Item.Text = value; } }
        public int Index { get { return bar.IndexOf(this); } }
        public CommandBar Parent { get { return bar; } }
        public bool BeginGroup { get; set; }
        public void Delete(object Temporary) { bar.Remove(this); }
    }

    /// <summary>A popup: a menu item whose drop-down is a command bar of its own.</summary>
    public partial class HostPopup : HostControl, CommandBarPopup
    {
        private readonly HostCommandBar popupBar;

        internal HostPopup(HostCommandBar bar, ToolStripMenuItem item) : base(bar, item, null)
        {
            popupBar = bar.NewPopupBar(this, item);
        }

        public CommandBar CommandBar { get { return popupBar; } }
        public CommandBarControls Controls { get { return popupBar; } }
    }
}
