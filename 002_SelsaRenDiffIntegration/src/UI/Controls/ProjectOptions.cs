/*
 * Builds the Options tab from two groups of yes/no rows, each tied by property name to a section
 * of the Options object. Init builds the rows once Options is set; LoadOptions, SaveOptions and
 * SetDefault then pass through every group, moving values between the rows and the sections.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelsaRen.Common.UI.Controls;

namespace SelsaRen.Diff.UI.Controls
{
    /// <summary>The Options tab: groups of option rows bound to the sections of Options.</summary>
    internal class ProjectOptions : AxUserControl
    {
        private readonly List<AxGroup> m_groups = new List<AxGroup>();

        public ProjectOptions()
        {
            AutoScroll = true;
            BackColor = System.Drawing.Color.White;
            Padding = new Padding(0, 16, 0, 0);
        }

        /// <summary>Must be set before Init: the rows bind to its sections.</summary>
        public SelsaRen.Diff.Engine.Options.Options Options { get; set; }

        /// <summary>
        /// Each call adds both groups again, so Init must run only once per control.
        /// </summary>
        public void Init()
        {
            AxGroup gr = new AxGroup("Comparison options");
            // The property names here must match those of ComparisonOptions and
            // SynchronizationOptions. The defaults match those classes' initial values, so
            // SetDefault shows what a new Options holds.
            gr.Add(Option("Ignore white space", "IgnoreWhiteSpace", Options.Comparison, true, "Treats objects that differ only in white space as equal."));
            gr.Add(Option("Ignore comments", "IgnoreComments", Options.Comparison, false, "Leaves comments in object definitions out of the comparison."));
            gr.Add(Option("Ignore collations", "IgnoreCollations", Options.Comparison, false, "Leaves column collations out of the comparison."));
            gr.Add(Option("Ignore permissions", "IgnorePermissions", Options.Comparison, false, "Leaves permissions out of the comparison."));
            gr.Add(Option("Ignore extended properties", "IgnoreExtendedProperties", Options.Comparison, false, "Leaves extended properties out of the comparison."));
            Add(gr);

            gr = new AxGroup("Synchronization script");
            gr.Add(Option("Use transactions", "UseTransactions", Options.Synchronization, true, "Runs the synchronization script in a transaction that is rolled back on error."));
            gr.Add(Option("Include comments", "IncludeComments", Options.Synchronization, true, "Writes comments into the synchronization script."));
            Add(gr);

            // Sizes the control to its contents: the top padding of 16, plus every group's height,
            // plus 20. With groups 120 and 60 high, the control is 216 high.
            int height = Padding.Top;
            foreach (AxGroup group in m_groups)
                height += group.Height;
            Height = height + 20;
        }

        private AxBooleanOption Option(string text, string property, object section, bool defaultValue, string description)
        {
            // Each row reports a change to the control through SetDirty.
            return new AxBooleanOption(text, property, section, defaultValue, description, string.Empty, SetDirty);
        }

        private void Add(AxGroup gr)
        {
            m_groups.Add(gr);
            // Docked controls are laid out from the back of the z-order. Bringing each group to
            // the front puts it below the groups added before it, so the groups appear in the
            // order Init adds them.
            gr.Dock = DockStyle.Top;
            gr.Parent = this;
            gr.BringToFront();
        }

        /// <summary>Shows the values of Options; the rows are read again whatever the flag.</summary>
        public void LoadOptions(bool doPopulate)
        {
            foreach (AxGroup gr in m_groups)
                gr.LoadOptions();
        }

        public void SaveOptions()
        {
            foreach (AxGroup gr in m_groups)
                gr.SaveOptions();
        }

        /// <summary>Shows the built-in defaults; they reach Options on SaveOptions.</summary>
        public void SetDefault()
        {
            foreach (AxGroup gr in m_groups)
                gr.SetDefault();
        }
    }
}
