using System.Collections.Generic;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using System.Drawing;
using SelsaRen.Common.UI;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System.Windows.Forms;
using EnvDTE80;
using SelsaRen.DataDiff.Integration.Library;
using SelsaRen.Common.Misc;
using EnvDTE;
using SelsaRen.DataDiff.Integration.UI.Controls.Compare;

namespace SelsaRen.DataDiff.Ssms.SsmsLibrary
{
    /// <summary>
    /// Struct used for adding new menu item using SsmsManager.
    /// </summary>
    public struct SsmsMenuDescription
    {
        /// <summary>
        /// Name of menu description.
        /// </summary>
        private string m_Name;

        /// <summary>
        /// Text used for displaying in menu.
        /// </summary>
        private string m_Text;

        /// <summary>
        /// Image displayed in menu.
        /// </summary>
        private Image m_Image;

        /// <summary>
        /// Defines if a break will be added before menu item.
        /// </summary>
        private bool m_BreakBefore;

        /// <summary>
        /// Shortcut string displayed in menu item.
        /// </summary>
        private string m_Shortcut;

        /// <summary>
        /// Node type of menu item.
        /// </summary>
        private string m_NodeType;

        /// <summary>
        /// List of menu item descriptions for current menu.
        /// </summary>
        private List<SsmsMenuItemDescription> m_MenuItemDescriptions;

        /// <summary>
        /// Gets and sets name of menu description.
        /// </summary>
        public string Name
        {
            // Being a struct, a copy taken from a list or property holds its own fields, so
            // setting a property on that copy leaves the stored value unchanged.
            set
            {
                m_Name = value;
            }

            get
            {
                return m_Name;
            }
        }

        /// <summary>
        /// Gets and sets text used for displaying in menu.
        /// </summary>
        public string Text
        {
            set
            {
                m_Text = value;
            }

            get
            {
                return m_Text;
            }
        }

        /// <summary>
        /// Gets and sets image displayed in menu.
        /// </summary>
        public Image Image
        {
            set
            {
                m_Image = value;
            }

            get
            {
                return m_Image;
            }
        }

        /// <summary>
        /// Gets and sets if a break will be added before menu item.
        /// </summary>
        public bool BreakBefore
        {
            set
            {
                m_BreakBefore = value;
            }

            get
            {
                return m_BreakBefore;
            }
        }

        /// <summary>
        /// Gets and sets shortcut string displayed in menu item.
        /// </summary>
        public string Shortcut
        {
            set
            {
                m_Shortcut = value;
            }

            get
            {
                return m_Shortcut;
            }
        }

        /// <summary>
        /// Gets and sets node type of menu item.
        /// </summary>
        public string NodeType
        {
            set
            {
                m_NodeType = value;
            }

            get
            {
                return m_NodeType;
            }
        }

        /// <summary>
        /// Gets and sets list of menu item descriptions for current menu.
        /// </summary>
        public List<SsmsMenuItemDescription> MenuItemDescriptions
        {
            // The list is a reference, so copies of this struct share one list; adding an item
            // through any copy is seen by all of them.
            set
            {
                m_MenuItemDescriptions = value;
            }

            // Null until a list is assigned, because a default struct leaves every reference field
            // null.
            get
            {
                return m_MenuItemDescriptions;
            }
        }
    }

    /// <summary>
    /// Struct used for adding new menu item using SsmsManager.
    /// </summary>
    public struct SsmsMenuItemDescription
    {
        /// <summary>
        /// Name of menu item description.
        /// </summary>
        private string m_Name;

        /// <summary>
        /// Text used for displaying menu item.
        /// </summary>
        private string m_Text;

        /// <summary>
        /// Image displayed for menu item.
        /// </summary>
        private Image m_Image;

        /// <summary>
        /// Defines if a break will be added before menu item.
        /// </summary>
        private bool m_BreakBefore;

        /// <summary>
        /// Shortcut string displayed in menu item.
        /// </summary>
        private string m_Shortcut;

        /// <summary>
        /// Gets and sets name of menu item description.
        /// </summary>
        public string Name
        {
            // Like SsmsMenuDescription, this is a value type, so edits to a copy never reach the
            // stored original.
            set
            {
                m_Name = value;
            }

            get
            {
                return m_Name;
            }
        }

        /// <summary>
        /// Gets and sets text used for displaying menu item.
        /// </summary>
        public string Text
        {
            set
            {
                m_Text = value;
            }

            get
            {
                return m_Text;
            }
        }

        /// <summary>
        /// Gets and sets image displayed for menu item.
        /// </summary>
        public Image Image
        {
            set
            {
                m_Image = value;
            }

            get
            {
                return m_Image;
            }
        }

        /// <summary>
        /// Gets and sets if a break will be added before menu item.
        /// </summary>
        public bool BreakBefore
        {
            // Defaults to false in a default struct, so no separator is added unless it is set.
            set
            {
                m_BreakBefore = value;
            }

            get
            {
                return m_BreakBefore;
            }
        }

        /// <summary>
        /// Gets and sets shortcut string displayed in menu item.
        /// </summary>
        public string Shortcut
        {
            set
            {
                m_Shortcut = value;
            }

            get
            {
                return m_Shortcut;
            }
        }
    }
}
