/*
 * Wraps one PriceCategory DataRow and exposes its columns as untyped properties that read and
 * write the row directly. Assignments change the row's current values in place, and DBNull passes
 * through unchanged.
 */
using System.Data;

using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.GeneralMaint.PriceCategory
{
    public class PriceCategoryRecord : BaseRecord
    {
        /// <summary>
        /// Only code in the same assembly can create a record. The base class receives the row and
        /// exposes it as myRow.
        /// </summary>
        internal PriceCategoryRecord(DataRow row)
            : base(row)
        {
        }

        public object PriceCategory
        {
            get { return myRow["PriceCategory"]; }
            set { myRow["PriceCategory"] = value; }
        }
        public object Description
        {
            get { return myRow["Description"]; }
            set { myRow["Description"] = value; }
        }
        public object DiscountPercent
        {
            get { return myRow["DiscountPercent"]; }
            set { myRow["DiscountPercent"] = value; }
        }
        public object DetailDiscount
        {
            get { return myRow["DetailDiscount"]; }
            set { myRow["DetailDiscount"] = value; }
        }
        public object MarkupRatio
        {
            get { return myRow["MarkupRatio"]; }
            set { myRow["MarkupRatio"] = value; }
        }
    }
}
