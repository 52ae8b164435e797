/*
 * Collects the general-ledger posting lines for one source in an in-memory DataTable, then
 * condenses them for output. Callers create a GLTrans with a source type and key and add lines
 * through the AddSingleEntry and AddDoubleEntry overloads. Those overloads round rates and amounts
 * and split each signed amount into a debit or credit column. Several builders can be combined
 * with Append. Rearrange folds same-signed lines with identical descriptive cells into one, and
 * GetDetailTable groups lines by a key whose columns depend on three flags, netting each group to
 * a single side. GLDetail gives typed, write-through access to one row, and OBTransCommand runs a
 * remove-then-add save of an OBTrans inside one database transaction and keeps a balance table
 * keyed by account, project and department for its subclass.
 */
using System;
using System.Data;
using System.Collections;

namespace CYDETOR.TelroNex.GL
{

    /// <summary>
    /// General Ledge Trans.
    /// </summary>
    public class GLTrans
    {
        /// <summary>
        /// Setting given at construction; NewDEKey and the account lookups in GetDetailTable use
        /// it.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Source type and key are copied into every summary row by GetDetailTable; AddReplace
        /// reads the same-named properties of the transaction it saves.
        /// </summary>
        private string mySourceType;
        private long mySourceKey;
        /// <summary>
        /// Stays 0 when built through the internal constructor, otherwise holds whatever the public
        /// constructor or the setter supplied.
        /// </summary>
        private long myGLTrxId;
        /// <summary>
        /// Holds the posting lines; its columns are created in Initialize, and Rearrange, Append
        /// and GetDetailTable all depend on those exact names.
        /// </summary>
        private DataTable myDataTableGLTrans;
        /// <summary>
        /// Supplies the rate and amount rounding that AddSingleEntry applies before storing values.
        /// </summary>
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Gets the source type of this GL Transactions
        /// </summary>
        internal string SourceType
        {
            get { return mySourceType; }
        }
        /// <summary>
        /// Gets the source key of this GL Transactions
        /// </summary>
        internal long SourceKey
        {
            get { return mySourceKey; }
        }
        /// <summary>
        /// Get or sets the General Ledger Post Transaction ID .
        /// </summary>
        public long GLTrxId
        {
            get { return myGLTrxId; }
            set { myGLTrxId = value; }
        }
        /// <summary>
        /// Exposes the live table, not a copy, so edits through it change Count, the indexer and
        /// later summaries.
        /// </summary>
        internal DataTable GLTransTable
        {
            get { return myDataTableGLTrans; }
        }
        /// <summary>
        /// Gets the number of transaction rows added.
        /// </summary>
        public int Count
        {
            // Drops after Rearrange, because the merged rows are removed by its AcceptChanges.
            get { return myDataTableGLTrans.Rows.Count; }
        }
        /// <summary>
        /// Internal constructor that leaves the transaction ID at 0.
        /// </summary>
        internal GLTrans(string sourceType, long sourceKey, CYDETOR.Data.DBSetting dbSetting)
        {
            Initialize(sourceType, sourceKey, 0, dbSetting);
        }
        /// <summary>
        /// Create GLTrans object.
        /// Call this method to initialize the GLTrans class.
        /// </summary>
        /// <param name="sourceType">Source Type of the GLTrans.</param>
        /// <param name="sourceKey">Source Key of the GLTrans.</param>
        /// <param name="trxId">GL Trx Id of the GLTrans.</param>
        /// <param name="dbSetting">Target database setting.</param>
        public GLTrans(string sourceType, long sourceKey, long trxId, CYDETOR.Data.DBSetting dbSetting)
        {
            Initialize(sourceType, sourceKey, trxId, dbSetting);
        }
        /// <summary>
        /// Both constructors go through here, so every instance gets the same schema, which
        /// Append's ImportRow relies on when copying rows between instances.
        /// </summary>
        private void Initialize(string sourceType, long sourceKey, long trxId, CYDETOR.Data.DBSetting dbSetting)
        {
            Type typeString = typeof(string);
            Type typeDecimal = typeof(decimal);
            mySourceType = sourceType;
            mySourceKey = sourceKey;
            myGLTrxId = trxId;
            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            // Amount and rate columns are decimal, and DEKey and SourceDtlKey are long; TaxType
            // and SourceDtlKey stay DBNull unless AddSingleEntry has a value for them.
            myDataTableGLTrans = new DataTable();
            myDataTableGLTrans.Columns.Add("AccNo", typeString);
            myDataTableGLTrans.Columns.Add("DEAccNo", typeString);
            myDataTableGLTrans.Columns.Add("JournalType", typeString);
            myDataTableGLTrans.Columns.Add("ProjNo", typeString);
            myDataTableGLTrans.Columns.Add("DeptNo", typeString);
            myDataTableGLTrans.Columns.Add("CurrencyCode", typeString);
            myDataTableGLTrans.Columns.Add("CurrencyRate", typeDecimal);
            myDataTableGLTrans.Columns.Add("ToHomeRate", typeDecimal);
            myDataTableGLTrans.Columns.Add("OrgDR", typeDecimal);
            myDataTableGLTrans.Columns.Add("OrgCR", typeDecimal);
            myDataTableGLTrans.Columns.Add("DR", typeDecimal);
            myDataTableGLTrans.Columns.Add("CR", typeDecimal);
            myDataTableGLTrans.Columns.Add("HomeDR", typeDecimal);
            myDataTableGLTrans.Columns.Add("HomeCR", typeDecimal);
            myDataTableGLTrans.Columns.Add("TransDate", typeof(DateTime));
            myDataTableGLTrans.Columns.Add("Description", typeString);
            myDataTableGLTrans.Columns.Add("RefNo1", typeString);
            myDataTableGLTrans.Columns.Add("RefNo2", typeString);
            myDataTableGLTrans.Columns.Add("DEKey", typeof(long));
            myDataTableGLTrans.Columns.Add("TaxType", typeString);
            myDataTableGLTrans.Columns.Add("SourceDtlKey", typeof(long));

        }

