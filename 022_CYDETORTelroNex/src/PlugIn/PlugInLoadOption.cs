namespace CYDETOR.TelroNex.PlugIn
{
    /// <summary>
    /// No is 0, the default for an unassigned option.
    /// </summary>
    public enum PlugInLoadOption
    {
        No = 0,
        Standard = 1,
        DataConsistency = 2,

        /// <summary>
        /// The names Startup reads.
        /// </summary>
        None = No, Full = Standard, DataConsistencyChecking = DataConsistency
    }
}
