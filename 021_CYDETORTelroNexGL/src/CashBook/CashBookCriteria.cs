/*
 * Defines two search-criteria sets for cash book records. CashBookCriteria registers eight simple
 * searches, five under the "A" prefix and three under "C". It exposes write-only string properties
 * that pass text straight into each search's SearchData. Its two UDF strings are kept on the
 * object and are not registered with the base. AdvancedCashBookCriteria builds a longer list of
 * typed searches in three headed groups: master ("A"), detail ("B") and payment ("C"). UDFUtil
 * adds user-defined fields right after the master and detail groups' own fields.
 */
using System;
using System.Text;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL.CashBook {
    #region CashBookCriteria

    public class CashBookCriteria : SearchCriteria {
        /// <summary>
        /// Each setter only forwards its text to the matching SimpleSearch made in the constructor.
        /// There is no getter, so the current text has to be read from the SimpleSearch itself.
        /// </summary>
        public String DocNo {
            set { myDocNo.SearchData = value; }
        }
        public String DocNo2 {
            set { myDocNo2.SearchData = value; }
        }
        public String DocDate {
            set { myDocDate.SearchData = value; }
        }
        public String DealWith {
            set { myDealWith.SearchData = value; }
        }
        public String Description {
            set { myDescription.SearchData = value; }
        }
        public String PaymentMethod {
            set { myPaymentMethod.SearchData = value; }
        }
        public String PaymentBy {
            set { myPaymentBy.SearchData = value; }
        }
        public String ChequeNo {
            set { myChequeNo.SearchData = value; }
        }

        /// <summary>
        /// Unlike the column properties, UDF and DetailUDF are plain strings kept on this object,
        /// and nothing in this class hands them to the base search list.
        /// </summary>
        public string UDF {
            get {
                return myUDF;
            }
            set {
                myUDF = value;
            }
        }

        public string DetailUDF {
            get {
                return myDetailUDF;
            }
            set {
                myDetailUDF = value;
            }
        }

        /// <summary>
        /// Each field is assigned once in the constructor and is the same instance passed to
        /// AddSearch, so a property setter changes the search the base was given.
        /// </summary>
        private SimpleSearch myDocNo;
        private SimpleSearch myDocNo2;
        private SimpleSearch myDocDate;
        private SimpleSearch myDealWith;
        private SimpleSearch myDescription;
        private SimpleSearch myPaymentMethod;
        private SimpleSearch myPaymentBy;
        private SimpleSearch myChequeNo;

        private string myUDF;
        private string myDetailUDF;

        /// <summary>
        /// Both UDF strings start as empty strings rather than null. Each search is created and
        /// stored in its field in one expression, so every field is set before any property setter
        /// can run.
        /// </summary>
        public CashBookCriteria() {
            myUDF = "";
            myDetailUDF = "";

            base.AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
            base.AddSearch(myDocNo2 = new SimpleSearch("A", "DocNo2"));
            base.AddSearch(myDocDate = new SimpleSearch("A", "DocDate"));
            base.AddSearch(myDealWith = new SimpleSearch("A", "DealWith"));
            base.AddSearch(myDescription = new SimpleSearch("A", "Description"));
            // PaymentMethod, PaymentBy and ChequeNo use the "C" prefix, the same one the advanced
            // criteria use for their payment group.
            base.AddSearch(myPaymentMethod = new SimpleSearch("C", "PaymentMethod"));
            base.AddSearch(myPaymentBy = new SimpleSearch("C", "PaymentBy"));
            base.AddSearch(myChequeNo = new SimpleSearch("C", "ChequeNo"));
        }
    }

    /// <summary>
    /// The constructor uses the DBSetting only to look up user-defined fields; every other entry is
    /// fixed. Each group opens with a SearchDecorator that has an empty prefix and column and a
    /// localized heading.
    /// </summary>
    [Serializable]
    public class AdvancedCashBookCriteria : SearchCriteria {
        public AdvancedCashBookCriteria(DBSetting dbSetting) {
            #region//SearchFields
            Add(new SearchDecorator("", "", Localizer.GetString(CommonStringId.MasterSearchFields)));

            // Filter entries carry a FilterControlType naming the kind of value, such as a date,
            // user ID, GL account or project. TextSearch, NumberSearch, MemoSearch and
            // BooleanSearch entries follow the column's data kind.
            Add(new Filter("A", "DocNo", Localizer.GetString(CommonStringId.VoucherNo), FilterControlType.CashBook));
            Add(new Filter("A", "DocDate", Localizer.GetString(CommonStringId.VoucherDate), FilterControlType.Date));
            Add(new TextSearch("A", "DocNo2", Localizer.GetString(CommonStringId.SecondVoucherNo)));
            Add(new TextSearch("A", "DealWith", Localizer.GetString(CommonStringId.ReceiveFromPayTo)));
            Add(new NumberSearch("A", "TotalExTax", Localizer.GetString(CommonStringId.Total)));
            Add(new MemoSearch("A", "Note", Localizer.GetString(CommonStringId.Note)));
            Add(new Filter("A", "CreatedUserID", Localizer.GetString(CommonStringId.CreatedUserID), FilterControlType.UserID));
            Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(CommonStringId.LastModifiedUserID), FilterControlType.UserID));
            Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(CommonStringId.CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("A", "LastModified", Localizer.GetString(CommonStringId.LastModified), FilterControlType.DateTime));
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(CommonStringId.CancelledDocument)));
			// User-defined fields for "CB" are added here, after the fixed master fields and
			// before the detail heading, so they fall in the master group under the "A" prefix.
			new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "CB", "A");

            Add(new SearchDecorator("", "", Localizer.GetString(CommonStringId.DetailSearchFields)));

            Add(new Filter("B", "AccNo", Localizer.GetString(CommonStringId.AccountNo), FilterControlType.GLAccount));
            Add(new TextSearch("B", "Description", Localizer.GetString(CommonStringId.Description)));
            Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(CommonStringId.FurtherDescription)));
            Add(new Filter("B", "ProjNo", Localizer.GetString(CommonStringId.Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(CommonStringId.Department), FilterControlType.Department));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(CommonStringId.TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(CommonStringId.Code_TaxRate)));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(CommonStringId.Code_Tax)));
            Add(new NumberSearch("B", "Amount", Localizer.GetString(CommonStringId.Amount)));
			// Likewise, "CBDTL" user-defined fields go at the end of the detail group under the
			// "B" prefix, before the payment heading.
			new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "CBDTL", "B");

            Add(new SearchDecorator("", "", Localizer.GetString(CommonStringId.PaymentSearchFields)));

            // The payment group ends the list and gets no user-defined fields.
            Add(new Filter("C", "PaymentMethod", Localizer.GetString(CommonStringId.PaymentMethod), FilterControlType.PaymentMethod));
            Add(new TextSearch("C", "PaymentBy", Localizer.GetString(CommonStringId.PaymentBy)));
            Add(new TextSearch("C", "ChequeNo", Localizer.GetString(CommonStringId.ChequeNo)));
            Add(new NumberSearch("C", "BankCharge", Localizer.GetString(CommonStringId.BankCharge)));
            Add(new NumberSearch("C", "PaymentAmt", Localizer.GetString(CommonStringId.PaymentAmount)));
            Add(new Filter("C", "BankChargeProjNo", Localizer.GetString(CommonStringId.BankChargeProject), FilterControlType.Project));
            Add(new Filter("C", "BankChargeDeptNo", Localizer.GetString(CommonStringId.BankChargeDepartment), FilterControlType.Department));
            #endregion
        }
    }
    #endregion


}
