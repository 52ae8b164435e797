/*
 * Builds an accounts-receivable analysis per debtor as an in-memory DataSet of named tables, with
 * overridable query hooks supplying the raw rows. Create picks the SQL subclass and attaches the
 * settings. Inquire stores the parameters and, if asked, expands group companies;
 * GetARAnalysisByDocument then totals opening balances and each document type per debtor into
 * SummaryTemp1. After SummaryTemp1 is renamed Summary, balance rows are grouped, zero-balance rows
 * are pruned or padded, and a relation links Summary to New. Every step finds its input by table
 * name, so the call order is fixed.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.ARAnalysisByDocument
{
    /// <summary>
    /// Holds the shared state of one inquiry: the DataSet, the settings attached by Create and the
    /// parameters stored by Inquire. The constructor is protected, so instances come from Create. A
    /// second Inquire on the same instance replaces the DataSet and every stored parameter.
    /// </summary>
    public class ARAnalysisByDocument
    {
        /// <summary>
        /// Connection settings given to Create. They are also passed to GL.GL.Create each time the
        /// sub accounts of a group company are looked up.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Result of the last Inquire, replaced by a new DataSet on each call. Every table the
        /// steps build or read lives here under the constant names below, so the names are the only
        /// link between the steps.
        /// </summary>
        protected DataSet myDsARAnalysisByDocument;
        /// <summary>
        /// Supplies RoundCurrency, which is applied to each accumulated amount in the summary
        /// steps.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// Set by Inquire and read by ReportBuilderString to decide whether a TOP prefix is
        /// returned.
        /// </summary>
        private bool IsReportBuilder;
        /// <summary>
        /// Filled only by FindDebtorStructure, from the sub-account lists of group companies, and
        /// only when the debtor filter type is not None. The first entry of each list is left out.
        /// In every other case the list stays empty after Inquire resets it.
        /// </summary>
        protected ArrayList mySubDebtorCode;
        /// <summary>
        /// Debtor codes the report covers. In plain mode this is the caller's own list object. In
        /// group mode it is the expanded set of members without duplicates. ZeroBalance walks it to
        /// drop or pad debtors.
        /// </summary>
        protected ArrayList myDebtorCode;
        /// <summary>
        /// The date range and filters are kept in protected fields so the overridable query steps
        /// can reach them after Inquire has stored them.
        /// </summary>
        protected DateTime myFromDate;
        protected DateTime myEndDate;
        protected Filter myDebtorFilter;
        protected Filter mySalesAgentFilter;
        protected Filter myAreaFilter;
        protected Filter myCurrencyFilter;
        protected Filter myDebtorTypeFilter;

        /// <summary>
        /// Several of these names serve twice. BalanceBF, BalanceCF, Invoice, DebitNote,
        /// CreditNote, Payment, Refund, Contra and GainLoss name tables in the DataSet and also
        /// amount columns in the summary table. The same constant is therefore used both as a
        /// Tables index and as a column index.
        /// </summary>
        public const string SUMMARYTABLENAME = "Summary";
        /// <summary>
        /// Working name of the summary table while totals are built. Inquire renames it to Summary
        /// once GetARAnalysisByDocument returns.
        /// </summary>
        public const string SUMMARYTEMPTABLENAME = "SummaryTemp1";
        public const string NEWTABLENAME = "New";
        public const string BALANCEBFTABLENAME = "BalanceBF";
        /// <summary>
        /// Working balance table, created in CalculateInvoice. ShowSubCompanyOnly renames it to
        /// Balance. ShowGroupCompany instead copies its schema into a separate Balance table and
        /// moves rows across.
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
        public const string DEBTORTABLENAME = "DEBTOR";
        public const string CONTROLTABLENAME = "Control";
        public const string CONTROLTEMPTABLENAME = "ControlTemp1";
        public const string ARANALYSISBYDOCUMENTTABLENAME = "ARAnalysisByDocument";

        /// <summary>
        /// Exposes the DataSet from the last Inquire. It is null before the first call, because
        /// Create does not set it. It holds no tables when the debtor list given to Inquire was
        /// empty.
        /// </summary>
        public DataSet DsARAnalysisByDocument
        {
            get { return myDsARAnalysisByDocument; }
        }
        
        /// <summary>
        /// Protected so that instances come from Create. Create sets the settings fields only after
        /// construction, so a subclass constructor still sees them as null.
        /// </summary>
        protected ARAnalysisByDocument()
        {
        }

        /// <summary>
        /// Only DBServerType.SQL is accepted. Any other server type throws ArgumentException before
        /// any settings are fetched. The decimal, general and authentication settings are all
        /// fetched through GetOrCreate for the same dbSetting.
        /// </summary>
        public static ARAnalysisByDocument Create(DBSetting dbSetting)
        {
            ARAnalysisByDocument ageingForm;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                ageingForm = new ARAnalysisByDocumentSQL();
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            ageingForm.myDBSetting = dbSetting;
            ageingForm.myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
            ageingForm.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            ageingForm.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            return ageingForm;
        }

        /// <summary>
        /// Chooses the row limit that ReportBuilderString returns. In report-builder mode,
        /// MainControl gets TOP 50, and BalanceBF and any other value get TOP 20.
        /// </summary>
        public enum ActionType
        {
            BalanceBF = 0,
            MainControl,
        }

        /// <summary>
        /// Runs the whole pipeline. Parameters are stored first because the query hooks run inside
        /// GetARAnalysisByDocument. With an empty debtorCode list it stops after creating an empty
        /// DataSet, so no Summary table or relation exists. The rename must come before
        /// ShowGroupCompany and ZeroBalance, which address Summary. The relation is added last,
        /// after deleted rows have been committed.
        /// </summary>
        public void Inquire(ArrayList debtorCode, DateTime fromDate, DateTime endDate, bool IsIncludeZeroBalance, bool IsShowGroupCompany, bool IsShowSubCompany, bool IsReportBuilder, Filter debtorFilter, Filter salesAgentFilter, Filter areaFilter, Filter currencyFilter, Filter debtorTypeFilter)
        {
            this.IsReportBuilder = IsReportBuilder;
            // A fresh DataSet is needed on every call: adding SummaryTemp1 or the other named
            // tables again to a reused set would throw DuplicateNameException.
            myDsARAnalysisByDocument = new DataSet(ARANALYSISBYDOCUMENTTABLENAME);
            myFromDate = fromDate;
            myEndDate = endDate;
            myDebtorFilter = debtorFilter;
            mySalesAgentFilter = salesAgentFilter;
            myAreaFilter = areaFilter;
            myCurrencyFilter = currencyFilter;
            myDebtorTypeFilter = debtorTypeFilter;
            // Reset on each call so that codes from an earlier inquiry do not carry over into this
            // one.
            mySubDebtorCode = new ArrayList();

            if (debtorCode.Count > 0)
            {
                // Filled by FindDebtorStructure in group mode. In the other branch it is replaced
                // by the caller's list.
                myDebtorCode = new ArrayList();
                ArrayList listParentDebtor = new ArrayList();

                if (IsShowGroupCompany)
                {
                    // Expands each selected group company into its sub accounts. It records one
                    // list per selected code in listParentDebtor, which ShowGroupCompany walks
                    // later.
                    FindDebtorStructure(debtorCode, listParentDebtor);
                }
                else
                {
                    // Assigns the caller's ArrayList by reference rather than copying it, so the
                    // caller and this instance share the same list object.
                    myDebtorCode = debtorCode;
                }

                GetARAnalysisByDocument();

                // The rename keeps the DebtorCode primary key, which the Find calls in ZeroBalance
                // rely on. New was already split off as a separate copy and is unaffected.
                myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].TableName = SUMMARYTABLENAME;

                if (IsShowGroupCompany)
                {
                    // Needs listParentDebtor from the first group-mode branch above. Both must use
                    // the same IsShowGroupCompany value, or the list would be empty.
                    ShowGroupCompany(listParentDebtor, IsShowSubCompany);
                }
                else
                {
                    // In the non-group path, BalanceTemp1 becomes Balance directly. New gets no
                    // rows here, so the relation built below has no children.
                    ShowSubCompanyOnly();
                }

                // Runs after the Show steps, so the Summary rows it tests include any group rows
                // ShowGroupCompany added, and the Balance table it searches already exists.
                ZeroBalance(IsIncludeZeroBalance, IsShowGroupCompany, IsShowSubCompany);
                // Must follow both Show steps. They create the Balance table and use its earlier
                // DebtorCode key before it is replaced.
                ParentChildConstrain();

                // Adding the relation creates a unique constraint on Summary.DebtorCode and a
                // foreign key on New.GroupDebtorCode. Every non-null GroupDebtorCode in New must
                // therefore match a debtor still in Summary after ZeroBalance, or Relations.Add
                // throws.
                DataColumn inParent = myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].Columns["DebtorCode"];
                DataColumn inChild = myDsARAnalysisByDocument.Tables[NEWTABLENAME].Columns["GroupDebtorCode"];

                myDsARAnalysisByDocument.Relations.Add("MasterDetailRelation", inParent, inChild);
            }
        }

        /// <summary>
        /// Fills SummaryTemp1 in a fixed order. Opening balances come first, so the table and its
        /// key exist; then the per-document-type totals and the local-currency balances. New comes
        /// last because it copies SummaryTemp1's schema after InLocalCurrency has added two
        /// columns. Called outside Inquire, it needs the DataSet created first and works only once
        /// per DataSet.
        /// </summary>
        public void GetARAnalysisByDocument()
        {
            ProcessBalanceBF();
            ProcessMainControl();
            InLocalCurrency();
            New();
        }

        /// <summary>
        /// Goes through the rows returned by QueryIsParentDebtor. A row flagged "T" becomes its
        /// full sub-account list from GL; any other row becomes a one-element list holding its
        /// AccNo. Example: selecting A (a group whose sub-account list is A, A1, A2) and B (not a
        /// group) gives listParentDebtor [[A,A1,A2],[B]] and myDebtorCode [A,A1,A2,B]. With a
        /// debtor filter set, mySubDebtorCode becomes [A1,A2].
        /// </summary>
        private void FindDebtorStructure(ArrayList debtorCode, ArrayList listParentDebtor)
        {
            DataTable TempTable = QueryIsParentDebtor(debtorCode);

            // One GL instance serves every sub-account lookup in the loop.
            GL.GL gl = GL.GL.Create(myDBSetting);

            foreach (DataRow TempRow in TempTable.Rows)
            {
                // The flag is compared with the text "T". Any other value, including an empty
                // cell, takes the single-debtor branch below.
                if (TempRow["IsGroupCompany"].ToString() == "T")
                {
                    ArrayList TempSubDebtorAcc = gl.GetAllSubAccounts(TempRow["AccNo"].ToString());
                    listParentDebtor.Add(TempSubDebtorAcc);
                    for (int a = 0; a < TempSubDebtorAcc.Count; a++)
                    {
                        // The Contains check keeps myDebtorCode free of duplicates when two
                        // selected groups share members or a member was also selected on its own.
                        if (myDebtorCode.Contains(TempSubDebtorAcc[a].ToString()) == false)
                        {
                            myDebtorCode.Add(TempSubDebtorAcc[a].ToString());
                        }
                        // With filter type None this bookkeeping is skipped, and mySubDebtorCode
                        // stays empty. Otherwise index 0 of each list is skipped and the remaining
                        // codes are added once each.
                        if (myDebtorFilter.Type != FilterType.None)
                        {
                            if (a != 0 && mySubDebtorCode.Contains(TempSubDebtorAcc[a].ToString()) == false)
                            {
                                mySubDebtorCode.Add(TempSubDebtorAcc[a].ToString());
                            }
                        }
                    }
                }
                else
                {
                    ArrayList TempSubDebtor = new ArrayList();
                    // The list holds the raw AccNo cell, while myDebtorCode gets its string form.
                    // Having a single element sends this debtor through ShowGroupCompany's Count
                    // == 1 branch.
                    TempSubDebtor.Add(TempRow["AccNo"]);
                    listParentDebtor.Add(TempSubDebtor);
                    if (myDebtorCode.Contains(TempRow["AccNo"].ToString()) == false)
                    {
                        myDebtorCode.Add(TempRow["AccNo"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Adds LocalBalanceCF and LocalCurrentBalance to SummaryTemp1 with default 0, then fills
        /// both for every row. Unlike BalanceCF in CurrentBalanceTable, both local sums include the
        /// GainLoss column. Example: LocalBalanceBF 100, LocalInvoice 50, LocalPayment -30 and
        /// GainLoss 2 give LocalBalanceCF 122 and LocalCurrentBalance 22. A LocalCurrentBalance of
        /// exactly 0 is stored as DBNull.
        /// </summary>
        private void InLocalCurrency()
        {
            DataColumn myDataColumn;

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = "LocalBalanceCF";
            myDataColumn.ColumnName = "LocalBalanceCF";
            myDataColumn.DefaultValue = 0;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = "LocalCurrentBalance";
            myDataColumn.ColumnName = "LocalCurrentBalance";
            myDataColumn.DefaultValue = 0;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            foreach (DataRow Row in myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows)
            {
                // Row belongs to this same table, and the table is keyed on DebtorCode. The lookup
                // therefore returns Row itself, and the else branch performs the update.
                DataRow TempSummaryRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(Row["DebtorCode"]);
                if (TempSummaryRow == null)
                {
                    TempSummaryRow.BeginEdit();
                    TempSummaryRow["LocalBalanceBF"] = Row["LocalBalanceBF"];
                    TempSummaryRow["LocalBalanceCF"] = Row["LocalBalanceCF"];
                    TempSummaryRow["LocalCurrentBalance"] = Row["LocalCurrentBalance"];
                    TempSummaryRow["LocalInvoice"] = Row["LocalInvoice"];
                    TempSummaryRow["LocalPayment"] = Row["LocalPayment"];
                    TempSummaryRow["LocalContra"] = Row["LocalContra"];
                    TempSummaryRow["LocalRefund"] = Row["LocalRefund"];
                    TempSummaryRow["LocalCreditNote"] = Row["LocalCreditNote"];
                    TempSummaryRow["LocalDebitNote"] = Row["LocalDebitNote"];
                    TempSummaryRow[GAINLOSSTABLENAME] = Row[GAINLOSSTABLENAME];
                    TempSummaryRow.EndEdit();
                }
                else
                {
                    TempSummaryRow.BeginEdit();
                    // All terms are read from the row and added first; RoundCurrency is applied
                    // once to the whole sum, not to each term.
                    TempSummaryRow["LocalBalanceCF"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(Row["LocalBalanceBF"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row["LocalInvoice"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row["LocalPayment"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row["LocalRefund"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row["LocalCreditNote"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row["LocalDebitNote"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row["LocalContra"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[GAINLOSSTABLENAME]));
                    // LocalCurrentBalance is the same sum without LocalBalanceBF, so it covers
                    // only the period's movements and gain or loss.
                    TempSummaryRow["LocalCurrentBalance"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(Row["LocalInvoice"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row["LocalPayment"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row["LocalRefund"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row["LocalCreditNote"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row["LocalDebitNote"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row["LocalContra"]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[GAINLOSSTABLENAME]));
                    // The value is read back after rounding so that a total of exactly 0 can be
                    // blanked. Nonzero totals are written back unchanged.
                    Decimal LocalCurrentBalance = CYDETOR.Data.Convert.ToDecimal(TempSummaryRow["LocalCurrentBalance"]);
                    if (LocalCurrentBalance == 0)
                    {
                        TempSummaryRow["LocalCurrentBalance"] = DBNull.Value;
                    }
                    else
                    {
                        TempSummaryRow["LocalCurrentBalance"] = LocalCurrentBalance;
                    }
                    TempSummaryRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Called after the Show steps, so Summary holds any group rows and Balance exists. With
        /// IsIncludeZeroBalance false, it deletes debtors with nothing to show. With it true, it
        /// either strips ordinary debtors (groups shown without sub companies) or adds an empty
        /// Summary row for each selected code that has none. The final commit removes deleted rows
        /// before Inquire builds the relation.
        /// </summary>
        private void ZeroBalance(bool IsIncludeZeroBalance, bool IsShowGroupCompany, bool IsShowSubCompany)
        {
            // QueryDebtorTable must leave a DEBTOR table with an AccNo column. The key set next is
            // what the Find calls below need.
            QueryDebtorTable();
            DataColumn[] keys = new DataColumn[1];
            keys[0] = myDsARAnalysisByDocument.Tables[DEBTORTABLENAME].Columns["AccNo"];
            myDsARAnalysisByDocument.Tables[DEBTORTABLENAME].PrimaryKey = keys;
            // Committing first turns Added rows into Unchanged ones. The Delete calls inside the
            // foreach loops below then only flag rows as Deleted, instead of removing them from
            // the collection being enumerated.
            myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].AcceptChanges();

            if (IsIncludeZeroBalance == false)
            {
                // A selected code with no Summary row is removed from DEBTOR. If DEBTOR has no row
                // for the code, nothing happens.
                foreach (object Code in myDebtorCode)
                {
                    if (myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows.Find(Code.ToString()) == null)
                    {
                        DataRow tempDebtorRow = myDsARAnalysisByDocument.Tables[DEBTORTABLENAME].Rows.Find(Code.ToString());
                        if (tempDebtorRow != null)
                        {
                            tempDebtorRow.Delete();
                        }
                    }
                }
                // Summary rows whose code has no DEBTOR row are left untouched by this loop.
                foreach (DataRow tempSummaryRow in myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows)
                {
                    DataRow tempDebtorRow = myDsARAnalysisByDocument.Tables[DEBTORTABLENAME].Rows.Find(tempSummaryRow["DebtorCode"]);
                    if (tempDebtorRow != null)
                    {
                        // In group mode, a group company row is kept only if Balance has rows
                        // under it or any of its amounts is nonzero. Outside group mode, every
                        // group company row that has a DEBTOR row is removed.
                        if (tempDebtorRow["IsGroupCompany"].ToString() == "T")
                        {
                            if (IsShowGroupCompany)
                            {
                                // Balance rows carry GroupDebtorCode in both modes.
                                // ShowSubCompanyOnly copies DebtorCode into it, and
                                // ShowGroupCompany sets the owning code.
                                if (myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Select("GroupDebtorCode = '" + tempSummaryRow["DebtorCode"].ToString().ToSingleQuoteString() + "'").Length == 0 &&
                                    CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[BALANCECFTABLENAME]) == 0 &&
                                    CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[BALANCEBFTABLENAME]) == 0 &&
                                    CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[INVOICETABLENAME]) == 0 &&
                                    CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[PAYMENTTABLENAME]) == 0 &&
                                    CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[REFUNDTABLENAME]) == 0 &&
                                    CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[CONTRATABLENAME]) == 0 &&
                                    CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[DEBITNOTETABLENAME]) == 0 &&
                                    CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[CREDITNOTETABLENAME]) == 0 &&
                                    CYDETOR.Data.Convert.ToDecimal(tempSummaryRow["CurrentBalance"]) == 0)
                                {
                                    tempSummaryRow.Delete();
                                }
                            }
                            else
                            {
                                tempSummaryRow.Delete();
                            }
                        }
                        else
                        {
                            // For an ordinary debtor, the Balance column searched depends on the
                            // mode: GroupDebtorCode in group mode, DebtorCode otherwise.
                            DataRow[] tempBalanceMainRows;
                            if (IsShowGroupCompany)
                            {
                                tempBalanceMainRows = myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Select("GroupDebtorCode = '" + tempSummaryRow["DebtorCode"].ToString().ToSingleQuoteString() + "'");
                            }
                            else
                            {
                                tempBalanceMainRows = myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Select("DebtorCode = '" + tempSummaryRow["DebtorCode"].ToString().ToSingleQuoteString() + "'");
                            }
                            // Same all-zero test as for groups. Any matching Balance row, or any
                            // nonzero amount, keeps the row for the next check.
                            if (tempBalanceMainRows.Length == 0 &&
                                CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[BALANCECFTABLENAME]) == 0 &&
                                CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[BALANCEBFTABLENAME]) == 0 &&
                                CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[INVOICETABLENAME]) == 0 &&
                                CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[PAYMENTTABLENAME]) == 0 &&
                                CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[REFUNDTABLENAME]) == 0 &&
                                CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[CONTRATABLENAME]) == 0 &&
                                CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[DEBITNOTETABLENAME]) == 0 &&
                                CYDETOR.Data.Convert.ToDecimal(tempSummaryRow[CREDITNOTETABLENAME]) == 0 &&
                                CYDETOR.Data.Convert.ToDecimal(tempSummaryRow["CurrentBalance"]) == 0)
                            {
                                tempSummaryRow.Delete();
                            }
                            else
                            {
                                // A nonzero ordinary debtor is still removed when groups are shown
                                // without sub companies, leaving only the group totals.
                                if (IsShowGroupCompany == true && IsShowSubCompany == false)
                                {
                                    tempSummaryRow.Delete();
                                }
                            }
                        }
                    }
                }
                // Second pass for groups shown without sub companies. Committing first drops the
                // rows deleted above, so only the surviving rows are enumerated.
                if (IsShowGroupCompany == true && IsShowSubCompany == false)
                {
                    myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].AcceptChanges();
                    foreach (DataRow tempSummaryRow in myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows)
                    {
                        DataRow tempDebtorRow = myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows.Find(tempSummaryRow["DebtorCode"]);
                        // Only rows whose IsGroupCompany cell reads "F" are touched; rows with any
                        // other text in that cell stay.
                        if (tempSummaryRow["IsGroupCompany"].ToString() == "F")
                        {
                            if (IsShowGroupCompany)
                            {
                                if (myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].Select("DebtorCode = '" + tempSummaryRow["AccNo"].ToString().ToSingleQuoteString() + "'").Length == 0)
                                {
                                    tempSummaryRow.Delete();
                                }
                                tempSummaryRow.Delete();
                            }
                        }
                    }
                }
            }
            else
            {
                // With zero balances included and groups shown without sub companies, every
                // ordinary debtor is taken out of both DEBTOR and Summary, whatever its amounts.
                if (IsShowGroupCompany == true && IsShowSubCompany == false)
                {
                    foreach (DataRow tempRow in myDsARAnalysisByDocument.Tables[DEBTORTABLENAME].Rows)
                    {
                        if (tempRow["IsGroupCompany"].ToString() == "F")
                        {
                            DataRow[] tempSummaryRow;
                            // The code goes through ToSingleQuoteString before being placed
                            // between quotes in the filter. Summary is keyed on DebtorCode, so the
                            // result has at most one row.
                            tempSummaryRow = myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].Select("DebtorCode = '" + tempRow["AccNo"].ToString().ToSingleQuoteString() + "'");
                            if (tempSummaryRow.Length == 1)
                            {
                                tempSummaryRow[0].Delete();
                            }
                            tempRow.Delete();
                        }
                    }
                }
                else
                {
                    // Each selected code missing from Summary gets an empty row filled from
                    // DEBTOR, so zero-balance debtors still appear. BalanceBF, BalanceCF,
                    // CurrentBalance and the three local balance columns take their default 0. The
                    // movement columns stay DBNull.
                    foreach (object Code in myDebtorCode)
                    {
                        DataRow tempSummaryRow = myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows.Find(Code.ToString());
                        if (tempSummaryRow == null)
                        {
                            DataRow tempDebtorRow = myDsARAnalysisByDocument.Tables[DEBTORTABLENAME].Rows.Find(Code.ToString());
                            // Rows are added to Summary while the loop walks myDebtorCode, not
                            // Summary, so the enumeration is unaffected.
                            DataRow newRow = myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].NewRow();
                            newRow.BeginEdit();
                            newRow["DebtorCode"] = Code;
                            newRow["CompanyName"] = tempDebtorRow["CompanyName"];
                            newRow["CurrencyCode"] = tempDebtorRow["CurrencyCode"];
                            newRow["SalesAgent"] = tempDebtorRow["SalesAgent"];
                            newRow["DebtorType"] = tempDebtorRow["DebtorType"];
                            newRow["Phone1"] = tempDebtorRow["Phone1"];
                            newRow["AreaCode"] = tempDebtorRow["AreaCode"];
                            newRow.EndEdit();
                            myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows.Add(newRow);
                            if (tempSummaryRow != null)
                            {                                
                                tempSummaryRow.Delete();
                            }
                        }
                    }
                }
            }
            // Commits the deletions, so flagged rows are gone before the relation between Summary
            // and New is created.
            myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].AcceptChanges();
        }

        /// <summary>
        /// Rekeys Balance on DocKey, replacing the DebtorCode key inherited from BalanceTemp1, so a
        /// debtor's document rows are then looked up by document. Setting the key throws if any
        /// DocKey repeats or is null.
        /// </summary>
        private void ParentChildConstrain() {
            DataColumn[] keys = new DataColumn[1];
            keys[0] = myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Columns["DocKey"];
            myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].PrimaryKey = keys;
        }

        /// <summary>
        /// Builds the group view in Balance, Summary and New. Each multi-member list from
        /// FindDebtorStructure is walked member by member. A member flagged as a group, and not yet
        /// handled, gets a Summary row holding the sums of its sub accounts' Summary rows, plus
        /// child rows in New. When sub companies are shown, an ordinary member's BalanceTemp1 rows
        /// are copied into Balance under its own code. One-member lists only go through the copying
        /// step.
        /// </summary>
        private void ShowGroupCompany(ArrayList listParentDebtor, bool IsShowSubCompany)
        {
            DataColumn myDataColumn;
            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(string);
            myDataColumn.Caption = "GroupDebtorCode";
            myDataColumn.ColumnName = "GroupDebtorCode";
            // The column is added to BalanceTemp1 before the copy so that Balance inherits it, and
            // rows imported later keep its value.
            myDsARAnalysisByDocument.Tables[BALANCETABLENAME].Columns.Add(myDataColumn);

            // Copy brings the schema, the DebtorCode primary key and the rows. Clear then empties
            // it, leaving only the structure for Balance.
            DataTable TempBalanceTable = myDsARAnalysisByDocument.Tables[BALANCETABLENAME].Copy();
            TempBalanceTable.Clear();
            TempBalanceTable.TableName = BALANCEMAINTABLENAME;
            myDsARAnalysisByDocument.Tables.Add(TempBalanceTable);

            GL.GL gl = GL.GL.Create(myDBSetting);
            foreach (ArrayList SubDebtorAcc in listParentDebtor)
            {
                // Lists longer than one come from group companies in FindDebtorStructure. Their
                // members may themselves be groups, hence the second parent query.
                if (SubDebtorAcc.Count > 1)
                {
                    // Rows.Find below needs this table to carry a primary key on the account code.
                    DataTable TempTable = QueryIsParentDebtor(SubDebtorAcc);
                    foreach (object SubDebtor in SubDebtorAcc)
                    {
                        DataRow retSubDebtor = TempTable.Rows.Find(SubDebtor);
                        if (retSubDebtor["IsGroupCompany"].ToString() == "T")
                        {
                            // Both lookups test whether this group was already handled: in Balance
                            // by GroupDebtorCode and in Summary by DebtorCode.
                            DataRow[] tempBalanceMain = myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Select("GroupDebtorCode = '" + SubDebtor.ToString().ToSingleQuoteString() + "'");
                            DataRow[] tempSummaryMain = myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].Select("DebtorCode = '" + SubDebtor.ToString().ToSingleQuoteString() + "'");

                            // A group is rolled up only when nothing is filed under it yet. The
                            // Summary row added at the end makes this test fail on any later
                            // visit, so each group is summed once. A group that already has its
                            // own Summary row is not summed.
                            if (tempBalanceMain.Length == 0 && tempSummaryMain.Length == 0)
                            {
                                // Sub accounts are fetched again for this member, which may be a
                                // group nested inside the list being walked.
                                ArrayList allSubDebtor = gl.GetAllSubAccounts(SubDebtor.ToString());
                                // Builds an IN filter over every sub account, each passed through
                                // ToSingleQuoteString and quoted. Example: accounts A and A1 give
                                // DebtorCode IN ('A','A1'); the comma is left off after the last
                                // item.
                                String allSubDebtorSelect = "DebtorCode IN (";
                                for (int i = 0; i < allSubDebtor.Count; i++)
                                {
                                    allSubDebtorSelect = allSubDebtorSelect + "'" + allSubDebtor[i].ToString().ToSingleQuoteString() + "'";
                                    if (i != allSubDebtor.Count - 1)
                                    {
                                        allSubDebtorSelect = allSubDebtorSelect + ",";
                                    }
                                }
                                allSubDebtorSelect = allSubDebtorSelect + ")";

                                DataRow[] tempBalanceRow = myDsARAnalysisByDocument.Tables[BALANCETABLENAME].Select(allSubDebtorSelect);
                                DataRow[] tempSummaryRow = myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].Select(allSubDebtorSelect);

                                // Running totals for the group, one per Summary amount column.
                                // They start at 0, so a group whose sub accounts have no Summary
                                // rows gets zero totals.
                                decimal BalanceBF = 0, BalanceCF = 0, CurrentBalance = 0, Invoice = 0, Payment = 0, Refund = 0, Contra = 0, CreditNote = 0, DebitNote = 0;
                                decimal LocalBalanceBF = 0, LocalBalanceCF = 0, LocalCurrentBalance = 0, LocalInvoice = 0, LocalPayment = 0, LocalRefund = 0, LocalContra = 0, LocalCreditNote = 0, LocalDebitNote = 0, LocalGainLoss = 0;
                                                                
                                // Each matching sub-account Summary row adds its figures into the
                                // totals, one pass per row.
                                foreach (DataRow allSubRow in tempSummaryRow)
                                {
                                    BalanceBF = BalanceBF + CYDETOR.Data.Convert.ToDecimal(allSubRow[BALANCEBFTABLENAME]);
                                    BalanceCF = BalanceCF + CYDETOR.Data.Convert.ToDecimal(allSubRow[BALANCECFTABLENAME]);
                                    CurrentBalance = CurrentBalance + CYDETOR.Data.Convert.ToDecimal(allSubRow["CurrentBalance"]);
                                    Invoice = Invoice + CYDETOR.Data.Convert.ToDecimal(allSubRow[INVOICETABLENAME]);
                                    Payment = Payment + CYDETOR.Data.Convert.ToDecimal(allSubRow[PAYMENTTABLENAME]);
                                    Refund = Refund + CYDETOR.Data.Convert.ToDecimal(allSubRow[REFUNDTABLENAME]);
                                    Contra = Contra + CYDETOR.Data.Convert.ToDecimal(allSubRow[CONTRATABLENAME]);
                                    CreditNote = CreditNote + CYDETOR.Data.Convert.ToDecimal(allSubRow[CREDITNOTETABLENAME]);
                                    DebitNote = DebitNote + CYDETOR.Data.Convert.ToDecimal(allSubRow[DEBITNOTETABLENAME]);
                                    LocalBalanceBF = LocalBalanceBF + CYDETOR.Data.Convert.ToDecimal(allSubRow["LocalBalanceBF"]);
                                    LocalBalanceCF = LocalBalanceCF + CYDETOR.Data.Convert.ToDecimal(allSubRow["LocalBalanceCF"]);
                                    LocalCurrentBalance = LocalCurrentBalance + CYDETOR.Data.Convert.ToDecimal(allSubRow["LocalCurrentBalance"]);
                                    LocalInvoice = LocalInvoice + CYDETOR.Data.Convert.ToDecimal(allSubRow["LocalInvoice"]);
                                    LocalPayment = LocalPayment + CYDETOR.Data.Convert.ToDecimal(allSubRow["LocalPayment"]);
                                    LocalRefund = LocalRefund + CYDETOR.Data.Convert.ToDecimal(allSubRow["LocalRefund"]);
                                    LocalContra = LocalContra + CYDETOR.Data.Convert.ToDecimal(allSubRow["LocalContra"]);
                                    LocalCreditNote = LocalCreditNote + CYDETOR.Data.Convert.ToDecimal(allSubRow["LocalCreditNote"]);
                                    LocalDebitNote = LocalDebitNote + CYDETOR.Data.Convert.ToDecimal(allSubRow["LocalDebitNote"]);
                                    LocalGainLoss = LocalGainLoss + CYDETOR.Data.Convert.ToDecimal(allSubRow[GAINLOSSTABLENAME]);

                                    // A child row goes into New only while New has no row whose
                                    // DebtorCode equals the group code itself. The copied row
                                    // keeps the sub account's DebtorCode and is tied to the group
                                    // through GroupDebtorCode.
                                    if (myDsARAnalysisByDocument.Tables[NEWTABLENAME].Select("DebtorCode = '" + SubDebtor.ToString().ToSingleQuoteString() + "'").Length == 0)
                                    {
                                        DataRow newRow = myDsARAnalysisByDocument.Tables[NEWTABLENAME].NewRow();
                                        newRow.BeginEdit();
                                        newRow["DebtorCode"] = allSubRow["DebtorCode"];
                                        newRow["GroupDebtorCode"] = SubDebtor.ToString();
                                        newRow["CompanyName"] = allSubRow["CompanyName"];
                                        newRow["CurrencyCode"] = allSubRow["CurrencyCode"];
                                        newRow["SalesAgent"] = allSubRow["SalesAgent"];
                                        newRow["DebtorType"] = allSubRow["DebtorType"];
                                        newRow["Phone1"] = allSubRow["Phone1"];
                                        newRow[BALANCEBFTABLENAME] = allSubRow[BALANCEBFTABLENAME];
                                        newRow[BALANCECFTABLENAME] = allSubRow[BALANCECFTABLENAME];
                                        newRow["CurrentBalance"] = allSubRow["CurrentBalance"];
                                        newRow[INVOICETABLENAME] = allSubRow[INVOICETABLENAME];
                                        newRow[PAYMENTTABLENAME] = allSubRow[PAYMENTTABLENAME];
                                        newRow[REFUNDTABLENAME] = allSubRow[REFUNDTABLENAME];
                                        newRow[CONTRATABLENAME] = allSubRow[CONTRATABLENAME];
                                        // Names such as "Creditnote" and "LocalbalanceBF" still
                                        // reach the CreditNote and LocalBalanceBF columns, because
                                        // DataRow lookup by column name falls back to a
                                        // case-insensitive match.
                                        newRow[CREDITNOTETABLENAME] = allSubRow["Creditnote"];
                                        newRow[DEBITNOTETABLENAME] = allSubRow["Debitnote"];
                                        newRow["LocalBalanceBF"] = allSubRow["LocalbalanceBF"];
                                        newRow["LocalBalanceCF"] = allSubRow["LocalbalanceCF"];
                                        newRow["LocalCurrentBalance"] = allSubRow["Localcurrentbalance"];
                                        newRow["LocalInvoice"] = allSubRow["Localinvoice"];
                                        newRow["LocalPayment"] = allSubRow["Localpayment"];
                                        newRow["LocalRefund"] = allSubRow["Localrefund"];
                                        newRow["LocalContra"] = allSubRow["Localcontra"];
                                        newRow["LocalCreditNote"] = allSubRow["LocalCreditNote"];
                                        newRow["LocalDebitNote"] = allSubRow["LocalDebitNote"];
                                        newRow[GAINLOSSTABLENAME] = allSubRow[GAINLOSSTABLENAME];
                                        newRow.EndEdit();
                                        myDsARAnalysisByDocument.Tables[NEWTABLENAME].Rows.Add(newRow);
                                    }
                                }

                                // The group's descriptive fields come from its row in the parent
                                // query. The amounts come from the running totals.
                                DataRow newSummaryRow = myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].NewRow();
                                newSummaryRow.BeginEdit();
                                newSummaryRow["DebtorCode"] = SubDebtor.ToString();
                                newSummaryRow["CompanyName"] = retSubDebtor["CompanyName"];
                                newSummaryRow["CurrencyCode"] = retSubDebtor["CurrencyCode"];
                                newSummaryRow["SalesAgent"] = retSubDebtor["SalesAgent"];
                                newSummaryRow["DebtorType"] = retSubDebtor["DebtorType"];
                                newSummaryRow["Phone1"] = retSubDebtor["Phone1"];
                                newSummaryRow[BALANCEBFTABLENAME] = BalanceBF;
                                newSummaryRow[BALANCECFTABLENAME] = BalanceCF;
                                newSummaryRow["CurrentBalance"] = CurrentBalance;
                                newSummaryRow[INVOICETABLENAME] = Invoice;
                                // Each movement total is written, read back and blanked when
                                // exactly 0, matching how the per-debtor totals are stored.
                                // BalanceBF, BalanceCF and CurrentBalance keep a 0.
                                Invoice = CYDETOR.Data.Convert.ToDecimal(newSummaryRow[INVOICETABLENAME]);
                                if (Invoice == 0)
                                {
                                    newSummaryRow[INVOICETABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow[INVOICETABLENAME] = Invoice;
                                }
                                newSummaryRow[PAYMENTTABLENAME] = Payment;
                                Payment = CYDETOR.Data.Convert.ToDecimal(newSummaryRow[PAYMENTTABLENAME]);
                                if (Payment == 0)
                                {
                                    newSummaryRow[PAYMENTTABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow[PAYMENTTABLENAME] = Payment;
                                }
                                newSummaryRow[REFUNDTABLENAME] = Refund;
                                Refund = CYDETOR.Data.Convert.ToDecimal(newSummaryRow[REFUNDTABLENAME]);
                                if (Refund == 0)
                                {
                                    newSummaryRow[REFUNDTABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow[REFUNDTABLENAME] = Refund;
                                }
                                newSummaryRow[CONTRATABLENAME] = Contra;
                                Contra = CYDETOR.Data.Convert.ToDecimal(newSummaryRow[CONTRATABLENAME]);
                                if (Contra == 0)
                                {
                                    newSummaryRow[CONTRATABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow[CONTRATABLENAME] = Contra;
                                }
                                newSummaryRow[CREDITNOTETABLENAME] = CreditNote;
                                CreditNote = CYDETOR.Data.Convert.ToDecimal(newSummaryRow[CREDITNOTETABLENAME]);
                                if (CreditNote == 0)
                                {
                                    newSummaryRow[CREDITNOTETABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow[CREDITNOTETABLENAME] = CreditNote;
                                }
                                newSummaryRow[DEBITNOTETABLENAME] = DebitNote;
                                DebitNote = CYDETOR.Data.Convert.ToDecimal(newSummaryRow[DEBITNOTETABLENAME]);
                                if (DebitNote == 0)
                                {
                                    newSummaryRow[DEBITNOTETABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow[DEBITNOTETABLENAME] = DebitNote;
                                }
                                // LocalBalanceBF, LocalBalanceCF and LocalCurrentBalance are
                                // stored as summed, zero included. Only the local movement columns
                                // and GainLoss are blanked at 0.
                                newSummaryRow["LocalBalanceBF"] = LocalBalanceBF;
                                newSummaryRow["LocalBalanceCF"] = LocalBalanceCF;
                                newSummaryRow["LocalCurrentBalance"] = LocalCurrentBalance;
                                newSummaryRow["LocalInvoice"] = LocalInvoice;
                                LocalInvoice = CYDETOR.Data.Convert.ToDecimal(newSummaryRow["LocalInvoice"]);
                                if (LocalInvoice == 0)
                                {
                                    newSummaryRow["LocalInvoice"] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow["LocalInvoice"] = LocalInvoice;
                                }
                                newSummaryRow["LocalPayment"] = LocalPayment;
                                LocalPayment = CYDETOR.Data.Convert.ToDecimal(newSummaryRow["LocalPayment"]);
                                if (LocalPayment == 0)
                                {
                                    newSummaryRow["LocalPayment"] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow["LocalPayment"] = LocalPayment;
                                }
                                newSummaryRow["LocalRefund"] = LocalRefund;
                                LocalRefund = CYDETOR.Data.Convert.ToDecimal(newSummaryRow["LocalRefund"]);
                                if (LocalRefund == 0)
                                {
                                    newSummaryRow["LocalRefund"] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow["LocalRefund"] = LocalRefund;
                                }
                                newSummaryRow["LocalContra"] = LocalContra;
                                LocalContra = CYDETOR.Data.Convert.ToDecimal(newSummaryRow["LocalContra"]);
                                if (LocalContra == 0)
                                {
                                    newSummaryRow["LocalContra"] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow["LocalContra"] = LocalContra;
                                }
                                newSummaryRow["LocalCreditNote"] = LocalCreditNote;
                                LocalCreditNote = CYDETOR.Data.Convert.ToDecimal(newSummaryRow["LocalCreditNote"]);
                                if (LocalCreditNote == 0)
                                {
                                    newSummaryRow["LocalCreditNote"] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow["LocalCreditNote"] = LocalCreditNote;
                                }
                                newSummaryRow["LocalDebitNote"] = LocalDebitNote;
                                LocalDebitNote = CYDETOR.Data.Convert.ToDecimal(newSummaryRow["LocalDebitNote"]);
                                if (LocalDebitNote == 0)
                                {
                                    newSummaryRow["LocalDebitNote"] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow["LocalDebitNote"] = LocalDebitNote;
                                }
                                newSummaryRow[GAINLOSSTABLENAME] = LocalGainLoss;
                                LocalGainLoss = CYDETOR.Data.Convert.ToDecimal(newSummaryRow[GAINLOSSTABLENAME]);
                                if (LocalGainLoss == 0)
                                {
                                    newSummaryRow[GAINLOSSTABLENAME] = DBNull.Value;
                                }
                                else
                                {
                                    newSummaryRow[GAINLOSSTABLENAME] = LocalGainLoss;
                                }
                                newSummaryRow.EndEdit();
                                // Once this row is in Summary, the Summary Select for this group
                                // code returns a row on any later visit, which is what stops a
                                // second roll-up.
                                myDsARAnalysisByDocument.Tables[SUMMARYTABLENAME].Rows.Add(newSummaryRow);
                            }
                        }
                        else
                        {
                            // Ordinary members are copied only when sub companies are shown and
                            // nothing is filed under their code in Balance yet, so a member met
                            // twice is copied once.
                            if (IsShowSubCompany && myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Select("GroupDebtorCode = '" + SubDebtor.ToString().ToSingleQuoteString() + "'").Length == 0)
                            {
                                DataRow[] tempBalanceRow = myDsARAnalysisByDocument.Tables[BALANCETABLENAME].Select("DebtorCode = '" + SubDebtor.ToString().ToSingleQuoteString() + "'");
                                foreach (DataRow Row in tempBalanceRow)
                                {
                                    if (myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Rows.Contains(Row["DocKey"]) == false)
                                    {
                                        Row.BeginEdit();
                                        // The tag is written into the BalanceTemp1 row before
                                        // import, so both tables hold it. ZeroBalance later finds
                                        // the row by GroupDebtorCode.
                                        Row["GroupDebtorCode"] = SubDebtor.ToString();
                                        Row.EndEdit();
                                        // ImportRow copies the row's values and row state into
                                        // Balance. BalanceTemp1 keeps its own row.
                                        myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].ImportRow(Row);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (SubDebtorAcc.Count == 1)
                {
                    // One-member lists come from selections that are not group companies. Their
                    // documents enter Balance only when sub companies are shown.
                    if (IsShowSubCompany)
                    {
                        if (myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Select("GroupDebtorCode = '" + SubDebtorAcc[0].ToString().ToSingleQuoteString() + "'").Length == 0)
                        {
                            DataRow[] tempBalanceRow = myDsARAnalysisByDocument.Tables[BALANCETABLENAME].Select("DebtorCode = '" + SubDebtorAcc[0].ToString().ToSingleQuoteString() + "'");
                            foreach (DataRow Row in tempBalanceRow)
                            {
                                // At this point Balance still holds the DebtorCode key copied from
                                // BalanceTemp1, so Contains tests for an existing row of this
                                // debtor. ParentChildConstrain changes the key to DocKey
                                // afterwards.
                                if (myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].Rows.Contains(Row["DebtorCode"]) == false)
                                {
                                    Row.BeginEdit();
                                    Row["GroupDebtorCode"] = SubDebtorAcc[0].ToString();
                                    Row.EndEdit();
                                    myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].ImportRow(Row);
                                }
                                else
                                {
                                    // When Balance already has a row for the debtor, each New row
                                    // of that debtor is duplicated with its descriptive fields and
                                    // movement totals. The balance and local columns of the copy
                                    // take New's defaults.
                                    foreach (DataRow SummaryRow in myDsARAnalysisByDocument.Tables[NEWTABLENAME].Select("DebtorCode = '" + Row["DebtorCode"].ToString().ToSingleQuoteString() + "'"))
                                    {
                                        // New has no primary key, so a second row with the same
                                        // DebtorCode is accepted.
                                        DataRow newRow = myDsARAnalysisByDocument.Tables[NEWTABLENAME].NewRow();

                                        newRow.BeginEdit();
                                        newRow["DebtorCode"] = SummaryRow["DebtorCode"];
                                        newRow["CompanyName"] = SummaryRow["CompanyName"];
                                        newRow["CurrencyCode"] = SummaryRow["CurrencyCode"];
                                        newRow["SalesAgent"] = SummaryRow["SalesAgent"];
                                        newRow["DebtorType"] = SummaryRow["DebtorType"];
                                        newRow["Phone1"] = SummaryRow["Phone1"];
                                        newRow[INVOICETABLENAME] = SummaryRow[INVOICETABLENAME];
                                        newRow[PAYMENTTABLENAME] = SummaryRow[PAYMENTTABLENAME];
                                        newRow[REFUNDTABLENAME] = SummaryRow[REFUNDTABLENAME];
                                        newRow[CONTRATABLENAME] = SummaryRow[CONTRATABLENAME];
                                        newRow[CREDITNOTETABLENAME] = SummaryRow[CREDITNOTETABLENAME];
                                        newRow.EndEdit();
                                        myDsARAnalysisByDocument.Tables[NEWTABLENAME].Rows.Add(newRow);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Commits the rows imported and tagged above before ParentChildConstrain rekeys the
            // table.
            myDsARAnalysisByDocument.Tables[BALANCEMAINTABLENAME].AcceptChanges();
        }

        /// <summary>
        /// Non-group path: BalanceTemp1 itself becomes Balance. Each row's GroupDebtorCode is set
        /// to its own DebtorCode, so code that filters on GroupDebtorCode behaves the same in both
        /// modes.
        /// </summary>
        private void ShowSubCompanyOnly() {
            DataColumn myDataColumn;
            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(string);
            myDataColumn.Caption = "GroupDebtorCode";
            myDataColumn.ColumnName = "GroupDebtorCode";
            myDsARAnalysisByDocument.Tables[BALANCETABLENAME].Columns.Add(myDataColumn);

            foreach (DataRow Row in myDsARAnalysisByDocument.Tables[BALANCETABLENAME].Rows)
            {
                Row.BeginEdit();
                Row["GroupDebtorCode"] = Row["DebtorCode"];
                Row.EndEdit();
            }
            // Committed before the rename, so the tagged values become the rows' unchanged state.
            myDsARAnalysisByDocument.Tables[BALANCETABLENAME].AcceptChanges();
            // The table keeps its DebtorCode primary key until ParentChildConstrain replaces it.
            myDsARAnalysisByDocument.Tables[BALANCETABLENAME].TableName = BALANCEMAINTABLENAME;
        }

        /// <summary>
        /// Returns a row-limit prefix for a query text. In report-builder mode it is "TOP 50 " for
        /// MainControl and "TOP 20 " otherwise; out of that mode it is an empty string. The
        /// trailing space separates the prefix from the next word.
        /// </summary>
        protected String ReportBuilderString(ActionType action) {
            if (action == ActionType.MainControl)
            {
                if (IsReportBuilder)
                {
                    return "TOP 50 ";
                }
                return "";
            }
            else
            {
                if (IsReportBuilder)
                {
                    return "TOP 20 ";
                }
                return "";
            }
        }

        /// <summary>
        /// Hooks with empty base bodies; QueryIsParentDebtor returns null. The tables the other
        /// methods read must come from overrides. QueryIsParentDebtor's result is read through
        /// IsGroupCompany, AccNo and the descriptive columns and is searched with Rows.Find.
        /// QueryDebtorTable must add a DEBTOR table with AccNo, IsGroupCompany and the descriptive
        /// columns.
        /// </summary>
        protected virtual DataTable QueryIsParentDebtor(ArrayList debtorCode) { return null; }
        protected virtual void QueryDebtorTable() {}
        protected virtual void QueryZeroDebtorCodeProvided(){}

        /// <summary>
        /// Creates New as an empty twin of SummaryTemp1 plus GroupDebtorCode. It runs after
        /// InLocalCurrency, so LocalBalanceCF and LocalCurrentBalance are part of the copy. Column
        /// defaults are copied too, so new rows start with 0 in BalanceBF, BalanceCF,
        /// CurrentBalance and the local balance columns.
        /// </summary>
        private void New()
        {
            DataTable tempTable = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Copy();
            tempTable.Rows.Clear();
            tempTable.TableName = NEWTABLENAME;
            // Dropping the DebtorCode key lets New hold several rows for one debtor, as
            // ShowGroupCompany's duplicated rows require.
            tempTable.PrimaryKey = null;
            myDsARAnalysisByDocument.Tables.Add(tempTable);

            DataColumn myDataColumn;
            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(string);
            myDataColumn.Caption = "GroupDebtorCode";
            myDataColumn.ColumnName = "GroupDebtorCode";
            myDsARAnalysisByDocument.Tables[NEWTABLENAME].Columns.Add(myDataColumn);
        }

        /// <summary>
        /// Opening balances are processed first because CreateSummaryTable creates SummaryTemp1 and
        /// its key, which every later step searches.
        /// </summary>
        private void ProcessBalanceBF()
        {
            QueryBalanceBF();
            CreateSummaryTable();
        }

        /// <summary>
        /// Keeps one summary row per debtor: the first BalanceBF row for a code creates it, and
        /// later rows for that code add to it. BalanceCF starts equal to BalanceBF. Example:
        /// BalanceBF rows of 100 and 50 for one debtor give BalanceBF 150 and BalanceCF 150, each
        /// sum rounded by RoundCurrency. LocalBalanceBF is summed the same way.
        /// </summary>
        private void CreateSummaryTable()
        {
            CreateSummaryTableColumns();

            foreach (DataRow Row in myDsARAnalysisByDocument.Tables[BALANCEBFTABLENAME].Rows)
            {
                // Find works because CreateSummaryTableColumns keyed SummaryTemp1 on DebtorCode.
                DataRow tempRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(Row["DebtorCode"]);
                if (tempRow == null)
                {
                    DataRow newRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();
                    newRow.BeginEdit();
                    newRow["DebtorCode"] = Row["DebtorCode"];
                    newRow[BALANCEBFTABLENAME] = Row[BALANCEBFTABLENAME];
                    // BalanceCF is seeded from BalanceBF, and the Calculate steps add each
                    // document's Total on top.
                    newRow[BALANCECFTABLENAME] = Row[BALANCEBFTABLENAME];
                    newRow["LocalBalanceBF"] = Row["LocalBalanceBF"];
                    newRow["SalesAgent"] = Row["SalesAgent"];
                    newRow["CurrencyCode"] = Row["CurrencyCode"];
                    newRow["CurrencySymbol"] = Row["CurrencySymbol"];
                    newRow["CompanyName"] = Row["CompanyName"];
                    newRow["DebtorType"] = Row["DebtorType"];
                    newRow["AreaCode"] = Row["AreaCode"];
                    newRow["Phone1"] = Row["Phone1"];
                    newRow.EndEdit();
                    myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(newRow);
                }
                else
                {
                    // Descriptive fields keep the values of the first row seen for this debtor;
                    // only the amounts accumulate.
                    tempRow.BeginEdit();
                    tempRow["LocalBalanceBF"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow["LocalBalanceBF"]) + CYDETOR.Data.Convert.ToDecimal(Row["LocalBalanceBF"]));
                    tempRow.EndEdit();

                    tempRow.BeginEdit();
                    tempRow[BALANCEBFTABLENAME] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow[BALANCEBFTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row[BALANCEBFTABLENAME]));
                    tempRow[BALANCECFTABLENAME] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow[BALANCECFTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row[BALANCEBFTABLENAME]));
                    tempRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Defines SummaryTemp1. BalanceBF, BalanceCF, CurrentBalance and LocalBalanceBF default to
        /// 0, so new rows start from a number. The movement columns have no default and stay DBNull
        /// until a document of that type is added. A debtor with no invoices, for example, shows an
        /// empty Invoice cell.
        /// </summary>
        private void CreateSummaryTableColumns()
        {
            myDsARAnalysisByDocument.Tables.Add(SUMMARYTEMPTABLENAME);

            DataColumn myDataColumn;
            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(string);
            myDataColumn.Caption = "DebtorCode";
            myDataColumn.ColumnName = "DebtorCode";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(string);
            myDataColumn.Caption = "CompanyName";
            myDataColumn.ColumnName = "CompanyName";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(string);
            myDataColumn.Caption = "CurrencyCode";
            myDataColumn.ColumnName = "CurrencyCode";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(string);
            myDataColumn.Caption = "CurrencySymbol";
            myDataColumn.ColumnName = "CurrencySymbol";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(string);
            myDataColumn.Caption = "SalesAgent";
            myDataColumn.ColumnName = "SalesAgent";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(string);
            myDataColumn.Caption = "DebtorType";
            myDataColumn.ColumnName = "DebtorType";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(string);
            myDataColumn.Caption = "AreaCode";
            myDataColumn.ColumnName = "AreaCode";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(string);
            myDataColumn.Caption = "Phone1";
            myDataColumn.ColumnName = "Phone1";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(string);
            myDataColumn.Caption = "IsGroupCompany";
            myDataColumn.ColumnName = "IsGroupCompany";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = BALANCEBFTABLENAME;
            myDataColumn.ColumnName = BALANCEBFTABLENAME;
            myDataColumn.DefaultValue = 0;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = INVOICETABLENAME;
            myDataColumn.ColumnName = INVOICETABLENAME;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = PAYMENTTABLENAME;
            myDataColumn.ColumnName = PAYMENTTABLENAME;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = REFUNDTABLENAME;
            myDataColumn.ColumnName = REFUNDTABLENAME;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = CONTRATABLENAME;
            myDataColumn.ColumnName = CONTRATABLENAME;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = DEBITNOTETABLENAME;
            myDataColumn.ColumnName = DEBITNOTETABLENAME;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = CREDITNOTETABLENAME;
            myDataColumn.ColumnName = CREDITNOTETABLENAME;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = BALANCECFTABLENAME;
            myDataColumn.ColumnName = BALANCECFTABLENAME;
            myDataColumn.DefaultValue = 0;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = "CurrentBalance";
            myDataColumn.ColumnName = "CurrentBalance";
            myDataColumn.DefaultValue = 0;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = "LocalBalanceBF";
            myDataColumn.ColumnName = "LocalBalanceBF";
            myDataColumn.DefaultValue = 0;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = "LocalInvoice";
            myDataColumn.ColumnName = "LocalInvoice";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = "LocalPayment";
            myDataColumn.ColumnName = "LocalPayment";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = "LocalContra";
            myDataColumn.ColumnName = "LocalContra";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = "LocalRefund";
            myDataColumn.ColumnName = "LocalRefund";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = "LocalCreditNote";
            myDataColumn.ColumnName = "LocalCreditNote";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = "LocalDebitNote";
            myDataColumn.ColumnName = "LocalDebitNote";
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            myDataColumn = new DataColumn();
            myDataColumn.DataType = typeof(decimal);
            myDataColumn.Caption = GAINLOSSTABLENAME;
            myDataColumn.ColumnName = GAINLOSSTABLENAME;
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns.Add(myDataColumn);

            // The DebtorCode key makes Rows.Find work, and it rejects a second row for the same
            // code with a ConstraintException.
            DataColumn[] keys = new DataColumn[1];
            keys[0] = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Columns["DebtorCode"];
            myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].PrimaryKey = keys;
        }

        /// <summary>
        /// Expected to fill the BalanceBF table with DebtorCode, BalanceBF, LocalBalanceBF and the
        /// descriptive columns that CreateSummaryTable copies.
        /// </summary>
        protected virtual void QueryBalanceBF(){}
        protected virtual void QueryBalanceCF() { }

        /// <summary>
        /// Must add the Invoice, DebitNote, CreditNote, Payment, Refund, Contra and GainLoss tables
        /// that the Calculate steps read by name.
        /// </summary>
        protected virtual void QueryMainControl(){}

        /// <summary>
        /// Recomputes BalanceCF and CurrentBalance for every summary row from scratch, replacing
        /// the running BalanceCF built by the Calculate steps. GainLoss is left out of both sums
        /// here, while InLocalCurrency includes it in the local figures. Example: BalanceBF 100,
        /// Invoice 200 and Payment -150 give BalanceCF 150 and CurrentBalance 50. A CurrentBalance
        /// of exactly 0 is stored as DBNull; BalanceCF keeps its 0.
        /// </summary>
        private void CurrentBalanceTable()
        {
            foreach (DataRow Row in myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows)
            {
                if (Row != null)
                {
                    Row.BeginEdit();
                    decimal BalanceCF = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(Row[BALANCEBFTABLENAME]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[INVOICETABLENAME]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[PAYMENTTABLENAME]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[REFUNDTABLENAME]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[CREDITNOTETABLENAME]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[DEBITNOTETABLENAME]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[CONTRATABLENAME]));
                    Row[BALANCECFTABLENAME] = BalanceCF;

                    // CurrentBalance is the same sum without BalanceBF, so it reflects only the
                    // period's documents.
                    Row["CurrentBalance"] =  myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(Row[INVOICETABLENAME]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[PAYMENTTABLENAME]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[REFUNDTABLENAME]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[CREDITNOTETABLENAME]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[DEBITNOTETABLENAME]) +
                        CYDETOR.Data.Convert.ToDecimal(Row[CONTRATABLENAME]));
                    decimal CurrentBalance = CYDETOR.Data.Convert.ToDecimal(Row["CurrentBalance"]);
                    if (CurrentBalance == 0)
                    {
                        Row["CurrentBalance"] = DBNull.Value;
                    }
                    else
                    {
                        Row["CurrentBalance"] = CurrentBalance;
                    }
                    Row.EndEdit();
                }
            }
        }

        /// <summary>
        /// QueryMainControl loads the document tables, then each Calculate step folds one table
        /// into SummaryTemp1. CalculateInvoice must run first because it also creates BalanceTemp1.
        /// CurrentBalanceTable runs last so its balances see every movement.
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

        /// <summary>
        /// Creates BalanceTemp1 as an empty table with the Invoice table's columns and a DebtorCode
        /// key, then totals invoices. Each invoice adds Total to the debtor's Invoice and
        /// BalanceCF, and its LocalInvoice to LocalInvoice. A debtor not yet in the summary gets a
        /// new row seeded from the invoice. Example: invoices of 200 and -200 for one debtor sum to
        /// 0, which is stored as DBNull.
        /// </summary>
        private void CalculateInvoice()
        {
            // Copy takes the schema and rows; the Clear below removes the rows, so BalanceTemp1
            // starts empty.
            DataTable tempTable = myDsARAnalysisByDocument.Tables[INVOICETABLENAME].Copy();
            tempTable.TableName = BALANCETABLENAME;
            myDsARAnalysisByDocument.Tables.Add(tempTable);
            myDsARAnalysisByDocument.Tables[BALANCETABLENAME].Clear();
            // This DebtorCode key travels with the table into Balance and stays until
            // ParentChildConstrain.
            DataColumn[] keys = new DataColumn[1];
            keys[0] = myDsARAnalysisByDocument.Tables[BALANCETABLENAME].Columns["DebtorCode"];
            myDsARAnalysisByDocument.Tables[BALANCETABLENAME].PrimaryKey = keys;

            foreach (DataRow Row in myDsARAnalysisByDocument.Tables[INVOICETABLENAME].Rows)
            {
                DataRow tempRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(Row["DebtorCode"]);
                if (tempRow != null)
                {
                    tempRow.BeginEdit();
                    // The sum is rounded, then blanked when exactly 0. Every movement column in
                    // the Calculate steps follows this pattern.
                    tempRow[INVOICETABLENAME] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow[INVOICETABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]));
                    decimal Invoice = CYDETOR.Data.Convert.ToDecimal(tempRow[INVOICETABLENAME]);
                    if (Invoice == 0)
                    {
                        tempRow[INVOICETABLENAME] = DBNull.Value;
                    }
                    else
                    {
                        tempRow[INVOICETABLENAME] = Invoice;
                    }
                    tempRow.EndEdit();

                    tempRow.BeginEdit();
                    // The local figure is accumulated separately from the invoice's own
                    // LocalInvoice column and gets the same zero blanking.
                    tempRow["LocalInvoice"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow["LocalInvoice"]) + CYDETOR.Data.Convert.ToDecimal(Row["LocalInvoice"]));
                    tempRow.EndEdit();
                    Decimal LocalInvoice = CYDETOR.Data.Convert.ToDecimal(tempRow["LocalInvoice"]);
                    if (LocalInvoice == 0)
                    {
                        tempRow["LocalInvoice"] = DBNull.Value;
                    }
                    else
                    {
                        tempRow["LocalInvoice"] = LocalInvoice;
                    }
                    tempRow.EndEdit();

                    // BalanceCF is added without rounding. CurrentBalanceTable recomputes
                    // BalanceCF for every row at the end of ProcessMainControl, so this running
                    // value is only intermediate.
                    tempRow.BeginEdit();
                    tempRow[BALANCECFTABLENAME] = CYDETOR.Data.Convert.ToDecimal(tempRow[BALANCECFTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]);
                    tempRow.EndEdit();
                }
                else
                {
                    // A debtor with no opening balance gets a row seeded from this invoice.
                    // BalanceBF and LocalBalanceBF stay at their default 0, and the other movement
                    // columns stay DBNull.
                    DataRow newRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();
                    newRow.BeginEdit();
                    newRow["DebtorCode"] = Row["DebtorCode"];
                    newRow["CompanyName"] = Row["CompanyName"];
                    newRow["CurrencyCode"] = Row["CurrencyCode"];
                    newRow["SalesAgent"] = Row["SalesAgent"];
                    newRow["DebtorType"] = Row["DebtorType"];
                    newRow["Phone1"] = Row["Phone1"];
                    newRow["AreaCode"] = Row["AreaCode"];
                    newRow[INVOICETABLENAME] = Row["Total"];
                    newRow["LocalInvoice"] = Row["LocalInvoice"];
                    newRow[BALANCECFTABLENAME] = Row["Total"];
                    newRow.EndEdit();
                    myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Same pattern as CalculateInvoice for the DebitNote table. Total goes into DebitNote and
        /// BalanceCF, and LocalDebitNote into LocalDebitNote. Zero sums become DBNull, and debtors
        /// not yet in the summary get a seeded row.
        /// </summary>
        private void CalculateDebitNote()
        {
            foreach (DataRow Row in myDsARAnalysisByDocument.Tables[DEBITNOTETABLENAME].Rows)
            {
                DataRow tempRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(Row["DebtorCode"]);
                if (tempRow != null)
                {
                    tempRow.BeginEdit();
                    tempRow[DEBITNOTETABLENAME] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow[DEBITNOTETABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]));
                    decimal DebitNote = CYDETOR.Data.Convert.ToDecimal(tempRow[DEBITNOTETABLENAME]);
                    if (DebitNote == 0)
                    {
                        tempRow[DEBITNOTETABLENAME] = DBNull.Value;
                    }
                    else
                    {
                        tempRow[DEBITNOTETABLENAME] = DebitNote;
                    }
                    tempRow.EndEdit();

                    tempRow.BeginEdit();
                    tempRow["LocalDebitNote"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow["LocalDebitNote"]) + CYDETOR.Data.Convert.ToDecimal(Row["LocalDebitNote"]));
                    decimal LocalDebitNote = CYDETOR.Data.Convert.ToDecimal(tempRow["LocalDebitNote"]);
                    if (LocalDebitNote == 0)
                    {
                        tempRow["LocalDebitNote"] = DBNull.Value;
                    }
                    else
                    {
                        tempRow["LocalDebitNote"] = LocalDebitNote;
                    }
                    tempRow.EndEdit();

                    tempRow.BeginEdit();
                    tempRow[BALANCECFTABLENAME] = CYDETOR.Data.Convert.ToDecimal(tempRow[BALANCECFTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]);
                    tempRow.EndEdit();
                }
                else
                {
                    // A first-seen debtor gets a row whose only amounts are this document's, apart
                    // from the 0 defaults of the balance columns.
                    DataRow newRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();
                    newRow.BeginEdit();
                    newRow["DebtorCode"] = Row["DebtorCode"];
                    newRow["CompanyName"] = Row["CompanyName"];
                    newRow["CurrencyCode"] = Row["CurrencyCode"];
                    newRow["SalesAgent"] = Row["SalesAgent"];
                    newRow["DebtorType"] = Row["DebtorType"];
                    newRow["Phone1"] = Row["Phone1"];
                    newRow["AreaCode"] = Row["AreaCode"];
                    newRow[DEBITNOTETABLENAME] = Row["Total"];
                    newRow["LocalDebitNote"] = Row["LocalDebitNote"];
                    newRow[BALANCECFTABLENAME] = Row["Total"];
                    newRow.EndEdit();
                    myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Same pattern for credit notes, reading Total and LocalCreditNote from the CreditNote
        /// table. Each amount is added as delivered, so the sign of Total decides whether balances
        /// rise or fall.
        /// </summary>
        private void CalculateCreditNote()
        {
            foreach (DataRow Row in myDsARAnalysisByDocument.Tables[CREDITNOTETABLENAME].Rows)
            {
                DataRow tempRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(Row["DebtorCode"]);
                if (tempRow != null)
                {
                    tempRow.BeginEdit();
                    tempRow[CREDITNOTETABLENAME] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow[CREDITNOTETABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]));
                    decimal CreditNote = CYDETOR.Data.Convert.ToDecimal(tempRow[CREDITNOTETABLENAME]);
                    if (CreditNote == 0)
                    {
                        tempRow[CREDITNOTETABLENAME] = DBNull.Value;
                    }
                    else
                    {
                        tempRow[CREDITNOTETABLENAME] = CreditNote;
                    }
                    tempRow.EndEdit();

                    tempRow.BeginEdit();
                    tempRow["LocalCreditNote"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow["LocalCreditNote"]) + CYDETOR.Data.Convert.ToDecimal(Row["LocalCreditNote"]));
                    decimal LocalCreditNote = CYDETOR.Data.Convert.ToDecimal(tempRow["LocalCreditNote"]);
                    if (LocalCreditNote == 0)
                    {
                        tempRow["LocalCreditNote"] = DBNull.Value;
                    }
                    else
                    {
                        tempRow["LocalCreditNote"] = LocalCreditNote;
                    }
                    tempRow.EndEdit();

                    tempRow.BeginEdit();
                    tempRow[BALANCECFTABLENAME] = CYDETOR.Data.Convert.ToDecimal(tempRow[BALANCECFTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]);
                    tempRow.EndEdit();
                }
                else
                {
                    DataRow newRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();
                    newRow.BeginEdit();
                    newRow["DebtorCode"] = Row["DebtorCode"];
                    newRow["CompanyName"] = Row["CompanyName"];
                    newRow["CurrencyCode"] = Row["CurrencyCode"];
                    newRow["SalesAgent"] = Row["SalesAgent"];
                    newRow["DebtorType"] = Row["DebtorType"];
                    newRow["Phone1"] = Row["Phone1"];
                    newRow["AreaCode"] = Row["AreaCode"];
                    newRow[CREDITNOTETABLENAME] = Row["Total"];
                    newRow["LocalCreditNote"] = Row["LocalCreditNote"];
                    newRow[BALANCECFTABLENAME] = Row["Total"];
                    newRow.EndEdit();
                    myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Same pattern for payments, reading Total and LocalPayment. Each amount is added as
        /// delivered, so the sign the query gives Total decides how a payment moves the balances.
        /// </summary>
        private void CalculatePayment()
        {
            foreach (DataRow Row in myDsARAnalysisByDocument.Tables[PAYMENTTABLENAME].Rows)
            {
                DataRow tempRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(Row["DebtorCode"]);
                if (tempRow != null)
                {
                    tempRow.BeginEdit();
                    tempRow[PAYMENTTABLENAME] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow[PAYMENTTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]));
                    decimal Payment = CYDETOR.Data.Convert.ToDecimal(tempRow[PAYMENTTABLENAME]);
                    if (Payment == 0)
                    {
                        tempRow[PAYMENTTABLENAME] = DBNull.Value;
                    }
                    else
                    {
                        tempRow[PAYMENTTABLENAME] = Payment;
                    }
                    tempRow.EndEdit();

                    tempRow.BeginEdit();
                    tempRow["LocalPayment"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow["LocalPayment"]) + CYDETOR.Data.Convert.ToDecimal(Row["LocalPayment"]));
                    decimal LocalPayment = CYDETOR.Data.Convert.ToDecimal(tempRow["LocalPayment"]);
                    if (LocalPayment == 0)
                    {
                        tempRow["LocalPayment"] = DBNull.Value;
                    }
                    else
                    {
                        tempRow["LocalPayment"] = LocalPayment;
                    }
                    tempRow.EndEdit();

                    tempRow.BeginEdit();
                    tempRow[BALANCECFTABLENAME] = CYDETOR.Data.Convert.ToDecimal(tempRow[BALANCECFTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]);
                    tempRow.EndEdit();
                }
                else
                {
                    DataRow newRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();
                    newRow.BeginEdit();
                    newRow["DebtorCode"] = Row["DebtorCode"];
                    newRow["CompanyName"] = Row["CompanyName"];
                    newRow["CurrencyCode"] = Row["CurrencyCode"];
                    newRow["SalesAgent"] = Row["SalesAgent"];
                    newRow["DebtorType"] = Row["DebtorType"];
                    newRow["Phone1"] = Row["Phone1"];
                    newRow["AreaCode"] = Row["AreaCode"];
                    newRow[PAYMENTTABLENAME] = Row["Total"];
                    newRow["LocalPayment"] = Row["LocalPayment"];
                    newRow[BALANCECFTABLENAME] = Row["Total"];
                    newRow.EndEdit();
                    myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Same pattern for refunds, reading Total and LocalRefund from the Refund table, with zero
        /// sums blanked and new debtors seeded.
        /// </summary>
        private void CalculateRefund()
        {
            foreach (DataRow Row in myDsARAnalysisByDocument.Tables[REFUNDTABLENAME].Rows)
            {
                DataRow tempRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(Row["DebtorCode"]);
                if (tempRow != null)
                {
                    tempRow.BeginEdit();
                    tempRow[REFUNDTABLENAME] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow[REFUNDTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]));
                    decimal Refund = CYDETOR.Data.Convert.ToDecimal(tempRow[REFUNDTABLENAME]);
                    if (Refund == 0)
                    {
                        tempRow[REFUNDTABLENAME] = DBNull.Value;
                    }
                    else
                    {
                        tempRow[REFUNDTABLENAME] = Refund;
                    }
                    tempRow.EndEdit();

                    tempRow.BeginEdit();
                    tempRow["LocalRefund"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow["LocalRefund"]) + CYDETOR.Data.Convert.ToDecimal(Row["LocalRefund"]));
                    decimal LocalRefund = CYDETOR.Data.Convert.ToDecimal(tempRow["LocalRefund"]);
                    if (LocalRefund == 0)
                    {
                        tempRow["LocalRefund"] = DBNull.Value;
                    }
                    else
                    {
                        tempRow["LocalRefund"] = LocalRefund;
                    }
                    tempRow.EndEdit();

                    tempRow.BeginEdit();
                    tempRow[BALANCECFTABLENAME] = CYDETOR.Data.Convert.ToDecimal(tempRow[BALANCECFTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]);
                    tempRow.EndEdit();
                }
                else
                {
                    DataRow newRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();
                    newRow.BeginEdit();
                    newRow["DebtorCode"] = Row["DebtorCode"];
                    newRow["CompanyName"] = Row["CompanyName"];
                    newRow["CurrencyCode"] = Row["CurrencyCode"];
                    newRow["SalesAgent"] = Row["SalesAgent"];
                    newRow["DebtorType"] = Row["DebtorType"];
                    newRow["Phone1"] = Row["Phone1"];
                    newRow["AreaCode"] = Row["AreaCode"];
                    newRow[REFUNDTABLENAME] = Row["Total"];
                    newRow["LocalRefund"] = Row["LocalRefund"];
                    newRow[BALANCECFTABLENAME] = Row["Total"];
                    newRow.EndEdit();
                    myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Same pattern for contra entries, reading Total and LocalContra from the Contra table,
        /// with zero sums blanked and new debtors seeded.
        /// </summary>
        private void CalculateContra()
        {
            foreach (DataRow Row in myDsARAnalysisByDocument.Tables[CONTRATABLENAME].Rows)
            {
                DataRow tempRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(Row["DebtorCode"]);
                if (tempRow != null)
                {
                    tempRow.BeginEdit();
                    tempRow[CONTRATABLENAME] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow[CONTRATABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]));
                    decimal Contra = CYDETOR.Data.Convert.ToDecimal(tempRow[CONTRATABLENAME]);
                    if (Contra == 0)
                    {
                        tempRow[CONTRATABLENAME] = DBNull.Value;
                    }
                    else
                    {
                        tempRow[CONTRATABLENAME] = Contra;
                    }
                    tempRow.EndEdit();

                    tempRow.BeginEdit();
                    tempRow["LocalContra"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow["LocalContra"]) + CYDETOR.Data.Convert.ToDecimal(Row["LocalContra"]));
                    decimal LocalContra = CYDETOR.Data.Convert.ToDecimal(tempRow["LocalContra"]);
                    if (LocalContra == 0)
                    {
                        tempRow["LocalContra"] = DBNull.Value;
                    }
                    else
                    {
                        tempRow["LocalContra"] = LocalContra;
                    }
                    tempRow.EndEdit();

                    tempRow.BeginEdit();
                    tempRow[BALANCECFTABLENAME] = CYDETOR.Data.Convert.ToDecimal(tempRow[BALANCECFTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]);
                    tempRow.EndEdit();
                }
                else
                {
                    DataRow newRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();
                    newRow.BeginEdit();
                    newRow["DebtorCode"] = Row["DebtorCode"];
                    newRow["CompanyName"] = Row["CompanyName"];
                    newRow["CurrencyCode"] = Row["CurrencyCode"];
                    newRow["SalesAgent"] = Row["SalesAgent"];
                    newRow["DebtorType"] = Row["DebtorType"];
                    newRow["Phone1"] = Row["Phone1"];
                    newRow["AreaCode"] = Row["AreaCode"];
                    newRow[CONTRATABLENAME] = Row["Total"];
                    newRow["LocalContra"] = Row["LocalContra"];
                    newRow[BALANCECFTABLENAME] = Row["Total"];
                    newRow.EndEdit();
                    myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Differs from the other Calculate steps. The GainLoss table supplies two columns:
        /// GainLoss for the GainLoss total and Total for BalanceCF. There is no separate local
        /// column, because InLocalCurrency uses the GainLoss column itself in the local balances.
        /// </summary>
        private void CalculateGainLoss()
        {
            foreach (DataRow Row in myDsARAnalysisByDocument.Tables[GAINLOSSTABLENAME].Rows)
            {
                DataRow tempRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Find(Row["DebtorCode"]);
                if (tempRow != null)
                {
                    tempRow.BeginEdit();
                    // GainLoss is summed from its own column, rounded and blanked at 0 like the
                    // other movement totals.
                    tempRow[GAINLOSSTABLENAME] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(tempRow[GAINLOSSTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row[GAINLOSSTABLENAME]));
                    decimal GainLoss = CYDETOR.Data.Convert.ToDecimal(tempRow[GAINLOSSTABLENAME]);
                    if (GainLoss == 0)
                    {
                        tempRow[GAINLOSSTABLENAME] = DBNull.Value;
                    }
                    else
                    {
                        tempRow[GAINLOSSTABLENAME] = GainLoss;
                    }
                    tempRow.EndEdit();

                    // Only BalanceCF takes Total here, and the later recomputation in
                    // CurrentBalanceTable leaves GainLoss out of BalanceCF.
                    tempRow.BeginEdit();
                    tempRow[BALANCECFTABLENAME] = CYDETOR.Data.Convert.ToDecimal(tempRow[BALANCECFTABLENAME]) + CYDETOR.Data.Convert.ToDecimal(Row["Total"]);
                    tempRow.EndEdit();
                }
                else
                {
                    DataRow newRow = myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].NewRow();
                    newRow.BeginEdit();
                    newRow["DebtorCode"] = Row["DebtorCode"];
                    newRow["CompanyName"] = Row["CompanyName"];
                    newRow["CurrencyCode"] = Row["CurrencyCode"];
                    newRow["SalesAgent"] = Row["SalesAgent"];
                    newRow["DebtorType"] = Row["DebtorType"];
                    newRow["Phone1"] = Row["Phone1"];
                    newRow["AreaCode"] = Row["AreaCode"];
                    // A first-seen debtor gets GainLoss from the GainLoss column and BalanceCF
                    // from Total, as in the update branch above.
                    newRow[GAINLOSSTABLENAME] = Row[GAINLOSSTABLENAME];
                    newRow[BALANCECFTABLENAME] = Row["Total"];
                    newRow.EndEdit();
                    myDsARAnalysisByDocument.Tables[SUMMARYTEMPTABLENAME].Rows.Add(newRow);
                }
            }
        }
    }
}
