using System;

using EnvDTE;
using EnvDTE80;
using System.Resources;
using System.Drawing;
using SelsaRen.Common.Misc;
using SelsaRen.Common.UI;
using SelsaRen.DataDiff.Integration;
using SelsaRen.DataDiff.Integration.Library;

namespace SelsaRen.DataDiff.Ssms.MenuItems
{
    /// <summary>
    /// Defines the Help menu item on the SelsaRen ToolBar
    /// </summary>
	/// <remarks>
	/// All commands are invoked through this ItemMenu
	/// All buttons in the framework controls will have the same event source.
	/// </remarks>
	public class HelpMenu : AddInMenuItemBase 
	{
        /// <summary>
        /// Constructor for new toolbar button
        /// </summary>
        /// <param name="appObject">The SSMS instance</param>
        /// <param name="addinInstance">The AddIn instance</param>
		public HelpMenu(DTE2 appObject,AddIn addinInstance) 
            : base(appObject,addinInstance)
		{
            try
            {
                // Loading the icon can fail; the menu item is still built, just without an icon.
                this.CustomIcon = Images.Instance[Png16.StockHelp];
            }
            catch (Exception exc)
            {
                LogHelper.LogException("Exception in HelpMenu const", exc);
                this.CustomIcon = null;
            }
        }

        /// <summary>
        /// ShortName property
        /// </summary>
        public override string ShortName
        {
            get
            {
                return "Help";
            }
        }

        /// <summary>
        /// The text shown on the Button
        /// </summary>
        public override string ButtonText
        {
            get
            {
                return "Help";
            }
        }

        /// <summary>
        /// Tooltip for the button
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // This tooltip text is used as it stands.
                return "Help Tooltip TODO!";
            }
        }
    
        /// <summary>
        /// The image associated with the button
        /// </summary>
        public override int Bitmap
        {
            // With 0 and no CustomIcon, no bitmap is shown. The image comes from CustomIcon when
            // it is set.
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// which events to bind the command to
        /// </summary>
        public override object[] Bindings
        {
            // A null value means no keyboard shortcut is bound to the command.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// This does nothing: Help is carried out by SsmsCommandTarget.Exec, which matches on the
        /// command name.
        /// </summary>
        public override void Exec()
        {
        }

        /// <summary>
        /// Display the command into the framework selected nodes as it navigate
        /// </summary>
        public override bool DisplayCommand(UIHierarchyItem item)
        {
            // The command is shown whatever hierarchy item is selected.
            return true;
        }

        /// <summary>
        /// Name of the menu parent
        /// </summary>
        public override string MenuName
        {
            // This must equal SsmsCommandTarget.MENU_ID so that the item is placed under the popup
            // created there.
            get
            {
                return "SelsaRen Data Diff";
            }
        }

	}
}
