/*
 * Builds an unrealized foreign-currency revaluation inside a supplied DataSet: the constructor
 * binds the header row and the detail tables, and Revalue checks the date, then fills document,
 * lock and GL account rows. Outstanding AR/AP documents and non-local-currency balance sheet
 * accounts are valued at the bank buy or sell rate from the rate table. Each rounded gain or loss
 * is summed into the header's TotalGainLoss. Document generation overwrites that total and GL
 * generation adds to it, so the call order in Revalue matters. The public properties read and
 * write header fields directly on the first FCRevalue row.
 */
namespace CYDETOR.TelroNex.ForeignCurrencyRevaluation
{
    using CYDETOR.TelroNex.CommonAccounting;
    using System;
    using System.Data;

    public class ForeignCurrencyRevaluation
    {
        private ForeignCurrencyRevaluationCommand myCommand;
        private DataSet myDataSet;
        private DataTable myDocumentTable;
        private DataTable myLockTable;
        private DataTable myCurrencyRateTable;
        private DataTable myRevalueTable;
        private DataTable myGLAccountTable;
        /// <summary>
        /// Header row; every property and both total updates read or write this single row.
        /// </summary>
        private DataRow myRevalueRow;

        private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        /// <summary>
        /// The DataSet must already hold the five named tables and at least one FCRevalue row; an
        /// empty header table makes Rows[0] throw here.
        /// </summary>
        public ForeignCurrencyRevaluation(ForeignCurrencyRevaluationCommand cmd, DataSet ds)
        {
            this.myCommand = cmd;
            this.myDataSet = ds;
            this.myRevalueTable = ds.Tables["FCRevalue"];
            this.myDocumentTable = ds.Tables["FCRevalueDocument"];
            this.myLockTable = ds.Tables["FCRevalueLock"];
            this.myCurrencyRateTable = ds.Tables["FCRevalueRate"];
            this.myGLAccountTable = ds.Tables["FCRevalueGLAccount"];
            this.myRevalueRow = this.myRevalueTable.Rows[0];

            // GeneralSetting supplies date formatting for error messages and the local currency
            // code for the GL query; DecimalSetting supplies currency rounding.
            this.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myCommand.DBSetting);
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(cmd.DBSetting);
        }
        #region Public Properties
        public ForeignCurrencyRevaluationCommand Command
        {
            get
            {
                return this.myCommand;
            }
        }

        public DataTable RevalueTable
        {
            get
            {
                return this.myRevalueTable;
            }
        }

        public DataTable DocumentTable
        {
            get
            {
                return this.myDocumentTable;
            }
        }

        public DataTable CurrencyRateTable
        {
            get
            {
                return this.myCurrencyRateTable;
            }
        }

        public DataTable GLAccountTable
        {
            get
            {
                return this.myGLAccountTable;
            }
        }

        #region Internal Properties (For Revalue Data Source)
        /// <summary>
        /// Exposes the whole DataSet, header and detail tables together, to other code in the
        /// assembly.
        /// </summary>
        internal DataSet RevalueDataSet
        {
            get
            {
                return this.myDataSet;
            }
        }
        #endregion
        #endregion



