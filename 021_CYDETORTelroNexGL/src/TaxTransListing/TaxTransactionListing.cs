/*
 * Base for the tax transaction query. Create picks the database-specific subclass and attaches the
 * connection and decimal settings. Inquire then resets the result DataSet, stores the criteria and
 * calls the overridable QueryTaxTransactionListing to fill it. The base query does nothing, so for
 * SQL Server the rows come from TaxTransactionListingSQL. CalcRoundedValue lets subclasses round
 * running amounts so that the rounded pieces still add up to a rounded total.
 */
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL.TaxTransListing
{
    public class TaxTransactionListing
    {
        protected DBSetting myDBSetting;
        protected DecimalSetting myDecimalSetting;
        protected DataSet myTaxTransactionListing;
        protected TaxTransactionListingFormCriteria myCriteria;
        protected TaxTransDocumentType myTaxTransDocumentType;
        protected bool myShowItemTariffDetail;
        protected bool myShowPaymentBasisDetail;

        public const string TAXTRANSACTIONTABLENAME = "TaxTransactionListing";
        public DataSet DsTaxTransactionListing { get { return myTaxTransactionListing; } }
        public TaxTransDocumentType TaxTransDocumentType { get { return myTaxTransDocumentType; } set { myTaxTransDocumentType = value; } }
        public bool ShowItemTariffDetail { get { return myShowItemTariffDetail; } set { myShowItemTariffDetail = value; } }
        public bool ShowPaymentBasisDetail { get { return myShowPaymentBasisDetail; } set { myShowPaymentBasisDetail = value; } }

        /// <summary>
        /// Protected so that instances come only through Create, which sets the myDBSetting and
        /// myDecimalSetting that querying and rounding rely on.
        /// </summary>
        protected TaxTransactionListing()
        {
        }

        public static TaxTransactionListing Create(DBSetting dbSetting)
        {
            TaxTransactionListing process = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                process = new TaxTransactionListingSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            process.myDBSetting = dbSetting;
            process.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            return process;
        }

        public void Inquire(TaxTransactionListingFormCriteria criteria)
        {
            // Each call starts a new DataSet, so rows from an earlier Inquire are dropped rather
            // than merged with the new results.
            myTaxTransactionListing = new DataSet(TAXTRANSACTIONTABLENAME);
            myCriteria = criteria;
            QueryTaxTransactionListing();
        }

        protected virtual void QueryTaxTransactionListing()
        {
        }

        /// <summary>
        /// Rounds the running sum instead of each value and returns the change in the rounded sum.
        /// The returned pieces therefore add up to the rounded total. Example, if RoundCurrency
        /// rounds to two places and both refs start at zero: 0.333 returns 0.33. The next 0.333
        /// makes 0.666, which rounds to 0.67 and returns 0.34. A third makes 1.00 and returns 0.33,
        /// for a total of 1.00.
        /// </summary>
        protected decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            accValue += value;
            decimal roundedValue = myDecimalSetting.RoundCurrency(accValue);
            decimal result = roundedValue - prevValue;
            prevValue = roundedValue;
            return result;
        }
    }
}
