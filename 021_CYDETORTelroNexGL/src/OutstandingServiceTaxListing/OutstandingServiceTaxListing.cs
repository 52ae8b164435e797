/*
 * Builds the outstanding service tax report as a two-table DataSet: a Master table of taxed sales
 * documents, filled by a subclass query, and a Detail table of the payments collected against each
 * document. Inquire runs the steps in a fixed order. It queries the master rows, adds the computed
 * columns, creates the Detail table, then matches payment rows from a TaxPaymentCollection inquiry
 * to compute collected and outstanding amounts. After that it drops documents with no outstanding
 * local tax and fills in debtor names. The master query and debtor lookup are virtual, so Create
 * returns a database-specific subclass.
 */
using System;
using System.Linq;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using DataInfo = CYDETOR.TelroNex.GL.OutstandingServiceTaxListing;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL.TaxPaymentCollection;

namespace CYDETOR.TelroNex.GL.OutstandingServiceTaxListing
{   
    /// <summary>
    /// Instances come from Create or a subclass because the constructor is protected; the two query
    /// hooks at the end do nothing in this class.
    /// </summary>
    public class OutstandingServiceTaxListing
    {
        protected DBSetting myDBSetting;
		protected DecimalSetting myDecimalSetting;
        /// <summary>
        /// Separate inquiry object whose payment rows feed the Detail table and the collected
        /// totals; it is created once in the constructor and reused by every Inquire.
        /// </summary>
        protected TaxPaymentCollection.TaxPaymentCollection myTaxPaymentCollection;
		/// <summary>
		/// Result DataSet, replaced with a new one on each Inquire; the subclass query fills its
		/// Master table.
		/// </summary>
		protected DataSet myOutstandingServiceTaxListing;
        /// <summary>
        /// Stored before the master query runs, because the subclass query reads the debtor filter
        /// and report date from it.
        /// </summary>
        protected OutstandingServiceTaxListingFormCriteria myCriteria;

        /// <summary>
        /// Table names shared with the form helper, which reads the Master table through this
        /// constant.
        /// </summary>
        public const string DETAILTABLENAME = "Detail";
        public const string MASTERTABLENAME = "Master";

        public DataSet DsOutstandingServiceTaxListing
        {
            get { return myOutstandingServiceTaxListing; }
        }

        protected OutstandingServiceTaxListing(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myTaxPaymentCollection = TaxPaymentCollection.TaxPaymentCollection.Create(dbSetting);
		}

        /// <summary>
        /// Chooses the implementation by server type: SQL gets OutstandingServiceTaxListingSQL, and
        /// any other type goes to ThrowServerTypeNotSupportedException.
        /// </summary>
        public static OutstandingServiceTaxListing Create(DBSetting dbSetting)
        {
            OutstandingServiceTaxListing result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new OutstandingServiceTaxListingSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            
            return result;
        }

        /// <summary>
        /// Order matters here. The computed columns and the Detail table must exist before
        /// GetTaxPaymentCollection writes to them, and outstanding amounts must be computed before
        /// DeleteZeroOutstandingTransaction tests them. Names are assigned last, so only the kept
        /// rows are looked up.
        /// </summary>
        public void Inquire(OutstandingServiceTaxListingFormCriteria criteria)
        {
            myOutstandingServiceTaxListing = new DataSet("OutstandingServiceTaxListing");
            myCriteria = criteria;

            QueryOutstandingServiceTaxMasterTable();
            AddColumnToMasterTable();
            CreateDetailTable();
            GetTaxPaymentCollection(criteria);
            DeleteZeroOutstandingTransaction();
            AssignCompanyName();
        }

