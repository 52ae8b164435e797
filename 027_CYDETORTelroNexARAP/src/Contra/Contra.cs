/*
 * Holds one AR/AP contra document in memory as a DataSet. The document has a single master row
 * plus AR and AP knock-off tables that record which invoices and debit notes it settles.
 * ContraEntity wraps that master row: its property setters write straight into the row. A
 * ColumnChanged handler on the master table fills in currency data, recalculates local totals and
 * calls the "OnMasterColumnChanged" script method after every column change. The KnockOff methods
 * add, change or remove knock-off rows and then recompute the AR and AP knock-off totals on the
 * master row. ContraRecord and the event-argument classes give scripts a typed view of that same
 * master row.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using Localizer = CYDETOR.Localization.Localizer;

namespace CYDETOR.TelroNex.ARAP.Contra
{
    using Common;
	using TelroNex.Data;
	using TelroNex.Settings;
	using TelroNex.Authentication;
	using TelroNex.Scripting;
    
	/// <summary>
	/// Editable view of one contra document. It keeps references to the DataSet's tables rather
	/// than copies, so any change made here is made in the caller's DataSet.
	/// </summary>
	public class ContraEntity : BaseRecord
	{
		/// <summary>
		/// The whole DataSet passed to the constructor, returned unchanged by Data.
		/// </summary>
		private DataSet myData;
		/// <summary>
		/// The single master row (row 0 of "ARAPContra"). Every scalar property below reads or
		/// writes this row.
		/// </summary>
		private DataRow myContra;
		
		/// <summary>
		/// AR-side knock-off rows (document types "RI" and "RD"). Their Amount values add up to
		/// ARKnockoffAmt.
		/// </summary>
		private DataTable myARContraKnockOff;
		private DataTable myARContraKnockOffDetail;
        /// <summary>
        /// AP-side knock-off rows (document types "PB" and "PD"). Their Amount values add up to
        /// APKnockoffAmt.
        /// </summary>
        private DataTable myAPContraKnockOff;
        private DataTable myAPContraKnockOffDetail;
	    
        private DBSetting myDBSetting;
        private bool myIsKIV;

        /// <summary>
        /// Script object created for "ARAPContra". The column-change handler calls its
        /// "OnMasterColumnChanged" method after every master column change.
        /// </summary>
        internal ScriptObject myScriptObject;
        private GeneralSetting myGeneralSetting;
        private DecimalSetting myDecimalSetting;
        private UserAuthentication myUserAuthentication;
		
		public DataSet Data { get { return myData; } }
		public DataTable ARAPContraTable { get { return myContra.Table; } }
		
		public DataTable ARContraKnockOffTable { get { return myARContraKnockOff; } }
		public DataTable ARContraKnockOffDetailTable { get { return myARContraKnockOffDetail; } }
	
		public DataTable APContraKnockOffTable { get { return myAPContraKnockOff; } }
		public DataTable APContraKnockOffDetailTable { get { return myAPContraKnockOffDetail; } }
		
		
        /// <summary>
        /// True when DocDate is earlier than the fiscal year start date. For example, with a fiscal
        /// year starting on 1 Jan, a document dated 31 Dec of the year before is past.
        /// </summary>
        public bool IsPastContra
        {
            get
            {
                return DocDate.CompareTo(FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate) < 0;
            }
        }

        /// <summary>
        /// True only when FiscalYearStartDate &lt;= DocDate &lt; ActualDataStartDate. For example,
        /// with the year starting on 1 Jan and actual data starting on 1 Apr, 15 Feb gives true.
        /// Both 15 Apr and 31 Dec of the prior year give false.
        /// </summary>
        public bool IsYTDContra
        {
            get
            {
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                if (DocDate.CompareTo(fiscalYear.ActualDataStartDate) < 0)
                {
                    return DocDate.CompareTo(fiscalYear.FiscalYearStartDate) >= 0;
                }
                return false;
            }
        }

        private string myDocNoFormat = string.Empty;
        public string DocNoFormat
        {
            get { return myDocNoFormat; }
            set { myDocNoFormat = value; }
        }

        public bool IsKIV
        {
            get { return myIsKIV; }
            set { myIsKIV = value; }
        }

        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        public GeneralSetting GeneralSetting
        {
            get { return myGeneralSetting; }
        }

        public DecimalSetting DecimalSetting
        {
            get { return myDecimalSetting; }
        }

        public UserAuthentication UserAuthentication
        {
            get { return myUserAuthentication; }
        }

        /// <summary>
        /// Needs a DataSet with the tables "ARAPContra" (with at least one row),
        /// "ARContraKnockOff", "ARContraKnockOffDetail", "APContraKnockOff" and
        /// "APContraKnockOffDetail". Otherwise the indexers throw or return null here. Settings,
        /// authentication and the script object are fetched once per entity from dbSetting.
        /// </summary>
        internal ContraEntity(DataSet ds, DBSetting dbSetting) : base(ds.Tables["ARAPContra"].Rows[0])
		{
			myData = ds;

			myDBSetting = dbSetting;

            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myScriptObject = ScriptManager.CreateObject(dbSetting, "ARAPContra");
		    
			myContra = ds.Tables["ARAPContra"].Rows[0];
			myARContraKnockOff = ds.Tables["ARContraKnockOff"];
			myARContraKnockOffDetail = ds.Tables["ARContraKnockOffDetail"];
			myAPContraKnockOff = ds.Tables["APContraKnockOff"];
			myAPContraKnockOffDetail = ds.Tables["APContraKnockOffDetail"];

			// Subscribes the master-table handler so that later edits cascade into currency and
			// total updates. GainLossDate is made nullable because KnockOff stores DBNull.Value
			// when no knock-off date is given.
			myContra.Table.ColumnChanged += new DataColumnChangeEventHandler(ARAPContra_ColumnChanged);			if (myARContraKnockOff.Columns.Contains("GainLossDate")) myARContraKnockOff.Columns["GainLossDate"].AllowDBNull = true;
			if (myAPContraKnockOff.Columns.Contains("GainLossDate")) myAPContraKnockOff.Columns["GainLossDate"].AllowDBNull = true;

		}
		
		/// <summary>
		/// Knock-off by document number with no gain/loss date; it forwards with a null DBDateTime.
		/// </summary>
		public bool KnockOff(string docType, string docNo, decimal amount)
		{
			return KnockOff(docType, docNo, amount, (DBDateTime)DBNull.Value); 
		}
        /// <summary>
        /// Resolves docNo to a DocKey in the table that matches the type, then knocks off by key.
        /// Returns false, and changes nothing, when no row has that DocNo.
        /// </summary>
        public bool KnockOff(string docType, string docNo, decimal amount, DBDateTime knockOffDate)
        {
            const string RI = "RI";
            const string RD = "RD";
            const string PB = "PB";
            const string PD = "PD";

            // Table names: "RI" maps to ARInvoice, "RD" to ARDN, "PB" to APInvoice and "PD" to
            // APDN.
            string docPrefix = "";
            if (docType == RI) docPrefix = "ARInvoice";
            else if (docType == RD) docPrefix = "ARDN";
            else if (docType == PB) docPrefix = "APInvoice";
            else if (docType == PD) docPrefix = "APDN";

            object docKeyObj = myDBSetting.ExecuteScalar("SELECT DocKey FROM " + docPrefix + " WHERE DocNo=?", docNo);
            if (docKeyObj != null)
                KnockOff(docType, Convert.ToInt64(docKeyObj), amount, knockOffDate);

            return docKeyObj != null;
        }

        public void KnockOff(string docType, long docKey, decimal amount)
        {
            KnockOff(docType, docKey, amount, (DBDateTime)DBNull.Value);
        }
        /// <summary>
        /// Sets, changes or removes the knock-off of one document. A positive amount upserts the
        /// row; zero or a negative amount removes it. The amount is rounded to currency precision
        /// first, so 10.005 may be treated as 10.01 or 10.00 depending on the decimal setting.
        /// ARKnockoffAmt and APKnockoffAmt are recomputed after any real change.
        /// </summary>
        public void KnockOff(string docType, long docKey, decimal amount, DBDateTime knockOffDate)
        {
            amount = myDecimalSetting.RoundCurrency(amount);

            DataRow row = null;
            DataTable knockOffTable = null;

            const string RI = "RI";
            const string RD = "RD";
            const string PB = "PB";
            const string PD = "PD";

            // "RI" and "RD" choose the AR table; "PB" and "PD" choose the AP table.
            if (docType == RI || docType == RD)
                knockOffTable = myARContraKnockOff;
            else if (docType == PB || docType == PD)
                knockOffTable = myAPContraKnockOff;

            // Looks for an existing row for this document, including rows already marked deleted.
            // This lets a deleted knock-off be brought back instead of duplicated.
            foreach (DataRow koRow in knockOffTable.Rows)
            {
                // A deleted row's Current version cannot be read in ADO.NET, so the Original
                // version is used for deleted rows.
                string currDocType = koRow["KnockOffDocType", koRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                long currDocKey = Convert.ToInt64(koRow["KnockOffDocKey", koRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);
                if (currDocType == docType && currDocKey == docKey)
                {
                    row = koRow;
                    break;
                }
            }

            if (amount > decimal.Zero)
            {
                if (row != null)
                {
                    // RejectChanges restores the deleted row to its original values. Amount and
                    // GainLossDate are then overwritten below.
                    if (row.RowState == DataRowState.Deleted)
                    {
                        row.RejectChanges();
                    }
                    else
                    {
                        // No-op when both the amount and the date are unchanged. For example,
                        // calling with 100 and the same date twice leaves the row and the totals
                        // alone, and does not trip the Revalue check.
                        if (Convert.ToDecimal(row["Amount"]) == amount && Convert.ToDBDateTime(row["GainLossDate"]).Equals(knockOffDate))
                        {
                            return;
                        }
                        // A row flagged Revalue cannot have its amount or date changed. An
                        // AppException is thrown before any column is touched.
                        if (Convert.TextToBoolean(row["Revalue"])) throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.UnableChangeAmountRevaluedKO));
                    }

                }
                else
                {
                    row = knockOffTable.NewRow();
                    // A new knock-off gets a fresh global unique key from the registry and is
                    // linked to this contra's DocKey.
                    row["KnockOffKey"] = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                    row["DocKey"] = DocKey;

                    row["KnockOffDocType"] = docType;
                    row["KnockOffDocKey"] = docKey;

                    // The document number is only looked up for display. If the lookup returns
                    // null, KnockOffDocNo is left unset.
                    object docNo = null;
                    if (docType == RI)
                    {
                        docNo = myDBSetting.ExecuteScalar("Select DocNo From ARInvoice Where DocKey = ?", docKey);
                    }
                    else if (docType == RD)
                    {
                        docNo = myDBSetting.ExecuteScalar("Select DocNo From ARDN Where DocKey = ?", docKey);
                    }
                    else if (docType == PB)
                    {
                        docNo = myDBSetting.ExecuteScalar("Select DocNo From APInvoice Where DocKey = ?", docKey);
                    }
                    else if (docType == PD)
                    {
                        docNo = myDBSetting.ExecuteScalar("Select DocNo From APDN Where DocKey = ?", docKey);
                    }

                    if (docNo != null)
                        row["KnockOffDocNo"] = docNo;

                    // New knock-offs start with Revalue "F", so they stay editable and deletable
                    // here.
                    row["Revalue"] = "F"; 
                    knockOffTable.Rows.Add(row);
                }

                row["Amount"] = amount;
                // A knock-off date is stored as GainLossDate. Without one the column holds DBNull,
                // which the constructor allowed.
                if (knockOffDate.HasValue)
                {
                    row["GainLossDate"] = System.Convert.ToDateTime((DateTime)knockOffDate);
                }
                else
                {
                    row["GainLossDate"] = DBNull.Value;
                }
                UpdateKnockOffAmt();
            }
            else
            {
                // Removal only happens for a live row. A missing or already deleted row leaves
                // everything unchanged and the totals are not recomputed.
                if (row != null && row.RowState != DataRowState.Deleted)
                {
                    // Rows flagged Revalue cannot be removed. The exception is thrown before
                    // Delete.
                    if (Convert.TextToBoolean(row["Revalue"])) throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.UnableDeleteRevaluedKO));

                    row.Delete();
                    UpdateKnockOffAmt();
                }
            }
        }
		/// <summary>
		/// Recomputes both master knock-off totals from scratch, skipping deleted rows. For
		/// example, AR amounts 30 and 20 plus one deleted row of 50 give ARKnockoffAmt = 50.
		/// </summary>
		private void UpdateKnockOffAmt()
		{
			decimal total, totalAP;
			total = totalAP = 0m;

			foreach (DataRow row in myARContraKnockOff.Rows)
				if (row.RowState != DataRowState.Deleted)
					total += Convert.ToDecimal(row["Amount"]);

			foreach (DataRow row in myAPContraKnockOff.Rows)
				if (row.RowState != DataRowState.Deleted)
					totalAP += Convert.ToDecimal(row["Amount"]);

			myContra["ARKnockoffAmt"] = total;
			myContra["APKnockoffAmt"] = totalAP;
		}
        /// <summary>
        /// Marks every live AR and AP knock-off row as deleted, then recomputes the totals once.
        /// Revalue flags are not checked here, unlike KnockOff.
        /// </summary>
        public void ClearKnockOff()
        {
            // Rows are gathered first because deleting a row that was only added removes it from
            // Rows, which would break a foreach over the live collection.
            ArrayList rows = new ArrayList();
            foreach (DataRow row in myARContraKnockOff.Rows)
                if (row.RowState != DataRowState.Deleted) rows.Add(row);

            foreach (DataRow row in myAPContraKnockOff.Rows)
                if (row.RowState != DataRowState.Deleted) rows.Add(row);

            for (int i = 0; i < rows.Count; i++)
                ((DataRow)rows[i]).Delete();

            // Totals are left alone when there was nothing to delete.
            if (rows.Count > 0)
                UpdateKnockOffAmt();
        }
		
		/// <summary>
		/// Only a DataSet named exactly "ARAPContra" is accepted; the name match is case-sensitive.
		/// </summary>
		public bool CanImport(DataSet ds)
		{
			return ds.DataSetName == "ARAPContra";
		} 
		
		/// <summary>
		/// Case-insensitive membership test: "dockey" matches "DocKey".
		/// </summary>
		private bool IsExclude(string fieldName, string[] excludeFields)
		{
			for (int i = 0; i < excludeFields.Length; i ++)
				if (String.Compare(fieldName, excludeFields[i], true) == 0)
					return true;				
			return false;
		}
		
		/// <summary>
		/// Copies master columns from row 0 of another ARAPContra DataSet onto this document. Only
		/// columns that exist in both tables are copied, and any column in fieldNames is skipped.
		/// Each assigned column still goes through the ColumnChanged handler. Knock-off tables are
		/// not imported.
		/// </summary>
		public void ImportData(DataSet ds)
		{
			if (CanImport(ds))
			{
				try
				{
					// Keys, posting links, computed totals, cancel state, audit fields, source
					// fields and RevalueRate are never overwritten by an import.
					string[] fieldNames = new string[]
						{"DocKey", "GLTrxID", "DocNo", "DocDate", "ARLocalNetTotal", "APLocalNetTotal", "ARKnockOffAmt", "APKnockOffAmt", "Cancelled", "JEKey", "LastModified", "LastModifiedUserID", "CreatedTimeStamp", "CreatedUserID", "SourceType", "SourceKey", "RevalueRate"};
						
					DataTable targetTable = ds.Tables["ARAPContra"];
						
					if (targetTable != null)
					{
						DataRow targetRow = targetTable.Rows[0];
						myContra.BeginEdit();
						foreach (DataColumn col in targetTable.Columns)
						{
							if (ARAPContraTable.Columns.Contains(col.ColumnName) && !IsExclude(col.ColumnName, fieldNames) )
							{
								myContra[col.ColumnName] = targetRow[col.ColumnName];
							}	
						}
						myContra.EndEdit();
					}
				}
				catch (Exception)
				{
					//Unable to import
				}
			}	
		}
		
		/// <summary>
		/// Maps null to DBNull.Value so that clearing an optional column stores a database null.
		/// </summary>
		private object DBValue(object o)
		{
			if (o != null)
				return o;
			else
				return DBNull.Value;
		}
		
		public long DocKey {
			get { return Convert.ToInt64(myContra["DocKey"]); }
		}

		public DBInt64 GLTrxID {
			get { return Convert.ToDBInt64(myContra["GLTrxID"]); }
		}

		/// <summary>
		/// DocNo, DebtorCode, CreditorCode, TempAccNo, JournalType and CurrencyCode reject null or
		/// "" with ArgumentException. The optional text columns accept null and store DBNull.
		/// </summary>
		public string DocNo {
			get { return myContra["DocNo"].ToString(); }
			set 
			{ 
				if (value == null || value.Length == 0) throw new ArgumentException("DocNo is empty.");
				myContra["DocNo"] = value; 
			}
		}

		/// <summary>
		/// Setting a non-empty DebtorCode triggers the handler, which loads that debtor's currency
		/// code and rate.
		/// </summary>
		public string DebtorCode {
			get { return myContra["DebtorCode"].ToString(); }
			set 
			{ 
				if (value == null || value.Length == 0) throw new ArgumentException("DebtorCode is empty."); 
				myContra["DebtorCode"] = value; 
			}
		}

		public string CreditorCode {
			get { return myContra["CreditorCode"].ToString(); }
			set 
			{ 
				if (value == null || value.Length == 0) throw new ArgumentException("CreditorCode is empty.");
				myContra["CreditorCode"] = value; 
			}
		}

		public string TempAccNo {
			get { return myContra["TempAccNo"].ToString(); }
			set 
			{ 
				if (value == null || value.Length == 0) throw new ArgumentException("TempAccNo is empty."); 
				myContra["TempAccNo"] = value; 
			}
		}

		public string JournalType {
			get { return myContra["JournalType"].ToString(); }
			set 
			{ 
				if (value == null || value.Length == 0) throw new ArgumentException("JournalType is empty."); 
				myContra["JournalType"] = value; 
			}
		}

		public string Ref {
			get { return myContra["Ref"].ToString(); }
			set { myContra["Ref"] = DBValue(value); }
		}

		/// <summary>
		/// The setter keeps only the date part. Changing it may refresh CurrencyRate through the
		/// handler.
		/// </summary>
		public DateTime DocDate {
			get { return System.Convert.ToDateTime(myContra["DocDate"]); }
			set { myContra["DocDate"] = value.Date; }
		}

		public string Description {
			get { return myContra["Description"].ToString(); }
			set { myContra["Description"] = DBValue(value); }
		}

		public object ProjNo {
			get { return myContra["ProjNo"]; }
			set { myContra["ProjNo"] = DBValue(value); }
		}

		public object DeptNo {
			get { return myContra["DeptNo"]; }
			set { myContra["DeptNo"] = DBValue(value); }
		}

		public string CurrencyCode {
			get { return myContra["CurrencyCode"].ToString(); }
			set 
			{ 
				if (value == null || value.Length == 0) throw new ArgumentException("CurrencyCode is empty."); 
				myContra["CurrencyCode"] = value; 
			}
		}

		/// <summary>
		/// Stored rounded to the currency-rate precision. The handler then recalculates both local
		/// net totals.
		/// </summary>
		public decimal CurrencyRate
		{
			get { return Convert.ToDecimal(myContra["CurrencyRate"]); }
			set { myContra["CurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value); }
		}

		/// <summary>
		/// Stored rounded to currency precision. The handler then recalculates the local net totals
		/// as NetTotal * CurrencyRate.
		/// </summary>
		public decimal NetTotal
		{
			get { return Convert.ToDecimal(myContra["NetTotal"]); }
			set { myContra["NetTotal"] = myDecimalSetting.RoundCurrency(value); }
		}

		/// <summary>
		/// Read-only; it is kept equal to APLocalNetTotal by UpdateLocalNetTotal.
		/// </summary>
		public decimal ARLocalNetTotal {
			get { return Convert.ToDecimal(myContra["ARLocalNetTotal"]); }
		}

		public decimal APLocalNetTotal {
			get { return Convert.ToDecimal(myContra["APLocalNetTotal"]); }
		}

		/// <summary>
		/// Read-only; it is maintained by UpdateKnockOffAmt.
		/// </summary>
		public decimal ARKnockOffAmt {
			get { return Convert.ToDecimal(myContra["ARKnockoffAmt"]); }
		}

		public decimal APKnockOffAmt {
			get { return Convert.ToDecimal(myContra["APKnockoffAmt"]); }
		}

		/// <summary>
		/// "Cancelled" is a text flag turned into a bool by Convert.TextToBoolean.
		/// </summary>
		public bool Cancelled {
			get { return Convert.TextToBoolean(myContra["Cancelled"]); }
		}

		public object JEKey {
			get { return myContra["JEKey"]; }
		}

		public string Note {
			get { return myContra["Note"].ToString(); }
			set { myContra["Note"] = DBValue(value); }
		}

		/// <summary>
		/// A new ExternalLink wrapper over the "ExternalLink" column is created on every access.
		/// </summary>
		public ExternalLink ExternalLink {
			get { return new ExternalLink(myContra, "ExternalLink"); }
		}

		public DateTime LastModified {
			get { return System.Convert.ToDateTime(myContra["LastModified"]); }
		}

		public string LastModifiedUserID {
			get { return myContra["LastModifiedUserID"].ToString(); }
		}

		public DateTime CreatedTimeStamp {
			get { return System.Convert.ToDateTime(myContra["CreatedTimeStamp"]); }
		}

		public string CreatedUserID {
			get { return myContra["CreatedUserID"].ToString(); }
		}

		public string SourceType {
			get { return myContra["SourceType"].ToString(); }
			set { myContra["SourceType"] = DBValue(value); }
		}

		public object SourceKey {
			get { return myContra["SourceKey"]; }
			set { myContra["SourceKey"] = DBValue(value); }
		}
		
		public string RefNo2
		{
           get {return myContra["RefNo2"].ToString();}
           set {myContra["RefNo2"] = DBValue(value);} 
        }
		/// <summary>
		/// Case-insensitive string equality, used to match column names in the change handler.
		/// </summary>
		private bool StrEq(string str1, string str2)
		{
			return String.Compare(str1, str2, true) == 0;
		}

        /// <summary>
        /// Runs after any master column changes. Writes made here fire this handler again. For
        /// example, setting DebtorCode writes CurrencyRate, which then recalculates the local
        /// totals. The script hook runs for every column, including those written by this cascade.
        /// </summary>
        private void ARAPContra_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            string columnName = e.Column.ColumnName;

            if (StrEq(columnName, "DebtorCode"))
            {
                string debtorCode = myContra["DebtorCode"].ToString();
                if (debtorCode.Length > 0)
                {
                    // A debtor's (or creditor's) currency code and rate, looked up as of the
                    // current DocDate, replace the document's values.
                    ContraData contraData = ContraDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, DocDate);
                    myContra["CurrencyCode"] = contraData.CurrencyCode;
                    myContra["CurrencyRate"] = contraData.CurrencyRate;
                    // EndEdit commits any edit that is open on the master row after the cascaded
                    // writes.
                    myContra.EndEdit();
                }
            }
            else if (StrEq(columnName, "CreditorCode"))
            {
                string creditorCode = myContra["CreditorCode"].ToString();
                if (creditorCode.Length > 0)
                {
                    ContraData contraData = ContraDataAccess.Create(myDBSetting).GetCreditorData(creditorCode, DocDate);
                    myContra["CurrencyCode"] = contraData.CurrencyCode;
                    myContra["CurrencyRate"] = contraData.CurrencyRate;
                    myContra.EndEdit();
                }
            }
            else if (StrEq(columnName, "DocDate"))
            {
                // On a date change, only foreign-currency documents refresh their rate, using the
                // bank buy rate for the new date. A rate of zero or less from the lookup keeps the
                // old rate.
                if (CurrencyCode != myGeneralSetting.LocalCurrencyCode)
                {
                    DateTime docDate = (DateTime)myContra["DocDate"];
                    decimal currencyRate = Common.Currency.Create(myDBSetting).GetBankBuyRate(CurrencyCode, docDate);
                    if (currencyRate > decimal.Zero)
                    {
                        myContra["CurrencyRate"] = currencyRate;
                    }
                }
            }
            else if (StrEq(columnName, "NetTotal") || StrEq(columnName, "CurrencyRate"))
            {
                UpdateLocalNetTotal();
            }

            // The script receives the changed column name and a ContraRecord view of the master
            // row.
            ContraMasterColumnChangedEventArgs args = new ContraMasterColumnChangedEventArgs(e.Column.ColumnName,
                this, myDBSetting);
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] {args.GetType()}, new object[]{args});
            
        }

        /// <summary>
        /// Both local totals get the same value. For example, NetTotal 100 at CurrencyRate 4.25
        /// gives 425.00 for ARLocalNetTotal and APLocalNetTotal, after currency rounding.
        /// </summary>
        private void UpdateLocalNetTotal()
        {
            decimal amount = myDecimalSetting.RoundCurrency(this.NetTotal * this.CurrencyRate);

            myContra["ARLocalNetTotal"] = amount;
            myContra["APLocalNetTotal"] = amount;
            myContra.EndEdit();
        }
    }

    /// <summary>
    /// Immutable holder for a debtor or creditor lookup: name, currency code, rate and a documents
    /// table.
    /// </summary>
    public class ContraData
    {
        private string myCompanyName;
        private string myCurrencyCode;
        private decimal myCurrencyRate;
        private DataTable myDocuments;

        public string CompanyName { get { return myCompanyName; } }
        public string CurrencyCode { get { return myCurrencyCode; } }
        public decimal CurrencyRate { get { return myCurrencyRate; } }
        public DataTable Documents { get { return myDocuments; } }

        public ContraData(string companyName, string currencyCode, decimal currencyRate, DataTable documents)
        {
            myCompanyName = companyName;
            myCurrencyCode = currencyCode;
            myCurrencyRate = currencyRate;
            myDocuments = documents;
        }
    }

    /// <summary>
    /// Typed view over a contra master row, where nullable columns appear as DB wrapper types.
    /// Setters write straight into the wrapped row, so on an entity's row they fire that entity's
    /// ColumnChanged handler.
    /// </summary>
    public class ContraRecord : BaseRecord
    {
        private DBSetting myDBSetting;

        internal ContraRecord(DBSetting dbSetting, DataRow row) : base(row)
        {
            myDBSetting = dbSetting;
        }

        public long DocKey
        {
            get { return Convert.ToInt64(myRow["DocKey"]); }
        }

        public DBInt64 GLTrxID
        {
            get { return Convert.ToDBInt64(myRow["GLTrxID"]); }
        }

        public DBString DocNo
        {
            get { return Convert.ToDBString(myRow["DocNo"]); }
            set { myRow["DocNo"] = Convert.ToDBObject(value); }
        }

        public DBString DebtorCode
        {
            get { return Convert.ToDBString(myRow["DebtorCode"]); }
            set { myRow["DebtorCode"] = Convert.ToDBObject(value); }
        }

        public DBString CreditorCode
        {
            get { return Convert.ToDBString(myRow["CreditorCode"]); }
            set { myRow["CreditorCode"] = Convert.ToDBObject(value); }
        }

        public DBString TempAccNo
        {
            get { return Convert.ToDBString(myRow["TempAccNo"]); }
            set { myRow["TempAccNo"] = Convert.ToDBObject(value); }
        }

        public DBString JournalType
        {
            get { return Convert.ToDBString(myRow["JournalType"]); }
            set { myRow["JournalType"] = Convert.ToDBObject(value); }
        }

        public DBString Ref
        {
            get { return Convert.ToDBString(myRow["Ref"]); }
            set { myRow["Ref"] = Convert.ToDBObject(value); }
        }

        public DBDateTime DocDate
        {
            get { return Convert.ToDBDateTime(myRow["DocDate"]); }
            // Stores only the date part of a value that is present; a missing value becomes
            // DBNull.
            set { 
                if (value.HasValue)
                    myRow["DocDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    myRow["DocDate"] = DBNull.Value;
            }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }

        public DBString ProjNo
        {
            get { return Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = Convert.ToDBObject(value); }
        }

        public DBString DeptNo
        {
            get { return Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = Convert.ToDBObject(value); }
        }

        public DBString CurrencyCode
        {
            get { return Convert.ToDBString(myRow["CurrencyCode"]); }
            set { myRow["CurrencyCode"] = Convert.ToDBObject(value); }
        }

        public DBDecimal CurrencyRate
        {
            get { return Convert.ToDBDecimal(myRow["CurrencyRate"]); }
            // The rate and net total are rounded through the DecimalSetting for this DBSetting
            // before they are stored.
            set { myRow["CurrencyRate"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyRateDBObject(value); }
        }

        public DBDecimal NetTotal
        {
            get { return Convert.ToDBDecimal(myRow["NetTotal"]); }
            set { myRow["NetTotal"] = DecimalSetting.GetOrCreate(myDBSetting).RoundToCurrencyDBObject(value); }
        }

        public DBDecimal ARLocalNetTotal
        {
            get { return Convert.ToDBDecimal(myRow["ARLocalNetTotal"]); }
        }

        public DBDecimal APLocalNetTotal
        {
            get { return Convert.ToDBDecimal(myRow["APLocalNetTotal"]); }
        }

        public DBDecimal ARKnockOffAmt
        {
            get { return Convert.ToDBDecimal(myRow["ARKnockOffAmt"]); }
        }

        public DBDecimal APKnockOffAmt
        {
            get { return Convert.ToDBDecimal(myRow["APKnockOffAmt"]); }
        }

        public bool Cancelled
        {
            get { return Convert.TextToBoolean(myRow["Cancelled"]); }
        }

        public object JEKey
        {
            get { return myRow["JEKey"]; }
        }

        public DBString Note
        {
            get { return Convert.ToDBString(myRow["Note"]); }
            // A non-null note is stored as Arial rich text produced by the Rtf helper; a null note
            // is stored as a database null.
            set
            {
                if (value.HasValue)
                    myRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["Note"] = Convert.ToDBObject(value);
            }
        }

        public DBString ExternalLinkText
        {
            get { return Convert.ToDBString(myRow["ExternalLink"]); }
            set { myRow["ExternalLink"] = Convert.ToDBObject(value); }
        }

        public ExternalLink ExternalLink
        {
            get { return new ExternalLink(myRow, "ExternalLink"); }
        }

        public DBDateTime LastModified
        {
            get { return Convert.ToDBDateTime(myRow["LastModified"]); }
        }

        public DBString LastModifiedUserID
        {
            get { return Convert.ToDBString(myRow["LastModifiedUserID"]); }
        }

        public DBDateTime CreatedTimeStamp
        {
            get { return Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
        }

        public DBString CreatedUserID
        {
            get { return Convert.ToDBString(myRow["CreatedUserID"]); }
        }

        public DBString SourceType
        {
            get { return Convert.ToDBString(myRow["SourceType"]); }
            set { myRow["SourceType"] = Convert.ToDBObject(value); }
        }

        public object SourceKey
        {
            get { return myRow["SourceKey"]; }
            // SourceKey is stored as given, with no null-to-DBNull conversion.
            set { myRow["SourceKey"] = value; }
        }

        public DBString RefNo2
        {
            get { return Convert.ToDBString(myRow["RefNo2"]); }
            set { myRow["RefNo2"] = Convert.ToDBObject(value); }
        }
    }

   /// <summary>
   /// Base arguments for contra script events, bound to one entity and its DBSetting.
   /// </summary>
   [Serializable]
    public class ContraEventArgs
    {
        private ContraEntity myContra;
        private DBSetting myDBSetting;

        internal ContraEventArgs(ContraEntity contra, DBSetting dbSetting)
        {
            myContra = contra;
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Builds a new ContraRecord over the entity's master row on each access. Writes through it
        /// change the live document.
        /// </summary>
        public ContraRecord MasterRecord
        {
            get
            {
                return new ContraRecord(myDBSetting, myContra.ARAPContraTable.Rows[0]);
            }
        }
    }

   /// <summary>
   /// Arguments for a before-save event. AbortSave only raises the internal myAbort flag, and
   /// ErrorMessage carries the text to go with it.
   /// </summary>
   [Serializable]
    public class ContraBeforeSaveEventArgs : ContraEventArgs
    {
        internal bool myAbort = false;
        private string myErrorMessage = "";
      
        internal ContraBeforeSaveEventArgs(ContraEntity contra, DBSetting dbSetting) : base(contra, dbSetting)
        {
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortSave()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Arguments for a before-delete event. AbortDelete raises myAbort, and ErrorMessage holds the
    /// accompanying text.
    /// </summary>
    [Serializable]
    public class ContraBeforeDeleteEventArgs : ContraEventArgs
    {
        internal bool myAbort = false;
        private string myErrorMessage = "";
      
        internal ContraBeforeDeleteEventArgs(ContraEntity contra, DBSetting dbSetting) : base(contra, dbSetting)
        {
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Passed to "OnMasterColumnChanged"; ChangedColumnName is the column that fired the change.
    /// </summary>
    [Serializable]
    public class ContraMasterColumnChangedEventArgs : ContraEventArgs
    {
        private string myColumnName;

        internal ContraMasterColumnChangedEventArgs(string columnName, ContraEntity contra, DBSetting dbSetting)
            : base(contra, dbSetting)
        {
            myColumnName = columnName;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }
    }

    #region "ARAPContra Report Event Class"
    /// <summary>
    /// Arguments before a contra document is previewed, with the email/fax info and the document
    /// key. Print, preview and export all start allowed, and a handler may switch any of them off.
    /// </summary>
    public class BeforePreviewDocumentEventArgs
    {

        CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
        long myDocKey;
        bool myAllowPrint = true;
        bool myAllowPreview = true;
        bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
        }

        public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo
        {
            get { return myEmailAndFaxInfo; }
        }

        public long DocKey
        {
            get { return myDocKey; }
        }
        public bool AllowPrint
        {
            get { return myAllowPrint; }
            set { myAllowPrint = value; }
        }
        public bool AllowPreview
        {
            get { return myAllowPreview; }
            set { myAllowPreview = value; }
        }
        public bool AllowExport
        {
            get { return myAllowExport; }
            set { myAllowExport = value; }
        }


    }
    #endregion
}
