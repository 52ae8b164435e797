using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// Chooses the basis used to allocate landing cost: SubTotal, weight or volume. SubTotal is
    /// value 0 and so is the default.
    /// </summary>
    [LocalizableString]
    public enum LandingCostOption
    {
        /// <summary>
        /// SubTotal
        /// </summary>
        [DefaultString("SubTotal")]
        SubTotal,
        /// <summary>
        /// Stock Item Weight
        /// </summary>
        [DefaultString("Stock Item Weight")]
        StockItemWeight,
        /// <summary>
        /// Stock Item Volume
        /// </summary>
        [DefaultString("Stock Item Volume")]
        StockItemVolume,
    }


}
