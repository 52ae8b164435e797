/*
 * Builds and holds the data for the audit trail inquiry screen and its report. When the helper is
 * created it loads the saved criteria and report option, or uses fresh ones if loading fails.
 * Inquire copies the two date editors into the criteria, runs an AuditTrail search and keeps the
 * result table. ReportOptions and GetReportDataSource then turn the criteria and the result into
 * report tables. Inquire must run before any report method, because the result table stays null
 * until it does.
 */
using System;
using System.Xml.Serialization;

using System.Data.SqlClient;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.AuditTrailInquiry
{
    /// <summary>
    /// One instance serves one inquiry screen: the criteria, report option and last result live in
    /// its fields and are reused by every later call.
    /// </summary>
    public class AuditTrailFormHelper
    {
        /// <summary>
        /// Passed to ReportTool.DesignReport as the report type, so it must stay the same as the
        /// name stored with existing report designs.
        /// </summary>
        public const string ReportType = "Audit Trail";

        #region Protected Properties
        /// <summary>
        /// Set once in the constructor and used for loading and saving criteria, creating the
        /// AuditTrail search object and building the report dataset.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// Never null after the constructor. Inquire writes the chosen dates into it, so
        /// SaveSetting called after a search also saves those dates.
        /// </summary>
        protected AuditTrailFormCriteria myCriteria;
        #endregion
        #region Public Properties

        #region Criteria
        /// <summary>
        /// The setter accepts any value, including null, and replaces the object that Inquire and
        /// ReportOptions read.
        /// </summary>
        public AuditTrailFormCriteria Criteria
        {
            get
            {
                return myCriteria;
            }
            set
            {
                myCriteria = value;
            }
        }
        #endregion
        #endregion

        #region ReportOption Data
        /// <summary>
        /// Loaded in the constructor and written back by SaveReportOption. There is no setter, so
        /// callers change its properties on this same instance.
        /// </summary>
        private BasicReportOption myReportOption;
        #endregion

        #region ReportData
        /// <summary>
        /// Null until the first Inquire, then replaced by a new table on each search.
        /// </summary>
        private DataTable mydtblAuditTrail;
        #endregion
        #region ReportOption
        public BasicReportOption ReportOption
        {
            get
            {
                return myReportOption;
            }
        }
        #endregion 
        #region Master Table
        /// <summary>
        /// Returns the stored table itself, not a copy, so changes made by the caller show up in
        /// later report data.
        /// </summary>
        public DataTable dtblAuditTrail
        {
            get
            {
                return mydtblAuditTrail;
            }

        }
        #endregion
        #region Private Field
        private DevExpress.XtraEditors.DateEdit myFromDate;
        private DevExpress.XtraEditors.DateEdit myToDate;
        #endregion
        #region Constructors
        /// <summary>
        /// Internal; outside code goes through Create, which checks the server type first.
        /// </summary>
        internal AuditTrailFormHelper(DBSetting aDBSetting)
        {
            myDBSetting = aDBSetting;
            // Any failure while loading saved criteria is caught and ignored, so a missing or
            // unreadable settings file falls through to the defaults below.
            try
            {
                // The criteria file is loaded with the database setting passed in, under the fixed
                // name that SaveSetting writes.
                myCriteria = (AuditTrailFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "AuditTrailFormCriteria.setting");
            }
            catch (Exception)
            {
            }
            // Covers both a failed load and a load that returns null, so myCriteria is never null
            // once the constructor ends.
            if (myCriteria == null)
                myCriteria = new AuditTrailFormCriteria();


            #region ReportOption

            // The report option is loaded as a user setting without the database setting, under
            // the same name that SaveReportOption uses.
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("AuditTrailReportOption.setting");
               
            }
            catch (Exception )
            {
            }
            // As with the criteria, a failed or empty load falls back to a new BasicReportOption.
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
            #endregion
        }

        /// <summary>
        /// Factory that only builds a helper for SQL server settings. For any other server type it
        /// calls ThrowServerTypeNotSupportedException instead.
        /// </summary>
        public static AuditTrailFormHelper Create(DBSetting aDBSetting)
        {
            AuditTrailFormHelper lAuditTrailFormHelper = null;
            // Only DBServerType.SQL is accepted; every other server type goes to the else branch.
            if (aDBSetting.ServerType == DBServerType.SQL)
            {
                lAuditTrailFormHelper = new AuditTrailFormHelper(aDBSetting);
            }
            else
                aDBSetting.ThrowServerTypeNotSupportedException();
            // Holds null if the server type was rejected and the throw helper returned without
            // throwing.
            return lAuditTrailFormHelper;
        }
        #endregion
        #region SaveSetting
        /// <summary>
        /// Saves the current criteria, including the dates set by the last Inquire, under the same
        /// name the constructor loads.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "AuditTrailFormCriteria.setting");
        }
        #endregion
        #region SaveReportOption
        /// <summary>
        /// Saves the report option under the user setting name the constructor reads.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "AuditTrailReportOption.setting");
        }
        #endregion
        #region Inquire
        /// <summary>
        /// Runs one search with the dates taken from the two editors and keeps the result in
        /// mydtblAuditTrail for the grid and the report.
        /// </summary>
        public void Inquire(DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit toDate)
        {
       
            // The editors themselves are kept. The search below uses only their DateTime values,
            // copied into the criteria.
            myFromDate = fromDate;
            myToDate = toDate;

            // If a value is DateTime.MinValue, the SQL search leaves out that bound of the date
            // range.
            myCriteria.FromDate = fromDate.DateTime;
            myCriteria.ToDate = toDate.DateTime;

            // A new AuditTrail object is created for every search, chosen by AuditTrail.Create
            // from the database setting.
            AuditTrail lAuditTrail = AuditTrail.Create(myDBSetting);
            // BasicSearch gets the helper's own criteria object, so the search uses the dates set
            // just above together with every other filter in the criteria.
            lAuditTrail.BasicSearch(myCriteria);
            // Only the result table is kept; the AuditTrail object is dropped after this line.
            mydtblAuditTrail = lAuditTrail.AuditTrailTable;
        }
        #endregion

        #region ReportOptions
        /// <summary>
        /// Builds a one-row table that describes the criteria used, added to the report dataset
        /// next to the result rows. Each column matches a criteria property.
        /// </summary>
        public DataTable ReportOptions()
        {
            DataTable tblTradingTerm = new System.Data.DataTable("Report Option");
            // Holds the readable criteria text built from ReadableTextArray.
            tblTradingTerm.Columns.Add("Criteria", typeof(System.String));
            // The date columns are typed DateTime so the report gets real dates rather than text.
            tblTradingTerm.Columns.Add("FromDate", typeof(System.DateTime));
            tblTradingTerm.Columns.Add("ToDate", typeof(System.DateTime));
            // The remaining flag columns are strings because they store "Yes" or "No" rather than
            // booleans.
            tblTradingTerm.Columns.Add("ShowCriteria", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeNew", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeEdit", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeDelete", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeCancel", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeUncancel", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeApprove", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludePrint", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeLogin", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeExecuteSQL", typeof(System.String));
            // These three columns store the criteria's free text values as they are.
            tblTradingTerm.Columns.Add("Description", typeof(System.String));
            tblTradingTerm.Columns.Add("EventMessage", typeof(System.String));
            tblTradingTerm.Columns.Add("ComputerName", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeReceiptVoucher", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludePaymentVoucher", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeJournalVoucher", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeARInvoice", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeARReceivePayment", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeARDebitNote", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeARCreditNote", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeARRefund", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeARAPContra", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeARDeposit", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeAPInvoice", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeAPPayment", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeAPDebitNote", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeAPCreditNote", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeAPRefund", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeAPDeposit", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeQuotation", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeSalesOrder", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeDeliveryOrder", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeInvoice", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeCashSale", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeCreditNote", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeDebitNote", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeCancelSalesOrder", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeDeliveryReturn", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeConsignment", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeRequestQuotation", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludePurchaseOrder", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeGoodsReceivedNote", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludePurchaseInvoice", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeCashPurchase", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludePurchaseReturn", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeCancelPurchaseOrder", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeGoodsReturn", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeSupplierConsignment", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeStockAdjustment", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeStockIssue", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeStockReceive", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeStockWriteOff", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeStockUOMConversion", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeStockUpdateCost", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeStockTransfer", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeStockAssembly", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeSecurity", typeof(System.String));
            tblTradingTerm.Columns.Add("IncludeSystem", typeof(System.String));
            // In the first branch each flag is read from the criteria.
            if (Criteria != null)
            {
                DataRow drStockStatus = tblTradingTerm.NewRow();

                // Each readable line is followed by a newline, including the last one. For
                // example, the lines "A" and "B" give "A\nB\n".
                string vStringCriteria = "";
                foreach (string s in Criteria.ReadableTextArray)
                {
                    vStringCriteria += s + "\n";
                }
                drStockStatus["Criteria"] = vStringCriteria;
                drStockStatus["FromDate"] = myCriteria.FromDate;
                drStockStatus["ToDate"] = myCriteria.ToDate;
                // The comparison with true means any value other than true is written as "No".
                drStockStatus["ShowCriteria"] = (myCriteria.ShowCriteria == true ? "Yes" : "No");
                drStockStatus["IncludeNew"] = (myCriteria.New == true ? "Yes" : "No");
                drStockStatus["IncludeEdit"] = (myCriteria.Edit == true ? "Yes" : "No");
                drStockStatus["IncludeDelete"] = (myCriteria.Delete == true ? "Yes" : "No");
                drStockStatus["IncludeCancel"] = (myCriteria.Cancel == true ? "Yes" : "No");
                drStockStatus["IncludeUncancel"] = (myCriteria.Uncancel == true ? "Yes" : "No");
                drStockStatus["IncludeApprove"] = (myCriteria.Approve == true ? "Yes" : "No");
                drStockStatus["IncludePrint"] = (myCriteria.Print == true ? "Yes" : "No");
                drStockStatus["IncludeLogin"] = (myCriteria.Login == true ? "Yes" : "No");
                drStockStatus["IncludeExecuteSQL"] = (myCriteria.ExecuteSQL == true ? "Yes" : "No");
                // Unlike the flags, these are copied as raw strings with no Yes/No mapping.
                drStockStatus["Description"] = myCriteria.Description;
                drStockStatus["EventMessage"] = myCriteria.EventMessage;
                drStockStatus["ComputerName"] = myCriteria.ComputerName;



                // The document type flags use the same Yes/No mapping, one column for each
                // criteria property.
                drStockStatus["IncludeReceiptVoucher"] = (myCriteria.ReceiptVoucher == true ? "Yes" : "No");
                drStockStatus["IncludePaymentVoucher"] = (myCriteria.PaymentVoucher == true ? "Yes" : "No");
                drStockStatus["IncludeJournalVoucher"] = (myCriteria.JournalVoucher == true ? "Yes" : "No");
                drStockStatus["IncludeARInvoice"] = (myCriteria.ARInvoice == true ? "Yes" : "No");
                drStockStatus["IncludeARReceivePayment"] = (myCriteria.ARReceivePayment == true ? "Yes" : "No");
                drStockStatus["IncludeARDebitNote"] = (myCriteria.ARDebitNote == true ? "Yes" : "No");
                drStockStatus["IncludeARCreditNote"] = (myCriteria.ARCreditNote == true ? "Yes" : "No");
                drStockStatus["IncludeARRefund"] = (myCriteria.ARRefund == true ? "Yes" : "No");
                drStockStatus["IncludeARAPContra"] = (myCriteria.ARAPContra == true ? "Yes" : "No");
                drStockStatus["IncludeARDeposit"] = (myCriteria.ARDeposit == true ? "Yes" : "No");
                drStockStatus["IncludeAPInvoice"] = (myCriteria.APInvoice == true ? "Yes" : "No");
                drStockStatus["IncludeAPPayment"] = (myCriteria.APPayment == true ? "Yes" : "No");
                drStockStatus["IncludeAPDebitNote"] = (myCriteria.APDebitNote == true ? "Yes" : "No");
                drStockStatus["IncludeAPCreditNote"] = (myCriteria.APCreditNote == true ? "Yes" : "No");
                drStockStatus["IncludeAPRefund"] = (myCriteria.APRefund == true ? "Yes" : "No");
                drStockStatus["IncludeAPDeposit"] = (myCriteria.APDeposit == true ? "Yes" : "No");
                drStockStatus["IncludeQuotation"] = (myCriteria.Quotation == true ? "Yes" : "No");
                drStockStatus["IncludeSalesOrder"] = (myCriteria.SalesOrder == true ? "Yes" : "No");
                drStockStatus["IncludeDeliveryOrder"] = (myCriteria.DeliveryOrder == true ? "Yes" : "No");
                drStockStatus["IncludeInvoice"] = (myCriteria.Invoice == true ? "Yes" : "No");
                drStockStatus["IncludeCashSale"] = (myCriteria.CashSale == true ? "Yes" : "No");
                drStockStatus["IncludeCreditNote"] = (myCriteria.CreditNote == true ? "Yes" : "No");
                drStockStatus["IncludeDebitNote"] = (myCriteria.DebitNote == true ? "Yes" : "No");
                drStockStatus["IncludeCancelSalesOrder"] = (myCriteria.CancelSalesOrder == true ? "Yes" : "No");
                drStockStatus["IncludeDeliveryReturn"] = (myCriteria.DeliveryReturn == true ? "Yes" : "No");
                drStockStatus["IncludeConsignment"] = (myCriteria.Consignment == true ? "Yes" : "No");
                drStockStatus["IncludeRequestQuotation"] = (myCriteria.RequestQuotation == true ? "Yes" : "No");
                drStockStatus["IncludePurchaseOrder"] = (myCriteria.PurchaseOrder == true ? "Yes" : "No");
                drStockStatus["IncludeGoodsReceivedNote"] = (myCriteria.GoodsReceivedNote == true ? "Yes" : "No");
                drStockStatus["IncludePurchaseInvoice"] = (myCriteria.PurchaseInvoice == true ? "Yes" : "No");
                drStockStatus["IncludeCashPurchase"] = (myCriteria.CashPurchase == true ? "Yes" : "No");
                drStockStatus["IncludePurchaseReturn"] = (myCriteria.PurchaseReturn == true ? "Yes" : "No");
                drStockStatus["IncludeCancelPurchaseOrder"] = (myCriteria.CancelPurchaseOrder == true ? "Yes" : "No");
                drStockStatus["IncludeGoodsReturn"] = (myCriteria.GoodsReturn == true ? "Yes" : "No");
                drStockStatus["IncludeSupplierConsignment"] = (myCriteria.SupplierConsignment == true ? "Yes" : "No");
                drStockStatus["IncludeStockAdjustment"] = (myCriteria.StockAdjustment == true ? "Yes" : "No");
                drStockStatus["IncludeStockIssue"] = (myCriteria.StockIssue == true ? "Yes" : "No");
                drStockStatus["IncludeStockReceive"] = (myCriteria.StockReceive == true ? "Yes" : "No");
                drStockStatus["IncludeStockWriteOff"] = (myCriteria.StockWriteOff == true ? "Yes" : "No");
                drStockStatus["IncludeStockUOMConversion"] = (myCriteria.StockUOMConversion == true ? "Yes" : "No");
                drStockStatus["IncludeStockUpdateCost"] = (myCriteria.StockUpdateCost == true ? "Yes" : "No");
                drStockStatus["IncludeStockTransfer"] = (myCriteria.StockTransfer == true ? "Yes" : "No");
                drStockStatus["IncludeStockAssembly"] = (myCriteria.StockAssembly == true ? "Yes" : "No");
                drStockStatus["IncludeSecurity"] = (myCriteria.Security == true ? "Yes" : "No");
                drStockStatus["IncludeSystem"] = (myCriteria.System == true ? "Yes" : "No");
                // The single row is added only after every column has been set.
                tblTradingTerm.Rows.Add(drStockStatus);
            }
            else
            {
                DataRow drStockStatus = tblTradingTerm.NewRow();

                // In the else branch the row is labelled "Default criteria" and every flag is
                // written as "No".
                drStockStatus["Criteria"] = "Default criteria";
                drStockStatus["FromDate"] = myCriteria.FromDate;
                drStockStatus["ToDate"] = myCriteria.ToDate;
                drStockStatus["ShowCriteria"] = "No";
                drStockStatus["IncludeNew"] = "No";
                drStockStatus["IncludeEdit"] = "No";
                drStockStatus["IncludeDelete"] = "No";
                drStockStatus["IncludeCancel"] = "No";
                drStockStatus["IncludeUncancel"] = "No";
                drStockStatus["IncludeApprove"] = "No";
                drStockStatus["IncludePrint"] = "No";
                drStockStatus["IncludeLogin"] = "No";
                drStockStatus["IncludeExecuteSQL"] = "No";
                drStockStatus["IncludeDescription"] = "No";
                drStockStatus["IncludeEventMessage"] = "No";
                drStockStatus["IncludeComputerName"] = "No";

                drStockStatus["IncludeReceiptVoucher"] = "No";
                drStockStatus["IncludePaymentVoucher"] = "No";
                drStockStatus["IncludeJournalVoucher"] = "No";
                drStockStatus["IncludeARInvoice"] = "No";
                drStockStatus["IncludeARReceivePayment"] = "No";
                drStockStatus["IncludeARDebitNote"] = "No";
                drStockStatus["IncludeARCreditNote"] = "No";
                drStockStatus["IncludeARRefund"] = "No";
                drStockStatus["IncludeARAPContra"] = "No";
                drStockStatus["IncludeARDeposit"] = "No";
                drStockStatus["IncludeAPInvoice"] = "No";
                drStockStatus["IncludeAPPayment"] = "No";
                drStockStatus["IncludeAPDebitNote"] = "No";
                drStockStatus["IncludeAPCreditNote"] = "No";
                drStockStatus["IncludeAPRefund"] = "No";
                drStockStatus["IncludeAPDeposit"] = "No";
                drStockStatus["IncludeQuotation"] = "No";
                drStockStatus["IncludeSalesOrder"] = "No";
                drStockStatus["IncludeDeliveryOrder"] = "No";
                drStockStatus["IncludeInvoice"] = "No";
                drStockStatus["IncludeCashSale"] = "No";
                drStockStatus["IncludeCreditNote"] = "No";
                drStockStatus["IncludeDebitNote"] = "No";
                drStockStatus["IncludeCancelSalesOrder"] = "No";
                drStockStatus["IncludeDeliveryReturn"] = "No";
                drStockStatus["IncludeConsignment"] = "No";
                drStockStatus["IncludeRequestQuotation"] = "No";
                drStockStatus["IncludePurchaseOrder"] = "No";
                drStockStatus["IncludeGoodsReceivedNote"] = "No";
                drStockStatus["IncludePurchaseInvoice"] = "No";
                drStockStatus["IncludeCashPurchase"] = "No";
                drStockStatus["IncludePurchaseReturn"] = "No";
                drStockStatus["IncludeCancelPurchaseOrder"] = "No";
                drStockStatus["IncludeGoodsReturn"] = "No";
                drStockStatus["IncludeSupplierConsignment"] = "No";
                drStockStatus["IncludeStockAdjustment"] = "No";
                drStockStatus["IncludeStockIssue"] = "No";
                drStockStatus["IncludeStockReceive"] = "No";
                drStockStatus["IncludeStockWriteOff"] = "No";
                drStockStatus["IncludeStockUOMConversion"] = "No";
                drStockStatus["IncludeStockUpdateCost"] = "No";
                drStockStatus["IncludeStockTransfer"] = "No";
                drStockStatus["IncludeStockAssembly"] = "No";
                drStockStatus["IncludeSecurity"] = "No";
                drStockStatus["IncludeSystem"] = "No";

                tblTradingTerm.Rows.Add(drStockStatus);
            }
            // The table always holds exactly one row, since each branch adds one.
            return tblTradingTerm;
        }
        #endregion
        #region Design Report
        /// <summary>
        /// The report designer gets the same dataset that DesignReport uses.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }
        /// <summary>
        /// Needs a prior Inquire, because it copies mydtblAuditTrail, which is null until the first
        /// search.
        /// </summary>
        private object GetReportDataSource()
        {
            // The dataset is built for the "AuditTrail" document with "Master" as its main table
            // name, matching the table added below.
            CYDETOR.TelroNex.Report.DocumentReportDataSet dsRpt = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, "AuditTrail", "Master");
            // A copy is used so that renaming the table and adding it to another DataSet leave the
            // helper's own table unchanged. A DataTable can belong to only one DataSet at a time.
            DataTable lMasterTable = mydtblAuditTrail.Copy();
            // The name must match the "Master" name given to the dataset above so the report finds
            // its rows.
            lMasterTable.TableName = "Master";
            dsRpt.Tables.Add(lMasterTable);
            // Adds the one-row "Report Option" table built from the current criteria.
            dsRpt.Tables.Add(ReportOptions());
            // Added last, after the master and option tables are in place.
            dsRpt.AddDefaultTables();
            return dsRpt;
        }
        /// <summary>
        /// Opens the report designer for the "Audit Trail" report type, with a fresh dataset built
        /// from the last search.
        /// </summary>
        public void DesignReport()
        {
           
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
        #endregion
    }
}
