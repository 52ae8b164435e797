namespace CYDETOR.Data
{
    /// <summary>
    /// Database server type
    /// </summary>
    public enum DBServerType
    {
        /// <summary>
        /// SQL2000
        /// </summary>
        SQL2000,

        /// <summary>
        /// Firebird
        /// </summary>
        Firebird
    }

    /// <summary>
    /// DBSetting constructor type
    /// </summary>
    public enum DBSettingConstructorType
    {
        /// <summary>
        /// By connection string
        /// </summary>
        ByConnectionString,

        /// <summary>
        /// By SQL Authentication
        /// </summary>
        BySQLAuthentication,

        /// <summary>
        /// By Windows integrated security
        /// </summary>
        ByWindowsIntegratedSecurity
    }
}
