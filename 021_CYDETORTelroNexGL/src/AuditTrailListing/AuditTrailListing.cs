/*
 * Builds the general-ledger audit trail as one DataSet whose Master table collects rows from cash
 * book, AR, AP and journal documents for a date range and a set of chosen document type codes.
 * Create picks the database-specific subclass and attaches the settings. Inquire then stores the
 * criteria, builds the Master schema and may add opening balance rows. Next it runs the query
 * hooks for each selected type, then numbers every Master row and normalises its signs. The query
 * hooks are empty here, so rows appear only through a subclass that overrides them. Returned
 * cheques are split against their knock-off rows in memory before being copied into Master.
 */
using System;
using System.Data;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
    /// <summary>
    /// Holds the inquiry state that the query hooks read between Inquire's steps; the instance
    /// keeps the last result until the next Inquire replaces it.
    /// </summary>
    public class AuditTrailListing
    {
        protected DBSetting myDBSetting;
        /// <summary>
        /// Replaced by a new DataSet on every Inquire, so rows from an earlier inquiry are not
        /// carried over.
        /// </summary>
        protected DataSet myResultDataSet;
        protected DateEdit myFromDate;
        protected DateEdit myToDate;
        /// <summary>
        /// Actual data start period from FiscalYear; opening balance rows are built only when the
        /// from date equals it.
        /// </summary>
        protected DateTime myActualDate;
        protected DateTime myFiscalYear;
        /// <summary>
        /// Periods are numbered year*12+month so that a range can be compared as plain integers;
        /// both stay 0 when no opening balance is built.
        /// </summary>
        protected int myFromPeriodNo;
        protected int myToPeriodNo;
        protected string myDocTypeSQL;
        protected int SelectedDocTypeCount;
        /// <summary>
        /// Copied from the general setting's search timeout on each Inquire.
        /// </summary>
        protected int myCommandTimeOut;
        /// <summary>
        /// Type codes such as "RI" or the cash book code, tested with ArrayList.Contains, so a code
        /// matches only by exact string equality.
        /// </summary>
        protected ArrayList mySelectedDocType;
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// The table that every query path appends to and that Inquire numbers and normalises at
        /// the end.
        /// </summary>
        public const string MASTERTABLE = "Master";
        /// <summary>
        /// Tables holding returned cheque rows and their knock-off rows; CashBookReturnCheque reads
        /// both and expects them to be in the result DataSet already.
        /// </summary>
        public const string RCHQTABLE = "RCHQ";
        public const string RCHQKnockOffTABLE = "RCHQKnockOff";

        /// <summary>
        /// The value bound to @ToDate: the chosen to date without its time part, or the latest
        /// date when none is chosen, so the range then has no upper end.
        /// </summary>
        protected DateTime ToDateParameter
        {
            get
            {
                return myToDate.EditValue != null ? myToDate.DateTime.Date : DateTime.MaxValue.Date;
            }
        }

        public DataSet ResultDataSet
        {
            get
            {
                return myResultDataSet;
            }
        }

        /// <summary>
        /// Protected so that instances come from Create, which also sets the database and general
        /// settings that every later step reads.
        /// </summary>
        protected AuditTrailListing()
        {
        }

        /// <summary>
        /// Only the SQL server type is handled; for any other type the setting is asked to throw
        /// its not-supported exception before any field is set.
        /// </summary>
        public static AuditTrailListing Create(DBSetting dbSetting)
        {
            AuditTrailListing auditTrailListing = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                auditTrailListing = new AuditTrailListingSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            auditTrailListing.myDBSetting = dbSetting;
            auditTrailListing.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            return auditTrailListing;
        }

        /// <summary>
        /// Fills ResultDataSet for the given date editors and type codes; the editors are kept by
        /// reference and read again through ToDateParameter and myFromDate.
        /// </summary>
        public void Inquire(DateEdit fromDate, DateEdit toDate, ArrayList SelectedDocType)
        {
            myFromDate = fromDate;
            myToDate = toDate;
            mySelectedDocType = SelectedDocType;
            myCommandTimeOut = myGeneralSetting.SearchCommandTimeout;

            myResultDataSet = new DataSet();
            CreateMasterTable();
            myActualDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date;

            // Opening balance rows are added only when the from date is exactly the actual data
            // start date; any other from date leaves both period numbers at 0.
            if (myActualDate == myFromDate.DateTime.Date)
            {
                myFiscalYear = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;
                // With a fiscal year that starts in month 3 of year Y and actual data that starts
                // in month 2 of year Y+1, the range runs from 12Y+3 to 12Y+14.
                myFromPeriodNo = myFiscalYear.Date.Year * 12 + myFiscalYear.Date.Month;
                myToPeriodNo = myActualDate.Date.Year * 12 + myActualDate.Date.Month;
                GetOpeningBalance();

                // Opening rows are sorted by account number and numbered upward; the counter is
                // raised before it is stored, so the first row gets Seq 2 and the next gets 3. The
                // later pass fills only blank Seq cells, so these values are kept.
                DataRow[] resArr = myResultDataSet.Tables[MASTERTABLE].Select("", "AccNo");
                int Sequence = 1;
                foreach (DataRow r in resArr)
                {
                    Sequence++;
                    r["Seq"] = Sequence;
                }
            }
            else
            {
                myFromPeriodNo = 0;
                myToPeriodNo = 0;
            }
            // Document rows are added after the opening rows so that both go through the same
            // numbering and sign pass below.
            GetAuditTrailListing();
            // Sorting by time stamp, type, key and Seq puts the lines of one document next to each
            // other, which the counting below depends on.
            DataRow[] res = myResultDataSet.Tables[MASTERTABLE].Select("", "CreatedTimeStamp, DocType, DocKey, Seq");
            string DocType = "";
            string DocKey = "";
            int docCount = 0;
            int lineCount = 1;
            // A row continues the current document when its DocType and DocKey match those of the
            // previous row; otherwise docCount starts a new document and lineCount resets. For
            // sorted rows A, A, B the pass gives No 1, 1, 2 and Seq 1, 2, 1.
            foreach (DataRow dr in res)
            {
                if (dr["DocType"].ToString() == DocType
                    && dr["DocKey"].ToString() == DocKey)
                {
                    lineCount++;
                }
                else
                {
                    lineCount = 1;
                    docCount++;
                }
                // Only blank No and Seq cells are filled, so values set earlier, such as the
                // opening Seq numbers, survive; docCount still advances for those rows.
                if (dr["No"].ToString() == "")
                {
                    dr["No"] = docCount;
                }
                if (dr["Seq"].ToString() == "")
                {
                    dr["Seq"] = lineCount;
                }

                DocType = dr["DocType"].ToString();
                DocKey = dr["DocKey"].ToString();

                // A negative amount moves to the opposite column as a positive one, and its local
                // amount moves the same way: Debit -50 becomes Credit 50 and Debit is cleared. A
                // negative credit is checked only when Debit is null.
                if ((dr["Debit"] != System.DBNull.Value))
                {
                    if (Convert.ToDecimal(dr["Debit"]) < 0)
                    {
                        dr["Credit"] = -Convert.ToDecimal(dr["Debit"]);
                        dr["Debit"] = System.DBNull.Value;
                        dr["LocalCredit"] = -Convert.ToDecimal(dr["LocalDebit"]);
                        dr["LocalDebit"] = System.DBNull.Value;
                    }
                }
                else
                {
                    if (dr["Credit"] != System.DBNull.Value && Convert.ToDecimal(dr["Credit"]) < 0)
                    {
                        dr["Debit"] = -Convert.ToDecimal(dr["Credit"]);
                        dr["Credit"] = System.DBNull.Value;
                        dr["LocalDebit"] = -Convert.ToDecimal(dr["LocalCredit"]);
                        dr["LocalCredit"] = System.DBNull.Value;
                    }
                }

                // Totals and tax are shown as absolute values: the sign is dropped rather than
                // moved to another column, so -20 becomes 20.
                if ((dr["NetTotal"]) != System.DBNull.Value &&
                        Convert.ToDecimal(dr["NetTotal"]) < 0)
                {
                    dr["NetTotal"] = -Convert.ToDecimal(dr["NetTotal"]);
                }

                if ((dr["LocalNetTotal"]) != System.DBNull.Value &&
                        Convert.ToDecimal(dr["LocalNetTotal"]) < 0)
                {
                    dr["LocalNetTotal"] = -Convert.ToDecimal(dr["LocalNetTotal"]);
                }

                if ((dr["Tax"]) != System.DBNull.Value &&
                        Convert.ToDecimal(dr["Tax"]) < 0)
                {
                    dr["Tax"] = -Convert.ToDecimal(dr["Tax"]);
                }

                if ((dr["LocalTax"]) != System.DBNull.Value &&
                        Convert.ToDecimal(dr["LocalTax"]) < 0)
                {
                    dr["LocalTax"] = -Convert.ToDecimal(dr["LocalTax"]);
                }
                
            }
        }

        /// <summary>
        /// Builds the Master schema and is skipped if Master already exists, so a second call keeps
        /// the existing columns and rows.
        /// </summary>
        private void CreateMasterTable()
        {
            if (!(myResultDataSet.Tables.Contains(MASTERTABLE)))
            {
                myResultDataSet.Tables.Add(MASTERTABLE);
                DataTable dt = myResultDataSet.Tables[MASTERTABLE];
                dt.Columns.Add("DocKey", System.Type.GetType("System.Int64"));
                dt.Columns.Add("No", System.Type.GetType("System.Int32"));
                dt.Columns.Add("DocType", System.Type.GetType("System.String"));
                dt.Columns.Add("DocDate", System.Type.GetType("System.DateTime"));
                dt.Columns.Add("AccNo", System.Type.GetType("System.String"));
                dt.Columns.Add("AccDesc", System.Type.GetType("System.String"));
                dt.Columns.Add("ProjNo", System.Type.GetType("System.String"));
                dt.Columns.Add("DeptNo", System.Type.GetType("System.String"));
                dt.Columns.Add("RefNo", System.Type.GetType("System.String"));
                dt.Columns.Add("Description", System.Type.GetType("System.String"));
                dt.Columns.Add("CurrencyCode", System.Type.GetType("System.String"));
                dt.Columns.Add("CurrencyRate", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("Debit", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("Credit", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("LocalDebit", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("LocalCredit", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("NetTotal", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("LocalNetTotal", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("Tax", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("TaxRate", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("LocalTax", System.Type.GetType("System.Decimal"));
                dt.Columns.Add("TaxType", System.Type.GetType("System.String"));
                dt.Columns.Add("BankRecon", System.Type.GetType("System.String"));
                dt.Columns.Add("BankReconDate", System.Type.GetType("System.DateTime"));
                dt.Columns.Add("Cancelled", System.Type.GetType("System.String"));
                // CreatedTimeStamp is the first sort key of the numbering pass in Inquire.
                dt.Columns.Add("CreatedTimeStamp", System.Type.GetType("System.DateTime"));
                dt.Columns.Add("Seq", System.Type.GetType("System.Int32"));
            }
        }

        /// <summary>
        /// Pairs each returned cheque row with knock-off rows of the same DocKey, in ascending
        /// NetTotal, and copies each pair into Master with matching amounts. Take a cheque of 100
        /// with knock-offs of 30 and 90. The first pair is copied at 30 and the cheque keeps 70.
        /// The second pair is copied at 70, the knock-off keeps 20, and the cheque reaches 0, which
        /// ends its loop.
        /// </summary>
        private void CashBookReturnCheque()
        {
            DataRow[] res = myResultDataSet.Tables[RCHQTABLE].Select("", "DocKey, Seq");

            foreach (DataRow dr in res)
            {
                // Knock-off rows are changed in place, so any already reduced to 0 by an earlier
                // cheque row with the same DocKey are skipped by the NetTotal<>0 filter.
                DataRow[] crs = myResultDataSet.Tables[RCHQKnockOffTABLE].Select("DocKey='" + dr["DocKey"] + "' and NetTotal<>0", "NetTotal");
                if (crs != null)
                {
                    foreach (DataRow cdr in crs)
                    {

                        decimal RCNetTotal = 0M;
                        decimal RCLNetTotal = 0M;
                        decimal RCCredit = 0M;
                        decimal RCLCredit = 0M;
                        decimal RCDebit = 0M;
                        decimal RCLDebit = 0M;

                        decimal NetTotal = 0M;
                        decimal LNetTotal = 0M;
                        decimal Debit = 0M;
                        decimal LDebit = 0M;
                        decimal Credit = 0M;
                        decimal LCredit = 0M;

                        decimal CRNetTotal = 0M;
                        decimal Amount = 0M;
                        CRNetTotal = Convert.ToDecimal(cdr["NetTotal"]);
                        Amount = Convert.ToDecimal(dr["NetTotal"]);
                        // When the knock-off is negative or fits within what remains of the
                        // cheque, the cheque row briefly takes the knock-off's amounts and the
                        // remainder is held in locals. Otherwise the knock-off row takes the
                        // cheque's amounts and its excess is held.
                        if (CRNetTotal < 0
                            || (CRNetTotal <= Amount))
                        {
                            NetTotal = Convert.ToDecimal(dr["NetTotal"]) -
                                        Convert.ToDecimal(cdr["NetTotal"]);

                            LNetTotal = Convert.ToDecimal(dr["LocalNetTotal"]) -
                                        Convert.ToDecimal(cdr["LocalNetTotal"]);


                            dr["NetTotal"] = cdr["NetTotal"];
                            dr["LocalNetTotal"] = cdr["LocalNetTotal"];

                           

                                // For DocType OR the cheque's credit side pairs with the
                                // knock-off's debit side; any other type pairs the cheque's debit
                                // with the knock-off's credit.
                                if (dr["DocType"].ToString() == "OR")
                                {
                                    Credit = Convert.ToDecimal(dr["Credit"]) -
                                        Convert.ToDecimal(cdr["Debit"]);

                                    LCredit = Convert.ToDecimal(dr["LocalCredit"]) -
                                        Convert.ToDecimal(cdr["LocalDebit"]);

                                    dr["Credit"] = cdr["Debit"];
                                    dr["LocalCredit"] = cdr["LocalDebit"];
                                }
                                else
                                {
                                    Debit = Convert.ToDecimal(dr["Debit"]) -
                                        Convert.ToDecimal(cdr["Credit"]);

                                    LDebit = Convert.ToDecimal(dr["LocalDebit"]) -
                                        Convert.ToDecimal(cdr["LocalCredit"]);

                                    dr["Debit"] = cdr["Credit"];
                                    dr["LocalDebit"] = cdr["LocalCredit"];
                                }

                                RCNetTotal = 0;
                        }
                        else
                        {

                            RCNetTotal = Convert.ToDecimal(cdr["NetTotal"]) -
                                        Convert.ToDecimal(dr["NetTotal"]);

                            RCLNetTotal = Convert.ToDecimal(cdr["LocalNetTotal"]) -
                                        Convert.ToDecimal(dr["LocalNetTotal"]);

                            cdr["NetTotal"] = dr["NetTotal"];
                            cdr["LocalNetTotal"] = dr["LocalNetTotal"];


                            

                                if (dr["DocType"].ToString() == "OR")
                                {
                                    RCCredit = Convert.ToDecimal(cdr["Debit"]) -
                                        Convert.ToDecimal(dr["Credit"]);

                                    RCLCredit = Convert.ToDecimal(cdr["LocalDebit"]) -
                                        Convert.ToDecimal(dr["LocalCredit"]);

                                    cdr["Debit"] = dr["Credit"];
                                    cdr["LocalDebit"] = dr["LocalCredit"];
                                }
                                else
                                {
                                    RCDebit = Convert.ToDecimal(cdr["Credit"]) -
                                        Convert.ToDecimal(dr["Debit"]);

                                    RCLDebit = Convert.ToDecimal(cdr["LocalCredit"]) -
                                        Convert.ToDecimal(dr["LocalDebit"]);

                                    cdr["Credit"] = dr["Debit"];
                                    cdr["LocalCredit"] = dr["LocalDebit"];
                                }

                                NetTotal = 0;
                        }
                        // The knock-off copy carries the cheque's date.
                        cdr["DocDate"] = dr["DocDate"];
                        // ImportRow copies the rows' current values, so restoring dr and cdr
                        // afterwards leaves the copies in Master unchanged.
                        myResultDataSet.Tables[MASTERTABLE].ImportRow(dr);
                        myResultDataSet.Tables[MASTERTABLE].ImportRow(cdr);

                        // Restores the overwritten side to its remainder. In the fitting case the
                        // cheque keeps its amount minus the knock-off, and the knock-off's
                        // NetTotal becomes 0. Otherwise the knock-off keeps its excess and the
                        // cheque's NetTotal becomes 0.
                        if (CRNetTotal < 0
                            || (CRNetTotal <= Amount))
                        {
                            dr["NetTotal"] = NetTotal;
                            dr["LocalNetTotal"] = LNetTotal;
                            if (dr["DocType"].ToString() == "OR")
                            {
                                dr["Credit"] = Credit;
                                dr["LocalCredit"] = LCredit;
                            }
                            else
                            {
                                dr["Debit"] = Debit;
                                dr["LocalDebit"] = LDebit;
                            }
                            cdr["NetTotal"] = RCNetTotal;
                        }
                        else
                        {
                            cdr["NetTotal"] = RCNetTotal;
                            cdr["LocalNetTotal"] = RCLNetTotal;
                            if (dr["DocType"].ToString() == "OR")
                            {
                                cdr["Debit"] = RCCredit;
                                cdr["LocalDebit"] = RCLCredit;
                            }
                            else
                            {
                                cdr["Credit"] = RCDebit;
                                cdr["LocalCredit"] = RCLDebit;
                            }
                            dr["NetTotal"] = NetTotal;
                        }


                        // Once the cheque is used up, its remaining knock-offs are left for the
                        // next cheque row with the same DocKey.
                        if (Convert.ToDecimal(dr["NetTotal"])
                                == 0)
                        {
                            break;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Runs the cash book and AR/AP payment query hooks for each selected code.
        /// CashBookReturnCheque reads the RCHQ tables, so it runs after the cash book payment query
        /// and before the detail, tax and bank charge queries.
        /// </summary>
        private void CashBookTransaction()
        {
            if (mySelectedDocType.Contains(DocumentType.CashBookEntry))
            {
                QueryCashBookPaymentTable();    //CashBook
                CashBookReturnCheque();
                QueryCashBookDetailTable();
                QueryCashBookTaxTable();
                QueryCashBookBankChargeTable();
            }
            if (mySelectedDocType.Contains("RP"))//AR Payment
            {
                QueryARPaymentTable();
                QueryARPaymentDetailTable();
                QueryARPaymentBankChargeTable();
            }
            // A selected deposit code also pulls in the deposit refund and forfeit documents.
            if (mySelectedDocType.Contains("RS"))//AR Deposit
            {
                QueryARDepositTable();
                QueryARDepositDetailTable();
                QueryARDepositBankChargeTable();

                QueryARDepositRefundTable();
                QueryARDepositRefundDetailTable();
                QueryARDepositRefundBankChargeTable();

                QueryARDepositForfeitTable();
                QueryARDepositForfeitDetailTable();
            }
            if (mySelectedDocType.Contains("RF"))//AR Refund
            {
                QueryARRefundTable();
                QueryARRefundDetailTable();
                QueryARRefundBankChargeTable();
            }
            if (mySelectedDocType.Contains("PP"))//AP Payment
            {
                QueryAPPaymentTable();
                QueryAPPaymentDetailTable();
                QueryAPPaymentBankChargeTable();
            }
            if (mySelectedDocType.Contains("PS"))//AP Deposit
            {
                QueryAPDepositTable();
                QueryAPDepositDetailTable();
                QueryAPDepositBankChargeTable();

                QueryAPDepositRefundTable();
                QueryAPDepositRefundDetailTable();
                QueryAPDepositRefundBankChargeTable();

                QueryAPDepositForfeitTable();
                QueryAPDepositForfeitDetailTable();
            }
            if (mySelectedDocType.Contains("PF"))//AP Refund
            {
                QueryAPRefundTable();
                QueryAPRefundDetailTable();
                QueryAPRefundBankChargeTable();
            }
        }

        private void ARTransaction()
        {
            if (mySelectedDocType.Contains("RI"))//AR Invoice
            {
                QueryARInvoiceTable();
                QueryARInvoiceDetailTable();
                QueryARInvoiceTaxTable();
            }
            if (mySelectedDocType.Contains("RD"))//AR Dr
            {
                QueryARDNTable();
                QueryARDNDetailTable();
                QueryARDNTaxTable();
            }
            if (mySelectedDocType.Contains("RC"))//AR Cn
            {
                QueryARCNTable();
                QueryARCNDetailTable();
                QueryARCNTaxTable();
            }
        }

        private void APTransaction()
        {
            if (mySelectedDocType.Contains("PB"))//AP Invoice
            {
                QueryAPInvoiceTable();
                QueryAPInvoiceDetailTable();
                QueryAPInvoiceTaxTable();
            }
            if (mySelectedDocType.Contains("PD"))//AP Dr
            {
                QueryAPDNTable();
                QueryAPDNDetailTable();
                QueryAPDNTaxTable();
            }
            if (mySelectedDocType.Contains("PC"))//AP CN
            {
                QueryAPCNTable();
                QueryAPCNDetailTable();
                QueryAPCNTaxTable();
            }
        }

        private void JournalTransaction()
        {
            // JE, FR and UR all share the journal queries, which run only once even when several
            // of these codes are selected.
            if (mySelectedDocType.Contains("JE") || mySelectedDocType.Contains("FR") || mySelectedDocType.Contains("UR"))//JE
            {
                QueryJournalEntryTable();
                QueryJournalEntryTaxTable();
            }
            if (mySelectedDocType.Contains("CT"))//ARAP Contra
            {
                QueryARAPContraTable();
            }
        }

        /// <summary>
        /// Adds document rows in the order cash book and payments, AR, AP, then journals; the final
        /// order in Master comes from Inquire's sort, not from this order.
        /// </summary>
        private void GetAuditTrailListing()
        {
            CashBookTransaction();
            ARTransaction();
            APTransaction();
            JournalTransaction();
        }

        private void GetOBalanceARAP()
        {
            QueryARPaymentOBalanceTable();
            QueryARRefundOBalanceTable();
            QueryARInvoiceOBalanceTable();
            QueryARDNOBalanceTable();
            QueryARCNOBalanceTable();
            QueryAPPaymentOBalanceTable();
            QueryAPRefundOBalanceTable();
            QueryAPInvoiceOBalanceTable();
            QueryAPDNOBalanceTable();
            QueryAPCNOBalanceTable();
        }

        /// <summary>
        /// QueryPBalance runs only when the fiscal year starts before the actual data start; the AR
        /// and AP opening balance queries run in every case.
        /// </summary>
        private void GetOpeningBalance()
        {
            QueryOBalance();
            if (myFiscalYear < myActualDate)
            {
                QueryPBalance();
            }
            GetOBalanceARAP();
        }

        #region Query
        /// <summary>
        /// Query hooks: each one does nothing here, so a subclass overrides them to add rows to the
        /// result DataSet. The instance that Create builds is of the SQL subclass.
        /// </summary>
        protected virtual void QueryCashBookPaymentTable()
        {
           
        }

        protected virtual void QueryCashBookDetailTable()
        {
          
        }

        protected virtual void QueryCashBookTaxTable()
        {
        }

        protected virtual void QueryCashBookBankChargeTable()
        {
           
        }

        protected virtual void QueryARPaymentTable()
        {
           
        }

        protected virtual void QueryARPaymentDetailTable()
        {
          
        }

        protected virtual void QueryARPaymentBankChargeTable()
        {
           
        }

        protected virtual void QueryARRefundTable()
        {
           
        }

        protected virtual void QueryARRefundDetailTable()
        {
           
        }

        protected virtual void QueryARRefundBankChargeTable()
        {
           
        }

        protected virtual void QueryARDepositTable()
        {
           
        }

        protected virtual void QueryARDepositDetailTable()
        {
           
        }

        protected virtual void QueryARDepositBankChargeTable()
        {
          
        }

        protected virtual void QueryARDepositRefundTable()
        {
           
        }

        protected virtual void QueryARDepositRefundDetailTable()
        {
          
        }

        protected virtual void QueryARDepositRefundBankChargeTable()
        {
            
        }

        protected virtual void QueryARDepositForfeitTable()
        {
    
        }

        protected virtual void QueryARDepositForfeitDetailTable()
        {
      
        }

        protected virtual void QueryJournalEntryTable()
        {
           
        }

        protected virtual void QueryJournalEntryTaxTable(){
        }

        protected virtual void QueryARInvoiceTable()
        {
         
        }

        protected virtual void QueryARInvoiceDetailTable()
        {
        
        }

        protected virtual void QueryARInvoiceTaxTable()
        {
           
        }

        protected virtual void QueryARDNTable()
        {
           
        }

        protected virtual void QueryARDNDetailTable()
        {
        
        }

        protected virtual void QueryARDNTaxTable()
        {
           
        }

        protected virtual void QueryARCNTable()
        {
          
        }

        protected virtual void QueryARCNDetailTable()
        {
         
        }

        protected virtual void QueryARCNTaxTable()
        {
           
        }

        protected virtual void QueryARAPContraTable()
        {
           
        }

        protected virtual void QueryAPPaymentTable()
        {
          
        }

        protected virtual void QueryAPPaymentDetailTable()
        {
         
        }

        protected virtual void QueryAPPaymentBankChargeTable()
        {
           
        }

        protected virtual void QueryAPRefundTable()
        {
          
        }

        protected virtual void QueryAPRefundDetailTable()
        {
         
        }

        protected virtual void QueryAPRefundBankChargeTable()
        {
           
        }

        protected virtual void QueryAPDepositTable()
        {
          
        }

        protected virtual void QueryAPDepositDetailTable()
        {
         
        }

        protected virtual void QueryAPDepositBankChargeTable()
        {
           
        }

        protected virtual void QueryAPDepositRefundTable()
        {
           
        }

        protected virtual void QueryAPDepositRefundDetailTable()
        {
          
        }

        protected virtual void QueryAPDepositRefundBankChargeTable()
        {
           
        }

        protected virtual void QueryAPDepositForfeitTable()
        {
        
        }

        protected virtual void QueryAPDepositForfeitDetailTable()
        {
       
        }

        protected virtual void QueryAPInvoiceTable()
        {
        
        }

        protected virtual void QueryAPInvoiceDetailTable()
        {
        
        }

        protected virtual void QueryAPInvoiceTaxTable()
        {
         
        }

        protected virtual void QueryAPDNTable()
        {
        
        }

        protected virtual void QueryAPDNDetailTable()
        {
     
        }

        protected virtual void QueryAPDNTaxTable()
        {
         
        }

        protected virtual void QueryAPCNTable()
        {
        
        }

        protected virtual void QueryAPCNDetailTable()
        {
         
        }

        protected virtual void QueryAPCNTaxTable()
        {
      
        }

        /// <summary>
        /// Opening balance hooks, called only from GetOpeningBalance.
        /// </summary>
        protected virtual void QueryOBalance()
        {
       
        }

        protected virtual void QueryPBalance()
        {
          
        }

        protected virtual void QueryARPaymentOBalanceTable()
        {
        
        }

        protected virtual void QueryARRefundOBalanceTable()
        {
        
        }

        protected virtual void QueryARInvoiceOBalanceTable()
        {
       
        }

        protected virtual void QueryARDNOBalanceTable()
        {
      
        }

        protected virtual void QueryARCNOBalanceTable()
        {
        
        }

        protected virtual void QueryAPPaymentOBalanceTable()
        {
        
        }

        protected virtual void QueryAPRefundOBalanceTable()
        {
        
        }

        protected virtual void QueryAPInvoiceOBalanceTable()
        {
         
        }

        protected virtual void QueryAPDNOBalanceTable()
        {
        
        }

        protected virtual void QueryAPCNOBalanceTable()
        {
        
        }

        #endregion
    }
}
