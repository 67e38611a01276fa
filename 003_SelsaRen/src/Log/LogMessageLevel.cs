/*
 * Ranks log message severity by value, from Trace at 1 up to Fatal at 6, with None above every
 * level; the default value 0 matches no member.
 */
using System.Reflection;

namespace SelsaRen.Log
{
    /// <summary>
    /// Log message level enum
    /// </summary>
    [Obfuscation(Exclude=true,ApplyToMembers=true)]
    public enum LogMessageLevel 
    {
        Fatal = 6,
        Warn = 4,
        None = 536870911,
        Info = 3,
        Debug = 2,
        Trace = 1,
        Error = 5
    } 
}