        /// <summary>
        /// Merges later lines into earlier matching ones so that each combination of descriptive
        /// cells and side appears once; amounts are summed and the later row is deleted.
        /// </summary>
        internal void Rearrange()
        {
            // The merge key: two rows combine only when every one of these cells is equal. Amounts
            // and DEKey are left out, so rows with different DEKey values can merge, and the
            // survivor keeps the earlier row's DEKey; object Equals treats two DBNull cells as
            // equal.
            string[] columnNames = { "Description", "RefNo1", "RefNo2", "AccNo", "DEAccNo",
                                    "JournalType", "ProjNo", "DeptNo",
                                    "CurrencyCode", "CurrencyRate", "ToHomeRate", "TransDate","TaxType", "SourceDtlKey"};
            // Walks from the last row down and only compares with rows before it, so deleting the
            // current row never shifts an index still to be visited.
            for (int rowIndex = myDataTableGLTrans.Rows.Count - 1; rowIndex >= 0; rowIndex--)
            {
                DataRow rowOrgGL = myDataTableGLTrans.Rows[rowIndex];
                decimal originalDR;
                decimal originalCR;
                decimal dr;
                decimal cr;
                originalDR = CYDETOR.Data.Convert.ToDecimal(rowOrgGL["HomeDR"]);
                originalCR = CYDETOR.Data.Convert.ToDecimal(rowOrgGL["HomeCR"]);
                // The sign of the net home amount decides whether a row can merge; a row whose
                // HomeDR equals HomeCR matches nothing and stays as it is.
                decimal OrggAmount = originalDR - originalCR;
                for (int rowIndex2 = 0; rowIndex2 < rowIndex; rowIndex2++)
                {
                    DataRow rowGL = myDataTableGLTrans.Rows[rowIndex2];
                    dr = CYDETOR.Data.Convert.ToDecimal(rowGL["HomeDR"]);
                    cr = CYDETOR.Data.Convert.ToDecimal(rowGL["HomeCR"]);
                    decimal gAmount = dr - cr;
                    // Only lines on the same home side merge, and a debit is never netted against
                    // a credit here. Example: earlier HomeDR 100 and later HomeDR 50 with equal
                    // key cells give an earlier row of HomeDR 150 and delete the later one, while
                    // a later HomeCR 50 would stay separate.
                    if ((OrggAmount > decimal.Zero && gAmount > decimal.Zero) || (OrggAmount < decimal.Zero && gAmount < decimal.Zero))
                    {
                        bool found = true;
                        foreach (string columnName in columnNames)
                        {
                            if (!rowOrgGL[columnName].Equals(rowGL[columnName]))
                            {
                                found = false;
                                break;
                            }
                        }
                        if (found)
                        {
                            // The later row's net home amount is added to the earlier one, then
                            // the total is split back into one non-zero side; a total of exactly
                            // zero takes the else branch and writes 0 to both columns.
                            gAmount += OrggAmount;
                            if (gAmount > decimal.Zero)
                            {
                                rowGL["HomeDR"] = gAmount;
                                rowGL["HomeCR"] = 0;
                            }
                            else
                            {
                                rowGL["HomeDR"] = 0;
                                rowGL["HomeCR"] = -gAmount;
                            }
                            // Original and currency amounts are merged the same way, each pair
                            // netted on its own, so their side follows their own sum rather than
                            // the home pair's sign.
                            originalDR = CYDETOR.Data.Convert.ToDecimal(rowOrgGL["OrgDR"]);
                            originalCR = CYDETOR.Data.Convert.ToDecimal(rowOrgGL["OrgCR"]);
                            OrggAmount = originalDR - originalCR;
                            gAmount = CYDETOR.Data.Convert.ToDecimal(rowGL["OrgDR"]) - CYDETOR.Data.Convert.ToDecimal(rowGL["OrgCR"]);
                            gAmount += OrggAmount;
                            if (gAmount > decimal.Zero)
                            {
                                rowGL["OrgDR"] = gAmount;
                                rowGL["OrgCR"] = 0;
                            }
                            else
                            {
                                rowGL["OrgDR"] = 0;
                                rowGL["OrgCR"] = -gAmount;
                            }
                            dr = CYDETOR.Data.Convert.ToDecimal(rowOrgGL["DR"]);
                            cr = CYDETOR.Data.Convert.ToDecimal(rowOrgGL["CR"]);
                            OrggAmount = dr - cr;
                            gAmount = CYDETOR.Data.Convert.ToDecimal(rowGL["DR"]) - CYDETOR.Data.Convert.ToDecimal(rowGL["CR"]);
                            gAmount += OrggAmount;
                            if (gAmount > decimal.Zero)
                            {
                                rowGL["DR"] = gAmount;
                                rowGL["CR"] = 0;
                            }
                            else
                            {
                                rowGL["DR"] = 0;
                                rowGL["CR"] = -gAmount;
                            }
                            // Stops searching once the row has been absorbed into the first match,
                            // so it is never added into a second row.
                            rowOrgGL.Delete();
                            break;
                        }
                    }
                }
            }
            // Commits the deletions so the removed rows leave the collection and Count reflects
            // the merged lines.
            myDataTableGLTrans.AcceptChanges();
        }
        #region Add Methods
        /// <summary>
        /// Add a single entry transaction.
        /// </summary>
        /// <param name="deKey">Double Entry Key.</param>
        /// <param name="accNo">Account No.</param>
        /// <param name="deAccNo">Double Entry Account.</param>
        /// <param name="projNo">Project No.</param>
        /// <param name="deptNo">Department No.</param>
        /// <param name="journalType">Journal Type.</param>
        /// <param name="currencyRate">Currency Rate.</param>
        /// <param name="homeRate">Home Rate.</param>
        /// <param name="currencyCode">Currency Code.</param>
        /// <param name="orgAmount">Original Amount.</param>
        /// <param name="homeAmount">Home Amount.</param>
        /// <param name="amount">Currency Amount.</param>
        /// <param name="transDate">Posting Date.</param>
        /// <param name="description">Description.</param>
        /// <param name="refNo1">Reference No. 1.</param>
        /// <param name="refNo2">Reference No. 2.</param>
        /// <param name="taxType">等於空,則沒有.等於CP則在銷售上產生,等於DZ則在採購時產生</param>
        /// <param name="sourceDtlKey">"可選參數．GL的來源明細ＩＤ,如果是從採購發票來的,那就應該傳EPURINVDTLKEY．在AGING裏,發票的沖銷會用到．"</param>
        public void AddSingleEntry(long deKey, string accNo, object deAccNo
            , string journalType, object projNo, object deptNo
            , string currencyCode, decimal currencyRate, decimal homeRate, decimal orgAmount, decimal homeAmount
            , decimal amount, DateTime transDate, string description, string refNo1, string refNo2, string taxType, long sourceDtlKey)
        {
            // A zero original amount adds no row even when homeAmount or amount is non-zero;
            // AddDoubleEntry inherits this, so both of its sides are skipped together.
            if (orgAmount == 0) return;

            DataRow GLrow = myDataTableGLTrans.NewRow();
            GLrow["AccNo"] = accNo;
            GLrow["DEAccNo"] = deAccNo;
            GLrow["JournalType"] = journalType;
            GLrow["ProjNo"] = projNo;
            GLrow["DeptNo"] = deptNo;
            GLrow["CurrencyCode"] = currencyCode;
            // Rates pass through RoundCurrencyRate, and the amounts below pass through
            // RoundCurrency.
            GLrow["CurrencyRate"] = myDecimalSetting.RoundCurrencyRate(currencyRate);
            GLrow["ToHomeRate"] = myDecimalSetting.RoundCurrencyRate(homeRate);
            // Each signed amount becomes a debit/credit pair with one side 0: orgAmount 80 gives
            // OrgDR 80 and OrgCR 0, while -80 gives OrgDR 0 and OrgCR 80; the same split is
            // applied to the home and currency amounts.
            if (orgAmount >= 0)
            {
                GLrow["OrgDR"] = myDecimalSetting.RoundCurrency(orgAmount);
                GLrow["OrgCR"] = 0;
            }
            else
            {
                GLrow["OrgDR"] = 0;
                GLrow["OrgCR"] = myDecimalSetting.RoundCurrency(-orgAmount);
            }
            if (homeAmount >= 0)
            {
                GLrow["HomeDR"] = myDecimalSetting.RoundCurrency(homeAmount);
                GLrow["HomeCR"] = 0;
            }
            else
            {
                GLrow["HomeDR"] = 0;
                GLrow["HomeCR"] = myDecimalSetting.RoundCurrency(-homeAmount);
            }
            // Compares the unrounded rates. When they are equal, DR and CR copy the already
            // rounded home amounts and the amount argument is ignored.
            if (homeRate == currencyRate)
            {
                GLrow["DR"] = GLrow["HomeDR"];
                GLrow["CR"] = GLrow["HomeCR"];
            }
            else
            {
                if (amount >= 0)
                {
                    GLrow["DR"] = myDecimalSetting.RoundCurrency(amount);
                    GLrow["CR"] = 0;
                }
                else
                {
                    GLrow["DR"] = 0;
                    GLrow["CR"] = myDecimalSetting.RoundCurrency(-amount);
                }
            }
            // Keeps only the date part, so lines from the same day group together in
            // GetDetailTable.
            GLrow["TransDate"] = transDate.Date;
            GLrow["Description"] = description;
            GLrow["RefNo1"] = refNo1;
            GLrow["RefNo2"] = refNo2;
            GLrow["DEKey"] = deKey;
            // A null or empty tax type and a zero source detail key both leave their cells DBNull
            // instead of storing a blank or a zero.
            if (taxType != null && taxType.Length > 0)
                GLrow["TaxType"] = taxType;
            if (sourceDtlKey != 0)
                GLrow["SourceDtlKey"] = sourceDtlKey;
            myDataTableGLTrans.Rows.Add(GLrow);
        }
        /// <summary>
        /// Add a single entry transaction.
        /// </summary>
        /// <param name="deKey">Double Entry Key.</param>
        /// <param name="accNo">Account No.</param>
        /// <param name="deAccNo">Double Entry Account.</param>
        /// <param name="projNo">Project No.</param>
        /// <param name="deptNo">Department No.</param>
        /// <param name="journalType">Journal Type.</param>
        /// <param name="currencyCode">Currency. Code</param>
        /// <param name="currencyRate">Currency Rate.</param>
        /// <param name="homeRate">Home Rate.</param>
        /// <param name="orgAmount">Original Amount.</param>
        /// <param name="homeAmount">Home Amount.</param>
        /// <param name="transDate">Posting Date.</param>
        /// <param name="description">Description.</param>
        /// <param name="refNo1">Reference No. 1.</param>
        /// <param name="refNo2">Reference No. 2.</param>
        /// <param name="taxType">等於空,則沒有.等於CP則在銷售上產生,等於DZ則在採購時產生</param>
        /// <param name="sourceDtlKey">"可選參數．GL的來源明細ＩＤ,如果是從採購發票來的,那就應該傳EPURINVDTLKEY．在AGING裏,發票的沖銷會用到．"</param>
        public void AddSingleEntry(long deKey, string accNo, object deAccNo, string journalType, object projNo, object deptNo
                , string currencyCode, decimal currencyRate, decimal homeRate, decimal orgAmount, decimal homeAmount
                , DateTime transDate, string description, string refNo1, string refNo2, string taxType, long sourceDtlKey)
        {
            // Derives the currency amount as the rounded product of the original amount and the
            // currency rate. Example: orgAmount -200 at currencyRate 1.5 gives -300, which is
            // stored as CR 300 unless the home rate equals the currency rate.
            decimal amount = myDecimalSetting.RoundCurrency(orgAmount * currencyRate);
            AddSingleEntry(deKey, accNo, deAccNo, journalType, projNo, deptNo, currencyCode, currencyRate, homeRate, orgAmount, homeAmount, amount, transDate, description, refNo1, refNo2, taxType, sourceDtlKey);
        }
        /// <summary>
        /// Add a single account entry transaction.
        /// </summary>
        /// <param name="deKey">Double Entry Key.</param>
        /// <param name="accNo">Account No.</param>
        /// <param name="deAccNo">Double Entry Account.</param>
        /// <param name="projNo">Project No.</param>
        /// <param name="deptNo">Department No.</param>
        /// <param name="journalType">Journal Type.</param>
        /// <param name="currencyCode">Currency Code.</param>
        /// <param name="currencyRate">Currency Rate.</param>
        /// <param name="homeRate">Home Rate.</param>
        /// <param name="orgAmount">Original Amount.</param>
        /// <param name="transDate">Posting Date.</param>
        /// <param name="description">Description.</param>
        /// <param name="refNo1">Reference No. 1.</param>
        /// <param name="refNo2">Reference No. 2.</param>
        /// <param name="taxType">等於空,則沒有.等於CP則在銷售上產生,等於DZ則在採購時產生</param>
        /// <param name="sourceDtlKey">"可選參數．GL的來源明細ＩＤ,如果是從採購發票來的,那就應該傳EPURINVDTLKEY．在AGING裏,發票的沖銷會用到．"</param>
        public void AddSingleEntry(long deKey, string accNo, object deAccNo, string journalType, object projNo, object deptNo
                , string currencyCode, decimal currencyRate, decimal homeRate, decimal orgAmount
                , DateTime transDate, string description, string refNo1, string refNo2, string taxType, long sourceDtlKey)
        {
            // Home amount is homeRate times orgAmount, left unrounded here; the overload it calls
            // passes it on, and the full overload rounds it. Example: 100 at homeRate 0.125 passes
            // 12.5.
            AddSingleEntry(deKey, accNo, deAccNo, journalType, projNo, deptNo, currencyCode, currencyRate, homeRate, orgAmount, homeRate * orgAmount, transDate, description, refNo1, refNo2, taxType, sourceDtlKey);
        }
        /// <summary>
        /// Add a double entry transaction.
        /// </summary>
        /// <param name="deKey">Double Entry Key.</param>
        /// <param name="accNo">Account No.</param>
        /// <param name="deAccNo">Double Entry Account.</param>
        /// <param name="projNo">Project No.</param>
        /// <param name="deptNo">Department No.</param>
        /// <param name="journalType">Journal Type.</param>
        /// <param name="currencyCode">Currency Code.</param>
        /// <param name="currencyRate">Currency Rate.</param>
        /// <param name="deCurrencyRate">Double Entry Account Currency Rate.</param>
        /// <param name="homeRate">Home Rate.</param>
        /// <param name="orgAmount">Original Amount.</param>
        /// <param name="homeAmount">Home Amount.</param>
        /// <param name="transDate">Posting Date.</param>
        /// <param name="description">Description.</param>
        /// <param name="refNo1">Reference No. 1.</param>
        /// <param name="refNo2">Reference No. 2.</param>
        /// <param name="taxType">等於空,則沒有.等於CP則在銷售上產生,等於DZ則在採購時產生</param>
        /// <param name="sourceDtlKey">"可選參數．GL的來源明細ＩＤ,如果是從採購發票來的,那就應該傳EPURINVDTLKEY．在AGING裏,發票的沖銷會用到．"</param>
        public void AddDoubleEntry(long deKey, string accNo
                , string deAccNo, string journalType, object projNo, object deptNo
                , string currencyCode, decimal currencyRate, decimal deCurrencyRate, decimal homeRate, decimal orgAmount
                , decimal homeAmount, DateTime transDate, string description, string refNo1, string refNo2, string taxType, long sourceDtlKey)
        {
            // Writes two mirrored lines sharing deKey. The first posts orgAmount to accNo against
            // deAccNo, and the second posts the negated amounts to deAccNo against accNo with
            // deCurrencyRate. Example: orgAmount 50 and homeAmount 40 give accNo HomeDR 40 and
            // deAccNo HomeCR 40; each side's currency amount is computed from its own rate, so
            // those can differ when the two rates differ.
            AddSingleEntry(deKey, accNo, deAccNo, journalType, projNo, deptNo, currencyCode, currencyRate, homeRate, orgAmount, homeAmount, transDate, description, refNo1, refNo2, taxType, sourceDtlKey);
            AddSingleEntry(deKey, deAccNo, accNo, journalType, projNo, deptNo, currencyCode, deCurrencyRate, homeRate, -orgAmount, -homeAmount, transDate, description, refNo1, refNo2, taxType, sourceDtlKey);
        }
        /// <summary>
        /// Add a double entry transaction.
        /// </summary>
        /// <param name="deKey">Double Entry Key.</param>
        /// <param name="accNo">Account No.</param>
        /// <param name="deAccNo">Double Entry Account.</param>
        /// <param name="projNo">Project No.</param>
        /// <param name="deptNo">Department No.</param>
        /// <param name="journalType">Journal Type.</param>
        /// <param name="currencyCode">Currency Code.</param>
        /// <param name="currencyRate">Currency Rate.</param>
        /// <param name="deCurrencyRate">Double Entry Account Currency Rate.</param>
        /// <param name="homeRate">Home Rate.</param>
        /// <param name="orgAmount">Original Amount.</param>
        /// <param name="homeAmount">Home Amount.</param>
        /// <param name="transDate">Posting Date.</param>
        /// <param name="description">Description.</param>
        /// <param name="deDescription">Description For Double Entry Account.</param>
        /// <param name="refNo1">Reference No. 1.</param>
        /// <param name="refNo2">Reference No. 2.</param>
        /// <param name="taxType">等於空,則沒有.等於CP則在銷售上產生,等於DZ則在採購時產生</param>
        /// <param name="sourceDtlKey">"可選參數．GL的來源明細ＩＤ,如果是從採購發票來的,那就應該傳EPURINVDTLKEY．在AGING裏,發票的沖銷會用到．"</param>
        public void AddDoubleEntry(long deKey, string accNo
                , string deAccNo, string journalType, object projNo, object deptNo
                , string currencyCode, decimal currencyRate, decimal deCurrencyRate, decimal homeRate, decimal orgAmount
                , decimal homeAmount, DateTime transDate, string description, string deDescription, string refNo1, string refNo2, string taxType, long sourceDtlKey)
        {
            // Same mirrored pair as the previous overload, except that the second line carries
            // deDescription.
            AddSingleEntry(deKey, accNo, deAccNo, journalType, projNo, deptNo, currencyCode, currencyRate, homeRate, orgAmount, homeAmount, transDate, description, refNo1, refNo2, taxType, sourceDtlKey);
            AddSingleEntry(deKey, deAccNo, accNo, journalType, projNo, deptNo, currencyCode, deCurrencyRate, homeRate, -orgAmount, -homeAmount, transDate, deDescription, refNo1, refNo2, taxType, sourceDtlKey);
        }
        /// <summary>
        /// Add a double entry transaction.
        /// </summary>
        /// <param name="deKey">Double Entry Key.</param>
        /// <param name="accNo">Account No.</param>
        /// <param name="deAccNo">Double Entry Account.</param>
        /// <param name="projNo">Project No.</param>
        /// <param name="deptNo">Department No.</param>
        /// <param name="journalType">Journal Type.</param>
        /// <param name="currencyCode">Currency Code.</param>
        /// <param name="currencyRate">Currency Rate.</param>
        /// <param name="deCurrencyRate">Double Entry Account Currency Rate.</param>
        /// <param name="homeRate">Home Rate.</param>
        /// <param name="orgAmount">Original Amount.</param>
        /// <param name="transDate">Posting Date.</param>
        /// <param name="description">Description.</param>
        /// <param name="refNo1">Reference No. 1.</param>
        /// <param name="refNo2">Reference No. 2.</param>
        /// <param name="taxType">等於空,則沒有.等於CP則在銷售上產生,等於DZ則在採購時產生</param>
        /// <param name="sourceDtlKey">"可選參數．GL的來源明細ＩＤ,如果是從採購發票來的,那就應該傳EPURINVDTLKEY．在AGING裏,發票的沖銷會用到．"</param>
        public void AddDoubleEntry(long deKey, string accNo
                , string deAccNo, string journalType, object projNo, object deptNo
                , string currencyCode, decimal currencyRate, decimal deCurrencyRate, decimal homeRate, decimal orgAmount
                , DateTime transDate, string description, string refNo1, string refNo2, string taxType, long sourceDtlKey)
        {
            // No home amount is passed: each side derives it as homeRate times its own signed
            // original amount, so the two home values are equal and opposite.
            AddSingleEntry(deKey, accNo, deAccNo, journalType, projNo, deptNo, currencyCode, currencyRate, homeRate, orgAmount, transDate, description, refNo1, refNo2, taxType, sourceDtlKey);
            AddSingleEntry(deKey, deAccNo, accNo, journalType, projNo, deptNo, currencyCode, deCurrencyRate, homeRate, -orgAmount, transDate, description, refNo1, refNo2, taxType, sourceDtlKey);
        }
        /// <summary>
        /// Add a double entry transaction.
        /// </summary>
        /// <param name="deKey">Double Entry Key.</param>
        /// <param name="accNo">Account No.</param>
        /// <param name="deAccNo">Double Entry Account.</param>
        /// <param name="projNo">Project No.</param>
        /// <param name="deptNo">Department No.</param>
        /// <param name="journalType">Journal Type.</param>
        /// <param name="currencyCode">Currency Code.</param>
        /// <param name="currencyRate">Currency Rate.</param>
        /// <param name="deCurrencyRate">Double Entry Account Currency Rate.</param>
        /// <param name="homeRate">Home Rate.</param>
        /// <param name="orgAmount">Original Amount.</param>
        /// <param name="transDate">Posting Date.</param>
        /// <param name="description">Description.</param>
        /// <param name="deDescription">Description For Double Entry Account.</param>
        /// <param name="refNo1">Reference No. 1.</param>
        /// <param name="refNo2">Reference No. 2.</param>
        /// <param name="taxType">等於空,則沒有.等於CP則在銷售上產生,等於DZ則在採購時產生</param>
        /// <param name="sourceDtlKey">"可選參數．GL的來源明細ＩＤ,如果是從採購發票來的,那就應該傳EPURINVDTLKEY．在AGING裏,發票的沖銷會用到．"</param>
        public void AddDoubleEntry(long deKey, string accNo, string deAccNo, string journalType, object projNo, object deptNo
                , string currencyCode, decimal currencyRate, decimal deCurrencyRate, decimal homeRate, decimal orgAmount
                , DateTime transDate, string description, string deDescription, string refNo1, string refNo2, string taxType, long sourceDtlKey)
        {
            // Like the previous overload, but with a separate description on the mirrored line.
            AddSingleEntry(deKey, accNo, deAccNo, journalType, projNo, deptNo, currencyCode, currencyRate, homeRate, orgAmount, transDate, description, refNo1, refNo2, taxType, sourceDtlKey);
            AddSingleEntry(deKey, deAccNo, accNo, journalType, projNo, deptNo, currencyCode, deCurrencyRate, homeRate, -orgAmount, transDate, deDescription, refNo1, refNo2, taxType, sourceDtlKey);
        }
        #endregion

