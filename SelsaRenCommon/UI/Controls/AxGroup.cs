using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaRen.Common.UI.Controls
{
    /// <summary>One option row of an AxGroup, bound to a section of a project's options.</summary>
    public abstract class AxOption : UserControl
    {
        public abstract void LoadOptions();
        public abstract void SaveOptions();
        public abstract void SetDefault();

        public virtual bool CheckOptions()
        {
            return true;
        }

        protected static object GetValue(object section, string property)
        {
            return section.GetType().GetProperty(property).GetValue(section, null);
        }

        protected static void SetValue(object section, string property, object value)
        {
            section.GetType().GetProperty(property).SetValue(section, value, null);
        }
    }

    /// <summary>A titled group of option rows, stacked top to bottom.</summary>
    public class AxGroup : Panel
    {
        private readonly List<AxOption> m_options = new List<AxOption>();
        private readonly Label m_header = new Label();
        private readonly ToolTip m_toolTip = new ToolTip();

        public AxGroup(string text)
        {
            BackColor = Color.White;
            m_header.Text = text;
            m_header.Font = new Font(Font, FontStyle.Bold);
            m_header.Dock = DockStyle.Top;
            m_header.Height = 22;
            Controls.Add(m_header);
            Height = m_header.Height + 8;
        }

        public void Add(AxOption option)
        {
            m_options.Add(option);
            option.Dock = DockStyle.Top;
            Controls.Add(option);
            // WinForms docks the highest child index first, so index 0 lands at the bottom: each new
            // row goes below the earlier ones, and the header, added first, stays on top.
            Controls.SetChildIndex(option, 0);
            Height += option.Height;
        }

        /// <summary>Puts an info mark with the given tooltip at x = left in the header.</summary>
        public void AddTooltip(string caption, string text, int left)
        {
            Label info = new Label();
            info.Text = "(?)";
            info.AutoSize = true;
            info.Left = left;
            m_header.Controls.Add(info);
            m_toolTip.ToolTipTitle = caption;
            m_toolTip.SetToolTip(info, text);
        }

        public bool CheckOptions()
        {
            foreach (AxOption option in m_options)
                if (!option.CheckOptions())
                    return false;
            return true;
        }

        public void SaveOptions()
        {
            foreach (AxOption option in m_options)
                option.SaveOptions();
        }

        public void LoadOptions()
        {
            foreach (AxOption option in m_options)
                option.LoadOptions();
        }

        public void SetDefault()
        {
            foreach (AxOption option in m_options)
                option.SetDefault();
        }
    }

    /// <summary>
    /// A check box bound by name to a bool property of an options section. An inverted option
    /// shows the opposite of the property (for the Suppress… properties).
    /// </summary>
    public class AxBooleanOption : AxOption
    {
        private readonly CheckBox m_check = new CheckBox();
        private readonly string m_property;
        private readonly object m_section;
        private readonly bool m_default;
        private readonly bool m_inverted;
        private OptionsChangedEvent m_changed;

        public AxBooleanOption(string text, string property, object section, bool defaultValue, string description, string helpLink, bool inverted)
        {
            m_property = property;
            m_section = section;
            m_default = defaultValue;
            m_inverted = inverted;
            m_check.Text = text;
            m_check.Dock = DockStyle.Fill;
            m_check.Padding = new Padding(12, 0, 0, 0);
            m_check.CheckedChanged += delegate { if (m_changed != null) m_changed(); };
            new ToolTip().SetToolTip(m_check, description);
            Height = 22;
            Controls.Add(m_check);
        }

        public AxBooleanOption(string text, string property, object section, bool defaultValue, string description, string helpLink, OptionsChangedEvent changed)
            : this(text, property, section, defaultValue, description, helpLink, false)
        {
            m_changed = changed;
        }

        public override void LoadOptions()
        {
            m_check.Checked = (bool)GetValue(m_section, m_property) != m_inverted;
        }

        public override void SaveOptions()
        {
            SetValue(m_section, m_property, m_check.Checked != m_inverted);
        }

        public override void SetDefault()
        {
            m_check.Checked = m_default;
        }
    }
}
