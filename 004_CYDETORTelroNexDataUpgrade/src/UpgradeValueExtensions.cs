using CYDETOR.Data;

namespace CYDETOR.TelroNex.DataUpgrade
{
    /// <summary>
    /// The old-data readers' shorthand for the base library's DB conversions: a value read from an
    /// old table (a DataRow cell, DBNull when empty) as a DBString or DBDateTime, as
    /// CYDETOR.Data.Convert gives it. Written from its callers (the goods received note upgrade).
    /// </summary>
    internal static class UpgradeValueExtensions
    {
        public static DBString ToDBString(this object value)
        {
            return CYDETOR.Data.Convert.ToDBString(value);
        }

        public static DBDateTime ToDBDateTime(this object value)
        {
            return CYDETOR.Data.Convert.ToDBDateTime(value);
        }
    }
}
