/*
 * Builds the advanced search field list for AP deposits by adding entries, in order, to the
 * inherited SearchCriteria collection. Header columns use alias A and detail columns use alias B.
 * Each group opens with a localized SearchDecorator heading and ends with the user-defined fields
 * that UDFUtil looks up for that table through the given DBSetting. The order of the Add calls is
 * the order in which the entries are added.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    /// <summary>
    /// Marked serializable so the criteria, including any state SearchCriteria holds, can pass
    /// through .NET serialization; this class declares no fields of its own.
    /// </summary>
    [ Serializable ]
    public class AdvancedAPDepositCriteria : SearchCriteria
    {
        /// <summary>
        /// dbSetting is used only to create the UDFUtil instances that look up user-defined fields;
        /// every other entry is fixed in code and carries a localized caption.
        /// </summary>
        public AdvancedAPDepositCriteria( DBSetting dbSetting )
        {
            //Header
            Add( new SearchDecorator( "", "", Localizer.GetString(ARAPStringId.MasterSearchFields)) );
            // Filter entries carry a FilterControlType chosen per column, such as APDeposit here
            // or DateRange for DocDate, while TextSearch, NumberSearch, MemoSearch and
            // BooleanSearch entries take only alias, column and caption.
            Add( new Filter( "A", "DocNo", Localizer.GetString(ARAPStringId.APDepositNo), FilterControlType.APDeposit ));
            Add( new Filter( "A", "DocDate", Localizer.GetString(ARAPStringId.APDepositDate), FilterControlType.DateRange ));
            Add( new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            Add( new Filter( "A", "CreditorCode", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor));
            Add( new TextSearch("A", "CreditorName", Localizer.GetString(ARAPStringId.CreditorName)));            
            Add( new TextSearch("A", "InvAddr1", Localizer.GetString(ARAPStringId.InvoiceAddress1)));            
            Add( new TextSearch("A", "InvAddr2", Localizer.GetString(ARAPStringId.InvoiceAddress2)));            
            Add( new TextSearch("A", "InvAddr3", Localizer.GetString(ARAPStringId.InvoiceAddress3)));            
            Add( new TextSearch("A", "InvAddr4", Localizer.GetString(ARAPStringId.InvoiceAddress4)));
            Add( new TextSearch("A", "Phone1", Localizer.GetString(ARAPStringId.Phone)));
            Add( new TextSearch("A", "Fax1", Localizer.GetString(ARAPStringId.Fax)));
            Add( new TextSearch("A", "Attention", Localizer.GetString(ARAPStringId.Attention)));            
            Add( new Filter( "A", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), FilterControlType.Project));
            Add( new Filter( "A", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo), FilterControlType.Department));
            Add( new TextSearch("A", "DepositPaymentMethod", Localizer.GetString(ARAPStringId.DepositPaymentMethod)));
            Add( new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            Add( new NumberSearch("A", "ToDepositRate", Localizer.GetString(ARAPStringId.ToDepositRate)));
            Add( new NumberSearch("A", "ToHomeRate", Localizer.GetString(ARAPStringId.ToHomeRate)));            
            Add( new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            Add( new NumberSearch("A", "TransferedAmt", Localizer.GetString(ARAPStringId.TransferredAmount)));
            // The forfeit and refund dates use DateRange like DocDate, while the audit timestamps
            // below use DateTime and the detail RCHQDate uses Date.
            Add( new Filter( "A", "ForfeitedDate", Localizer.GetString(ARAPStringId.ForfeitedDate), FilterControlType.DateRange ));
            Add( new NumberSearch("A", "ForfeitedAmt", Localizer.GetString(ARAPStringId.ForfeitedAmount)));            
            Add( new TextSearch("A", "ForfeitedAccNo", Localizer.GetString(ARAPStringId.ForfeitedAccNo)));
            Add( new Filter( "A", "RefundDate", Localizer.GetString(ARAPStringId.RefundDate), FilterControlType.DateRange ));
            Add( new TextSearch("A", "RefundDocNo", Localizer.GetString(ARAPStringId.RefundDocNo)));
            Add( new TextSearch("A", "RefundName", Localizer.GetString(ARAPStringId.RefundName)));
            Add( new NumberSearch("A", "RefundAmt", Localizer.GetString(ARAPStringId.RefundAmount)));
            Add( new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));            
            Add( new TextSearch("A", "RefDocNo", Localizer.GetString(ARAPStringId.RefDocNo)));
            Add( new Filter( "A", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
            Add( new Filter( "A", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
            Add( new Filter( "A", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.DateTime));
            Add( new Filter( "A", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.DateTime));
            // Cancelled is the last fixed header entry, so the header user-defined fields added
            // next come right after it.
            Add( new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.CancelledDocument) ));
            // Passes this criteria object, the APDeposit table name and alias A to UDFUtil; it
            // runs before the detail heading is added, which keeps these fields ahead of the
            // detail group.
            new UDFUtil( dbSetting ).AddUDFIntoAdvancedSearch( this, "APDeposit", "A" );
            //Detail
            Add( new SearchDecorator( "", "", Localizer.GetString(ARAPStringId.DetailSearchFields) ));
            // From here on every column uses alias B, the same alias paired with APDepositDTL in
            // the UDFUtil call at the end.
            Add( new Filter( "B", "PaymentMethod", Localizer.GetString(ARAPStringId.PaymentMethod), FilterControlType.PaymentMethod));
            Add( new TextSearch("B", "PaymentBy", Localizer.GetString(ARAPStringId.PaymentBy)));
            Add( new NumberSearch("B", "ToBankRate", Localizer.GetString(ARAPStringId.ToBankRate)));
            Add( new TextSearch("B", "ChequeNo", Localizer.GetString(ARAPStringId.ChequeNo)));
            Add( new NumberSearch("B", "FloatDay", Localizer.GetString(ARAPStringId.FloatDay)));
            Add( new NumberSearch("B", "BankCharge", Localizer.GetString(ARAPStringId.BankCharge)));
            Add( new Filter( "B", "BankChargeProjNo", Localizer.GetString(ARAPStringId.BankChargeProjNo), FilterControlType.Project));
            Add( new Filter( "B", "BankChargeDeptNo", Localizer.GetString(ARAPStringId.BankChargeDeptNo), FilterControlType.Department));
            // PaymentAmt is also added under alias A with the same caption; only the alias tells
            // the header column from the detail column.
            Add( new NumberSearch("B", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            Add( new BooleanSearch("B", "IsRCHQ", Localizer.GetString(ARAPStringId.ReturnCheque)));
            Add( new Filter("B", "RCHQDate", Localizer.GetString(ARAPStringId.ReturnChequeDate), FilterControlType.Date));
            // A second UDFUtil instance handles the detail table; because it runs last, the detail
            // user-defined fields end the list.
            new UDFUtil( dbSetting ).AddUDFIntoAdvancedSearch( this, "APDepositDTL", "B" );
       }
    }
}
