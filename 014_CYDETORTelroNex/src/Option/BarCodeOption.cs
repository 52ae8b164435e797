using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// Member order sets the numeric values, and BarCodItemCode, as value 0, is the default;
    /// reordering changes the meaning of any stored value.
    /// </summary>
    [LocalizableString]
    public enum BarCodeOption
    {
        /// <summary>
        /// BarCode and Item Code1
        /// </summary>

        [DefaultString("BarCode and Item Code1")]
        BarCodItemCode,
        /// <summary>
        /// Item Code
        /// </summary>
        [DefaultString("Item Code")]
        ItemCode,
        /// <summary>
        /// Bar Code
        /// </summary>
        [DefaultString("Bar Code")]
        BarCode,

    }
}
