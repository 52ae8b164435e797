/*
 * Keeps the two search definitions for cash book documents. CashBookCriteria registers eight
 * SimpleSearch entries with AddSearch when it is built: five under alias "A" and three payment
 * fields under alias "C". Its write-only properties then put text into those same entries. UDF and
 * DetailUDF are plain strings held next to the entries. AdvancedCashBookCriteria adds its filters
 * in a fixed order. A heading and the "A" master fields come first, then user-defined fields for
 * "CB". Next come a detail heading, the "B" fields and user-defined fields for "CBDTL", and last a
 * payment heading with the "C" fields.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;


namespace CYDETOR.TelroNex.GL.CashBook
{
    /// <summary>
    /// Each search entry is kept in a private field so that the property setters can reach the same
    /// object that the constructor passed to AddSearch.
    /// </summary>
    public class CashBookCriteria : SearchCriteria
	{
        private SimpleSearch myDocNo;
        private SimpleSearch myDocNo2;
        private SimpleSearch myDocDate;
        private SimpleSearch myDealWith;
        private SimpleSearch myDescription;
        
        /// <summary>
        /// These three entries use alias "C", the payment group, while the five fields above use
        /// "A".
        /// </summary>
        private SimpleSearch myPaymentMethod;
        private SimpleSearch myPaymentBy;
        private SimpleSearch myChequeNo;
        /// <summary>
        /// These two strings are never passed to AddSearch, so they are stored here and only read
        /// back through their properties.
        /// </summary>
        string myUDF;
        string myDetailUDF;
		/// <summary>
		/// The property has no getter, so assigning it only replaces the search text of the
		/// registered entry.
		/// </summary>
		public string DocNo
		{
            set { myDocNo.SearchData = value; }
		}
        public string DocNo2
        {
            set { myDocNo2.SearchData = value; }
		}
		public string DocDate
		{
            set { myDocDate.SearchData = value; }
		}
        public string DealWith
        {
            set { myDealWith.SearchData = value; }
        }
        public string Description
        {
            set { myDescription.SearchData = value; }
        }

        public string PaymentMethod
        {
            set { this.myPaymentMethod.SearchData = value; }
        }
        public string PaymentBy
        {
            set { this.myPaymentBy.SearchData = value; }
        }
        public string ChequeNo
        {
            set { this.myChequeNo.SearchData = value; }
        }

        public string UDF
        {
            get { return myUDF; }
            set { myUDF = value; }
        }

        public string DetailUDF
        {
            get { return myDetailUDF; }
            set { myDetailUDF = value; }
        }
		
		/// <summary>
		/// Each field is assigned inside the AddSearch call itself, so the stored field and the
		/// registered entry are one object. A later setter therefore changes the search that was
		/// registered.
		/// </summary>
		public CashBookCriteria():base()
		{
            // Both start as empty strings rather than null, so the getters return "" until a value
            // is set.
            myUDF = string.Empty;
            myDetailUDF = string.Empty;
            AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
            AddSearch(myDocNo2 = new SimpleSearch("A", "DocNo2"));
			AddSearch(myDocDate = new SimpleSearch("A", "DocDate"));
			AddSearch(myDealWith = new SimpleSearch("A", "DealWith"));
            AddSearch(myDescription = new SimpleSearch("A", "Description"));

            
            // Payment Details
            AddSearch(myPaymentMethod = new SimpleSearch("C", "PaymentMethod"));
            AddSearch(myPaymentBy = new SimpleSearch("C", "PaymentBy"));
            AddSearch(myChequeNo = new SimpleSearch("C", "ChequeNo"));
		}
	}

    /// <summary>
    /// Lets the runtime serializer handle instances of this class. CashBookCriteria above is not
    /// marked this way.
    /// </summary>
    [Serializable]
    public class AdvancedCashBookCriteria : SearchCriteria
    {
        /// <summary>
        /// dbSetting is used only to build the UDFUtil objects that add the user-defined fields.
        /// </summary>
        public AdvancedCashBookCriteria(CYDETOR.Data.DBSetting dbSetting)
        {
            // A SearchDecorator with an empty alias and an empty field carries only a caption,
            // which opens the master group.
            Add(new SearchDecorator(string.Empty, string.Empty, Localizer.GetString(CommonStringId.MasterSearchFields)));
            Add(new Filter("A", "DocNo", Localizer.GetString(CommonStringId.VoucherNo), FilterControlType.LookupCB));
            Add(new Filter("A", "DocDate", Localizer.GetString(CommonStringId.VoucherDate), FilterControlType.DateRangeRelative));
            Add(new TextSearch("A", "DocNo2", Localizer.GetString(CommonStringId.SecondVoucherNo)));
            Add(new TextSearch("A", "DealWith", Localizer.GetString(CommonStringId.ReceiveFromPayTo)));
            Add(new NumberSearch("A", "TotalExTax", Localizer.GetString(CommonStringId.Total)));
            Add(new MemoSearch("A", "Note", Localizer.GetString(CommonStringId.Note)));
            Add(new Filter("A", "CreatedUserID", Localizer.GetString(CommonStringId.CreatedUserID), FilterControlType.LookupUser));
            Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(CommonStringId.LastModifiedUserID), FilterControlType.LookupUser));
            Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(CommonStringId.CreatedTimestamp), FilterControlType.DateTimeRange));
            Add(new Filter("A", "LastModified", Localizer.GetString(CommonStringId.LastModified), FilterControlType.DateTimeRange));
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(CommonStringId.CancelledDocument)));

            // The "CB" user-defined fields are added after the master fields and before the detail
            // heading, under alias "A", so they fall inside the master group.
            UDFUtil udfUtil = new UDFUtil(dbSetting);
            udfUtil.AddUDFIntoAdvancedSearch(this, "CB", "A");

            // Details
            Add(new SearchDecorator(string.Empty, string.Empty, Localizer.GetString(CommonStringId.DetailSearchFields)));
            Add(new Filter("B", "AccNo", Localizer.GetString(CommonStringId.AccountNo), FilterControlType.LookupGLAccount));
            Add(new TextSearch("B", "Description", Localizer.GetString(CommonStringId.Description)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(CommonStringId.FurtherDescription)));
            Add(new Filter("B", "ProjNo", Localizer.GetString(CommonStringId.Project), FilterControlType.LookupProject));
            Add(new Filter("B", "DeptNo", Localizer.GetString(CommonStringId.Department), FilterControlType.LookupDepartment));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(CommonStringId.TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(CommonStringId.Code_TaxRate)));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(CommonStringId.Code_Tax)));
            Add(new NumberSearch("B", "Amount", Localizer.GetString(CommonStringId.Amount)));

            // The "CBDTL" user-defined fields use alias "B", matching the detail fields added just
            // above.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "CBDTL", "B");

            // Payment Details
            Add(new SearchDecorator(string.Empty, string.Empty, Localizer.GetString(CommonStringId.PaymentSearchFields)));
            // Payment method is the only payment field that uses a query-based control. The other
            // "C" fields use text or number searches.
            Add(new Filter("C", "PaymentMethod", Localizer.GetString(CommonStringId.PaymentMethod), FilterControlType.QueryPaymentMethod));
            Add(new TextSearch("C", "PaymentBy", Localizer.GetString(CommonStringId.PaymentBy)));
            Add(new TextSearch("C", "ChequeNo", Localizer.GetString(CommonStringId.ChequeNo)));
            Add(new NumberSearch("C", "BankCharge", Localizer.GetString(CommonStringId.BankCharge)));
            Add(new NumberSearch("C", "PaymentAmt", Localizer.GetString(CommonStringId.PaymentAmount)));
            Add(new Filter("C", "BankChargeProjNo", Localizer.GetString(CommonStringId.BankChargeProject), FilterControlType.LookupProject));
            Add(new Filter("C", "BankChargeDeptNo", Localizer.GetString(CommonStringId.BankChargeDepartment), FilterControlType.LookupDepartment));
        }
    }
}
