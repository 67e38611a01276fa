/*
 * Describes the About entry of the add-in's menu by overriding AddInMenuItemBase members with
 * fixed values: command name, caption, tooltip, bitmap number, bindings and menu name. The item is
 * offered for every hierarchy item, and its Exec is empty.
 */
using EnvDTE;
using EnvDTE80;
using SelsaRen.DataDiff.Integration.Library;

namespace SelsaRen.DataDiff.Ssms.MenuItems
{
    /// <summary>The About item of the SelsaRen Data Diff menu.</summary>
    public class AboutMenu : AddInMenuItemBase
    {
        /// <summary>Name of the command.</summary>
        public const string COMMAND_NAME = "About";

        public AboutMenu(DTE2 appObject, AddIn addinInstance)
            : base(appObject, addinInstance)
        {
        }

        /// <summary>
        /// Returns the public constant rather than a literal, unlike the two sibling menu items, so
        /// the name is kept in one place.
        /// </summary>
        public override string ShortName
        {
            get { return COMMAND_NAME; }
        }

        public override string ButtonText
        {
            get { return "About"; }
        }

        public override string ToolTip
        {
            get { return "About SelsaRen Data Diff"; }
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
        /// Returns true whatever item is passed; item is never read.
        /// </summary>
        public override bool DisplayCommand(UIHierarchyItem item)
        {
            return true;
        }

        /// <summary>
        /// Same string as the MenuName of DiffExecution and SupportForumMenu.
        /// </summary>
        public override string MenuName
        {
            get { return "SelsaRen Data Diff"; }
        }
    }
}
