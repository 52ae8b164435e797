/*
 * Holds one localizable member whose default text is a report title.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity
{
    [LocalizableString()]
    public enum SerialNoQtyNotMatchStringId
    {
        [DefaultString("Serial Number Quantity Not Match Report")]
        Code_SerialNoQtyNotMatchReport,
    }
}
