/*
 * Serializable settings object with public fields: IsShowAllBranch defaults to false, every other
 * boolean flag defaults to true, and DateFilter starts as a new Filter constructed with DocDate.
 */
using System;

using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    [Serializable()]
    public class InstantPurchasePriceHistorySetting
    {
        public bool IsShowAllBranch;
        public bool IsPO = true;
        public bool RQ = true;
        public bool PO = true;
        public bool GR = true;
        public bool PI = true;
        public bool CP = true;
        public bool PR = true;
        public bool XP = true;
        public bool GT = true;
        public Filter DateFilter = new Filter("", "DocDate");
    }
}
