namespace SelsaRen.DataDiff.Integration.UI.Pages.Options
{
    // SsmsCommandTarget imports this namespace and uses no type of it; the add-in has no options page.
    internal static class OptionsPage
    {
    }
}
