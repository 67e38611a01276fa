/*
 * Builds a scrolling settings panel of option groups bound to sections of an engine options
 * object, and fans validate, save, load and reset calls out to each group. Options must be
 * assigned before Init, which reads its sections to create the groups and then sizes the panel to
 * fit them. The data comparison and object type options report changes through callbacks that mark
 * the control dirty. The case-in-names option also saves every group and raises IgnoreCaseInNames.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelsaRen.Common.UI.Controls;
using SelsaRen.DataDiff.UI.Controls.Synchronize;

namespace SelsaRen.DataDiff.UI.Controls
{
    internal class ProjectOptions : AxUserControl
    {
        private System.ComponentModel.IContainer components;
        private AxDateFormatOption m_dateFormatOption;
        /// <summary>
        /// Holds the groups in the order Init creates them. CheckOptions, SaveOptions, LoadOptions
        /// and SetDefault walk this list in that order, and Init sums the groups' heights from it.
        /// </summary>
        private List<AxGroup> m_groups = new List<AxGroup>();
        /// <summary>
        /// Init dereferences this for every group it builds, so calling Init before the Options
        /// setter throws NullReferenceException.
        /// </summary>
        private Engine.Options m_options;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ProjectOptions
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = System.Drawing.Color.White;
            Name = "ProjectOptions";
            Padding = new Padding(0, 16, 0, 0);
            Size = new System.Drawing.Size(573, 483);
            ResumeLayout(false);

        }

        public ProjectOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised only from CompareOptionsChangedCallbackEx, which is wired to the
        /// ignore-case-in-names option alone.
        /// </summary>
        internal delegate void IgnoreCaseInNamesDelegate();
        internal event IgnoreCaseInNamesDelegate IgnoreCaseInNames;

        public SelsaRen.DataDiff.Engine.Options Options
        {
            set { m_options = value; }
            get { return m_options; }
        }

        /// <summary>
        /// Passed as the change callback to the data comparison options and to the object type
        /// list, so any of them marks the control dirty.
        /// </summary>
        public void CompareOptionsChangedCallback()
        {
            SetDirty();
        }

        /// <summary>
        /// Groups are saved before the event fires, so the controls' current values are written
        /// back before any subscriber runs. The null check keeps the call from throwing when nobody
        /// has subscribed.
        /// </summary>
        public void CompareOptionsChangedCallbackEx()
        {
            SaveOptions();
            SetDirty();
            if (IgnoreCaseInNames != null)
            {
                IgnoreCaseInNames();
            }
        }

        public void Init()
        {
            // The first group built is given tab index 6, and each later group gets one less, down
            // to 1 for the object types group.
            AxGroup gr = new AxGroup(Properties.ControlStrings.OptionalScriptElements);
            gr.Add(new AxBooleanOption(Properties.ControlStrings.ScriptHeader,
                "SuppressScriptHeader",
                m_options.CommonOutputScript,
                true,
                Properties.ControlStrings.ScriptHeaderDesc,
                string.Empty,
                true));

            gr.Add(new AxBooleanOption(Properties.ControlStrings.Comments,
                "SuppressComments",
                m_options.CommonOutputScript,
                true,
                Properties.ControlStrings.CommentsDesc,
                string.Empty,
                true));

            gr.Add(new AxBooleanOption(Properties.ControlStrings.PrintStatements,
                "SuppressPrintStatements",
                m_options.CommonOutputScript,
                true,
                Properties.ControlStrings.PrintStatementsDesc,
                string.Empty,
                true));


            Add(gr, 6);

            // Every option in this group reads and writes the DataSynchronization section,
            // including the date format control.
            gr = new AxGroup(Properties.ControlStrings.DatabaseConfiguration);
            gr.Add(new AxBooleanOption(Properties.ControlStrings.DisableForeignKeysAndTriggers,
                "DisableFKsAndTriggers",
                m_options.DataSynchronization,
                true,
                Properties.ControlStrings.DisableForeignKeysAndTriggersDesc,
                string.Empty,
                false));

            gr.Add(new AxBooleanOption(Properties.ControlStrings.DropNotUniqueIndexes,
                "DropPKsIndexesAndUniques",
                m_options.DataSynchronization,
                false,
                Properties.ControlStrings.DropNotUniqueIndexesDesc,
                string.Empty,
                false));

            gr.Add(new AxBooleanOption(Properties.ControlStrings.DisableCheckConstraints,
                "DisableChecks",
                m_options.DataSynchronization,
                true,
                Properties.ControlStrings.DisableCheckConstraintsDesc,
                string.Empty,
                false));

            this.m_dateFormatOption = new AxDateFormatOption(
                    m_options.DataSynchronization);
            gr.Add(m_dateFormatOption);

            Add(gr, 5);

            gr = new AxGroup(Properties.ControlStrings.Batching);
            // Attaches help text to the group header. The number is passed through as given.
            gr.AddTooltip("Batching", Properties.ControlStrings.BatchingDesc, 110);
            gr.Add(new AxBatching(m_options.DataSynchronization));
            Add(gr, 4);


            gr = new AxGroup(Properties.ControlStrings.Transactions);
            gr.Add(new AxBooleanOption(Properties.ControlStrings.IncludeTransactionHandling,
                "IncludeError",
                m_options.CommonGeneral,
                true,
                Properties.ControlStrings.IncludeTransactionHandlingDesc,
                string.Empty,
                false));

            Add(gr, 3);


            gr = new AxGroup(Properties.ControlStrings.DataComparisonOptions);
            // Unlike the earlier groups, these options end with a change callback instead of a
            // bool, so toggling one marks the control dirty.
            gr.Add(new AxBooleanOption(Properties.ControlStrings.IgnoreROWGUIDColumns,
                "IgnoreGuid",
                m_options.DataComparison,
                true,
                Properties.ControlStrings.IgnoreROWGUIDColumnsDesc,
                string.Empty,
                CompareOptionsChangedCallback));


            gr.Add(new AxBooleanOption(Properties.ControlStrings.IgnoreBLOBColumns,
                "IgnoreBlob",
                m_options.DataComparison,
                true,
                Properties.ControlStrings.IgnoreBLOBColumnsDesc,
                string.Empty,
                CompareOptionsChangedCallback));

            gr.Add(new AxBooleanOption(Properties.ControlStrings.IgnoreTimestampColumns,
                "IgnoreTimestamp",
                m_options.DataComparison,
                true,
                Properties.ControlStrings.IgnoreTimestampColumnsDesc,
                string.Empty,
                CompareOptionsChangedCallback));

            // Uses the Ex callback, which saves the groups and raises IgnoreCaseInNames.
            gr.Add(new AxBooleanOption(Properties.ControlStrings.IgnoreCaseInNames,
                "IgnoreCaseInDataNames",
                m_options.DataComparison,
                false,
                Properties.ControlStrings.IgnoreCaseInNamesDesc,
                string.Empty,
                CompareOptionsChangedCallbackEx));

            gr.Add(new AxBooleanOption(Properties.ControlStrings.IgnoreCaseInTextDataTypes,
                "IgnoreCaseInText",
                m_options.DataComparison,
                false,
                Properties.ControlStrings.IgnoreCaseInTextDataTypesDesc,
                string.Empty,
                CompareOptionsChangedCallback));

            gr.Add(new AxBooleanOption(Properties.ControlStrings.IgnoreTrailingSpaces,
                "IgnoreTrailingSpaces",
                m_options.DataComparison,
                false,
                Properties.ControlStrings.IgnoreTrailingSpacesDesc,
                string.Empty,
                CompareOptionsChangedCallback));

            gr.Add(new AxBooleanOption(Properties.ControlStrings.CompareEqualRecords,
                "CompareEqualRecords",
                m_options.DataComparison,
                false,
                Properties.ControlStrings.CompareEqualRecordsDesc,
                string.Empty,
                CompareOptionsChangedCallback));

            gr.Add(new AxBooleanOption(Properties.ControlStrings.UseChecksumForLongValues,
                "UseChecksum",
                m_options.DataComparison,
                false,
                Properties.ControlStrings.UseChecksumForLongValuesDesc,
                string.Empty,
                CompareOptionsChangedCallback));

            Add(gr, 2);


            gr = new AxGroup(Properties.ControlStrings.ObjectTypesToCompare);
            // Edits the DataLoadingObjects section and reports changes through the same dirty
            // callback.
            gr.Add(new AxCompareObjects(m_options.DataLoadingObjects, 
                CompareOptionsChangedCallback));
            gr.AddTooltip(Properties.ControlStrings.ObjectTypesToCompareHeader, Properties.ControlStrings.CompareObjectsDesc,
                          195);
            Add(gr, 1);

            // The panel height is the sum of the group heights plus a margin of 20. For example,
            // six groups of 100 pixels give a height of 620.
            int curY = 0;

            foreach (AxGroup group in m_groups)
            {
                curY += group.Height;
            }

            Height = curY + 20;

        }

        /// <summary>
        /// Stops at the first group that fails, so later groups are not checked. With no groups it
        /// returns true.
        /// </summary>
        public bool CheckOptions()
        {
            foreach (AxGroup gr in m_groups)
            {
                if (!gr.CheckOptions())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Also called from CompareOptionsChangedCallbackEx each time the ignore-case-in-names
        /// option changes.
        /// </summary>
        public void SaveOptions()
        {
            foreach (AxGroup gr in m_groups)
            {
                gr.SaveOptions();
            }
        }

        public void LoadOptions()
        {
            foreach (AxGroup gr in m_groups)
            {
                gr.LoadOptions();
            }
        }

        public void SetDefault()
        {
            foreach (AxGroup gr in m_groups)
            {
                gr.SetDefault();
            }
        }

        /// <summary>
        /// Setting Parent places the group inside this control. Docking it to the top stacks it
        /// with the other groups along the panel's width.
        /// </summary>
        private void Add(AxGroup gr, int tabOrder)
        {
            m_groups.Add(gr);
            gr.TabIndex = tabOrder;
            gr.Dock = DockStyle.Top;
            gr.Parent = this;
        }
    }
}