        /// <summary>
        /// Copies each payment row matching a master row into Detail, sums the collected amounts,
        /// and stores the sums and original minus collected as outstanding. Example: Tax 100 with
        /// payments collecting 30 and 50 gives CollectedTax 80 and OutstandingTax 20; with no
        /// payments, collected is 0 and outstanding equals the original.
        /// </summary>
        private void GetTaxPaymentCollection(OutstandingServiceTaxListingFormCriteria criteria)
        {
            DataTable dtblMaster = myOutstandingServiceTaxListing.Tables[MASTERTABLENAME];
            DataTable dtblDetail = myOutstandingServiceTaxListing.Tables[DETAILTABLENAME];

            TaxPaymentCollectionFormCriteria paymentCriteria = new TaxPaymentCollectionFormCriteria();
            paymentCriteria.ToDate = criteria.ReportDate;
            paymentCriteria.DebtorFilter = criteria.DebtorFilter;
            // Only the report date and debtor filter are carried over to the payment inquiry; its
            // tax type filter is cleared.
            paymentCriteria.TaxTypeFilter.Clear();

            myTaxPaymentCollection.InquireOutstandingServiceTax(paymentCriteria);
            DataTable taxPaymentCollectionMasterTable = myTaxPaymentCollection.DsTaxPaymentCollection.Tables["TaxTransactionPaymentBasis"];

            foreach (DataRow masterRow in dtblMaster.Rows)
            {
                string sourceType = masterRow["SourceType"].ToString();
                long sourceKey = CYDETOR.Data.Convert.ToInt64(masterRow["SourceKey"]);

                decimal collectedTaxableAmt = 0;
                decimal collectedLocalTaxableAmt = 0;
                decimal collectedTax = 0;
                decimal collectedLocalTax = 0;
                decimal collectedTotal = 0;
                decimal collectedLocalTotal = 0;

                decimal taxableAmt = CYDETOR.Data.Convert.ToDecimal(masterRow["TaxableAmt"]);
                decimal localTaxableAmt = CYDETOR.Data.Convert.ToDecimal(masterRow["LocalTaxableAmt"]);
                decimal tax = CYDETOR.Data.Convert.ToDecimal(masterRow["Tax"]);
                decimal localTax = CYDETOR.Data.Convert.ToDecimal(masterRow["LocalTax"]);
                decimal total = CYDETOR.Data.Convert.ToDecimal(masterRow["Total"]);
                decimal localTotal = CYDETOR.Data.Convert.ToDecimal(masterRow["LocalTotal"]);

                // Payments match on both SourceType and SourceKey. The deleted-state test comes
                // first so deleted rows are never read, and Field<long> needs SourceKey to be
                // non-null.
                foreach (DataRow taxPaymentRow in taxPaymentCollectionMasterTable.AsEnumerable().Where(x =>
                x.RowState != DataRowState.Deleted &&
                x.Field<string>("SourceType") == sourceType && x.Field<long>("SourceKey") == sourceKey).ToList())
                {
                    // One Detail row per matched payment, carrying the same SourceType and
                    // SourceKey that the relation below uses to tie it to its master row.
                    DataRow dr = dtblDetail.NewRow();
                    dr["SourceType"] = taxPaymentRow["SourceType"];
                    dr["SourceKey"] = taxPaymentRow["SourceKey"];
                    dr["PaymentDocType"] = taxPaymentRow["PaymentDocType"];
                    dr["PaymentDocKey"] = taxPaymentRow["PaymentDocKey"];
                    dr["PaymentDocNo"] = taxPaymentRow["PaymentDocNo"];
                    dr["PaymentDocDate"] = taxPaymentRow["PaymentDocDate"];
                    dr["GainLossDate"] = taxPaymentRow["GainLossDate"];
                    dr["KnockOffAmt"] = taxPaymentRow["KnockOffAmt"];
                    dr["CollectedTaxableAmt"] = taxPaymentRow["CollectedTaxableAmt"];
                    dr["CollectedLocalTaxableAmt"] = taxPaymentRow["CollectedLocalTaxableAmt"];
                    dr["CollectedTax"] = taxPaymentRow["CollectedTax"];
                    dr["CollectedLocalTax"] = taxPaymentRow["CollectedLocalTax"];
                    dr["CollectedTotal"] = taxPaymentRow["CollectedTotal"];
                    dr["CollectedLocalTotal"] = taxPaymentRow["CollectedLocalTotal"];
                    dtblDetail.Rows.Add(dr);

                    collectedTaxableAmt += CYDETOR.Data.Convert.ToDecimal(taxPaymentRow["CollectedTaxableAmt"]);
                    collectedLocalTaxableAmt += CYDETOR.Data.Convert.ToDecimal(taxPaymentRow["CollectedLocalTaxableAmt"]);
                    collectedTax += CYDETOR.Data.Convert.ToDecimal(taxPaymentRow["CollectedTax"]);
                    collectedLocalTax += CYDETOR.Data.Convert.ToDecimal(taxPaymentRow["CollectedLocalTax"]);
                    collectedTotal += CYDETOR.Data.Convert.ToDecimal(taxPaymentRow["CollectedTotal"]);
                    collectedLocalTotal += CYDETOR.Data.Convert.ToDecimal(taxPaymentRow["CollectedLocalTotal"]);
                }

                // Outstanding goes negative when more was collected than the document amount; such
                // rows are removed later.
                masterRow["OutstandingTaxableAmt"] = taxableAmt - collectedTaxableAmt;
                masterRow["OutstandingLocalTaxableAmt"] = localTaxableAmt - collectedLocalTaxableAmt;
                masterRow["OutstandingTax"] = tax - collectedTax;
                masterRow["OutstandingLocalTax"] = localTax - collectedLocalTax;
                masterRow["OutstandingTotal"] = total - collectedTotal;
                masterRow["OutstandingLocalTotal"] = localTotal - collectedLocalTotal;

                masterRow["CollectedTaxableAmt"] = collectedTaxableAmt;
                masterRow["CollectedLocalTaxableAmt"] = collectedLocalTaxableAmt;
                masterRow["CollectedTax"] = collectedTax;
                masterRow["CollectedLocalTax"] = collectedLocalTax;
                masterRow["CollectedTotal"] = collectedTotal;
                masterRow["CollectedLocalTotal"] = collectedLocalTotal;
            }
            dtblMaster.AcceptChanges();
            dtblDetail.AcceptChanges();

            // The final true creates constraints. The master key pair must be unique and every
            // Detail row must have a master, or adding the relation throws; both key pairs need
            // matching types. The default cascade means deleting a master row later also deletes
            // its Detail rows.
            DataRelation relation = new System.Data.DataRelation("MasterDetailRelation",
                    new DataColumn[] { dtblMaster.Columns["SourceType"],
                        dtblMaster.Columns["SourceKey"]},
                    new DataColumn[] { dtblDetail.Columns["SourceType"],
                        dtblDetail.Columns["SourceKey"]}, true);
            myOutstandingServiceTaxListing.Relations.Add(relation);

            myOutstandingServiceTaxListing.AcceptChanges();
        }

