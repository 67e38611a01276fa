/*
 * Holds the data passed on when an Object Explorer context menu item is clicked or a node is
 * selected. SsmsNodeContext reads a node's server and login once, through NodeInformationParser,
 * and keeps them in read-only properties; SsmsMenuClickEventArgs pairs that context with the
 * clicked SsmsMenuItem, and SsmsNodeSelectedEventArgs carries the selected node untyped.
 */
using System;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SelsaRen.DataDiff.Integration.Library;

namespace SelsaRen.DataDiff.Ssms.SsmsLibrary
{
    /// <summary>A context menu item of Object Explorer; Text is its caption.</summary>
    public class SsmsMenuItem
    {
        public SsmsMenuItem(string name, string text, string nodeType)
        {
            Name = name;
            Text = text;
            NodeType = nodeType;
        }

        public string Name { get; private set; }
        public string Text { get; private set; }

        /// <summary>The node type path the item is for, for example Server/Database.</summary>
        public string NodeType { get; private set; }
    }

    /// <summary>The server and login of the node a context menu item was clicked on.</summary>
    public class SsmsNodeContext
    {
        public SsmsNodeContext(INodeContext node)
        {
            NodeInformationParser parser = new NodeInformationParser(node);
            // The result is ignored, so a node that is not under a database still yields a
            // context; the parser's Database is not copied.
            parser.ExtractBasicNodeData();
            Server = parser.Server;
            // node must not be null: Context is read from it directly here, although the parser
            // itself accepts null.
            FullContext = node.Context;
            // The parser sets Username only for a connection without integrated security, so a
            // node with no connection also counts as integrated.
            IntegratedSecurity = parser.Username == null;
            UserName = parser.Username;
            Password = parser.Password;
        }

        public string Server { get; private set; }
        public string FullContext { get; private set; }
        public bool IntegratedSecurity { get; private set; }
        public string UserName { get; private set; }
        public string Password { get; private set; }
    }

    public class SsmsMenuClickEventArgs : EventArgs
    {
        public SsmsMenuClickEventArgs(SsmsMenuItem menuItem, SsmsNodeContext nodeContext)
        {
            MenuItem = menuItem;
            NodeContext = nodeContext;
        }

        public SsmsMenuItem MenuItem { get; private set; }
        public SsmsNodeContext NodeContext { get; private set; }
    }

    public class SsmsNodeSelectedEventArgs : EventArgs
    {
        public SsmsNodeSelectedEventArgs(object nodeInformation)
        {
            NodeInformation = nodeInformation;
        }

        /// <summary>
        /// Kept as object; NodeInformationParser casts it to INodeContext and treats anything else
        /// as no node.
        /// </summary>
        public object NodeInformation { get; private set; }
    }
}
