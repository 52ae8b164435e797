using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// Edition names here repeat those in the wizard enum as separate keys; FreeCusModuleEdition
    /// exists only here. ErrorMessage_ChooseOnePackage is the text for an empty package selection.
    /// New members belong at the end, because values follow declaration order.
    /// </summary>
    [LocalizableString]
    public enum ModuleSettingStringId
    {
        /// <summary>
        /// Freely Customized Module Edition
        /// </summary>
        [DefaultString("Freely Customized Module Edition")]
        FreeCusModuleEdition,
        
        /// <summary>
        /// Express Edition
        /// </summary>
        [DefaultString("Express Edition")]
        ExpressEdition,

        /// <summary>
        /// Account Edition
        /// </summary>
        [DefaultString("Account Edition")]
        AccountEdition,

        /// <summary>
        /// Basic Edition
        /// </summary>
        [DefaultString("Basic Edition")]
        BasicEdition,

        /// <summary>
        /// Pro Edition
        /// </summary>
        [DefaultString("Pro Edition")]
        ProEdition,

        /// <summary>
        /// Premium Edition
        /// </summary>
        [DefaultString("Premium Edition")]
        PremiumEdition,

        /// <summary>
        /// Ultimate Edition
        /// </summary>
        [DefaultString("Ultimate Edition")]
        UltimateEdition,

        /// <summary>
        /// Enterprise Edition
        /// </summary>
        [DefaultString("Enterprise Edition")]
        EnterpriseEdition,


        /// <summary>
        /// This account book has been registered with the following enabled modules.
        /// </summary>
        [DefaultString("This account book has been registered with the following enabled modules.")]
        ShowMessage_AccBookRegistered,

        /// <summary>
        /// This account book has NOT been registered.
        /// </summary>
        [DefaultString("This account book has NOT been registered.")]
        ShowMessage_AccBookNotRegistered,

        /// <summary>
        /// You should choose at least one package.
        /// </summary>
        [DefaultString("You should choose at least one package.")]
        ErrorMessage_ChooseOnePackage,
    }
}