        /// <summary>
        /// Removes each document whose OutstandingLocalTax is zero or negative, e.g. LocalTax 50
        /// fully collected as 50. Its Detail rows go with it through the cascading relation, and
        /// AcceptChanges then removes them from the tables.
        /// </summary>
        private void DeleteZeroOutstandingTransaction()
        {
            // Select returns an array of the current rows, so deleting inside the loop does not
            // disturb the iteration as it would over Rows.
            foreach (DataRow row in myOutstandingServiceTaxListing.Tables[MASTERTABLENAME].Select("", "", DataViewRowState.CurrentRows))
            {
                if (CYDETOR.Data.Convert.ToDecimal(row["OutstandingLocalTax"]) <= 0)
                    row.Delete();
            }
            myOutstandingServiceTaxListing.AcceptChanges();
        }

        /// <summary>
        /// Rows.Find needs the debtor table to have a primary key, which the subclass query sets.
        /// Master rows whose DebtorCode is not found keep a null DebtorName.
        /// </summary>
        private void AssignCompanyName()
        {
            DataTable dtblDebtor = QueryDebtorName();
            DataTable dtblMaster = myOutstandingServiceTaxListing.Tables[MASTERTABLENAME];
            foreach (DataRow row in dtblMaster.Rows)
            {
                string debtorCode = row["DebtorCode"].ToString();
                DataRow debtorRow = dtblDebtor.Rows.Find(debtorCode);

                if (debtorRow != null)
                    row["DebtorName"] = debtorRow["DebtorName"];
            }
            dtblMaster.AcceptChanges();
        }

