/*
 * Names the transaction log engine's message jobs, each with a fixed, distinct integer value; None
 * is zero, so a default EngineJob means no job.
 */
using System.Reflection;

namespace SelsaRen.Log
{
    ///<summary>
    ///Transaction log core enginge communication messages.
    ///</summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum EngineJob
    {
        None = 0,
        /// <summary>
        /// Members are declared out of value order, so enumerating or sorting by value does not
        /// follow this listing.
        /// </summary>
        VisitAllDmlOperations = 20090408,
        FilteringDmlOperations = 20070401,
        OpeningTransactionLog = 20070323,
        AddingTransactionLogs = 20070322,
        UninstallSscXprocJob = 20100921,
        UninstallSscSsaJob = 20100919,
        UninstallSscHelperJob = 20100918,
        InstallSscHelperJob = 20100917,
        InstallSscSsaJob = 20100916,
        InstallSscXprocJob = 20100914,
        ExportingClientJob = 20101012,
        PreparingViewClientJob = 20101011,
        ConvertingHtmlJob = 20130627
    }
}
