namespace SelsaRen.Log
{
    /// <summary>
    /// Defines DML operation types
    /// </summary>
    [System.Flags]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum DmlOperationType : uint
    {
        /// <summary>
        /// No operation
        /// </summary>
        None = 0,
        /// <summary>
        /// INSERT statements
        /// </summary>
        Insert = 1,
        /// <summary>
        /// UPDATE statements
        /// </summary>
        Update = 2,
        /// <summary>
        /// DELETE statements
        /// </summary>
        Delete = 4,
        /// <summary>
        /// All operations
        /// </summary>
        All = uint.MaxValue,
    }
}
