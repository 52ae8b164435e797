/*
 * Builds the field list for an advanced search over AR deposits. The constructor adds master-level
 * entries under the alias "A", then user-defined fields for "ARDeposit", then detail-level entries
 * under the alias "B", then user-defined fields for "ARDepositDTL". Each entry pairs an alias and
 * a column name with a caption fetched through Localizer, and its type (Filter, TextSearch,
 * NumberSearch, MemoSearch or BooleanSearch) picks the kind of search offered. Entries are
 * appended in call order, so the order of the Add and UDF calls is the order of the list.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    /// <summary>
    /// Marked Serializable, so any field added to this class must itself be serializable for
    /// instances to pass through .NET serialization.
    /// </summary>
    [Serializable]
    public class AdvancedARDepositCriteria : SearchCriteria
    {
        /// <summary>
        /// dbSetting is used only by the two UDFUtil calls, which append user-defined fields onto
        /// this same criteria object; every other entry is fixed here.
        /// </summary>
        public AdvancedARDepositCriteria(DBSetting dbSetting)
        {
            // A SearchDecorator with an empty alias and column carries only a localized caption,
            // and it opens the master group ahead of the "A" entries.
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            // Filter entries take a fourth argument, a FilterControlType such as ARDeposit, Date
            // or Debtor, while the other entry types take only an alias, a column and a caption.
            Add(new Filter("A", "DocNo", Localizer.GetString(ARAPStringId.ARDepositNo), FilterControlType.ARDeposit));
            Add(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.ARDepositDate), FilterControlType.Date));
            Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            Add(new Filter("A", "DebtorCode", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor));
            Add(new TextSearch("A", "DebtorName", Localizer.GetString(ARAPStringId.DebtorName)));
            Add(new TextSearch("A", "InvAddr1", Localizer.GetString(ARAPStringId.InvoiceAddress1)));
            Add(new TextSearch("A", "InvAddr2", Localizer.GetString(ARAPStringId.InvoiceAddress2)));
            Add(new TextSearch("A", "InvAddr3", Localizer.GetString(ARAPStringId.InvoiceAddress3)));
            Add(new TextSearch("A", "InvAddr4", Localizer.GetString(ARAPStringId.InvoiceAddress4)));
            Add(new TextSearch("A", "Phone1", Localizer.GetString(ARAPStringId.Phone)));
            Add(new TextSearch("A", "Fax1", Localizer.GetString(ARAPStringId.Fax)));
            Add(new TextSearch("A", "Attention", Localizer.GetString(ARAPStringId.Attention)));
            Add(new Filter("A", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), FilterControlType.Project));
            Add(new Filter("A", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo), FilterControlType.Department));
            Add(new TextSearch("A", "DepositPaymentMethod", Localizer.GetString(ARAPStringId.DepositPaymentMethod)));
            Add(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            Add(new NumberSearch("A", "ToDepositRate", Localizer.GetString(ARAPStringId.ToDepositRate)));
            Add(new NumberSearch("A", "ToHomeRate", Localizer.GetString(ARAPStringId.ToHomeRate)));
            Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            Add(new NumberSearch("A", "TransferedAmt", Localizer.GetString(ARAPStringId.TransferredAmount)));
            Add(new Filter("A", "ForfeitedDate", Localizer.GetString(ARAPStringId.ForfeitedDate), FilterControlType.Date));
            Add(new NumberSearch("A", "ForfeitedAmt", Localizer.GetString(ARAPStringId.ForfeitedAmount)));
            Add(new TextSearch("A", "ForfeitedAccNo", Localizer.GetString(ARAPStringId.ForfeitedAccNo)));
            Add(new Filter("A", "RefundDate", Localizer.GetString(ARAPStringId.RefundDate), FilterControlType.Date));
            Add(new TextSearch("A", "RefundDocNo", Localizer.GetString(ARAPStringId.RefundDocNo)));
            Add(new TextSearch("A", "RefundName", Localizer.GetString(ARAPStringId.RefundName)));
            Add(new NumberSearch("A", "RefundAmt", Localizer.GetString(ARAPStringId.RefundAmount)));
            Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));
            Add(new TextSearch("A", "RefDocNo", Localizer.GetString(ARAPStringId.RefDocNo)));
            Add(new Filter("A", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
            Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
            // The timestamp columns use DateTime, whereas the document dates above use Date.
            Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("A", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.DateTime));
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.CancelledDocument)));
            Add(new BooleanSearch("A", "IsSecurityDeposit", Localizer.GetString(ARAPStringId.IsSecurityDeposit)));
            // Called after the last fixed master entry and before the detail decorator, so master
            // user-defined fields fall inside the master group under the same alias "A" as the
            // fixed master entries.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ARDeposit", "A");

            // The second decorator opens the detail group, and every entry after it, including the
            // user-defined ones, uses alias "B".
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            Add(new Filter("B", "PaymentMethod", Localizer.GetString(ARAPStringId.PaymentMethod), FilterControlType.PaymentMethod));
            Add(new TextSearch("B", "PaymentBy", Localizer.GetString(ARAPStringId.PaymentBy)));
            Add(new NumberSearch("B", "ToBankRate", Localizer.GetString(ARAPStringId.ToBankRate)));
            Add(new TextSearch("B", "ChequeNo", Localizer.GetString(ARAPStringId.ChequeNo)));
            Add(new NumberSearch("B", "FloatDay", Localizer.GetString(ARAPStringId.FloatDay)));
            Add(new NumberSearch("B", "BankCharge", Localizer.GetString(ARAPStringId.BankCharge)));
            Add(new Filter("B", "BankChargeProjNo", Localizer.GetString(ARAPStringId.BankChargeProjNo), FilterControlType.Project));
            Add(new Filter("B", "BankChargeDeptNo", Localizer.GetString(ARAPStringId.BankChargeDeptNo), FilterControlType.Department));
            // PaymentAmt also appears at master level, and only the alias ("B" here, "A" there)
            // tells the two entries apart.
            Add(new NumberSearch("B", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            Add(new BooleanSearch("B", "IsRCHQ", Localizer.GetString(ARAPStringId.ReturnCheque)));
            Add(new Filter("B", "RCHQDate", Localizer.GetString(ARAPStringId.ReturnChequeDate), FilterControlType.Date));
            // This call runs last, so detail user-defined fields come after all fixed detail
            // entries.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ARDepositDTL", "B");
        }
    }
}
