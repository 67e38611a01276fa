// Stand-in for SQL Server Management Studio (not served): the members of the EnvDTE and CommandBars
// interfaces that nothing calls. Generated from the interop assemblies; each throws NotImplementedException.
using System;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

namespace SelsaRen.Stubs.Ssms
{
    internal static class Unused
    {
        internal static Exception Member() { return new NotImplementedException("The SSMS stand-in does not serve this member."); }
    }

    public partial class HostDte
    {
        String DTE2.Name { get { throw Unused.Member(); } }
        String DTE2.FileName { get { throw Unused.Member(); } }
        String DTE2.Version { get { throw Unused.Member(); } }
        Events DTE2.Events { get { throw Unused.Member(); } }
        AddIns DTE2.AddIns { get { throw Unused.Member(); } }
        Window DTE2.MainWindow { get { throw Unused.Member(); } }
        Window DTE2.ActiveWindow { get { throw Unused.Member(); } }
        vsDisplay DTE2.DisplayMode { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Solution DTE2.Solution { get { throw Unused.Member(); } }
        Properties DTE2.get_Properties(String Category, String Page) { throw Unused.Member(); }
        SelectedItems DTE2.SelectedItems { get { throw Unused.Member(); } }
        String DTE2.CommandLineArguments { get { throw Unused.Member(); } }
        Boolean DTE2.get_IsOpenFile(String ViewKind, String FileName) { throw Unused.Member(); }
        WindowConfigurations DTE2.WindowConfigurations { get { throw Unused.Member(); } }
        Documents DTE2.Documents { get { throw Unused.Member(); } }
        Document DTE2.ActiveDocument { get { throw Unused.Member(); } }
        Globals DTE2.Globals { get { throw Unused.Member(); } }
        StatusBar DTE2.StatusBar { get { throw Unused.Member(); } }
        String DTE2.FullName { get { throw Unused.Member(); } }
        Boolean DTE2.UserControl { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        ObjectExtenders DTE2.ObjectExtenders { get { throw Unused.Member(); } }
        Find DTE2.Find { get { throw Unused.Member(); } }
        vsIDEMode DTE2.Mode { get { throw Unused.Member(); } }
        ItemOperations DTE2.ItemOperations { get { throw Unused.Member(); } }
        UndoContext DTE2.UndoContext { get { throw Unused.Member(); } }
        Macros DTE2.Macros { get { throw Unused.Member(); } }
        Object DTE2.ActiveSolutionProjects { get { throw Unused.Member(); } }
        DTE DTE2.MacrosIDE { get { throw Unused.Member(); } }
        String DTE2.RegistryRoot { get { throw Unused.Member(); } }
        DTE DTE2.Application { get { throw Unused.Member(); } }
        ContextAttributes DTE2.ContextAttributes { get { throw Unused.Member(); } }
        SourceControl DTE2.SourceControl { get { throw Unused.Member(); } }
        Boolean DTE2.SuppressUI { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Debugger DTE2.Debugger { get { throw Unused.Member(); } }
        String DTE2.Edition { get { throw Unused.Member(); } }
        ToolWindows DTE2.ToolWindows { get { throw Unused.Member(); } }
        /// <summary>
        /// Throws instead of closing the host application.
        /// </summary>
        void DTE2.Quit() { throw Unused.Member(); }
        Object DTE2.GetObject(String Name) { throw Unused.Member(); }
        Window DTE2.OpenFile(String ViewKind, String FileName) { throw Unused.Member(); }
        /// <summary>
        /// Throws instead of running the named command; a command made by AddNamedCommand2 runs
        /// here only when its menu item is clicked.
        /// </summary>
        void DTE2.ExecuteCommand(String CommandName, String CommandArgs) { throw Unused.Member(); }
        wizardResult DTE2.LaunchWizard(String VSZFile, ref Object[] ContextParams) { throw Unused.Member(); }
        String DTE2.SatelliteDllPath(String Path, String Name) { throw Unused.Member(); }
        UInt32 DTE2.GetThemeColor(vsThemeColors Element) { throw Unused.Member(); }
        /// <summary>
        /// The plain DTE interface has its own explicit copies, and they throw as well, so the
        /// object returned by HostDte.DTE reaches nothing more than DTE2 does.
        /// </summary>
        String DTE.Name { get { throw Unused.Member(); } }
        String DTE.FileName { get { throw Unused.Member(); } }
        String DTE.Version { get { throw Unused.Member(); } }
        Events DTE.Events { get { throw Unused.Member(); } }
        AddIns DTE.AddIns { get { throw Unused.Member(); } }
        Window DTE.MainWindow { get { throw Unused.Member(); } }
        Window DTE.ActiveWindow { get { throw Unused.Member(); } }
        vsDisplay DTE.DisplayMode { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Solution DTE.Solution { get { throw Unused.Member(); } }
        Properties DTE.get_Properties(String Category, String Page) { throw Unused.Member(); }
        SelectedItems DTE.SelectedItems { get { throw Unused.Member(); } }
        String DTE.CommandLineArguments { get { throw Unused.Member(); } }
        Boolean DTE.get_IsOpenFile(String ViewKind, String FileName) { throw Unused.Member(); }
        WindowConfigurations DTE.WindowConfigurations { get { throw Unused.Member(); } }
        Documents DTE.Documents { get { throw Unused.Member(); } }
        Document DTE.ActiveDocument { get { throw Unused.Member(); } }
        Globals DTE.Globals { get { throw Unused.Member(); } }
        StatusBar DTE.StatusBar { get { throw Unused.Member(); } }
        String DTE.FullName { get { throw Unused.Member(); } }
        Boolean DTE.UserControl { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        ObjectExtenders DTE.ObjectExtenders { get { throw Unused.Member(); } }
        Find DTE.Find { get { throw Unused.Member(); } }
        vsIDEMode DTE.Mode { get { throw Unused.Member(); } }
        ItemOperations DTE.ItemOperations { get { throw Unused.Member(); } }
        UndoContext DTE.UndoContext { get { throw Unused.Member(); } }
        Macros DTE.Macros { get { throw Unused.Member(); } }
        Object DTE.ActiveSolutionProjects { get { throw Unused.Member(); } }
        DTE DTE.MacrosIDE { get { throw Unused.Member(); } }
        String DTE.RegistryRoot { get { throw Unused.Member(); } }
        DTE DTE.Application { get { throw Unused.Member(); } }
        ContextAttributes DTE.ContextAttributes { get { throw Unused.Member(); } }
        SourceControl DTE.SourceControl { get { throw Unused.Member(); } }
        Boolean DTE.SuppressUI { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Debugger DTE.Debugger { get { throw Unused.Member(); } }
        String DTE.Edition { get { throw Unused.Member(); } }
        void DTE.Quit() { throw Unused.Member(); }
        Object DTE.GetObject(String Name) { throw Unused.Member(); }
        Window DTE.OpenFile(String ViewKind, String FileName) { throw Unused.Member(); }
        void DTE.ExecuteCommand(String CommandName, String CommandArgs) { throw Unused.Member(); }
        wizardResult DTE.LaunchWizard(String VSZFile, ref Object[] ContextParams) { throw Unused.Member(); }
        String DTE.SatelliteDllPath(String Path, String Name) { throw Unused.Member(); }
    }

    public partial class HostAddIn
    {
        String AddIn.Description { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        AddIns AddIn.Collection { get { throw Unused.Member(); } }
        String AddIn.Guid { get { throw Unused.Member(); } }
        /// <summary>
        /// Throws on get and set, whereas the host reports and changes whether the add-in is
        /// loaded.
        /// </summary>
        Boolean AddIn.Connected { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        DTE AddIn.DTE { get { throw Unused.Member(); } }
        String AddIn.Name { get { throw Unused.Member(); } }
        String AddIn.SatelliteDllPath { get { throw Unused.Member(); } }
        void AddIn.Remove() { throw Unused.Member(); }
    }

    public partial class HostCommands
    {
        DTE Commands2.DTE { get { throw Unused.Member(); } }
        DTE Commands2.Parent { get { throw Unused.Member(); } }
        void Commands2.Add(String Guid, Int32 ID, ref Object Control) { throw Unused.Member(); }
        /// <summary>
        /// Throws instead of executing the command found by GUID and ID; HostCommands finds
        /// commands only by full name.
        /// </summary>
        void Commands2.Raise(String Guid, Int32 ID, ref Object CustomIn, ref Object CustomOut) { throw Unused.Member(); }
        void Commands2.CommandInfo(Object CommandBarControl, out String Guid, out Int32 ID) { throw Unused.Member(); }
        Command Commands2.AddNamedCommand(AddIn AddInInstance, String Name, String ButtonText, String Tooltip, Boolean MSOButton, Int32 Bitmap, ref Object[] ContextUIGUIDs, Int32 vsCommandDisabledFlagsValue) { throw Unused.Member(); }
        Object Commands2.AddCommandBar(String Name, vsCommandBarType Type, Object CommandBarParent, Int32 Position) { throw Unused.Member(); }
        void Commands2.RemoveCommandBar(Object CommandBar) { throw Unused.Member(); }
        void Commands2.UpdateCommandUI(Boolean PerformImmediately) { throw Unused.Member(); }
        DTE Commands.DTE { get { throw Unused.Member(); } }
        DTE Commands.Parent { get { throw Unused.Member(); } }
        void Commands.Add(String Guid, Int32 ID, ref Object Control) { throw Unused.Member(); }
        void Commands.Raise(String Guid, Int32 ID, ref Object CustomIn, ref Object CustomOut) { throw Unused.Member(); }
        void Commands.CommandInfo(Object CommandBarControl, out String Guid, out Int32 ID) { throw Unused.Member(); }
        Command Commands.AddNamedCommand(AddIn AddInInstance, String Name, String ButtonText, String Tooltip, Boolean MSOButton, Int32 Bitmap, ref Object[] ContextUIGUIDs, Int32 vsCommandDisabledFlagsValue) { throw Unused.Member(); }
        Object Commands.AddCommandBar(String Name, vsCommandBarType Type, Object CommandBarParent, Int32 Position) { throw Unused.Member(); }
        void Commands.RemoveCommandBar(Object CommandBar) { throw Unused.Member(); }
    }

    public partial class HostCommand
    {
        Commands Command.Collection { get { throw Unused.Member(); } }
        DTE Command.DTE { get { throw Unused.Member(); } }
        String Command.Guid { get { throw Unused.Member(); } }
        Int32 Command.ID { get { throw Unused.Member(); } }
        /// <summary>
        /// Throws instead of telling whether the command is available in the current context.
        /// </summary>
        Boolean Command.IsAvailable { get { throw Unused.Member(); } }
        String Command.LocalizedName { get { throw Unused.Member(); } }
    }

    public partial class HostWindows
    {
        /// <summary>
        /// Count, Item and enumeration all throw, so a tool window made by CreateToolWindow2 cannot
        /// be found again through this collection the way it can in the host; the caller has to
        /// keep the returned HostWindow.
        /// </summary>
        Int32 Windows2.Count { get { throw Unused.Member(); } }
        DTE Windows2.DTE { get { throw Unused.Member(); } }
        DTE Windows2.Parent { get { throw Unused.Member(); } }
        Window Windows2.Item(Object index) { throw Unused.Member(); }
        System.Collections.IEnumerator Windows2.GetEnumerator() { throw Unused.Member(); }
        /// <summary>
        /// The ProgID-based CreateToolWindow throws; CreateToolWindow2 is the only way to build a
        /// window here.
        /// </summary>
        Window Windows2.CreateToolWindow(AddIn AddInInst, String ProgID, String Caption, String GuidPosition, ref Object DocObj) { throw Unused.Member(); }
        Window Windows2.CreateLinkedWindowFrame(Window Window1, Window Window2, vsLinkedWindowType Link) { throw Unused.Member(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { throw Unused.Member(); }
        Int32 Windows.Count { get { throw Unused.Member(); } }
        DTE Windows.DTE { get { throw Unused.Member(); } }
        DTE Windows.Parent { get { throw Unused.Member(); } }
        Window Windows.Item(Object index) { throw Unused.Member(); }
        System.Collections.IEnumerator Windows.GetEnumerator() { throw Unused.Member(); }
        Window Windows.CreateToolWindow(AddIn AddInInst, String ProgID, String Caption, String GuidPosition, ref Object DocObj) { throw Unused.Member(); }
        Window Windows.CreateLinkedWindowFrame(Window Window1, Window Window2, vsLinkedWindowType Link) { throw Unused.Member(); }
    }

    public partial class HostWindow
    {
        Windows Window.Collection { get { throw Unused.Member(); } }
        /// <summary>
        /// Position and size throw on get and set, unlike a host window; the only sizing is the
        /// fixed 900 by 650 that CreateToolWindow2 gives the form.
        /// </summary>
        Int32 Window.Left { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 Window.Top { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 Window.Width { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 Window.Height { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        vsWindowState Window.WindowState { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        vsWindowType Window.Type { get { throw Unused.Member(); } }
        LinkedWindows Window.LinkedWindows { get { throw Unused.Member(); } }
        Window Window.LinkedWindowFrame { get { throw Unused.Member(); } }
        IntPtr Window.HWnd { get { throw Unused.Member(); } }
        String Window.Kind { get { throw Unused.Member(); } }
        String Window.ObjectKind { get { throw Unused.Member(); } }
        Object Window.Object { get { throw Unused.Member(); } }
        Object Window.get_DocumentData(String bstrWhichData) { throw Unused.Member(); }
        ProjectItem Window.ProjectItem { get { throw Unused.Member(); } }
        Project Window.Project { get { throw Unused.Member(); } }
        DTE Window.DTE { get { throw Unused.Member(); } }
        Document Window.Document { get { throw Unused.Member(); } }
        Object Window.Selection { get { throw Unused.Member(); } }
        Boolean Window.Linkable { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Boolean Window.IsFloating { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Boolean Window.AutoHides { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        ContextAttributes Window.ContextAttributes { get { throw Unused.Member(); } }
        void Window.SetFocus() { throw Unused.Member(); }
        void Window.SetKind(vsWindowType eKind) { throw Unused.Member(); }
        void Window.Detach() { throw Unused.Member(); }
        void Window.Attach(IntPtr lWindowHandle) { throw Unused.Member(); }
        void Window.SetSelectionContainer(ref Object[] Objects) { throw Unused.Member(); }
        void Window.SetTabPicture(Object Picture) { throw Unused.Member(); }
    }

    public partial class HostCommandBars
    {
        /// <summary>
        /// Attaching or removing a handler throws, whereas the host accepts handlers for this
        /// event.
        /// </summary>
        event _CommandBarsEvents_OnUpdateEventHandler _CommandBarsEvents_Event.OnUpdate { add { throw Unused.Member(); } remove { throw Unused.Member(); } }
        Object _IVsMsoDispObj.Application { get { throw Unused.Member(); } }
        Int32 _IVsMsoDispObj.Creator { get { throw Unused.Member(); } }
        /// <summary>
        /// Enumeration and Count throw, even though the bars sit in the list that the indexer
        /// searches; the host enumerates and counts its bars.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { throw Unused.Member(); }
        Object _CommandBars.Application { get { throw Unused.Member(); } }
        Int32 _CommandBars.Creator { get { throw Unused.Member(); } }
        CommandBarControl _CommandBars.ActionControl { get { throw Unused.Member(); } }
        CommandBar _CommandBars.ActiveMenuBar { get { throw Unused.Member(); } }
        Int32 _CommandBars.Count { get { throw Unused.Member(); } }
        Boolean _CommandBars.DisplayTooltips { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Boolean _CommandBars.DisplayKeysInTooltips { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Boolean _CommandBars.LargeButtons { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        MsoMenuAnimation _CommandBars.MenuAnimationStyle { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Object _CommandBars.Parent { get { throw Unused.Member(); } }
        Boolean _CommandBars.AdaptiveMenus { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Boolean _CommandBars.DisplayFonts { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Boolean _CommandBars.DisableCustomize { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Boolean _CommandBars.DisableAskAQuestionDropdown { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        /// <summary>
        /// Throws, so no new top-level bar can be created; only popups added through
        /// HostCommandBar.Add make new bars.
        /// </summary>
        CommandBar _CommandBars.Add(Object Name, Object Position, Object MenuBar, Object Temporary) { throw Unused.Member(); }
        /// <summary>
        /// Throws instead of searching the bars for a control; the same holds for FindControls
        /// below.
        /// </summary>
        CommandBarControl _CommandBars.FindControl(Object Type, Object Id, Object Tag, Object Visible) { throw Unused.Member(); }
        System.Collections.IEnumerator _CommandBars.GetEnumerator() { throw Unused.Member(); }
        void _CommandBars.ReleaseFocus() { throw Unused.Member(); }
        Int32 _CommandBars.get_IdsString(Int32 ids, out String pbstrName) { throw Unused.Member(); }
        Int32 _CommandBars.get_TmcGetName(Int32 tmc, out String pbstrName) { throw Unused.Member(); }
        CommandBarControls _CommandBars.FindControls(Object Type, Object Id, Object Tag, Object Visible) { throw Unused.Member(); }
        CommandBar _CommandBars.AddEx(Object TbidOrName, Object Position, Object MenuBar, Object Temporary, Object TbtrProtection) { throw Unused.Member(); }
    }

    public partial class HostCommandBar
    {
        Object CommandBar.accParent { get { throw Unused.Member(); } }
        Int32 CommandBar.accChildCount { get { throw Unused.Member(); } }
        Object CommandBar.get_accChild(Object varChild) { throw Unused.Member(); }
        String CommandBar.get_accName(Object varChild) { throw Unused.Member(); }
        void CommandBar.set_accName(Object varChild, String pszName) { throw Unused.Member(); }
        String CommandBar.get_accValue(Object varChild) { throw Unused.Member(); }
        void CommandBar.set_accValue(Object varChild, String pszValue) { throw Unused.Member(); }
        String CommandBar.get_accDescription(Object varChild) { throw Unused.Member(); }
        Object CommandBar.get_accRole(Object varChild) { throw Unused.Member(); }
        Object CommandBar.get_accState(Object varChild) { throw Unused.Member(); }
        String CommandBar.get_accHelp(Object varChild) { throw Unused.Member(); }
        Int32 CommandBar.get_accHelpTopic(out String pszHelpFile, Object varChild) { throw Unused.Member(); }
        String CommandBar.get_accKeyboardShortcut(Object varChild) { throw Unused.Member(); }
        Object CommandBar.accFocus { get { throw Unused.Member(); } }
        Object CommandBar.accSelection { get { throw Unused.Member(); } }
        String CommandBar.get_accDefaultAction(Object varChild) { throw Unused.Member(); }
        Object CommandBar.Application { get { throw Unused.Member(); } }
        Int32 CommandBar.Creator { get { throw Unused.Member(); } }
        Boolean CommandBar.BuiltIn { get { throw Unused.Member(); } }
        String CommandBar.Context { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Boolean CommandBar.Enabled { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBar.Height { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        /// <summary>
        /// Throws instead of giving the bar's position among all bars.
        /// </summary>
        Int32 CommandBar.Index { get { throw Unused.Member(); } }
        Int32 CommandBar.InstanceId { get { throw Unused.Member(); } }
        Int32 CommandBar.Left { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        String CommandBar.NameLocal { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        MsoBarPosition CommandBar.Position { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBar.RowIndex { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        MsoBarProtection CommandBar.Protection { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBar.Top { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        MsoBarType CommandBar.Type { get { throw Unused.Member(); } }
        /// <summary>
        /// Throws on get and set, unlike a host bar, which can be shown or hidden.
        /// </summary>
        Boolean CommandBar.Visible { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBar.Width { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Boolean CommandBar.AdaptiveMenu { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBar.Id { get { throw Unused.Member(); } }
        void CommandBar.accSelect(Int32 flagsSelect, Object varChild) { throw Unused.Member(); }
        void CommandBar.accLocation(out Int32 pxLeft, out Int32 pyTop, out Int32 pcxWidth, out Int32 pcyHeight, Object varChild) { throw Unused.Member(); }
        Object CommandBar.accNavigate(Int32 navDir, Object varStart) { throw Unused.Member(); }
        Object CommandBar.accHitTest(Int32 xLeft, Int32 yTop) { throw Unused.Member(); }
        void CommandBar.accDoDefaultAction(Object varChild) { throw Unused.Member(); }
        /// <summary>
        /// Throws instead of removing the bar; a popup and its bar can be taken off only through
        /// the control's Delete.
        /// </summary>
        void CommandBar.Delete() { throw Unused.Member(); }
        /// <summary>
        /// Throws instead of searching this bar for a control.
        /// </summary>
        CommandBarControl CommandBar.FindControl(Object Type, Object Id, Object Tag, Object Visible, Object Recursive) { throw Unused.Member(); }
        void CommandBar.Reset() { throw Unused.Member(); }
        void CommandBar.ShowPopup(Object x, Object y) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.accParent { get { throw Unused.Member(); } }
        Int32 _IVsMsoOleAccDispObj.accChildCount { get { throw Unused.Member(); } }
        Object _IVsMsoOleAccDispObj.get_accChild(Object varChild) { throw Unused.Member(); }
        String _IVsMsoOleAccDispObj.get_accName(Object varChild) { throw Unused.Member(); }
        void _IVsMsoOleAccDispObj.set_accName(Object varChild, String pszName) { throw Unused.Member(); }
        String _IVsMsoOleAccDispObj.get_accValue(Object varChild) { throw Unused.Member(); }
        void _IVsMsoOleAccDispObj.set_accValue(Object varChild, String pszValue) { throw Unused.Member(); }
        String _IVsMsoOleAccDispObj.get_accDescription(Object varChild) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.get_accRole(Object varChild) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.get_accState(Object varChild) { throw Unused.Member(); }
        String _IVsMsoOleAccDispObj.get_accHelp(Object varChild) { throw Unused.Member(); }
        Int32 _IVsMsoOleAccDispObj.get_accHelpTopic(out String pszHelpFile, Object varChild) { throw Unused.Member(); }
        String _IVsMsoOleAccDispObj.get_accKeyboardShortcut(Object varChild) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.accFocus { get { throw Unused.Member(); } }
        Object _IVsMsoOleAccDispObj.accSelection { get { throw Unused.Member(); } }
        String _IVsMsoOleAccDispObj.get_accDefaultAction(Object varChild) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.Application { get { throw Unused.Member(); } }
        Int32 _IVsMsoOleAccDispObj.Creator { get { throw Unused.Member(); } }
        void _IVsMsoOleAccDispObj.accSelect(Int32 flagsSelect, Object varChild) { throw Unused.Member(); }
        void _IVsMsoOleAccDispObj.accLocation(out Int32 pxLeft, out Int32 pyTop, out Int32 pcxWidth, out Int32 pcyHeight, Object varChild) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.accNavigate(Int32 navDir, Object varStart) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.accHitTest(Int32 xLeft, Int32 yTop) { throw Unused.Member(); }
        void _IVsMsoOleAccDispObj.accDoDefaultAction(Object varChild) { throw Unused.Member(); }
        Object IAccessible.accParent { get { throw Unused.Member(); } }
        Int32 IAccessible.accChildCount { get { throw Unused.Member(); } }
        Object IAccessible.get_accChild(Object varChild) { throw Unused.Member(); }
        String IAccessible.get_accName(Object varChild) { throw Unused.Member(); }
        void IAccessible.set_accName(Object varChild, String pszName) { throw Unused.Member(); }
        String IAccessible.get_accValue(Object varChild) { throw Unused.Member(); }
        void IAccessible.set_accValue(Object varChild, String pszValue) { throw Unused.Member(); }
        String IAccessible.get_accDescription(Object varChild) { throw Unused.Member(); }
        Object IAccessible.get_accRole(Object varChild) { throw Unused.Member(); }
        Object IAccessible.get_accState(Object varChild) { throw Unused.Member(); }
        String IAccessible.get_accHelp(Object varChild) { throw Unused.Member(); }
        Int32 IAccessible.get_accHelpTopic(out String pszHelpFile, Object varChild) { throw Unused.Member(); }
        String IAccessible.get_accKeyboardShortcut(Object varChild) { throw Unused.Member(); }
        Object IAccessible.accFocus { get { throw Unused.Member(); } }
        Object IAccessible.accSelection { get { throw Unused.Member(); } }
        String IAccessible.get_accDefaultAction(Object varChild) { throw Unused.Member(); }
        void IAccessible.accSelect(Int32 flagsSelect, Object varChild) { throw Unused.Member(); }
        void IAccessible.accLocation(out Int32 pxLeft, out Int32 pyTop, out Int32 pcxWidth, out Int32 pcyHeight, Object varChild) { throw Unused.Member(); }
        Object IAccessible.accNavigate(Int32 navDir, Object varStart) { throw Unused.Member(); }
        Object IAccessible.accHitTest(Int32 xLeft, Int32 yTop) { throw Unused.Member(); }
        void IAccessible.accDoDefaultAction(Object varChild) { throw Unused.Member(); }
        Object CommandBarControls.Application { get { throw Unused.Member(); } }
        Int32 CommandBarControls.Creator { get { throw Unused.Member(); } }
        /// <summary>
        /// Throws, whereas in the host the control collection reports the bar that owns it.
        /// </summary>
        CommandBar CommandBarControls.Parent { get { throw Unused.Member(); } }
        Object _IVsMsoDispObj.Application { get { throw Unused.Member(); } }
        Int32 _IVsMsoDispObj.Creator { get { throw Unused.Member(); } }
    }

    public partial class HostControl
    {
        Object CommandBarControl.accParent { get { throw Unused.Member(); } }
        Int32 CommandBarControl.accChildCount { get { throw Unused.Member(); } }
        Object CommandBarControl.get_accChild(Object varChild) { throw Unused.Member(); }
        String CommandBarControl.get_accName(Object varChild) { throw Unused.Member(); }
        void CommandBarControl.set_accName(Object varChild, String pszName) { throw Unused.Member(); }
        String CommandBarControl.get_accValue(Object varChild) { throw Unused.Member(); }
        void CommandBarControl.set_accValue(Object varChild, String pszValue) { throw Unused.Member(); }
        String CommandBarControl.get_accDescription(Object varChild) { throw Unused.Member(); }
        Object CommandBarControl.get_accRole(Object varChild) { throw Unused.Member(); }
        Object CommandBarControl.get_accState(Object varChild) { throw Unused.Member(); }
        String CommandBarControl.get_accHelp(Object varChild) { throw Unused.Member(); }
        Int32 CommandBarControl.get_accHelpTopic(out String pszHelpFile, Object varChild) { throw Unused.Member(); }
        String CommandBarControl.get_accKeyboardShortcut(Object varChild) { throw Unused.Member(); }
        Object CommandBarControl.accFocus { get { throw Unused.Member(); } }
        Object CommandBarControl.accSelection { get { throw Unused.Member(); } }
        String CommandBarControl.get_accDefaultAction(Object varChild) { throw Unused.Member(); }
        Object CommandBarControl.Application { get { throw Unused.Member(); } }
        Int32 CommandBarControl.Creator { get { throw Unused.Member(); } }
        Boolean CommandBarControl.BuiltIn { get { throw Unused.Member(); } }
        Object CommandBarControl.Control { get { throw Unused.Member(); } }
        String CommandBarControl.DescriptionText { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        /// <summary>
        /// Throws on get and set; a host control can be enabled and disabled, and the menu items
        /// here are always left as created.
        /// </summary>
        Boolean CommandBarControl.Enabled { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBarControl.Height { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBarControl.HelpContextId { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        String CommandBarControl.HelpFile { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBarControl.Id { get { throw Unused.Member(); } }
        Int32 CommandBarControl.InstanceId { get { throw Unused.Member(); } }
        Int32 CommandBarControl.Left { get { throw Unused.Member(); } }
        MsoControlOLEUsage CommandBarControl.OLEUsage { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        String CommandBarControl.OnAction { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        String CommandBarControl.Parameter { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBarControl.Priority { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        /// <summary>
        /// Throws on get and set, so no string can be stored on a control to find it again by tag.
        /// </summary>
        String CommandBarControl.Tag { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        /// <summary>
        /// Throws, although AddControl copies the command's tooltip onto the underlying menu item.
        /// </summary>
        String CommandBarControl.TooltipText { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBarControl.Top { get { throw Unused.Member(); } }
        /// <summary>
        /// Throws instead of reporting the control's kind.
        /// </summary>
        MsoControlType CommandBarControl.Type { get { throw Unused.Member(); } }
        /// <summary>
        /// Throws on get and set, unlike a host control, which can be shown or hidden.
        /// </summary>
        Boolean CommandBarControl.Visible { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBarControl.Width { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Boolean CommandBarControl.IsPriorityDropped { get { throw Unused.Member(); } }
        void CommandBarControl.accSelect(Int32 flagsSelect, Object varChild) { throw Unused.Member(); }
        void CommandBarControl.accLocation(out Int32 pxLeft, out Int32 pyTop, out Int32 pcxWidth, out Int32 pcyHeight, Object varChild) { throw Unused.Member(); }
        Object CommandBarControl.accNavigate(Int32 navDir, Object varStart) { throw Unused.Member(); }
        Object CommandBarControl.accHitTest(Int32 xLeft, Int32 yTop) { throw Unused.Member(); }
        void CommandBarControl.accDoDefaultAction(Object varChild) { throw Unused.Member(); }
        CommandBarControl CommandBarControl.Copy(Object Bar, Object Before) { throw Unused.Member(); }
        void CommandBarControl.Execute() { throw Unused.Member(); }
        /// <summary>
        /// Move and Copy throw, so a control stays on the bar and at the position where it was
        /// inserted.
        /// </summary>
        CommandBarControl CommandBarControl.Move(Object Bar, Object Before) { throw Unused.Member(); }
        void CommandBarControl.Reset() { throw Unused.Member(); }
        void CommandBarControl.SetFocus() { throw Unused.Member(); }
        void CommandBarControl.Reserved1() { throw Unused.Member(); }
        void CommandBarControl.Reserved2() { throw Unused.Member(); }
        void CommandBarControl.Reserved3() { throw Unused.Member(); }
        void CommandBarControl.Reserved4() { throw Unused.Member(); }
        void CommandBarControl.Reserved5() { throw Unused.Member(); }
        void CommandBarControl.Reserved6() { throw Unused.Member(); }
        void CommandBarControl.Reserved7() { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.accParent { get { throw Unused.Member(); } }
        Int32 _IVsMsoOleAccDispObj.accChildCount { get { throw Unused.Member(); } }
        Object _IVsMsoOleAccDispObj.get_accChild(Object varChild) { throw Unused.Member(); }
        String _IVsMsoOleAccDispObj.get_accName(Object varChild) { throw Unused.Member(); }
        void _IVsMsoOleAccDispObj.set_accName(Object varChild, String pszName) { throw Unused.Member(); }
        String _IVsMsoOleAccDispObj.get_accValue(Object varChild) { throw Unused.Member(); }
        void _IVsMsoOleAccDispObj.set_accValue(Object varChild, String pszValue) { throw Unused.Member(); }
        String _IVsMsoOleAccDispObj.get_accDescription(Object varChild) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.get_accRole(Object varChild) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.get_accState(Object varChild) { throw Unused.Member(); }
        String _IVsMsoOleAccDispObj.get_accHelp(Object varChild) { throw Unused.Member(); }
        Int32 _IVsMsoOleAccDispObj.get_accHelpTopic(out String pszHelpFile, Object varChild) { throw Unused.Member(); }
        String _IVsMsoOleAccDispObj.get_accKeyboardShortcut(Object varChild) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.accFocus { get { throw Unused.Member(); } }
        Object _IVsMsoOleAccDispObj.accSelection { get { throw Unused.Member(); } }
        String _IVsMsoOleAccDispObj.get_accDefaultAction(Object varChild) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.Application { get { throw Unused.Member(); } }
        Int32 _IVsMsoOleAccDispObj.Creator { get { throw Unused.Member(); } }
        void _IVsMsoOleAccDispObj.accSelect(Int32 flagsSelect, Object varChild) { throw Unused.Member(); }
        void _IVsMsoOleAccDispObj.accLocation(out Int32 pxLeft, out Int32 pyTop, out Int32 pcxWidth, out Int32 pcyHeight, Object varChild) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.accNavigate(Int32 navDir, Object varStart) { throw Unused.Member(); }
        Object _IVsMsoOleAccDispObj.accHitTest(Int32 xLeft, Int32 yTop) { throw Unused.Member(); }
        void _IVsMsoOleAccDispObj.accDoDefaultAction(Object varChild) { throw Unused.Member(); }
        Object IAccessible.accParent { get { throw Unused.Member(); } }
        Int32 IAccessible.accChildCount { get { throw Unused.Member(); } }
        Object IAccessible.get_accChild(Object varChild) { throw Unused.Member(); }
        String IAccessible.get_accName(Object varChild) { throw Unused.Member(); }
        void IAccessible.set_accName(Object varChild, String pszName) { throw Unused.Member(); }
        String IAccessible.get_accValue(Object varChild) { throw Unused.Member(); }
        void IAccessible.set_accValue(Object varChild, String pszValue) { throw Unused.Member(); }
        String IAccessible.get_accDescription(Object varChild) { throw Unused.Member(); }
        Object IAccessible.get_accRole(Object varChild) { throw Unused.Member(); }
        Object IAccessible.get_accState(Object varChild) { throw Unused.Member(); }
        String IAccessible.get_accHelp(Object varChild) { throw Unused.Member(); }
        Int32 IAccessible.get_accHelpTopic(out String pszHelpFile, Object varChild) { throw Unused.Member(); }
        String IAccessible.get_accKeyboardShortcut(Object varChild) { throw Unused.Member(); }
        Object IAccessible.accFocus { get { throw Unused.Member(); } }
        Object IAccessible.accSelection { get { throw Unused.Member(); } }
        String IAccessible.get_accDefaultAction(Object varChild) { throw Unused.Member(); }
        void IAccessible.accSelect(Int32 flagsSelect, Object varChild) { throw Unused.Member(); }
        void IAccessible.accLocation(out Int32 pxLeft, out Int32 pyTop, out Int32 pcxWidth, out Int32 pcyHeight, Object varChild) { throw Unused.Member(); }
        Object IAccessible.accNavigate(Int32 navDir, Object varStart) { throw Unused.Member(); }
        Object IAccessible.accHitTest(Int32 xLeft, Int32 yTop) { throw Unused.Member(); }
        void IAccessible.accDoDefaultAction(Object varChild) { throw Unused.Member(); }
    }

    public partial class HostPopup
    {
        Object CommandBarPopup.accParent { get { throw Unused.Member(); } }
        Int32 CommandBarPopup.accChildCount { get { throw Unused.Member(); } }
        Object CommandBarPopup.get_accChild(Object varChild) { throw Unused.Member(); }
        String CommandBarPopup.get_accName(Object varChild) { throw Unused.Member(); }
        void CommandBarPopup.set_accName(Object varChild, String pszName) { throw Unused.Member(); }
        String CommandBarPopup.get_accValue(Object varChild) { throw Unused.Member(); }
        void CommandBarPopup.set_accValue(Object varChild, String pszValue) { throw Unused.Member(); }
        String CommandBarPopup.get_accDescription(Object varChild) { throw Unused.Member(); }
        Object CommandBarPopup.get_accRole(Object varChild) { throw Unused.Member(); }
        Object CommandBarPopup.get_accState(Object varChild) { throw Unused.Member(); }
        String CommandBarPopup.get_accHelp(Object varChild) { throw Unused.Member(); }
        Int32 CommandBarPopup.get_accHelpTopic(out String pszHelpFile, Object varChild) { throw Unused.Member(); }
        String CommandBarPopup.get_accKeyboardShortcut(Object varChild) { throw Unused.Member(); }
        Object CommandBarPopup.accFocus { get { throw Unused.Member(); } }
        Object CommandBarPopup.accSelection { get { throw Unused.Member(); } }
        String CommandBarPopup.get_accDefaultAction(Object varChild) { throw Unused.Member(); }
        Object CommandBarPopup.Application { get { throw Unused.Member(); } }
        Int32 CommandBarPopup.Creator { get { throw Unused.Member(); } }
        Boolean CommandBarPopup.BuiltIn { get { throw Unused.Member(); } }
        Object CommandBarPopup.Control { get { throw Unused.Member(); } }
        String CommandBarPopup.DescriptionText { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Boolean CommandBarPopup.Enabled { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBarPopup.Height { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBarPopup.HelpContextId { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        String CommandBarPopup.HelpFile { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBarPopup.Id { get { throw Unused.Member(); } }
        Int32 CommandBarPopup.InstanceId { get { throw Unused.Member(); } }
        Int32 CommandBarPopup.Left { get { throw Unused.Member(); } }
        MsoControlOLEUsage CommandBarPopup.OLEUsage { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        String CommandBarPopup.OnAction { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        String CommandBarPopup.Parameter { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBarPopup.Priority { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        String CommandBarPopup.Tag { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        String CommandBarPopup.TooltipText { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBarPopup.Top { get { throw Unused.Member(); } }
        /// <summary>
        /// Throws, where the host reports msoControlPopup for a popup.
        /// </summary>
        MsoControlType CommandBarPopup.Type { get { throw Unused.Member(); } }
        Boolean CommandBarPopup.Visible { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Int32 CommandBarPopup.Width { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        Boolean CommandBarPopup.IsPriorityDropped { get { throw Unused.Member(); } }
        /// <summary>
        /// Throws on get and set instead of reporting or changing the popup's OLE menu group.
        /// </summary>
        MsoOLEMenuGroup CommandBarPopup.OLEMenuGroup { get { throw Unused.Member(); } set { throw Unused.Member(); } }
        void CommandBarPopup.accSelect(Int32 flagsSelect, Object varChild) { throw Unused.Member(); }
        void CommandBarPopup.accLocation(out Int32 pxLeft, out Int32 pyTop, out Int32 pcxWidth, out Int32 pcyHeight, Object varChild) { throw Unused.Member(); }
        Object CommandBarPopup.accNavigate(Int32 navDir, Object varStart) { throw Unused.Member(); }
        Object CommandBarPopup.accHitTest(Int32 xLeft, Int32 yTop) { throw Unused.Member(); }
        void CommandBarPopup.accDoDefaultAction(Object varChild) { throw Unused.Member(); }
        CommandBarControl CommandBarPopup.Copy(Object Bar, Object Before) { throw Unused.Member(); }
        /// <summary>
        /// Throws, as it does for other controls; a popup here runs nothing when executed.
        /// </summary>
        void CommandBarPopup.Execute() { throw Unused.Member(); }
        CommandBarControl CommandBarPopup.Move(Object Bar, Object Before) { throw Unused.Member(); }
        void CommandBarPopup.Reset() { throw Unused.Member(); }
        void CommandBarPopup.SetFocus() { throw Unused.Member(); }
        void CommandBarPopup.Reserved1() { throw Unused.Member(); }
        void CommandBarPopup.Reserved2() { throw Unused.Member(); }
        void CommandBarPopup.Reserved3() { throw Unused.Member(); }
        void CommandBarPopup.Reserved4() { throw Unused.Member(); }
        void CommandBarPopup.Reserved5() { throw Unused.Member(); }
        void CommandBarPopup.Reserved6() { throw Unused.Member(); }
        void CommandBarPopup.Reserved7() { throw Unused.Member(); }
    }
}
