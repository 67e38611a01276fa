/*
 * Binds two check boxes to a DataLoadingObjectsOptions section. LoadOptions copies the section
 * into the boxes and SaveOptions copies them back. SetDefault resets only the boxes, and the
 * section changes on the next SaveOptions.
 */
using System.Windows.Forms;
using SelsaRen.Common.UI.Controls;
using SelsaRen.DataDiff.Engine.Metadata;

namespace SelsaRen.DataDiff.UI.Controls
{
    /// <summary>The kinds of object to compare (DataLoadingObjects).</summary>
    internal class AxCompareObjects : AxOption
    {
        private readonly DataLoadingObjectsOptions m_section;
        private readonly CheckBox m_tables = new CheckBox();
        private readonly CheckBox m_views = new CheckBox();

        public AxCompareObjects(DataLoadingObjectsOptions section, OptionsChangedEvent changed)
        {
            m_section = section;
            m_tables.Text = "Tables";
            m_tables.Left = 12;
            m_views.Text = "Views";
            m_views.Left = 120;
            // Each toggle calls changed, including toggles made by LoadOptions or SetDefault
            // whenever they alter a box's state.
            m_tables.CheckedChanged += delegate { changed(); };
            m_views.CheckedChanged += delegate { changed(); };
            Controls.Add(m_tables);
            Controls.Add(m_views);
            Height = 26;
        }

        public override void LoadOptions()
        {
            m_tables.Checked = m_section.Tables;
            m_views.Checked = m_section.Views;
        }

        public override void SaveOptions()
        {
            m_section.Tables = m_tables.Checked;
            m_section.Views = m_views.Checked;
        }

        public override void SetDefault()
        {
            // Matches the initializers of DataLoadingObjectsOptions: Tables on, Views off.
            m_tables.Checked = true;
            m_views.Checked = false;
        }
    }
}