        /// <summary>
        /// Adds only missing columns, so any the master query already returns are kept. DebtorName
        /// is filled by AssignCompanyName and the rest by GetTaxPaymentCollection.
        /// </summary>
        private void AddColumnToMasterTable()
        {
            DataTable dtblMaster = myOutstandingServiceTaxListing.Tables[MASTERTABLENAME];

            if (!dtblMaster.Columns.Contains("DebtorName"))
                dtblMaster.Columns.Add("DebtorName", typeof(string));

            if (!dtblMaster.Columns.Contains("OutstandingTaxableAmt"))
                dtblMaster.Columns.Add("OutstandingTaxableAmt", typeof(Decimal));

            if (!dtblMaster.Columns.Contains("OutstandingLocalTaxableAmt"))
                dtblMaster.Columns.Add("OutstandingLocalTaxableAmt", typeof(Decimal));

            if (!dtblMaster.Columns.Contains("OutstandingTax"))
                dtblMaster.Columns.Add("OutstandingTax", typeof(Decimal));

            if (!dtblMaster.Columns.Contains("OutstandingLocalTax"))
                dtblMaster.Columns.Add("OutstandingLocalTax", typeof(Decimal));

            if (!dtblMaster.Columns.Contains("OutstandingTotal"))
                dtblMaster.Columns.Add("OutstandingTotal", typeof(Decimal));

            if (!dtblMaster.Columns.Contains("OutstandingLocalTotal"))
                dtblMaster.Columns.Add("OutstandingLocalTotal", typeof(Decimal));

            if (!dtblMaster.Columns.Contains("CollectedTaxableAmt"))
                dtblMaster.Columns.Add("CollectedTaxableAmt", typeof(Decimal));

            if (!dtblMaster.Columns.Contains("CollectedLocalTaxableAmt"))
                dtblMaster.Columns.Add("CollectedLocalTaxableAmt", typeof(Decimal));

            if (!dtblMaster.Columns.Contains("CollectedTax"))
                dtblMaster.Columns.Add("CollectedTax", typeof(Decimal));

            if (!dtblMaster.Columns.Contains("CollectedLocalTax"))
                dtblMaster.Columns.Add("CollectedLocalTax", typeof(Decimal));

            if (!dtblMaster.Columns.Contains("CollectedTotal"))
                dtblMaster.Columns.Add("CollectedTotal", typeof(Decimal));

            if (!dtblMaster.Columns.Contains("CollectedLocalTotal"))
                dtblMaster.Columns.Add("CollectedLocalTotal", typeof(Decimal));
        }

        /// <summary>
        /// The table is new, so every Contains check passes and all fourteen columns are added;
        /// SourceType and SourceKey form the key pair of the master-detail relation.
        /// </summary>
        private void CreateDetailTable()
        {
            DataTable dtblDetail = new DataTable(DETAILTABLENAME);

            if (!dtblDetail.Columns.Contains("SourceType"))
                dtblDetail.Columns.Add("SourceType", typeof(string));

            if (!dtblDetail.Columns.Contains("SourceKey"))
                dtblDetail.Columns.Add("SourceKey", typeof(long));

            if (!dtblDetail.Columns.Contains("PaymentDocType"))
                dtblDetail.Columns.Add("PaymentDocType", typeof(string));

            if (!dtblDetail.Columns.Contains("PaymentDocKey"))
                dtblDetail.Columns.Add("PaymentDocKey", typeof(long));

            if (!dtblDetail.Columns.Contains("PaymentDocNo"))
                dtblDetail.Columns.Add("PaymentDocNo", typeof(string));

            if (!dtblDetail.Columns.Contains("PaymentDocDate"))
                dtblDetail.Columns.Add("PaymentDocDate", typeof(DateTime));

            if (!dtblDetail.Columns.Contains("GainLossDate"))
                dtblDetail.Columns.Add("GainLossDate", typeof(DateTime));

            if (!dtblDetail.Columns.Contains("KnockOffAmt"))
                dtblDetail.Columns.Add("KnockOffAmt", typeof(Decimal));

            if (!dtblDetail.Columns.Contains("CollectedTaxableAmt"))
                dtblDetail.Columns.Add("CollectedTaxableAmt", typeof(Decimal));

            if (!dtblDetail.Columns.Contains("CollectedLocalTaxableAmt"))
                dtblDetail.Columns.Add("CollectedLocalTaxableAmt", typeof(Decimal));

            if (!dtblDetail.Columns.Contains("CollectedTax"))
                dtblDetail.Columns.Add("CollectedTax", typeof(Decimal));

            if (!dtblDetail.Columns.Contains("CollectedLocalTax"))
                dtblDetail.Columns.Add("CollectedLocalTax", typeof(Decimal));

            if (!dtblDetail.Columns.Contains("CollectedTotal"))
                dtblDetail.Columns.Add("CollectedTotal", typeof(Decimal));

            if (!dtblDetail.Columns.Contains("CollectedLocalTotal"))
                dtblDetail.Columns.Add("CollectedLocalTotal", typeof(Decimal));

            myOutstandingServiceTaxListing.Tables.Add(dtblDetail);
        }

        /// <summary>
        /// Hook for the subclass to return debtor names in a DebtorName column, keyed by debtor
        /// code; this class returns null.
        /// </summary>
        protected virtual DataTable QueryDebtorName()
        {
            return null;
        }

        /// <summary>
        /// Hook for the subclass to fill the Master table from myCriteria. It must supply
        /// SourceType, SourceKey, DebtorCode, and the TaxableAmt, Tax and Total columns with their
        /// Local counterparts, which GetTaxPaymentCollection reads.
        /// </summary>
        protected virtual void QueryOutstandingServiceTaxMasterTable()
        {
        }
    }
}
