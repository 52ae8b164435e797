/*
 * Builds a per-creditor analysis DataSet with each creditor's opening balance, its period
 * movements by document kind (invoice, debit note, credit note, payment, refund, contra,
 * gain/loss), and its carried-forward and current balances, in document currency and in local
 * currency. Create returns the SQL Server subclass with its settings filled in. Inquire then runs
 * a fixed pipeline. GetAPAnalysisByDocument fills opening balances, movements and local totals and
 * creates an empty New table. SummaryTemp1 is then renamed Summary, Balance is built either
 * grouped under parent creditors or flat, zero rows are pruned or padded, and Balance is keyed on
 * DocKey before Summary is related to New. The protected virtual Query methods do nothing here,
 * but later steps read tables by the names in the constants, so an override must add them. The
 * steps share state only through myDsAPAnalysisByDocument and the fields Inquire sets, so they
 * must run in this order on a fresh DataSet.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APAnalysisByDocument
{
    /// <summary>
    /// Holds the whole report pipeline. The protected constructor means instances come from Create,
    /// which returns the SQL Server subclass and fills the four setting fields before any other
    /// method runs.
    /// </summary>
    public class APAnalysisByDocument
    {
        /// <summary>
        /// Chooses the row cap ReportBuilderString returns. MainControl gives TOP 50, and any other
        /// value (BalanceBF here) gives TOP 20.
        /// </summary>
        public enum ActionType
        {
            BalanceBF,
            MainControl
        }

        #region Variable

        /// <summary>
        /// Set only by Create. The decimal, authentication and general settings are obtained from
        /// this same DBSetting through GetOrCreate.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Supplies RoundCurrency, which is applied to the totals in CreateSummaryTable, the
        /// Calculate methods, CurrentBalanceTable and InLocalCurrency. The running BalanceCF
        /// additions in the Calculate methods and the group sums in ShowGroupCompany do not pass
        /// through it.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// Replaced by a new DataSet on each Inquire call. Every table the pipeline makes or reads
        /// lives here and is found by the name constants below; DsAPAnalysisByDocument exposes it.
        /// </summary>
        protected DataSet myDsAPAnalysisByDocument;
        
        /// <summary>
        /// Copied from the Inquire argument and read by ReportBuilderString; it stays false until
        /// Inquire runs.
        /// </summary>
        bool IsReportBuilder = false;

        /// <summary>
        /// Holds codes from a group's GetAllSubAccounts list, skipping the list's first entry.
        /// FindCreditorStructure gathers them only when the creditor filter type is not All, and
        /// Inquire resets the list to empty on each call.
        /// </summary>
        protected ArrayList mySubCreditorCode;
        /// <summary>
        /// The final list of creditor codes the report covers. It is the caller's own list when
        /// group companies are off, or the de-duplicated expansion built by FindCreditorStructure
        /// when they are on. ZeroBalance walks it to drop or pad Summary rows.
        /// </summary>
        protected ArrayList myCreditorCode;
        /// <summary>
        /// Inquire stores the date range and the five filters below. They are protected, so derived
        /// classes can read them when building their queries.
        /// </summary>
        protected DateTime myFromDate, myEndDate;
        protected Filter myCreditorFilter;
        protected Filter myPurchaseAgentFilter;
        protected Filter myAreaFilter;
        protected Filter myCurrencyFilter;
        protected Filter myCreditorTypeFilter;

        /// <summary>
        /// Several of these names serve twice: BalanceBF, Invoice, Payment, Refund, Contra,
        /// DebitNote, CreditNote and GainLoss each name a source table and also the matching
        /// summary column, and BalanceCF names a summary column. Summary, New, Balance, the Temp
        /// names and CREDITOR name DataSet tables only.
        /// </summary>
        public const string SUMMARYTABLENAME = "Summary";
        /// <summary>
        /// The working name of the summary table while GetAPAnalysisByDocument builds it. Inquire
        /// renames it to Summary afterwards, so code running after that point must use
        /// SUMMARYTABLENAME.
        /// </summary>
        public const string SUMMARYTEMPTABLENAME = "SummaryTemp1";
        public const string NEWTABLENAME = "New";
        public const string BALANCEBFTABLENAME = "BalanceBF";
        /// <summary>
        /// A working table that CalculateInvoice creates as an empty copy of the Invoice table's
        /// columns. ShowSubCompanyOnly renames it to Balance, while ShowGroupCompany copies its
        /// structure into a separate Balance table.
        /// </summary>
        public const string BALANCETABLENAME = "BalanceTemp1";
        public const string DETAILTABLENAME = "Detail";
        public const string BALANCECFTABLENAME = "BalanceCF";
        public const string BALANCE1TABLENAME = "BalanceTemp2";
        public const string BALANCEMAINTABLENAME = "Balance";
        public const string INVOICETABLENAME = "Invoice";
        public const string DEBITNOTETABLENAME = "DebitNote";
        public const string CREDITNOTETABLENAME = "CreditNote";
        public const string PAYMENTTABLENAME = "Payment";
        public const string REFUNDTABLENAME = "Refund";
        public const string CONTRATABLENAME = "Contra";
        public const string GAINLOSSTABLENAME = "GainLoss";
        public const string CREDITORTABLENAME = "CREDITOR";
        public const string CONTROLTABLENAME = "Control";
        public const string CONTROLTEMPTABLENAME = "ControlTemp1";
        public const string APANALYSISBYDOCUMENTTABLENAME = "APAnalysisByDocument";

        #region Get Parent Creditor Code
        /// <summary>
        /// The base returns null. Callers iterate the rows reading AccNo and IsGroupCompany ('T'
        /// marks a group company). ShowGroupCompany also calls Rows.Find with an account code and
        /// reads CompanyName, CurrencyCode, PurchaseAgent, CreditorType and Phone1, so an override
        /// must return those columns with a primary key on the account code.
        /// </summary>
        protected virtual DataTable QueryIsParentCreditor(ArrayList creditorCode)
        {
            return null;
        }
        #endregion

        /// <summary>
        /// The base does nothing. ZeroBalance calls it first, then keys a table named CREDITOR on
        /// AccNo and reads IsGroupCompany, CompanyName, CurrencyCode, PurchaseAgent, CreditorType,
        /// Phone1 and AreaCode from it, so an override must add that table to
        /// myDsAPAnalysisByDocument.
        /// </summary>
        protected virtual void QueryCreditorTable()
        {
        }

        protected virtual void QueryZeroCreditorCodeProvided()
        {
        }



        #endregion

        #region Get APAnalysisByDocumentTable
        /// <summary>
        /// Returns null before the first Inquire. After an Inquire with an empty creditor list it
        /// is a DataSet with no tables.
        /// </summary>
        public DataSet DsAPAnalysisByDocument
        {
            get { return myDsAPAnalysisByDocument; }
        }
        #endregion

        #region Create
        /// <summary>
        /// Protected so callers must go through Create, which sets the setting fields the pipeline
        /// depends on.
        /// </summary>
        protected APAnalysisByDocument()
        {
        }

        /// <summary>
        /// Only DBServerType.SQLServer is accepted. Any other server type throws ArgumentException
        /// before any setting is fetched.
        /// </summary>
        public static APAnalysisByDocument Create(DBSetting dbSetting)
        {
            APAnalysisByDocument apAnalysisByDocument;
            if (dbSetting.ServerType == DBServerType.SQLServer)
                apAnalysisByDocument = new APAnalysisByDocumentSQL();
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType.ToString() + " not supported.");

            // The fields are assigned after construction because the constructor takes no
            // arguments; nothing else in this class sets them.
            apAnalysisByDocument.myDBSetting = dbSetting;
            apAnalysisByDocument.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            apAnalysisByDocument.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            apAnalysisByDocument.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            return apAnalysisByDocument;
        }
        #endregion

        #region Inquire
        /// <summary>
        /// Runs the whole report. When creditorCode is empty it only resets the DataSet and the
        /// stored arguments and adds no tables. The creditor filter must not be null when
        /// IsShowGroupCompany is true, because FindCreditorStructure reads its Type for every group
        /// account.
        /// </summary>
        public void Inquire(ArrayList creditorCode, System.DateTime fromDate, System.DateTime endDate, bool IsIncludeZeroBalance, bool IsShowGroupCompany, bool IsShowSubCompany, bool IsReportBuilder, Filter creditorFilter, Filter purchaseAgentFilter, Filter areaFilter, Filter currencyFilter, Filter creditorTypeFilter)
        {
            // The parameter has the same name as the field, so this. is needed to copy the value
            // into the field.
            this.IsReportBuilder = IsReportBuilder;

            // A fresh DataSet on each call keeps the fixed table names from colliding with tables
            // left over from an earlier run.
            myDsAPAnalysisByDocument = new DataSet(APANALYSISBYDOCUMENTTABLENAME);

            myFromDate = fromDate;
            myEndDate = endDate;

            myCreditorFilter = creditorFilter;
            myPurchaseAgentFilter = purchaseAgentFilter;
            myAreaFilter = areaFilter;
            myCurrencyFilter = currencyFilter;
            myCreditorTypeFilter = creditorTypeFilter;

            // Reset on each call so codes gathered by a previous Inquire do not carry over.
            mySubCreditorCode = new ArrayList();

            // Nothing is built for an empty list, so callers then find no Summary table.
            if (creditorCode.Count > 0)
            {
                // Starts empty because FindCreditorStructure only appends to it, skipping codes
                // already present.
                myCreditorCode = new ArrayList();
                ArrayList listParentCreditor = new ArrayList();

                // Group mode expands the requested codes into their groups' accounts and records
                // one list per row QueryIsParentCreditor returns, for ShowGroupCompany to use.
                // Otherwise the caller's list itself is kept, not a copy.
                if (IsShowGroupCompany == true)
                    FindCreditorStructure(creditorCode, listParentCreditor);
                else myCreditorCode = creditorCode;

                // Summary table
                GetAPAnalysisByDocument();
                // Renamed here so ShowGroupCompany, ZeroBalance and the relation below find the
                // table under the name Summary.
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].TableName = SUMMARYTABLENAME;


                // Both branches leave a table named Balance with a GroupCreditorCode column, which
                // ZeroBalance and ParentChildConstrain then read.
                if (IsShowGroupCompany == true)
                    ShowGroupCompany(listParentCreditor, IsShowSubCompany);
                else ShowSubCompanyOnly();

                    // Runs after the Balance table and any group rows exist, because its delete
                    // rules test both the Summary figures and whether Balance has rows for the
                    // creditor.
                    ZeroBalance(IsIncludeZeroBalance, IsShowGroupCompany, IsShowSubCompany);
                // Keys Balance on DocKey; setting the key throws if two Balance rows share a
                // DocKey.
                ParentChildConstrain();

                // The relation ties each Summary creditor to its New rows through
                // GroupCreditorCode. Adding it this way also creates constraints, so the
                // CreditorCode values in Summary must be unique and every non-null
                // GroupCreditorCode in New must match one of them, or Add throws.
                DataColumn parentCreditorCode = myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].Columns["CreditorCode"];
                DataColumn childCreditorCode = myDsAPAnalysisByDocument.Tables[NEWTABLENAME].Columns["GroupCreditorCode"];
                
               myDsAPAnalysisByDocument.Relations.Add("MasterDetailRelation", parentCreditorCode, childCreditorCode);

            }
        }
        #endregion

        #region GetAPAnalysisByDocument
        /// <summary>
        /// Builds SummaryTemp1 in four steps whose order matters. Opening balances create the table
        /// and its key, and the movement steps add to rows found by that key. InLocalCurrency then
        /// adds the two local balance columns, and New copies the finished column set into an empty
        /// New table. Calling this twice on the same DataSet throws, because the table names
        /// already exist.
        /// </summary>
        public void GetAPAnalysisByDocument()
        {
            ProcessBalanceBF();
            ProcessMainControl();
            InLocalCurrency();
            New();
        }
        #endregion

        #region Find Creditor Structure
        /// <summary>
        /// Fills myCreditorCode, mySubCreditorCode and listParentCreditor from the rows
        /// QueryIsParentCreditor returns for the requested codes. Inquire must have set
        /// myCreditorCode to an empty list first.
        /// </summary>
        private void FindCreditorStructure(ArrayList creditorCode, ArrayList listParentCreditor)
        {
            DataTable dt = QueryIsParentCreditor(creditorCode);

            // Created once and reused for every group row in the loop below.
            CYDETOR.TelroNex.GL.GL creditor = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);

            // Each returned row adds exactly one entry to listParentCreditor, so that list follows
            // the row order of the queried table.
            foreach (DataRow dr in dt.Rows)
            {
                //Check if Parent Creditor Account
                if (dr["IsGroupCompany"].ToString() == "T")
                {
                    // For a group account, every code in the list GetAllSubAccounts returns joins
                    // the report. For example, a list [G, A, B] adds G, A and B to myCreditorCode
                    // unless they are already there.
                    ArrayList subCreditorCode = creditor.GetAllSubAccounts(dr["AccNo"].ToString());
                    listParentCreditor.Add(subCreditorCode);

                    #region Add Creditor Code
                    for (int i = 0; i < subCreditorCode.Count; i++)
                    {
                        if (!myCreditorCode.Contains(subCreditorCode[i].ToString()))
                            myCreditorCode.Add(subCreditorCode[i].ToString());

                        // Entries after the first are also kept in mySubCreditorCode when the
                        // creditor filter is not All. With the example list [G, A, B], this adds A
                        // and B but not G.
                        if (myCreditorFilter.Type != FilterType.All && i != 0)
                            if (!mySubCreditorCode.Contains(subCreditorCode[i].ToString()))
                                mySubCreditorCode.Add(subCreditorCode[i].ToString());
                    }
                    #endregion
                }

                else
                {
                    // A plain creditor gets a one-element list. ShowGroupCompany tells the two
                    // kinds apart only by list length, so a group whose list holds a single code
                    // is handled like a plain creditor there.
                    ArrayList subCreditorCode = new ArrayList();
                    subCreditorCode.Add(dr["AccNo"]);
                    listParentCreditor.Add(subCreditorCode);

                    //Add Creditor Code
                    if (!myCreditorCode.Contains(dr["AccNo"].ToString()))
                        myCreditorCode.Add(dr["AccNo"].ToString());
                }
            }

        }
        #endregion

        #region InLocalCurrency
        /// <summary>
        /// Adds LocalBalanceCF and LocalCurrentBalance to SummaryTemp1 and fills them for each row.
        /// It must run after the Calculate methods, because it sums the local movement columns they
        /// filled.
        /// </summary>
        private void InLocalCurrency()
        {
            DataColumn dc = new DataColumn();
            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.Caption = "LocalBalanceCF";
            dc.ColumnName = "LocalBalanceCF";
            dc.DefaultValue = 0;
            // Both new columns default to 0, so existing rows hold 0 in them before the loop
            // overwrites the values.
            myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = typeof(decimal);
            dc.Caption = "LocalCurrentBalance";
            dc.ColumnName = "LocalCurrentBalance";
            dc.DefaultValue = 0;
            myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(dc);
            
            foreach (DataRow dr in myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows)
            {

                // Looking up the row's own CreditorCode on the keyed table returns that same row.
                DataRow original = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(dr["CreditorCode"]);

                if (original == null)
                {
                    original.BeginEdit();
                    original["LocalBalanceBF"] = dr["LocalBalanceBF"];
                    original["LocalBalanceCF"] = dr["LocalBalanceCF"];
                    original["LocalCurrentBalance"] = dr["LocalCurrentBalance"];
                    original["LocalInvoice"] = dr["LocalInvoice"];
                    original["LocalPayment"] = dr["LocalPayment"];
                    original["LocalContra"] = dr["LocalContra"];
                    original["LocalRefund"] = dr["LocalRefund"];
                    original["LocalCreditNote"] = dr["LocalCreditNote"];
                    original["LocalDebitNote"] = dr["LocalDebitNote"];
                    original[GAINLOSSTABLENAME] = dr[GAINLOSSTABLENAME];
                    original.EndEdit();
                }
                else
                {
                    original.BeginEdit();
                    // The local carried-forward balance is the local opening balance plus all
                    // local movements and GainLoss. For example, LocalBalanceBF 200, LocalInvoice
                    // 80, LocalPayment -50 and GainLoss 3 give 233. Unlike BalanceCF in
                    // CurrentBalanceTable, this sum includes the GainLoss column.
                    original["LocalBalanceCF"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(dr["LocalBalanceBF"]) + Convert.ToDecimal(dr["LocalInvoice"]) + Convert.ToDecimal(dr["LocalPayment"]) + Convert.ToDecimal(dr["LocalRefund"]) + Convert.ToDecimal(dr["LocalCreditNote"]) + Convert.ToDecimal(dr["LocalDebitNote"]) + Convert.ToDecimal(dr["LocalContra"]) + Convert.ToDecimal(dr[GAINLOSSTABLENAME]));

                    // The same sum without the opening balance; with the numbers above it is 33.
                    original["LocalCurrentBalance"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(dr["LocalInvoice"]) + Convert.ToDecimal(dr["LocalPayment"]) + Convert.ToDecimal(dr["LocalRefund"]) + Convert.ToDecimal(dr["LocalCreditNote"]) + Convert.ToDecimal(dr["LocalDebitNote"]) + Convert.ToDecimal(dr["LocalContra"]) + Convert.ToDecimal(dr[GAINLOSSTABLENAME]));
                    decimal invoice = Convert.ToDecimal(original["LocalCurrentBalance"]);
                    // A zero local current balance is stored as DBNull so it shows blank, while
                    // LocalBalanceCF keeps its zero.
                    if (invoice == 0) original["LocalCurrentBalance"] = DBNull.Value; else original["LocalCurrentBalance"] = invoice;

                    original.EndEdit();
                }
                
            }
           
            
        }
        #endregion

        #region Zero Balance
        /// <summary>
        /// Prunes or pads Summary after the grouping step. With zero balances excluded, it deletes
        /// rows with no activity and, when groups are shown without sub-companies, the child rows
        /// too. With zero balances included, it either strips non-group creditors (groups shown,
        /// subs hidden) or adds an empty Summary row for every requested code that has none. It
        /// ends with AcceptChanges so deleted rows leave the table.
        /// </summary>
        private void ZeroBalance(bool IsIncludeZeroBalance, bool IsShowGroupCompany, bool IsShowSubCompany)
        {
            // The CREDITOR table must exist after this call, because the next lines key it on
            // AccNo so that Rows.Find by creditor code works.
            QueryCreditorTable();

            #region Creditor Code
            DataColumn[] pk = { myDsAPAnalysisByDocument.Tables[CREDITORTABLENAME].Columns["AccNo"] };
            myDsAPAnalysisByDocument.Tables[CREDITORTABLENAME].PrimaryKey = pk;


            // Committing first turns every Summary row to Unchanged. Delete inside the loops below
            // then only marks rows as Deleted and keeps them in the collection. Deleting a row
            // still marked Added would remove it at once and break the foreach enumerators.
            myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].AcceptChanges();
            #endregion
            if (IsIncludeZeroBalance == false)
            {
                #region Add row for Balance 0
                // Deletes the CREDITOR record of each requested creditor that produced no Summary
                // row, so later lookups in CREDITOR reach only creditors with figures.
                foreach (object creditorCodeObj in myCreditorCode)
                {
                    if (myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows.Find(creditorCodeObj.ToString()) == null)
                    {
                        DataRow mainRow = myDsAPAnalysisByDocument.Tables[CREDITORTABLENAME].Rows.Find(creditorCodeObj.ToString());
                        if (mainRow != null)
                        {
                            mainRow.Delete();
                        }

                    }
                }
                #endregion

                // Summary rows whose code has no CREDITOR record are left alone by this loop.
                foreach (DataRow rowCreditorCF in myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows)
                {
                    DataRow mainRow = myDsAPAnalysisByDocument.Tables[CREDITORTABLENAME].Rows.Find(rowCreditorCF["CreditorCode"]);

                    if (mainRow != null)
                    {
                        #region If Main Row IsGroupCompany = T
                        // In group mode, a group-company row survives only if Balance has detail
                        // grouped under it or any of its figures is non-zero. Outside group mode
                        // it is always removed.
                        if (mainRow["IsGroupCompany"].ToString() == "T")
                        {
                            if (IsShowGroupCompany == true)
                            {
                                if (myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(rowCreditorCF["CreditorCode"].ToString()) + "'").Length == 0)
                                {
                                    // The test compares BalanceCF, BalanceBF, each of the six
                                    // movement columns and CurrentBalance with zero; a single
                                    // non-zero value keeps the row.
                                    if (
                                        Convert.ToDecimal(rowCreditorCF[BALANCECFTABLENAME]) == 0
                                        && Convert.ToDecimal(rowCreditorCF[BALANCEBFTABLENAME]) == 0
                                        && Convert.ToDecimal(rowCreditorCF[INVOICETABLENAME]) == 0
                                        && Convert.ToDecimal(rowCreditorCF[PAYMENTTABLENAME]) == 0
                                        && Convert.ToDecimal(rowCreditorCF[REFUNDTABLENAME]) == 0
                                        && Convert.ToDecimal(rowCreditorCF[CONTRATABLENAME]) == 0
                                        && Convert.ToDecimal(rowCreditorCF[DEBITNOTETABLENAME]) == 0
                                        && Convert.ToDecimal(rowCreditorCF[CREDITNOTETABLENAME]) == 0
                                        && Convert.ToDecimal(rowCreditorCF["CurrentBalance"]) == 0
                                        )
                                    {
                                        rowCreditorCF.Delete();
                                    }
                                }

                            }
                            else
                            {
                                // Delete
                                rowCreditorCF.Delete();
                            }
                        }
                        #endregion

                        #region If Main Row IsGroupCompany = F
                        else
                        {
                            // In group mode a child's detail is looked up by GroupCreditorCode,
                            // otherwise by its own CreditorCode.
                            DataRow[] rowsBelongGroupCompany;
                            if (IsShowGroupCompany == true)
                            {
                                rowsBelongGroupCompany = myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(rowCreditorCF["CreditorCode"].ToString()) + "'");
                            }
                            else
                            {
                                rowsBelongGroupCompany = myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(rowCreditorCF["CreditorCode"].ToString()) + "'");
                            }

                            // An idle row (no Balance detail and every figure zero) is removed. An
                            // active row is still removed when groups are shown but sub-companies
                            // are hidden, which leaves only group totals.
                            if (rowsBelongGroupCompany.Length == 0
                                    && Convert.ToDecimal(rowCreditorCF[BALANCECFTABLENAME]) == 0
                                    && Convert.ToDecimal(rowCreditorCF[BALANCEBFTABLENAME]) == 0
                                    && Convert.ToDecimal(rowCreditorCF[INVOICETABLENAME]) == 0
                                    && Convert.ToDecimal(rowCreditorCF[PAYMENTTABLENAME]) == 0
                                    && Convert.ToDecimal(rowCreditorCF[REFUNDTABLENAME]) == 0
                                    && Convert.ToDecimal(rowCreditorCF[CONTRATABLENAME]) == 0
                                    && Convert.ToDecimal(rowCreditorCF[DEBITNOTETABLENAME]) == 0
                                    && Convert.ToDecimal(rowCreditorCF[CREDITNOTETABLENAME]) == 0
                                    && Convert.ToDecimal(rowCreditorCF["CurrentBalance"]) == 0)
                            {
                                rowCreditorCF.Delete();
                            }
                            else if (IsShowGroupCompany == true && IsShowSubCompany == false)
                            {
                                rowCreditorCF.Delete();
                            }
                        }
                        #endregion
                    }
                }

                if (IsShowGroupCompany == true && IsShowSubCompany == false)
                {
                    myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].AcceptChanges();
                    foreach (DataRow rowCreditorCF in myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows)
                    {
                        DataRow mainRow = myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows.Find(rowCreditorCF["CreditorCode"]);
                        if (rowCreditorCF["IsGroupCompany"].ToString() == "F")
                        {
                            if (IsShowGroupCompany == true)
                            {
                                if (myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(rowCreditorCF["AccNo"].ToString()) + "'").Length == 0)
                                {
                                    rowCreditorCF.Delete();
                                }
                                rowCreditorCF.Delete();
                            }
                        }
                    }
                }
            }
            else if (IsShowGroupCompany == true && IsShowSubCompany == false)
            {
                // Zero rows are kept in this mode, but every creditor marked 'F' is removed from
                // both Summary and CREDITOR, so only group companies remain.
                foreach (DataRow rowCreditor in myDsAPAnalysisByDocument.Tables[CREDITORTABLENAME].Rows)
                {
                    if (rowCreditor["IsGroupCompany"].ToString() == "F")
                    {
                        DataRow[] rowDel = myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(rowCreditor["AccNo"].ToString()) + "'");
                        // Deletes only when exactly one Summary row matches; with the primary key
                        // on CreditorCode there can be at most one.
                        if (rowDel.Length == 1)
                        {
                            rowDel[0].Delete();
                        }
                        rowCreditor.Delete();
                    }
                }
            }
            else
            {
                // Pads the report so zero-balance creditors appear: each requested code without a
                // Summary row gets a new row built from its CREDITOR record. The amount columns
                // take their defaults, which are 0 for the balance columns and DBNull for the
                // movements.
                foreach (object creditorCodeObj in myCreditorCode)
                {
                    if (myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows.Find(creditorCodeObj.ToString()) == null)
                    {
                        DataRow mainRow = myDsAPAnalysisByDocument.Tables[CREDITORTABLENAME].Rows.Find(creditorCodeObj.ToString());
                        DataRow newRow = myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].NewRow();
                        newRow.BeginEdit();
                        newRow["CreditorCode"] = creditorCodeObj;
                        newRow["CompanyName"] = mainRow["CompanyName"];
                        newRow["CurrencyCode"] = mainRow["CurrencyCode"];
                        newRow["PurchaseAgent"] = mainRow["PurchaseAgent"];
                        newRow["CreditorType"] = mainRow["CreditorType"];
                        newRow["Phone1"] = mainRow["Phone1"];
                        newRow["AreaCode"] = mainRow["AreaCode"];
                        newRow.EndEdit();

                        myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows.Add(newRow);
                    }
                }
            }

            // Commits all deletions and additions so removed rows drop out before the relation is
            // built.
            myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].AcceptChanges();
        }
        #endregion

        #region ParentChildConstrain
        /// <summary>
        /// Replaces the CreditorCode key carried over from BalanceTemp1 with a key on DocKey, so
        /// Balance can hold several documents per creditor.
        /// </summary>
        private void ParentChildConstrain()
        {
            DataColumn[] pk = { myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Columns["DocKey"] };
            myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].PrimaryKey = pk;
        }
        #endregion

        #region ShowGroupCompany
        /// <summary>
        /// Builds the grouped view: a Balance table with the BalanceTemp1 columns plus
        /// GroupCreditorCode, a group total row in Summary and child rows in New. Each entry of
        /// listParentCreditor is either a group's account list (more than one code) or a single
        /// plain creditor.
        /// </summary>
        private void ShowGroupCompany(ArrayList listParentCreditor, bool IsShowSubCompany)
        {
            DataColumn newTableColumn = new DataColumn();
            newTableColumn.DataType = typeof(string);
            newTableColumn.Caption = "GroupCreditorCode";
            newTableColumn.ColumnName = "GroupCreditorCode";
            // The column is added to BalanceTemp1 before the copy, so Balance inherits it and
            // ImportRow below can carry the value set on BalanceTemp1 rows.
            myDsAPAnalysisByDocument.Tables[BALANCETABLENAME].Columns.Add(newTableColumn);

            // Copy also brings the rows, so Clear is needed to leave only the columns and the key.
            DataTable balanceMainTable = myDsAPAnalysisByDocument.Tables[BALANCETABLENAME].Copy();
            balanceMainTable.Clear();
            balanceMainTable.TableName = BALANCEMAINTABLENAME;
            myDsAPAnalysisByDocument.Tables.Add(balanceMainTable);
            CYDETOR.TelroNex.GL.GL myGL = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);

            #region For Each Parent Credit Account
            foreach (ArrayList creditorAccounts in listParentCreditor)
            {
                #region If more than 1 then Parent Creditor Account
                if (creditorAccounts.Count > 1)
                {
                    // Queried again per group so each account's IsGroupCompany flag and master
                    // fields can be found by key.
                    DataTable parentCreditorDt = QueryIsParentCreditor(creditorAccounts);
                    foreach (object creditorAccountObject in creditorAccounts)
                    {
                        DataRow parentCreditorRow = parentCreditorDt.Rows.Find(creditorAccountObject);
                        // Only a group account gets a total row. The other accounts in the list go
                        // to the branch that copies their Balance detail.
                        if (parentCreditorRow["IsGroupCompany"].ToString() == "T")
                        {
                            // The group total is built only when Balance has no detail grouped
                            // under the account and Summary has no row for the account itself, so
                            // a second pass over the same group adds nothing.
                            DataRow[] dest_bmt = myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Select("GroupCreditorCode= '" + StringHelper.ToSingleQuoteString(creditorAccountObject.ToString()) + "'");
                            DataRow[] dest_cf = myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(creditorAccountObject.ToString()) + "'");

                            // If no balance no row
                            if (dest_bmt.Length == 0 && dest_cf.Length == 0)
                            {
                                //get all childs accno belong to it

                                var subCreditors = myGL.GetAllSubAccounts(creditorAccountObject.ToString());

                                // Builds a DataTable filter that lists every sub-account, passing
                                // each code through ToSingleQuoteString first. For example, codes
                                // A and B give CreditorCode IN ('A','B').
                                string selectArgument = "CreditorCode IN (";
                                for (int i = 0; i < subCreditors.Count; i++)
                                {
                                    selectArgument = selectArgument + "'" + StringHelper.ToSingleQuoteString(subCreditors[i].ToString()) + "'";

                                    if (i != subCreditors.Count - 1)
                                    {
                                        selectArgument = selectArgument + ",";
                                    }
                                }
                                selectArgument = selectArgument + ")";

                                DataRow[] Result = myDsAPAnalysisByDocument.Tables[BALANCETABLENAME].Select(selectArgument);

                                // These Summary rows are the children whose figures are summed
                                // into the group total.
                                DataRow[] Result1 = myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].Select(selectArgument);

                                decimal balanceBF = 0;
                                decimal balanceCF = 0;
                                decimal currentBalance = 0;
                                decimal invoice = 0;
                                decimal payment = 0;
                                decimal adjustment = 0;
                                decimal contra = 0;
                                decimal creditNote = 0;
                                decimal debitNote = 0;
                                decimal localBalanceBF = 0;
                                decimal localBalanceCF = 0;
                                decimal localCurrentBalance = 0;
                                decimal localInvoice = 0;
                                decimal localPayment = 0;
                                decimal localAdjustment = 0;
                                decimal localContra = 0;
                                decimal localCreditNote = 0;
                                decimal localDebitNote = 0;
                                decimal localGainLoss = 0;


                                // Every figure is added as a plain decimal with no rounding. The
                                // Refund column feeds the variable named adjustment, and
                                // LocalRefund feeds localAdjustment.
                                foreach (DataRow childRow in Result1)
                                {
                                    balanceBF = balanceBF + Convert.ToDecimal(childRow[BALANCEBFTABLENAME]);
                                    balanceCF = balanceCF + Convert.ToDecimal(childRow[BALANCECFTABLENAME]);
                                    currentBalance = currentBalance + Convert.ToDecimal(childRow["CurrentBalance"]);
                                    invoice = invoice + Convert.ToDecimal(childRow[INVOICETABLENAME]);
                                    payment = payment + Convert.ToDecimal(childRow[PAYMENTTABLENAME]);
                                    adjustment = adjustment + Convert.ToDecimal(childRow[REFUNDTABLENAME]);
                                    contra = contra + Convert.ToDecimal(childRow[CONTRATABLENAME]);
                                    creditNote = creditNote + Convert.ToDecimal(childRow[CREDITNOTETABLENAME]);
                                    debitNote = debitNote + Convert.ToDecimal(childRow[DEBITNOTETABLENAME]);

                                    localBalanceBF = localBalanceBF + Convert.ToDecimal(childRow["LocalBalanceBF"]);
                                    localBalanceCF = localBalanceCF + Convert.ToDecimal(childRow["LocalBalanceCF"]);
                                    localCurrentBalance = localCurrentBalance + Convert.ToDecimal(childRow["LocalCurrentBalance"]);
                                    localInvoice = localInvoice + Convert.ToDecimal(childRow["LocalInvoice"]);
                                    localPayment = localPayment + Convert.ToDecimal(childRow["LocalPayment"]);
                                    localAdjustment = localAdjustment + Convert.ToDecimal(childRow["LocalRefund"]);
                                    localContra = localContra + Convert.ToDecimal(childRow["LocalContra"]);
                                    localCreditNote = localCreditNote + Convert.ToDecimal(childRow["LocalCreditNote"]);
                                    localDebitNote = localDebitNote + Convert.ToDecimal(childRow["LocalDebitNote"]);
                                    localGainLoss = localGainLoss + Convert.ToDecimal(childRow[GAINLOSSTABLENAME]);

                                    // Each child row is added to New with this group account as
                                    // its GroupCreditorCode, as long as New holds no row whose
                                    // CreditorCode is the group account itself.
                                    if (myDsAPAnalysisByDocument.Tables[NEWTABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(creditorAccountObject.ToString()) + "'").Length == 0)
                                    {
                                        DataRow newControlRow = myDsAPAnalysisByDocument.Tables[NEWTABLENAME].NewRow();
                                        newControlRow.BeginEdit();
                                        newControlRow["CreditorCode"] = childRow["CreditorCode"];
                                        newControlRow["GroupCreditorCode"] = creditorAccountObject.ToString();
                                        newControlRow["CompanyName"] = childRow["CompanyName"];
                                        newControlRow["CurrencyCode"] = childRow["CurrencyCode"];
                                        newControlRow["PurchaseAgent"] = childRow["PurchaseAgent"];
                                        newControlRow["CreditorType"] = childRow["CreditorType"];
                                        newControlRow["Phone1"] = childRow["Phone1"];
                                        newControlRow[BALANCEBFTABLENAME] = childRow[BALANCEBFTABLENAME];
                                        newControlRow[BALANCECFTABLENAME] = childRow[BALANCECFTABLENAME];
                                        newControlRow["CurrentBalance"] = childRow["CurrentBalance"];
                                        newControlRow[INVOICETABLENAME] = childRow[INVOICETABLENAME];
                                        newControlRow[PAYMENTTABLENAME] = childRow[PAYMENTTABLENAME];
                                        newControlRow[REFUNDTABLENAME] = childRow[REFUNDTABLENAME];
                                        newControlRow[CONTRATABLENAME] = childRow[CONTRATABLENAME];
                                        // Some lookups here use different letter case from the
                                        // constants, for example "Creditnote". DataRow column
                                        // lookup falls back to a case-insensitive match when the
                                        // name is unique, so they reach the same columns.
                                        newControlRow[CREDITNOTETABLENAME] = childRow["Creditnote"];
                                        newControlRow[DEBITNOTETABLENAME] = childRow["Debitnote"];
                                        newControlRow["LocalBalanceBF"] = childRow["LocalbalanceBF"];
                                        newControlRow["LocalBalanceCF"] = childRow["LocalbalanceCF"];
                                        newControlRow["LocalCurrentBalance"] = childRow["Localcurrentbalance"];
                                        newControlRow["LocalInvoice"] = childRow["Localinvoice"];
                                        newControlRow["LocalPayment"] = childRow["Localpayment"];
                                        newControlRow["LocalRefund"] = childRow["Localrefund"];
                                        newControlRow["LocalContra"] = childRow["Localcontra"];
                                        newControlRow["LocalCreditNote"] = childRow["LocalCreditNote"];
                                        newControlRow["LocalDebitNote"] = childRow["LocalDebitNote"];
                                        newControlRow[GAINLOSSTABLENAME] = childRow[GAINLOSSTABLENAME];
                                        newControlRow.EndEdit();

                                        myDsAPAnalysisByDocument.Tables[NEWTABLENAME].Rows.Add(newControlRow);
                                    }

                                }

                                // The group's own Summary row takes its descriptive fields from
                                // the queried group record and its figures from the sums computed
                                // above.
                                DataRow newRow = myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].NewRow();
                                newRow.BeginEdit();
                                newRow["CreditorCode"] = creditorAccountObject.ToString();
                                newRow["CompanyName"] = parentCreditorRow["CompanyName"];
                                newRow["CurrencyCode"] = parentCreditorRow["CurrencyCode"];
                                newRow["PurchaseAgent"] = parentCreditorRow["PurchaseAgent"];
                                newRow["CreditorType"] = parentCreditorRow["CreditorType"];
                                newRow["Phone1"] = parentCreditorRow["Phone1"];
                                newRow[BALANCEBFTABLENAME] = balanceBF;
                                newRow[BALANCECFTABLENAME] = balanceCF;
                                newRow["CurrentBalance"] = currentBalance;

                                #region Invoice
                                // Each movement is written, read back and replaced with DBNull
                                // when it is zero, so a group whose children net to zero shows a
                                // blank just as a single creditor does. For example, child
                                // invoices of 40 and -40 leave Invoice empty.
                                newRow[INVOICETABLENAME] = invoice;
                                invoice = Convert.ToDecimal(newRow[INVOICETABLENAME]);
                                if (invoice == 0)
                                {
                                    newRow[INVOICETABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newRow[INVOICETABLENAME] = invoice;
                                }
                                #endregion

                                #region Payment
                                newRow[PAYMENTTABLENAME] = payment;
                                payment = Convert.ToDecimal(newRow[PAYMENTTABLENAME]);
                                if (payment == 0)
                                {
                                    newRow[PAYMENTTABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newRow[PAYMENTTABLENAME] = payment;
                                }
                                #endregion

                                #region Refund
                                newRow[REFUNDTABLENAME] = adjustment;
                                adjustment = Convert.ToDecimal(newRow[REFUNDTABLENAME]);
                                if (adjustment == 0)
                                {
                                    newRow[REFUNDTABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newRow[REFUNDTABLENAME] = adjustment;
                                }
                                #endregion

                                #region Contra
                                newRow[CONTRATABLENAME] = contra;
                                contra = Convert.ToDecimal(newRow[CONTRATABLENAME]);
                                if (contra == 0)
                                {
                                    newRow[CONTRATABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newRow[CONTRATABLENAME] = contra;
                                }
                                #endregion

                                #region CreditNote
                                newRow[CREDITNOTETABLENAME] = creditNote;
                                creditNote = Convert.ToDecimal(newRow[CREDITNOTETABLENAME]);
                                if (creditNote == 0)
                                {
                                    newRow[CREDITNOTETABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newRow[CREDITNOTETABLENAME] = creditNote;
                                }
                                #endregion

                                #region Debit Note
                                newRow[DEBITNOTETABLENAME] = debitNote;
                                debitNote = Convert.ToDecimal(newRow[DEBITNOTETABLENAME]);
                                if (debitNote == 0)
                                {
                                    newRow[DEBITNOTETABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newRow[DEBITNOTETABLENAME] = debitNote;
                                }
                                #endregion

                                // The balance columns keep zero values; only the movement columns
                                // are blanked.
                                newRow["LocalBalanceBF"] = localBalanceBF;
                                newRow["LocalBalanceCF"] = localBalanceCF;
                                newRow["LocalCurrentBalance"] = localCurrentBalance;

                                #region Local Invoice
                                newRow["LocalInvoice"] = localInvoice;
                                localInvoice = Convert.ToDecimal(newRow["LocalInvoice"]);
                                if (localInvoice == 0)
                                {
                                    newRow["LocalInvoice"] = DBNull.Value;
                                }
                                else
                                {
                                    newRow["LocalInvoice"] = localInvoice;
                                }
                                #endregion

                                #region Local Payment
                                newRow["LocalPayment"] = localPayment;
                                localPayment = Convert.ToDecimal(newRow["LocalPayment"]);
                                if (localPayment == 0)
                                {
                                    newRow["LocalPayment"] = DBNull.Value;
                                }
                                else
                                {
                                    newRow["LocalPayment"] = localPayment;
                                }
                                #endregion

                                #region Local Refund
                                newRow["LocalRefund"] = localAdjustment;
                                localAdjustment = Convert.ToDecimal(newRow["LocalRefund"]);
                                if (localAdjustment == 0)
                                {
                                    newRow["LocalRefund"] = DBNull.Value;
                                }
                                else
                                {
                                    newRow["LocalRefund"] = localAdjustment;
                                }
                                #endregion

                                #region Local Contra
                                newRow["LocalContra"] = localContra;
                                localContra = Convert.ToDecimal(newRow["LocalContra"]);
                                if (localContra == 0)
                                {
                                    newRow["LocalContra"] = DBNull.Value;
                                }
                                else
                                {
                                    newRow["LocalContra"] = localContra;
                                }
                                #endregion

                                #region Local CreditNote
                                newRow["LocalCreditNote"] = localCreditNote;
                                localCreditNote = Convert.ToDecimal(newRow["LocalCreditNote"]);
                                if (localCreditNote == 0)
                                {
                                    newRow["LocalCreditNote"] = DBNull.Value;
                                }
                                else
                                {
                                    newRow["LocalCreditNote"] = localCreditNote;
                                }
                                #endregion

                                #region Local DebitNote
                                newRow["LocalDebitNote"] = localDebitNote;
                                localDebitNote = Convert.ToDecimal(newRow["LocalDebitNote"]);
                                if (localDebitNote == 0)
                                {
                                    newRow["LocalDebitNote"] = DBNull.Value;
                                }
                                else
                                {
                                    newRow["LocalDebitNote"] = localDebitNote;
                                }
                                #endregion


                                #region Local GainLoss
                                // GainLoss here is the sum of the children's GainLoss column, and
                                // it is blanked when zero like the movements.
                                newRow[GAINLOSSTABLENAME] = localGainLoss;
                                localGainLoss = Convert.ToDecimal(newRow[GAINLOSSTABLENAME]);
                                if (localGainLoss == 0)
                                {
                                    newRow[GAINLOSSTABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newRow[GAINLOSSTABLENAME] = localGainLoss;
                                }
                                #endregion

                                newRow.EndEdit();

                                // Adding the row cannot collide on the Summary key, because
                                // dest_cf showed no row with this code.
                                myDsAPAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows.Add(newRow);

                            }
                        }
                        else if (IsShowSubCompany == true)
                        {
                            // A non-group account copies its BalanceTemp1 detail into Balance,
                            // tagged with this account as its group, but only while Balance has
                            // nothing grouped under that account yet.
                            if (myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(creditorAccountObject.ToString()) + "'").Length == 0)
                            {
                                foreach (DataRow rowBalanceTable in myDsAPAnalysisByDocument.Tables[BALANCETABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(creditorAccountObject.ToString()) + "'"))
                                {
                                    if (!(myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Rows.Contains(rowBalanceTable["DocKey"])))
                                    {
                                        rowBalanceTable.BeginEdit();
                                        rowBalanceTable["GroupCreditorCode"] = creditorAccountObject.ToString();
                                        rowBalanceTable.EndEdit();
                                        // ImportRow adds a copy of the row and its values to
                                        // Balance and leaves the BalanceTemp1 row in place.
                                        myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].ImportRow(rowBalanceTable);

                                    }
                                }
                            }
                        }
                    }
                }

                #endregion
                #region If have only 1 then Not Parent Creditor Account
                else if (creditorAccounts.Count == 1)
                {
                    // A plain creditor's detail is copied into Balance only when sub-companies are
                    // shown.
                    if (IsShowSubCompany == true)
                    {
                        if (myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Select("GroupCreditorCode = '" + StringHelper.ToSingleQuoteString(creditorAccounts[0].ToString()) + "'").Length == 0)
                        {
                            foreach (DataRow rowBalanceTable in myDsAPAnalysisByDocument.Tables[BALANCETABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(creditorAccounts[0].ToString()) + "'"))
                            {
                                if (!(myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Rows.Contains(rowBalanceTable["CreditorCode"])))
                                {
                                    rowBalanceTable.BeginEdit();
                                    rowBalanceTable["GroupCreditorCode"] = creditorAccounts[0].ToString();
                                    rowBalanceTable.EndEdit();
                                    myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].ImportRow(rowBalanceTable);

                                }
                                else
                                {
                                    foreach (DataRow newRow in myDsAPAnalysisByDocument.Tables[NEWTABLENAME].Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(rowBalanceTable["CreditorCode"].ToString()) + "'"))
                                    {

                                        DataRow newControlRow = myDsAPAnalysisByDocument.Tables[NEWTABLENAME].NewRow();
                                        newControlRow.BeginEdit();
                                        newControlRow["CreditorCode"] = newRow["CreditorCode"];
                                        newControlRow["CompanyName"] = newRow["CompanyName"];
                                        newControlRow["CurrencyCode"] = newRow["CurrencyCode"];
                                        newControlRow["PurchaseAgent"] = newRow["PurchaseAgent"];
                                        newControlRow["CreditorType"] = newRow["CreditorType"];
                                        newControlRow["Phone1"] = newRow["Phone1"];
                                        newControlRow[INVOICETABLENAME] = newRow[INVOICETABLENAME];
                                        newControlRow[PAYMENTTABLENAME] = newRow[PAYMENTTABLENAME];
                                        newControlRow[REFUNDTABLENAME] = newRow[REFUNDTABLENAME];
                                        newControlRow[CONTRATABLENAME] = newRow[CONTRATABLENAME];
                                        newControlRow[CREDITNOTETABLENAME] = newRow[CREDITNOTETABLENAME];
                                        newControlRow.EndEdit();
                                        myDsAPAnalysisByDocument.Tables[NEWTABLENAME].Rows.Add(newControlRow);

                                    }
                                }
                            }

                        }
                    }
                }
                #endregion
            }
            #endregion
            // Commits the imported rows before ZeroBalance and the key change read Balance.
            myDsAPAnalysisByDocument.Tables[BALANCEMAINTABLENAME].AcceptChanges();
        }
        #endregion

        #region ShowSubCompanyOnly
        /// <summary>
        /// Flat view in which each detail row is its own group. GroupCreditorCode equals
        /// CreditorCode, so ZeroBalance finds the rows by either column.
        /// </summary>
        private void ShowSubCompanyOnly()
        {
            DataColumn newTableColumn = new DataColumn();
            newTableColumn.DataType = typeof(string);
            newTableColumn.Caption = "GroupCreditorCode";
            newTableColumn.ColumnName = "GroupCreditorCode";
            myDsAPAnalysisByDocument.Tables[BALANCETABLENAME].Columns.Add(newTableColumn);

            foreach (DataRow normalRow in myDsAPAnalysisByDocument.Tables[BALANCETABLENAME].Rows)
            {
                normalRow.BeginEdit();
                normalRow["GroupCreditorCode"] = normalRow["CreditorCode"];
                normalRow.EndEdit();
            }

            myDsAPAnalysisByDocument.Tables[BALANCETABLENAME].AcceptChanges();
            // Renaming instead of copying means BalanceTemp1 no longer exists under its old name,
            // so code after this point must use Balance.
            myDsAPAnalysisByDocument.Tables[BALANCETABLENAME].TableName = BALANCEMAINTABLENAME;
        }
        #endregion

        #region Report Builder string for Shorter SQL Statement
        /// <summary>
        /// Returns a SQL Server TOP clause with its trailing space in report-builder mode, so it
        /// can be spliced directly after SELECT; for example, MainControl gives "TOP 50 ". Outside
        /// that mode it returns an empty string and leaves a query unchanged.
        /// </summary>
        protected string ReportBuilderString(ActionType action)
        {
            if (action == ActionType.MainControl)
            {
                if (IsReportBuilder == true)
                {
                    return "TOP 50 ";
                }
                else return "";
            }
            else
            {
                if (IsReportBuilder == true)
                {
                    return "TOP 20 ";
                }
                else return "";
            }
        }
        #endregion

        #region New
        /// <summary>
        /// Creates the empty New table with the final SummaryTemp1 columns plus GroupCreditorCode.
        /// It must run after InLocalCurrency so the local balance columns are included.
        /// </summary>
        private void New()
        {
            // Copy brings SummaryTemp1's rows along with its columns, which is why Rows.Clear
            // follows.
            DataTable newTable = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Copy();
            newTable.Rows.Clear();
            newTable.TableName = NEWTABLENAME;
            // Dropping the CreditorCode key lets New hold several rows for the same creditor.
            newTable.PrimaryKey = null;
            myDsAPAnalysisByDocument.Tables.Add(newTable);

            DataColumn dcControl = new DataColumn();
            dcControl.DataType = typeof(string);
            dcControl.Caption = "GroupCreditorCode";
            dcControl.ColumnName = "GroupCreditorCode";
            myDsAPAnalysisByDocument.Tables[NEWTABLENAME].Columns.Add(dcControl);
        }



        #endregion

        #region Get BalanceBF from GL
        /// <summary>
        /// Principle of this function is to retrieve BalanceBF from query
        /// </summary>
        private void ProcessBalanceBF()
        {
            // The override must add the BalanceBF table before CreateSummaryTable reads it. The
            // summary table itself is created in this step, so it must come before every other
            // step.
            QueryBalanceBF();
            CreateSummaryTable();
        }
        #endregion

        #region CreateSummaryTable
        /// <summary>
        /// Creates SummaryTemp1 and seeds one row per creditor from the BalanceBF rows, summing the
        /// amounts when a creditor appears more than once.
        /// </summary>
        private void CreateSummaryTable()
        {
            #region CreateSummaryTableColumn
            CreateSummaryTableColumns();
            #endregion

            
            #region Control

            foreach (DataRow row in myDsAPAnalysisByDocument.Tables[BALANCEBFTABLENAME].Rows)
            {

                // Find relies on the CreditorCode key set at the end of CreateSummaryTableColumns.
                DataRow dr = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(row["CreditorCode"]);


                if (dr == null)
                {
                    DataRow newrow = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();
                    newrow.BeginEdit();
                    newrow["CreditorCode"] = row["CreditorCode"];
                    newrow[BALANCEBFTABLENAME] = row[BALANCEBFTABLENAME];
                    // BalanceCF starts equal to the opening balance. The Calculate methods add
                    // movements to it, and CurrentBalanceTable finally recomputes it from the
                    // column totals.
                    newrow[BALANCECFTABLENAME] = row[BALANCEBFTABLENAME];
                    newrow["LocalBalanceBF"] = row["LocalBalanceBF"];
                    newrow["PurchaseAgent"] = row["PurchaseAgent"];
                    newrow["CurrencyCode"] = row["CurrencyCode"];
                    newrow["CurrencySymbol"] = row["CurrencySymbol"];
                    newrow["CompanyName"] = row["CompanyName"];
                    newrow["CreditorType"] = row["CreditorType"];
                    newrow["AreaCode"] = row["AreaCode"];
                    newrow["Phone1"] = row["Phone1"];
                    newrow.EndEdit();
                    myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(newrow);

                }
                else
                {
                    dr.BeginEdit();
                    // A repeated creditor accumulates: BalanceBF rows of 100 and 50 give BalanceBF
                    // 150 and BalanceCF 150.
                    dr["LocalBalanceBF"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(dr["LocalBalanceBF"]) + Convert.ToDecimal(row["LocalBalanceBF"]));
                    dr.EndEdit();
                    dr.BeginEdit();
                    dr[BALANCEBFTABLENAME] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(dr[BALANCEBFTABLENAME]) + Convert.ToDecimal(row[BALANCEBFTABLENAME]));
                    dr[BALANCECFTABLENAME] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(dr[BALANCECFTABLENAME]) + Convert.ToDecimal(row[BALANCEBFTABLENAME]));
                    dr.EndEdit();
                }
            }

            #endregion
        }


        /// <summary>
        /// Defines the summary columns. Only BalanceBF, CurrentBalance, BalanceCF and
        /// LocalBalanceBF default to 0. The movement columns default to DBNull, which is also how a
        /// zero movement is stored later.
        /// </summary>
        private void CreateSummaryTableColumns()
        {

            // Adding a second table with this name would throw, which is one reason Inquire starts
            // with a new DataSet.
            myDsAPAnalysisByDocument.Tables.Add(SUMMARYTEMPTABLENAME);


                #region CreditorCode
                DataColumn newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(string);
                newTableColumn.Caption = "CreditorCode";
                newTableColumn.ColumnName = "CreditorCode";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region CompanyName
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(string);
                newTableColumn.Caption = "CompanyName";
                newTableColumn.ColumnName = "CompanyName";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region CurrencyCode
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(string);
                newTableColumn.Caption = "CurrencyCode";
                newTableColumn.ColumnName = "CurrencyCode";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region CurrencySymbol
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(string);
                newTableColumn.Caption = "CurrencySymbol";
                newTableColumn.ColumnName = "CurrencySymbol";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region PurchaseAgent
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(string);
                newTableColumn.Caption = "PurchaseAgent";
                newTableColumn.ColumnName = "PurchaseAgent";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region CreditorType
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(string);
                newTableColumn.Caption = "CreditorType";
                newTableColumn.ColumnName = "CreditorType";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region AreaCode
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(string);
                newTableColumn.Caption = "AreaCode";
                newTableColumn.ColumnName = "AreaCode";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region Phone1
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(string);
                newTableColumn.Caption = "Phone1";
                newTableColumn.ColumnName = "Phone1";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region IsGroupCompany
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(string);
                newTableColumn.Caption = "IsGroupCompany";
                newTableColumn.ColumnName = "IsGroupCompany";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion

                #region BalanceBF
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = BALANCEBFTABLENAME;
                newTableColumn.ColumnName = BALANCEBFTABLENAME;
                newTableColumn.DefaultValue = 0;
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region Invoice - ADD
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = INVOICETABLENAME;
                newTableColumn.ColumnName = INVOICETABLENAME;
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region Payment - MINUS
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = PAYMENTTABLENAME;
                newTableColumn.ColumnName = PAYMENTTABLENAME;
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region Refund - ADD
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = REFUNDTABLENAME;
                newTableColumn.ColumnName = REFUNDTABLENAME;
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region Contra - ADD
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = CONTRATABLENAME;
                newTableColumn.ColumnName = CONTRATABLENAME;
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region Debit Note - ADD
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = DEBITNOTETABLENAME;
                newTableColumn.ColumnName = DEBITNOTETABLENAME;
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region Credit Note - MINUS
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = CREDITNOTETABLENAME;
                newTableColumn.ColumnName = CREDITNOTETABLENAME;
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region Current Balance
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = "CurrentBalance";
                newTableColumn.ColumnName = "CurrentBalance";
                newTableColumn.DefaultValue = 0;
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region Balance CarryForward
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = BALANCECFTABLENAME;
                newTableColumn.ColumnName = BALANCECFTABLENAME;
                newTableColumn.DefaultValue = 0;
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region LocalBalanceBF
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = "LocalBalanceBF";
                newTableColumn.ColumnName = "LocalBalanceBF";
                newTableColumn.DefaultValue = 0;
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region LocalInvoice - ADD
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = "LocalInvoice";
                newTableColumn.ColumnName = "LocalInvoice";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region LocalPayment - MINUS
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = "LocalPayment";
                newTableColumn.ColumnName = "LocalPayment";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region LocalContra - ADD
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = "LocalContra";
                newTableColumn.ColumnName = "LocalContra";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region LocalRefund - ADD
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = "LocalRefund";
                newTableColumn.ColumnName = "LocalRefund";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region LocalCreditNote - MINUS
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = "LocalCreditNote";
                newTableColumn.ColumnName = "LocalCreditNote";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion
                #region LocalDebitNote - ADD
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = "LocalDebitNote";
                newTableColumn.ColumnName = "LocalDebitNote";
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion

                #region LocalGainLoss - ADD
                newTableColumn = new DataColumn();
                newTableColumn.DataType = typeof(decimal);
                newTableColumn.Caption = GAINLOSSTABLENAME;
                newTableColumn.ColumnName = GAINLOSSTABLENAME;
                myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(newTableColumn);
                #endregion

            // The key on CreditorCode keeps one row per creditor and makes every Rows.Find in the
            // Calculate methods and InLocalCurrency possible.
            DataColumn[] pk = { myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns["CreditorCode"] };
            myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].PrimaryKey = pk;
        }

        /// <summary>
        /// The base does nothing. CreateSummaryTable reads a BalanceBF table with CreditorCode,
        /// BalanceBF, LocalBalanceBF, CurrencySymbol and the descriptive columns, so an override
        /// must add it.
        /// </summary>
        protected virtual void QueryBalanceBF()                                
        {
        }
        #endregion

        #region Get BalanceCF from query
        protected virtual void QueryBalanceCF()
        {
        }
        #endregion

        #region Get MainControl either by day or month in query

        /// <summary>
        /// The base does nothing. The Calculate methods read tables named Invoice, DebitNote,
        /// CreditNote, Payment, Refund, Contra and GainLoss, each with CreditorCode, Total, the
        /// descriptive columns and its local amount column (a GainLoss column for the GainLoss
        /// table), so an override must add all seven.
        /// </summary>
        protected virtual void QueryMainControl()
        {
        }
        #endregion

        #region CurrentBalanceTable

        /// <summary>
        /// Recomputes BalanceCF and CurrentBalance for every summary row from the column totals,
        /// replacing the running BalanceCF the Calculate methods kept.
        /// </summary>
        private void CurrentBalanceTable()
        {
        

            foreach (DataRow row in myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows)
            {

                if (row != null)
                {
                    row.BeginEdit();
                    // BalanceCF is the opening balance plus the six movement columns; GainLoss is
                    // not part of it. For example, BalanceBF 100, Invoice 50, Payment -30 and the
                    // rest empty give 120.
                    row[BALANCECFTABLENAME] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(row[BALANCEBFTABLENAME]) + Convert.ToDecimal(row[INVOICETABLENAME]) + Convert.ToDecimal(row[PAYMENTTABLENAME]) + Convert.ToDecimal(row[REFUNDTABLENAME]) + Convert.ToDecimal(row[CREDITNOTETABLENAME]) + Convert.ToDecimal(row[DEBITNOTETABLENAME]) + Convert.ToDecimal(row[CONTRATABLENAME]));

                    // CurrentBalance is the period movement alone; with the same numbers it is 20.
                    row["CurrentBalance"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(row[INVOICETABLENAME]) + Convert.ToDecimal(row[PAYMENTTABLENAME]) + Convert.ToDecimal(row[REFUNDTABLENAME]) + Convert.ToDecimal(row[CREDITNOTETABLENAME]) + Convert.ToDecimal(row[DEBITNOTETABLENAME]) + Convert.ToDecimal(row[CONTRATABLENAME]));
                    decimal currentbalance = Convert.ToDecimal(row["CurrentBalance"]);  // if current balance is 0 then leave it empty
                    // The zero test happens after RoundCurrency, so a sum that RoundCurrency
                    // returns as zero is also shown blank.
                    if (currentbalance == 0) row["CurrentBalance"] = DBNull.Value; else row["CurrentBalance"] = currentbalance;

                    row.EndEdit();
                }
            }
        }
        #endregion

        #region ProcessMainControl
        /// <summary>
        /// QueryMainControl supplies the movement tables. CalculateInvoice runs first among the
        /// steps because it also creates BalanceTemp1, and CurrentBalanceTable must run last
        /// because it totals the columns the other steps fill.
        /// </summary>
        private void ProcessMainControl()
        {

            QueryMainControl();
            CalculateInvoice();
            CalculateDebitNote();
            CalculateCreditNote();
            CalculatePayment();
            CalculateRefund();
            CalculateContra();
            CalculateGainLoss();
            CurrentBalanceTable();
        }
        #endregion

        #region CalculateInvoice
        /// <summary>
        /// Creates BalanceTemp1 from the Invoice columns. It then adds each Invoice row's Total to
        /// its creditor's summary row, or creates the row for a creditor that had no opening
        /// balance.
        /// </summary>
        private void CalculateInvoice()
        {
        
            // Balance Table
            DataTable balanceTable = myDsAPAnalysisByDocument.Tables[INVOICETABLENAME].Copy();
            balanceTable.TableName = BALANCETABLENAME;
            myDsAPAnalysisByDocument.Tables.Add(balanceTable);
            // Copy brings the invoice rows along, so Clear leaves only the structure before the
            // CreditorCode key is set.
            myDsAPAnalysisByDocument.Tables[BALANCETABLENAME].Clear();
            DataColumn[] pk = { myDsAPAnalysisByDocument.Tables[BALANCETABLENAME].Columns["CreditorCode"] };
            myDsAPAnalysisByDocument.Tables[BALANCETABLENAME].PrimaryKey = pk;

            #region Control


            // A creditor can appear in several invoice rows; Find merges them all into its one
            // summary row.
            foreach (DataRow row in myDsAPAnalysisByDocument.Tables[INVOICETABLENAME].Rows)
            {
                DataRow original = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(row["CreditorCode"]);

                if (original != null)
                {
                    original.BeginEdit();
                    // Totals accumulate per creditor. The invoice figure and its local twin are
                    // each blanked when the running sum is zero; for example, 100 followed by -100
                    // leaves DBNull.
                    original[INVOICETABLENAME] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original[INVOICETABLENAME]) + Convert.ToDecimal(row["Total"]));

                    decimal invoice = Convert.ToDecimal(original[INVOICETABLENAME]);

                    if (invoice == 0)
                        original[INVOICETABLENAME] = DBNull.Value;
                    else
                        original[INVOICETABLENAME] = invoice;

                    original.EndEdit();
                    original.BeginEdit();
                    original["LocalInvoice"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original["LocalInvoice"]) + Convert.ToDecimal(row["LocalInvoice"]));
                    original.EndEdit();

                    decimal localInvoice = Convert.ToDecimal(original["LocalInvoice"]);

                    if (localInvoice == 0)
                        original["LocalInvoice"] = DBNull.Value;
                    else
                        original["LocalInvoice"] = localInvoice;
                    
                    original.EndEdit();
                    original.BeginEdit();
                    // This running BalanceCF is not rounded, and CurrentBalanceTable later
                    // replaces it.
                    original[BALANCECFTABLENAME] = Convert.ToDecimal(original[BALANCECFTABLENAME]) + Convert.ToDecimal(row["Total"]);
                    original.EndEdit();
                }
                else
                {
                    // A creditor with invoices but no opening balance row gets a new summary row.
                    // Its BalanceBF takes the default 0 and its BalanceCF starts at the invoice
                    // Total.
                    DataRow inRow = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();
                    inRow.BeginEdit();
                    inRow["CreditorCode"] = row["CreditorCode"];
                    inRow["CompanyName"] = row["CompanyName"];
                    inRow["CurrencyCode"] = row["CurrencyCode"];
                    inRow["PurchaseAgent"] = row["PurchaseAgent"];
                    inRow["CreditorType"] = row["CreditorType"];
                    inRow["Phone1"] = row["Phone1"];
                    inRow["AreaCode"] = row["AreaCode"];
                    inRow[INVOICETABLENAME] = row["Total"];
                    inRow["LocalInvoice"] = row["LocalInvoice"];
                    inRow[BALANCECFTABLENAME] = row["Total"];
                    inRow.EndEdit();

                    myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(inRow);
                }
            }
            #endregion
        }
        #endregion

        #region CalculateDebitNote
        /// <summary>
        /// Follows the same pattern as CalculateInvoice for debit notes: it adds Total and
        /// LocalDebitNote into the creditor's row, blanks zero sums, or starts a new row.
        /// </summary>
        private void CalculateDebitNote()
        {

            #region Control
            foreach (DataRow control in myDsAPAnalysisByDocument.Tables[DEBITNOTETABLENAME].Rows)
            {
                DataRow original = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(control["CreditorCode"]);
                // A creditor with neither an opening balance nor invoices reaches this point
                // without a summary row and takes the else branch.
                if (original != null)
                {
                    original.BeginEdit();
                    original[DEBITNOTETABLENAME] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original[DEBITNOTETABLENAME]) + Convert.ToDecimal(control["Total"]));

                    decimal debitnote = Convert.ToDecimal(original[DEBITNOTETABLENAME]);

                    if (debitnote == 0)
                        original[DEBITNOTETABLENAME] = DBNull.Value;
                    else
                        original[DEBITNOTETABLENAME] = debitnote;

                    original.EndEdit();
                    original.BeginEdit();
                    original["LocalDebitNote"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original["LocalDebitNote"]) + Convert.ToDecimal(control["LocalDebitNote"]));

                    decimal debitnote2 = Convert.ToDecimal(original["LocalDebitNote"]);

                    if (debitnote2 == 0)
                        original["LocalDebitNote"] = DBNull.Value;
                    else
                        original["LocalDebitNote"] = debitnote2;

                    original.EndEdit();
                    original.BeginEdit();
                    // Left unrounded, because CurrentBalanceTable recomputes BalanceCF.
                    original[BALANCECFTABLENAME] = Convert.ToDecimal(original[BALANCECFTABLENAME]) + Convert.ToDecimal(control["Total"]);
                    original.EndEdit();
                }
                else
                {
                    DataRow drControl = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();

                    drControl.BeginEdit();
                    drControl["CreditorCode"] = control["CreditorCode"];
                    drControl["CompanyName"] = control["CompanyName"];
                    drControl["CurrencyCode"] = control["CurrencyCode"];
                    drControl["PurchaseAgent"] = control["PurchaseAgent"];
                    drControl["CreditorType"] = control["CreditorType"];
                    drControl["Phone1"] = control["Phone1"];
                    drControl["AreaCode"] = control["AreaCode"];
                    drControl[DEBITNOTETABLENAME] = control["Total"];
                    drControl["LocalDebitNote"] = control["LocalDebitNote"];
                    drControl[BALANCECFTABLENAME] = control["Total"];
                    drControl.EndEdit();

                    myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(drControl);
                }
            }
            #endregion
        }
        #endregion

        #region CalculateCreditNote
        /// <summary>
        /// Credit notes are added, not subtracted, so any reducing effect must come from the sign
        /// of the Total values the query supplies.
        /// </summary>
        private void CalculateCreditNote()
        {

            #region Control
            foreach (DataRow control in myDsAPAnalysisByDocument.Tables[CREDITNOTETABLENAME].Rows)
            {
                DataRow original = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(control["CreditorCode"]);
                if (original != null)
                {
                    original.BeginEdit();
                    // For example, credit-note Totals of -20 and -5 leave CreditNote at -25, and
                    // -25 plus 25 would leave it blank.
                    original[CREDITNOTETABLENAME] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original[CREDITNOTETABLENAME]) + Convert.ToDecimal(control["Total"]));

                    decimal creditnote = Convert.ToDecimal(original[CREDITNOTETABLENAME]);

                    if (creditnote == 0)
                        original[CREDITNOTETABLENAME] = DBNull.Value;
                    else
                        original[CREDITNOTETABLENAME] = creditnote;
                    
                    original.EndEdit();
                    original.BeginEdit();
                    original["LocalCreditNote"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original["LocalCreditNote"]) + Convert.ToDecimal(control["LocalCreditNote"]));
                    

                    decimal creditnote2 = Convert.ToDecimal(original["LocalCreditNote"]);

                    if (creditnote2 == 0)
                        original["LocalCreditNote"] = DBNull.Value;
                    else
                        original["LocalCreditNote"] = creditnote2;
                    
                    original.EndEdit();
                    original.BeginEdit();
                    original[BALANCECFTABLENAME] = Convert.ToDecimal(original[BALANCECFTABLENAME]) + Convert.ToDecimal(control["Total"]);
                    original.EndEdit();
                }
                else
                {
                    DataRow drControl = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();

                    drControl.BeginEdit();
                    drControl["CreditorCode"] = control["CreditorCode"];
                    drControl["CompanyName"] = control["CompanyName"];
                    drControl["CurrencyCode"] = control["CurrencyCode"];
                    drControl["PurchaseAgent"] = control["PurchaseAgent"];
                    drControl["CreditorType"] = control["CreditorType"];
                    drControl["Phone1"] = control["Phone1"];
                    drControl["AreaCode"] = control["AreaCode"];
                    drControl[CREDITNOTETABLENAME] = control["Total"];
                    drControl["LocalCreditNote"] = control["LocalCreditNote"];
                    drControl[BALANCECFTABLENAME] = control["Total"];
                    drControl.EndEdit();
                    myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(drControl);
                }
            }
            #endregion
        }
        #endregion

        #region CalculatePayment
        /// <summary>
        /// Payments are summed the same way. As with credit notes, the code adds Total, so any
        /// reduction depends on its sign.
        /// </summary>
        private void CalculatePayment()
        {

            #region Control
            foreach (DataRow control in myDsAPAnalysisByDocument.Tables[PAYMENTTABLENAME].Rows)
            {
                DataRow original = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(control["CreditorCode"]);
                if (original != null)
                {
                    original.BeginEdit();
                    original[PAYMENTTABLENAME] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original[PAYMENTTABLENAME]) + Convert.ToDecimal(control["Total"]));

                    decimal payment = Convert.ToDecimal(original[PAYMENTTABLENAME]);

                    if (payment == 0)
                        original[PAYMENTTABLENAME] = DBNull.Value;
                    else
                        original[PAYMENTTABLENAME] = payment;
                    
                    original.EndEdit();
                    original.BeginEdit();
                    original["LocalPayment"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original["LocalPayment"]) + Convert.ToDecimal(control["LocalPayment"]));
                    

                    decimal payment2 = Convert.ToDecimal(original["LocalPayment"]);

                    if (payment2 == 0)
                        original["LocalPayment"] = DBNull.Value;
                    else
                        original["LocalPayment"] = payment2;
                    
                    original.EndEdit();
                    original.BeginEdit();
                    // A new creditor row created further down starts its BalanceCF at the payment
                    // Total, while an existing row adds to it here.
                    original[BALANCECFTABLENAME] = Convert.ToDecimal(original[BALANCECFTABLENAME]) + Convert.ToDecimal(control["Total"]);
                    original.EndEdit();
                }
                else
                {
                    DataRow drControl = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();

                    drControl.BeginEdit();
                    drControl["CreditorCode"] = control["CreditorCode"];
                    drControl["CompanyName"] = control["CompanyName"];
                    drControl["CurrencyCode"] = control["CurrencyCode"];
                    drControl["PurchaseAgent"] = control["PurchaseAgent"];
                    drControl["CreditorType"] = control["CreditorType"];
                    drControl["Phone1"] = control["Phone1"];
                    drControl["AreaCode"] = control["AreaCode"];
                    drControl[PAYMENTTABLENAME] = control["Total"];
                    drControl["LocalPayment"] = control["LocalPayment"];
                    drControl[BALANCECFTABLENAME] = control["Total"];
                    drControl.EndEdit();
                    myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(drControl);
                }
            }
            #endregion
        }
        #endregion

        #region CalculateAdjustment
        /// <summary>
        /// Accumulates the Refund table into the Refund and LocalRefund columns with the same
        /// find-or-create pattern.
        /// </summary>
        private void CalculateRefund()
        {

            #region Control
            foreach (DataRow control in myDsAPAnalysisByDocument.Tables[REFUNDTABLENAME].Rows)
            {
                DataRow original = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(control["CreditorCode"]);
                if (original != null)
                {
                    original.BeginEdit();
                    original[REFUNDTABLENAME] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original[REFUNDTABLENAME]) + Convert.ToDecimal(control["Total"]));

                    decimal adjustment = Convert.ToDecimal(original[REFUNDTABLENAME]);

                    if (adjustment == 0)
                        original[REFUNDTABLENAME] = DBNull.Value;
                    else
                        original[REFUNDTABLENAME] = adjustment;

                    original.EndEdit();
                    original.BeginEdit();
                    original["LocalRefund"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original["LocalRefund"]) + Convert.ToDecimal(control["LocalRefund"]));

                    decimal adjustment2 = Convert.ToDecimal(original["LocalRefund"]);

                    if (adjustment2 == 0)
                        original["LocalRefund"] = DBNull.Value;
                    else
                        original["LocalRefund"] = adjustment2;

                    original.EndEdit();
                    original.BeginEdit();
                    original[BALANCECFTABLENAME] = Convert.ToDecimal(original[BALANCECFTABLENAME]) + Convert.ToDecimal(control["Total"]);
                    original.EndEdit();
                }
                else
                {
                    DataRow drControl = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();

                    drControl.BeginEdit();
                    drControl["CreditorCode"] = control["CreditorCode"];
                    drControl["CompanyName"] = control["CompanyName"];
                    drControl["CurrencyCode"] = control["CurrencyCode"];
                    drControl["PurchaseAgent"] = control["PurchaseAgent"];
                    drControl["CreditorType"] = control["CreditorType"];
                    drControl["Phone1"] = control["Phone1"];
                    drControl["AreaCode"] = control["AreaCode"];
                    drControl[REFUNDTABLENAME] = control["Total"];
                    drControl["LocalRefund"] = control["LocalRefund"];
                    drControl[BALANCECFTABLENAME] = control["Total"];
                    drControl.EndEdit();
                    myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(drControl);
                }
            }
            #endregion
        }
        #endregion

        #region Calculate Contra
        /// <summary>
        /// Accumulates the Contra table into the Contra and LocalContra columns with the same
        /// find-or-create pattern.
        /// </summary>
        private void CalculateContra()
        {

            #region Control
            foreach (DataRow control in myDsAPAnalysisByDocument.Tables[CONTRATABLENAME].Rows)
            {
                DataRow original = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(control["CreditorCode"]);
                if (original != null)
                {
                    original.BeginEdit();
                    original[CONTRATABLENAME] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original[CONTRATABLENAME]) + Convert.ToDecimal(control["Total"]));

                    decimal contra = Convert.ToDecimal(original[CONTRATABLENAME]);

                    if (contra == 0)
                        original[CONTRATABLENAME] = DBNull.Value;
                    else
                        original[CONTRATABLENAME] = contra;
                    
                    original.EndEdit();
                    original.BeginEdit();
                    original["LocalContra"] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original["LocalContra"]) + Convert.ToDecimal(control["LocalContra"]));
                    

                    decimal contra2 = Convert.ToDecimal(original["LocalContra"]);

                    if (contra2 == 0)
                        original["LocalContra"] = DBNull.Value;
                    else
                        original["LocalContra"] = contra2;
                    
                    original.EndEdit();
                    original.BeginEdit();
                    original[BALANCECFTABLENAME] = Convert.ToDecimal(original[BALANCECFTABLENAME]) + Convert.ToDecimal(control["Total"]);
                    original.EndEdit();
                }
                else
                {
                    DataRow drControl = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();

                    drControl.BeginEdit();
                    drControl["CreditorCode"] = control["CreditorCode"];
                    drControl["CompanyName"] = control["CompanyName"];
                    drControl["CurrencyCode"] = control["CurrencyCode"];
                    drControl["PurchaseAgent"] = control["PurchaseAgent"];
                    drControl["CreditorType"] = control["CreditorType"];
                    drControl["Phone1"] = control["Phone1"];
                    drControl["AreaCode"] = control["AreaCode"];
                    drControl[CONTRATABLENAME] = control["Total"];
                    drControl["LocalContra"] = control["LocalContra"];
                    drControl[BALANCECFTABLENAME] = control["Total"];
                    drControl.EndEdit();

                    myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(drControl);
                }
            }
            #endregion
        }
        #endregion

        #region Calculate Gain Loss
        /// <summary>
        /// Reads two source columns. GainLoss feeds the summary GainLoss column, while Total is
        /// added to the running BalanceCF. There is no separate local column; InLocalCurrency adds
        /// GainLoss into LocalBalanceCF.
        /// </summary>
        private void CalculateGainLoss()
        {

            #region Control
            foreach (DataRow control in myDsAPAnalysisByDocument.Tables[GAINLOSSTABLENAME].Rows)
            {
                DataRow original = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(control["CreditorCode"]);
                if (original != null)
                {
                    original.BeginEdit();
                    original[GAINLOSSTABLENAME] = myDecimalSetting.RoundCurrency(Convert.ToDecimal(original[GAINLOSSTABLENAME]) + Convert.ToDecimal(control[GAINLOSSTABLENAME]));

                    decimal gainLoss = Convert.ToDecimal(original[GAINLOSSTABLENAME]);

                    if (gainLoss == 0)
                        original[GAINLOSSTABLENAME] = DBNull.Value;
                    else
                        original[GAINLOSSTABLENAME] = gainLoss;

                    original.EndEdit();
                    original.BeginEdit();
                    original[BALANCECFTABLENAME] = Convert.ToDecimal(original[BALANCECFTABLENAME]) + Convert.ToDecimal(control["Total"]);
                    original.EndEdit();
                }
                else
                {
                    DataRow drControl = myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();

                    drControl.BeginEdit();
                    drControl["CreditorCode"] = control["CreditorCode"];
                    drControl["CompanyName"] = control["CompanyName"];
                    drControl["CurrencyCode"] = control["CurrencyCode"];
                    drControl["PurchaseAgent"] = control["PurchaseAgent"];
                    drControl["CreditorType"] = control["CreditorType"];
                    drControl["Phone1"] = control["Phone1"];
                    drControl["AreaCode"] = control["AreaCode"];
                    // A new row takes GainLoss as given, without the zero blanking used in the
                    // update branch.
                    drControl[GAINLOSSTABLENAME] = control[GAINLOSSTABLENAME];
                    drControl[BALANCECFTABLENAME] = control["Total"];
                    drControl.EndEdit();

                    myDsAPAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(drControl);
                }
            }
            #endregion
        }
        #endregion
    }
}