        /// <summary>
        /// Validates the revaluation date, then fills the detail tables in a fixed order using the
        /// command's loaders and the current DocDate.
        /// </summary>
        public void Revalue()
        {
            DateTime revalueDate = this.DocDate;

            DataRow lastRevalueRow = myCommand.LoadLastFCRevalueRow();
            if (lastRevalueRow != null)
            {
                DateTime prevRevalueDate = CYDETOR.Data.Convert.ToDateTime(lastRevalueRow["DocDate"]);
                // The comparison is strict, so a date equal to the last revaluation's date is
                // rejected; for example, a previous revaluation on 31 March blocks another one on
                // 31 March.
                if (revalueDate <= prevRevalueDate)
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_RevaluationDateMustLaterThanPrevious, myGeneralSetting.FormatDate(prevRevalueDate)));
            }

            // Here the comparison allows equality: the fiscal year's actual data start date itself
            // is accepted.
            if (revalueDate < this.myCommand.myFiscalYear.ActualDataStartDate)
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_RevaluationDateMustGreaterThanActualDate, myGeneralSetting.FormatDate(this.myCommand.myFiscalYear.ActualDataStartDate)));

            // Documents must run before the GL accounts, because GenerateRevalueDocument assigns
            // TotalGainLoss and GenerateRevalueGLAccount adds to it; reversed, the GL total would
            // be overwritten. Lock rows never touch the total.
            DataTable sourceTable = myCommand.LoadOutstandingARAPFCTransaction(revalueDate);
            GenerateRevalueDocument(sourceTable);

            sourceTable = myCommand.LoadARAPLockTransaction(revalueDate);
            GenerateRevalueLock(sourceTable);

            GenerateRevalueGLAccount();
        }

        /// <summary>
        /// Finds the currency's row in the rate table with a DataTable.Select filter, passing the
        /// code through ToSingleQuoteString before embedding it. Only the first match is used, and
        /// no match throws the invalid-currency error. The buy rate applies to AR documents and
        /// non-negative GL balances.
        /// </summary>
        private decimal GetBankBuyRate(string currencyCode)
        {
            DataRow[] arr = myCurrencyRateTable.Select("CurrencyCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(currencyCode) + "'");
            if (arr.Length > 0)
                return CYDETOR.Data.Convert.ToDecimal(arr[0]["BankBuyRate"]);
            else
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_InvalidCurrencyCode));
        }

        /// <summary>
        /// Same lookup as GetBankBuyRate but returns BankSellRate; it applies to every non-AR
        /// category and to negative GL balances.
        /// </summary>
        private decimal GetBankSellRate(string currencyCode)
        {
            DataRow[] arr = myCurrencyRateTable.Select("CurrencyCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(currencyCode) + "'");
            if (arr.Length > 0)
                return CYDETOR.Data.Convert.ToDecimal(arr[0]["BankSellRate"]);
            else
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_InvalidCurrencyCode));
        }

        /// <summary>
        /// Adds one document detail row and returns its gain or loss, which is round(outstanding ×
        /// (bank rate − document rate)). For example, 1,000 outstanding at a document rate of 4.20
        /// with a bank rate of 4.25 gives 50, and a bank rate of 4.10 gives −100.
        /// </summary>
        private decimal AddRevalueDocument(string category, string docType, long docKey, DateTime docDate, string docNo, string accNo, string companyName, string currencyCode, decimal currencyRate, decimal outstanding, object projNo, object deptNo)
        {
            DataRow row = myDocumentTable.NewRow();

            // Each detail row takes a fresh key from the registry counter, and FCRevalueKey ties
            // it to the header.
            row["DtlKey"] = myCommand.myDBReg.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["FCRevalueKey"] = myCommand.myFCRevalueKey;
            row["Category"] = category;
            row["DocType"] = docType;
            row["DocKey"] = docKey;
            row["DocDate"] = docDate;
            row["DocNo"] = docNo;
            row["AccNo"] = accNo;
            row["CompanyName"] = companyName;
            row["CurrencyCode"] = currencyCode;

            decimal bankRate;
            // Only the AR category uses the buy rate; any other category string falls through to
            // the sell rate.
            if (category == CYDETOR.TelroNex.Document.DocumentCategory.AR)
                bankRate = GetBankBuyRate(currencyCode);
            else
                bankRate = GetBankSellRate(currencyCode);
            row["RevalueRate"] = bankRate;
            row["CurrencyRate"] = currencyRate;
            row["Outstanding"] = outstanding;
            decimal revalue = this.myDecimalSetting.RoundCurrency(outstanding * (bankRate - currencyRate));
            row["GainLoss"] = revalue;
            row["ProjNo"] = projNo;
            row["DeptNo"] = deptNo;

            row.EndEdit();

            myDocumentTable.Rows.Add(row);

            // The rounded amount is returned, so the header total is a sum of rounded lines.
            return revalue;
        }

        /// <summary>
        /// Creates one document row per outstanding transaction and stores the sum as the header
        /// total; an empty source table sets the total to 0.
        /// </summary>
        private void GenerateRevalueDocument(DataTable table)
        {
            decimal totalGainLoss = 0m;

            foreach (DataRow row in table.Rows)
            {
                long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                DateTime docDate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
                decimal currencyRate = CYDETOR.Data.Convert.ToDecimal(row["CurrencyRate"]);
                decimal outstanding = CYDETOR.Data.Convert.ToDecimal(row["Outstanding"]);
                decimal revalue = AddRevalueDocument(row["Category"].ToString(), row["DocType"].ToString(), docKey, 
                    docDate, row["DocNo"].ToString(), row["AccNo"].ToString(), row["CompanyName"].ToString(), 
                    row["CurrencyCode"].ToString(), currencyRate, outstanding, row["ProjNo"], row["DeptNo"]);
                totalGainLoss += revalue;
            }

            // Assignment, not addition, so any earlier total on the header row is replaced.
            myRevalueRow["TotalGainLoss"] = totalGainLoss;
            myRevalueRow.EndEdit();
        }

        /// <summary>
        /// Revalues one GL account: the new home balance is round(bank rate × foreign balance), and
        /// the gain or loss is that minus the existing local balance. For example, a balance of
        /// 2,000 carried at 8,400 with a buy rate of 4.25 gives 8,500 and a gain of 100.
        /// </summary>
        private decimal AddRevalueGLAccount(string accNo, string currencyCode, CYDETOR.TelroNex.GL.Money balance)
        {
            DataRow row = myGLAccountTable.NewRow();

            row["DtlKey"] = myCommand.myDBReg.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["FCRevalueKey"] = myCommand.myFCRevalueKey;
            row["AccNo"] = accNo;
            row["CurrencyCode"] = currencyCode;

            decimal bankRate;
            // A zero balance takes the buy rate; it then revalues to 0, so any remaining local
            // value comes back as a gain or loss of −LocalValue.
            if (balance.Value >= 0)
                bankRate = GetBankBuyRate(currencyCode);
            else
                bankRate = GetBankSellRate(currencyCode);
            row["RevalueRate"] = bankRate;
            row["Balance"] = balance.Value;
            row["HomeBalance"] = balance.LocalValue;
            decimal newHomeBalance = this.myDecimalSetting.RoundCurrency(bankRate * balance.Value);
            row["NewHomeBalance"] = newHomeBalance;
            decimal gainLoss = newHomeBalance - balance.LocalValue;
            row["GainLoss"] = gainLoss;

            row.EndEdit();

            myGLAccountTable.Rows.Add(row);

            return gainLoss;
        }

        /// <summary>
        /// Selects balance sheet accounts whose currency differs from the local one, the ?
        /// parameter being bound to the local currency code. Any account that appears as another
        /// account's parent is excluded, as are the listed special account types. Each account's
        /// balance up to DocDate is then revalued, with accounts handled in account number order.
        /// </summary>
        private void GenerateRevalueGLAccount()
        {
            string sql = @"SELECT A.AccNo, A.Description, A.CurrencyCode FROM GLMast A, AccType B 
                WHERE A.CurrencyCode<>? AND A.AccType=B.AccType AND B.IsBSType='T' AND A.AccNo NOT IN 
                (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) 
                AND ((A.SpecialAccType IS NULL) OR (A.SpecialAccType NOT IN ('SDR', 'SCR', 'SDC', 'SCC'))) ORDER BY A.AccNo";
            DataTable table = this.myCommand.DBSetting.GetDataTable(sql, false, this.myGeneralSetting.LocalCurrencyCode);

            CYDETOR.TelroNex.GL.AccountBalance accBalance = CYDETOR.TelroNex.GL.AccountBalance.Create(myCommand.DBSetting);

            decimal totalGainLoss = 0m;

            foreach (DataRow row in table.Rows)
            {
                CYDETOR.TelroNex.GL.Money balance = accBalance.GetUpToDateBalance(row["AccNo"].ToString(), this.DocDate);
                decimal gainLoss = this.AddRevalueGLAccount(row["AccNo"].ToString(), row["CurrencyCode"].ToString(), balance);
                totalGainLoss += gainLoss;
            }

            // Adds the GL total to the document total already on the header row.
            myRevalueRow["TotalGainLoss"] = CYDETOR.Data.Convert.ToDecimal(myRevalueRow["TotalGainLoss"]) + totalGainLoss;
            myRevalueRow.EndEdit();
        }

        /// <summary>
        /// Records a lock row with a locked document's previous revaluation amount and rate.
        /// RevalueRate is filled only when the currency code is non-empty, using the buy rate for
        /// AR and the sell rate otherwise.
        /// </summary>
        private void AddLock(string category, string objType, long objKey, object prevRevalue, object prevRevalueRate, string currencyCode)
        {
            DataRow row = myLockTable.NewRow();

            row["DtlKey"] = myCommand.myDBReg.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["FCRevalueKey"] = myCommand.myFCRevalueKey;
            row["ObjType"] = objType;
            row["ObjKey"] = objKey;
            row["PrevRevalue"] = prevRevalue;
            row["PrevRevalueRate"] = prevRevalueRate;
            if (currencyCode.Length > 0)
            {
                if (category == CYDETOR.TelroNex.Document.DocumentCategory.AR)
                    row["RevalueRate"] = GetBankBuyRate(currencyCode);
                else
                    row["RevalueRate"] = GetBankSellRate(currencyCode);
            }
            row.EndEdit();

            myLockTable.Rows.Add(row);
        }

        /// <summary>
        /// Creates one lock row per source transaction; unlike the other generators it does not
        /// change TotalGainLoss.
        /// </summary>
        private void GenerateRevalueLock(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                AddLock(row["Category"].ToString(), row["DocType"].ToString(), docKey, row["Revalue"], row["RevalueRate"], row["CurrencyCode"].ToString());
            }
        }

        #region Public Database Properties
        #region Read Only
        /// <summary>
        /// Read from the header row; the detail rows instead take their FCRevalueKey from the
        /// command.
        /// </summary>
        public long FCRevalueKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myRevalueRow["FCRevalueKey"]);
            }
        }
        public CYDETOR.Data.DBInt64 GLTrxID
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBInt64(this.myRevalueRow["GLTrxID"]);
            }
        }
        #endregion
        public string DocNo
        {
            get
            {
                return myRevalueRow["DocNo"].ToString();
            }
            set
            {
                myRevalueRow["DocNo"] = value;
            }
        }
        public DateTime DocDate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDateTime(myRevalueRow["DocDate"]);
            }
            set
            {
                // Only the date part is stored, so the date checks in Revalue and the balance
                // lookup compare whole days on this side.
                myRevalueRow["DocDate"] = value.Date;
            }
        }

        public CYDETOR.Data.DBString UnrealizedGainAccount
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRevalueRow["UnrealizedGainAccount"]);
            }
            set
            {
                myRevalueRow["UnrealizedGainAccount"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString UnrealizedLossAccount
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRevalueRow["UnrealizedLossAccount"]);
            }
            set
            {
                myRevalueRow["UnrealizedLossAccount"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString GainLossJournalType
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRevalueRow["GainLossJournalType"]);
            }
            set
            {
                myRevalueRow["GainLossJournalType"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBString Description
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRevalueRow["Description"]);
            }
            set
            {
                myRevalueRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }
        public CYDETOR.Data.DBString Note
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRevalueRow["Note"]);
            }
            set
            {
                // A present note is converted to Arial rich text before it is stored; an absent
                // one goes through ToDBObject.
                if (value.HasValue)
                    myRevalueRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                else
                    myRevalueRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Written only by the generate methods during Revalue; before that it returns whatever the
        /// header row already holds.
        /// </summary>
        public decimal TotalGainLoss
        {
            get
            {
                return CYDETOR.Data.Convert.ToDecimal(myRevalueRow["TotalGainLoss"]);
            }
        }

        public bool UseSingleGainLossAccount
        {
            get
            {
                return CYDETOR.Data.Convert.TextToBoolean(myRevalueRow["UseSingleGainLossAccount"]);
            }
            set
            {
                // The column holds text, so the flag is stored through BooleanToText and read back
                // with TextToBoolean.
                myRevalueRow["UseSingleGainLossAccount"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }
        #endregion
    }
}