        /// <summary>
        /// Generate a new double entry key.
        /// </summary>
        /// <returns>Returns a new double entry key</returns>
        public long NewDEKey()
        {
            // Each call creates a registry from the stored setting and returns the IncOne result
            // for the DoubleEntryKey ID; the value is not kept on this object, so callers must
            // pass it to the Add methods as deKey.
            return CYDETOR.Data.DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.DoubleEntryKey());
        }
        /// <summary>
        /// Generate a number of new double entry keys.
        /// </summary>
        /// <returns>Returns a number of new double entry keys</returns>
        public long NewDEKey(uint range)
        {
            // Uses the same registry key, passes range to Inc and returns its result unchanged.
            return CYDETOR.Data.DBRegistry.Create(myDBSetting).Inc(new RegistryID.PrimaryKeyID.DoubleEntryKey(), range);
        }
        #region TransList
        /// <summary>
        /// Each access wraps the live row in a new GLDetail, so its setters write straight into
        /// this table; an index out of range throws from the row collection.
        /// </summary>
        public GLDetail this[int index]
        {
            get { return new GLDetail(myDataTableGLTrans.Rows[index]); }
        }
        /// <summary>
        /// Copies every row of the other transaction into this table through ImportRow and leaves
        /// the other object unchanged; its source type and key are not copied, so summaries label
        /// imported lines with this object's source.
        /// </summary>
        public void Append(GLTrans glTrans)
        {
            foreach (DataRow sourceRow in glTrans.myDataTableGLTrans.Rows)
            {
                myDataTableGLTrans.ImportRow(sourceRow);
            }
        }
        /// <summary>
        /// An index out of range is ignored silently, unlike the indexer, which throws.
        /// </summary>
        public void Remove(int index)
        {
            if (index >= 0 && index < myDataTableGLTrans.Rows.Count)
                myDataTableGLTrans.Rows.RemoveAt(index);
        }
        #endregion

