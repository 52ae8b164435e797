/*
 * Holds one journal entry as a DataSet whose "Master" table supplies the single header row and
 * whose "Detail" table holds the lines, and keeps tax and total columns in step as either table is
 * edited. The constructor hooks column and row events on both tables. Those handlers fill
 * defaults, clear the opposite debit or credit side, look up tax types and account rates, and call
 * RecalculateNetTotal, which rewrites per-line tax and total columns and the header totals. Save
 * validates dates, balance, rates and every line, stamps audit fields and passes the document to
 * JournalEntryCommand.SaveData. The mode in myAction moves between View, New and Edit, and most
 * editing methods refuse View; nesting counters let callers suspend event handling, recalculation
 * or the capital-goods prompt during bulk changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Xml;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	/// <summary>
	/// Document object for one journal entry: header fields are read and written through the base
	/// record bound to the Master row, line rows are reached through GetValidDetailRows and
	/// JournalEntryDetail wrappers, and the import and export members serve IImportExport.
	/// </summary>
	public class JournalEntry : JournalEntryCommonMasterRecord, CYDETOR.TelroNex.Document.IImportExport
	{
		#region Private Members

		/// <summary>
		/// Current document number format name; it is only changed through DocNoFormatName, which
		/// notifies SetDocNoFormatEvent before storing the new value.
		/// </summary>
		private string myDocNoFormatName = "";
		/// <summary>
		/// Shared with JournalEntryCommand (internal); it holds the Master and Detail tables and,
		/// when present, the ShadowMaster copy that IsModified compares against.
		/// </summary>
		internal DataSet myDataSet;
		/// <summary>
		/// Current mode. Save and Cancel return it to View, Edit moves View to Edit, and AddDetail,
		/// DeleteDetail, ClearDetails and the imports throw while it is View.
		/// </summary>
		private JournalEntryAction myAction;
		private JournalEntryCommand myCommand;
		private DataTable myMasterTable;
		private DataTable myDetailTable;
		/// <summary>
		/// Nesting counter checked only by myDetailTable_ColumnChanged; it is raised while that
		/// handler writes sibling columns of the same row, so those writes return at once instead
		/// of re-running the DR/CR clearing or the script hook.
		/// </summary>
		private int myColumnChangeEventCounter;
        /// <summary>
        /// Rebuilt on every Save by CreateProjectDepartmentBalanceTable; one row per ProjNo/DeptNo
        /// pair with the summed line TotalDR and TotalCR, used for the per-project/department
        /// balance check.
        /// </summary>
        private DataTable myProjDeptBalanceTable;
        /// <summary>
        /// Passed to GetTaxTrans and SaveData during Save; it also decides whether the
        /// debtor/creditor zero ToAccountRate check runs for entries that carry a SourceType.
        /// </summary>
        private bool myPostGLAndTaxTrans = false;
        /// <summary>
        /// Public nesting counter: while above zero both the master and the detail ColumnChanged
        /// handlers return immediately, including their script hooks.
        /// </summary>
        private int myDisableColumnChangedCounter;
        /// <summary>
        /// While above zero RecalculateNetTotal returns without doing anything;
        /// EnableCalculateNetTotal recalculates once the counter falls back to zero.
        /// </summary>
        private int myDisableCalculateNetTotalCounter;
        internal ScriptObject myScriptObject;
        private object myUserData;
        /// <summary>
        /// True only inside ClearDetails, so RowDeleted does not recalculate once per deleted line;
        /// ClearDetails recalculates once at the end.
        /// </summary>
        private bool myIsClearDetails;
        /// <summary>
        /// When true, Save leaves LastModified and LastModifiedUserID as they are for an edited
        /// document; a New document is stamped regardless.
        /// </summary>
        private bool myKeepLastModifiedInfo = false;
        /// <summary>
        /// Read once from the registry in the constructor and not refreshed, so a registry change
        /// takes effect only for newly created document objects.
        /// </summary>
        private bool myUseTaxType;
        /// <summary>
        /// Records that line tax types were cleared, or are due to be cleared, because tax logic is
        /// not allowed for the current date; when a later DocDate or TaxDate change allows it
        /// again, the user is asked whether to apply default tax codes.
        /// </summary>
        private bool myIsClearTaxType;
        /// <summary>
        /// Set by myMasterTable_ColumnChanging when a proposed DocDate crosses a boundary reported
        /// by GSTHelper.IsGSTZeroRateCrossDate, and consumed and reset by the DocDate branch of
        /// myMasterTable_ColumnChanged.
        /// </summary>
        private bool myIsGSTZeroRateCrossDate;
        /// <summary>
        /// Nesting counter: while above zero ConfirmApplyCapitalGoodsTaxCode approves every tax
        /// code without checking or raising its event; ImportFromTabDelimitedText raises it around
        /// adding lines.
        /// </summary>
        private int myApplyCapitalGoodsTaxCodeCounter;
        protected UserAuthentication myUserAuthentication;

        #endregion

        /// <summary>
        /// Asked by ConfirmApplyDefaultTaxCode; with no subscriber, default tax codes are never
        /// applied after a date change re-enables tax logic.
        /// </summary>
        public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;
        /// <summary>
        /// Its return value decides whether a line keeps a tax type whose capital-goods status
        /// disagrees with the account; with no subscriber the tax type is kept.
        /// </summary>
        public event ConfirmApplyCapitalGoodsTaxCodeEventHandler ConfirmApplyCapitalGoodsTaxCodeEvent;
        /// <summary>
        /// The entry window listens to these to stop and restart its undo capture while the
        /// document changes many detail rows at once (PauseUndo, ResumeUndo), as the invoicing
        /// documents do.
        /// </summary>
        public event CYDETOR.Application.PauseUndoDelegate PauseUndoEvent;
        public event CYDETOR.Application.ResumeUndo2Delegate ResumeUndoEvent;

        /// <summary>
        /// Both undo helpers only forward to their events and do nothing when no listener is
        /// attached.
        /// </summary>
        public void PauseUndo()
        {
            if (PauseUndoEvent != null)
                PauseUndoEvent();
        }

        public void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
        {
            if (ResumeUndoEvent != null)
                ResumeUndoEvent(captureChanges, keepCurrentChanges);
        }
        /// <summary>
        /// Raised by the DocNoFormatName setter with the new name before the field is updated.
        /// </summary>
        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;
        /// <summary>
        /// Raised by RunAfterSaveEvent before the script's AfterSave method runs.
        /// </summary>
        public event AfterSaveEventHandler AfterSave;
        /// <summary>
        /// Static, so one subscription applies to every journal entry; CheckForAction calls it only
        /// for source types it does not handle itself, and a subscriber blocks the action by
        /// throwing.
        /// </summary>
        public static event CheckForActionDelegate OnCheckForAction;

        /// <summary>
        /// Binds the base record to the first Master row, so the DataSet must contain a "Master"
        /// table with at least one row and a "Detail" table before this runs.
        /// </summary>
        internal JournalEntry(JournalEntryCommand command, DataSet aDataSet, JournalEntryAction action)
            : base(command.DBSetting, aDataSet.Tables["Master"].Rows[0])
		{
			myCommand = command;
			myDataSet = aDataSet;
			myAction = action;
            // Script object for the "JE" document type; the column-changed, new-line and
            // after-save hooks are run through it.
            myScriptObject = ScriptManager.CreateObject(command.DBSetting, "JE");

            myMasterTable = myDataSet.Tables["Master"];
            myDetailTable = myDataSet.Tables["Detail"];
            myColumnChangeEventCounter = 0;
            // Master ColumnChanging is needed alongside ColumnChanged because only there is the
            // old DocDate still readable for the zero-rate boundary check.
            myMasterTable.ColumnChanging += new DataColumnChangeEventHandler(myMasterTable_ColumnChanging);
			myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(myMasterTable_ColumnChanged);
			myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);
			myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(myDetailTable_ColumnChanged);
			myDetailTable.RowDeleted += new DataRowChangeEventHandler(myDetailTable_RowDeleted);
            myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);

            // Supplies the login check in Save, LoginUserID for the audit stamp, and the default
            // project and department for new lines.
            myUserAuthentication = UserAuthentication.GetOrCreate(command.DBSetting);

            DBRegistry r = DBRegistry.Create(command.DBSetting);
            myUseTaxType = r.GetBoolean(new UseTaxType());

            // Starts true when tax types are in use but the current dates fall outside the allowed
            // period, so a later date change into that period prompts for default codes;
            // IsAllowRunTaxType reads the row's dates as they are at construction.
            myIsClearTaxType = (myUseTaxType && !IsAllowRunTaxType);
        }

        /// <summary>
        /// Returns false for any listed name, compared without regard to case (so "totaldr" is
        /// refused), and true otherwise; ImportFromDataSet uses it so keys, document number, dates,
        /// audit stamps, source link and computed totals of the target document are not
        /// overwritten.
        /// </summary>
        public static bool CanCopyMasterField(string columnName)
        {
            string[] ss = new string[] 
            {
                "DocKey",
                "GLTrxID",
                "DocNo",
                "DocDate",
                "TaxDate",
                "TotalDR",
                "TotalCR",
                "PrintCount",
                "Cancelled",
                "LastModified",
                "LastModifiedUserID",
                "CreatedTimeStamp",
                "CreatedUserID",
                "LastUpdate",
                "SourceType",
                "SourceKey",
                "TotalDRExTax",
                "TotalCRExTax",
                "LocalTotalDRExTax",
                "LocalTotalCRExTax",
                "LocalTaxDR",
                "LocalTaxCR",
                "LocalTaxableDR",
                "LocalTaxableCR",
                "TaxCurrencyTaxDR",
                "TaxCurrencyTaxCR",
                "TaxCurrencyTaxableDR",
                "TaxCurrencyTaxableCR"
            };
            // Linear scan over a fixed list of 28 names on every call; an empty or unknown column
            // name falls through and returns true.
            foreach (string s in ss)
            {
                if (string.Compare(s, columnName, true) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Refuses DtlKey, DocKey, Seq and the local and tax-currency tax columns: AddDetail
        /// assigns the first three, and RecalculateNetTotal rewrites the tax columns after import.
        /// </summary>
        public static bool CanCopyDetailField(string columnName)
        {
            string[] ss = new string[] 
            {
                "DtlKey",
                "DocKey",
                "Seq",
                "LocalTaxDR",
                "LocalTaxCR",
                "LocalTaxableDR",
                "LocalTaxableCR",
                "TaxCurrencyTaxDR",
                "TaxCurrencyTaxCR",
                "TaxCurrencyTaxableDR",
                "TaxCurrencyTaxableCR"
            };
            foreach (string s in ss)
            {
                if (string.Compare(s, columnName, true) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        #region Public Properties

        public object UserData
        {
            get { return myUserData; }
            set { myUserData = value; }
        }

        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        /// <summary>
        /// Setting the name raises SetDocNoFormatEvent first, so a listener sees the new value
        /// while DocNoFormatName still returns the old one.
        /// </summary>
        public string DocNoFormatName
        {
            get { return myDocNoFormatName; }
            set
            {
                if (SetDocNoFormatEvent != null)
                {
                    SetDocNoFormatEvent(value);
                }
                myDocNoFormatName = value;
            }
        }

        /// <summary>
        /// Same row as the first row of DataTableMaster, since the constructor binds the base
        /// record to it.
        /// </summary>
        public DataRow MasterRow
        {
			get { return myRow; }
		}

		public DataTable DataTableMaster
		{
			get { return myMasterTable; }
		}

		public DataTable DataTableDetail
		{
			get { return myDetailTable; }
		}

		public DataSet JournalEntryDataSet
		{
			get { return myDataSet;	}
		}

		/// <summary>
		/// Runs a Select over the detail table on every read and counts only rows not marked
		/// deleted.
		/// </summary>
		public int DetailCount
		{
            get { return GetValidDetailRows().Length; }
		}

        public JournalEntryAction Action
        {
            get { return myAction; }
        }

		public JournalEntryCommand Command
		{
			get { return myCommand; }
		}

        public bool PostGLAndTaxTrans
        {
            get { return myPostGLAndTaxTrans; }
            set { myPostGLAndTaxTrans = value; }
        }

        public bool KeepLastModifiedInfo
        {
            get { return myKeepLastModifiedInfo; }
            set { myKeepLastModifiedInfo = value; }
        }

        /// <summary>
        /// Returns true unless the tax base currency is MYR and the registry option is 0; then it
        /// is true only when TaxDate, or DocDate when TaxDate is empty, falls on or after the first
        /// day of the month given by the GSTStartDate setting.
        /// </summary>
        public bool IsAllowRunTaxType
        {
            get
            {
                if (myCommand.myTaxBaseCurrencyCode == "MYR")
                {
                    DBRegistry r = DBRegistry.Create(myCommand.DBSetting);
                    int i = r.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption());
                    if (i == 0)
                    {
                        string ss = r.GetString(new GSTStartDate());
                        // An empty setting falls back to a fixed start value written in the same
                        // yyyyMMdd form.
                        if (ss == "")
                        {
                            ss = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
                        }
                        // Only the year and month are parsed from the yyyyMMdd text and the day is
                        // forced to 1, so any date within the start month counts as allowed from
                        // its first day.
                        DateTime dt = new DateTime(CYDETOR.Data.Convert.ToInt32(ss.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(ss.Substring(4, 2)), 1);
                        if (!this.TaxDate.HasValue)
                        {
                            return ((DateTime)this.DocDate).CompareTo(dt) >= 0;
                        }
                        else
                        {
                            return ((DateTime)this.TaxDate).CompareTo(dt) >= 0;
                        }
                    }
                }
                return true;
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Creates a fresh, empty table on every call, so totals from an earlier Save never carry
        /// over.
        /// </summary>
        private void CreateProjectDepartmentBalanceTable()
        {
            myProjDeptBalanceTable = new DataTable();
            myProjDeptBalanceTable.Columns.Add("ProjNo", Type.GetType("System.String"));
            myProjDeptBalanceTable.Columns.Add("DeptNo", Type.GetType("System.String"));
            myProjDeptBalanceTable.Columns.Add("TotalDR", Type.GetType("System.Decimal"));
            myProjDeptBalanceTable.Columns.Add("TotalCR", Type.GetType("System.Decimal"));
        }

        /// <summary>
        /// Adds to the row whose ProjNo and DeptNo match by ToString, which makes DBNull and an
        /// empty string fall into the same group; lines (P1, D1, 100, 0) and (P1, D1, 0, 100)
        /// collapse into one row holding 100 and 100.
        /// </summary>
        private void AddProjectDepartment(object projNo, object deptNo, decimal totalDR, decimal totalCR)
        {
            foreach (DataRow row in myProjDeptBalanceTable.Rows)
            {
                if (row["ProjNo"].ToString() == projNo.ToString() && row["DeptNo"].ToString() == deptNo.ToString())
                {
                    row["TotalDR"] = Convert.ToDecimal(row["TotalDR"]) + totalDR;
                    row["TotalCR"] = Convert.ToDecimal(row["TotalCR"]) + totalCR;
                    row.EndEdit();
                    return;
                }
            }
            DataRow newRow = myProjDeptBalanceTable.NewRow();
            newRow["ProjNo"] = projNo;
            newRow["DeptNo"] = deptNo;
            newRow["TotalDR"] = totalDR;
            newRow["TotalCR"] = totalCR;
            myProjDeptBalanceTable.Rows.Add(newRow);
        }

        /// <summary>
        /// Balanced when no group has TotalDR different from TotalCR; an empty table counts as
        /// balanced.
        /// </summary>
        private bool IsProjectDepartmentBalance()
        {
            return myProjDeptBalanceTable.Select("TotalDR <> TotalCR").Length == 0;
        }

        /// <summary>
        /// Entries produced by other modules are identified by SourceType and must be changed in
        /// their source document, so each listed type throws its own exception naming the action;
        /// "GI" entries still allow "edit", and any other type is passed to OnCheckForAction.
        /// </summary>
        private void CheckForAction(string action)
        {
			if (SourceType.ToString() == "RC")
            {
                throw new DoInARCNException(action);
			}
            else if (SourceType.ToString() == "RD")
            {
                throw new DoInARDNException(action);
            }
            else if (SourceType.ToString() == "PC")
            {
                throw new DoInAPCNException(action);
            }
            else if (SourceType.ToString() == "PD")
            {
                throw new DoInAPDNException(action);
            }
            else if (SourceType.ToString() == "CT")
            {
                throw new DoInARAPContraException(action);
            }
            else if (SourceType.ToString() == "FR")
            {
                throw new DoInForeignCurrencyRevaluationException(action);
            }
            else if (SourceType.ToString() == "UR")
            {
                throw new DoInUnrealizedGainLossException(action);
            }
            else if (SourceType.ToString() == "GI" && action != "edit")
            {
                throw new DoInGiftRuleException(action);
            }
            else if (OnCheckForAction != null)
            {
                OnCheckForAction(SourceType.ToString(), action);
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// These three only choose the action text passed to CheckForAction; the "edit" text is
        /// what lets "GI" entries through.
        /// </summary>
        public void CheckForEdit()
        {
            CheckForAction("edit");
        }

        public void CheckForCancel()
        {
            CheckForAction("cancel/uncancel");
        }

        public void CheckForDelete()
        {
            CheckForAction("delete");
        }

        /// <summary>
        /// Delegates to the command with this document and the reason text; the document's mode is
        /// not changed here.
        /// </summary>
        public void SaveToTempDocument(string saveReason)
        {
            myCommand.SaveToTempDocument(this, saveReason);
        }

        /// <summary>
        /// Kept for existing callers; the user ID is ignored and the logged-in user from
        /// UserAuthentication is stamped instead.
        /// </summary>
        [Obsolete("The userID parameter will be ignored.")]
		public void Save(string userID)
		{
			Save();
		}

		/// <summary>
		/// Checks run in a fixed order and any failure throws before anything is written: mode,
		/// login, transaction count, fiscal-year dates, actual data start date, balance, rates,
		/// TaxDate rules, rate normalisation, per-line checks, debtor/creditor rates,
		/// project/department balance, then the tax audit confirmation.
		/// </summary>
		public void Save()
		{
			// A View document has no pending edit to save; callers must call Edit first or work on
			// a New document.
			if (myAction == JournalEntryAction.View)
			{
                throw new Exception(Localizer.GetString(JournalEntryStringId.ErrorMessage_CannotSave));
			}

            myUserAuthentication.CheckHasLogined();
			TransactionControl.CheckTransactionCount(myCommand.DBSetting); 
			// DocDate must lie in an open fiscal period; for an MYR tax base a filled TaxDate is
			// checked as well, with an extra flag argument.
			myCommand.myFiscalYear.CheckTransactionDate(DocDate, "JournalEntry", myCommand.DBSetting);

            if (myCommand.myTaxBaseCurrencyCode == "MYR")
			{
				if (TaxDate.HasValue) 
				{
					myCommand.myFiscalYear.CheckTransactionDate(TaxDate, "JournalEntry", myCommand.DBSetting, false);  
				}
			}

			DBRegistry registry = DBRegistry.Create(myCommand.DBSetting); 

			// Dates before the company's actual data start date are refused even when the fiscal
			// year would accept them.
			if (DocDate < myCommand.myFiscalYear.ActualDataStartDate)
			{
                throw new BeforeActualDataStartDateException(myCommand.DBSetting, myCommand.myFiscalYear.ActualDataStartDate);
			}

			// Balance is compared on the local net totals that RecalculateNetTotal keeps on the
			// master row, so those totals must be current when Save runs.
			if ((decimal) LocalNetTotalDR != (decimal) LocalNetTotalCR)
			{
				throw new JournalEntryNotBalanceException();
			}

			// Both rates must be strictly positive; zero is refused as well as negatives.
			if (CurrencyRate <= 0)
			{
                throw new ZeroNegativeCurrencyRateException(Localizer.GetString(JournalEntryStringId.Code_CurrencyRate));
			}

            if (ToTaxCurrencyRate <= 0)
            {
                throw new ZeroNegativeCurrencyRateException(Localizer.GetString(JournalEntryStringId.Code_ToTaxCurrencyRate));
            }

            // TaxDate is kept only for the MYR tax base, and a TaxDate that equals DocDate is
            // cleared.
            if (myCommand.myTaxBaseCurrencyCode != "MYR" || (TaxDate.HasValue && ((DateTime)DocDate).CompareTo((DateTime)TaxDate) == 0))
            {
                TaxDate = System.DBNull.Value;
            }

            if (myCommand.myTaxBaseCurrencyCode == "MYR")
			{
				if (TaxDate.HasValue)
				{
					// A TaxDate that remains after the clearing above always differs from DocDate;
					// DocDate later than TaxDate is refused.
					if (((DateTime)DocDate).CompareTo((DateTime)TaxDate) > 0)
					{
                        throw new AppException(Localizer.GetString(JournalEntryStringId.DocDateCantAfterTaxDate, GeneralSetting.GetOrCreate(myCommand.DBSetting).FormatDate(TaxDate)));
					}
					// With separate dates, each Supply ("S") line needs the deferred output tax
					// account configured and every other line needs the deferred input tax
					// account; a document with no lines passes without either.
					if (((DateTime)DocDate).CompareTo((DateTime)TaxDate) != 0) 
					{ 
						DataRow [] rows = GetValidDetailRows();
                        GSTSetting.GSTSettingCommand gstCmd = GSTSetting.GSTSettingCommand.Create(myCommand.DBSetting);
                        string s1 = gstCmd.GetGSTSettingInString(GSTSetting.GSTSettingName.DeferredOutputTaxAccNo);
                        string s2 = gstCmd.GetGSTSettingInString(GSTSetting.GSTSettingName.DeferredInputTaxAccNo);

						foreach (DataRow row in rows)
						{
							if (row["SupplyPurchase"].ToString() == "S")
							{
								if(s1.Length == 0)
								{
                                    throw new AppException(Localizer.GetString(JournalEntryStringId.EmptyDeferredOutputTaxAccount));
								}
							}
							else
							{
								if(s2.Length == 0)
								{
                                    throw new AppException(Localizer.GetString(JournalEntryStringId.EmptyDeferredInputTaxAccount));
								}
							}
						}
					}
				}
			}
			// Rates are normalised before the line checks: local document currency forces
			// CurrencyRate to 1, a local tax base copies CurrencyRate into ToTaxCurrencyRate
			// unless the registry allows them to differ, and a document in the tax base currency
			// forces ToTaxCurrencyRate to 1; the last rule is applied after the second.
			if (CurrencyCode.ToString() == myCommand.LocalCurrencyCode && CurrencyRate != 1)
			{
				// Assigning CurrencyRate runs the master ColumnChanged handler, which updates line
				// ToAccountRate values and may recalculate totals before the checks below.
				CurrencyRate = 1;
			}
			if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode && ToTaxCurrencyRate != CurrencyRate && !registry.GetBoolean(new AllowDifferentGSTCurrencyRate()))
			{
				ToTaxCurrencyRate = CurrencyRate;
			}
			if (myCommand.myTaxBaseCurrencyCode == CurrencyCode.ToString() && ToTaxCurrencyRate != 1)
			{
				ToTaxCurrencyRate = 1;
			}
			
			// Starts from the master row's state; the loop sets it when any current line is not
			// Unchanged, and only then are audit fields stamped and data written.
			bool isChanged = (myRow.RowState != DataRowState.Unchanged);
			
			CreateProjectDepartmentBalanceTable();
			DataRow [] validDetailRows = GetValidDetailRows();

			// The debtor/creditor rate check runs for entries without a SourceType and for any
			// entry that posts GL and tax transactions.
			bool needToCheckZeroToAccountRate = (SourceType.HasValue && !myPostGLAndTaxTrans) ? false : true;
			List<string> accountCodes = null;
			if (needToCheckZeroToAccountRate)
			{
				accountCodes = new List<string>(validDetailRows.Length);
			}

			int lineCounter = 1;

			// Lines are visited in Seq order, so lineCounter gives the 1-based position shown in
			// the invalid-account message.
			foreach (DataRow row in validDetailRows)
			{
				// A line with any DR or CR amount must have an account; a line with no amounts and
				// no account is allowed through.
				if (Convert.ToDecimal(row["DR"]) != 0 || Convert.ToDecimal(row["CR"]) != 0) 
				{                     
					if (row["AccNo"] == System.DBNull.Value)
					{
						throw new NullAccountException();
					}
				}
				// DR, CR, taxable and tax amounts may not be negative; the side of a line is
				// chosen by which column is filled, not by sign.
				if (Convert.ToDecimal(row["DR"]) < 0)
				{
					throw new NotAllowNegativeValueException(Localizer.GetString(JournalEntryString.DR));
				}
				if (Convert.ToDecimal(row["CR"]) < 0)
				{
					throw new NotAllowNegativeValueException(Localizer.GetString(JournalEntryString.CR));
				}
				if (Convert.ToDecimal(row["TaxableDR"]) < 0)
				{
					throw new NotAllowNegativeValueException(Localizer.GetString(JournalEntryString.TaxableDR));
				}
				if (Convert.ToDecimal(row["TaxableCR"]) < 0)
				{
                    throw new NotAllowNegativeValueException(Localizer.GetString(JournalEntryString.TaxableCR));
				}
				if (Convert.ToDecimal(row["TaxDR"]) < 0)
				{
                    throw new NotAllowNegativeValueException(Localizer.GetString(JournalEntryString.TaxDR));
				}
				if (Convert.ToDecimal(row["TaxCR"]) < 0)
				{
                    throw new NotAllowNegativeValueException(Localizer.GetString(JournalEntryString.TaxCR));
				}
		
				// Any tax amount requires a tax type on the line, and so does a non-zero
				// LocalTaxAdjustment.
				if (Convert.ToDecimal(row["TaxDR"]) != 0 || Convert.ToDecimal(row["TaxCR"]) != 0)
				{
					if (row["TaxType"] == System.DBNull.Value)
					{
						throw new JournalEntryNoTaxTypeException();
					}
				}
                if (Convert.ToDecimal(row["LocalTaxAdjustment"]) != 0 && row["TaxType"] == System.DBNull.Value)
                {
                    throw new AppException(Localizer.GetString(CashBookStringId.UnableSetLocalTaxAdjustmentWithoutTaxTypeInDtl));
                }

                if (row["AccNo"] != System.DBNull.Value)
                {
                    // The account must still exist; a deleted or mistyped account stops the save
                    // with its line number and account code.
                    DataRow accountRow = myCommand.LoadAccountData(row["AccNo"].ToString());
                    if (accountRow == null)
                    {
                        throw new StandardApplicationException(Localizer.GetString(JournalEntryString.ErrorMessage_InvalidAccNoAtLine, lineCounter, row["AccNo"].ToString()));
                    }

                    // An account in the document currency gets rate 1 and one in the local
                    // currency gets CurrencyRate; accounts in any other currency keep the rate
                    // entered on the line.
                    if (accountRow["CurrencyCode"].ToString().Equals(CurrencyCode, StringComparison.OrdinalIgnoreCase) && Convert.ToDecimal(row["ToAccountRate"]) != 1)
                    {
                        row["ToAccountRate"] = 1;
                    }
                    else if (accountRow["CurrencyCode"].ToString().Equals(myCommand.LocalCurrencyCode, StringComparison.OrdinalIgnoreCase) && Convert.ToDecimal(row["ToAccountRate"]) != CurrencyRate)
                    {
                        row["ToAccountRate"] = CurrencyRate;
                    }

                    if (Convert.ToDecimal(row["ToAccountRate"]) < 0)
                    {
                        throw new NegativeCurrencyRateException(Localizer.GetString(JournalEntryStringId.Code_ToAccountCurrencyRate));
                    }
                    // Commits the rate change on the row so the next read and the later RowState
                    // test see it.
                    row.EndEdit();
                    // Only lines with a non-zero ToAccountRate are collected; after the loop any
                    // collected account found in the debtor or creditor tables stops the save, so
                    // such accounts must use rate 0 here.
                    if (needToCheckZeroToAccountRate && Convert.ToDecimal(row["ToAccountRate"]) != 0)
                    {
                        accountCodes.Add(row["AccNo"].ToString());
                    }
                }

                // A tax bill date may not be later than the reference date, which is TaxDate for
                // an MYR tax base with a TaxDate and DocDate otherwise; the message names
                // whichever date was used.
                if (row["TaxBillDate"] != System.DBNull.Value)
				{
                    if (((DateTime)(myCommand.myTaxBaseCurrencyCode == "MYR" && TaxDate.HasValue ? TaxDate : DocDate)).CompareTo(Convert.ToDateTime(row["TaxBillDate"])) < 0)
					{
						if (myCommand.myTaxBaseCurrencyCode == "MYR")
						{
                            throw new AppException(Localizer.GetString(JournalEntryStringId.TaxDateCantBeforeTaxBillDate, GeneralSetting.GetOrCreate(myCommand.DBSetting).FormatDate(Convert.ToDateTime(row["TaxBillDate"]))));
						}  
						else
						{
                            throw new AppException(Localizer.GetString(JournalEntryStringId.DocDateCantBeforeTaxBillDate, GeneralSetting.GetOrCreate(myCommand.DBSetting).FormatDate(Convert.ToDateTime(row["TaxBillDate"]))));
						}  
					}
				}

                // Feeds this line's totals into its project/department group for the balance test
                // after the loop.
                AddProjectDepartment(row["ProjNo"], row["DeptNo"], Convert.ToDecimal(row["TotalDR"]), Convert.ToDecimal(row["TotalCR"]));

				if (!isChanged && (row.RowState != DataRowState.Unchanged))
				{
					isChanged = true;
				}

                lineCounter++;
            }

            if (accountCodes != null)
            {
                string accNo = StringHelper.ToList2String(accountCodes.ToArray());
                // Passes all collected accounts as one List2 argument and returns those present in
                // DEBTOR or CREDITOR; the exception lists them joined by ", ".
                DataTable t = myCommand.DBSetting.GetDataTable("SELECT * FROM List2(?) WHERE Item IN (SELECT AccNo FROM DEBTOR UNION SELECT AccNo FROM CREDITOR)", false, accNo);
                if (t.Rows.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < t.Rows.Count; i++)
                    {
                        if (i > 0)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(t.Rows[i][0].ToString());
                    }
                    throw new DebtorOrCreditorAccountOnlyAllowForZeroToAccountRateException(sb.ToString());
                }
            }

            // Skipped when the command allows entries that balance only overall and not per
            // project/department.
            if (!myCommand.AllowNotBalanceByProjectDepartment && !IsProjectDepartmentBalance())
			{
				throw new JournalEntryNotBalanceByProjectDepartmentException();
			}

			// When nothing changed, nothing is written and Save only switches the mode back to
			// View.
			if (isChanged)
			{
                // Builds the tax transaction audit for this data; when it lists rows, the
                // confirmation event must approve them or the save ends with AbortException.
                TaxTransAudit taxTransAudit = myCommand.GetTaxTrans(JournalEntryDataSet, myCommand.DBSetting, myPostGLAndTaxTrans).GetTaxTransAudit();
                DataTable table = taxTransAudit.TaxTransAuditDtlTable;
                TaxTransSeverity sev = taxTransAudit.TaxTransSeverity;
                if (table != null && table.Rows.Count > 0
                    && !myCommand.DoConfirmChangeTaxTransFormEvent(table, sev))
				{
					throw new AbortException();
				}

                // Audit stamps use the server time and the logged-in user; they are skipped only
                // when KeepLastModifiedInfo is set on an edited document.
                if (!myKeepLastModifiedInfo || myAction == JournalEntryAction.New)
				{
                    myRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
					myRow["LastModified"] = myCommand.DBSetting.GetServerTime();
				}

				// A first save copies the modification stamp into the creation fields, so a new
				// document gets equal created and modified values.
				if (Convert.ToDateTime(myRow["CreatedTimeStamp"]) == DateTime.MinValue)
				{
					myRow["CreatedTimeStamp"] = myRow["LastModified"];
				}

				if (myRow["CreatedUserID"].ToString().Length == 0)
				{
					myRow["CreatedUserID"] = myRow["LastModifiedUserID"];
				}
               
				// LastUpdate grows by one on each save that writes data.
				myRow["LastUpdate"] = Convert.ToInt32(myRow["LastUpdate"]) + 1;
				myRow.EndEdit();

				myCommand.SaveData(this, myPostGLAndTaxTrans);
			}

			// Reached only after a successful save; on any exception above, the mode and the
			// pending changes stay as they were.
			myAction = JournalEntryAction.View;
		}

		/// <summary>
		/// RejectChanges reverts master and detail together to their last accepted state, dropping
		/// added lines and restoring deleted ones.
		/// </summary>
		public void Cancel()
		{
			if (myAction == JournalEntryAction.View)
			{
                throw new Exception(Localizer.GetString(JournalEntryStringId.ErrorMessage_CannotCancel));
			}

			myDataSet.RejectChanges();
			myAction = JournalEntryAction.View;
		}

		/// <summary>
		/// The fiscal-year checks run before the mode changes, so a document dated in a closed
		/// period cannot enter Edit mode.
		/// </summary>
		public void Edit()
		{
			if (myAction == JournalEntryAction.View)
			{
				myCommand.myFiscalYear.CheckTransactionDate(DocDate, "JournalEntry", myCommand.DBSetting);
				if (myCommand.myTaxBaseCurrencyCode == "MYR")
				{
					if (TaxDate.HasValue)
					{
						myCommand.myFiscalYear.CheckTransactionDate(TaxDate, "JournalEntry", myCommand.DBSetting, false); 
					}
				}
				myAction = JournalEntryAction.Edit;
			}
			else
			{
				throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
			}
		}

		/// <summary>
		/// Only a saved document in View mode can be deleted; deletion goes through the command by
		/// DocKey and leaves this object's data in place.
		/// </summary>
		public void Delete()
		{
			if (myAction == JournalEntryAction.View)
			{
				myCommand.Delete(DocKey);
			}
			else
			{
				throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
			}
		}

		/// <summary>
		/// Edits, flags the document cancelled and saves in one step; on any failure, including the
		/// fiscal-year check in Edit, the flag is set back, the mode returns to View and the
		/// exception is rethrown.
		/// </summary>
		public void CancelDocument(string userID)
		{
			if (myAction == JournalEntryAction.View)
			{
				try
				{
					Edit();
                    myRow["Cancelled"] = Convert.BooleanToText(true);
                    Save(userID);
				}
                catch (Exception)
				{
                    myRow["Cancelled"] = Convert.BooleanToText(false);
                    myAction = JournalEntryAction.View;
                    throw;
				}
			}
			else
			{
				throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
			}
		}

		/// <summary>
		/// Mirror of CancelDocument: the flag is cleared and saved, and put back to cancelled if
		/// anything fails.
		/// </summary>
		public void UncancelDocument(string userID)
		{
			if (myAction == JournalEntryAction.View)
			{
				try
				{
					Edit();
					myRow["Cancelled"] = Convert.BooleanToText(false);
					Save(userID);
				}
                catch (Exception)
				{
                    myRow["Cancelled"] = Convert.BooleanToText(true);
                    myAction = JournalEntryAction.View;
					throw;
				}
			}
			else
			{
				throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
			}
		}

		#endregion

		#region Import/Export Functions

		/// <summary>
		/// Writes the whole DataSet with its schema, so ImportFromXml can read the column types
		/// back in Auto mode.
		/// </summary>
		public string ExportAsXml()
		{
			StringWriter sw = new StringWriter();
			myDataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
			return sw.ToString();
		}

        /// <summary>
        /// Writes a title line, a blank line, one name/value line per header field and a
        /// tab-separated column header followed by one line per current detail row; CurrencyCode
        /// and CurrencyRate lines appear only for a foreign currency.
        /// </summary>
        public string ExportAsTabDelimiterText()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(OEM.GetCurrentOEM().ProductName + " Journal Entry" + Environment.NewLine);
            sb.Append(Environment.NewLine);
            sb.Append("DocNo\t" + DocNo.ToString() + Environment.NewLine);
            DateTime d = DocDate;
            sb.Append("Date\t" + myCommand.GeneralSetting.FormatDate(d) + Environment.NewLine);
            sb.Append("Description\t" + Description.ToString() + Environment.NewLine);
            sb.Append("JournalType\t" + JournalType.ToString() + Environment.NewLine);
            if (CurrencyCode.ToString() != myCommand.LocalCurrencyCode)
            {
                sb.Append("CurrencyCode\t" + CurrencyCode.ToString() + Environment.NewLine);
                sb.Append("CurrencyRate\t" + CurrencyRate.ToString() + Environment.NewLine);
            }
            // These names match the staging columns in ImportFromTabDelimitedText where they
            // exist, so an export can be read back; TaxDR, TaxCR, TotalDR and TotalCR are written
            // but not read back.
            sb.Append("AccNo\tToAccountRate\tDescription\tProjNo\tDeptNo\tRefNo2\tTaxType\tTaxRate\tSupplyPurchase\tDR\tCR\tTaxDR\tTaxCR\tTotalDR\tTotalCR" + Environment.NewLine);

            DataRow[] rows = GetValidDetailRows();
            foreach (DataRow row in rows)
            {
                JournalEntryDetail detail = new JournalEntryDetail(myCommand.DBSetting, row);
                decimal rate = (decimal)detail.ToAccountRate;
                decimal dr = (decimal)detail.DR;
                decimal cr = (decimal)detail.CR;
                decimal taxDR = (decimal)detail.TaxDR;
                decimal taxCR = (decimal)detail.TaxCR;
                decimal totalDR = (decimal)detail.TotalDR;
                decimal totalCR = (decimal)detail.TotalCR;

                // Amounts are formatted with the "n" format and the configured decimals, which
                // adds group separators, so 1234.5 with two decimals is written as 1,234.50.
                sb.Append(detail.AccNo.ToString() + "\t"
                    + rate.ToString("n" + myDecimalSetting.CurrencyRateDecimal) + "\t"
                    + detail.Description.ToString() + "\t"
                    + detail.ProjNo.ToString() + "\t"
                    + detail.DeptNo.ToString() + "\t"
                    + detail.RefNo2.ToString() + "\t"
                    + detail.TaxType.ToString() + "\t"
                    + myDecimalSetting.FormatPercent((decimal)detail.TaxRate) + "\t"
                    + detail.SupplyPurchase.ToString() + "\t"
                    + dr.ToString("n" + myDecimalSetting.CurrencyDecimal) + "\t"
                    + cr.ToString("n" + myDecimalSetting.CurrencyDecimal) + "\t"
                    + taxDR.ToString("n" + myDecimalSetting.CurrencyDecimal) + "\t"
                    + taxCR.ToString("n" + myDecimalSetting.CurrencyDecimal) + "\t"
                    + totalDR.ToString("n" + myDecimalSetting.CurrencyDecimal) + "\t"
                    + totalCR.ToString("n" + myDecimalSetting.CurrencyDecimal) + Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Parses name/value header lines, then treats the first line starting with "AccNo" as a
        /// column header and every later line as a detail row; it returns false without touching
        /// the document when no detail rows were found.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            // Splitting on '\n' and trimming '\r' from each line accepts both Windows and Unix
            // line endings.
            string[] rows = tabText.Split('\n');
            object docNo = null;
            object description = null;
            object journalType = null;
            object currency = null;
            // Sentinels: a rate of -1 and DateTime.MinValue mean the value was absent or
            // unparsable, and those fields are then left unchanged.
            decimal currencyRate = -1;
            DateTime docDate = DateTime.MinValue;
            // Typed staging table: values are converted on assignment, and a cell that fails
            // conversion is skipped and stays null.
            DataTable detailTable = new DataTable();
            detailTable.Columns.Add("AccNo", Type.GetType("System.String"));
            detailTable.Columns.Add("ToAccountRate", Type.GetType("System.Decimal"));
            detailTable.Columns.Add("Description", Type.GetType("System.String"));
            detailTable.Columns.Add("ProjNo", Type.GetType("System.String"));
            detailTable.Columns.Add("DeptNo", Type.GetType("System.String"));
            detailTable.Columns.Add("RefNo2", Type.GetType("System.String"));
            detailTable.Columns.Add("TaxType", Type.GetType("System.String"));
            detailTable.Columns.Add("TaxRate", Type.GetType("System.Decimal"));
            detailTable.Columns.Add("SupplyPurchase", Type.GetType("System.String"));
            detailTable.Columns.Add("DR", Type.GetType("System.Decimal"));
            detailTable.Columns.Add("CR", Type.GetType("System.Decimal"));
            detailTable.Columns.Add("TaxableDR", Type.GetType("System.Decimal"));
            detailTable.Columns.Add("TaxableCR", Type.GetType("System.Decimal"));
            detailTable.Columns.Add("TaxAdjustment", Type.GetType("System.Decimal"));
            
            for (int i = 0; i < rows.Length; i++)
            {
                string[] tabs = rows[i].TrimEnd('\r').Split('\t');
                // Lines with fewer than two cells, such as the title and blank lines, are ignored
                // as header lines.
                if (tabs.Length > 1)
                {
                    if (string.Compare(tabs[0], "DocNo", true) == 0)
                    {
                        docNo = tabs[1];
                    }
                    else if (string.Compare(tabs[0], "Date", true) == 0)
                    {
                        if (tabs[1].Length > 0)
                        {
                            // The date is tried with the configured short date pattern and then
                            // with MM/dd/yyyy; if both fail the exception leaves the import before
                            // the document is changed.
                            System.Globalization.DateTimeFormatInfo info = new System.Globalization.DateTimeFormatInfo();
                            info.ShortDatePattern = myCommand.GeneralSetting.ShortDateFormat;
                            try
                            {
                                docDate = System.Convert.ToDateTime(tabs[1], info);
                            }
                            catch
                            {
                                info.ShortDatePattern = "MM/dd/yyyy";
                                docDate = System.Convert.ToDateTime(tabs[1], info);
                            }
                        }
                    }
                    else if (string.Compare(tabs[0], "Description", true) == 0)
                    {
                        description = tabs[1];
                    }
                    else if (string.Compare(tabs[0], "JournalType", true) == 0)
                    {
                        journalType = tabs[1];
                    }
                    else if (string.Compare(tabs[0], "CurrencyCode", true) == 0)
                    {
                        currency = tabs[1];
                    }
                    else if (string.Compare(tabs[0], "CurrencyRate", true) == 0)
                    {
                        if (tabs[1].Length > 0)
                        {
                            try
                            {
                                // An unparsable rate is ignored and the sentinel stays, so the
                                // rate from the currency code is kept.
                                currencyRate = Convert.ToDecimal(tabs[1]);
                            }
                            catch
                            {
                            }
                        }
                    }
                    else if (string.Compare(tabs[0], "AccNo", true) == 0)
                    {
                        // Every line after the column header is read as a detail row, whatever its
                        // content.
                        for (int j = i + 1; j < rows.Length; j++)
                        {
                            string[] values = rows[j].TrimEnd('\r').Split('\t');
                            DataRow newRow = detailTable.NewRow();
                            for (int k = 0; k < tabs.Length && k < values.Length; k++)
                            {
                                // Cells are matched to staging columns by header text; headers
                                // with no staging column are dropped, so tax and total columns are
                                // recalculated instead of imported.
                                int column = detailTable.Columns.IndexOf(tabs[k]);
                                if (column >= 0)
                                {
                                    try
                                    {
                                        newRow[column] = values[k];
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // Rows whose AccNo cell was never set are dropped here; accounts not
                            // in the lookup are dropped later.
                            if (newRow["AccNo"] != DBNull.Value)
                            {
                                detailTable.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }

            if (detailTable.Rows.Count > 0)
            {
                // Suppresses the capital-goods prompt while lines are added, so imported tax types
                // are accepted without asking; it is re-enabled after the loop.
                DisableApplyCapitalGoodsTaxCode();

                // Header values are applied only when present, so an import with only detail lines
                // keeps the current header.
                if (docNo != null && docNo.ToString().Length > 0)
                {
                    DocNo = docNo.ToString();
                }
                if (description != null)
                {
                    Description = description.ToString();
                }
                if (journalType != null)
                {
                    // The journal type is applied only when it exists in the lookup list; an
                    // unknown type is ignored.
                    DataTable dt = new JournalTypeLookupEditBuilder(JournalEntryType.JournalEntry).BuildDataTable(myCommand.DBSetting);
                    // The value is passed through ToSingleQuoteString before being embedded in the
                    // Select filter literal.
                    string sql = string.Format("JournalType = '{0}'", StringHelper.ToSingleQuoteString(journalType.ToString()));
                    if (dt.Select(sql).Length > 0)
                    {
                        JournalType = journalType.ToString();
                    }
                }
                if (currency != null && currency.ToString().Length > 0)
                {
                    CurrencyCode = currency.ToString();
                }
                // Applied after CurrencyCode because setting the code loads a bank rate through
                // ColumnChanged; the imported rate then overrides it, and a local currency keeps
                // its own rate.
                if (CurrencyCode.ToString() != myCommand.LocalCurrencyCode && currencyRate > 0)
                {
                    CurrencyRate = currencyRate;
                }
                if (docDate != DateTime.MinValue)
                {
                    DocDate = docDate;
                }

                DataTable accountTable = new JournalEntryAccountLookupEditBuilder().BuildDataTable(myCommand.DBSetting);
                // Rows.Find needs a primary key, so AccNo is made the key when the lookup table
                // has none.
                if (accountTable.PrimaryKey.Length == 0)
                {
                    accountTable.PrimaryKey = new DataColumn[] { accountTable.Columns["AccNo"] };
                }
                foreach (DataRow row in detailTable.Rows)
                {
                    // Lines whose account is not in the lookup list are skipped without any
                    // message.
                    DataRow found = accountTable.Rows.Find(row["AccNo"].ToString());
                    if (found != null)
                    {
                        // AddDetail throws in View mode and sets Seq, keys and defaults; assigning
                        // AccNo then runs the detail handler, which fills description, account
                        // rate and default tax type.
                        JournalEntryDetail detail = AddDetail();
                        detail.AccNo = Convert.ToDBString(row["AccNo"]);
                        detail.Description = Convert.ToDBString(row["Description"]);
                        // Set after AccNo so an imported rate overrides the one derived from the
                        // account currency.
                        if (row["ToAccountRate"] != DBNull.Value)
                        {
                            detail.ToAccountRate = Convert.ToDBDecimal(row["ToAccountRate"]);
                        }
                        if (row["ProjNo"] != DBNull.Value && row["ProjNo"].ToString().Length > 0)
                        {
                            detail.ProjNo = Convert.ToDBString(row["ProjNo"]);
                        }
                        if (row["DeptNo"] != DBNull.Value && row["DeptNo"].ToString().Length > 0)
                        {
                            detail.DeptNo = Convert.ToDBString(row["DeptNo"]);
                        }
                        detail.RefNo2 = Convert.ToDBString(row["RefNo2"]);
                        // Exact-case "S" or "Supply" gives Supply and any other non-null text
                        // gives Purchase; an empty cell keeps the line's default.
                        if (row["SupplyPurchase"] != DBNull.Value)
                        {
                            if (string.Compare(row["SupplyPurchase"].ToString(), "S") == 0
                                || string.Compare(row["SupplyPurchase"].ToString(), "Supply") == 0)
                            {
                                detail.SupplyPurchase = TaxSupplyPurchase.Supply;
                            }
                            else
                            {
                                detail.SupplyPurchase = TaxSupplyPurchase.Purchase;
                            }
                        }
                        if (row["TaxType"] != DBNull.Value && row["TaxType"].ToString().Length > 0)
                        {
                            detail.TaxType = Convert.ToDBString(row["TaxType"]);
                        }
                        if (row["TaxRate"] != DBNull.Value && Convert.ToDecimal(row["TaxRate"]) > 0)
                        {
                            detail.TaxRate = Convert.ToDBDecimal(row["TaxRate"]);
                        }
                        // Only one side is taken: DR wins when positive, and CR is used only when
                        // DR is not; setting a side clears the other through the detail handler.
                        if (Convert.ToDecimal(row["DR"]) > 0)
                        {
                            detail.DR = Convert.ToDBDecimal(row["DR"]);
                        }
                        else if (Convert.ToDecimal(row["CR"]) > 0)
                        {
                            detail.CR = Convert.ToDBDecimal(row["CR"]);
                        }
                        // Taxable amounts are set after DR/CR because setting DR or CR copies the
                        // amount into the taxable column of that side, which an imported value
                        // then replaces.
                        if (Convert.ToDecimal(row["TaxableDR"]) > 0)
                        {
                            detail.TaxableDR = Convert.ToDBDecimal(row["TaxableDR"]);
                        }
                        else if (Convert.ToDecimal(row["TaxableCR"]) > 0)
                        {
                            detail.TaxableCR = Convert.ToDBDecimal(row["TaxableCR"]);
                        }
                        if (Convert.ToDecimal(row["TaxAdjustment"]) > 0)
                        {
                            detail.TaxAdjustment = Convert.ToDBDecimal(row["TaxAdjustment"]);
                        }
                    }
                }

                EnableApplyCapitalGoodsTaxCode();

                return true;
            }

            return false;
        }

        /// <summary>
        /// The reader skips DTDs and has no resolver, so no external resources are fetched while
        /// the XML is parsed.
        /// </summary>
        public void ImportFromXml(string xmlString, bool wholeDocument)
		{
			DataSet newDataSet = new DataSet();
			StringReader sr = new StringReader(xmlString);
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Ignore;
			settings.XmlResolver = null;
			newDataSet.ReadXml(XmlReader.Create(sr, settings), XmlReadMode.Auto);
			ImportFromDataSet(newDataSet, wholeDocument);
		}

		/// <summary>
		/// The first table must be named "Master" or nothing is imported; with wholeDocument its
		/// first row's copyable fields overwrite the header, and a second table of any name is
		/// appended as new lines, sorted by Seq when present.
		/// </summary>
		public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
		{
			if (myAction == JournalEntryAction.View)
			{
				throw new Exception(Localizer.GetString(JournalEntryStringId.ErrorMessage_CannotImport));
			}

			if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master")
			{
                if (wholeDocument)
				{
					myMasterTable.BeginLoadData();
					try 
					{
						DataTable table = newDataSet.Tables[0];
						// A Master table with no rows makes Rows[0] throw.
						DataRow row = table.Rows[0];
						foreach (DataColumn c in table.Columns)
						{
                            if (CanCopyMasterField(c.ColumnName))
                            {
                                int i = myMasterTable.Columns.IndexOf(c.ColumnName);
                                if (i >= 0)
                                {
                                    // Columns are matched by name and columns missing from this
                                    // document's Master table are skipped.
                                    myRow[i] = row[c];
                                }
                            }
                        }
					}
					finally
					{
						myMasterTable.EndLoadData();
					}
				}

				if (newDataSet.Tables.Count > 1)
				{
					DataTable table = newDataSet.Tables[1];
					DataView view = new DataView(table);
					if (table.Columns.IndexOf("Seq") >= 0)
					{
						view.Sort = "Seq";
					}

					// Detaches the detail ColumnChanged handler so imported values are not altered
					// by the DR/CR clearing or tax defaulting; EndLoadDetailData reattaches it and
					// recalculates once, even after an exception.
					BeginLoadDetailData();
					try 
					{
						for (int i = 0; i < view.Count; i++)
						{
							DataRowView rowView = view[i];
							DataRow newRow = null;
							foreach (DataColumn c in table.Columns)
							{
                                if (CanCopyDetailField(c.ColumnName))
                                {
                                    int j = myDetailTable.Columns.IndexOf(c.ColumnName);
                                    if (j >= 0)
                                    {
                                        // A line is created only once a source row has at least
                                        // one copyable column present here, so source rows with
                                        // none add nothing.
                                        if (newRow == null)
                                        {
                                            AddDetail();
                                            // Rows.Add appends, so the row just created by
                                            // AddDetail is the last one; it already holds defaults
                                            // from RowChanged, which the copied values overwrite.
                                            newRow = myDetailTable.Rows[myDetailTable.Rows.Count - 1];
                                        }
                                        newRow[j] = rowView[c.ColumnName];
                                    }
                                }
                            }
						}
					}
					finally
					{
						EndLoadDetailData();
					}
				}
			}
		}

		#endregion

		#region Column Change Event Handling

		/// <summary>
		/// Paired with EndLoadDetailData; removing the handler twice without re-adding leaves it
		/// detached.
		/// </summary>
		private void BeginLoadDetailData()
		{
			myDetailTable.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(this.myDetailTable_ColumnChanged);
			myDetailTable.BeginLoadData();
		}

		private void EndLoadDetailData()
		{
			myDetailTable.EndLoadData();
			myDetailTable.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.myDetailTable_ColumnChanged);
			RecalculateNetTotal();
		}

		/// <summary>
		/// Current rows only (deleted lines excluded), sorted by Seq; the index-based detail
		/// methods and every totals pass use this order.
		/// </summary>
		public DataRow [] GetValidDetailRows()
		{
			return myDetailTable.Select(null, "Seq", DataViewRowState.CurrentRows);
		}

		/// <summary>
		/// Clears the command, detaches handlers and empties data, keys and columns of both tables;
		/// most members read myCommand or the tables, so the object is not usable afterwards.
		/// </summary>
		public void PrepareForDispose()
		{
			myCommand = null;
			myMasterTable.ColumnChanging -= new System.Data.DataColumnChangeEventHandler(this.myMasterTable_ColumnChanging);
			myMasterTable.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(this.myMasterTable_ColumnChanged);
			myDetailTable.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(this.myDetailTable_ColumnChanged);
			myDetailTable.RowDeleted -= new System.Data.DataRowChangeEventHandler(this.myDetailTable_RowDeleted);
            myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
			myMasterTable.Clear();
			myDetailTable.Clear();
            myMasterTable.PrimaryKey = null;
            myMasterTable.Columns.Clear();
            myDetailTable.PrimaryKey = null;
            myDetailTable.Columns.Clear();
		}

        /// <summary>
        /// Without a ShadowMaster table this reports false; otherwise any pending detail change
        /// counts as modified, and the master row is compared with the shadow copy through
        /// DataTableHelper.
        /// </summary>
        public bool IsModified()
		{
			if (myDataSet.Tables.IndexOf("ShadowMaster") < 0)
			{
				return false;
			}
			if (myDetailTable.GetChanges() != null)
			{
				return true;
			}
			DataTable masterTable = myDataSet.Tables["Master"];
			DataTable shadowMasterTable = myDataSet.Tables["ShadowMaster"];
            return !DataTableHelper.IsTablesEqual(masterTable, shadowMasterTable);
		}

		/// <summary>
		/// SeqUtils picks the Seq after the highest current one, so the new line is last in
		/// GetValidDetailRows order.
		/// </summary>
		public JournalEntryDetail AddDetail()
		{
			if (myAction == JournalEntryAction.View)
			{
                throw new Exception(Localizer.GetString(JournalEntryStringId.ErrorMessage_CannotEdit));
			}

            int lastSeq = CYDETOR.Data.SeqUtils.GetLastSeq(GetValidDetailRows());
            return InternalAddDetail(lastSeq);
        }

        /// <summary>
        /// SeqUtils computes a Seq that sorts at the given index among current lines, so the new
        /// line appears before the line that held that position.
        /// </summary>
        public JournalEntryDetail InsertDetailBefore(int index)
        {
            if (myAction == JournalEntryAction.View)
            {
                throw new Exception(Localizer.GetString(JournalEntryStringId.ErrorMessage_CannotEdit));
            }

            int seq = CYDETOR.Data.SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());
            return InternalAddDetail(seq);
        }

        /// <summary>
        /// Index refers to GetValidDetailRows order; an out-of-range index returns null instead of
        /// throwing.
        /// </summary>
        public JournalEntryDetail EditDetail(int index)
		{
			if (myAction == JournalEntryAction.View)
			{
				throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
			}
			DataRow [] rows = GetValidDetailRows();
			if (index >= 0 && index < rows.Length)
			{
				return new JournalEntryDetail(myCommand.DBSetting, rows[index]);
			}
			return null;
		}

		/// <summary>
		/// Rows.Find needs the detail table's primary key on DtlKey; an unknown key returns null,
		/// while a key of a deleted line throws.
		/// </summary>
		public JournalEntryDetail EditDetail(long dtlKey)
		{
			if (myAction == JournalEntryAction.View)
			{
				throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
			}
			DataRow row = myDetailTable.Rows.Find(dtlKey);
			if (row == null)
			{
				return null;
			}
			if (row.RowState == DataRowState.Deleted)
			{
				throw new InvalidOperationException("Cannot edit a deleted detail record.");
			}
			return new JournalEntryDetail(myCommand.DBSetting, row);
		}

		/// <summary>
		/// Delete marks the row deleted (an Added row is removed outright), and the RowDeleted
		/// handler recalculates totals.
		/// </summary>
		public bool DeleteDetail(int index)
		{
			if (myAction == JournalEntryAction.View)
			{
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
			}
			DataRow [] rows = GetValidDetailRows();
			if (index >= 0 && index < rows.Length)
			{
				rows[index].Delete();
				return true;
			}
			return false;
		}

		public bool DeleteDetail(long dtlKey)
		{
			if (myAction == JournalEntryAction.View)
			{
				throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
			}
			DataRow row = myDetailTable.Rows.Find(dtlKey);
			if (row == null || row.RowState == DataRowState.Deleted)
			{
				return false;
			}
			row.Delete();
			return true;
		}

		/// <summary>
		/// Deletes every current line with per-row recalculation suppressed, then recalculates once
		/// in the finally block even if a deletion throws.
		/// </summary>
		public void ClearDetails()
		{
			if (myAction == JournalEntryAction.View)
			{
				throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");
			}

            myIsClearDetails = true;
            DisableColumnChangeEvent();
            try
            {
                DataRow[] rows = GetValidDetailRows();
                foreach (DataRow row in rows)
                {
                    row.Delete();
                }
            }
            finally
            {
                EnableColumnChangeEvent();
                myIsClearDetails = false;
                RecalculateNetTotal();
            }
		}

        /// <summary>
        /// Each call consumes a new value from the global key counter in the registry, even if the
        /// line is later discarded; Rows.Add then fires RowChanged(Add), which may set the tax type
        /// and runs the OnNewDetail script.
        /// </summary>
        private JournalEntryDetail InternalAddDetail(int seq)
        {
            DataRow row = myDetailTable.NewRow();
            DBRegistry registry = DBRegistry.Create(myCommand.myDBSetting);
            row["DtlKey"] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["DocKey"] = myRow["DocKey"];
            row["Seq"] = seq;
            row["ToAccountRate"] = 1;
            // New lines default to Supply, rate 1, the user's default project and department, and
            // the master's InclusiveTax setting.
            row["SupplyPurchase"] = "S";
            row["ProjNo"] = myUserAuthentication.DefaultProject;
            row["DeptNo"] = myUserAuthentication.DefaultDepartment;
            row["InclusiveTax"] = myRow["InclusiveTax"];
            row.EndEdit();
            myDetailTable.Rows.Add(row);
            return new JournalEntryDetail(myCommand.DBSetting, row);
        }

        /// <summary>
        /// True only when tax types are used and allowed, the document has lines, the tax base is
        /// MYR, the registry option is 0 and the event handler answers yes.
        /// </summary>
        public bool ConfirmApplyDefaultTaxCode()
        {
            if (myUseTaxType && IsAllowRunTaxType)
            {
                if (DetailCount == 0)
                {
                    return false;
                }
                DBRegistry r = DBRegistry.Create(myCommand.DBSetting);
                return (myCommand.myTaxBaseCurrencyCode == "MYR" && r.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0 && ConfirmApplyDefaultTaxCodeEvent != null && ConfirmApplyDefaultTaxCodeEvent());
            }
            return false;
        }

        /// <summary>
        /// Disable and Enable nest like a counter, and Enable never drops below zero, so an extra
        /// Enable does no harm.
        /// </summary>
        public void DisableApplyCapitalGoodsTaxCode()
        {
            myApplyCapitalGoodsTaxCodeCounter++;
        }

        public void EnableApplyCapitalGoodsTaxCode()
        {
            if (myApplyCapitalGoodsTaxCodeCounter > 0)
            {
                myApplyCapitalGoodsTaxCodeCounter--;
            }
        }

        public bool IsApplyCapitalGoodsTaxCodeDisable()
        {
            return myApplyCapitalGoodsTaxCodeCounter > 0;
        }

        /// <summary>
        /// Returns true when suppressed and false when tax logic is off or the document has no
        /// lines; for an MYR tax base it asks the event when the account's special fixed-asset
        /// status and the tax code's capital-goods status disagree, and returns true otherwise.
        /// </summary>
        public bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode)
        {
            if (IsApplyCapitalGoodsTaxCodeDisable())
            {
                return true;
            }
            if (!myUseTaxType || !IsAllowRunTaxType)
            {
                return false;
            }
            if (DetailCount == 0)
            {
                return false;
            }

            if (myCommand.myTaxBaseCurrencyCode == "MYR")
            {                    
                bool b1 = false;
                bool b2 = false;
                // Fixed list of capital-goods tax codes; a code not listed is also accepted when
                // its TaxType row maps to one of two listed codes through IRASTaxCode.
                List<string> codes = new List<string> { "SR-CG", "ZDA-CG", "ZRE-CG", "OS-TXM-CG", "NTX-CG", "ES-CG", "RS-CG", "GS-CG", "TX-CG", "IM-CG", "TX-IES-CG", "TX-ES-CG", "TX-RE-CG" };

                // COUNT(*) result is cast straight to int; b1 is true when the account is of type
                // FA with special type SFA.
                b1 = ((int)myCommand.DBSetting.ExecuteScalar("SELECT COUNT(*) From GLMast WHERE AccType = 'FA' AND SpecialAccType = 'SFA' AND AccNo = ?", accNo) > 0);
                b2 = codes.Contains(taxCode);
                if (!b2)
                {
                    b2 = ((int)myCommand.DBSetting.ExecuteScalar("SELECT COUNT(*) From TaxType WHERE TaxType = ? AND IRASTaxCode IN ('TX-CG', 'IM-CG')", taxCode) > 0);
                }

                // When both flags agree no question is needed; b2 tells the handler whether the
                // code itself is a capital-goods code.
                if (b1 != b2 && ConfirmApplyCapitalGoodsTaxCodeEvent != null)
                {
                    return ConfirmApplyCapitalGoodsTaxCodeEvent(accNo, taxCode, b2);
                }
            }
            return true;
        }

        /// <summary>
        /// Runs before DocDate changes because only here are the old and proposed dates both
        /// available; the result is used by the DocDate branch of ColumnChanged.
        /// </summary>
        private void myMasterTable_ColumnChanging(object sender, System.Data.DataColumnChangeEventArgs e)
		{
            if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0
                && e.Row["DocDate"] != null
                && e.Row["DocDate"] != DBNull.Value
                && e.ProposedValue != null
                && e.ProposedValue != DBNull.Value
                && myUseTaxType)
            {
                DateTime oldDocDate = Convert.ToDateTime(e.Row["DocDate"]);
                DateTime newDocDate = Convert.ToDateTime(e.ProposedValue);
                myIsGSTZeroRateCrossDate = GSTHelper.IsGSTZeroRateCrossDate(myCommand.DBSetting, oldDocDate, newDocDate);
            }
        }

        /// <summary>
        /// Dispatches on the changed master column and then runs the OnMasterColumnChanged script
        /// for every column; the whole handler, script included, is skipped while
        /// DisableColumnChanged is in effect.
        /// </summary>
        private void myMasterTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if (IsColumnChangedDisable())
			{
				return;
			}

			if (string.Compare(e.Column.ColumnName, "CurrencyCode", true) == 0)
			{
				// A local currency with a rate other than 1 is reset to 1; every other case,
				// including a local currency already at 1, loads the bank buying rate for DocDate.
				e.Row.BeginEdit();
				if (e.Row[e.Column].ToString() == myCommand.LocalCurrencyCode && !e.Row["CurrencyRate"].Equals(1M))
				{
					e.Row["CurrencyRate"] = 1;
				}
				else
				{
                    Currency currency = Currency.Create(myCommand.DBSetting);
                    // Assigning CurrencyRate runs this handler again for that column, which
                    // updates line account rates and recalculates.
                    e.Row["CurrencyRate"] = currency.GetBankBuyRate(e.Row[e.Column].ToString(), DocDate);
				}

                // ToTaxCurrencyRate becomes 1 for the tax base currency (unless already 1),
                // otherwise the bank cross rate to the tax base for DocDate; its own branch below
                // then recalculates.
                if (e.Row[e.Column].ToString() == myCommand.myTaxBaseCurrencyCode && !e.Row["ToTaxCurrencyRate"].Equals(1M))
                {
                    e.Row["ToTaxCurrencyRate"] = 1M;
                }
                else
                {
                    Currency currency = Currency.Create(myCommand.DBSetting);
                    e.Row["ToTaxCurrencyRate"] = currency.GetBankBuyCurrencyToCurrency(e.Row[e.Column].ToString(), myCommand.myTaxBaseCurrencyCode, DocDate);
                }
				e.Row.EndEdit();

				// When the document currency is the tax base, local tax adjustments are removed
				// from all lines, matching the detail ColumnChanging rule that refuses them in
				// that case.
				if (myUseTaxType && myCommand.myTaxBaseCurrencyCode == CurrencyCode.ToString())
				{
					DataRow [] rows = GetValidDetailRows();
					foreach (DataRow row in rows)
					{
						if (row["LocalTaxAdjustment"] != System.DBNull.Value)
						{
							row["LocalTaxAdjustment"] = System.DBNull.Value;
							row.EndEdit();
						}
					}
				}
			}
			else if (string.Compare(e.Column.ColumnName, "CurrencyRate", true) == 0)
			{
				// With a local tax base, ToTaxCurrencyRate follows CurrencyRate and its own branch
				// recalculates, so recalculation is skipped here to avoid doing it twice.
				bool recalc = true;
                if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode)
                {
                    e.Row["ToTaxCurrencyRate"] = CurrencyRate;
                    e.Row.EndEdit();
                    recalc = false;
                }

                DataRow[] rows = GetValidDetailRows();
				foreach (DataRow row in rows)
				{
					// In local currency every line takes the new rate; otherwise only lines whose
					// account is in the document currency (rate 1) or the local currency (new
					// rate) are updated, and other accounts keep theirs.
					if (CurrencyCode.ToString() == myCommand.LocalCurrencyCode)
					{
						row["ToAccountRate"] = Convert.ToDecimal(e.Row[e.Column]);
						row.EndEdit();
					}
					else
					{
						DataRow accountRow = myCommand.LoadAccountData(row["AccNo"].ToString());
						if (accountRow != null)
						{
							if (accountRow["CurrencyCode"].ToString() == CurrencyCode.ToString())
							{
								row["ToAccountRate"] = 1;
								row.EndEdit();
							}
							else if (accountRow["CurrencyCode"].ToString() == myCommand.LocalCurrencyCode)
							{
								row["ToAccountRate"] = Convert.ToDecimal(e.Row[e.Column]);
								row.EndEdit();
							}
						}
					}
                    row.EndEdit();
				}
				if (recalc)
				{
					RecalculateNetTotal();
				}
			}
            else if (string.Compare(e.Column.ColumnName, "ToTaxCurrencyRate", true) == 0)
            {
                RecalculateNetTotal();
            }
            else if (string.Compare(e.Column.ColumnName, "InclusiveTax", true) == 0 || string.Compare(e.Column.ColumnName, "RoundingMethod", true) == 0)
			{
				// InclusiveTax is copied to every line with ColumnChanged disabled so each line
				// does not recalculate on its own; one recalculation follows for both InclusiveTax
				// and RoundingMethod.
				if (string.Compare(e.Column.ColumnName, "InclusiveTax", true) == 0)
				{
					DisableColumnChanged();
					try
					{
						DataRow [] rows = GetValidDetailRows();
						foreach (DataRow row in rows)
                        {
                            row["InclusiveTax"] = e.Row[e.Column];
                            row.EndEdit();
                        }
					}
					finally
					{
						EnableColumnChanged();
					}
				}
				RecalculateNetTotal();
			}
			else if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0)
			{
				// If tax logic is not allowed at the new date all line tax types are cleared and
				// that is remembered; otherwise, after an earlier clear the user is asked and
				// defaults come from the accounts, and after only a zero-rate boundary crossing
				// each line's current tax type is remapped for the new date.
				if (myUseTaxType)
                {
                    if (!IsAllowRunTaxType)
                    {
                        DataRow[] rows = GetValidDetailRows();
                        foreach (DataRow row in rows)
                        {
                            row["TaxType"] = DBNull.Value;
                            row.EndEdit();
                        }
                        myIsClearTaxType = true;
                    }
                    else if (myIsClearTaxType || myIsGSTZeroRateCrossDate)
					{
						// Reads as (cleared and confirmed) or not cleared, so the boundary-only
						// case applies without asking.
						if (myIsClearTaxType && ConfirmApplyDefaultTaxCode() || !myIsClearTaxType)
                        {
                            UpdateAllDetailTaxType(myIsClearTaxType);
                        }
						myIsClearTaxType = false;
                        myIsGSTZeroRateCrossDate = false;
                    }
                }
                // Any DocDate change clears TaxDate; this assignment runs the TaxDate branch of
                // this handler.
                e.Row["TaxDate"] = System.DBNull.Value;
                e.Row.EndEdit();
			}
			else if (string.Compare(e.Column.ColumnName, "TaxDate", true) == 0 && myUseTaxType)
			{
				// A TaxDate equal to DocDate is stored as empty, matching the rule Save applies.
				if (e.Row["TaxDate"] != System.DBNull.Value)
				{
					if (Convert.ToDateTime(e.Row["DocDate"]).CompareTo(Convert.ToDateTime(e.Row["TaxDate"])) == 0)
					{
						e.Row["TaxDate"] = System.DBNull.Value; 
					}
				}
				// Same allow test as for DocDate, using TaxDate when set; returning to the allowed
				// period after a clear asks before applying account defaults.
				if (!IsAllowRunTaxType)
                {
                    DataRow[] rows = GetValidDetailRows();
                    foreach (DataRow row in rows)
                    {
                        row["TaxType"] = DBNull.Value;
                        row.EndEdit();
                    }
                    myIsClearTaxType = true;
                }
                else if (myIsClearTaxType == true)
                {
                    myIsClearTaxType = false;
                    if (ConfirmApplyDefaultTaxCode())
                    {
                        UpdateAllDetailTaxType();
                    }
                }
			}

            JournalEntryMasterColumnChangedEventArgs args = new JournalEntryMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
		}

        /// <summary>
        /// Public counterpart of the private column-change counter, for callers making bulk edits;
        /// it also silences the master handler.
        /// </summary>
        public void DisableColumnChanged()
        {
            myDisableColumnChangedCounter++;
        }

        public void EnableColumnChanged()
        {
            if (myDisableColumnChangedCounter > 0)
            {
                myDisableColumnChangedCounter--;
            }
        }

        public bool IsColumnChangedDisable()
        {
            return (myDisableColumnChangedCounter > 0);
        }

        public void DisableCalculateNetTotal()
        {
            myDisableCalculateNetTotalCounter++;
        }

        /// <summary>
        /// Recalculates exactly once when the last nested disable is released: Disable, Disable,
        /// Enable leaves the counter at 1 with no recalculation, and the second Enable brings it to
        /// 0 and recalculates.
        /// </summary>
        public void EnableCalculateNetTotal()
        {
            if (myDisableCalculateNetTotalCounter > 0)
            {
                myDisableCalculateNetTotalCounter--;
                if (myDisableCalculateNetTotalCounter == 0)
                {
                    RecalculateNetTotal();
                }
            }
        }

        public bool IsCalculateNetTotalDisable()
        {
            return (myDisableCalculateNetTotalCounter > 0);
        }

        /// <summary>
        /// A LocalTaxAdjustment proposed while the document is in the tax base currency is replaced
        /// with DBNull, so such a value is never stored.
        /// </summary>
        private void myDetailTable_ColumnChanging(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if (string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 && e.ProposedValue != null && e.ProposedValue != DBNull.Value)
			{
				decimal dec = Convert.ToDecimal(e.ProposedValue);
				if (myCommand.myTaxBaseCurrencyCode == CurrencyCode.ToString())
				{
					e.ProposedValue = System.DBNull.Value;
				}
			}
		}

		/// <summary>
		/// Dispatches on the changed line column, then runs the OnDetailColumnChanged script; both
		/// the public and the private counters can skip the whole handler.
		/// </summary>
		private void myDetailTable_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if (IsColumnChangedDisable())
			{
				return;
			}

			if (IsColumnChangeEventDisable())
			{
				return;
			}

			// Entering DR clears the credit-side columns with the private counter raised, so those
			// writes return at once instead of clearing DR back; for a line holding CR 100,
			// entering DR 50 empties CR, TaxableCR, TaxCR and TotalCR and sets TaxableDR to 50.
			if (string.Compare(e.Column.ColumnName, "DR", true) == 0)
			{
				DisableColumnChangeEvent();
				try
				{
					e.Row["CR"] = DBNull.Value;
					e.Row["TaxableCR"] = DBNull.Value;
					e.Row["TaxCR"]  = DBNull.Value;
					e.Row["TotalCR"] = DBNull.Value;
				}
				finally
				{
					EnableColumnChangeEvent();
				}

				// This write runs the handler normally, so the TaxableDR branch below recalculates
				// the totals.
				e.Row["TaxableDR"] = e.Row["DR"];
			}
			else if (string.Compare(e.Column.ColumnName, "CR", true) == 0)
			{
				DisableColumnChangeEvent();
				try
				{
					e.Row["DR"] = DBNull.Value; 
					e.Row["TaxableDR"] = DBNull.Value;
					e.Row["TaxDR"] = DBNull.Value;
					e.Row["TotalDR"] = DBNull.Value;
				}
				finally
				{
					EnableColumnChangeEvent();
				}

				e.Row["TaxableCR"] = e.Row["CR"];
			}

			// Choosing an account fills the line description from the header when empty and copies
			// the account description and special type; ToAccountRate becomes 1 for the document
			// currency, CurrencyRate for the local currency, or the bank cross rate for DocDate,
			// keeping the old rate if that lookup throws.
			if (string.Compare(e.Column.ColumnName, "AccNo", true) == 0)
			{
				if (e.Row["Description"] == DBNull.Value)
				{
					e.Row["Description"] = myRow["Description"];
				}

				DataRow accountRow = myCommand.LoadAccountData(e.Row[e.Column].ToString());
				if (accountRow != null)
				{
					e.Row["AccountDesc"] = accountRow["Description"];
					e.Row["SpecialAccType"] = accountRow["SpecialAccType"];

					if (accountRow["CurrencyCode"].ToString() == CurrencyCode.ToString())
					{
						e.Row["ToAccountRate"] = 1;
					}
					else if (accountRow["CurrencyCode"].ToString() == myCommand.LocalCurrencyCode)
					{
						e.Row["ToAccountRate"] = CurrencyRate;
					}
					else
					{
						try
						{
                            Currency currency = Currency.Create(myCommand.DBSetting);
                            e.Row["ToAccountRate"] = currency.GetBankBuyCurrencyToCurrency(CurrencyCode, accountRow["CurrencyCode"].ToString(), DocDate);
						}
						catch
						{
						}
					}
				}
			}
			else if (string.Compare(e.Column.ColumnName, "TaxType", true) == 0)
			{
				// A non-empty tax type is first checked by ConfirmApplyCapitalGoodsTaxCode and
				// cleared when refused; the rate is then looked up, and an unknown tax type leaves
				// the rate empty.
				if (e.Row["TaxType"].ToString().Length > 0)
				{
                    if (e.Row["AccNo"].ToString().Length > 0 && !ConfirmApplyCapitalGoodsTaxCode(e.Row["AccNo"].ToString(), e.Row["TaxType"].ToString()))
                    {
                        e.Row["TaxType"] = DBNull.Value;
                    }
                    try
                    {
                        // Writing TaxRate runs this handler again, whose TaxRate branch
                        // recalculates the totals.
                        e.Row["TaxRate"] = myCommand.myTaxTypeHelper.GetTaxTypeRate(e.Row["TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException)
                    {
                        e.Row["TaxRate"] = System.DBNull.Value;
                    }
				}
				else
				{
					e.Row["TaxRate"] = System.DBNull.Value;
				}

                e.Row.EndEdit();
			}
			else if (string.Compare(e.Column.ColumnName, "TaxRate", true) == 0 ||
				string.Compare(e.Column.ColumnName, "TaxableDR", true) == 0 ||
				string.Compare(e.Column.ColumnName, "TaxableCR", true) == 0||
				string.Compare(e.Column.ColumnName, "TaxAdjustment", true) == 0 ||
				string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 ||
				string.Compare(e.Column.ColumnName, "InclusiveTax", true) == 0)
			{
				// With ColumnChanged disabled, a line without a tax type has its rate emptied and
				// a tax type flagged IsZeroRate gets rate 0, so a typed rate cannot stick in
				// either case.
				if (string.Compare(e.Column.ColumnName, "TaxRate", true) == 0)
				{
					DisableColumnChanged();
					try
					{
						if (e.Row["TaxType"] == DBNull.Value)
						{
							e.Row["TaxRate"] = DBNull.Value;
                            e.Row.EndEdit();
						}
                        else if(e.Row["TaxType"].ToString().Length > 0)
                        {
                            if (Convert.TextToBoolean(myCommand.DBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["TaxType"].ToString())))
                            {
                                e.Row["TaxRate"] = 0;
                                e.Row.EndEdit();
                            }
                        }
					}
					finally
					{
						EnableColumnChanged();
					}
				}
				// The private counter is raised during recalculation so the writes
				// RecalculateNetTotal makes to detail rows return from this handler at once
				// instead of running the script hook for each.
				DisableColumnChangeEvent();
				try
				{
					RecalculateNetTotal();
				}
				finally
				{
					EnableColumnChangeEvent();
				}
			}

			// A new account or side looks up that account's default tax type (anything other than
			// "S" counts as purchase); when tax logic is active the type is set or cleared, which
			// runs the TaxType branch.
			if (string.Compare(e.Column.ColumnName, "AccNo", true) == 0 ||
				string.Compare(e.Column.ColumnName, "SupplyPurchase", true) == 0)
			{
				TaxSupplyPurchase sp = TaxSupplyPurchase.Supply;
				if (e.Row["SupplyPurchase"].ToString() == "S")
				{
					sp = TaxSupplyPurchase.Supply;
				}
				else
				{
					sp = TaxSupplyPurchase.Purchase;
				}
				string taxType = GetDetailTaxCode(e.Row["AccNo"].ToString(), sp);
				if (myUseTaxType && IsAllowRunTaxType)
				{
					if (taxType.Length > 0)
					{
						e.Row["TaxType"] = taxType;
					}
					else
					{
						e.Row["TaxType"] = System.DBNull.Value;
					}
				}
			}

            JournalEntryDetailColumnChangedEventArgs args = new JournalEntryDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
		}

		/// <summary>
		/// Private nesting counter used by this handler for its own writes and by ClearDetails; it
		/// is separate from DisableColumnChanged and does not affect the master handler.
		/// </summary>
		private void DisableColumnChangeEvent()
		{
			myColumnChangeEventCounter++;
		}

		private void EnableColumnChangeEvent()
		{
			if (myColumnChangeEventCounter > 0)
				myColumnChangeEventCounter--;
		}

		private bool IsColumnChangeEventDisable()
		{
			return myColumnChangeEventCounter > 0;
		}

		/// <summary>
		/// Each single deletion recalculates, except during ClearDetails, which recalculates once
		/// at the end.
		/// </summary>
		private void myDetailTable_RowDeleted(object sender, System.Data.DataRowChangeEventArgs e)
		{
            if (!myIsClearDetails)
            {
                RecalculateNetTotal();
            }
		}

        /// <summary>
        /// Runs only for newly added lines; for lines from InternalAddDetail AccNo is not set yet,
        /// so only a date-based default from GSTHelper can apply, and the tax type is written only
        /// when non-empty.
        /// </summary>
        private void myDetailTable_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add)
			{
                TaxSupplyPurchase sp = TaxSupplyPurchase.Supply;
                if (e.Row["SupplyPurchase"].ToString() == "S")
                {
                    sp = TaxSupplyPurchase.Supply;
                }
                else
                {
                    sp = TaxSupplyPurchase.Purchase;
                }
                string taxType = GetDetailTaxCode(e.Row["AccNo"].ToString(), sp);
				if (taxType != "")
				{
					e.Row["TaxType"] = taxType;
				}
				// Copies the header's InclusiveTax again, then runs the OnNewDetail script with
				// the new row.
				e.Row["InclusiveTax"] = myRow["InclusiveTax"];
				e.Row.EndEdit();

                JournalEntryNewDetailEventArgs args = new JournalEntryNewDetailEventArgs(this, e.Row);
                myScriptObject.RunMethod("OnNewDetail", new Type[] { args.GetType() }, new object[] { args });
			}
		}

		#endregion

        /// <summary>
        /// Returns "" when tax logic is off or not allowed; otherwise reads the account's
        /// InputTaxType for purchases or OutputTaxType for supplies and lets GSTHelper replace it
        /// for DocDate.
        /// </summary>
        private string GetDetailTaxCode(string accNo, TaxSupplyPurchase taxSupplyPurchase)
        {
            if (!myUseTaxType || !IsAllowRunTaxType)
            {
                return "";
            }

            string taxType = "";
            if (accNo.Length > 0)
            {
                string sql = "";
                if (taxSupplyPurchase == TaxSupplyPurchase.Purchase)
                {
                    sql = "Select InputTaxType From GLMast Where AccNo=?";
                }
                else
                {
                    sql = "Select OutputTaxType From GLMast Where AccNo=?";
                }
                object obj = myCommand.DBSetting.ExecuteScalar(sql, accNo);
                if (obj != null)
                {
                    taxType = obj.ToString();
                }
            }

            return GSTHelper.GetChangeDefaultTaxType(myCommand.DBSetting, DocDate, taxType);
        }

        /// <summary>
        /// Shorthand that always applies account defaults.
        /// </summary>
        private void UpdateAllDetailTaxType()
        {
            UpdateAllDetailTaxType(true);
        }

        /// <summary>
        /// With allowDefault every line gets its account's default tax type, or empty when there is
        /// none; without it only lines whose current type GSTHelper maps to a different one for
        /// DocDate are rewritten.
        /// </summary>
        private void UpdateAllDetailTaxType(bool allowDefault)
        {
            if (!myUseTaxType || !IsAllowRunTaxType)
            {
                return;
            }

            TaxSupplyPurchase sp = TaxSupplyPurchase.Supply;
            
            DataRow[] rows = GetValidDetailRows();
            foreach (DataRow row in rows)
            {
                if (row["SupplyPurchase"].ToString() == "S")
                {
                    sp = TaxSupplyPurchase.Supply;
                }
                else
                {
                    sp = TaxSupplyPurchase.Purchase;
                }

                string defTaxType = string.Empty;
                if (allowDefault)
                {
                    defTaxType = GetDetailTaxCode(row["AccNo"].ToString(), sp);
                }
                else
                {
                    defTaxType = GSTHelper.GetChangeDefaultTaxType(myCommand.DBSetting, DocDate, row["TaxType"].ToString());
                }

                // The !allowDefault test is only reached when allowDefault is false, so this reads
                // as: always when applying defaults, otherwise only when the mapped type differs.
                if (allowDefault || (!allowDefault && !defTaxType.Equals(row["TaxType"].ToString())))
                {
                    if (defTaxType.Length > 0)
                    {
                        row["TaxType"] = defTaxType;
                    }
                    else
                    {
                        row["TaxType"] = DBNull.Value;
                    }

                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Running rounding: the value is added to an unrounded sum, the sum is rounded, and the
        /// increase in the rounded sum is returned; if RoundCurrency rounds to two places, 0.333,
        /// 0.333 and 0.334 return 0.33, 0.34 and 0.33, adding up to the rounded total 1.00.
        /// </summary>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            accValue = accValue + value;
            decimal ar = myDecimalSetting.RoundCurrency(accValue);
            decimal r = ar - prevValue;
            prevValue = ar;
            return r;
        }

        /// <summary>
        /// Recomputes every line's tax and total columns and all header totals from DR, CR, taxable
        /// amounts, tax rate and adjustments; each (sum, previous) pair of accumulators is one
        /// running-rounding series, and which pair a value joins depends on the side and the
        /// rounding method.
        /// </summary>
        private void RecalculateNetTotal()
		{
            if (IsCalculateNetTotalDisable())
            {
                return;
            }

            decimal totalDR = 0;
			decimal totalCR = 0;
			decimal tempDec1 = 0;
			decimal tempDec2 = 0;
			decimal tempDec3 = 0;
			decimal tempDec4 = 0;
			decimal tempDec5 = 0;
			decimal tempDec6 = 0;
            decimal tempDec7 = 0;
            decimal tempDec8 = 0;
            decimal tempDec9 = 0;
			decimal tempDec10 = 0;
			decimal tempDec11 = 0;
			decimal tempDec12 = 0;
			decimal tempDec13 = 0;
			decimal tempDec14 = 0; 
			decimal tempDec15 = 0; 
			decimal tempDec16 = 0; 
			decimal tempDec17 = 0;
			decimal tempDec18 = 0;
            decimal tempDec19 = 0;
            decimal tempDec20 = 0;
			decimal totalExTaxDR = 0;
			decimal totalExTaxCR = 0;
			decimal localTempDec1 = 0;
			decimal localTempDec2 = 0;
			decimal localTempDec3 = 0;
			decimal localTempDec4 = 0;
			decimal localTempDec5 = 0;
			decimal localTempDec6 = 0;
            decimal localTempDec7 = 0;
			decimal localTempDec8 = 0;
            decimal localTempDec9 = 0;
            decimal localTempDec10 = 0;
            decimal localTempDec11 = 0;
            decimal localTempDec12 = 0;
            decimal localTempDec13 = 0;
			decimal localTotalDR = 0;
			decimal localTotalCR = 0;
			decimal localExTaxDR = 0;
			decimal localExTaxCR = 0;
			decimal taxableDR = 0;
            decimal taxableCR = 0;
            decimal currRate = CurrencyRate;
            decimal differTaxRate = 0;
            decimal localTaxableDR = 0;
            decimal localTaxableCR = 0;
            decimal localTaxDR = 0;
            decimal localTaxCR = 0;
            decimal localTotalDRExTax = 0;
            decimal localTotalCRExTax = 0;
            decimal fbt_taxableDR = 0;
            decimal fbt_taxableCR = 0;
            decimal fbt_taxDR = 0;
            decimal fbt_taxCR = 0;

            // Local tax uses ToTaxCurrencyRate when the tax base is the local currency and
            // CurrencyRate otherwise; tax-currency amounts always use ToTaxCurrencyRate.
            decimal localRate;
            decimal fbt_rate = ToTaxCurrencyRate;
            if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode)
            {
                localRate = ToTaxCurrencyRate;
            }
            else
            {
                localRate = CurrencyRate;
            }

			DataRow [] detailRows = GetValidDetailRows();

            // Cast directly from the row, so an empty RoundingMethod makes the cast throw.
            DocumentRoundingMethod roundMethod = (DocumentRoundingMethod)myRow["RoundingMethod"];

            #region DTL Rounding

            // Pre-pass for rounding methods other than Unrounded, Manual and ForceDTL: each line's
            // local amount, minus inclusive tax unless DTLWithRoundedTax, is fed into the debit or
            // credit series, so the main loop's local tax continues those running sums; only the
            // sums are kept.
            if (roundMethod != DocumentRoundingMethod.Unrounded && roundMethod != DocumentRoundingMethod.Manual && roundMethod != DocumentRoundingMethod.ForceDTL)
            {
                foreach (DataRow detailRow in detailRows)
                {
                    bool inclusiveTax = Convert.TextToBoolean(detailRow["InclusiveTax"]);
                    decimal amt = Convert.ToDecimal(detailRow["DR"]) - Convert.ToDecimal(detailRow["CR"]);
                    bool isAmtDebit = (amt >= 0);
                    if (!isAmtDebit) { amt = -amt; }
                    decimal taxableAmt = Convert.ToDecimal(detailRow["TaxableDR"]) - Convert.ToDecimal(detailRow["TaxableCR"]);
                    if (taxableAmt < 0)
                    {
                        taxableAmt = -taxableAmt;
                        isAmtDebit = false;
                    }
                    else
                    {
                        isAmtDebit = true;
                    }

                    if (roundMethod != DocumentRoundingMethod.DTLWithRoundedTax && inclusiveTax)
                    {
                        decimal taxRate = Convert.ToDecimal(detailRow["TaxRate"]);
                        decimal taxAmt;
                        decimal unroundedTaxAmt = myCommand.myTaxTypeHelper.CalcTaxAmount(taxRate, taxableAmt, inclusiveTax).UnroundedTaxAmount;
                        unroundedTaxAmt = unroundedTaxAmt + Convert.ToDecimal(detailRow["TaxAdjustment"]);

                        if (isAmtDebit)
                        {
                            taxAmt = CalcRoundedValue(ref tempDec15, ref tempDec16, unroundedTaxAmt);
                        }
                        else
                        {
                            taxAmt = CalcRoundedValue(ref tempDec17, ref tempDec18, unroundedTaxAmt);
                        }
                        amt -= taxAmt;
                    }

                    if (isAmtDebit)
                    {
                        CalcRoundedValue(ref tempDec7, ref tempDec8, amt * currRate);
                    }
                    else
                    {
                        CalcRoundedValue(ref tempDec9, ref tempDec10, amt * currRate);
                    }
                }
                // Resets the tax series used in the pre-pass so the main loop rounds foreign tax
                // from a fresh start.
                tempDec17 = 0;
                tempDec18 = 0;
                tempDec15 = 0;
                tempDec16 = 0;
            }

            #endregion

            foreach (DataRow detailRow in detailRows)
			{
                bool inclusiveTax = Convert.TextToBoolean(detailRow["InclusiveTax"]);
                decimal amt = Convert.ToDecimal(detailRow["DR"]) - Convert.ToDecimal(detailRow["CR"]);
                bool isAmtDebit = (amt >= 0);

                #region Manual & ForceDTL Rounding
                // Manual and ForceDTL reset their series for every line, so each line rounds on
                // its own; the other methods carry running sums across lines.
                if (roundMethod == DocumentRoundingMethod.Manual || roundMethod == DocumentRoundingMethod.ForceDTL)
                {
                    tempDec1 = 0;
                    tempDec2 = 0;
                    tempDec3 = 0;
                    tempDec4 = 0;
                    tempDec5 = 0;
                    tempDec6 = 0;
                    tempDec12 = 0;
                    tempDec14 = 0;
                    tempDec15 = 0;
                    tempDec16 = 0;
                    tempDec17 = 0;
                    tempDec18 = 0;
                    localTempDec2 = 0;
                    localTempDec3 = 0;
                    localTempDec4 = 0;
                    localTempDec5 = 0;
                    localTempDec6 = 0;
                    localTempDec7 = 0;
                    localTempDec8 = 0;
                    localTempDec9 = 0;
                    localTempDec10 = 0;
                    localTempDec11 = 0;
                    localTempDec12 = 0;
                    localTempDec13 = 0;
                }
                #endregion

                // A line is a debit when DR minus CR is zero or more; the amount goes into the
                // foreign totals and, converted at CurrencyRate, into the local totals through
                // running rounding.
                if (isAmtDebit)
                {
                    totalDR += amt;
                    totalExTaxDR += amt;
                    localTempDec1 = CalcRoundedValue(ref tempDec1, ref tempDec2, amt * currRate);
                    localTotalDR += localTempDec1;
                    localTotalDRExTax += localTempDec1;
                }
                else
                {
                    amt = -amt;
                    totalCR += amt;
                    totalExTaxCR += amt;
                    localTempDec1 = CalcRoundedValue(ref tempDec3, ref tempDec4, amt * currRate);
                    localTotalCR += localTempDec1;
                    localTotalCRExTax += localTempDec1;
                }

                decimal taxRate = Convert.ToDecimal(detailRow["TaxRate"]);
                // The tax side follows the taxable columns, not the amount; a zero taxable amount
                // takes the debit branch.
                decimal taxableAmt = Convert.ToDecimal(detailRow["TaxableDR"]) - Convert.ToDecimal(detailRow["TaxableCR"]);

                if (taxableAmt < 0)
                {
                    taxableAmt = -taxableAmt;
                    isAmtDebit = false;
                }
                else
                {
                    isAmtDebit = true;
                }

                TaxRecord taxRecord = myCommand.myTaxTypeHelper.CalcTaxAmount(taxRate, taxableAmt, inclusiveTax);
                decimal unroundedTaxAmt = taxRecord.UnroundedTaxAmount;
                // TaxAdjustment is added to the unrounded tax before rounding, so it takes part in
                // the running sums.
                unroundedTaxAmt = unroundedTaxAmt + Convert.ToDecimal(detailRow["TaxAdjustment"]);
                if (isAmtDebit)
                {
                    decimal taxAmt = CalcRoundedValue(ref tempDec15, ref tempDec16, unroundedTaxAmt);
                    decimal ltx1;
                    // Unrounded, Manual and ForceDTL round local tax in the same series as the
                    // local amount; ForceDTL inclusive lines instead use a separate series seeded
                    // with the ex-tax amount, and the other methods continue the pre-pass series.
                    if (roundMethod == DocumentRoundingMethod.Unrounded || roundMethod == DocumentRoundingMethod.Manual || roundMethod == DocumentRoundingMethod.ForceDTL)
                    {
                        if (roundMethod == DocumentRoundingMethod.ForceDTL && inclusiveTax)
                        {
                            CalcRoundedValue(ref tempDec5, ref tempDec6, (amt - taxAmt) * currRate);
                            // LocalTaxAdjustment is added only when the tax base is local and the
                            // document currency is not the tax base.
                            ltx1 = CalcRoundedValue(ref tempDec5, ref tempDec6, taxAmt * localRate + ((myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode && myCommand.myTaxBaseCurrencyCode != CurrencyCode.ToString()) ? Convert.ToDecimal(detailRow["LocalTaxAdjustment"]) : 0));
                        }
                        else
                        {
                            ltx1 = CalcRoundedValue(ref tempDec1, ref tempDec2, taxAmt * localRate + ((myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode && myCommand.myTaxBaseCurrencyCode != CurrencyCode.ToString()) ? Convert.ToDecimal(detailRow["LocalTaxAdjustment"]) : 0));
                        }
                    }
                    else
                    {
                        ltx1 = CalcRoundedValue(ref tempDec7, ref tempDec8, taxAmt * localRate + ((myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode && myCommand.myTaxBaseCurrencyCode != CurrencyCode.ToString()) ? Convert.ToDecimal(detailRow["LocalTaxAdjustment"]) : 0));
                    }

                    decimal ltx2;
                    // With a local tax base the tax-currency amount equals the local one;
                    // otherwise it is converted at ToTaxCurrencyRate, plus LocalTaxAdjustment when
                    // the document currency is not the tax base.
                    if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode)
                    {
                        ltx2 = ltx1;
                    }
                    else
                    {
                        ltx2 = CalcRoundedValue(ref localTempDec2, ref localTempDec3, taxAmt * fbt_rate + ((myCommand.myTaxBaseCurrencyCode != CurrencyCode.ToString()) ? Convert.ToDecimal(detailRow["LocalTaxAdjustment"]) : 0));
                    }

                    // Exclusive tax is added on top of the line (ExTax totals), while inclusive
                    // tax is carved out of it and subtracted from the TotalDRExTax figures.
                    if (!inclusiveTax)
                    {
                        tempDec19 = tempDec19 + taxAmt;
                        localExTaxDR = localExTaxDR + ltx1;
                    }
                    // Taxable amounts count only on lines with tax; Manual and ForceDTL add the
                    // rounded taxable amount, others the unrounded one, rounded once for the
                    // header.
                    if (taxRecord.UnroundedTaxAmount != 0)
                    {
                        if (roundMethod == DocumentRoundingMethod.Manual || roundMethod == DocumentRoundingMethod.ForceDTL)
                        {
                            taxableDR += taxRecord.TaxableAmount;
                        }
                        else
                        {
                            taxableDR += taxRecord.UnroundedTaxableAmount;
                        }
                    }
                    tempDec11 += taxAmt;
                    localTaxDR = localTaxDR + ltx1;
                    fbt_taxDR = fbt_taxDR + ltx2;

                    if (inclusiveTax)
                    {
                        totalExTaxDR -= taxAmt;
                        localTotalDRExTax -= ltx1;
                    }

                    // Local and tax-currency taxable amounts are rounded in their own series; for
                    // inclusive tax the tax is then subtracted to give the net taxable amount.
                    decimal ltaxable1 = CalcRoundedValue(ref localTempDec6, ref localTempDec7, taxableAmt * localRate);
                    decimal ltaxable2;
                    if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode)
                    {
                        ltaxable2 = ltaxable1;
                    }
                    else
                    {
                        ltaxable2 = CalcRoundedValue(ref localTempDec10, ref localTempDec11, taxableAmt * fbt_rate);
                    }

                    decimal LDIFF;
                    decimal LDIFF1;
                    if (inclusiveTax)
                    {
                        LDIFF = ltaxable1 - ltx1;
                        LDIFF1 = ltaxable2 - ltx2;
                    }
                    else
                    {
                        LDIFF = ltaxable1;
                        LDIFF1 = ltaxable2;
                    }

                    localTaxableDR = localTaxableDR + LDIFF;
                    fbt_taxableDR = fbt_taxableDR + LDIFF1;

                    // Columns are written only when the value differs, and zero is stored as
                    // DBNull, so a recalculation that changes nothing leaves the row's state as it
                    // was.
                    if (taxAmt == 0 && !detailRow["TaxDR"].Equals(System.DBNull.Value))
                    {
                        detailRow["TaxDR"] = DBNull.Value;
                    }
                    else if (!detailRow["TaxDR"].Equals(taxAmt))
                    {
                        detailRow["TaxDR"] = taxAmt;
                    }
                    if (ltx1 == 0 && !detailRow["LocalTaxDR"].Equals(System.DBNull.Value))
                    {
                        detailRow["LocalTaxDR"] = DBNull.Value;
                    }
                    else if (!detailRow["LocalTaxDR"].Equals(ltx1))
                    {
                        detailRow["LocalTaxDR"] = ltx1;
                    }
                    if (ltx2 == 0 && !detailRow["TaxCurrencyTaxDR"].Equals(System.DBNull.Value))
                    {
                        detailRow["TaxCurrencyTaxDR"] = DBNull.Value;
                    }
                    else if (!detailRow["TaxCurrencyTaxDR"].Equals(ltx2))
                    {
                        detailRow["TaxCurrencyTaxDR"] = ltx2;
                    }
                    if (ltaxable1 == 0 && !detailRow["LocalTaxableDR"].Equals(System.DBNull.Value))
                    {
                        detailRow["LocalTaxableDR"] = DBNull.Value;
                    }
                    else if (!detailRow["LocalTaxableDR"].Equals(ltaxable1))
                    {
                        detailRow["LocalTaxableDR"] = ltaxable1;
                    }
                    if (ltaxable2 == 0 && !detailRow["TaxCurrencyTaxableDR"].Equals(System.DBNull.Value))
                    {
                        detailRow["TaxCurrencyTaxableDR"] = DBNull.Value;
                    }
                    else if (!detailRow["TaxCurrencyTaxableDR"].Equals(ltaxable2))
                    {
                        detailRow["TaxCurrencyTaxableDR"] = ltaxable2;
                    }
                    // The credit-side tax columns are emptied so a line never carries tax on both
                    // sides.
                    if (!detailRow["TaxCR"].Equals(System.DBNull.Value))
                    {
                        detailRow["TaxCR"] = DBNull.Value;
                    }
                    if (!detailRow["LocalTaxCR"].Equals(System.DBNull.Value))
                    {
                        detailRow["LocalTaxCR"] = DBNull.Value;
                    }
                    if (!detailRow["TaxCurrencyTaxCR"].Equals(System.DBNull.Value))
                    {
                        detailRow["TaxCurrencyTaxCR"] = DBNull.Value;
                    }
                    if (!detailRow["LocalTaxableCR"].Equals(System.DBNull.Value))
                    {
                        detailRow["LocalTaxableCR"] = DBNull.Value;
                    }
                    if (!detailRow["TaxCurrencyTaxableCR"].Equals(System.DBNull.Value))
                    {
                        detailRow["TaxCurrencyTaxableCR"] = DBNull.Value;
                    }

                    // Only exclusive tax is added to the line total below, with the sign of the
                    // tax side.
                    if (!inclusiveTax)
                    {
                        differTaxRate = taxAmt;
                    }
                    else
                    {
                        differTaxRate = 0;
                    }
                }
                else
                {
                    // Credit-side mirror of the debit branch, with its own running series and
                    // signs.
                    decimal taxAmt = CalcRoundedValue(ref tempDec17, ref tempDec18, unroundedTaxAmt);
                    decimal ltx1;
                    if (roundMethod == DocumentRoundingMethod.Unrounded || roundMethod == DocumentRoundingMethod.Manual || roundMethod == DocumentRoundingMethod.ForceDTL)
                    {
                        if (roundMethod == DocumentRoundingMethod.ForceDTL && inclusiveTax)
                        {
                            CalcRoundedValue(ref tempDec12, ref tempDec14, (amt - taxAmt) * currRate);
                            ltx1 = CalcRoundedValue(ref tempDec12, ref tempDec14, taxAmt * localRate + ((myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode && myCommand.myTaxBaseCurrencyCode != CurrencyCode.ToString()) ? Convert.ToDecimal(detailRow["LocalTaxAdjustment"]) : 0));
                        }
                        else
                        {
                            ltx1 = CalcRoundedValue(ref tempDec3, ref tempDec4, taxAmt * localRate + ((myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode && myCommand.myTaxBaseCurrencyCode != CurrencyCode.ToString()) ? Convert.ToDecimal(detailRow["LocalTaxAdjustment"]) : 0));
                        }
                    }
                    else
                    {
                        ltx1 = CalcRoundedValue(ref tempDec9, ref tempDec10, taxAmt * localRate + ((myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode && myCommand.myTaxBaseCurrencyCode != CurrencyCode.ToString()) ? Convert.ToDecimal(detailRow["LocalTaxAdjustment"]) : 0));
                    }

                    decimal ltx2;
                    if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode)
                    {
                        ltx2 = ltx1;
                    }
                    else
                    {
                        ltx2 = CalcRoundedValue(ref localTempDec4, ref localTempDec5, taxAmt * fbt_rate + ((myCommand.myTaxBaseCurrencyCode != CurrencyCode.ToString()) ? Convert.ToDecimal(detailRow["LocalTaxAdjustment"]) : 0));
                    }

                    if (!inclusiveTax)
                    {
                        tempDec20 = tempDec20 + taxAmt;
                        localExTaxCR = localExTaxCR + ltx1;
                    }
                    if (taxRecord.UnroundedTaxAmount != 0)
                    {
                        if (roundMethod == DocumentRoundingMethod.Manual || roundMethod == DocumentRoundingMethod.ForceDTL)
                        {
                            taxableCR += taxRecord.TaxableAmount;
                        }
                        else
                        {
                            taxableCR += taxRecord.UnroundedTaxableAmount;
                        }
                    }
                    tempDec13 = tempDec13 + taxAmt;
                    localTaxCR = localTaxCR + ltx1;
                    fbt_taxCR = fbt_taxCR + ltx2;

                    if (inclusiveTax)
                    {
                        totalExTaxCR -= taxAmt;
                        localTotalCRExTax -= ltx1;
                    }

                    decimal ltaxable1 = CalcRoundedValue(ref localTempDec8, ref localTempDec9, taxableAmt * localRate);
                    decimal ltaxable2;
                    if (myCommand.myTaxBaseCurrencyCode == myCommand.LocalCurrencyCode)
                    {
                        ltaxable2 = ltaxable1;
                    }
                    else
                    {
                        ltaxable2 = CalcRoundedValue(ref localTempDec12, ref localTempDec13, taxableAmt * fbt_rate);
                    }

                    decimal LDIFF;
                    decimal LDIFF1;
                    if (inclusiveTax)
                    {
                        LDIFF = ltaxable1 - ltx1;
                        LDIFF1 = ltaxable2 - ltx2;
                    }
                    else
                    {
                        LDIFF = ltaxable1;
                        LDIFF1 = ltaxable2;
                    }

                    localTaxableCR = localTaxableCR + LDIFF;
                    fbt_taxableCR = fbt_taxableCR + LDIFF1;

                    if (taxAmt == 0 && !detailRow["TaxCR"].Equals(System.DBNull.Value))
                    {
                        detailRow["TaxCR"] = DBNull.Value;
                    }
                    else if (!detailRow["TaxCR"].Equals(taxAmt))
                    {
                        detailRow["TaxCR"] = taxAmt;
                    }
                    if (ltx1 == 0 && !detailRow["LocalTaxCR"].Equals(System.DBNull.Value))
                    {
                        detailRow["LocalTaxCR"] = DBNull.Value;
                    }
                    else if (!detailRow["LocalTaxCR"].Equals(ltx1))
                    {
                        detailRow["LocalTaxCR"] = ltx1;
                    }
                    if (ltx2 == 0 && !detailRow["TaxCurrencyTaxCR"].Equals(System.DBNull.Value))
                    {
                        detailRow["TaxCurrencyTaxCR"] = DBNull.Value;
                    }
                    else if (!detailRow["TaxCurrencyTaxCR"].Equals(ltx2))
                    {
                        detailRow["TaxCurrencyTaxCR"] = ltx2;
                    }
                    if (ltaxable1 == 0 && !detailRow["LocalTaxableCR"].Equals(System.DBNull.Value))
                    {
                        detailRow["LocalTaxableCR"] = DBNull.Value;
                    }
                    else if (!detailRow["LocalTaxableCR"].Equals(ltaxable1))
                    {
                        detailRow["LocalTaxableCR"] = ltaxable1;
                    }
                    if (ltaxable2 == 0 && !detailRow["TaxCurrencyTaxableCR"].Equals(System.DBNull.Value))
                    {
                        detailRow["TaxCurrencyTaxableCR"] = DBNull.Value;
                    }
                    else if (!detailRow["TaxCurrencyTaxableCR"].Equals(ltaxable2))
                    {
                        detailRow["TaxCurrencyTaxableCR"] = ltaxable2;
                    }
                    if (!detailRow["TaxDR"].Equals(System.DBNull.Value))
                    {
                        detailRow["TaxDR"] = DBNull.Value;
                    }
                    if (!detailRow["LocalTaxDR"].Equals(System.DBNull.Value))
                    {
                        detailRow["LocalTaxDR"] = DBNull.Value;
                    }
                    if (!detailRow["TaxCurrencyTaxDR"].Equals(System.DBNull.Value))
                    {
                        detailRow["TaxCurrencyTaxDR"] = DBNull.Value;
                    }
                    if (!detailRow["LocalTaxableDR"].Equals(System.DBNull.Value))
                    {
                        detailRow["LocalTaxableDR"] = DBNull.Value;
                    }
                    if (!detailRow["TaxCurrencyTaxableDR"].Equals(System.DBNull.Value))
                    {
                        detailRow["TaxCurrencyTaxableDR"] = DBNull.Value;
                    }

                    if (!inclusiveTax)
                    {
                        differTaxRate = -taxAmt;
                    }
                    else
                    {
                        differTaxRate = 0;
                    }
                }

                // Line total is DR minus CR plus signed exclusive tax: DR 100 with debit exclusive
                // tax 6 gives TotalDR 106, and CR 100 with credit exclusive tax 6 gives -106,
                // stored as TotalCR 106.
                amt = Convert.ToDecimal(detailRow["DR"]) - Convert.ToDecimal(detailRow["CR"]) + differTaxRate;

                if (amt >= 0)
                {
                    if (!detailRow["TotalDR"].Equals(amt))
                    {
                        detailRow["TotalDR"] = amt;
                    }
                    if (!detailRow.IsNull("TotalCR"))
                    {
                        detailRow["TotalCR"] = System.DBNull.Value;
                    }
                }
                else
                {
                    if (!detailRow.IsNull("TotalDR"))
                    {
                        detailRow["TotalDR"] = System.DBNull.Value;
                    }
                    if (!detailRow["TotalCR"].Equals(-amt))
                    {
                        detailRow["TotalCR"] = -amt;
                    }
                }
			}

			// Header totals: net totals add exclusive tax to the plain totals, taxable totals are
			// rounded once here, and the local net totals are what Save compares for balance.
			myRow.BeginEdit();
			myRow["TotalDR"] = totalDR;
			myRow["TotalCR"] = totalCR;
			myRow["ExTaxDR"] = tempDec19;
			myRow["ExTaxCR"] = tempDec20;
			myRow["NetTotalDR"] = totalDR + tempDec19;
			myRow["NetTotalCR"] = totalCR + tempDec20;
			myRow["TaxableDR"] = myDecimalSetting.RoundCurrency(taxableDR);
			myRow["TaxableCR"] = myDecimalSetting.RoundCurrency(taxableCR);
			myRow["TaxDR"] = tempDec11;
			myRow["TaxCR"] = tempDec13;
            myRow["TotalDRExTax"] = totalExTaxDR;
            myRow["TotalCRExTax"] = totalExTaxCR;
            myRow["LocalTotalDR"] = localTotalDR;
			myRow["LocalTotalCR"] = localTotalCR;
			myRow["LocalExTaxDR"] = localExTaxDR;
			myRow["LocalExTaxCR"] = localExTaxCR;
			myRow["LocalNetTotalDR"] = localTotalDR + localExTaxDR;
			myRow["LocalNetTotalCR"] = localTotalCR + localExTaxCR;
            myRow["LocalTaxableDR"] = localTaxableDR;
            myRow["LocalTaxableCR"] = localTaxableCR;
            myRow["LocalTaxDR"] = localTaxDR;
            myRow["LocalTaxCR"] = localTaxCR;
			myRow["LocalTotalDRExTax"] = localTotalDRExTax;
			myRow["LocalTotalCRExTax"] = localTotalCRExTax;
			myRow["TaxCurrencyTaxableDR"] = fbt_taxableDR;
			myRow["TaxCurrencyTaxableCR"] = fbt_taxableCR;
			myRow["TaxCurrencyTaxDR"] = fbt_taxDR;
			myRow["TaxCurrencyTaxCR"] = fbt_taxCR;
			myRow.EndEdit();
		}

        /// <summary>
        /// Raises AfterSave for .NET listeners first, then runs the script's AfterSave method with
        /// the same arguments.
        /// </summary>
        internal void RunAfterSaveEvent()
        {
            JournalEntryEventArgs args = new JournalEntryEventArgs(this);
            if (AfterSave != null)
            {
                AfterSave(args);
            }
            ScriptObject.RunMethod("AfterSave", new Type[] { args.GetType() }, new object[] { args });
        }
    }
}
