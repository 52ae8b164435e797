using System;
using System.Collections;
using System.Data;
using System.Text;

using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using System.Collections.Generic;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.ARAP.APInvoice.Exceptions;
using CYDETOR.TelroNex.ARAP.APPayment.Exceptions;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.RegistryID.DefaultAccount;
using CYDETOR.TelroNex.RegistryID.DefaultJournalType;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex;
using Convert = CYDETOR.Data.Convert;
using ColumnType = CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType;
using PaymentMethod = CYDETOR.TelroNex.GL.PaymentMethod;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
	/// <summary>
	/// Cash Purchase Command
	/// </summary>
	public class CashPurchaseCommand : PurchaseWithStockCommonCommand
    {
        /// <summary>
        /// Loads one master row by DocKey, together with the Outstanding value of the APInvoice row
        /// that CP.ReferDocKey points to. The LEFT OUTER JOIN keeps documents that have no AP
        /// invoice yet; for those, Outstanding is null.
        /// </summary>
        protected const string myMasterCommandSQL

			= " Select CP.*, B.Outstanding"
			
				+ " From CP "

                + " LEFT OUTER JOIN APInvoice B ON (CP.ReferDocKey=B.DocKey) "

				+ " Where CP.DocKey = @DocKey ";



		/// <summary>
		/// Loads only the top-level lines, those with ParentDtlKey null. Package component lines
		/// are loaded separately by myPackageDetailCommandSQL, so the two queries split a
		/// document's CPDTL rows between them with no overlap.
		/// </summary>
		protected const string myDetailCommandSQL =

			" Select * "

				+ " From CPDTL "

				+ " Where DocKey = @DocKey AND ParentDtlKey is null";


        /// <summary>
        /// Loads the component lines that carry a ParentDtlKey. PostToStockCosting later matches
        /// these rows to their parent line's DtlKey.
        /// </summary>
        public const string myPackageDetailCommandSQL =

            " Select * "

                + " From CPDTL "

                + " Where DocKey = @DocKey AND ParentDtlKey is not null";



        /// <summary>
        /// Same columns and AP invoice join as myMasterCommandSQL, but the document is found by
        /// DocNo instead of DocKey.
        /// </summary>
        protected const string LoadMasterDataSQL

			= " SELECT CP.*, B.Outstanding"

				+ " FROM CP "

                + " LEFT OUTER JOIN APInvoice B ON (CP.ReferDocKey=B.DocKey) "

				+ " WHERE CP.DocNo= @DocNo";


		/// <summary>
		/// Top-level lines of the document found by DocNo, matched to CP through DocKey and
		/// returned in Seq order.
		/// </summary>
		protected const string LoadDetailDataSQL =

			" SELECT A.* FROM"

				+ " CPDTL A, CP B"
				
				+ " WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND ParentDtlKey is null"

				+ " ORDER BY A.Seq";


        /// <summary>
        /// Component lines (ParentDtlKey set) of the document found by DocNo, in Seq order, paired
        /// with LoadDetailDataSQL.
        /// </summary>
        public const string LoadPackageDetailDataSQL =

            " SELECT A.* FROM"

                + " CPDTL A, CP B"

                + " WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null"

                + " ORDER BY A.Seq";


        protected const string LoadAlreadyTransferedRQSQL =

            " SELECT * FROM RQ WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";

        /// <summary>
        /// Same lookup as the RQ query, for PO headers.
        /// </summary>
        protected const string LoadAlreadyTransferedPOSQL =

            " SELECT * FROM PO WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";

        /// <summary>
        /// Same lookup as the RQ query, for GR headers.
        /// </summary>
        protected const string LoadAlreadyTransferedGRSQL =

            " SELECT * FROM GR WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";
	
		/// <summary>
		/// Static, so one AsyncDataSetUpdate is shared by every command instance in the process;
		/// the DataSetUpdate getter creates it on first use.
		/// </summary>
		private static AsyncDataSetUpdate myDataSetUpdate;

		/// <summary>
		/// Read from the registry once, in the constructor; later registry changes only take effect
		/// for a newly created command.
		/// </summary>
		protected bool myAutoUpdateCostInGR;
        /// <summary>
        /// Cached registry value exposed through DefaultCreditorCodeInCashPurchase. It starts as an
        /// empty string until the constructor overwrites it.
        /// </summary>
        private string myDefaultCreditorCodeInCashPurchase = "";
        private bool myAllowCreditPurchase = true;
        private CmdFormStartupSetting myCmdFormStartupSetting;
        /// <summary>
        /// Internal, so other classes in the assembly can read the cached credit-control flag
        /// without going back to the registry.
        /// </summary>
        internal bool myCheckCreditControlInCashPurchase = true;
        /// <summary>
        /// Set by DeleteFromGL when it removes an AP invoice, and cleared at the start of PostToGL
        /// and DeleteFromGL. PostAuditLog only adds the deletion line to the event detail while
        /// this is non-empty.
        /// </summary>
        private string myDeletedAPInvoiceDocNo = "";
        /// <summary>
        /// Holds the GL transaction ID of an AP invoice that PostToGL has just created, or of one
        /// DeleteFromGL is about to delete. It is reset to DBNull at the start of each posting, so
        /// a value left over from an earlier save never shows up in a later audit.
        /// </summary>
        private DBInt64 myGLTrxID = (DBInt64)DBNull.Value;

        /// <summary>
        /// Passes "CP" to the base as the document type and caches four registry flags. The
        /// constructor is internal; callers outside the assembly go through Create, which checks
        /// login first.
        /// </summary>
        internal CashPurchaseCommand(DBSetting dbSetting)
			: base(dbSetting, "CP")
		{
			myAutoUpdateCostInGR = myDBReg.GetBoolean(new RegistryID.Misc.AutoUpdateCostInGR());
            myDefaultCreditorCodeInCashPurchase = myDBReg.GetString(new RegistryID.CashPurchase.DefaultCreditorCodeInCashPurchase());
            myAllowCreditPurchase = myDBReg.GetBoolean(new RegistryID.CashPurchase.AllowCreditPurchase());
            myCheckCreditControlInCashPurchase = myDBReg.GetBoolean(new RegistryID.CashPurchase.CheckCreditControlInCashPurchase());
        }

		/// <summary>
		/// Confirms a user is logged in before building anything. Only DBServerType.SQL produces an
		/// instance, a CashPurchaseCommandSQL; any other server type goes to
		/// dbSetting.ThrowServerTypeNotSupportedException.
		/// </summary>
		public static CashPurchaseCommand Create(DBSetting dbSetting)
		{
			UserAuthentication ua =  UserAuthentication.GetOrCreate(dbSetting);
            ua.CheckHasLogined();
			CashPurchaseCommand command = null;

			if (dbSetting.ServerType == DBServerType.SQL)
				command = new CashPurchaseCommandSQL(dbSetting);
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			return command;
		}

        /// <summary>
        /// Created lazily on first access and then reused; all instances see the same object
        /// because the backing field is static.
        /// </summary>
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }

        public string DefaultCreditorCodeInCashPurchase
        {
            get { return myDefaultCreditorCodeInCashPurchase; }
        }

        public bool AllowCreditPurchase
        {
            get { return myAllowCreditPurchase; }
        }

        /// <summary>
        /// Has no default value; it stays null until a caller assigns it.
        /// </summary>
        public CmdFormStartupSetting CmdFormStartupSetting
        {
            get { return myCmdFormStartupSetting; }
            set { myCmdFormStartupSetting = value; }
        }

        #region Report
        /// <summary>
        /// Name of the settings file the base report code uses to store report options for this
        /// document type.
        /// </summary>
        protected override string GetReportOptionFilename()
        {
            return "CashPurchaseReportOption.setting";
        }
        #endregion
        /// <summary>
        /// Factory hook used by the base when it wraps a loaded dataset, so View and Edit receive
        /// CashPurchase objects that the typed overloads below can cast.
        /// </summary>
        protected override InvoicingDocument CreateDocument(DataSet newDataSet, Action action)
        {
            return new CashPurchase(this, newDataSet, action);
        }

        /// <summary>
        /// Upgrades a loaded dataset to the current layout by adding any table or column it lacks,
        /// so older stored data can be edited and posted. The base check runs first. The
        /// FullTransferred table is built from the DocKey of master row 0, so a master row must
        /// already exist when it is missing. Columns added here are empty unless a default is set;
        /// only IsRoundAdj and TaxableAmt receive values.
        /// </summary>
        protected override void CheckAndFixDocumentStructure(DataSet ds)
        {
            base.CheckAndFixDocumentStructure(ds);
            if (!ds.Tables.Contains("FullTransferred"))
            {
                // Collects the RQ, PO and GR documents fully transferred into this document, then
                // stores them under the table name FullTransferred, which the Contains check above
                // looks for.
                DataTable _fullTransferredTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "CP", CYDETOR.Data.Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]), new string[] {"RQ", "PO", "GR"});
                _fullTransferredTable.TableName = "FullTransferred";
                ds.Tables.Add(_fullTransferredTable);
            }
            if (!ds.Tables["Master"].Columns.Contains("DocDate2"))
                ds.Tables["Master"].Columns.Add("DocDate2", typeof(DateTime));
            // IsRoundAdj is stored as text. The existing row gets 'F' so that
            // Convert.TextToBoolean reads false, and PostFooterToGL therefore adds no rounding
            // adjustment for documents saved before this column existed.
            if (!ds.Tables["Master"].Columns.Contains("IsRoundAdj"))
            {
                ds.Tables["Master"].Columns.Add("IsRoundAdj", typeof(string));
                if (ds.Tables["Master"].Rows.Count > 0)
                    ds.Tables["Master"].Rows[0]["IsRoundAdj"] = 'F';
            }
            if (!ds.Tables["Master"].Columns.Contains("RoundAdj"))
                ds.Tables["Master"].Columns.Add("RoundAdj", typeof(decimal));
            if (!ds.Tables["Master"].Columns.Contains("FinalTotal"))
                ds.Tables["Master"].Columns.Add("FinalTotal", typeof(decimal));
            if (!ds.Tables["Master"].Columns.Contains("TaxDate"))
                ds.Tables["Master"].Columns.Add("TaxDate", typeof(DateTime));
            if (!ds.Tables["Master"].Columns.Contains("SelfBilledApprovalNo"))
                ds.Tables["Master"].Columns.Add("SelfBilledApprovalNo");

            if (!ds.Tables["Detail"].Columns.Contains("TaxPermitNo"))
                ds.Tables["Detail"].Columns.Add("TaxPermitNo");
            // Backfills TaxableAmt from SubTotal for each existing line. For example, a line with
            // SubTotal 250 gets TaxableAmt 250, which GeneratePostingToARAPHelperTable and the AP
            // invoice detail then read as the taxable amount.
            if (!ds.Tables["Detail"].Columns.Contains("TaxableAmt"))
            {
                ds.Tables["Detail"].Columns.Add("TaxableAmt", typeof(decimal));
                foreach (DataRow row in ds.Tables["Detail"].Rows)
                {
                    // Deleted rows must be skipped, because writing to a DataRow in the Deleted
                    // state throws DeletedRowInaccessibleException.
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    row["TaxableAmt"] = row["SubTotal"];
                }
            }
            if (!ds.Tables["Detail"].Columns.Contains("TaxAdjustment"))
                ds.Tables["Detail"].Columns.Add("TaxAdjustment", typeof(decimal));
        }

        /// <summary>
        /// Base implementation returns null; a derived class can override it to supply item UOM
        /// data for the given detail lines.
        /// </summary>
        internal virtual DataTable LoadItemUOMData(DataTable detailTable)
        {
            return null;
        }

        /// <summary>
        /// Virtual search and load members: here they return null or do nothing, and a derived
        /// class can override them.
        /// </summary>
        public virtual DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
		{
			return null;
		}

		public virtual DataSet LoadUnpostedMasterData(string columnName)
		{
			return null;
		}

		public virtual void BasicSearch(CashPurchaseCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		public virtual void AdvSearch2(CashPurchaseAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		/// <summary>
		/// Empty here. The payment is passed by ref, so an override may replace the caller's
		/// APPaymentEntity instance.
		/// </summary>
		internal virtual void SaveData(CashPurchase cashPurchase, ref APPaymentEntity apPayment)
		{
		}

        
        /// <summary>
        /// These four quantity lookups return null here; a derived class can override them to
        /// report quantities for a source detail key.
        /// </summary>
        internal virtual DataTable GetRequestQuotationItemQty(object FromDocDtlKey)
        {
            return null;
        }

        internal virtual DataTable GetPurchaseOrderItemQty(object FromDocDtlKey)
        {
            return null;
        }

        internal virtual DataTable GetGoodsReceiveNoteItemQty(object FromDocDtlKey)
        {
            return null;
        }

        internal virtual DataTable GetItemQty(object FromDocDtlType, string cmdTxtSql)
        {
            return null;
        }

		internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey)
		{
			if (cmdTable.Columns.Contains("TransferFrom") && cmdTable.Columns.Contains("TransferFromDetail"))
			{
                // DISTINCT collapses repeated source rows, so each source document appears once
                // even when several of its rows match.
                DataTable fullTranserRequestQuotationTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM RQ A WHERE A.ToDocType='CP' AND A.ToDocKey=? ORDER BY A.ToDocKey", false, docKey);
                UpdateTransferFrom(cmdTable, fullTranserRequestQuotationTable, "RQ");

                // Line-level transfers: CPDTL lines whose FromDocDtlKey matches an RQDTL line,
                // where FullTransferOption is null and the RQ is not cancelled. A source is listed
                // once even when several lines come from it.
                fullTranserRequestQuotationTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM RQ A, RQDTL B, CPDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='RQ' AND C.DocKey=? ORDER BY C.DocKey", false, docKey);
                UpdateTransferFrom(cmdTable, fullTranserRequestQuotationTable, "RQ");


                DataTable fullTranserPurchaseOrderTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM PO A WHERE A.ToDocType='CP' AND A.ToDocKey=? ORDER BY A.ToDocKey", false, docKey);
                UpdateTransferFrom(cmdTable, fullTranserPurchaseOrderTable, "PO");

                fullTranserPurchaseOrderTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM PO A, PODTL B, CPDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='PO' AND C.DocKey=? ORDER BY C.DocKey", false, docKey);
                UpdateTransferFrom(cmdTable, fullTranserPurchaseOrderTable, "PO");


                DataTable fullTranserGoodsReceiveNoteTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM GR A WHERE A.ToDocType='CP' AND A.ToDocKey=? ORDER BY A.ToDocKey", false, docKey);
                UpdateTransferFrom(cmdTable, fullTranserGoodsReceiveNoteTable, "GR");

                fullTranserGoodsReceiveNoteTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM GR A, GRDTL B, CPDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='GR' AND C.DocKey=? ORDER BY C.DocKey", false, docKey);
                UpdateTransferFrom(cmdTable, fullTranserGoodsReceiveNoteTable, "GR");

			}
		}

        /// <summary>
        /// Calls LoadData with key -1 to obtain the document's table structure, then builds and
        /// initialises a master row and adds it. The new document is created with Action.New, and
        /// the script method OnNewDocument runs with a CashPurchaseEventArgs before the document is
        /// returned. User scripts can therefore change the defaults from InitNewMasterRow, and the
        /// caller receives the result.
        /// </summary>
        public CashPurchase AddNew()
		{
			
			DataSet ds = LoadData(-1L);
			DataRow masterRow = ds.Tables["Master"].NewRow();
			
			InitNewMasterRow(masterRow);
			ds.Tables["Master"].Rows.Add(masterRow);
			CashPurchase document = new CashPurchase(this, ds, Action.New);
			CashPurchaseEventArgs args = new CashPurchaseEventArgs(document);
            document.ScriptObject.RunMethod("OnNewDocument", new Type[] { args.GetType() }, new object[] { args });
			return document;
		}

		[Obsolete("Use AddNew() method.")]
		public CashPurchase AddNewMasterRow()
		{
			return AddNew();
		}

	

		/// <summary>
		/// Applies the base defaults first, then overrides some fields inside BeginEdit/EndEdit so
		/// the changes are committed together. The description comes from the last saved
		/// description kept in the registry. Transferable starts true. PostToStock and PostToGL
		/// follow the system option policy, so a new document posts to stock or GL only if those
		/// options are on.
		/// </summary>
		protected override void InitNewMasterRow(System.Data.DataRow row)
		{
			base.InitNewMasterRow (row);
			row.BeginEdit();
			row["Description"] = myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.CashPurchaseDescriptionID());
			
            row["Transferable"] = Convert.BooleanToText(true);
            row["PostToStock"] = Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).CashPurchaseSystemOptionPolicy.PostToStock);
            row["PostToGL"] = Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).CashPurchaseSystemOptionPolicy.PostToGL);
            row.EndEdit();
		}

		/// <summary>
		/// The typed View and Edit overloads cast the base result with 'as'. A null from the base,
		/// or an object of another type, comes back as null rather than throwing.
		/// </summary>
		public new CashPurchase View(long docKey)
		{
            return base.View(docKey) as CashPurchase;
		}

		public new CashPurchase View(string docNo)
		{
            return base.View(docNo) as CashPurchase;
		}

		public new CashPurchase Edit(long docKey)
		{
            return base.Edit(docKey) as CashPurchase;
		}

		public new CashPurchase Edit(string docNo)
		{
            return base.Edit(docNo) as CashPurchase;
		}

		/// <summary>
		/// LoadFirst returns a negative key when there is no document; that case returns null
		/// instead of calling View. For example, with an empty table LoadFirst gives -1 and
		/// ViewFirst returns null.
		/// </summary>
		public CashPurchase ViewFirst()
		{
			long firstDocKey = LoadFirst();

			if(firstDocKey < 0)
				return null;
			else
				return this.View(firstDocKey);
		}
		public CashPurchase ViewLast()
		{
			long lastDocKey = LoadLast();

			if(lastDocKey < 0)
				return null;
			else
				return this.View(lastDocKey);
		}
		/// <summary>
		/// Navigation is relative to a document number. A negative key from LoadNext, as when docNo
		/// is already the last document, makes this return null.
		/// </summary>
		public CashPurchase ViewNext(string docNo)
		{
			long nextDocKey = LoadNext(docNo);

			if(nextDocKey < 0)
				return null;
			else
				return this.View(nextDocKey);
		}
		public CashPurchase ViewPrev(string docNo)
		{
			long prevDocKey = LoadPrev(docNo);

			if(prevDocKey < 0)
				return null;
			else
				return this.View(prevDocKey);
		}

		#region Save
        /// <summary>
        /// Describes which master and detail columns to track, with localized captions and value
        /// types. DocumentAuditTrail then produces the log text and, through the ref argument, the
        /// event detail. Both go to AuditTrail, and New, Modify and Delete events also go to the
        /// activity stream. The GL notes added to the event detail depend on
        /// myDeletedAPInvoiceDocNo and myGLTrxID, so this must run after PostToGL or DeleteFromGL
        /// in the same save.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
        {
            DataRow _masterRow = ds.Tables["Master"].Rows[0];
            AuditColumnMap _masterColumnMap = new AuditColumnMap(Localizer.GetString(CashPurchaseColumnStringId.CashPurchase), ds.Tables["Master"]);
            _masterColumnMap.AddColumn("DocNo", Localizer.GetString(CashPurchaseColumnStringId.DocumentNo), ColumnType.String, true);
            _masterColumnMap.AddColumn("DocDate", Localizer.GetString(CashPurchaseColumnStringId.Date), ColumnType.Date);
            _masterColumnMap.AddColumn("DocDate2", Localizer.GetString(CashPurchaseColumnStringId.Date2), ColumnType.Date);
            _masterColumnMap.AddColumn("TaxDate", Localizer.GetString(CashPurchaseColumnStringId.TaxDate), ColumnType.Date);
            _masterColumnMap.AddColumn("CreditorCode",Localizer.GetString(CashPurchaseColumnStringId.CreditorCode), ColumnType.String);
            _masterColumnMap.AddColumn("CreditorName", Localizer.GetString(CashPurchaseColumnStringId.CreditorName), ColumnType.String);
            _masterColumnMap.AddColumn("BranchCode", Localizer.GetString(CashPurchaseColumnStringId.BranchCode), ColumnType.String);
            _masterColumnMap.AddColumn("SupplierDONo", Localizer.GetString(CashPurchaseColumnStringId.SupplierDONo), ColumnType.String);
            _masterColumnMap.AddColumn("SupplierInvoiceNo", Localizer.GetString(CashPurchaseColumnStringId.SupplierInvoiceNo), ColumnType.String);
            _masterColumnMap.AddColumn("DisplayTerm", Localizer.GetString(CashPurchaseColumnStringId.CreditTerm), ColumnType.String);
            _masterColumnMap.AddColumn("PurchaseAgent", Localizer.GetString(CashPurchaseColumnStringId.PurchaseAgent), ColumnType.String);
            _masterColumnMap.AddColumn("CurrencyCode", Localizer.GetString(CashPurchaseColumnStringId.CurrencyCode), ColumnType.String);
            _masterColumnMap.AddColumn("CurrencyRate", Localizer.GetString(CashPurchaseColumnStringId.CurrencyRate), ColumnType.Number);
            _masterColumnMap.AddColumn("ToTaxCurrencyRate", Localizer.GetString(CashPurchaseColumnStringId.ToTaxCurrencyRate), ColumnType.Number);
            _masterColumnMap.AddColumn("InvAddr1", Localizer.GetString(CashPurchaseColumnStringId.InvoiceAddress1), ColumnType.String);
            _masterColumnMap.AddColumn("InvAddr2", Localizer.GetString(CashPurchaseColumnStringId.InvoiceAddress2), ColumnType.String);
            _masterColumnMap.AddColumn("InvAddr3", Localizer.GetString(CashPurchaseColumnStringId.InvoiceAddress3), ColumnType.String);
            _masterColumnMap.AddColumn("InvAddr4", Localizer.GetString(CashPurchaseColumnStringId.InvoiceAddress4), ColumnType.String);
            _masterColumnMap.AddColumn("Phone1", Localizer.GetString(CashPurchaseColumnStringId.Phone1), ColumnType.String);
            _masterColumnMap.AddColumn("Fax1", Localizer.GetString(CashPurchaseColumnStringId.Fax1), ColumnType.String);
            _masterColumnMap.AddColumn("Attention", Localizer.GetString(CashPurchaseColumnStringId.Attention), ColumnType.String);
            _masterColumnMap.AddColumn("ShipVia", Localizer.GetString(CashPurchaseColumnStringId.ShipVia), ColumnType.String);
            _masterColumnMap.AddColumn("ShipInfo", Localizer.GetString(CashPurchaseColumnStringId.ShipInfo), ColumnType.String);
            _masterColumnMap.AddColumn("Footer1TaxType", Localizer.GetString(CashPurchaseColumnStringId.Footer1TaxType), ColumnType.String);
            _masterColumnMap.AddColumn("Footer1TaxRate", Localizer.GetString(CashPurchaseColumnStringId.Footer1TaxRate), ColumnType.Percent);
            _masterColumnMap.AddColumn("Footer1Param", Localizer.GetString(CashPurchaseColumnStringId.Footer1Param), ColumnType.Currency);
            _masterColumnMap.AddColumn("Footer2TaxType", Localizer.GetString(CashPurchaseColumnStringId.Footer2TaxType), ColumnType.String);
            _masterColumnMap.AddColumn("Footer2TaxRate", Localizer.GetString(CashPurchaseColumnStringId.Footer2TaxRate), ColumnType.Percent);
            _masterColumnMap.AddColumn("Footer2Param", Localizer.GetString(CashPurchaseColumnStringId.Footer2Param), ColumnType.Currency);
            _masterColumnMap.AddColumn("Footer3TaxType", Localizer.GetString(CashPurchaseColumnStringId.Footer3TaxType), ColumnType.String);
            _masterColumnMap.AddColumn("Footer3TaxRate", Localizer.GetString(CashPurchaseColumnStringId.Footer3TaxRate), ColumnType.Percent);
            _masterColumnMap.AddColumn("Footer3Param", Localizer.GetString(CashPurchaseColumnStringId.Footer3Param), ColumnType.Currency);
            _masterColumnMap.AddColumn("Description", Localizer.GetString(CashPurchaseColumnStringId.Description), ColumnType.String);
            _masterColumnMap.AddColumn("Ref", Localizer.GetString(CashPurchaseColumnStringId.Ref), ColumnType.String);
            _masterColumnMap.AddColumn("RefDocNo", Localizer.GetString(CashPurchaseColumnStringId.RefDocNo), ColumnType.String);
            _masterColumnMap.AddColumn("PostToStock", Localizer.GetString(CashPurchaseColumnStringId.PostToStock), ColumnType.Bool);
            _masterColumnMap.AddColumn("PostToGL", Localizer.GetString(CashPurchaseColumnStringId.PostToGL), ColumnType.Bool);
            _masterColumnMap.AddColumn("Transferable", Localizer.GetString(CashPurchaseColumnStringId.Transferable), ColumnType.Bool);
            _masterColumnMap.AddColumn("ForeignCharges", Localizer.GetString(CashPurchaseColumnStringId.ForeignCharges), ColumnType.Currency);
            _masterColumnMap.AddColumn("LocalCharges", Localizer.GetString(CashPurchaseColumnStringId.LocalCharges), ColumnType.Currency);
            _masterColumnMap.AddColumn("LandedCostMethod", Localizer.GetString(CashPurchaseColumnStringId.LandedCostMethod), ColumnType.String);
            _masterColumnMap.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(CashPurchaseColumnStringId.CalcDiscountOnUnitPrice), ColumnType.Bool);
            _masterColumnMap.AddColumn("SelfBilledApprovalNo", Localizer.GetString(CashPurchaseColumnStringId.SelfBilledApprovalNo), ColumnType.String);
            _masterColumnMap.AddColumn("RoundingMethod", Localizer.GetString(CashPurchaseColumnStringId.RoundingMethod), ColumnType.RoundingMethod);

        
            // The four remark columns are captioned with the remark names configured for CP, so
            // audit entries use the labels the user defined instead of fixed text.
            RemarkNameEntity Remarkname = RemarkName.Create(dbSetting).GetRemarkName ("CP");
            _masterColumnMap.AddColumn("Remark1", Remarkname.GetRemarkName(1), ColumnType.String);
            _masterColumnMap.AddColumn("Remark2", Remarkname.GetRemarkName(2), ColumnType.String);
            _masterColumnMap.AddColumn("Remark3", Remarkname.GetRemarkName(3), ColumnType.String);
            _masterColumnMap.AddColumn("Remark4", Remarkname.GetRemarkName(4), ColumnType.String);

            // Detail columns tracked in the audit. ItemCode and UOM get the extra true flag, which
            // DocNo also gets on the master map.
            AuditColumnMap _detailColumnMap = new AuditColumnMap(Localizer.GetString(CashPurchaseDetailColumnStringId.Detail), ds.Tables["Detail"]);
			_detailColumnMap.AddColumn("ItemCode", Localizer.GetString(CashPurchaseDetailColumnStringId.ItemCode), ColumnType.String, true);
			_detailColumnMap.AddColumn("UOM", Localizer.GetString(CashPurchaseDetailColumnStringId.UOM), ColumnType.String, true);
			_detailColumnMap.AddColumn("Description", Localizer.GetString(CashPurchaseDetailColumnStringId.Description), ColumnType.String);

            _detailColumnMap.AddColumn("Location", Localizer.GetString(CashPurchaseDetailColumnStringId.Location), ColumnType.String);
            _detailColumnMap.AddColumn("BatchNo", Localizer.GetString(CashPurchaseDetailColumnStringId.BatchNo), ColumnType.String);
            _detailColumnMap.AddColumn("ProjNo", Localizer.GetString(CashPurchaseDetailColumnStringId.ProjectNo), ColumnType.String);
            _detailColumnMap.AddColumn("DeptNo", Localizer.GetString(CashPurchaseDetailColumnStringId.DepartmentNo), ColumnType.String);
			_detailColumnMap.AddColumn("OurPONo", Localizer.GetString(CashPurchaseDetailColumnStringId.OurPONo), ColumnType.String);
			_detailColumnMap.AddColumn("OurPODate", Localizer.GetString(CashPurchaseDetailColumnStringId.OurPODate), ColumnType.Date);
			_detailColumnMap.AddColumn("DeliveryDate", Localizer.GetString(CashPurchaseDetailColumnStringId.DeliveryDate), ColumnType.Date);
            _detailColumnMap.AddColumn("EstimatedDeliveryDate", Localizer.GetString(CashPurchaseDetailColumnStringId.EstimatedDeliveryDate), ColumnType.String);
            _detailColumnMap.AddColumn("PostToStockDate", Localizer.GetString(CashPurchaseDetailColumnStringId.PostToStockDate), ColumnType.Date);

			_detailColumnMap.AddColumn("Qty", Localizer.GetString(CashPurchaseDetailColumnStringId.Quantity), ColumnType.Quantity);
			_detailColumnMap.AddColumn("FOCQty", Localizer.GetString(CashPurchaseDetailColumnStringId.Quantity), ColumnType.Quantity);
            _detailColumnMap.AddColumn("UnitPrice", Localizer.GetString(CashPurchaseDetailColumnStringId.UnitCost), ColumnType.Rate);
			_detailColumnMap.AddColumn("Discount", Localizer.GetString(CashPurchaseDetailColumnStringId.Discount), ColumnType.String);

			_detailColumnMap.AddColumn("TaxType", Localizer.GetString(CashPurchaseDetailColumnStringId.TaxType), ColumnType.String);
			_detailColumnMap.AddColumn("TaxRate", Localizer.GetString(CashPurchaseDetailColumnStringId.TaxRate), ColumnType.Percent);
			_detailColumnMap.AddColumn("SubTotal", Localizer.GetString(CashPurchaseDetailColumnStringId.SubTotal), ColumnType.Currency);

			_detailColumnMap.AddColumn("Transferable", Localizer.GetString(CashPurchaseDetailColumnStringId.Transferable), ColumnType.Bool);
			_detailColumnMap.AddColumn("PrintOut", Localizer.GetString(CashPurchaseDetailColumnStringId.Print), ColumnType.Bool);

			_detailColumnMap.AddColumn("FromDocType", Localizer.GetString(CashPurchaseDetailColumnStringId.FromDocType), ColumnType.String);
			_detailColumnMap.AddColumn("FromDocNo", Localizer.GetString(CashPurchaseDetailColumnStringId.FromDocNo), ColumnType.String);
            

            _detailColumnMap.AddColumn("ForConsignment", Localizer.GetString(CashPurchaseDetailColumnStringId.PostToConsignment), ColumnType.Bool);
            _detailColumnMap.AddColumn("AccNo", Localizer.GetString(CashPurchaseDetailColumnStringId.AccountNo), ColumnType.String);


            _detailColumnMap.AddColumn("UserUOM", Localizer.GetString(CashPurchaseDetailColumnStringId.UserUOM), ColumnType.String);
            _detailColumnMap.AddColumn("SerialNoList", Localizer.GetString(CashPurchaseDetailColumnStringId.SerialNoList), ColumnType.String);
            _detailColumnMap.AddColumn("ForeignCharges", Localizer.GetString(CashPurchaseDetailColumnStringId.ForeignCharges), ColumnType.Currency);
            _detailColumnMap.AddColumn("LocalCharges", Localizer.GetString(CashPurchaseDetailColumnStringId.LocalCharges), ColumnType.Currency);
            _detailColumnMap.AddColumn("Duty", Localizer.GetString(CashPurchaseDetailColumnStringId.Duty), ColumnType.Currency);

            DocumentAuditTrail dat = new DocumentAuditTrail(dbSetting, "CP");
            string eventDetail = "";
            string auditLog = dat.BuildAuditLog(_masterColumnMap, _detailColumnMap, eventType, ref eventDetail);
            // New documents get no GL note. Otherwise, if DeleteFromGL removed an AP invoice in
            // this save, a blank line followed by that invoice's DocNo and GL transaction ID is
            // appended. If instead PostToGL created a new AP invoice, a line giving the GL
            // transaction ID changing from an empty value to the new ID is placed in front of the
            // existing detail.
            if (eventType != AuditTrail.EventType.New)
            {
                if (myDeletedAPInvoiceDocNo != "")
                    eventDetail = string.Format("{0}\r\n\r\n{1}: {2}\r\n{3}: {4}", eventDetail, Localizer.GetString(CashPurchaseColumnStringId.DeleteAPInvoice), myDeletedAPInvoiceDocNo, Localizer.GetString(CashPurchaseColumnStringId.GLTransactionID), myGLTrxID.ToString());
                else if(myGLTrxID != DBNull.Value)
                    eventDetail = string.Format("{0}: {1} to {2}\r\n{3}", Localizer.GetString(CashPurchaseColumnStringId.GLTransactionID), DBNull.Value, myGLTrxID.ToString(), eventDetail);
            }
            long dockey;
            // A deleted row's Current version cannot be read, so its DocKey comes from the
            // Original version. Otherwise the current DocKey is used, which also covers a key just
            // assigned to a new row.
            if (_masterRow.RowState == DataRowState.Deleted)
                dockey = CYDETOR.Data.Convert.ToInt64(_masterRow["DocKey", DataRowVersion.Original]);
            else
                dockey = CYDETOR.Data.Convert.ToInt64(_masterRow["DocKey"]);
            AuditTrail.Log(dbSetting, "CP", dockey, eventType, auditLog, eventDetail);

            // The activity stream gets a creation entry for every new document. A modification is
            // logged only when eventDetail is non-empty, so a save that changed nothing tracked
            // produces no activity entry.
            if (eventType == AuditTrail.EventType.New)
            {
                auditLog = Localizer.GetString(CashPurchaseString.CreateNewCashPurchase, myUserAuthentication.LoginUserID, _masterRow["DocNo"].ToString());
                Activity.Log(myDBSetting, "CP", dockey, 0, auditLog, eventDetail);
            }
            else if (eventType == AuditTrail.EventType.Modify)
            {
                if(eventDetail.Length > 0)
                {
                    // The Original DocNo is used so the entry names the number the document had
                    // before this edit, even if DocNo itself was changed.
                    auditLog = Localizer.GetString(CashPurchaseString.UpdatedCashPurchase, myUserAuthentication.LoginUserID, _masterRow["DocNo", DataRowVersion.Original].ToString());
                    Activity.Log(myDBSetting, "CP", dockey, 0, auditLog, eventDetail);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
                auditLog = Localizer.GetString(CashPurchaseString.DeletedCashPurchase, myUserAuthentication.LoginUserID, _masterRow["DocNo", DataRowVersion.Original].ToString());
                Activity.Log(myDBSetting, "CP", dockey, 0, auditLog, eventDetail);
            }
        }

        /// <summary>
        /// Writes a single ChangeUPApproval audit entry listing the Description of each audit row
        /// whose DtlKey still exists in detailTable, one per line. Rows.Find needs a primary key on
        /// detailTable. A null or empty auditTable logs nothing, but an audit table whose rows are
        /// all deleted or unmatched still logs the entry with an empty detail.
        /// </summary>
        public void PostChangeUPApprovalAuditLog(DBSetting newDBSetting, DataTable detailTable, DataTable auditTable, string docNo, long docKey)
        {
            if (auditTable == null || auditTable.Rows.Count == 0)
                return;
            string auditLog = Localizer.GetString(CashPurchaseStringId.Code_ChangeUnitPrice, docNo);
            string eventDetail = "";
            foreach (DataRow dr in auditTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted && detailTable.Rows.Find(dr["DtlKey"]) != null)
                {
                    eventDetail += dr["Description"].ToString() + Environment.NewLine;
                }
            }
            AuditTrail.Log(newDBSetting, "CP", docKey, AuditTrail.EventType.ChangeUPApproval, auditLog, eventDetail);
        }
        /// <summary>
        /// Rebuilds the stock costing entries for the document as one StockTrans batch. This
        /// happens only when DocDate is on or after FiscalYear.ActualDataStartDate, the document is
        /// not cancelled and PostToStock is on; in any other state the existing CP entries for this
        /// DocKey are removed. Top-level item lines and package component lines are costed
        /// separately but added to the same batch.
        /// </summary>
        protected void PostToStockCosting(DataSet ds, DBSetting newDBSetting, CashPurchase cashPurchase)
		{
			DataTable detailTable = ds.Tables["Detail"];
			DataTable masterTable = ds.Tables["Master"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            DataRow masterRow = masterTable.Rows[0];

            DateTime _docDate = Convert.ToDateTime(masterTable.Rows[0]["DocDate"]);
            decimal _currencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
			long _docKey = Convert.ToInt64(masterTable.Rows[0]["DocKey"]);
            bool _fiscalYearCheck = _docDate >= FiscalYear.ActualDataStartDate;
            bool _cancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
            bool _postToStock = Convert.TextToBoolean(masterRow["PostToStock"]);
            if (_fiscalYearCheck && !_cancelled && _postToStock)
            {
                bool AdvanceMultiUOMEnabled = ModuleControl.GetOrCreate(newDBSetting).ModuleController.AdvancedMultiUOM.Enable;
                StockTrans stkTrans = new StockTrans(newDBSetting, "CP", _docKey);
                StockHelper SH = StockHelper.Create(newDBSetting);
                string docTypeGR = "GR";
                // Only lines that carry an item and a non-zero paid or free quantity are
                // considered, taken in Seq order.
                foreach (DataRow dr in detailTable.Select("ItemCode IS NOT NULL AND (Qty <> 0 OR FocQty <> 0)", "Seq"))
                {
                    // A line copied from GR is posted here only if that GR line's document has
                    // PostToStock off. If the GR already posted to stock, or the lookup finds no
                    // row, the line is skipped so the same goods are not counted twice.
                    if (dr["FromDocType"].ToString() == docTypeGR)
                    {
                        object obj = newDBSetting.ExecuteScalar("SELECT PostToStock FROM GR A, GRDTL B WHERE A.DocKey=B.DocKey AND B.DtlKey=?", Convert.ToInt64(dr["FromDocDtlKey"]));
                        if (obj == null || Convert.TextToBoolean(obj))
                            continue;
                    }
                    DateTime postToStockDate = _docDate;
                    if (dr["PostToStockDate"] != DBNull.Value)
                        postToStockDate = Convert.ToDateTime(dr["PostToStockDate"]);
                    decimal _FOCQty = myDecimalSetting.RoundQuantity(dr["FOCQty"]); 
                    decimal _Qty = myDecimalSetting.RoundQuantity(dr["Qty"]);
                    // Free quantity is added to SmallestQty as stored, so free units share the
                    // cost of the paid ones. For example, SmallestQty 10 and FOCQty 2 give 12
                    // units to spread the cost over.
                    decimal _qtyInSmallestUOM = myDecimalSetting.RoundQuantity(dr["SmallestQty"]) + _FOCQty;
                    decimal detailAmt = Convert.ToDecimal(dr["SubTotalExTax"]);
                    decimal _rate = Convert.ToDecimal(dr["Rate"]);
                    decimal _cnAmt = Convert.ToDecimal(dr["CNAmt"]);
                    // Landed cost in local currency is (SubTotalExTax - CNAmt) times CurrencyRate,
                    // plus ForeignCharges times CurrencyRate, plus LocalCharges and Duty. For
                    // example, 100 ex tax, no CN, rate 4, foreign charges 5, local charges 10 and
                    // duty 0 give 400 + 20 + 10 = 430.
                    decimal detailAmtLC = (detailAmt - _cnAmt) * _currencyRate;
                    decimal _forOtherCharges = Convert.ToDecimal(dr["ForeignCharges"]);
                    decimal _localOtherCharges = Convert.ToDecimal(dr["LocalCharges"]);
                    decimal _duty = Convert.ToDecimal(dr["Duty"]);
                    detailAmtLC += (_forOtherCharges * _currencyRate) + _localOtherCharges + _duty;
                    decimal _unitCostInSmallestUOM = 0;
                    // A zero quantity leaves the unit cost at 0 instead of dividing by zero.
                    // Continuing the example, 430 over 10 units is 43 per smallest unit; with Rate
                    // 12, _unitCostInLC becomes 516 per line UOM after RoundCost.
                    if (_qtyInSmallestUOM != 0)
                        _unitCostInSmallestUOM = detailAmtLC / _qtyInSmallestUOM;
                    decimal _unitCostInLC = myDecimalSetting.RoundCost(_unitCostInSmallestUOM * _rate);
                    // Three cases follow. Without advanced multi-UOM and with a non-zero Rate, one
                    // entry is posted in the item's base UOM at the smallest-unit quantity and
                    // cost. Otherwise, with free quantity and a Rate other than 1, two entries are
                    // posted. The last branch posts a single entry in the line's UOM when paid
                    // plus free quantity is non-zero.
                    if (!AdvanceMultiUOMEnabled && _rate != 0)
                        stkTrans.Add(Convert.ToInt64(dr["DtlKey"]), dr["ItemCode"].ToString(), SH.GetBaseUOM(dr["ItemCode"].ToString()), dr["Location"].ToString(), dr["BatchNo"], dr["ProjNo"], dr["DeptNo"], postToStockDate, _qtyInSmallestUOM, _unitCostInSmallestUOM, 0);
                    else if (_FOCQty != 0 && _rate != 1)
                    {
                        string baseUOM = SH.GetBaseUOM(dr["ItemCode"].ToString());
                        // The free part is posted under FOCDtlKey in the base UOM at the
                        // smallest-unit cost; the paid part follows under DtlKey in the line UOM
                        // at the line-UOM cost.
                        stkTrans.Add(Convert.ToInt64(dr["FOCDtlKey"]), dr["ItemCode"].ToString(), baseUOM, dr["Location"].ToString(), dr["BatchNo"], dr["ProjNo"], dr["DeptNo"], postToStockDate, _FOCQty, _unitCostInSmallestUOM, 0);
                        stkTrans.Add(Convert.ToInt64(dr["DtlKey"]), dr["ItemCode"].ToString(), dr["UOM"].ToString(), dr["Location"].ToString(), dr["BatchNo"], dr["ProjNo"], dr["DeptNo"], postToStockDate, _Qty, _unitCostInLC, 0);
                    }
                    else if ((_Qty + _FOCQty) != 0)
                        stkTrans.Add(Convert.ToInt64(dr["DtlKey"]), dr["ItemCode"].ToString(), dr["UOM"].ToString(), dr["Location"].ToString(), dr["BatchNo"], dr["ProjNo"], dr["DeptNo"], postToStockDate, _Qty + _FOCQty, _unitCostInLC, 0);
                }
                // Package parent lines have no ItemCode of their own but a PackageDocKey. Their
                // stock is posted through the component rows in PackageDetail whose ParentDtlKey
                // equals the parent's DtlKey.
                foreach (DataRow dr in detailTable.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq"))
                {
                    if (dr["FromDocType"].ToString() == docTypeGR)
                    {
                        object obj = newDBSetting.ExecuteScalar("SELECT PostToStock FROM GR A, GRDTL B WHERE A.DocKey=B.DocKey AND B.DtlKey=?", Convert.ToInt64(dr["FromDocDtlKey"]));
                        if (obj == null || Convert.TextToBoolean(obj))
                            continue;
                    }
                    DateTime postToStockDate = _docDate;
                    if (dr["PostToStockDate"] != DBNull.Value)
                        postToStockDate = Convert.ToDateTime(dr["PostToStockDate"]);
                    foreach (DataRow drowPackageDetail in packageDetailTable.Select(string.Format("ParentDtlKey = {0} AND ItemCode IS NOT NULL AND Qty <> 0", dr["DtlKey"].ToString()), "Seq"))
                    {
                        decimal _qty = myDecimalSetting.RoundQuantity(drowPackageDetail["Qty"]);
                        decimal qtyInSmallestUOM = myDecimalSetting.RoundQuantity(drowPackageDetail["SmallestQty"]);
                        decimal _rate = Convert.ToDecimal(drowPackageDetail["Rate"]);
                        decimal detailAmt = Convert.ToDecimal(drowPackageDetail["SubTotalExTax"]);
                        decimal _cnAmt = Convert.ToDecimal(drowPackageDetail["CNAmt"]);
                        decimal detailAmtLC = (detailAmt - _cnAmt) * _currencyRate;
                        decimal _forOtherCharges = Convert.ToDecimal(drowPackageDetail["ForeignCharges"]);
                        decimal _localOtherCharges = Convert.ToDecimal(drowPackageDetail["LocalCharges"]);
                        decimal _duty = Convert.ToDecimal(drowPackageDetail["Duty"]);
                        detailAmtLC += (_forOtherCharges * _currencyRate) + _localOtherCharges + _duty;
                        decimal _unitCostInSmallestUOM = 0;
                        if (qtyInSmallestUOM != 0)
                            _unitCostInSmallestUOM = myDecimalSetting.RoundCost(detailAmtLC / qtyInSmallestUOM);
                        decimal _unitCostInLC = myDecimalSetting.RoundCost(_unitCostInSmallestUOM * _rate);

                        string itemCode = drowPackageDetail["ItemCode"].ToString();
                        string uom = drowPackageDetail["UOM"].ToString();
                        decimal unitCost = _unitCostInLC;

                        // Without advanced multi-UOM and with a non-zero Rate, the component is
                        // posted in base UOM with its smallest quantity and smallest-unit cost.
                        // Otherwise it keeps its own UOM, Qty and line-UOM cost.
                        if (!AdvanceMultiUOMEnabled && _rate != 0)
                        {
                            uom = SH.GetBaseUOM(itemCode);
                            unitCost = _unitCostInSmallestUOM;
                            _qty = qtyInSmallestUOM;
                        }

                        stkTrans.Add(Convert.ToInt64(drowPackageDetail["DtlKey"]), itemCode, uom, drowPackageDetail["Location"].ToString(), drowPackageDetail["BatchNo"], drowPackageDetail["ProjNo"], drowPackageDetail["DeptNo"], postToStockDate, _qty, unitCost, 0);
                    }
                }
                // The whole batch for this DocKey is handed to StockCosting in one call, after
                // every line and component has been added.
                StockCosting.Create(newDBSetting).Add(stkTrans);
            }
            else
            {
                DeleteFromStockCosting(_docKey, newDBSetting);
            }
        }
		
		/// <summary>
		/// Removes every stock costing entry recorded for type CP and this DocKey.
		/// </summary>
		protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
		{			
			StockCosting.Create(newDBSetting).Remove("CP", docKey);
		}

		/// <summary>
		/// Mirrors the document into an AP invoice when DocDate is on or after
		/// FiscalYear.ActualDataStartDate and PostToGL is on; otherwise it deletes the linked AP
		/// invoice and payment. The invoice is found through ReferDocKey. If it does not exist, a
		/// new one is created and its DocKey is written back into the master row, so the master row
		/// must be saved afterwards to keep the link. It clears myDeletedAPInvoiceDocNo and
		/// myGLTrxID first, so PostAuditLog only sees what this call set.
		/// </summary>
		protected void PostToGL(DataSet ds, DBSetting newDBSetting, CashPurchase cashPurchase)
		{
			DataTable detailTable = ds.Tables["Detail"];
			DataTable masterTable = ds.Tables["Master"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            DataRow masterRow = masterTable.Rows[0];
		

            DateTime _docDate = Convert.ToDateTime(masterTable.Rows[0]["DocDate"]);
            long _referdocKey = Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);
            long _referPaymentDocKey = Convert.ToInt64(masterTable.Rows[0]["ReferPaymentDocKey"]);
            string creditorCode = masterTable.Rows[0]["CreditorCode"].ToString();
            string lastModifiedUserID = masterTable.Rows[0]["LastModifiedUserID"].ToString();
            bool newAPInvoice = false;
            myDeletedAPInvoiceDocNo = "";
            myGLTrxID = DBNull.Value;
            if (_docDate >= FiscalYear.ActualDataStartDate && Convert.TextToBoolean(masterRow["PostToGL"]))
			{                
				APInvoiceDataAccess SLInvDAC = APInvoiceDataAccess.Create(newDBSetting);
				APInvoiceEntity SLInvEntity = null;
                SLInvDAC.AllowByPassTaxTransSeverity = true;
				// A missing AP invoice raises APInvoiceRecordNotFoundException; it is turned into
				// null, so a stale ReferDocKey leads to a fresh invoice instead of an error.
				if (_referdocKey > 0)
				{
					try
					{
						SLInvEntity = SLInvDAC.GetAPInvoice(_referdocKey);
					}
					catch (APInvoiceRecordNotFoundException)
					{
						SLInvEntity = null;
					}
				}
				if (SLInvEntity == null)
				{
					SLInvEntity = SLInvDAC.NewAPInvoice();
					masterRow["ReferDocKey"] = SLInvEntity.DocKey;
					// A document saved as cancelled creates its AP invoice already cancelled, by
					// copying the Cancelled text straight into the invoice row.
					if (Convert.TextToBoolean(masterRow["Cancelled"]))
						SLInvEntity.APInvoiceTable.Rows[0]["Cancelled"] = masterRow["Cancelled"];
                    newAPInvoice = true;
				}
                else
                {
                    bool isCompanyCancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
                    bool isAPInvoiceCancelled = SLInvEntity.Cancelled;
                    // When only the cancel state differs between the document and its AP invoice,
                    // the invoice is cancelled or uncancelled and the method returns. Its header
                    // and detail lines are not rewritten on that save.
                    if (isCompanyCancelled != isAPInvoiceCancelled)
                    {
                        long _referDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);
                        if (isCompanyCancelled)
                            SLInvDAC.CancelAPInvoice(_referDocKey, lastModifiedUserID);
                        else
                            SLInvDAC.UncancelAPInvoice(_referDocKey, lastModifiedUserID);
                        return;
                    }
                }
                SLInvEntity.DocNo = masterRow["DocNo"].ToString();
                SLInvEntity.SupplierInvoiceNo = masterRow["SupplierInvoiceNo"].ToString();
                SLInvEntity.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
                SLInvEntity.DocDate2 = Convert.ToDBDateTime(masterRow["DocDate2"]);
                SLInvEntity.TaxDate = Convert.ToDBDateTime(masterRow["TaxDate"]);
                SLInvEntity.CreditorCode = masterRow["CreditorCode"].ToString();
                SLInvEntity.CurrencyCode = masterRow["CurrencyCode"].ToString();
                SLInvEntity.CurrencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                SLInvEntity.ToTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                SLInvEntity.Description = masterRow["Description"].ToString();
                SLInvEntity.DisplayTerm = masterRow["DisplayTerm"].ToString();
                SLInvEntity.Note = masterRow["Note"].ToString();
                SLInvEntity.PurchaseAgent = masterRow["PurchaseAgent"];
                SLInvEntity.SourceKey = masterRow["DocKey"];
                SLInvEntity.SourceType = "CP";
                // The journal type is always read from the APInvoiceJournalTypeID registry
                // setting, never taken from the document.
                string strJournalType = DBRegistry.Create(newDBSetting).GetString(new APInvoiceJournalTypeID());
                SLInvEntity.JournalType = strJournalType.ToString();
                bool inclusiveTax = Convert.TextToBoolean(masterRow["InclusiveTax"]);
                // InclusiveTax is assigned only when it differs from the invoice's current value.
                if (!SLInvEntity.InclusiveTax.Equals(inclusiveTax))
                    SLInvEntity.InclusiveTax = inclusiveTax;
                SLInvEntity.RoundingMethod = (DocumentRoundingMethod)masterRow["RoundingMethod"];
                // User-defined master fields are copied from the CP row to the APInvoice row
                // before the detail lines are rebuilt.
                PostingMasterUDF("CP", "APInvoice", masterRow, SLInvEntity.APInvoiceTable.Rows[0]);

                // The helper table holds one posting row per account line built from detail and
                // package lines. PostFooterToGL then appends footer charge and rounding rows to
                // it, so footers become ordinary invoice lines.
                DataTable SLInvDTLTempTable = GeneratePostingToARAPHelperTable(detailTable, packageDetailTable, creditorCode);
				PostFooterToGL(masterTable, detailTable, SLInvDTLTempTable, newDBSetting);
                
				// Existing invoice lines are cleared and recreated from the helper table on every
				// post. AutoValue stays false while the lines are filled and is set back to true
				// afterwards.
				SLInvEntity.ClearDetails();
                bool atmsApplicable = false;
                bool isServicesApplicable = false;
                bool reverseChargeApplicable = false;
                SLInvEntity.AutoValue = false;

                Hashtable postingTaxTypeToJETaxTypeMap = new Hashtable();
                Hashtable postingAccountToJEAccountMap = new Hashtable();
                Hashtable postingTaxTreatmentMap = new Hashtable();

                foreach (DataRow drDtl in SLInvDTLTempTable.Rows)
                {
                    APInvoiceDTLEntity SLInvDTL = SLInvEntity.NewDetail();
                    DataRow dR = SLInvDTL.APInvoiceDTLTable.Rows.Find(SLInvDTL.DtlKey);
                    SLInvDTL.AccNo = drDtl["AccNo"].ToString();
                    SLInvDTL.Description = drDtl["Description"].ToString();
                    SLInvDTL.ProjNo = drDtl["ProjNo"];
                    SLInvDTL.DeptNo = drDtl["DeptNo"];
                    SLInvDTL.Amount = Convert.ToDecimal(drDtl["Amount"]);
                    SLInvDTL.TaxType = drDtl["TaxType"];
                    SLInvDTL.TaxRate = Convert.ToDecimal(drDtl["TaxRate"]);
                    SLInvDTL.TaxableAmt = Convert.ToDecimal(drDtl["TaxableAmt"]);
                    if (drDtl["TaxPermitNo"] != DBNull.Value)
                        SLInvDTL.TaxPermitNo = drDtl["TaxPermitNo"].ToString();
                    SLInvDTL.TaxAdjustment = Convert.ToDecimal(drDtl["TaxAdjustment"]);
                    SLInvDTL.LocalTaxAdjustment = Convert.ToDecimal(drDtl["LocalTaxAdjustment"]);
                    SLInvDTL.SourceDtlKey = drDtl["SourceDtlKey"];
                    SLInvDTL.SourceDtlType = drDtl["SourceDtlType"];
                    // Each of the three flags becomes true at the first line with the matching tax
                    // type (IS-ATMS, IM-SVC or SRCA, compared case-insensitively) and a non-zero
                    // Amount. Zero-amount lines never switch a flag on.
                    if (atmsApplicable == false && string.Compare(SLInvDTL.TaxType.ToString(), "IS-ATMS", true) == 0 && SLInvDTL.Amount != 0)
                        atmsApplicable = true;
                    if (isServicesApplicable == false && string.Compare(SLInvDTL.TaxType.ToString(), "IM-SVC", true) == 0 && SLInvDTL.Amount != 0)
                        isServicesApplicable = true;
                    if (reverseChargeApplicable == false && string.Compare(SLInvDTL.TaxType.ToString(), "SRCA", true) == 0 && SLInvDTL.Amount != 0)
                        reverseChargeApplicable = true;

                    // Copies user-defined detail fields to the invoice line. The three hashtables
                    // are created once before the loop and shared across all lines.
                    PostingDetailUDF("CPDTL", "APInvoiceDTL", drDtl, dR, postingTaxTypeToJETaxTypeMap, postingAccountToJEAccountMap, postingTaxTreatmentMap);
                }
                SLInvEntity.AutoValue = true;

                // The document's ATMS journal references are copied onto the invoice only when an
                // IS-ATMS line with a non-zero amount exists.
                if (atmsApplicable)
                {
                    SLInvEntity.ReferATMSJEDocNo = cashPurchase.ReferATMSJEDocNo;
                    SLInvEntity.ReferATMSJEIsNonTaxableSupply = cashPurchase.ReferATMSJEIsNonTaxableSupply;
                    SLInvEntity.ATMSJEDocNoFormat = cashPurchase.ATMSJEDocNoFormat;
                }

                // The IS journal references apply only when the invoice is not flagged as paid
                // through ReferISJEIsPayment, an IM-SVC line has a non-zero amount, and the tax
                // base currency is MYR.
                if (SLInvEntity.ReferISJEIsPayment == false && isServicesApplicable && myTaxBaseCurrencyCode == "MYR")
                {
                    SLInvEntity.ReferISJEDocNo = cashPurchase.ReferISJEDocNo;
                    SLInvEntity.ReferISJEIsNonTaxableSupply = cashPurchase.ReferISJEIsNonTaxableSupply;
                    SLInvEntity.ISJEDocNoFormat = cashPurchase.ISJEDocNoFormat;
                }

                // For SRCA lines under tax base currency SGD, this copies ReferCAJEDocNo and the
                // ISJEDocNoFormat value, unless ReferCAJEIsPayment is set.
                if (SLInvEntity.ReferCAJEIsPayment == false && reverseChargeApplicable && myTaxBaseCurrencyCode == "SGD")
                {
                    SLInvEntity.ReferCAJEDocNo = cashPurchase.ReferCAJEDocNo;
                    SLInvEntity.ISJEDocNoFormat = cashPurchase.ISJEDocNoFormat;
                }
                // The invoice is saved with AllowByPassTaxTransSeverity on, so the tax-change
                // severity check is skipped during the save. CheckGLTaxTransAudit is where that
                // check is offered to the user.
                new APInvoiceDB(newDBSetting) { AllowByPassTaxTransSeverity = true }.Save(SLInvEntity);
                // Only a newly created invoice records its GL transaction ID for the audit. An
                // updated invoice leaves myGLTrxID as DBNull, so PostAuditLog adds no GL note.
                if (newAPInvoice)
                {
                    myGLTrxID = SLInvEntity.GLTrxID;
                }
                
			}
			else
			{
				DeleteFromGL(_referdocKey, _referPaymentDocKey, newDBSetting);
			}
		}

        /// <summary>
        /// Builds the AP invoice and AP payment the way PostToGL and SaveAPPayment would, but saves
        /// nothing, and takes their tax transaction audits. The two audits are merged, and if the
        /// merge has rows the user is asked to confirm. A refusal throws AbortException, so this
        /// can stop a save before anything is posted.
        /// </summary>
        protected void CheckGLTaxTransAudit(DataSet ds, APPaymentEntity apPayment, DBSetting dbSetting, CashPurchase cashPurchase)
        {
            TaxTransAudit oldTaxTransAudit = null;
            TaxTransAudit newTaxTransAudit = null;

            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            DataRow masterRow = masterTable.Rows[0];

            DateTime _docDate = Convert.ToDateTime(masterTable.Rows[0]["DocDate"]);
            long _referdocKey = Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);
            long _referPaymentDocKey = Convert.ToInt64(masterTable.Rows[0]["ReferPaymentDocKey"]);
            string creditorCode = masterTable.Rows[0]["CreditorCode"].ToString();
            
            APInvoiceDataAccess SLInvDAC = APInvoiceDataAccess.Create(dbSetting);
            APPaymentDataAccess SLInvPaymentDAC = APPaymentDataAccess.Create(dbSetting);
            if (_docDate >= FiscalYear.ActualDataStartDate && Convert.TextToBoolean(masterRow["PostToGL"]))
            {
                
                APInvoiceEntity SLInvEntity = null;
                if (_referdocKey > 0)
                {
                    try
                    {
                        SLInvEntity = SLInvDAC.GetAPInvoice(_referdocKey);
                    }
                    catch (APInvoiceRecordNotFoundException)
                    {
                        SLInvEntity = null;
                    }
                }
                // A missing invoice is created in memory only. Its DocKey goes into the local
                // _referdocKey, not the master row, so the payment check below can still run for a
                // document that has no invoice yet.
                if (SLInvEntity == null)
                {
                    SLInvEntity = SLInvDAC.NewAPInvoice();
                    _referdocKey = SLInvEntity.DocKey;
                    if (Convert.TextToBoolean(masterRow["Cancelled"]))
                        SLInvEntity.APInvoiceTable.Rows[0]["Cancelled"] = masterRow["Cancelled"];
                }
                else
                {
                    bool isCompanyCancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
                    bool isAPInvoiceCancelled = SLInvEntity.Cancelled;
                    // When only the cancel state differs, the Cancelled flag is switched in memory
                    // and the audit is taken at once. Because oldTaxTransAudit is then non-null,
                    // the field copy below is skipped, matching PostToGL's early return.
                    if (isCompanyCancelled != isAPInvoiceCancelled)
                    {
                        Convert.ToInt64(masterRow["ReferDocKey"]);
                        if (isCompanyCancelled)
                            SLInvEntity.APInvoiceTable.Rows[0]["Cancelled"] = Convert.BooleanToText(true);
                        else
                            SLInvEntity.APInvoiceTable.Rows[0]["Cancelled"] = Convert.BooleanToText(false);
                        oldTaxTransAudit = SLInvDAC.GetTaxTrans(SLInvEntity.Data, dbSetting).GetTaxTransAudit();
                    }
                }
                if (oldTaxTransAudit == null)
                {
                    SLInvEntity.DocNo = masterRow["DocNo"].ToString();
                    SLInvEntity.SupplierInvoiceNo = masterRow["SupplierInvoiceNo"].ToString();
                    SLInvEntity.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
                    SLInvEntity.DocDate2 = Convert.ToDBDateTime(masterRow["DocDate2"]);
                    SLInvEntity.TaxDate = Convert.ToDBDateTime(masterRow["TaxDate"]);
                    SLInvEntity.CreditorCode = masterRow["CreditorCode"].ToString();
                    SLInvEntity.CurrencyCode = masterRow["CurrencyCode"].ToString();
                    SLInvEntity.CurrencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                    SLInvEntity.ToTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                    SLInvEntity.Description = masterRow["Description"].ToString();
                    SLInvEntity.DisplayTerm = masterRow["DisplayTerm"].ToString();
                    SLInvEntity.Note = masterRow["Note"].ToString();
                    SLInvEntity.PurchaseAgent = masterRow["PurchaseAgent"];
                    SLInvEntity.SourceKey = masterRow["DocKey"];
                    SLInvEntity.SourceType = "CP";
                    string strJournalType = DBRegistry.Create(dbSetting).GetString(new APInvoiceJournalTypeID());
                    SLInvEntity.JournalType = strJournalType.ToString();
                    bool inclusiveTax = Convert.TextToBoolean(masterRow["InclusiveTax"]);
                    if (!SLInvEntity.InclusiveTax.Equals(inclusiveTax))
                        SLInvEntity.InclusiveTax = inclusiveTax;
                    SLInvEntity.RoundingMethod = (DocumentRoundingMethod)masterRow["RoundingMethod"];
                    DataTable SLInvDTLTempTable = GeneratePostingToARAPHelperTable(detailTable, packageDetailTable, creditorCode);
                    PostFooterToGL(masterTable, detailTable, SLInvDTLTempTable, dbSetting);

                    SLInvEntity.ClearDetails();
                    bool atmsApplicable = false;
                    bool isServicesApplicable = false;
                    bool reverseChargeApplicable = false;

                    SLInvEntity.AutoValue = false;
                    foreach (DataRow drDtl in SLInvDTLTempTable.Rows)
                    {
                        APInvoiceDTLEntity SLInvDTL = SLInvEntity.NewDetail();
                        SLInvDTL.APInvoiceDTLTable.Rows.Find(SLInvDTL.DtlKey);
                        SLInvDTL.AccNo = drDtl["AccNo"].ToString();
                        SLInvDTL.Description = drDtl["Description"].ToString();
                        SLInvDTL.ProjNo = drDtl["ProjNo"];
                        SLInvDTL.DeptNo = drDtl["DeptNo"];
                        SLInvDTL.Amount = Convert.ToDecimal(drDtl["Amount"]);
                        SLInvDTL.TaxType = drDtl["TaxType"];
                        SLInvDTL.TaxRate = Convert.ToDecimal(drDtl["TaxRate"]);
                        SLInvDTL.TaxableAmt = Convert.ToDecimal(drDtl["TaxableAmt"]);
                        if (drDtl["TaxPermitNo"] != DBNull.Value)
                            SLInvDTL.TaxPermitNo = drDtl["TaxPermitNo"].ToString();
                        SLInvDTL.TaxAdjustment = Convert.ToDecimal(drDtl["TaxAdjustment"]);
                        SLInvDTL.LocalTaxAdjustment = Convert.ToDecimal(drDtl["LocalTaxAdjustment"]);
                        SLInvDTL.SourceDtlKey = drDtl["SourceDtlKey"];
                        SLInvDTL.SourceDtlType = drDtl["SourceDtlType"];
                        if (atmsApplicable == false && string.Compare(SLInvDTL.TaxType.ToString(), "IS-ATMS", true) == 0 && SLInvDTL.Amount != 0)
                            atmsApplicable = true;
                        if (isServicesApplicable == false && string.Compare(SLInvDTL.TaxType.ToString(), "IM-SVC", true) == 0 && SLInvDTL.Amount != 0)
                            isServicesApplicable = true;
                        if (reverseChargeApplicable == false && string.Compare(SLInvDTL.TaxType.ToString(), "SRCA", true) == 0 && SLInvDTL.Amount != 0)
                            reverseChargeApplicable = true;
                    }
                    SLInvEntity.AutoValue = true;

                    if (atmsApplicable)
                    {
                        SLInvEntity.ReferATMSJEDocNo = cashPurchase.ReferATMSJEDocNo;
                        SLInvEntity.ReferATMSJEIsNonTaxableSupply = cashPurchase.ReferATMSJEIsNonTaxableSupply;
                        SLInvEntity.ATMSJEDocNoFormat = cashPurchase.ATMSJEDocNoFormat;
                    }

                    if (SLInvEntity.ReferISJEIsPayment == false && isServicesApplicable && myTaxBaseCurrencyCode == "MYR")
                    {
                        SLInvEntity.ReferISJEDocNo = cashPurchase.ReferISJEDocNo;
                        SLInvEntity.ReferISJEIsNonTaxableSupply = cashPurchase.ReferISJEIsNonTaxableSupply;
                        SLInvEntity.ISJEDocNoFormat = cashPurchase.ISJEDocNoFormat;
                    }

                    if (SLInvEntity.ReferCAJEIsPayment == false && reverseChargeApplicable && myTaxBaseCurrencyCode == "SGD")
                    {
                        SLInvEntity.ReferCAJEDocNo = cashPurchase.ReferCAJEDocNo;
                        SLInvEntity.ISJEDocNoFormat = cashPurchase.ISJEDocNoFormat;
                    }
                    // The audit for the rebuilt invoice. Only the invoice's data is read, and
                    // nothing is saved.
                    oldTaxTransAudit = SLInvDAC.GetTaxTrans(SLInvEntity.Data, dbSetting).GetTaxTransAudit();
                }
            }
            else
            {
                // When the document would not be posted, both audits describe tax transactions
                // that would be removed: the linked invoice's and the linked payment's.
                oldTaxTransAudit = SLInvDAC.GetRemovedTaxTrans(_referdocKey, dbSetting).GetTaxTransAudit();
                newTaxTransAudit = SLInvPaymentDAC.GetRemovedTaxTrans(_referPaymentDocKey, dbSetting).GetTaxTransAudit();
            }
            // A payment audit is built only on the posting path, and only when a payment was
            // supplied, an invoice key exists, ReferPaymentDocKey is set, the document is not
            // cancelled and PostToGL is on. This matches the guards in SaveAPPayment.
            if (newTaxTransAudit == null && apPayment != null && _referdocKey != 0 && masterRow["ReferPaymentDocKey"] != DBNull.Value && !Convert.TextToBoolean(masterRow["Cancelled"]) && Convert.TextToBoolean(masterRow["PostToGL"]))
            {
                APPaymentEntity SLPayEntity = null;
                try
                {
                    // Any failure to load the payment, not only a missing record, is answered by
                    // building a new payment sourced from this document.
                    SLPayEntity = SLInvPaymentDAC.GetAPPayment(_referPaymentDocKey);
                }
                catch
                {
                    SLPayEntity = SLInvPaymentDAC.NewAPPayment();
                    SLPayEntity.SourceKey = Convert.ToInt64(masterRow["DocKey"]);
                    SLPayEntity.SourceType = "CP";
                }

                CopyAPPayment(apPayment, SLPayEntity);
                SLPayEntity.Description = Localizer.GetString(CashPurchaseString.PaymentFromCashPurchase, masterRow["DocNo"].ToString());
                // With the CashPurchasePVNoFollowCPNo registry option on, the payment takes the
                // document's number, as SaveAPPayment does.
                if (DBRegistry.Create(dbSetting).GetBoolean(new CashPurchasePVNoFollowCPNo()))
                    SLPayEntity.DocNo = masterRow["DocNo"].ToString();
                newTaxTransAudit = SLInvPaymentDAC.GetTaxTrans(SLPayEntity.Data, dbSetting).GetTaxTransAudit();
            }

            // The two audits are combined into one table and severity, which
            // DoConfirmChangeTaxTransFormEvent shows to the user.
            TaxTransAudit resultTaxTransAudit = TaxTransCommand.Create(dbSetting).MergeTaxTransAudit(oldTaxTransAudit, newTaxTransAudit);
            DataTable dtTaxTransAudit = resultTaxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = resultTaxTransAudit.TaxTransSeverity;
            if (dtTaxTransAudit != null && dtTaxTransAudit.Rows.Count > 0)
            {
                if (!DoConfirmChangeTaxTransFormEvent(dtTaxTransAudit, taxTransSeverity))
                    throw new AbortException();
            }
        }

        /// <summary>
        /// Confirms the tax effect of removing the given AP invoice and AP payment before a delete.
        /// The removed-tax audits of both are merged, and if the merged table has rows the user
        /// must confirm or AbortException is thrown.
        /// </summary>
        protected void CheckRemovedGLTaxTransAudit(long docKey, long referPaymentDocKey, DBSetting dbSetting)
        {
            APInvoiceDataAccess SLInvDAC = APInvoiceDataAccess.Create(dbSetting);
            APPaymentDataAccess SLInvPaymentDAC = APPaymentDataAccess.Create(dbSetting);
            TaxTransAudit oldTaxTransAudit = SLInvDAC.GetRemovedTaxTrans(docKey, dbSetting).GetTaxTransAudit();
            TaxTransAudit newTaxTransAudit = SLInvPaymentDAC.GetRemovedTaxTrans(referPaymentDocKey, dbSetting).GetTaxTransAudit();
            TaxTransAudit resultTaxTransAudit = TaxTransCommand.Create(dbSetting).MergeTaxTransAudit(oldTaxTransAudit, newTaxTransAudit);
            DataTable dtTaxTransAudit = resultTaxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity taxTransSeverity = resultTaxTransAudit.TaxTransSeverity;
            if (dtTaxTransAudit != null && dtTaxTransAudit.Rows.Count > 0)
            {
                if (!DoConfirmChangeTaxTransFormEvent(dtTaxTransAudit, taxTransSeverity))
                    throw new AbortException();
            }
        }

		/// <summary>
		/// Appends footer charge lines and a rounding adjustment line to the posting helper table,
		/// so they reach the AP invoice beside the item lines. Each footer is posted only if it is
		/// enabled and marked PostToGL in the purchase footer setup, and only when its amount or
		/// tax is non-zero. Amount and TaxableAmt are both the footer amount; the footer tax is not
		/// added as a separate row here.
		/// </summary>
		private void PostFooterToGL(DataTable masterTable, DataTable detailTable, DataTable tempPosTable, DBSetting newDBSetting)
		{
			DataRow drMaster = masterTable.Rows[0];
            bool useFirstDetailProjectDepartmentForFooterPosting = myDBReg.GetBoolean(new UseFirstDetailProjectDepartmentForFooterPosting());
            object postingProject = DBNull.Value;
            object postingDepartment = DBNull.Value;
            // With the registry option on, footer rows take the project and department of the
            // first current detail line by Seq. Otherwise, or when there are no lines, they stay
            // DBNull.
            if (useFirstDetailProjectDepartmentForFooterPosting)
            {
                DataRow[] drsPD = detailTable.Select("", "Seq", DataViewRowState.CurrentRows);
                if (drsPD.Length != 0)
                {
                    postingProject = drsPD[0]["ProjNo"];
                    postingDepartment = drsPD[0]["DeptNo"];
                }
            }
            if (myFooter.PurchaseFooter1.Enable && myFooter.PurchaseFooter1.PostToGL)
            {
                // Footer 1 values are rounded with RoundCurrency; footers 2 and 3 below are
                // converted as stored.
                decimal _footerAmt = myDecimalSetting.RoundCurrency(drMaster["Footer1Amt"]);
                decimal _footerTax = myDecimalSetting.RoundCurrency(drMaster["Footer1Tax"]);
                if (_footerAmt != 0 || _footerTax != 0)
                {
                    DataRow tempPosRow = tempPosTable.NewRow();
                    tempPosRow["AccNo"] = myFooter.PurchaseFooter1.AccNo;
                    tempPosRow["Amount"] = _footerAmt;
                    tempPosRow["Description"] = myFooter.PurchaseFooter1.Caption;
                    tempPosRow["TaxType"] = drMaster["Footer1TaxType"];
                    tempPosRow["TaxRate"] = drMaster["Footer1TaxRate"];
                    tempPosRow["TaxableAmt"] = _footerAmt;
                    

                    tempPosRow["ProjNo"] = postingProject;
                    tempPosRow["DeptNo"] = postingDepartment;
                    tempPosTable.Rows.Add(tempPosRow);
                }
            }
            if (myFooter.PurchaseFooter2.Enable && myFooter.PurchaseFooter2.PostToGL)
            {
                decimal _footerAmt = Convert.ToDecimal(drMaster["Footer2Amt"]);
                decimal _footerTax = Convert.ToDecimal(drMaster["Footer2Tax"]);
                if (_footerAmt != 0 || _footerTax != 0)
                {
                    DataRow tempPosRow = tempPosTable.NewRow();
                    tempPosRow["AccNo"] = myFooter.PurchaseFooter2.AccNo;
                    tempPosRow["Amount"] = _footerAmt;
                    tempPosRow["Description"] = myFooter.PurchaseFooter2.Caption;
                    tempPosRow["TaxType"] = drMaster["Footer2TaxType"];
                    tempPosRow["TaxRate"] = drMaster["Footer2TaxRate"];
                    tempPosRow["TaxableAmt"] = _footerAmt;


                    tempPosRow["ProjNo"] = postingProject;
                    tempPosRow["DeptNo"] = postingDepartment;
                    tempPosTable.Rows.Add(tempPosRow);
                }
            }
            if (myFooter.PurchaseFooter3.Enable && myFooter.PurchaseFooter3.PostToGL)
            {
                decimal _footerAmt = Convert.ToDecimal(drMaster["Footer3Amt"]);
                decimal _footerTax = Convert.ToDecimal(drMaster["Footer3Tax"]);
                if (_footerAmt != 0 || _footerTax != 0)
                {
                    DataRow tempPosRow = tempPosTable.NewRow();
                    tempPosRow["AccNo"] = myFooter.PurchaseFooter3.AccNo;
                    tempPosRow["Amount"] = _footerAmt;
                    tempPosRow["Description"] = myFooter.PurchaseFooter3.Caption;
                    tempPosRow["TaxType"] = drMaster["Footer3TaxType"];
                    tempPosRow["TaxRate"] = drMaster["Footer3TaxRate"];
                    tempPosRow["TaxableAmt"] = _footerAmt;


                    tempPosRow["ProjNo"] = postingProject;
                    tempPosRow["DeptNo"] = postingDepartment;
                    tempPosTable.Rows.Add(tempPosRow);
                }
            }
            // A rounding adjustment needs the RoundingAdjustmentAccountID registry account. If
            // IsRoundAdj is on and that account is empty, posting fails with
            // StandardApplicationException even when RoundAdj is zero. A non-zero RoundAdj becomes
            // a row for that account.
            if (Convert.TextToBoolean(drMaster["IsRoundAdj"]))
            {
                string roundingAdjustmentAccNo = myDBReg.GetString(new RoundingAdjustmentAccountID());
                decimal roundAdj = Convert.ToDecimal(masterTable.Rows[0]["RoundAdj"]);
                if (roundingAdjustmentAccNo == "")
                    throw new StandardApplicationException(Localizer.GetString(CashPurchaseStringId.ErrorMessage_InvalidRoundAdjAccount));
                else if (roundAdj != 0)
                {
                    DataRow tempPosRow = tempPosTable.NewRow();
                    tempPosRow["AccNo"] = roundingAdjustmentAccNo;
                    tempPosRow["Amount"] = roundAdj;
                    tempPosRow["Description"] = "Rounding Adjustment";
                    // When a tax type is mandatory, the rounding row is given type OP at rate 0;
                    // otherwise its tax columns are left empty.
                    if (MustSpecifyTaxType)
                    {
                        tempPosRow["TaxType"] = "OP";
                        tempPosRow["TaxRate"] = 0;
                    }
                    tempPosRow["TaxableAmt"] = roundAdj;


                    tempPosRow["ProjNo"] = postingProject;
                    tempPosRow["DeptNo"] = postingDepartment;
                    tempPosTable.Rows.Add(tempPosRow);
                }
            }
		}

		/// <summary>
		/// Removes the AP payment and AP invoice linked to a document; a docKey of zero or less
		/// does nothing. The payment, which SaveAPPayment links to the invoice through a knock-off,
		/// is deleted first. Not-found errors are tolerated for both, whether thrown directly or
		/// listed inside the Delete exception's Error collection; other errors are thrown again.
		/// Before the delete, the invoice's DocNo and GL transaction ID are captured for
		/// PostAuditLog.
		/// </summary>
		protected void DeleteFromGL(long docKey, long referPaymentDocKey, DBSetting newDBSetting)
		{
			if (docKey <= 0)
				return;
			APInvoiceDataAccess SLInvDAC = APInvoiceDataAccess.Create(newDBSetting);
            myDeletedAPInvoiceDocNo = "";
            myGLTrxID = DBNull.Value;
            SLInvDAC.AllowByPassTaxTransSeverity = true;
			try
			{
				
                try
                {
                    if (referPaymentDocKey > 0)
                    {
                        APPaymentDataAccess SLInvPaymentDAC = APPaymentDataAccess.Create(newDBSetting);
                        SLInvPaymentDAC.AllowByPassTaxTransSeverity = true;
                        SLInvPaymentDAC.DeleteAPPayment(referPaymentDocKey, myUserAuthentication.LoginUserID);
                    }
                }
                catch (DeleteAPPaymentException ex)
                {
                    // A DeleteAPPaymentException is ignored only if at least one entry in its
                    // Error dictionary is an APPaymentRecordNotFoundException; otherwise it
                    // propagates and the invoice is not deleted.
                    IDictionaryEnumerator errorEnumtor = ex.Error.GetEnumerator();
                    bool isRecordNotFoundError = false;
                    while (errorEnumtor.MoveNext())
                    {
                        if (errorEnumtor.Value is APPaymentRecordNotFoundException)
                            isRecordNotFoundError = true;
                    }
                    if (!isRecordNotFoundError)
                        throw ex;
                }
                catch (APPaymentRecordNotFoundException)
                {
                }
                try
                {
                    // Reading the invoice only gathers audit values; any failure here is ignored,
                    // and the audit fields keep the empty values set above.
                    APInvoiceEntity SLInvEntity = SLInvDAC.GetAPInvoice(docKey);
                    myDeletedAPInvoiceDocNo = SLInvEntity.DocNo;
                    myGLTrxID = SLInvEntity.GLTrxID;
                }
                catch 
                {}
				SLInvDAC.DeleteAPInvoice(docKey);
			}
			catch (APInvoiceRecordNotFoundException)
			{
			}
			catch (DeleteAPInvoiceException ex)
			{
				IDictionaryEnumerator errorEnumtor = ex.Error.GetEnumerator();
				bool isRecordNotFoundError = false;
				while (errorEnumtor.MoveNext())
				{
					if (errorEnumtor.Value is APInvoiceRecordNotFoundException)
						isRecordNotFoundError = true;
				}
				if (isRecordNotFoundError)
					return;
				else
					throw ex;
			}
		}

		/// <summary>
		/// Records each current detail line and package component in price history under type CP
		/// and this DocKey, when DocDate is on or after FiscalYear.ActualDataStartDate; earlier
		/// documents have their entries removed. Cancelled documents are still recorded, with their
		/// cancel flag passed in. Master Guid is cast directly, so it must be non-null.
		/// </summary>
		protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
		{
			DataTable detailTable = ds.Tables["Detail"];
			DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

			DateTime _docDate = Convert.ToDateTime(masterRow["DocDate"]);
			long _docKey = Convert.ToInt64(masterRow["DocKey"]);
			

			if (_docDate >= FiscalYear.ActualDataStartDate)
			{
				//  create priceHistoryTrans
				PriceHistoryTrans transEntity = new PriceHistoryTrans("CP", _docKey);
				// CurrentRows excludes deleted lines. Top-level lines pass PackageDocKey and no
				// parent key, while component lines below pass DBNull and their ParentDtlKey.
				foreach (DataRow dr in detailTable.Select("", "Seq", DataViewRowState.CurrentRows))
				{
					long detailKey = Convert.ToInt64(dr["DtlKey"]);
					transEntity.Add(detailKey, masterRow["CreditorCode"], masterRow["DocNo"].ToString(), _docDate,
									masterRow["PurchaseAgent"],
									dr["Description"], dr["FurtherDescription"],
									dr["ItemCode"],
									dr["UOM"], dr["Location"], dr["BatchNo"],
									dr["ProjNo"], dr["DeptNo"],
									dr["Qty"], dr["Rate"],
									dr["SmallestQty"],
									dr["FOCQty"], dr["UnitPrice"],
									dr["Discount"], dr["TaxType"],
									dr["SubTotal"], masterRow["BranchCode"],
									Convert.ToDecimal(masterRow["CurrencyRate"]), Convert.TextToBoolean(masterRow["Cancelled"]), dr["PackageDocKey"], DBNull.Value, DBNull.Value, (Guid)masterRow["Guid"], dr["TaxRate"]);
				}
                foreach (DataRow dr in packageDetailTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long detailKey = Convert.ToInt64(dr["DtlKey"]);
                    transEntity.Add(detailKey, masterRow["CreditorCode"], masterRow["DocNo"].ToString(), _docDate,
                                    masterRow["PurchaseAgent"],
                                    dr["Description"], dr["FurtherDescription"],
                                    dr["ItemCode"],
                                    dr["UOM"], dr["Location"], dr["BatchNo"],
                                    dr["ProjNo"], dr["DeptNo"],
                                    dr["Qty"], dr["Rate"],
                                    dr["SmallestQty"],
                                    dr["FOCQty"], dr["UnitPrice"],
                                    dr["Discount"], dr["TaxType"],
                                    dr["SubTotal"], masterRow["BranchCode"],
                                    Convert.ToDecimal(masterRow["CurrencyRate"]), Convert.TextToBoolean(masterRow["Cancelled"]), DBNull.Value, dr["ParentDtlKey"], DBNull.Value, (Guid)masterRow["Guid"], dr["TaxRate"]);
                }
                // All entries are added in one call after both loops finish.
                PriceHistoryCommand.Create(newDBSetting).Add(transEntity);
			}
			else
			{
				DeleteFromIPHIST(_docKey, newDBSetting);
			}
		}

		protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
		{
			PriceHistoryCommand.Create(newDBSetting).Remove("CP", dockey);
		}

        /// <summary>
        /// Keeps one supplier consignment in step with the lines marked ForConsignment = 'T',
        /// linked through CSGNDocKey. With no such lines, any linked consignment is deleted and the
        /// link cleared. Otherwise the linked consignment is edited, or a new one is added when
        /// Edit returns null. Documents dated before FiscalYear.ActualDataStartDate also lose their
        /// consignment. The new DocKey is written back to the master row, which must be saved
        /// afterwards.
        /// </summary>
        protected void PostToConsignment(DataSet ds, DBSetting dbSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            DateTime _docDate = Convert.ToDateTime(masterRow["DocDate"]);


            if (_docDate >= FiscalYear.ActualDataStartDate)
            {
                DataRow[] detailForConsignment = detailTable.Select(" ForConsignment = 'T' ", "Seq", DataViewRowState.CurrentRows);
                if (detailForConsignment.Length == 0)
                {
                    if (masterRow["CSGNDocKey"] != DBNull.Value)
                    {
                        DeleteFromConsignment(Convert.ToInt64(masterRow["CSGNDocKey"]), dbSetting);
                        masterRow["CSGNDocKey"] = DBNull.Value;
                    }
                }
                else
                {
                    SupplierConsignmentCommand SCCommand = SupplierConsignmentCommand.Create(dbSetting);
                    SupplierConsignment.SupplierConsignment sc = SCCommand.Edit(Convert.ToInt64(masterRow["CSGNDocKey"]));
                    if (sc == null)
                    {
                        sc = SCCommand.AddNew();
                    }
                    // If this save changed the document's cancel state and the consignment already
                    // has that state, nothing more is done.
                    if ((masterRow.RowState == DataRowState.Modified) && (Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]) != Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current])))
                    {
                        if (sc.Cancelled == Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]))
                            return;
                    }
                    

                    sc.SourceKey = Convert.ToInt64(masterRow["DocKey"]);
                    sc.SourceType = "CP";
                    sc.Attention = Convert.ToDBString(masterRow["Attention"]);
                    // The cancel state is copied first; the check below then uses the consignment
                    // row's Original and Current versions to see whether this copy changed it.
                    sc.DataTableMaster.Rows[0]["Cancelled"] = masterRow["Cancelled"];
                    sc.DocDate = Convert.ToDBDateTime(masterRow["DocDate"]);
                    sc.CreditorCode = Convert.ToDBString(masterRow["CreditorCode"]);
                    sc.CreditorName = Convert.ToDBString(masterRow["CreditorName"]);
                    sc.BranchCode = Convert.ToDBString(masterRow["BranchCode"]);
                    sc.Description = Localizer.GetString(CashPurchaseString.PostFromCashPurchase, masterRow["DocNo"].ToString());
                    sc.Fax1 = Convert.ToDBString(masterRow["Fax1"]);
                    sc.InvAddr1 = Convert.ToDBString(masterRow["InvAddr1"]);
                    sc.InvAddr2 = Convert.ToDBString(masterRow["InvAddr2"]);
                    sc.InvAddr3 = Convert.ToDBString(masterRow["InvAddr3"]);
                    sc.InvAddr4 = Convert.ToDBString(masterRow["InvAddr4"]);
                    sc.Note = Convert.ToDBString(masterRow["Note"]);
                    sc.Phone1 = Convert.ToDBString(masterRow["Phone1"]);
                    sc.Remark1 = Convert.ToDBString(masterRow["Remark1"]);
                    sc.Remark2 = Convert.ToDBString(masterRow["Remark2"]);
                    sc.Remark3 = Convert.ToDBString(masterRow["Remark3"]);
                    sc.Remark4 = Convert.ToDBString(masterRow["Remark4"]);
                    sc.PurchaseAgent = Convert.ToDBString(masterRow["PurchaseAgent"]);
                    sc.SupplierDONo = Convert.ToDBString(masterRow["SupplierDONo"]);

                    bool mstOriginalCancelFlag = false;
                    bool mstCurrentCancelFlag = false;
                    if (sc.DataTableMaster.Rows[0].RowState == DataRowState.Modified)
                    {
                        mstOriginalCancelFlag = Convert.TextToBoolean(sc.DataTableMaster.Rows[0]["Cancelled", DataRowVersion.Original]);
                        mstCurrentCancelFlag = Convert.TextToBoolean(sc.DataTableMaster.Rows[0]["Cancelled", DataRowVersion.Current]);
                    }
                    // Lines are rebuilt only when the consignment's cancel state did not change.
                    // On a cancel or uncancel save, the existing consignment lines and serial
                    // numbers are kept as they are.
                    if (mstOriginalCancelFlag == mstCurrentCancelFlag)
                    {
                        foreach (DataRow dr in sc.DataTableDetail.Rows)
                        {
                            if (dr.RowState == DataRowState.Deleted)
                                continue;
                            dr.Delete();
                        }
                        DataRow scSNRow = null;

                        SerialNumberHelper _SNHelper = new SerialNumberHelper(dbSetting);

                        foreach (DataRow dr in detailForConsignment)
                        {
                            SupplierConsignmentDetail scDtl = sc.AddDetail();

                            scDtl.DeptNo = Convert.ToDBString(dr["DeptNo"]);

                            scDtl.Description = Convert.ToDBString(dr["Description"]);
                            scDtl.FurtherDescription = Convert.ToDBString(dr["FurtherDescription"]);
                            scDtl.ItemCode = Convert.ToDBString(dr["ItemCode"]);
                            scDtl.Location = Convert.ToDBString(dr["Location"]);
                            scDtl.BatchNo = Convert.ToDBString(dr["BatchNo"]);
                            scDtl.ProjNo = Convert.ToDBString(dr["ProjNo"]);
                            scDtl.Qty = Convert.ToDecimal(dr["Qty"]);
                            scDtl.UOM = Convert.ToDBString(dr["UOM"]);
                            scDtl.UnitPrice = Convert.ToDBDecimal(dr["UnitPrice"]);
                            scDtl.Discount = Convert.ToDBString(dr["Discount"]);
                            // Serial number ranges are copied for each consignment line from
                            // SerialNoTrans rows with the same DtlKey. A range with a blank
                            // ToSerialNo counts as one serial number; otherwise
                            // SerialNumberHelper.GetCount works out the size of the range.
                            foreach (DataRow SNDtlRow in ds.Tables["SerialNoTrans"].Select("DtlKey = " + dr["DtlKey"].ToString()))
                            {
                                scSNRow = sc.AddSerialNoDetail(scDtl.DtlKey);
                                scSNRow["FromSerialNo"] = SNDtlRow["FromSerialNo"];
                                scSNRow["ToSerialNo"] = SNDtlRow["ToSerialNo"];
                                if (scSNRow["ToSerialNo"].ToString().Trim().Length == 0)
                                    scSNRow["count"] = 1;
                                else
                                    scSNRow["count"] = SerialNumberHelper.GetCount(SNDtlRow["FromSerialNo"].ToString(), SNDtlRow["ToSerialNo"].ToString(), true);
                                scSNRow["ItemCode"] = SNDtlRow["ItemCode"];
                                scSNRow["ManufacturedDate"] = SNDtlRow["ManufacturedDate"];
                                scSNRow["ExpiryDate"] = SNDtlRow["ExpiryDate"];
                                scSNRow["LastSalesDate"] = SNDtlRow["LastSalesDate"];
                                scSNRow["Remarks"] = SNDtlRow["Remarks"];
                                scSNRow["Cancelled"] = SNDtlRow["Cancelled"];
                            }
                        }
                    }

                    #region Save

                    DBRegistry reg = DBRegistry.Create(myDBSetting);
                    // With UsePurchaseDocumentNoPostToConsignment on, the consignment reuses the
                    // document's number; otherwise its number comes from the format name read from
                    // the SalesPostToConsignmentDocNoFormatName registry setting.
                    if (reg.GetBoolean(new UsePurchaseDocumentNoPostToConsignment()))
                    {
                        sc.DocNo = masterRow["DocNo"].ToString();
                        sc.Save();
                    }
                    else
                    {
                        sc.DocNoFormatName = reg.GetString(new SalesPostToConsignmentDocNoFormatName());
                        sc.Save();
                    }
                    #endregion

                    masterRow["CSGNDocKey"] = sc.DocKey;
                }
            }
            else
            {
                if (masterRow["CSGNDocKey"] != DBNull.Value)
                    DeleteFromConsignment(Convert.ToInt64(masterRow["CSGNDocKey"]), dbSetting);
                masterRow["CSGNDocKey"] = DBNull.Value;
            }
        }

        /// <summary>
        /// A DBConcurrencyException raised by the delete is swallowed, so a consignment already
        /// changed or removed elsewhere does not stop the save.
        /// </summary>
        protected void DeleteFromConsignment(long docKey, DBSetting dbSetting)
        {
            try
            {
                SupplierConsignmentCommand.Create(dbSetting).Delete(docKey);
            }
            catch (DBConcurrencyException)
            {
            }
        }

        /// <summary>
        /// Stores serial numbers for every detail and package component row. Nothing happens when
        /// there are no detail or serial rows. With PostToStock off, the serial numbers are deleted
        /// instead. A save that only changes the cancel state is skipped here;
        /// CancelUncancelSerialNo takes care of that case.
        /// </summary>
        protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable snTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            if (detailTable.Rows.Count == 0) return;
            if (snTable.Rows.Count == 0) return;
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            if (!Convert.TextToBoolean(masterRow["PostToStock"]))
            {
                DeleteSerialNo(ds, newDBSetting);
                return;
            }
            else if (masterRow.RowState == DataRowState.Modified &&
                Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]) !=
                Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]))
                return;

            long dockey = Convert.ToInt64(masterRow["DocKey"]);

            SerialNumberHelper _SNHelper = new SerialNumberHelper(newDBSetting, "CP");

            foreach (DataRow dr in detailTable.Rows)
            {
                _SNHelper.SaveSerialNo (masterRow, dr, snTable);
            }
            foreach (DataRow packageDetailRow in packageDetailTable.Rows)
            {
                _SNHelper.SaveSerialNo(masterRow, packageDetailRow, snTable);
            }
        }

        /// <summary>
        /// Marks the serial numbers of every detail and package row as cancelled or restored
        /// according to isCancelled, passing each row's ForConsignment flag. Nothing happens when
        /// there are no detail or serial rows.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable snTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            if (detailTable.Rows.Count == 0) return;
            if (snTable.Rows.Count == 0) return;

            SerialNumberHelper _SNHelper = new SerialNumberHelper(newDBSetting, "CP");

            foreach (DataRow dr in detailTable.Rows)
            {
                _SNHelper.CancellationSN(dr, snTable, isCancelled, Convert.TextToBoolean(dr["ForConsignment"]));
            }
            foreach (DataRow packageDetailRow in packageDetailTable.Rows)
            {
                _SNHelper.CancellationSN(packageDetailRow, snTable, isCancelled, Convert.TextToBoolean(packageDetailRow["ForConsignment"]));
            }
        }

        /// <summary>
        /// Deletes serial number records for every detail and package row, using the master's
        /// original cancel state. A newly added master row is skipped: it has no stored serial
        /// numbers and no Original version to read.
        /// </summary>
        protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable snTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            if (detailTable.Rows.Count == 0 || snTable.Rows.Count == 0) return;
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            if (masterRow.RowState == DataRowState.Added)
                return;
            long dockey = Convert.ToInt64(masterRow["DocKey"]);
            bool cancelFlagOri = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);

            SerialNumberHelper _SNHelper = new SerialNumberHelper(newDBSetting, "CP");

            foreach (DataRow dr in detailTable.Rows)
            {
                _SNHelper.DeleteSN(dockey, dr, snTable, cancelFlagOri, true, Convert.TextToBoolean(dr["ForConsignment"]));
            }
            foreach (DataRow packageDetailRow in packageDetailTable.Rows)
            {
                _SNHelper.DeleteSN(dockey, packageDetailRow, snTable, cancelFlagOri, true, Convert.TextToBoolean(packageDetailRow["ForConsignment"]));
            }
        }
        #endregion
        #region CashPurchasePayment
        /// <summary>
        /// True only when both ReferDocKey and ReferPaymentDocKey are set and the AP payment can be
        /// loaded; any exception while loading counts as no payment.
        /// </summary>
        public bool CheckCashPurchaseHasPayment(DataSet ds, DBSetting dbSetting)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            APPaymentEntity SLPayment = null;

            if (masterRow["ReferDocKey"] == DBNull.Value) return false;
            if (masterRow["ReferPaymentDocKey"] == DBNull.Value) return false;
            long _referPaymentDocKey = Convert.ToInt64(masterRow["ReferPaymentDocKey"]);
            APPaymentDataAccess SLPaymentDAC = APPaymentDataAccess.Create(dbSetting);
            if (SLPayment == null)
            {
                try
                {
                    SLPayment = SLPaymentDAC.GetAPPayment(_referPaymentDocKey);
                }
                catch
                {
                }
            }
            if (SLPayment == null) return false;
            return true;
        }

        /// <summary>
        /// Copies header fields, cancel state, payment lines and withholding tax lines from one
        /// payment into another, and returns the target object it changed. The target's existing
        /// lines are cleared first. Source lines are copied in Seq order, and most fields are
        /// copied only when the source is non-null. BankChargeTaxType, RCHQDate and
        /// WithholdingTaxCode are instead set to DBNull explicitly when empty.
        /// </summary>
        protected APPaymentEntity CopyAPPayment(APPaymentEntity fromEntity, APPaymentEntity toEntity)
        {
            toEntity.CurrencyCode = fromEntity.CurrencyCode;
            toEntity.CreditorCode = fromEntity.CreditorCode;
            toEntity.DeptNo = fromEntity.DeptNo;
            toEntity.Description = fromEntity.Description;
            toEntity.DocDate = fromEntity.DocDate;
            toEntity.DocNo = fromEntity.DocNo;
            toEntity.Note = fromEntity.Note;
            toEntity.ProjNo = fromEntity.ProjNo;
            toEntity.SourceKey = fromEntity.SourceKey;
            toEntity.SourceType = fromEntity.SourceType;
            toEntity.ToCreditorRate = fromEntity.ToCreditorRate;
            toEntity.ToHomeRate = fromEntity.ToHomeRate;
            toEntity.DocNo2 = fromEntity.DocNo2;

            toEntity.APPaymentTable.Rows[0]["Cancelled"] = Convert.BooleanToText(fromEntity.Cancelled);
            toEntity.ClearDetails();
            APPaymentDTLEntity toPaymentDtl = null;
            WithholdingTaxDocDTLEntity toWHTDtl = null;
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            DataRow[] paymentDetailRows = fromEntity.APPaymentDTLTable.Select("", "Seq ASC");
            foreach (DataRow paymentDetailRow in paymentDetailRows)
            {

                toPaymentDtl = toEntity.NewDetail();
                if (!System.Convert.IsDBNull(paymentDetailRow["PaymentMethod"]))
                {
                    toPaymentDtl.PaymentMethod = paymentDetailRow["PaymentMethod"].ToString();
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["PaymentAmt"]))
                {
                    // The copied PaymentAmt includes withholding tax. For example, a source line
                    // with PaymentAmt 1000 and WithholdingTax 60 becomes 1060 on the target.
                    toPaymentDtl.PaymentAmt = Convert.ToDecimal(paymentDetailRow["PaymentAmt"]) + Convert.ToDecimal(paymentDetailRow["WithholdingTax"]);
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["BankCharge"]))
                {
                    toPaymentDtl.BankCharge = Convert.ToDecimal(paymentDetailRow["BankCharge"]);
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["BankChargeTaxType"]))
                {
                    toPaymentDtl.BankChargeTaxType = paymentDetailRow["BankChargeTaxType"].ToString();
                }
                else
                {
                    toPaymentDtl.BankChargeTaxType = DBNull.Value;
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["BankChargeTaxRate"]))
                {
                    toPaymentDtl.BankChargeTaxRate = Convert.ToDecimal(paymentDetailRow["BankChargeTaxRate"]);
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["BankChargeTax"]))
                {
                    toPaymentDtl.BankChargeTax = Convert.ToDecimal(paymentDetailRow["BankChargeTax"]);
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["BankChargeTaxRefNo"]))
                {
                    toPaymentDtl.BankChargeTaxRefNo = paymentDetailRow["BankChargeTaxRefNo"].ToString();
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["ChequeNo"]))
                {
                    toPaymentDtl.ChequeNo = paymentDetailRow["ChequeNo"].ToString();
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["PaymentBy"]))
                {
                    toPaymentDtl.PaymentBy = paymentDetailRow["PaymentBy"].ToString();
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["FloatDay"]))
                {
                    toPaymentDtl.FloatDay = Convert.ToInt32(paymentDetailRow["FloatDay"]);
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["IsRCHQ"]))
                {
                    toPaymentDtl.IsRCHQ = Convert.TextToBoolean(paymentDetailRow["IsRCHQ"]);
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["RCHQDate"]))
                {
                    toPaymentDtl.RCHQDate = paymentDetailRow["RCHQDate"];
                }
                else
                {
                    toPaymentDtl.RCHQDate = DBNull.Value;
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["ToBankRate"]))
                {
                    toPaymentDtl.ToBankRate = Convert.ToDecimal(paymentDetailRow["ToBankRate"]);
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["DepositDocKey"]))
                {
                    toPaymentDtl.DepositDocKey = paymentDetailRow["DepositDocKey"];
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["BankChargeProjNo"]))
                {
                    toPaymentDtl.BankChargeProjNo = paymentDetailRow["BankChargeProjNo"];
                }
                if (!System.Convert.IsDBNull(paymentDetailRow["BankChargeDeptNo"]))
                {
                    toPaymentDtl.BankChargeDeptNo = paymentDetailRow["BankChargeDeptNo"];
                }

                // Withholding tax rows belong to the source line with the same DtlKey and are
                // attached to the new line's DtlKey, which differs from the source's.
                DataRow[] withholdingTaxDocRows = fromEntity.WithholdingTaxDocDTLTable.Select("DtlKey=" + Convert.ToDecimal(paymentDetailRow["DtlKey"]));
                foreach (DataRow withHoldingTaxDocRow in withholdingTaxDocRows)
                {
                    toWHTDtl = toEntity.NewWithholdingTaxDetail(toPaymentDtl.DtlKey);
                    if (!System.Convert.IsDBNull(withHoldingTaxDocRow["PaymentAmt"]))
                    {
                        toWHTDtl.PaymentAmt = Convert.ToDecimal(withHoldingTaxDocRow["PaymentAmt"]);
                    }
                    if (!System.Convert.IsDBNull(withHoldingTaxDocRow["WithholdingTaxCode"]))
                    {
                        toWHTDtl.WithholdingTaxCode = withHoldingTaxDocRow["WithholdingTaxCode"].ToString();
                    }
                    else
                    {
                        toWHTDtl.WithholdingTaxCode = DBNull.Value;
                    }
                    if (!System.Convert.IsDBNull(withHoldingTaxDocRow["WithholdingTaxRate"]))
                    {
                        toWHTDtl.WithholdingTaxRate = Convert.ToDecimal(withHoldingTaxDocRow["WithholdingTaxRate"]);
                    }
                    if (!System.Convert.IsDBNull(withHoldingTaxDocRow["WithholdingTax"]))
                    {
                        toWHTDtl.WithholdingTax = Convert.ToDecimal(withHoldingTaxDocRow["WithholdingTax"]);
                    }
                }

            }
            return toEntity;
        }

        /// <summary>
        /// Reports whether the new payment, added to what the AP invoice has already been paid by
        /// other payments, would exceed the document's FinalTotal. inOwe starts as the invoice's
        /// PaymentAmt, and the old linked payment's amount is taken off it, never going below 0.
        /// For example, FinalTotal 500, invoice paid 300 of which 200 came from the old payment,
        /// and a new payment of 450 give 450 + 100 = 550 &gt; 500, so the result is true. Load
        /// failures are swallowed and leave the amounts at 0.
        /// </summary>
        public bool CheckPaymentOverPay(DataSet ds, APPaymentEntity apPayment, DBSetting dbSetting)
        {
            if (ds == null)
                throw new ArgumentNullException();
            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            decimal inOwe = 0;
            decimal newPaid = 0;
            try
            {
                long _referDocKey = Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);
                APInvoiceEntity invoiceEntity = APInvoiceDataAccess.Create(dbSetting).GetAPInvoice(_referDocKey);
                if (invoiceEntity != null)
                {
                    inOwe = invoiceEntity.PaymentAmt;
                }
            }
            catch (Exception)
            {
            }
            if (apPayment != null)
            {
                newPaid = apPayment.PaymentAmt;
            }
            APPaymentEntity oldPayment = null;
            try
            {
                long _referPaymentDocKey = Convert.ToInt64(masterTable.Rows[0]["ReferPaymentDocKey"]);
                // -1 in ReferPaymentDocKey means no linked payment, so no old amount is
                // subtracted.
                if (_referPaymentDocKey != -1)
                {
                    try
                    {
                        oldPayment = APPaymentDataAccess.Create(myDBSetting).GetAPPayment(_referPaymentDocKey);
                    }
                    catch
                    {
                    }
                }

                if (oldPayment != null)
                {
                    if (oldPayment.PaymentAmt > inOwe)
                        inOwe = 0;
                    else
                        inOwe -= oldPayment.PaymentAmt;
                }
            }
            catch (Exception)
            {
            }

            return Convert.ToDecimal(masterTable.Rows[0]["FinalTotal"]) < (newPaid + inOwe);
        }

        /// <summary>
        /// Returns the Amount of the first non-deleted knock-off row in the payment that targets
        /// this document's AP invoice with type PB. It returns 0 when either link key is missing,
        /// the payment is null or no row matches.
        /// </summary>
        protected decimal GetAPInvoiceKnockOffValue(DataSet ds, APPaymentEntity apPayment)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            if (masterRow["ReferDocKey"] == DBNull.Value) return 0;
            if (masterRow["ReferPaymentDocKey"] == DBNull.Value) return 0;
            if (apPayment == null) return 0;
            long _referDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);
            foreach (DataRow dr in apPayment.APPaymentKnockOffTable.Rows)
            {
                if (dr.RowState == DataRowState.Deleted) continue;
                if (Convert.ToInt64(dr["KnockOffDocKey"]) == _referDocKey &&
                    dr["KnockOffDocType"].ToString() == "PB")
                {
                    return Convert.ToDecimal(dr["Amount"]);
                }
            }
            return 0;
        }

        /// <summary>
        /// Sets the payment's PB knock-off against the linked AP invoice to zero and saves the
        /// payment with the tax severity check bypassed. Nothing is saved when a link is missing,
        /// the payment is null or no knock-off exists.
        /// </summary>
        protected void DeleteAPInvoiceKnockOff(DataSet ds, APPaymentEntity apPayment, DBSetting newDBSetting)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            if (masterRow["ReferDocKey"] == DBNull.Value) return;
            if (masterRow["ReferPaymentDocKey"] == DBNull.Value) return;
            if (apPayment == null) return;
            if (GetAPInvoiceKnockOffValue(ds, apPayment) == 0) return; //No such record.

            long _referDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);

            apPayment.KnockOff("PB", _referDocKey, 0);
            APPaymentDataAccess SLPaymentDAC = APPaymentDataAccess.Create(newDBSetting);
            SLPaymentDAC.AllowByPassTaxTransSeverity = true;
            SLPaymentDAC.SaveAPPayment(apPayment, masterRow["LastModifiedUserID"].ToString());
        }

        /// <summary>
        /// Creates or updates the AP payment linked to the document and knocks it off against the
        /// linked AP invoice. Nothing happens for a null payment, a missing ReferDocKey or
        /// ReferPaymentDocKey, a cancelled document or PostToGL off, so PostToGL must have set
        /// ReferDocKey first. A payment that cannot be loaded is replaced by a new one sourced from
        /// this document. The saved payment's DocKey is written back into ReferPaymentDocKey.
        /// </summary>
        protected void SaveAPPayment(DataSet ds, APPaymentEntity apPayment, DBSetting dbSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            string lastModifiedUserID = masterRow["LastModifiedUserID"].ToString();
            if (apPayment == null) return;
            if (masterRow["ReferDocKey"] == DBNull.Value) return;
            if (masterRow["ReferPaymentDocKey"] == DBNull.Value) return;
            if (Convert.TextToBoolean(masterRow["Cancelled"])) return;
            if (!Convert.TextToBoolean(masterRow["PostToGL"])) return;
            APPaymentDataAccess SLPaymentDAC = APPaymentDataAccess.Create(dbSetting);
            SLPaymentDAC.AllowByPassTaxTransSeverity = true;
            long _referDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);
            decimal _referValue = Convert.ToDecimal(masterRow["FinalTotal"]);
            long _referPaymentDocKey = Convert.ToInt64(masterRow["ReferPaymentDocKey"]);
            APPaymentEntity SLPayEntity = null;
            try
            {
                SLPayEntity = SLPaymentDAC.GetAPPayment(_referPaymentDocKey);
            }
            catch
            {
                SLPayEntity = SLPaymentDAC.NewAPPayment();
                SLPayEntity.SourceKey = Convert.ToInt64(masterRow["DocKey"]);
                SLPayEntity.SourceType = "CP";
            }

            CopyAPPayment(apPayment, SLPayEntity);
            // The amount available for this invoice is the payment minus everything it already
            // knocks off, plus back whatever it already knocks off here. For example, payment 1000
            // with total knock-offs 300, of which 200 is this invoice, leaves 700 + 200 = 900. The
            // knock-off is the smaller of that and FinalTotal, so a FinalTotal of 800 knocks off
            // 800.
            decimal knockOffAmount = apPayment.PaymentAmt - apPayment.KnockOffAmt;
            knockOffAmount += GetAPInvoiceKnockOffValue(ds, apPayment);
            if (_referValue > knockOffAmount)
                SLPayEntity.KnockOff("PB", _referDocKey, knockOffAmount);
            else
                SLPayEntity.KnockOff("PB", _referDocKey, _referValue);
            SLPayEntity.Description = Localizer.GetString(CashPurchaseString.PaymentFromCashPurchase, masterRow["DocNo"].ToString());
            if (DBRegistry.Create(dbSetting).GetBoolean(new CashPurchasePVNoFollowCPNo()))
                SLPayEntity.DocNo = masterRow["DocNo"].ToString();
            SLPaymentDAC.SaveAPPayment(SLPayEntity, lastModifiedUserID);
            masterRow["ReferPaymentDocKey"] = SLPayEntity.DocKey;

            // After saving, the next cheque number for a payment method is advanced for each
            // current line that is new or whose PaymentMethod changed, so that line's ChequeNo is
            // remembered for that method.
            DataRow[] dtlRows = apPayment.APPaymentDTLTable.Select("", "Seq", DataViewRowState.CurrentRows);
            PaymentMethod _paymentMethod = PaymentMethod.Create(myDBSetting);
            foreach (DataRow dr in dtlRows)
            {
                if (dr.RowState == DataRowState.Added || (dr.RowState == DataRowState.Modified && dr["PaymentMethod", DataRowVersion.Original].ToString() != dr["PaymentMethod"].ToString()))
                {
                    _paymentMethod.SaveNextChequeNo(dr["PaymentMethod"].ToString(), dr["ChequeNo"].ToString());
                }
            }
        }
        #endregion
    }
}
