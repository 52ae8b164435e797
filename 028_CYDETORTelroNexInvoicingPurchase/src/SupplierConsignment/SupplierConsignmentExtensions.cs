using System;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    /// <summary>
    /// The conversions the supplier consignment's text export and import call in extension form:
    /// each is the base's own conversion (CYDETOR.Data.Convert: null and DBNull give 0, the
    /// minimum date or false; booleans are stored as "T"/"F"), StringHelper's quoting and Rtf's
    /// Arial rich text.
    /// </summary>
    internal static class SupplierConsignmentExtensions
    {
        public static decimal ToDecimal(this object value) { return Convert.ToDecimal(value); }
        public static int ToInt32(this object value) { return Convert.ToInt32(value); }
        public static DateTime ToDateTime(this object value) { return Convert.ToDateTime(value); }
        public static bool TextToBoolean(this object value) { return Convert.TextToBoolean(value); }
        public static string BooleanToText(this bool value) { return Convert.BooleanToText(value); }
        public static string AddDoubleQuoteString(this string value) { return StringHelper.AddDoubleQuoteString(value); }
        public static string ToArialRichText(this string value) { return Rtf.ToArialRichText(value); }
    }
}
