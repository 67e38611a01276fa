/*
 * Provides two option rows for a DataSynchronizationOptions section: the date format of the
 * synchronization script and its batching. Each row's LoadOptions fills its controls from the
 * section, and SaveOptions writes them back. SetDefault changes only the controls, so the section
 * keeps its values until the next SaveOptions.
 */
using System.Windows.Forms;
using SelsaRen.Common.UI.Controls;
using SelsaRen.DataDiff.Engine;

namespace SelsaRen.DataDiff.UI.Controls.Synchronize
{
    /// <summary>The date format of the synchronization script (DataSynchronization.DateFormat).</summary>
    internal class AxDateFormatOption : AxOption
    {
        /// <summary>
        /// Equal to the initializer of DataSynchronizationOptions.DateFormat, so SetDefault and a
        /// new section agree.
        /// </summary>
        private const string DefaultFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private readonly DataSynchronizationOptions m_section;
        private readonly ComboBox m_format = new ComboBox();

        public AxDateFormatOption(DataSynchronizationOptions section)
        {
            m_section = section;
            Label label = new Label { Text = "Date format:", AutoSize = true, Left = 16, Top = 4 };
            m_format.Left = 120;
            m_format.Width = 200;
            m_format.Items.AddRange(new object[] { DefaultFormat, "yyyyMMdd HH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ss.fff" });
            Controls.Add(label);
            Controls.Add(m_format);
            Height = 26;
        }

        public override void LoadOptions()
        {
            // Setting Text rather than selecting an item lets a format outside the three listed
            // ones appear, and SaveOptions keeps whatever text was typed.
            m_format.Text = m_section.DateFormat;
        }

        public override void SaveOptions()
        {
            m_section.DateFormat = m_format.Text;
        }

        public override void SetDefault()
        {
            m_format.Text = DefaultFormat;
        }
    }

    /// <summary>Whether and how the synchronization script is split into batches.</summary>
    internal class AxBatching : AxOption
    {
        private const int DefaultBatchSize = 1000;
        private readonly DataSynchronizationOptions m_section;
        private readonly CheckBox m_useBatching = new CheckBox();
        private readonly NumericUpDown m_batchSize = new NumericUpDown();

        public AxBatching(DataSynchronizationOptions section)
        {
            m_section = section;
            m_useBatching.Text = "Statements per batch:";
            m_useBatching.Left = 12;
            m_useBatching.Width = 150;
            m_batchSize.Left = 170;
            m_batchSize.Minimum = 1;
            m_batchSize.Maximum = 1000000;
            m_useBatching.CheckedChanged += delegate { m_batchSize.Enabled = m_useBatching.Checked; };
            Controls.Add(m_useBatching);
            Controls.Add(m_batchSize);
            Height = 26;
        }

        public override void LoadOptions()
        {
            m_useBatching.Checked = m_section.UseBatching;
            // NumericUpDown throws when Value falls outside Minimum and Maximum, so the saved
            // BatchSize must lie between 1 and 1,000,000; the default 1000 does.
            m_batchSize.Value = m_section.BatchSize;
            // Enabled is set directly because CheckedChanged fires only on a change, so loading an
            // unchanged Checked value would not update it.
            m_batchSize.Enabled = m_useBatching.Checked;
        }

        public override void SaveOptions()
        {
            m_section.UseBatching = m_useBatching.Checked;
            m_section.BatchSize = (int)m_batchSize.Value;
        }

        public override void SetDefault()
        {
            m_useBatching.Checked = false;
            m_batchSize.Value = DefaultBatchSize;
        }
    }
}
