/*
 * Defines the fields offered in the advanced search for AR payments, all set up once in the
 * constructor. Master fields are added under alias "A" after a master section header, followed by
 * the cancelled flag and the user-defined fields for the "ARPayment" table. A detail section
 * header then opens the detail fields under alias "B", and the "ARPaymentDTL" user-defined fields
 * close the list. Fields are added in the order written, so the section headers and aliases stay
 * in step with the fields that follow them.
 */
#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex.UDF;
#endregion

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
	[System.Serializable]
	public class ARPaymentAdvanceCriteria : SearchCriteria
	{
        /// <summary>
        /// The DBSetting is used only by the two UDFUtil calls, which look up user-defined fields;
        /// the built-in fields need no database access.
        /// </summary>
        public ARPaymentAdvanceCriteria(DBSetting dbSetting)
        {            
            //Master
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            // The first argument is the alias that ties a field to its section: "A" for every
            // master field here and "B" for every detail field below.
            Add(new Filter("A", "DocNo", Localizer.GetString(ARAPStringId.ARPaymentNo), FilterControlType.ARPayment));
            Add(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.ARPaymentDate), FilterControlType.Date));
            Add(new Filter("A", "DebtorCode", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor));
            Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            Add(new NumberSearch("A", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
            Add(new NumberSearch("A", "KnockOffAmt", Localizer.GetString(ARAPStringId.KnockOffAmount)));
            Add(new NumberSearch("A", "LocalUnappliedAmount", Localizer.GetString(ARAPStringId.LocalUnappliedAmount)));
            Add(new NumberSearch("A", "RefundAmt", Localizer.GetString(ARAPStringId.RefundAmount)));
            Add(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            Add(new NumberSearch("A", "ToDebtorRate", Localizer.GetString(ARAPStringId.ToDebtorRate)));
            Add(new NumberSearch("A", "ToHomeRate", Localizer.GetString(ARAPStringId.ToHomeRate)));
            Add(new Filter("A", "ProjNo", Localizer.GetString(ARAPStringId.Project), FilterControlType.Project));
            Add(new Filter("A", "DeptNo", Localizer.GetString(ARAPStringId.Department), FilterControlType.Department));

            Add(new Filter("A", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
            Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
            Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("A", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.DateTime));

            //other
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.CancelledDocument)));

            // This sits before the Detail decorator so master user-defined fields land in the
            // master section; the table name "ARPayment" and alias "A" are passed as a pair.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ARPayment", "A");

            // Detail
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            Add(new Filter("B", "PaymentMethod", Localizer.GetString(ARAPStringId.PaymentMethod), FilterControlType.PaymentMethod));
            Add(new TextSearch("B", "PaymentBy", Localizer.GetString(ARAPStringId.PaymentBy)));
            // PaymentAmt also appears under "A" above; the alias is what tells the master amount
            // from the detail amount.
            Add(new NumberSearch("B", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            Add(new NumberSearch("B", "DebtorPaymentAmt", Localizer.GetString(ARAPStringId.DebtorPaymentAmount)));
            Add(new TextSearch("B", "ChequeNo", Localizer.GetString(ARAPStringId.ChequeNo)));
            Add(new NumberSearch("B", "BankCharge", Localizer.GetString(ARAPStringId.BankCharge)));
            Add(new BooleanSearch("B", "IsRCHQ", Localizer.GetString(ARAPStringId.ReturnCheque)));
            Add(new Filter("B", "RCHQDate", Localizer.GetString(ARAPStringId.ReturnChequeDate), FilterControlType.Date));
            // Detail user-defined fields are added last, after all built-in detail fields, paired
            // with alias "B".
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ARPaymentDTL", "B");
        }
	}
}
