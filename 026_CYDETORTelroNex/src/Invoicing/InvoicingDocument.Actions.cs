/*
 * Handles the package-detail table events and the tax-type defaulting rules of an invoicing
 * document, and exposes its state and its View/Edit lifecycle. Package-detail column changes are
 * wrapped in a nesting level, so grid updates and undo are suspended once and serial-number entry
 * forms are shown only after the outermost change finishes. Tax types for detail rows are chosen
 * by a fall-through chain: account/item tax exemption, then the master account's tax type, then
 * the item's own tax type, then the TaxType default, each result passed through GSTHelper. Edit,
 * Delete, CancelDocument and UncancelDocument require View mode, while Cancel and InternalSave
 * refuse it. Each Disable/Enable pair keeps a counter, so suspended work resumes only when the
 * last caller re-enables.
 */
using System;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock.Item;
using System.IO;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.ContextException;
using System.Text;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
	public abstract partial class InvoicingDocument : IImportExport, IDisposable
	{
		
		/// <summary>
		/// Runs before a tax adjustment value is stored and can replace the proposed value with
		/// DBNull. A nonzero adjustment on a row with no TaxType is dropped, and LocalTaxAdjustment
		/// is always dropped when the tax base currency equals the document currency. Column names
		/// are compared case-insensitively.
		/// </summary>
		void mydtPackageDetail_ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
			if (string.Compare(e.Column.ColumnName, "TaxAdjustment", true) == 0 ||
				string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0)
			{
				if (e.ProposedValue != null && e.ProposedValue != DBNull.Value)
				{
					// Example: proposing 5 on a row whose TaxType is DBNull stores DBNull instead,
					// while proposing 0 on the same row is kept.
					if (Convert.ToDecimal(e.ProposedValue) != 0 && e.Row["TaxType"] == DBNull.Value)
						e.ProposedValue = DBNull.Value;
					if (string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 && myCommonCommand.TaxBaseCurrencyCode == (string)CurrencyCode)
						e.ProposedValue = DBNull.Value;
				}
			}
		}

		/// <summary>
		/// Setting one column can make PackageDetailColumnChanged set others, which re-enters this
		/// handler. Only the outermost call suspends the grid and undo and clears the pending
		/// serial-number keys. Example: the outer call takes the level from 0 to 1, a nested change
		/// goes 1 to 2 and back to 1, and only the outer finally reaches 0 and resumes.
		/// </summary>
		void mydtPackageDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (IsColumnChangedDisable())
				return;

			if (myPackageDetailColumnChangedLevel == 0)
			{
				SuspendGridUpdateAndUndo(false);
                myPackageDtlKeyListForShowSerialNumberEntryForm.Clear();
			}
			myPackageDetailColumnChangedLevel++;

			try
			{
				// The finally block lowers the level even when this throws, so a failed change
				// cannot leave the grid and undo suspended for later edits.
				PackageDetailColumnChanged(sender, e);
			}
			finally
			{
				myPackageDetailColumnChangedLevel--;
				if (myPackageDetailColumnChangedLevel == 0)
				{
					ResumeGridUpdateAndUndo(true);
                    // Forms are shown only after the grid resumes, one for each key collected
                    // during the whole nested change.
                    myPackageDtlKeyListForShowSerialNumberEntryForm.ForEach(ShowSerialNumberEntryForm);
				}
			}
		}

		/// <summary>
		/// Fills a newly created package-detail row with defaults: a new DtlKey, the master's
		/// DocKey, DtlType "P", Rate 1, and flags stored through Convert.BooleanToText. Optional
		/// columns are written only when the table has them, because the schema differs between
		/// document types.
		/// </summary>
		void mydtPackageDetail_TableNewRow(object sender, DataTableNewRowEventArgs e)
		{
			DataTable dt = (DataTable)sender;
			e.Row["DtlKey"] = myCommonCommand.NewGlobalUniqueKey();
			if (dt.Columns.Contains("Guid")) e.Row["Guid"] = Guid.NewGuid();
			e.Row["DocKey"] = MasterRow["DocKey"];
			if (dt.Columns.Contains("Transferable")) e.Row["Transferable"] = Convert.BooleanToText(false);
			if (dt.Columns.Contains("Transferable")) e.Row["TransferedQty"] = 0;
			if (dt.Columns.Contains("ForConsignment")) e.Row["ForConsignment"] = Convert.BooleanToText(false);
			if (dt.Columns.Contains("IsCalcBonusPoint")) e.Row["IsCalcBonusPoint"] = Convert.BooleanToText(false);
			if (dt.Columns.Contains("StockReceived")) e.Row["StockReceived"] = Convert.BooleanToText(false);
			if (dt.Columns.Contains("GoodsReturn")) e.Row["GoodsReturn"] = Convert.BooleanToText(true);
			e.Row["MainItem"] = Convert.BooleanToText(true);
			e.Row["PrintOut"] = Convert.BooleanToText(true);
			e.Row["AddToSubTotal"] = Convert.BooleanToText(true);
			e.Row["Rate"] = 1;
			e.Row["DtlType"] = "P";
		}

		/// <summary>
		/// Only added rows raise the new-package-detail event. The parent detail row is looked up
		/// by ParentDtlKey through the detail table's primary key and passed on even when Find
		/// returns null.
		/// </summary>
		void mydtPackageDetail_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add)
			{
				long parentDtlKey =Convert.ToInt64( e.Row["ParentDtlKey"]);
				DataRow dtlRow = mydtDetail.Rows.Find(parentDtlKey);
				RunNewPackageDetailEvent(e.Row, dtlRow);
			}
		}

		void mydtPackageDetail_RowDeleting(object sender, DataRowChangeEventArgs e)
		{
			// The parent key is saved in a field because the current values of a deleted DataRow
			// can no longer be read, so RowDeleted relies on this saved key.
			myDeletedParentDtlKey = Convert.ToInt64(e.Row["ParentDtlKey"]);
			DataRow dtlRow = mydtDetail.Rows.Find(myDeletedParentDtlKey);
			RunPackageDetailDeletingEvent(e.Row, dtlRow);
		}

		/// <summary>
		/// Recalculates the parent's package master columns with the grid and undo suspended, then
		/// raises the deleted event after they resume.
		/// </summary>
		void mydtPackageDetail_RowDeleted(object sender, DataRowChangeEventArgs e)
		{
			SuspendGridUpdateAndUndo(false);
			try
			{
				CalcAllRelatedItemPackageMasterColumns(myDeletedParentDtlKey);
			}
			finally
			{
				ResumeGridUpdateAndUndo(true);
			}

			RunPackageDetailDeletedEvent();
		}
		
		/// <summary>
		/// The footer's tax type replaces the given one only when tax types are in use,
		/// IsAllowRunTaxType is true, and the footer is enabled with a nonempty TaxType. Both the
		/// original and the chosen tax type go to GSTHelper.
		/// </summary>
		public string GetDefaultTaxTypeFromTransferFooter(int footerIndex, string taxType, TaxSupplyPurchase taxSupplyPurchase)
		{
			string result = taxType;
			if (myCommonCommand.UseTaxType && IsAllowRunTaxType)
			{
				FooterRecord footer = myCommonCommand.GetFooterRecord(footerIndex);
				if (footer.Enable && footer.TaxType.Length > 0)
					result = footer.TaxType;
			}

			return GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, taxType, result, taxSupplyPurchase);
		}

		/// <summary>
		/// Picks a tax type in this order: account/item exemption, master account tax type, the
		/// item's TaxType, then the TaxType default for the supply or purchase side. When tax types
		/// are off, the given taxType is passed to GSTHelper unchanged.
		/// </summary>
		public string GetDefaultTaxTypeFromTransferDetail(string itemCode, string taxType, TaxSupplyPurchase taxSupplyPurchase)
		{
			string result = taxType;
			if (myCommonCommand.UseTaxType && IsAllowRunTaxType)
			{
				string accountNo = string.Empty;
				// The account comes from the master row, DebtorCode first, then CreditorCode, and
				// stays empty when the master has neither column.
				if (myRow.Table.Columns.Contains("DebtorCode"))
					accountNo = myRow["DebtorCode"].ToString();
				else if (myRow.Table.Columns.Contains("CreditorCode"))
					accountNo = myRow["CreditorCode"].ToString();
				DataRow taxExemptionRow = InvoicingHelper.GetTaxExemption(myDBSetting, accountNo, itemCode);
				if (taxExemptionRow != null)
					result = taxExemptionRow["TaxType"].ToString();
				else if (myMasterAccountTaxType != null)
					result = (string)myMasterAccountTaxType;
				else
				{
					bool isSupply = taxSupplyPurchase == TaxSupplyPurchase.Supply;
					DataRow itemRow = InvoicingHelper.GetItemRow(myDBSetting, itemCode, isSupply);
					if (itemRow == null || itemRow["TaxType"] == DBNull.Value)
						result = TaxType.Create(myDBSetting).GetDefaultTaxType(taxSupplyPurchase);
					else
						result = itemRow["TaxType"].ToString();
				}
			}
			return GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, taxType, result, taxSupplyPurchase);
		}

		/// <summary>
		/// Sets TaxType on a new detail row. Package rows (PackageDocKey set) get DBNull. Otherwise
		/// the first source that applies wins, and each branch returns after writing. An empty
		/// result from GSTHelper is stored as DBNull rather than an empty string.
		/// </summary>
		protected void UpdateNewDetailTaxType(DataRow row)
		{
			if (row["PackageDocKey"] == DBNull.Value)
			{
				if (myCommonCommand.UseTaxType && IsAllowRunTaxType)
				{
					TaxSupplyPurchase taxSupplyPurchase = GetTaxSupplyPurchase(row);
					
					bool isSupply = taxSupplyPurchase == TaxSupplyPurchase.Supply;

					// A master table with a DebtorCode column marks a debtor-side document;
					// without it the document is treated as creditor-side.
					bool IsAccRecIntegrationAR = mydtMaster.Columns.Contains("DebtorCode"); 
					string accountNo = string.Empty;
					if (myRow.Table.Columns.Contains("DebtorCode"))
						accountNo = myRow["DebtorCode"].ToString();
					else if (myRow.Table.Columns.Contains("CreditorCode"))
						accountNo = myRow["CreditorCode"].ToString();
					DataRow taxExemptionRow = InvoicingHelper.GetTaxExemption(myDBSetting, accountNo, row["ItemCode"].ToString());
					if (taxExemptionRow != null)
					{
						// A found exemption also copies its SalesExemptionNo, and the else branch
						// clears any number left over from an earlier exemption.
						if (row.Table.Columns.Contains("SalesExemptionNo"))
							row["SalesExemptionNo"] = taxExemptionRow["SalesExemptionNo"];
						string defaultTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, taxExemptionRow["TaxType"].ToString(), taxSupplyPurchase);
						if (defaultTaxType.Length > 0)
							row["TaxType"] = defaultTaxType;
						else
							row["TaxType"] = DBNull.Value;
						return;
					}
					else
					{
						if (row.Table.Columns.Contains("SalesExemptionNo"))
							row["SalesExemptionNo"] = DBNull.Value;
					}

					if (myMasterAccountTaxType != null)
					{
						// The master account's tax type applies only when the row's side matches
						// the document's side: a debtor document with a supply row, or a creditor
						// document with a purchase row. Example: a row marked "P" on a debtor
						// document skips this and uses the item's tax type.
						if ((IsAccRecIntegrationAR && taxSupplyPurchase == TaxSupplyPurchase.Supply) 
							|| ((!IsAccRecIntegrationAR) && taxSupplyPurchase == TaxSupplyPurchase.Purchase))
						{
							string defaultTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, (string)myMasterAccountTaxType, taxSupplyPurchase);
							if (defaultTaxType.Length > 0)
								row["TaxType"] = defaultTaxType;
							else
								row["TaxType"] = DBNull.Value;
							return;
						}
					}
					// Items without a TaxType, and item codes that find no row, fall back to the
					// TaxType default for the row's side.
					DataRow itemRow = InvoicingHelper.GetItemRow(myDBSetting, row["ItemCode"].ToString(), isSupply);
					if (itemRow == null || itemRow["TaxType"] == DBNull.Value)
					{
						string defaultTaxType = TaxType.Create(myDBSetting).GetDefaultTaxType(taxSupplyPurchase);
						defaultTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, defaultTaxType, taxSupplyPurchase);
						if (defaultTaxType.Length > 0)
							row["TaxType"] = defaultTaxType;
						else
							row["TaxType"] = DBNull.Value;
						return;
					}
					else
					{
						string defaultTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, itemRow["TaxType"].ToString(), taxSupplyPurchase);
						if (defaultTaxType.Length > 0)
							row["TaxType"] = defaultTaxType;
						else
							row["TaxType"] = DBNull.Value;
						return;
					}
				}
			}
			else
				row["TaxType"] = DBNull.Value;
		}
		
		/// <summary>
		/// The side comes from the master table, but a SupplyPurchase column on the row overrides
		/// it. Only "S" means Supply, and any other value, including DBNull, which ToString turns
		/// into an empty string, means Purchase.
		/// </summary>
		private TaxSupplyPurchase GetTaxSupplyPurchase(DataRow row)
		{
			TaxSupplyPurchase result = mydtMaster.Columns.Contains("DebtorCode") ? TaxSupplyPurchase.Supply : TaxSupplyPurchase.Purchase;
			if (row.Table.Columns.Contains("SupplyPurchase"))
			{
				if (row["SupplyPurchase"].ToString() == "S")
					result = TaxSupplyPurchase.Supply;
				else result = TaxSupplyPurchase.Purchase;
			}
			return result;
		}
		
		/// <summary>
		/// Follows the same order as UpdateNewDetailTaxType, but it also requires
		/// CheckMustCalculateTax. The exemption lookup uses the row's ItemCode column, while the
		/// item lookup uses the itemCode argument.
		/// </summary>
		protected void UpdateChangeItemDetailTaxType(string itemCode, DataRow row)
		{
			if (row["PackageDocKey"] == DBNull.Value)
			{
				if (myCommonCommand.UseTaxType && IsAllowRunTaxType && CheckMustCalculateTax())
				{
					TaxSupplyPurchase taxSupplyPurchase = GetTaxSupplyPurchase(row);

					bool isSupply = taxSupplyPurchase == TaxSupplyPurchase.Supply;

					bool IsAccRecIntegrationAR = mydtMaster.Columns.Contains("DebtorCode"); 
					string accountNo = string.Empty;
					if (myRow.Table.Columns.Contains("DebtorCode"))
						accountNo = myRow["DebtorCode"].ToString();
					else if (myRow.Table.Columns.Contains("CreditorCode"))
						accountNo = myRow["CreditorCode"].ToString();
					DataRow taxExemptionRow = InvoicingHelper.GetTaxExemption(myDBSetting, accountNo, row["ItemCode"].ToString());
					if (taxExemptionRow != null)
					{
						if (row.Table.Columns.Contains("SalesExemptionNo"))
							row["SalesExemptionNo"] = taxExemptionRow["SalesExemptionNo"];

						string defaultTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, taxExemptionRow["TaxType"].ToString(), taxSupplyPurchase);
						if (defaultTaxType.Length > 0)
							row["TaxType"] = defaultTaxType;
						else
							row["TaxType"] = DBNull.Value;
						return;
					}
					else
					{
						if (row.Table.Columns.Contains("SalesExemptionNo"))
							row["SalesExemptionNo"] = DBNull.Value;
					}

					DataRow itemRow = InvoicingHelper.GetItemRow(myDBSetting, itemCode, isSupply);
					if (myMasterAccountTaxType != null)
					{
						if ((IsAccRecIntegrationAR && taxSupplyPurchase == TaxSupplyPurchase.Supply) || ((!IsAccRecIntegrationAR) && taxSupplyPurchase == TaxSupplyPurchase.Purchase))
						{
							string defaultTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, (string)myMasterAccountTaxType, taxSupplyPurchase);
							if (defaultTaxType.Length > 0)
								row["TaxType"] = defaultTaxType;
							else
							{
								row["TaxType"] = DBNull.Value;
							}
							return;
						}
					}

					if (itemRow == null || itemRow["TaxType"] == DBNull.Value)
					{
						string defaultTaxType = TaxType.Create(myDBSetting).GetDefaultTaxType(taxSupplyPurchase);
						defaultTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, defaultTaxType, taxSupplyPurchase);
						if (defaultTaxType.Length > 0)
						{
							// Assigns only when the value differs, so an unchanged tax type does
							// not raise the column-change events again.
							if (!row["TaxType"].Equals(defaultTaxType))
								row["TaxType"] = defaultTaxType;
						}
						else
						{
                            row["TaxType"] = DBNull.Value;
						}
					}
					else
					{
						string defaultTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, itemRow["TaxType"].ToString(), taxSupplyPurchase);
						if (defaultTaxType.Length > 0)
						{
							if (!row["TaxType"].Equals(defaultTaxType))
								row["TaxType"] = defaultTaxType;
						}
						else
						{
							row["TaxType"] = DBNull.Value;
						}
					}
				}
			}
			else if (!row.IsNull("TaxType"))
			{
				row["TaxType"] = DBNull.Value;
			}
		}

		public bool KeepLastModifiedInfo
		{
			set { myKeepLastModifiedInfo = value; }
			get { return myKeepLastModifiedInfo; }
		}

		/// <summary>
		/// True unless the tax base currency is "MYR" and the ApplyMalaysiaGSTLogicOption registry
		/// value is 0. In that case the result depends on whether the tax date, or the document
		/// date when no tax date is set, falls on or after the GST start month.
		/// </summary>
		public bool IsAllowRunTaxType
		{
			get
			{
				if (myCommonCommand.TaxBaseCurrencyCode == "MYR")
				{
					DBRegistry registry = DBRegistry.Create(myDBSetting);
					if (registry.GetInt32(new RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
					{
						string gstStartDate = registry.GetString(new GSTStartDate());
						// A missing registry value falls back to a fixed start date in the same
						// yyyyMMdd form.
						if (gstStartDate == "")
							gstStartDate = new DateTime(2015, 4 , 1).ToString("yyyyMMdd");
						// Only the year and month of the stored value are read, and the day is
						// always 1, so any date in the start month counts.
						DateTime GST_StartDate = new DateTime(Convert.ToInt32(gstStartDate.Substring(0, 4)), Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
						if (TaxDate==null)
							return ((DateTime)DocDate).CompareTo(GST_StartDate) >= 0;
						else
							return ((DateTime)TaxDate).CompareTo(GST_StartDate) >= 0;
					}
				}

				return true;
			}
		}
		
		public UserAuthentication UserAuthentication
		{
			get { return myUserAuthentication; }
		}
		
		public GeneralSetting GeneralSetting
		{
			get { return myGeneralSetting; }
		}
		
		public DecimalSetting DecimalSetting
		{
			get { return myDecimalSetting; }
		}
		
		public object UserData
		{
			get { return myUserData; }
			set { myUserData = value; }
		}
		
		public bool EnableAutoLoadItemDetail
		{
			get { return myEnableAutoLoadItemDetail; }
			set { myEnableAutoLoadItemDetail = value; }
		}
		
		public bool EnableAutoPrice
		{
			get { return myEnableAutoPrice; }
			set { myEnableAutoPrice = value; }
		}

		public bool EnableNoDetailItemChecking
		{
			get { return myEnableNoDetailItemChecking; }
			set { myEnableNoDetailItemChecking = value; }
		}

		public bool EnableZeroNetTotalChecking
		{
			get { return myEnableZeroNetTotalChecking; }
			set { myEnableZeroNetTotalChecking = value; }
		}

		public bool WarnZeroNetTotal
		{
			get { return myWarnZeroNetTotal; }
		}

		public bool ApplyPackageTaxCode
		{
			get { return myApplyPackageTaxCode; }
		}
		
		public bool IsInvoiceAddressEditedManually
		{
			set { myIsInvoiceAddressEditedManually = value; }
			get { return myIsInvoiceAddressEditedManually; }
		}
		
		/// <summary>
		/// SetDocNoFormatEvent is raised before the field changes, so handlers that read
		/// DocNoFormatName still see the previous format.
		/// </summary>
		public string DocNoFormatName
		{
			get { return myDocNoFormatName; }
			set 
			{ 
				if (SetDocNoFormatEvent != null)
				    SetDocNoFormatEvent(value); 
				myDocNoFormatName = value;
			}
		}
		
		public bool SetSubTotalToNullWhenAllNull
		{
			get { return mySetSubTotalToNullWhenAllNull; }
			set { mySetSubTotalToNullWhenAllNull = value; }
		}

		public string DocType
		{
			get { return myDocType; }
		}

		public Action Action
		{
			get { return myAction; }
		}

		public InvoicingCommonCommand Command
		{
			get { return myCommonCommand; }
		}

		public DataSet DataSet
		{
			get { return myDataSet; }
		}

		public DataTable DataTableMaster
		{
			get { return mydtMaster; }
		}

		public DataTable DataTableDetail
		{
			get { return mydtDetail; }
		}

		public DataTable DataTablePackageDetail
		{
			get { return mydtPackageDetail; }
		}
		
		public DataTable FullTransferredTable
		{
			get { return myFullTransferredTable; }
		}
		
		public DataView DataViewDetail
		{
			get { return mydvDetail; }
		}

		public DataRow MasterRow
		{
			get { return myRow; }
		}

		public ScriptObject ScriptObject
		{
			get { return myScriptObject; }
		}

		public AuditTrail AuditTrail
		{
			get { return myAuditTrail; }
		}

		/// <summary>
		/// Counts only the rows returned by GetValidDetailRows, not every row in the detail table.
		/// </summary>
		public int DetailCount
		{
			get { return GetValidDetailRows().Length; }
		}

		public virtual bool IsTransfered
		{
			get { return false; }
		}

		public bool IsTransferFromSupported
		{
			get { return mydtMaster.Columns.Contains("ToDocType"); }
		}

		/// <summary>
		/// Throws InvalidOperationException when the detail table has no TransferedQty column,
		/// DetailItemDeletedException for a deleted row, and DetailItemNotFoundException when no
		/// row has the key. It returns true only when TransferedQty is above zero.
		/// </summary>
		public bool IsPartialTransfered(long dtlKey)
		{
			if (!mydtDetail.Columns.Contains("TransferedQty"))
				throw new InvalidOperationException("This document does not allow to transfer from.");
			DataRow foundDtlRow = mydtDetail.Rows.Find(dtlKey);
			if (foundDtlRow != null)
			{
				if (foundDtlRow.RowState == DataRowState.Deleted)
					throw new DetailItemDeletedException();
				
				return Convert.ToDecimal(foundDtlRow["TransferedQty"]) > 0;
			}
			throw new DetailItemNotFoundException();
		}
		
		public bool IsFullTransfered()
		{
			if (!mydtMaster.Columns.Contains("ToDocType"))
				throw new InvalidOperationException("This document does not allow to transfer from.");

			return MasterRow["ToDocType"] != DBNull.Value;
		}

        public virtual bool CanChangeMasterAccountNo()
        {
            if (myFullTransferredTable != null)
            {
                if (myFullTransferredTable.Select("Transfer = True").Length > 0)
                    return false;
            }

            if (mydtMaster.Columns.Contains("ToDocType") && MasterRow["ToDocType"] != DBNull.Value)
                return false;

            if (mydtDetail.Columns.Contains("FromDocType") && mydtDetail.Select("FromDocType IS NOT NULL", "", System.Data.DataViewRowState.CurrentRows).Length > 0)
                return false;

            if (mydtDetail.Columns.Contains("TransferedQty") && mydtDetail.Select("TransferedQty > 0", "", System.Data.DataViewRowState.CurrentRows).Length > 0)
                return false;
            
            if (mydtMaster.Columns.Contains("CanTransferByValue") && mydtMaster.Columns.Contains("TransferedAmt") && mydtMaster.Select("CanTransferByValue = 'T' AND TransferedAmt > 0", "", System.Data.DataViewRowState.CurrentRows).Length > 0)
                return false;

            return true;
        }

		protected virtual void OnErrorOccurDuringTransferEvent(string msg)
		{
			if (ErrorOccurDuringTransferEvent != null)
				ErrorOccurDuringTransferEvent(msg);
		}

		public void SaveToKIVFolder(string saveReason)
		{
			myCommonCommand.SaveToKIVFolder(this, saveReason);
		}

        [Obsolete("Use SaveToKIVFolder instead.")]
		public void SaveToTempDocument(string saveReason)
		{
			SaveToKIVFolder(saveReason);
		}

		[Obsolete("The userID parameter will be ignored.")]
		public void Save(string userID)
		{
			InternalSave();
		}

		public void Save()
		{
			InternalSave();
		}
		
		/// <summary>
		/// Before switching to Edit, checks the period lock for DocDate, for DocDate2 when set, and
		/// for TaxDate when the tax base currency is "MYR". A false result from RunBeforeEditEvent
		/// aborts with StandardApplicationException, leaving the document in View mode.
		/// </summary>
		public void Edit()
		{
			if (myAction == Action.View)
			{
				myCommonCommand.FiscalYear.CheckTransactionDate(DocDate, myFunctionNameForPeriodLockException, myDBSetting);
				if (DocDate2 != null)
					myCommonCommand.FiscalYear.CheckTransactionDate(DocDate2, myFunctionNameForPeriodLockException, myDBSetting, false);

				if (myCommonCommand.TaxBaseCurrencyCode == "MYR")
				{
					if (TaxDate != null)
						myCommonCommand.FiscalYear.CheckTransactionDate(TaxDate, myFunctionNameForPeriodLockException, myDBSetting, false);
				}

			    if (!RunBeforeEditEvent())
			        throw new StandardApplicationException("");

				myAction = Action.Edit;
				return;
			}
			throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
		}

		public void Delete()
		{
			if (myAction == Action.View)
			{
				InternalDelete();
				return;
			}

			throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
		}

		/// <summary>
		/// Rejects transferred documents, and delivery orders that carry GST on delivery. It then
		/// calls the CanCancelDocument hook, enters Edit, marks the row Cancelled and saves.
		/// </summary>
		public void CancelDocument(string userID)
		{
			if (myAction == Action.View)
			{
				if (IsTransfered)
					throw new TransferedDocNotAllowToCancelException();
				if (myDocType == "DO" && myCommonCommand.IsGSTOnDeliveryOrder(DocKey))
					throw new GSTOnDeliveryOrderNotAllowToCancelException();
				// This hook is empty here, so an override can throw to stop the cancel before the
				// document enters Edit.
				CanCancelDocument();
				Edit();
				myRow["Cancelled"] = Convert.BooleanToText(true);
				try
				{
					InternalSave();
				}
				catch
				{
					// On a failed save the document returns to View and only the master row's
					// changes are rolled back before the exception is rethrown.
					myAction = Action.View;
					myRow.RejectChanges();
					throw;
				}
			}
			else
				throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
		}

		public void UncancelDocument(string userID)
		{
			if (myAction == Action.View)
			{
				// Returns quietly, without changing anything, when
				// CheckExistenceOfTransferedDocument reports false.
				if (!DocumentTransferHelper.CheckExistenceOfTransferedDocument(myDBSetting, DataTableDetail, myFullTransferredTable, myDocType, DocKey))
					return;
				Edit();
				myRow["Cancelled"] = Convert.BooleanToText(false);
				try
				{
					InternalSave();
				}
				catch
				{
					myAction = Action.View;
					myRow.RejectChanges();
					throw;
				}
			}
			else
				throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
		}

		public void Cancel()
		{
			if (myAction == Action.View) 
				throw new InvalidOperationException("Cannot cancel the document which is in View mode.");

			// Discards every pending change in the whole DataSet, covering master, detail and
			// package-detail tables alike, not just the master row.
			myDataSet.RejectChanges();
			myAction = Action.View;
		}
		
		/// <summary>
		/// Returns false and leaves everything untouched for transferred documents. Net-total
		/// calculation is disabled while each valid detail row is deleted, so EnableCalcNetTotal in
		/// the finally block recalculates once instead of once per row.
		/// </summary>
		public bool ClearDetails()
		{
			if (IsTransfered)
				return false;

			DisableCalcNetTotal();
			try
			{
                Array.ForEach<DataRow>(GetValidDetailRows(),
                    delegate(DataRow row)
                    {
                        row.Delete();
                    }
                );

				// Every full-transfer row is unmarked, so the sources picked for a full transfer
				// are released along with the details.
				if (myFullTransferredTable != null)
				{
                    Array.ForEach<DataRow>(myFullTransferredTable.Select(""),
                        delegate(DataRow row)
                        {
                            row["Transfer"] = false;
                        }
                    );
				}
			}
			finally
			{
				EnableCalcNetTotal();
			}
			return true;
		}

#region Internal Methods
		/// <summary>
		/// Runs the checks every save shares and throws at the first one that fails, writing
		/// nothing itself. The order is: logged-in user, transaction count, period locks, inactive
		/// account, net total, currency rate, inactive items unless disabled, address, extra
		/// discount, IRAS customer accounting, mixed accounting-basis tax codes, then item
		/// packages.
		/// </summary>
		protected virtual void InternalSave()
		{
			if (myAction == Action.View)
				throw new InvalidOperationException("Cannot save the document which is in View mode.");

			myUserAuthentication.CheckHasLogined();

			TransactionControl.CheckTransactionCount(myDBSetting);

			myCommonCommand.FiscalYear.CheckTransactionDate(DocDate, myFunctionNameForPeriodLockException, myDBSetting);
			if (DocDate2 != null)
				myCommonCommand.FiscalYear.CheckTransactionDate(DocDate2, myFunctionNameForPeriodLockException, myDBSetting, false);

			if (myCommonCommand.TaxBaseCurrencyCode == "MYR")
			{
				if (TaxDate != null)
					myCommonCommand.FiscalYear.CheckTransactionDate(TaxDate, myFunctionNameForPeriodLockException, myDBSetting, false);
			}

			if (!CheckInactiveAccNo())
				throw new InactiveAccNoException((string)GetMasterAccountNo());
			// A net total of exactly zero passes here, while a currency rate of zero is rejected
			// on the next check.
			if ((decimal)NetTotal < 0)
				throw new NetTotalMustPositiveException();
			if ((decimal)CurrencyRate <= 0)
				throw new ZeroNegativeCurrencyRateException();
			if (!IsCheckInactiveItemDisabled())
				CheckInactiveItem();
			CheckDocumentAddress();
            CheckExtraDiscountAmount();
            CheckIRASCustomerAccounting();
            CheckMixedAccountingBasisTaxCode();

            ItemPackageHelper.ValidateItemPackage(myDBSetting, mydtDetail, mydtPackageDetail, DocDate, true, true);
		}

		protected virtual void InternalDelete()
		{
			// Deletion is handed to the command object by DocKey, with no checks made at this
			// level.
			myCommonCommand.DeleteData(DocKey);
		}

		protected virtual void CanCancelDocument()
		{
		}
#endregion

#region Disable, Enable Methods
		/// <summary>
		/// Both transfer states are read from their counters and are true while the counter is
		/// above zero.
		/// </summary>
		public bool IsInPartialTransfer()
		{
			return myPartialTransferCounter > 0;
		}

		public bool IsInFullTransfer()
		{
			return myFullTransferCounter > 0;
		}

		/// <summary>
		/// Each Disable call must be matched by one Enable call. Enable never lowers the counter
		/// below zero, so an extra Enable does nothing.
		/// </summary>
		public void DisableColumnChanged()
		{
			myDisableColumnChangedCounter++;
		}

		public void EnableColumnChanged()
		{
			if (myDisableColumnChangedCounter > 0)
				myDisableColumnChangedCounter--;
		}

		public bool IsColumnChangedDisable()
		{
			return myDisableColumnChangedCounter > 0;
		}

        public void DisableShowSerialNumberEntryForm()
        {
            myDisableShowSerialNumberEntryFormCounter++;
        }

        public void EnableShowSerialNumberEntryForm()
        {
            if (myDisableShowSerialNumberEntryFormCounter > 0)
                myDisableShowSerialNumberEntryFormCounter--;
        }

        public bool IsShowSerialNumberEntryFormDisable()
        {
            return myDisableShowSerialNumberEntryFormCounter > 0;
        }

		public void DisableCreditControl()
		{
			myDisableCreditControlCounter++;
		}

		public void EnableCreditControl()
		{
			if (myDisableCreditControlCounter > 0)
				myDisableCreditControlCounter--;
		}

		public bool IsCreditControlDisabled()
		{
			return myDisableCreditControlCounter > 0;
		}

		public void DisableCheckInactiveItem()
		{
			myDisableCheckInactiveItemCounter++;
		}

		public void EnableCheckInactiveItem()
		{
			if (myDisableCheckInactiveItemCounter > 0)
				myDisableCheckInactiveItemCounter--;
		}

		public bool IsCheckInactiveItemDisabled()
		{
			return myDisableCheckInactiveItemCounter > 0;
		}

		public void DisableCalcNetTotal()
		{
			myDisableCalcNetTotalCounter++;
		}

		/// <summary>
		/// CalcNetTotal runs whenever the counter is zero after the call, including when it was
		/// already zero. Example: two disables raise it to 2, the first enable lowers it to 1 with
		/// no calculation, and the second reaches 0 and calculates once.
		/// </summary>
		public void EnableCalcNetTotal()
		{
			if (myDisableCalcNetTotalCounter > 0)
				myDisableCalcNetTotalCounter--;
			if (myDisableCalcNetTotalCounter == 0)
				CalcNetTotal();
		}
		
		public bool IsCalcNetTotalDisabled()
		{
			return myDisableCalcNetTotalCounter > 0;
		}
		
		public void DisableCalcItemPackageMasterUnitPrice()
		{
			myDisableCalcItemPackageMasterUnitPriceCounter++;
		}
		
		/// <summary>
		/// The parent key is used only when this call brings the counter to zero, and then only
		/// that parent's package unit price is recalculated.
		/// </summary>
		public void EnableCalcItemPackageMasterUnitPrice(long parentDtlKey)
		{
			if (myDisableCalcItemPackageMasterUnitPriceCounter > 0)
				myDisableCalcItemPackageMasterUnitPriceCounter--;
			if (myDisableCalcItemPackageMasterUnitPriceCounter == 0)
				CalcItemPackageMasterUnitPrice(parentDtlKey);
		}

		public bool IsCalcItemPackageMasterUnitPriceDisabled()
		{
			return myDisableCalcItemPackageMasterUnitPriceCounter > 0;
		}

		public void DisableCalcItemPackageMasterTaxableAmt()
		{
			myDisableCalcItemPackageMasterTaxableAmtCounter++;
		}

		/// <summary>
		/// As with the unit price, only the enable call that reaches zero recalculates the taxable
		/// amount for the given parent.
		/// </summary>
		public void EnableCalcItemPackageMasterTaxableAmt(long parentDtlKey)
		{
			if (myDisableCalcItemPackageMasterTaxableAmtCounter > 0)
				myDisableCalcItemPackageMasterTaxableAmtCounter--;
			if (myDisableCalcItemPackageMasterTaxableAmtCounter == 0)
				CalcItemPackageMasterTaxableAmt(parentDtlKey);
		}

		public bool IsCalcItemPackageMasterTaxableAmtDisabled()
		{
			return myDisableCalcItemPackageMasterTaxableAmtCounter > 0;
		}
		
		/// <summary>
		/// Only the first of nested calls raises GridBeginUpdateEvent and pauses undo, and later
		/// calls only raise the counter.
		/// </summary>
		public void SuspendGridUpdateAndUndo(bool masterView)
		{
			if (mySuspendGridUpdateAndUndoCounter == 0)
			{
				if (GridBeginUpdateEvent != null)
					GridBeginUpdateEvent(masterView);
				PauseUndo();
			}
			mySuspendGridUpdateAndUndoCounter++;
		}

		/// <summary>
		/// The call that brings the counter to zero raises GridEndUpdateEvent and resumes undo,
		/// passing captureChanges on. A call made while the counter is already zero does this as
		/// well.
		/// </summary>
		public void ResumeGridUpdateAndUndo(bool captureChanges)
		{
			if (mySuspendGridUpdateAndUndoCounter > 0)
				mySuspendGridUpdateAndUndoCounter--;
			
			if (mySuspendGridUpdateAndUndoCounter == 0)
			{
				if (GridEndUpdateEvent != null)
					GridEndUpdateEvent();
				ResumeUndo(captureChanges);
			}
		}

		/// <summary>
		/// Does nothing when no handler is subscribed to PauseUndoEvent.
		/// </summary>
		public void PauseUndo()
		{
			if (PauseUndoEvent != null)
				PauseUndoEvent();	
		}
#endregion
	}
}
