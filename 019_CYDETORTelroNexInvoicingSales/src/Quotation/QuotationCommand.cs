/*
 * Provides the quotation (QT) command: it builds a server-specific subclass, loads quotation data
 * sets made of a Master table plus Detail and PackageDetail tables, and wraps them in Quotation
 * documents for adding, viewing, editing and stepping through records. New master rows are seeded
 * from registry values, and data sets lacking the rounding and final-total columns are patched
 * before use. The protected helpers PostToIPHIST and DeleteFromIPHIST keep the price history for a
 * document's lines in step, and PostAuditLog writes both the audit trail and an activity stream
 * entry. Search, item loading and saving are empty virtual hooks here that return null or do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Application;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using EventType = CYDETOR.TelroNex.Common.AuditTrail.EventType;
using LastSavedID = CYDETOR.TelroNex.RegistryID.LastSavedID;
using LastSavedDescriptionID = CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
	/// <summary>
	/// Command object for QT documents; every document-type call into the base class passes "QT",
	/// and the same code is used for price history, audit trail, remark names and activity logging.
	/// </summary>
	public class QuotationCommand : SalesCommonCommand
	{
		/// <summary>
		/// Returned by FullTransferedDatatable; this class never assigns it, so it stays null
		/// unless a subclass sets it.
		/// </summary>
		protected DataTable myFullTransferedDatatable;
		protected DataTable myIpHistDataTable;

		/// <summary>
		/// The join matches on both BranchCode and DebtorCode = AccNo, so BranchName comes only
		/// from a branch of that same debtor; the LEFT OUTER JOIN still returns the quotation, with
		/// a null BranchName, when no branch matches.
		/// </summary>
		public const string myMasterCommandSQL = @" Select QT.*, Branch.BranchName From QT LEFT OUTER JOIN Branch ON (QT.BranchCode = Branch.BranchCode) AND (QT.DebtorCode = Branch.AccNo) Where DocKey = @DocKey ";
		/// <summary>
		/// Top-level lines are the rows with no ParentDtlKey; rows that have one are package
		/// members and are loaded separately by the next query.
		/// </summary>
		public const string myDetailCommandSQL = @" Select * From QTDTL Where DocKey = @DocKey AND ParentDtlKey is null";
		public const string myPackageDetailCommandSQL = @" Select * From QTDTL Where DocKey = @DocKey AND ParentDtlKey is not null";

		#region Load Data SQL String (Do not Allow Changes)
		/// <summary>
		/// These load by DocNo rather than DocKey; the detail queries join QTDTL to QT to reach
		/// DocNo and sort by Seq so lines come back in their entry order.
		/// </summary>
		public const string LoadMasterDataSQL = @" SELECT * FROM QT WHERE DocNo= @DocNo";
		public const string LoadDetailDataSQL = @" SELECT A.* FROM QTDTL A, QT B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND ParentDtlKey is null ORDER BY A.Seq";
		public const string LoadPackageDetailDataSQL = @" SELECT A.* FROM QTDTL A, QT B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";
		#endregion

		/// <summary>
		/// Shared by every QuotationCommand instance because it is static; it is created on first
		/// read of DataSetUpdate.
		/// </summary>
		static AsyncDataSetUpdate myDataSetUpdate;
		private CmdFormStartupSetting myCmdFormStartupSetting;

		/// <summary>
		/// Read once in the constructor, so a later change to this registry setting is not seen by
		/// an existing command.
		/// </summary>
		protected bool myRecallLastQTValues;

		/// <summary>
		/// Internal so instances come through Create, which checks login and chooses the
		/// server-specific subclass.
		/// </summary>
		internal QuotationCommand(DBSetting dbSetting)
			: base(dbSetting, "QT")
		{
			this.myRecallLastQTValues = this.DBReg.GetBoolean(new LastSavedID.RecallLastQTValues());
		}

		/// <summary>
		/// Authentication is checked before any command is built. Only SQL Server yields a command
		/// (a QuotationCommandSQL); for any other server type ThrowServerTypeNotSupportedException
		/// is called, and if that call returned instead of throwing, cmd would still be null and
		/// null would be returned.
		/// </summary>
		static public QuotationCommand Create(DBSetting dbSetting)
		{
			#region Check Authentication
			UserAuthentication auth = UserAuthentication.GetOrCreate(dbSetting);
			auth.CheckHasLogined();
			#endregion

			QuotationCommand cmd = null;

			if (dbSetting.ServerType == DBServerType.SQLServer)
			{
				cmd = new QuotationCommandSQL(dbSetting);
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			return cmd;
		}

		public static AsyncDataSetUpdate DataSetUpdate
		{
			get
			{
				// Lazy creation: the first caller on any instance creates the object and later
				// callers get that same object.
				if (myDataSetUpdate == null)
				{
					myDataSetUpdate = new AsyncDataSetUpdate();
				}

				return myDataSetUpdate;
			}
		}

		public DataTable FullTransferedDatatable
		{
			get { return this.myFullTransferedDatatable; }
		}

		public CmdFormStartupSetting CmdFormStartupSetting
		{
			get { return this.myCmdFormStartupSetting; }
			set { this.myCmdFormStartupSetting = value; }
		}

		protected override string GetReportOptionFilename()
		{
			return "QuotationReportOption.setting";
		}

		/// <summary>
		/// Factory hook that makes base-class paths produce Quotation documents carrying the given
		/// DataSet and action.
		/// </summary>
		protected override CYDETOR.TelroNex.Invoicing.InvoicingDocument CreateDocument(System.Data.DataSet newDataSet, Action action)
		{
			return new Quotation(this, newDataSet, action);
		}

		/// <summary>
		/// The base check runs first, then any of IsRoundAdj, RoundAdj and FinalTotal missing from
		/// Master is added so later code can read them on data sets from an older layout.
		/// </summary>
		protected override void CheckAndFixDocumentStructure(DataSet ds)
		{
			#region Code to check backward compatibility
			base.CheckAndFixDocumentStructure(ds);

			if (!ds.Tables["Master"].Columns.Contains("IsRoundAdj"))
			{
				ds.Tables["Master"].Columns.Add("IsRoundAdj", typeof(string));

				// Only the first master row gets the 'F' default, and only when a row exists; an
				// empty Master just gains the column. RoundAdj and FinalTotal are added without a
				// value, so existing rows hold DBNull there.
				if (ds.Tables["Master"].Rows.Count > 0)
				{
					ds.Tables["Master"].Rows[0]["IsRoundAdj"] = 'F';
				}
			}

			if (!ds.Tables["Master"].Columns.Contains("RoundAdj"))
			{
				ds.Tables["Master"].Columns.Add("RoundAdj", typeof(decimal));
			}

			if (!ds.Tables["Master"].Columns.Contains("FinalTotal"))
			{
				ds.Tables["Master"].Columns.Add("FinalTotal", typeof(decimal));
			}
			#endregion
		}

		/// <summary>
		/// For internal use only, to autocorrect approval status. Not for external use.
		/// </summary>
		/// <param name="ds"></param>
		internal virtual void SaveApprove(DataSet ds)
		{
		}

		/// <summary>
		/// Returns null here; callers holding a plain QuotationCommand get no item row.
		/// </summary>
		internal virtual DataRow LoadItemData(string itemCode)
		{
			// Need to implement by Command Subclass
			return null;
		}

		/// <summary>
		/// Returns null here rather than an empty table, so callers must handle null.
		/// </summary>
		public virtual DataTable LoadAllMasterData(string ColumnName, Boolean isLoadSchema)
		{
			// Need to implement by Command Subclass
			return null;
		}

		/// <summary>
		/// Does nothing here, leaving resultDataTable unchanged.
		/// </summary>
		public virtual void BasicSearch(QuotationCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName, bool isFilterApproval)
		{
			// Need to implement by Command Subclass
		}

		/// <summary>
		/// Does nothing here, leaving resultDataTable unchanged.
		/// </summary>
		public virtual void AdvanceSearch(QuotationAdvanceCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName, bool isFilterApproval)
		{
			// Need to implement by Command Subclass
		}

		/// <summary>
		/// Does nothing here; no data is written unless a subclass overrides this.
		/// </summary>
		internal virtual void SaveData(Quotation quotation)
		{
			// Need to implement by Command Subclass
		}		

		/// <summary>
		/// Add New Quotation
		/// </summary>
		/// <returns></returns>
		public Quotation AddNew()
		{
			// Loading with key -1 supplies the Master, Detail and PackageDetail table layout; the
			// code then adds exactly one new row to Master, so the document starts with a single
			// master row.
			DataSet newDataSet = this.LoadData(-1);

			DataRow masterRow = newDataSet.Tables["Master"].NewRow();
			// The row is initialised before it is added to the table, so the defaults are in place
			// when it first appears in Master.
			this.InitNewMasterRow(masterRow);

			newDataSet.Tables["Master"].Rows.Add(masterRow);

			Quotation doc = new Quotation(this, newDataSet, Action.Add);
			// Runs after the master row is in the table and the document is constructed with
			// Action.Add, so handlers of the new-document event see the seeded values.
			doc.RunNewDocumentEvent();

			return doc;
		}

		/// <summary>
		/// Add New Quotation
		/// </summary>
		/// <returns></returns>
		[Obsolete("Use AddNew() method.")]
		public Quotation AddNewMasterRow()
		{
			return this.AddNew();
		}

		/// <summary>
		/// The base defaults are applied first; the values set here then overwrite any of the same
		/// columns. BeginEdit/EndEdit group the assignments into one edit of the row.
		/// </summary>
		protected override void InitNewMasterRow(DataRow row)
		{
			base.InitNewMasterRow(row);

			row.BeginEdit();
			// Description always starts from the last saved quotation description in the registry,
			// whatever myRecallLastQTValues holds.
			row["Description"] = this.myDBReg.GetString(new LastSavedDescriptionID.QuotationDescriptionID()); 
			row["Transferable"] = CYDETOR.Data.Convert.BooleanToText((true));

			// Validity, DeliveryTerm and PaymentTerm are copied from the registry only when the
			// recall flag read in the constructor is true; otherwise they keep what the base
			// initialisation gave them.
			if (this.myRecallLastQTValues)
			{
				row["Validity"] = myDBReg.GetString(new LastSavedID.QTValidity());
				row["DeliveryTerm"] = myDBReg.GetString(new LastSavedID.QTDeliveryTerm());
				row["PaymentTerm"] = myDBReg.GetString(new LastSavedID.QTPaymentTerm());
			}
			row.EndEdit();
		}

		/// <summary>
		/// View(docKey) and View(docNo) differ only in how LoadData finds the rows; both share
		/// InternalView for the not-found check.
		/// </summary>
		public Quotation View(long docKey)
		{
			DataSet newDataSet = this.LoadData(docKey);
			return this.InternalView(newDataSet);
		}

		public Quotation View(string docNo)
		{
			DataSet newDataSet = this.LoadData(docNo);
			return this.InternalView(newDataSet);
		}

		private Quotation InternalView(DataSet newDataSet)
		{
			// An empty Master table means no quotation matched, so null is returned instead of a
			// document with no header row.
			if (newDataSet.Tables["Master"].Rows.Count == 0)
			{
				return null;
			}

			return new Quotation(this, newDataSet, Action.View);
		}

		/// <summary>
		/// "as" gives null rather than throwing when the base returns null or a document that is
		/// not a Quotation.
		/// </summary>
		public Quotation Edit(long docKey)
		{
			return base.Edit(docKey) as Quotation;
		}

		public Quotation Edit(string docNo)
		{
			return base.Edit(docNo) as Quotation;
		}

		/// <summary>
		/// View First Quotation
		/// </summary>
		/// <returns></returns>
		public Quotation ViewFirst()
		{
			// A negative key means no record was found, so null is returned without a View call;
			// for example, LoadFirst giving -1 on an empty table makes ViewFirst return null.
			long docKey = this.LoadFirst();
			if (docKey < 0)
			{
				return null;
			}

			return this.View(docKey);
		}
		
		/// <summary>
		/// View Last Quotation
		/// </summary>
		/// <returns></returns>
		public Quotation ViewLast()
		{
			long docKey = this.LoadLast();
			if (docKey < 0)
			{
				return null;
			}

			return this.View(docKey);
		}

		/// <summary>
		/// View Next Quotation
		/// </summary>
		/// <returns></returns>
		public Quotation ViewNext(string docNo)
		{
			// Next and previous are located relative to the given DocNo; a negative key from
			// LoadNext or LoadPrev, meaning none, again returns null.
			long docKey = this.LoadNext(docNo);
			if (docKey < 0)
			{
				return null;
			}

			return this.View(docKey);
		}

		/// <summary>
		/// View Previous Quotation
		/// </summary>
		/// <returns></returns>
		public Quotation ViewPrev(string docNo)
		{
			long docKey = this.LoadPrev(docNo);
			if (docKey < 0)
			{
				return null;
			}

			return this.View(docKey);
		}
	
		/// <summary>
		/// Rebuilds price history for one quotation. Master is read through Rows[0], so the data
		/// set must hold a master row, and its Guid column is cast directly to Guid, so it must
		/// hold a Guid value.
		/// </summary>
		protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
		{
			DataTable detailTable = ds.Tables["Detail"];
			DataRow masterRow = ds.Tables["Master"].Rows[0];
			DataTable packageDetailTable = ds.Tables["PackageDetail"];

			//--Add To IP History
			DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
			long docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
			// Only documents dated on or after FiscalYear.ActualDataStartDate are posted; for an
			// earlier date any existing history for this DocKey is removed instead, so moving a
			// document's date back before that start date also clears its entries.
			if (docDate >= FiscalYear.ActualDataStartDate)
			{
				PriceHistoryTrans transHist = new PriceHistoryTrans("QT", docKey);

				// Select with an empty filter, sorted by Seq and limited to CurrentRows, takes
				// every line that has not been deleted, in Seq order.
				foreach (DataRow row in detailTable.Select("", "Seq", DataViewRowState.CurrentRows))
				{
					long dtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
					// Top-level lines pass their PackageDocKey and DBNull in the next position,
					// while package member lines below pass DBNull for PackageDocKey and their
					// ParentDtlKey in that position; the master fields (debtor, DocNo, agent,
					// branch, currency rate, cancelled flag, Guid) are repeated on every entry.
					transHist.Add(dtlKey, masterRow["DebtorCode"], masterRow["DocNo"].ToString(), docDate, masterRow["SalesAgent"], row["Description"], row["FurtherDescription"],
						row["ItemCode"], row["UOM"], row["Location"], System.DBNull.Value, row["ProjNo"], row["DeptNo"], row["Qty"], row["Rate"], 
						row["SmallestQty"], System.DBNull.Value, row["UnitPrice"], row["Discount"], row["TaxType"], row["SubTotal"], masterRow["BranchCode"], 
						CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]), CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]), row["PackageDocKey"], System.DBNull.Value, System.DBNull.Value, (Guid)masterRow["Guid"], row["TaxRate"]);
				}
				// Package member rows are added to the same transaction, so one Add call posts the
				// whole document's lines.
				foreach (DataRow row in packageDetailTable.Select("", "Seq", DataViewRowState.CurrentRows))
				{
					long packageMembershipKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
					transHist.Add(packageMembershipKey, masterRow["DebtorCode"], masterRow["DocNo"].ToString(), docDate, masterRow["SalesAgent"], row["Description"], row["FurtherDescription"],
						row["ItemCode"], row["UOM"], row["Location"], System.DBNull.Value, row["ProjNo"], row["DeptNo"], row["Qty"], row["Rate"],
						row["SmallestQty"], System.DBNull.Value, row["UnitPrice"], row["Discount"], row["TaxType"], row["SubTotal"], masterRow["BranchCode"],
						CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]), CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]), System.DBNull.Value, row["ParentDtlKey"],
						System.DBNull.Value, (Guid)masterRow["Guid"], row["TaxRate"]);
				}

				// The price-history command is created with newDBSetting, the setting passed in,
				// not the command's own myDBSetting.
				PriceHistoryCommand.Create(newDBSetting).Add(transHist);
			}
			else
			{
				DeleteFromIPHIST(docKey, newDBSetting);
			}
		}

		protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
		{
			// Removes every QT history entry for this DocKey through the given setting.
			PriceHistoryCommand.Create(newDBSetting).Remove("QT", dockey);
		}

		/// <summary>
		/// Builds column maps naming which Master and Detail columns the audit trail records, with
		/// localized captions and a column type for formatting; writes the audit log, then builds a
		/// text difference and logs an activity entry for create, for update when something
		/// changed, and for delete.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting, EventType eventType)
		{
			// Rows[0] is read without a count check, so a master row must exist; it may be in the
			// Deleted state, which is handled when DocKey is read below.
			DataRow masterRow = ds.Tables["Master"].Rows[0];
			#region Prepare Audit Column For Master
			AuditColumnMap masterMap = new AuditColumnMap(Localizer.GetString(QuotationColumnStringId.Quotation), ds.Tables["Master"]);

			masterMap.AddColumn("DocNo", Localizer.GetString(QuotationColumnStringId.DocumentNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable, true);
			masterMap.AddColumn("DocDate", Localizer.GetString(QuotationColumnStringId.Date), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
			masterMap.AddColumn("DebtorCode", Localizer.GetString(QuotationColumnStringId.DebtorCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("DebtorName", Localizer.GetString(QuotationColumnStringId.DebtorName), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("BranchCode", Localizer.GetString(QuotationColumnStringId.BranchCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("DisplayTerm", Localizer.GetString(QuotationColumnStringId.CreditTerm), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("SalesAgent", Localizer.GetString(QuotationColumnStringId.SalesAgent), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("CurrencyCode", Localizer.GetString(QuotationColumnStringId.CurrencyCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("CurrencyRate", Localizer.GetString(QuotationColumnStringId.CurrencyRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Number);
			masterMap.AddColumn("ToTaxCurrencyRate", Localizer.GetString(QuotationColumnStringId.ToTaxCurrencyRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Number);
			masterMap.AddColumn("InvAddr1", Localizer.GetString(QuotationColumnStringId.InvoiceAddress1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("InvAddr2", Localizer.GetString(QuotationColumnStringId.InvoiceAddress2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("InvAddr3", Localizer.GetString(QuotationColumnStringId.InvoiceAddress3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("InvAddr4", Localizer.GetString(QuotationColumnStringId.InvoiceAddress4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("Phone1", Localizer.GetString(QuotationColumnStringId.Phone1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("Fax1", Localizer.GetString(QuotationColumnStringId.Fax1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("Attention", Localizer.GetString(QuotationColumnStringId.Attention), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("DeliverAddr1", Localizer.GetString(QuotationColumnStringId.DeliveryAddress1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("DeliverAddr2", Localizer.GetString(QuotationColumnStringId.DeliveryAddress2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("DeliverAddr3", Localizer.GetString(QuotationColumnStringId.DeliveryAddress3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("DeliverAddr4", Localizer.GetString(QuotationColumnStringId.DeliveryAddress4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("DeliverPhone1", Localizer.GetString(QuotationColumnStringId.DeliveryPhone1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("DeliverFax1", Localizer.GetString(QuotationColumnStringId.DeliveryFax1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("DeliverContact", Localizer.GetString(QuotationColumnStringId.DeliveryContact), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("ShipVia", Localizer.GetString(QuotationColumnStringId.ShipVia), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("ShipInfo", Localizer.GetString(QuotationColumnStringId.ShipInfo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("Footer1TaxType", Localizer.GetString(QuotationColumnStringId.Footer1TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("Footer1TaxRate", Localizer.GetString(QuotationColumnStringId.Footer1TaxRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Rate);
			masterMap.AddColumn("Footer1Param", Localizer.GetString(QuotationColumnStringId.Footer1Param), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Money);
			masterMap.AddColumn("Footer2TaxType", Localizer.GetString(QuotationColumnStringId.Footer2TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("Footer2TaxRate", Localizer.GetString(QuotationColumnStringId.Footer2TaxRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Rate);
			masterMap.AddColumn("Footer2Param", Localizer.GetString(QuotationColumnStringId.Footer2Param), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Money);
			masterMap.AddColumn("Footer3TaxType", Localizer.GetString(QuotationColumnStringId.Footer3TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("Footer3TaxRate", Localizer.GetString(QuotationColumnStringId.Footer3TaxRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Rate);
			masterMap.AddColumn("Footer3Param", Localizer.GetString(QuotationColumnStringId.Footer3Param), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Money);
			masterMap.AddColumn("Description", Localizer.GetString(QuotationColumnStringId.Description), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("Ref", Localizer.GetString(QuotationColumnStringId.Ref), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("RefDocNo", Localizer.GetString(QuotationColumnStringId.RefDocNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("SalesExemptionNo", Localizer.GetString(QuotationColumnStringId.SalesExemptionNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("SalesExemptionExpiryDate", Localizer.GetString(QuotationColumnStringId.SalesExemptionExpiryDate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
			masterMap.AddColumn("Validity", Localizer.GetString(QuotationColumnStringId.Validity), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("DeliveryTerm", Localizer.GetString(QuotationColumnStringId.DeliveryTerm), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("PaymentTerm", Localizer.GetString(QuotationColumnStringId.PaymentTerm), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("YourRef", Localizer.GetString(QuotationColumnStringId.YourRef), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("CC", Localizer.GetString(QuotationColumnStringId.CC), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("Transferable", Localizer.GetString(QuotationColumnStringId.Transferable), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
			masterMap.AddColumn("ApprovalUserID", Localizer.GetString(QuotationColumnStringId.ApprovalUserID), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(QuotationColumnStringId.CalcDiscountOnUnitPrice), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
			masterMap.AddColumn("RoundingMethod", Localizer.GetString(QuotationColumnStringId.RoundingMethod), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Integer);

			// Remark column captions come from the configured remark names for QT, indexes 1 to 4,
			// not from the localizer.
			RemarkNameEntity nameMapping = RemarkName.Create(dbSetting).GetRemarkName("QT");
			masterMap.AddColumn("Remark1", nameMapping.GetRemarkName(1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("Remark2", nameMapping.GetRemarkName(2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("Remark3", nameMapping.GetRemarkName(3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			masterMap.AddColumn("Remark4", nameMapping.GetRemarkName(4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			#endregion

			#region Prepare Audit Column For Detail
			// Detail lines are mapped from the Detail table only; PackageDetail rows are not part
			// of this map.
			AuditColumnMap detailMap = new AuditColumnMap(Localizer.GetString(QuotationDetailColumnStringId.Detail), ds.Tables["Detail"]);

			detailMap.AddColumn("ItemCode", Localizer.GetString(QuotationDetailColumnStringId.ItemCode), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable, true);
			detailMap.AddColumn("UOM", Localizer.GetString(QuotationDetailColumnStringId.UOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable, true);
			detailMap.AddColumn("Description", Localizer.GetString(QuotationDetailColumnStringId.Description), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			detailMap.AddColumn("Location", Localizer.GetString(QuotationDetailColumnStringId.Location), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			detailMap.AddColumn("ProjNo", Localizer.GetString(QuotationDetailColumnStringId.ProjectNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			detailMap.AddColumn("DeptNo", Localizer.GetString(QuotationDetailColumnStringId.DepartmentNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			detailMap.AddColumn("DeliveryDate", Localizer.GetString(QuotationDetailColumnStringId.DeliveryDate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
			detailMap.AddColumn("EstimatedDeliveryDate", Localizer.GetString(QuotationDetailColumnStringId.EstimatedDeliveryDate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			detailMap.AddColumn("Qty", Localizer.GetString(QuotationDetailColumnStringId.Quantity), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
			detailMap.AddColumn("UnitPrice", Localizer.GetString(QuotationDetailColumnStringId.UnitCost), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.UnitPriceCost);
			detailMap.AddColumn("Discount", Localizer.GetString(QuotationDetailColumnStringId.Discount), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			detailMap.AddColumn("TaxType", Localizer.GetString(QuotationDetailColumnStringId.TaxType), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			detailMap.AddColumn("TaxRate", Localizer.GetString(QuotationDetailColumnStringId.TaxRate), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Rate);
			detailMap.AddColumn("SubTotal", Localizer.GetString(QuotationDetailColumnStringId.SubTotal), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Money);
			detailMap.AddColumn("Transferable", Localizer.GetString(QuotationDetailColumnStringId.Transferable), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
			detailMap.AddColumn("PrintOut", Localizer.GetString(QuotationDetailColumnStringId.Print), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Boolean);
			detailMap.AddColumn("UserUOM", Localizer.GetString(QuotationDetailColumnStringId.UserUOM), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String_Searchable);
			detailMap.AddColumn("SubQty", Localizer.GetString(QuotationDetailColumnStringId.PackageUnitQuantity), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Quantity);
			#endregion

			// The audit trail is posted with the dbSetting argument, while the activity entries
			// below are written through the command's own myDBSetting.
			DocumentAuditTrail at = new DocumentAuditTrail(dbSetting, "QT");
			at.PostAuditLog(masterMap, detailMap, dbSetting, eventType);

			string difference = "";
			// difference is filled through ref; it stays empty when the build finds nothing to
			// report, which is what suppresses the update activity entry below.
			at.BuildAuditLog(masterMap, detailMap, eventType, ref difference);
			
			long dockey;

			// A deleted DataRow throws when its current values are read, so for a delete DocKey
			// must come from the Original version.
			if (masterRow.RowState == DataRowState.Deleted)
			{
				dockey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
			}
			else
			{
				dockey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
			}

			string message = "";
			// Create uses the current DocNo; update and delete use the Original DocNo, so an
			// update that renumbers the document is logged under its previous number. Event types
			// other than these three produce no activity entry.
			if (eventType == EventType.CreateNew)
			{				
				message = CYDETOR.Localization.Localizer.GetString(QuotationString.CreateNewQuotation,
					this.myUserAuthentication.LoginUserID,
					masterRow["DocNo"].ToString());
				ActivityStream.Activity.Log(this.myDBSetting, "QT", dockey, 0, message, difference);
			}
			else if (eventType == EventType.Update)
			{
				// An update with an empty difference logs nothing to the activity stream, so
				// saving an unchanged quotation adds no entry there.
				if (difference.Length > 0)
				{					
					message = CYDETOR.Localization.Localizer.GetString(QuotationString.UpdatedQuotation,
						this.myUserAuthentication.LoginUserID,
						masterRow["DocNo", DataRowVersion.Original].ToString());
					ActivityStream.Activity.Log(this.myDBSetting, "QT", dockey, 0, message, difference);
				}
			}
			else if (eventType == EventType.Delete)
			{				
				message = CYDETOR.Localization.Localizer.GetString(QuotationString.DeletedQuotation,
					this.myUserAuthentication.LoginUserID,
					masterRow["DocNo", DataRowVersion.Original].ToString());
				ActivityStream.Activity.Log(this.myDBSetting, "QT", dockey, 0, message, difference);
			}
		}
	}
}
