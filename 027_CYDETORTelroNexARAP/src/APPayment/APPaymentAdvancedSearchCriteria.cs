/*
 * Builds the advanced search field list for AP payments, with every field registered in the
 * constructor, so the list is fixed once an instance exists. Fields fall into two groups, each
 * opened by a caption-only decorator. Master fields pass "A" as their first argument and detail
 * fields pass "B". Text, number, boolean, memo and typed filter entries are added in display
 * order. The class is marked serializable, so the whole criteria set can be serialized along with
 * its fields.
 */
using System;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APPayment {
    [Serializable]
    public class APPaymentAdvancedSearchCriteria : SearchCriteria {
        public APPaymentAdvancedSearchCriteria()
            : base() {
            #region A
            // A decorator with empty first and second arguments carries only the localized heading
            // for the master group, and it sits before the fields it introduces.
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            this.Add(new TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.PVNo)));
            this.Add(new TextSearch("A", "DocNo2", Localizer.GetString(ARAPStringId.DocNo2B)));
            // Date, creditor and currency go through AddFilter with a FilterControlType, while
            // plain text and number fields use Add with a search type.
            this.AddFilter(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
            this.AddFilter(new Filter("A", "CreditorCode", Localizer.GetString(ARAPStringId.Creditor), FilterControlType.Creditor));
            this.Add(new TextSearch("A", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            this.Add(new TextSearch("A", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo)));
            this.Add(new TextSearch("A", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo)));
            this.Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            this.AddFilter(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            this.Add(new NumberSearch("A", "ToCreditorRate", Localizer.GetString(ARAPStringId.ToCreditorRate)));
            this.Add(new NumberSearch("A", "ToHomeRate", Localizer.GetString(ARAPStringId.ToHomeRate)));
            // PaymentAmt appears here under "A" and again in the detail group under "B"; only the
            // first argument and the caption tell the two entries apart.
            this.Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.Amount)));
            this.Add(new NumberSearch("A", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalAmount)));
            this.Add(new NumberSearch("A", "KnockOffAmt", Localizer.GetString(ARAPStringId.KnockOffAmount)));
            this.Add(new NumberSearch("A", "RefundAmt", Localizer.GetString(ARAPStringId.RefundAmount)));
            this.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
            this.Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));
            #endregion
            #region B
            // This is the second heading, and every entry after it, through the end of the
            // constructor, passes "B".
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            this.Add(new TextSearch("B", "PaymentMethod", Localizer.GetString(ARAPStringId.PaymentMethod)));
            this.Add(new TextSearch("B", "PaymentBy", Localizer.GetString(ARAPStringId.PaymentBy)));
            this.Add(new NumberSearch("B", "ToBankRate", Localizer.GetString(ARAPStringId.ToBankRate)));
            this.Add(new TextSearch("B", "ChequeNo", Localizer.GetString(ARAPStringId.ChequeNo)));
            this.Add(new NumberSearch("B", "FloatDay", Localizer.GetString(ARAPStringId.FloatDay)));
            this.Add(new NumberSearch("B", "BankCharge", Localizer.GetString(ARAPStringId.BankCharge)));
            this.Add(new NumberSearch("B", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            this.Add(new BooleanSearch("B", "IsRCHQ", Localizer.GetString(ARAPStringId.IsReturnedCheque)));
            this.Add(new Filter("B", "RCHQDate", Localizer.GetString(ARAPStringId.ReturnChequeDate), FilterControlType.Date));
            #endregion
        }
    }
}
