/*
 * Holds the shared state for a creditor collection query: the database setting, the date range,
 * five filters, two creditor code lists, flags, a command timeout and the result data set. All of
 * it is protected so a subclass can fill it in. Every query method is virtual and does nothing
 * here or returns null. On this class alone, nothing is queried and ResultDataSet stays null.
 */
using System;
using System.Collections;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.CreditorCollection
{
    /// <summary>
    /// Base of CreditorCollectionSql, the creditor side of DebtorCollection: the state its SQL
    /// reads (dates, filters, flags, result set), the result table names and the query methods it
    /// overrides. Written from CreditorCollectionSql; the creditor collection's inquiry itself is
    /// not in the tree.
    /// </summary>
    public class CreditorCollection
    {
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected ArrayList mySubCreditorCode;
        protected ArrayList myFilterCreditorCode;
        protected DateTime myStartDate;
        protected DateTime myEndDate;
        /// <summary>
        /// Null until an override assigns it. ResultDataSet returns this field directly.
        /// </summary>
        protected DataSet myResultDataSet;
        protected CYDETOR.TelroNex.SearchFilter.Filter myCreditorFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myPurchaseAgentFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myAreaFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myCurrencyFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myCreditorTypeFilter;
        protected bool IsReportBuilder;
        protected bool IsShowGroupCompany;
        protected CancelledType myCancelledType;
        protected int myCommandTimeOut;

        /// <summary>
        /// The names under which result tables are looked up in the result data set.
        /// </summary>
        public const string MASTERCREDITORTABLENAME = "MasterCreditor";
        public const string NORMALPAYMENTDBTABLENAME = "NormalPaymentDB";
        public const string NORMALINVOICETABLENAME = "NormalInvoice";
        public const string RCHQPAYMENTTABLENAME = "RChqPayment";

        public DataSet ResultDataSet
        {
            get { return this.myResultDataSet; }
        }

        protected virtual void QueryCreditor()
        {
        }

        protected virtual void QueryCreditor(bool isGroupCreditorOnly)
        {
        }

        /// <summary>
        /// Returns null here. A caller gets a table only from an override.
        /// </summary>
        protected virtual DataTable QueryIsParentCreditor(ArrayList creditorCode)
        {
            return null;
        }

        protected virtual DataTable GetIsParentCreditor()
        {
            return null;
        }

        protected virtual void GetCreditorCode(ArrayList listCreditorCode)
        {
        }

        protected virtual void QueryNormalPayment()
        {
        }

        protected virtual void QueryReceivedPayment()
        {
        }

        protected virtual void QueryNormalInvoice()
        {
        }

        protected virtual void QueryRCHQPayment()
        {
        }
    }
}