        #region Get Detail Table
        /// <summary>
        /// Builds the empty summary table, whose primary key is the grouping key; each optional
        /// column appears in both the schema and the key only when its flag is set.
        /// </summary>
        private DataTable CreateDetailTable(bool showTransactionDescription, bool showProject, bool showDepartment)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("AccNo", typeof(string));
            dt.Columns.Add("AccDescription", typeof(string));
            dt.Columns.Add("AccDesc2", typeof(string));
            dt.Columns.Add("DEAccNo", typeof(string));
            dt.Columns.Add("DEAccDescription", typeof(string));
            dt.Columns.Add("DEAccDesc2", typeof(string));
            dt.Columns.Add("JournalType", typeof(string));
            dt.Columns.Add("CurrencyCode", typeof(string));
            dt.Columns.Add("CurrencyRate", typeof(decimal));
            dt.Columns.Add("ToHomeRate", typeof(decimal));
            dt.Columns.Add("OrgDR", typeof(decimal));
            dt.Columns.Add("OrgCR", typeof(decimal));
            dt.Columns.Add("DR", typeof(decimal));
            dt.Columns.Add("CR", typeof(decimal));
            dt.Columns.Add("HomeDR", typeof(decimal));
            dt.Columns.Add("HomeCR", typeof(decimal));
            dt.Columns.Add("TransDate", typeof(DateTime));
            if (showTransactionDescription)
                dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("RefNo1", typeof(string));
            dt.Columns.Add("RefNo2", typeof(string));
            dt.Columns.Add("UserID", typeof(string));
            dt.Columns.Add("SourceType", typeof(string));
            dt.Columns.Add("SourceKey", typeof(long));
            dt.Columns.Add("HomeAmount", typeof(decimal));
            if (showProject)
                dt.Columns.Add("ProjNo", typeof(string));
            if (showDepartment)
                dt.Columns.Add("DeptNo", typeof(string));
            // Key columns are listed in the same order in which GetDetailTable fills its keys
            // array, and Rows.Find matches the values by position.
            ArrayList list = new ArrayList();
            list.Add(dt.Columns["AccNo"]);
            list.Add(dt.Columns["DEAccNo"]);
            list.Add(dt.Columns["JournalType"]);
            list.Add(dt.Columns["CurrencyCode"]);
            list.Add(dt.Columns["CurrencyRate"]);
            list.Add(dt.Columns["ToHomeRate"]);
            list.Add(dt.Columns["TransDate"]);
            if (showTransactionDescription)
                list.Add(dt.Columns["Description"]);
            list.Add(dt.Columns["RefNo1"]);
            list.Add(dt.Columns["RefNo2"]);
            if (showProject)
                list.Add(dt.Columns["ProjNo"]);
            if (showDepartment)
                list.Add(dt.Columns["DeptNo"]);
            // Primary key columns must be unique and reject DBNull, which is why GetDetailTable
            // turns text cells into strings before using them as keys.
            dt.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
            return dt;
        }
        /// <summary>
        /// Merge records for same day, account no., description, refNo1, refNo2, journal type and currency
        /// </summary>
        public DataTable GetDetailTable(CYDETOR.Data.DBSetting dbSetting, bool showTransactionDescription, bool showProject, bool showDepartment)
        {
            // Builds the summary: lines are grouped by the key, each debit and credit column is
            // summed, and each pair is netted to one side before descriptions, source and user are
            // filled in.
            DataTable dt = CreateDetailTable(showTransactionDescription, showProject, showDepartment);
            // One array is reused for every row; Rows.Find reads it before the next row overwrites
            // it, and a new summary row copies its values out at once.
            object[] keys = new object[dt.PrimaryKey.Length];
            foreach (DataRow row in myDataTableGLTrans.Rows)
            {
                int index = 0;
                // ToString turns DBNull into an empty string, so lines without a project or
                // department group with each other instead of breaking the key's non-null rule.
                keys[index++] = row["AccNo"].ToString();
                keys[index++] = row["DEAccNo"].ToString();
                keys[index++] = row["JournalType"].ToString();
                keys[index++] = row["CurrencyCode"].ToString();
                keys[index++] = CYDETOR.Data.Convert.ToDecimal(row["CurrencyRate"]);
                keys[index++] = CYDETOR.Data.Convert.ToDecimal(row["ToHomeRate"]);
                keys[index++] = CYDETOR.Data.Convert.ToDateTime(row["TransDate"]);
                if (showTransactionDescription)
                    keys[index++] = row["Description"].ToString();
                keys[index++] = row["RefNo1"].ToString();
                keys[index++] = row["RefNo2"].ToString();
                if (showProject)
                    keys[index++] = row["ProjNo"].ToString();
                if (showDepartment)
                    keys[index++] = row["DeptNo"].ToString();
                // A key that has been seen returns its existing summary row; otherwise a new row
                // is seeded with the key values and added, with its amount cells still unset.
                DataRow newRow = dt.Rows.Find(keys);
                if (newRow == null)
                {
                    newRow = dt.NewRow();
                    index = 0;
                    newRow["AccNo"] = keys[index++];
                    newRow["DEAccNo"] = keys[index++];
                    newRow["JournalType"] = keys[index++];
                    newRow["CurrencyCode"] = keys[index++];
                    newRow["CurrencyRate"] = keys[index++];
                    newRow["ToHomeRate"] = keys[index++];
                    newRow["TransDate"] = keys[index++];
                    if (showTransactionDescription)
                        newRow["Description"] = keys[index++];
                    newRow["RefNo1"] = keys[index++];
                    newRow["RefNo2"] = keys[index++];
                    if (showProject)
                        newRow["ProjNo"] = keys[index++];
                    if (showDepartment)
                        newRow["DeptNo"] = keys[index++];
                    dt.Rows.Add(newRow);
                }
                // Debits and credits are summed into separate columns here and netted only later,
                // for example HomeDR 100 and HomeCR 30 from two lines become HomeDR 70 and HomeCR
                // 0.
                newRow["OrgDR"] = CYDETOR.Data.Convert.ToDecimal(newRow["OrgDR"]) + CYDETOR.Data.Convert.ToDecimal(row["OrgDR"]);
                newRow["OrgCR"] = CYDETOR.Data.Convert.ToDecimal(newRow["OrgCR"]) + CYDETOR.Data.Convert.ToDecimal(row["OrgCR"]);
                newRow["DR"] = CYDETOR.Data.Convert.ToDecimal(newRow["DR"]) + CYDETOR.Data.Convert.ToDecimal(row["DR"]);
                newRow["CR"] = CYDETOR.Data.Convert.ToDecimal(newRow["CR"]) + CYDETOR.Data.Convert.ToDecimal(row["CR"]);
                newRow["HomeDR"] = CYDETOR.Data.Convert.ToDecimal(newRow["HomeDR"]) + CYDETOR.Data.Convert.ToDecimal(row["HomeDR"]);
                newRow["HomeCR"] = CYDETOR.Data.Convert.ToDecimal(newRow["HomeCR"]) + CYDETOR.Data.Convert.ToDecimal(row["HomeCR"]);
                newRow.EndEdit();
            }
            // GL is created from the stored setting with AutoRefresh off, and
            // FillAccountDescription is called for the AccNo and DEAccNo columns with their two
            // description target columns each.
            GL gl = GL.Create(myDBSetting);
            gl.AutoRefresh = false;
            gl.FillAccountDescription(dt, "AccNo", "AccDescription", "AccDesc2");
            gl.FillAccountDescription(dt, "DEAccNo", "DEAccDescription", "DEAccDesc2");
            foreach (DataRow row in dt.Rows)
            {
                // Nets each pair onto one side; a net of zero is written as a debit of 0.
                decimal originalAmount = CYDETOR.Data.Convert.ToDecimal(row["OrgDR"]) - CYDETOR.Data.Convert.ToDecimal(row["OrgCR"]);
                if (originalAmount >= 0)
                {
                    row["OrgDR"] = originalAmount;
                    row["OrgCR"] = 0;
                }
                else
                {
                    row["OrgDR"] = 0;
                    row["OrgCR"] = -originalAmount;
                }
                decimal amount = CYDETOR.Data.Convert.ToDecimal(row["DR"]) - CYDETOR.Data.Convert.ToDecimal(row["CR"]);
                if (amount >= 0)
                {
                    row["DR"] = amount;
                    row["CR"] = 0;
                }
                else
                {
                    row["DR"] = 0;
                    row["CR"] = -amount;
                }
                // HomeAmount holds the absolute home value, so a credit net of 30 still gives
                // HomeAmount 30, and the side must be read from HomeDR or HomeCR.
                decimal homeAmount = CYDETOR.Data.Convert.ToDecimal(row["HomeDR"]) - CYDETOR.Data.Convert.ToDecimal(row["HomeCR"]);
                if (homeAmount >= 0)
                {
                    row["HomeDR"] = homeAmount;
                    row["HomeCR"] = 0;
                    row["HomeAmount"] = homeAmount;
                }
                else
                {
                    row["HomeDR"] = 0;
                    row["HomeCR"] = -homeAmount;
                    row["HomeAmount"] = -homeAmount;
                }
                // Every summary row gets this object's source type and key, including rows that
                // came in through Append.
                row["SourceType"] = mySourceType;
                row["SourceKey"] = mySourceKey;
                // The user ID comes from the dbSetting argument, while the account lookups above
                // use the setting stored at construction.
                row["UserID"] = Authentication.UserAuthentication.GetOrCreate(dbSetting).LoginUserID;
                row.EndEdit();
            }
            // Leaves every summary row Unchanged before the table is returned.
            dt.AcceptChanges();
            return dt;
        }
        #endregion
    }
    /// <summary>
    /// Represents a GL detail object.
    /// </summary>
    public class GLDetail
    {
        /// <summary>
        /// The wrapped row is the table's own row, not a copy, so every getter and setter works on
        /// the live data.
        /// </summary>
        private DataRow myRow;
        internal GLDetail(DataRow row)
        {
            myRow = row;
        }
        /// <summary>
        /// Gets or sets the account number.
        /// </summary>
        public string AccNo
        {
            // ToString turns DBNull into an empty string, so the string getters never return null,
            // whereas ProjNo and DeptNo below return the raw cell.
            get { return myRow["AccNo"].ToString(); }
            set { myRow["AccNo"] = value; }
        }
        /// <summary>
        /// Gets or sets the double entry account number.
        /// </summary>
        public string DEAccNo
        {
            get { return myRow["DEAccNo"].ToString(); }
            set { myRow["DEAccNo"] = value; }
        }
        /// <summary>
        /// Gets or sets the journal type.
        /// </summary>
        public string JournalType
        {
            get { return myRow["JournalType"].ToString(); }
            set { myRow["JournalType"] = value; }
        }
        /// <summary>
        /// Gets or sets the project number.
        /// </summary>
        public object ProjNo
        {
            // Returns the raw cell, which is DBNull when no project was given.
            get { return myRow["ProjNo"]; }
            set { myRow["ProjNo"] = value; }
        }
        /// <summary>
        /// Gets or sets the department number.
        /// </summary>
        public object DeptNo
        {
            get { return myRow["DeptNo"]; }
            set { myRow["DeptNo"] = value; }
        }
        /// <summary>
        /// Gets or sets the currency code.
        /// </summary>
        public string CurrencyCode
        {
            get { return myRow["CurrencyCode"].ToString(); }
            set { myRow["CurrencyCode"] = value; }
        }
        /// <summary>
        /// Gets or sets the currency rate.
        /// </summary>
        public decimal CurrencyRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["CurrencyRate"]); }
            set { myRow["CurrencyRate"] = value; }
        }
        /// <summary>
        /// Gets or sets the home rate.
        /// </summary>
        public decimal ToHomeRate
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myRow["ToHomeRate"]); }
            set { myRow["ToHomeRate"] = value; }
        }
        /// <summary>
        /// Gets or sets the original amount.
        /// A positive amount another amount (>0) represnets debit amount, a negative amount (<0) represents a credit amount.
        /// </summary>
        public decimal OriginalAmount
        {
            get
            {
                // Reads the debit side and falls back to the negated credit only when the debit is
                // 0. Example: OrgDR 0 and OrgCR 40, as AddSingleEntry writes them, read as -40.
                decimal value = CYDETOR.Data.Convert.ToDecimal(myRow["OrgDR"]);
                if (value == 0)
                    value = -CYDETOR.Data.Convert.ToDecimal(myRow["OrgCR"]);
                return value;
            }
            set
            {
                // A positive value goes to OrgDR, while zero or a negative value goes to OrgCR as
                // a positive number; the unused side is set to DBNull rather than to 0 as the Add
                // methods do, and DR and CR are left unchanged.
                if (value > 0)
                {
                    myRow["OrgDR"] = value;
                    myRow["OrgCR"] = System.DBNull.Value;
                }
                else
                {
                    myRow["OrgDR"] = System.DBNull.Value;
                    myRow["OrgCR"] = -value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the home amount.
        /// A positive amount another amount (>0) represnets debit amount, a negative amount (<0) represents a credit amount.
        /// </summary>
        public decimal HomeAmount
        {
            get
            {
                // Same reading rule as OriginalAmount, applied to the home pair.
                decimal value = CYDETOR.Data.Convert.ToDecimal(myRow["HomeDR"]);
                if (value == 0)
                    value = -CYDETOR.Data.Convert.ToDecimal(myRow["HomeCR"]);
                return value;
            }
            set
            {
                // Same split as the OriginalAmount setter; zero lands in HomeCR.
                if (value > 0)
                {
                    myRow["HomeDR"] = value;
                    myRow["HomeCR"] = System.DBNull.Value;
                }
                else
                {
                    myRow["HomeDR"] = System.DBNull.Value;
                    myRow["HomeCR"] = -value;
                }
            }
        }
        /// <summary>
        /// Gets or sets the transaction date.
        /// </summary>
        public DateTime TransDate
        {
            // Uses the date part only on both read and write, matching what AddSingleEntry stores.
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["TransDate"]).Date; }
            set { myRow["TransDate"] = value.Date; }
        }
        /// <summary>
        /// Gets or sets the transaction description.
        /// </summary>
        public string Description
        {
            get { return myRow["Description"].ToString(); }
            set { myRow["Description"] = value; }
        }
        /// <summary>
        /// Gets or sets the reference no. 1.
        /// </summary>
        public string RefNo1
        {
            get { return myRow["RefNo1"].ToString(); }
            set { myRow["RefNo1"] = value; }
        }
        /// <summary>
        /// Gets or sets the reference no. 2.
        /// </summary>
        public string RefNo2
        {
            get { return myRow["RefNo2"].ToString(); }
            set { myRow["RefNo2"] = value; }
        }
        public long DEKey
        {
            // Read-only here; the value is set only when AddSingleEntry creates the line.
            get { return CYDETOR.Data.Convert.ToInt64(myRow["DEKey"]); }
        }
        /// <summary>
        /// 等於空,則沒有.等於CP則在銷售上產生,等於DZ則在採購時產生
        /// </summary>
        public string TaxType
        {
            get
            {
                // Returns null for DBNull, which is what AddSingleEntry leaves for an empty or
                // null tax type.
                if (myRow.IsNull("TaxType"))
                    return null;
                return myRow["TaxType"].ToString();
            }
            set
            {
                myRow["TaxType"] = value;
            }
        }

        /// <summary>
        /// 設置GL明細的來源對應ID,如果是從採購發票來的，那就應該傳EPURINVDTLKEY.在Aging裏，發票的沖銷會用到.
        /// </summary>
        public long SourceDtlKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["SourceDtlKey"]); }
            // The setter stores any value, including 0, whereas AddSingleEntry leaves the cell
            // DBNull for 0.
            set { myRow["SourceDtlKey"] = value; }
        }
    }
    /// <summary>
    /// Base of the save command: Create picks the concrete type for the server, AddReplace controls
    /// the transaction, and the subclass supplies Add and Remove and may use the balance table
    /// helpers.
    /// </summary>
    public class OBTransCommand
    {
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected DataTable myOBalanceTable;
        protected int myOBPeriodNo;
        /// <summary>
        /// True only while AddReplace is running, so an override can tell a replace from a direct
        /// Remove call.
        /// </summary>
        protected bool myInAddReplace;
        /// <summary>
        /// Parameterised query for the OBDTL rows of one source type and key.
        /// </summary>
        protected const string LoadOBDTLSQL = "SELECT * FROM OBDTL WHERE SourceType=@SourceType AND SourceKey=@SourceKey";

        /// <summary>
        /// Internal constructor, so instances are obtained through Create.
        /// </summary>
        internal OBTransCommand()
        {
        }

        public static OBTransCommand Create(CYDETOR.Data.DBSetting dbSetting, int OBPeriodNo)
        {
            OBTransCommand command;
            // Only SQL server settings are supported; any other server type throws an
            // ArgumentException that names it.
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
                command = new OBTransCommandSQL();
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            // Fields are assigned after construction because the constructor takes no arguments.
            command.myDBSetting = dbSetting;
            command.myOBPeriodNo = OBPeriodNo;
            return command;
        }

        public void AddReplace(OBTrans obTrans)
        {
            // Rearrange runs before the transaction starts and merges lines in the passed object
            // itself, so the caller's object is changed even if the save fails later.
            obTrans.Rearrange();
            // Remove and Add both get the setting returned by StartTransaction rather than the
            // stored one, so their work is committed together.
            CYDETOR.Data.DBSetting setting = myDBSetting.StartTransaction();
            myInAddReplace = true;
            try
            {
                // Remove runs for the transaction's own source type and key before Add, inside the
                // same transaction.
                Remove(setting, obTrans.SourceType, obTrans.SourceKey);
                Add(setting, obTrans);
                // Commit is reached only when both steps finish; exceptions other than
                // SqlException propagate after the finally block has run.
                setting.Commit();
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                // A SqlException is passed to HandleSqlException; if that returns, the method ends
                // without a commit.
                CYDETOR.Data.DataError.HandleSqlException(sqlException);
            }
            finally
            {
                // The flag is reset and EndTransaction runs on every path, including after an
                // exception.
                myInAddReplace = false;
                setting.EndTransaction();
            }
        }

        public void Remove(string sourceType, long sourceKey)
        {
            // A direct removal runs on the stored setting, outside any transaction, with
            // myInAddReplace false.
            Remove(myDBSetting, sourceType, sourceKey);
        }

        /// <summary>
        /// The base Add and Remove do nothing; the subclass chosen by Create overrides them.
        /// </summary>
        protected virtual void Add(CYDETOR.Data.DBSetting dbSetting, OBTrans obTrans)
        {
        }

        protected virtual void Remove(CYDETOR.Data.DBSetting dbSetting, string sourceType, long sourceKey)
        {
        }

        /// <summary>
        /// Builds and stores an empty balance table. It must be called before AddOBalance, which
        /// uses myOBalanceTable directly.
        /// </summary>
        protected void CreateOBalanceTable()
        {
            System.Data.DataTable tableOBalance = new System.Data.DataTable();
            tableOBalance.Columns.Add("AccNo", typeof(string));
            tableOBalance.Columns.Add("ProjNo", typeof(string));
            tableOBalance.Columns.Add("DeptNo", typeof(string));
            tableOBalance.Columns.Add("DR", typeof(decimal));
            tableOBalance.Columns.Add("CR", typeof(decimal));
            tableOBalance.Columns.Add("HomeDR", typeof(decimal));
            tableOBalance.Columns.Add("HomeCR", typeof(decimal));
            // Primary key columns reject DBNull, so every AddOBalance row needs an account, a
            // project and a department value.
            tableOBalance.PrimaryKey = new System.Data.DataColumn[]
            {
                tableOBalance.Columns["AccNo"], 
                tableOBalance.Columns["ProjNo"], 
                tableOBalance.Columns["DeptNo"]
            };
            myOBalanceTable = tableOBalance;
        }

        protected void AddOBalance(string accNo, string projNo, string deptNo, decimal dr, decimal cr, decimal homeDR, decimal homeCR)
        {
            // Looks the row up by the three-part key, so repeated calls for one key accumulate
            // into a single row. Example: two calls for the same account, project and department
            // with dr 100 and then 50 leave DR 150.
            var row = myOBalanceTable.Rows.Find(new object[] { accNo, projNo, deptNo });
            if (row == null)
            {
                row = myOBalanceTable.NewRow();
                row["AccNo"] = accNo;
                row["ProjNo"] = projNo;
                row["DeptNo"] = deptNo;
                myOBalanceTable.Rows.Add(row);
            }
            // All four amounts are added to the row's current values, so a debit and a credit for
            // the same key are kept in separate columns rather than netted.
            row["DR"] = CYDETOR.Data.Convert.ToDecimal(row["DR"]) + dr;
            row["CR"] = CYDETOR.Data.Convert.ToDecimal(row["CR"]) + cr;
            row["HomeDR"] = CYDETOR.Data.Convert.ToDecimal(row["HomeDR"]) + homeDR;
            row["HomeCR"] = CYDETOR.Data.Convert.ToDecimal(row["HomeCR"]) + homeCR;
            row.EndEdit();
        }
    }
}
