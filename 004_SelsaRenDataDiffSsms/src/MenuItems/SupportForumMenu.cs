/*
 * Defines the Support Forum entry of the add-in's menu from fixed strings: short name, caption,
 * tooltip and the menu name shared with the About and diff items. It is offered for every item,
 * does not override SeparatorMenu, and its Exec is empty.
 */
using EnvDTE;
using EnvDTE80;
using SelsaRen.DataDiff.Integration.Library;

namespace SelsaRen.DataDiff.Ssms.MenuItems
{
    /// <summary>The Support Forum item of the SelsaRen Data Diff menu.</summary>
    public class SupportForumMenu : AddInMenuItemBase
    {
        public SupportForumMenu(DTE2 appObject, AddIn addinInstance)
            : base(appObject, addinInstance)
        {
        }

        /// <summary>
        /// With Exec empty, this literal name is the only link between the item and what a click
        /// does.
        /// </summary>
        public override string ShortName
        {
            get { return "SupportForum"; }
        }

        public override string ButtonText
        {
            get { return "Support Forum"; }
        }

        public override string ToolTip
        {
            get { return "Open the SelsaRen support forum"; }
        }

        public override int Bitmap
        {
            get { return 0; }
        }

        public override object[] Bindings
        {
            get { return null; }
        }

        /// <summary>Does nothing: SsmsCommandTarget.Exec carries the command out by its name.</summary>
        public override void Exec()
        {
        }

        /// <summary>
        /// Returns true without reading item.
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
