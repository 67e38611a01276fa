namespace SelsaRen.Common.Scripting
{
    /// <summary>The SQL Server version scripts are written for, oldest first.</summary>
    public enum ScriptCompatibilityLevel
    {
        SQLServer2000,
        SQLServer2005,
        SQLServer2008,
        SQLServer2012
    }
}
