using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// Chooses which figure acts as the lower price limit when checking a sale price.
    /// UseNormalMinimumSalePrice is value 0 and so is the default; values follow declaration order.
    /// </summary>
    [LocalizableString]
    public enum CheckMinimumSalesPriceOption
    {
        /// <summary>
        /// Use normal Minimum Sale Price 
        /// </summary>
        [DefaultString("Use normal Minimum Sale Price")]
        UseNormalMinimumSalePrice,
        /// <summary>
        /// Use average Up-To-Date Cost 
        /// </summary>
        [DefaultString("Use average Up-To-Date Cost")]
        UseAverageUpToDateCost,
        /// <summary>
        /// Use Standard Cost
        /// </summary>
        [DefaultString("Use Standard Cost")]
        UseStandardCost,
    }


}
