using System;

using EnvDTE;
using EnvDTE80;
using System.Resources;
using System.Drawing;
using SelsaRen.Common.UI;
using SelsaRen.Common.Misc;
using SelsaRen.DataDiff.Integration;
using SelsaRen.DataDiff.Integration.Library;

namespace SelsaRen.DataDiff.Ssms.MenuItems
{
    /// <summary>
    /// Defines the CompareMenu menu item on the SelsaRen ToolBar
    /// This is the logic for showing the diff main form
    /// </summary>
	/// <remarks>
	/// All commands are invoked through this ItemMenu
	/// All buttons in the framework controls will have the same event source.
	/// </remarks>
	public class CompareMenu : AddInMenuItemBase 
    {
        /// <summary>
        /// Name of command
        /// </summary>
        public const string CommandName = "Compare";

        /// <summary>
        /// Text of command
        /// </summary>
        public const string CommandText = "Compare";

        /// <summary>
        /// Text shown in menu item
        /// </summary>
        public const string MenuItemText = "&Compare...";

        /// <summary>
        /// Icon associated with menu item
        /// </summary>
        public const Png16 ImageId = Png16.StockCompareTwoFiles;

        /// <summary>
        /// CompareMenu command constructor
        /// </summary>
        /// <param name="appObject">The SSMS instance</param>
        /// <param name="addinInstance">The AddIn instance</param>
		public CompareMenu(DTE2 appObject,AddIn addinInstance) 
            : base(appObject,addinInstance)
		{
            // If the icon lookup fails, it is logged and the icon left null, so building the menu
            // is not stopped.
            try
            {
                this.CustomIcon = Images.Instance[Png16.StockCompareTwoFiles];
            }
            catch (Exception exc)
            {
                LogHelper.LogException("Exception in CompareMenu const", exc);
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
                // This short name forms the command key "<namespace>.Compare". Changing it changes
                // the registered command name.
                return "Compare";
            }
        }

        /// <summary>
        /// The text shown on the Button
        /// </summary>
        public override string ButtonText
        {
            get
            {
                // The ampersand makes C the access key. Because SsmsCommandTarget matches the
                // clicked text "Compare" exactly, any text that includes "&" would not match that
                // case.
                return CompareMenu.MenuItemText;
            }
        }

        /// <summary>
        /// Tooltip for the button
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return "TODO";
            }
        }
    
        /// <summary>
        /// The image associated with the button
        /// </summary>
        public override int Bitmap
        {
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
            // No key bindings are set; the command is reached only from menus.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Executes the command of the toolbar button
        /// </summary>
        public override void Exec()
        {
        }
        
        /// <summary>
        /// Display the command into the framework selected nodes as it navigate
        /// </summary>
        public override bool DisplayCommand(UIHierarchyItem item)
        {
            // The item is shown for every selected node, whatever its type.
            return true;
        }

        /// <summary>
        /// Name of the menu parent
        /// </summary>
        public override string MenuName
        {
            // This must match the popup name used in SsmsCommandTarget.MENU_ID, or the item will
            // have no parent menu.
            get
            {
                return "SelsaRen Data Diff";
            }
        }
	}
}
