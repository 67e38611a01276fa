/*
 * Defines the menu entry that starts the diff application, using fixed caption, tooltip, bitmap
 * number, bindings and menu name. Unlike the About and Support Forum items it overrides
 * SeparatorMenu to return true, and its command name is a literal with no public constant.
 */
using EnvDTE;
using EnvDTE80;
using SelsaRen.DataDiff.Integration.Library;

namespace SelsaRen.DataDiff.Ssms.MenuItems
{
    /// <summary>The item of the SelsaRen Data Diff menu that starts the SelsaRen Data Diff application.</summary>
    public class DiffExecution : AddInMenuItemBase
    {
        public DiffExecution(DTE2 appObject, AddIn addinInstance)
            : base(appObject, addinInstance)
        {
        }

        /// <summary>
        /// Held only as this literal, so any code that compares command names must repeat it
        /// exactly; renaming it here alone breaks that match.
        /// </summary>
        public override string ShortName
        {
            get { return "SelsaRenDiff"; }
        }

        public override string ButtonText
        {
            get { return "Run SelsaRen Data Diff"; }
        }

        public override string ToolTip
        {
            get { return "Start the SelsaRen Data Diff application"; }
        }

        public override int Bitmap
        {
            get { return 0; }
        }

        public override object[] Bindings
        {
            get { return null; }
        }

        /// <summary>
        /// Of the three menu items shown, only this one overrides SeparatorMenu.
        /// </summary>
        public override bool SeparatorMenu
        {
            get { return true; }
        }

        /// <summary>Does nothing: SsmsCommandTarget.Exec carries the command out by its name.</summary>
        public override void Exec()
        {
        }

        /// <summary>
        /// Shown for any item; the argument is ignored.
        /// </summary>
        public override bool DisplayCommand(UIHierarchyItem item)
        {
            return true;
        }

        public override string MenuName
        {
            get { return "SelsaRen Data Diff"; }
        }
    }
}
