/*
 * Gives login-checked, SQL-only access to request-for-quotation documents, which are stored as one
 * RQ master row plus RQDTL detail rows. Detail rows are split by ParentDtlKey into top-level lines
 * and package child lines, and the load queries and the posting code both keep that split. AddNew
 * builds a new document from the dataset that LoadData(-1) returns, fills defaults in the new
 * master row (delivery details are cached per instance), and runs the OnNewDocument script hook.
 * The View and navigation methods turn keys from the base class into typed documents. When a
 * document is saved or deleted, PostAuditLog writes audit and activity-stream entries, and
 * PostToIPHIST writes or removes price-history entries.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.CommonAccounting;
using System.Data.SqlClient;
using System.Data.Common;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using ColumnType = CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType;


namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{	 
	
	/// <summary>
	/// Purchase command for RQ documents. The search, save and outstanding-listing members here are
	/// empty virtual methods; the server-specific subclass that Create returns can override them.
	/// </summary>
	public class RequestQuotationCommand : PurchaseCommonCommand
	{
        /// <summary>
        /// Internal, so outside callers get instances through Create; "RQ" is handed to the base
        /// command together with the connection setting.
        /// </summary>
        internal RequestQuotationCommand(DBSetting dbSetting): base(dbSetting, "RQ"){
		}

        /// <summary>
        /// The login check runs before any instance is made. Only DBServerType.SQL produces a
        /// command; for any other type ThrowServerTypeNotSupportedException is called, and
        /// EZInstance stays null on that path.
        /// </summary>
        public static RequestQuotationCommand Create(DBSetting dbSetting)
        {
            CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
            RequestQuotationCommand EZInstance = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                // The SQL-specific subclass is stored in a RequestQuotationCommand variable, so
                // callers only see the base type.
                EZInstance = new RequestQuotationCommandSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return EZInstance;
        }

        public const string myMasterCommandSQL = " Select * From "
            + " RQ "
            + " Where DocKey = @DocKey ";

        /// <summary>
        /// Top-level detail lines only: rows whose ParentDtlKey is null. Together with the package
        /// query below, every RQDTL row of a key is returned exactly once.
        /// </summary>
        public const string myDetailCommandSQL = " Select * From "
            + " RQDTL "
                + " Where DocKey = @DocKey AND ParentDtlKey is null ";

        /// <summary>
        /// Package child lines: the complement of the query above, rows that have a ParentDtlKey.
        /// </summary>
        public const string myPackageDetailCommandSQL =
            " Select * From " +
                " RQDTL " +
                    " Where DocKey = @DocKey AND ParentDtlKey is not null";

        /// <summary>
        /// Same master lookup, but by document number instead of key.
        /// </summary>
        public const string LoadMasterDataSQL = " SELECT"
             + " * "
             + " FROM "
             + "RQ"
             + " WHERE DocNo= @DocNo";

        /// <summary>
        /// Joins RQDTL to RQ on DocKey so the lines can be found by DocNo; top-level lines come
        /// back in Seq order.
        /// </summary>
        public const string LoadDetailDataSQL = " SELECT"
            + " A.* "
            + " FROM "
            + "RQDTL A"
            + ", RQ B"
            + " WHERE A.DocKey=B.DocKey"
            + " AND B.DocNo=@DocNo"
            + " AND ParentDtlKey is null ORDER BY A.Seq";

        /// <summary>
        /// Same join for package child lines; the column is qualified as A.ParentDtlKey here, and
        /// rows are also ordered by Seq.
        /// </summary>
        public const string LoadPackageDetailDataSQL = " SELECT"
            + " A.* "
            + " FROM "
            + "RQDTL A"
            + ", RQ B"
            + " WHERE A.DocKey=B.DocKey"
            + " AND B.DocNo=@DocNo"
            + " AND A.ParentDtlKey is not null ORDER BY A.Seq";

		#region IDataSetUpdate Members

        /// <summary>
        /// Static, so one AsyncDataSetUpdate is shared by every RequestQuotationCommand in the
        /// process; it is created lazily on the first read of DataSetUpdate.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }

		#endregion

		/// <summary>
		/// The file name under which report options for this document type are saved and loaded.
		/// </summary>
		protected override string GetReportOptionFilename()
		{
			return "RequestQTReportOption.setting";
		}

        /// <summary>
        /// Plain holder with no logic; whatever is assigned is returned unchanged.
        /// </summary>
        private CmdFormStartupSetting myCmdFormStartupSetting;
        public CmdFormStartupSetting CmdFormStartupSetting
        {
            get
            {
                return myCmdFormStartupSetting;
            }
            set
            {
                myCmdFormStartupSetting = value;
            }
        }

		/// <summary>
		/// Factory the base command uses to wrap a loaded dataset in a RequestQuotation for the
		/// given action.
		/// </summary>
		protected override InvoicingDocument CreateDocument(DataSet newDataSet, Action action)
		{
			return new RequestQuotation(this, newDataSet, action);
		}

        /// <summary>
        /// Returns null at this level; a derived class must override it for real data.
        /// </summary>
        public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema)
        {
            return null;
        }

        /// <summary>
        /// Empty at this level; resultDataTable is left untouched unless a derived class fills it.
        /// </summary>
        public virtual void BasicSearch(RequestQuotationCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {

        }

        public virtual void AdvSearch2(RequestQuotationAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            
        }

        /// <summary>
        /// No-op here, so saving depends on an override in the server-specific class.
        /// </summary>
        internal virtual void SaveData(RequestQuotation requestQuotation)
        {
            
        }

		/// <summary>
		/// Order matters: the dataset is loaded first, the new master row is built from the Master
		/// table's schema and given defaults, and only then added, so the row joins the table
		/// already filled in.
		/// </summary>
		public RequestQuotation AddNew()
		{
            DataSet ds = LoadData(-1);
            DataRow row = ds.Tables["Master"].NewRow();
            InitNewMasterRow(row);
            ds.Tables["Master"].Rows.Add(row);

            RequestQuotation invDoc = new RequestQuotation(this, ds, Action.New);
            RequestQuotationEventArgs e = new RequestQuotationEventArgs(invDoc);
            // The script hook runs after the defaults are set and before the document is returned,
            // so a script can replace any default. It is looked up by name and by the exact
            // parameter type RequestQuotationEventArgs.
            invDoc.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });
            return invDoc;
		}

        /// <summary>
        /// Kept for old callers; it behaves exactly like AddNew.
        /// </summary>
        [Obsolete("Use AddNew() method.")]
		public RequestQuotation AddNewMasterRow()
		{			
            return AddNew();
        }

        /// <summary>
        /// Base defaults are applied first, then overridden or extended here. BeginEdit/EndEdit
        /// group the Description, Transferable and delivery assignments into one edit of the row.
        /// </summary>
        protected override void InitNewMasterRow(DataRow row)
        {
            base.InitNewMasterRow(row);
            row.BeginEdit();
            row["Description"] = myDBReg.GetString(new RequestForQuotationDescriptionID());
            // Transferable is stored as text, so the boolean goes through BooleanToText rather
            // than being assigned directly.
            row["Transferable"] = CYDETOR.Data.Convert.BooleanToText(true);
            InitDeliveryInfo(row);
            row.EndEdit();
        }

        /// <summary>
        /// Per-instance cache of the company delivery details. Only the first new document triggers
        /// a query; later ones reuse the row, so profile changes made after that are not seen by
        /// this instance.
        /// </summary>
        private DataRow myDeliveryInfoRow = null;
        private void InitDeliveryInfo(DataRow row)
        {
            if (myDeliveryInfoRow == null)
            {
                myDeliveryInfoRow = myDBSetting.GetFirstDataRow(
                    "SELECT DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPhone1, DeliverFax1, DeliverContact " +
                    "FROM vCompanyProfile");
                // Fallback applies only when all four delivery address lines are null. For
                // example, DeliverAddr1 to DeliverAddr4 all null with DeliverPhone1 set gives
                // Address1 to Address4, Phone1, Fax1 and Contact, so the delivery phone is
                // replaced as well. One non-null delivery line keeps the whole first row.
                if (myDeliveryInfoRow.IsNull("DeliverAddr1") &&
                    myDeliveryInfoRow.IsNull("DeliverAddr2") &&
                    myDeliveryInfoRow.IsNull("DeliverAddr3") &&
                    myDeliveryInfoRow.IsNull("DeliverAddr4"))
                {
                    // The main columns are aliased to the Deliver* names so the copy code below
                    // reads the same column names whichever query ran.
                    myDeliveryInfoRow = myDBSetting.GetFirstDataRow(
                        "SELECT Address1 AS DeliverAddr1, Address2 AS DeliverAddr2, Address3 AS DeliverAddr3, Address4 AS DeliverAddr4" +
                        ", Phone1 AS DeliverPhone1, Fax1 AS DeliverFax1, Contact AS DeliverContact " +
                        "FROM vCompanyProfile");
                }
            }

            // Copies the cached values into the new row, nulls included; an address left null
            // stays DBNull in the document.
            row["DeliverAddr1"] = myDeliveryInfoRow["DeliverAddr1"];
            row["DeliverAddr2"] = myDeliveryInfoRow["DeliverAddr2"];
            row["DeliverAddr3"] = myDeliveryInfoRow["DeliverAddr3"];
            row["DeliverAddr4"] = myDeliveryInfoRow["DeliverAddr4"];
            row["DeliverPhone1"] = myDeliveryInfoRow["DeliverPhone1"];
            row["DeliverFax1"] = myDeliveryInfoRow["DeliverFax1"];
            row["DeliverContact"] = myDeliveryInfoRow["DeliverContact"];
        }

		/// <summary>
		/// The as-cast returns null if the base returns null or a document of another type, so
		/// callers must check for null. The same holds for the other View and Edit overloads.
		/// </summary>
		public RequestQuotation View(long docKey)
		{
			return base.View(docKey) as RequestQuotation;
		}
		
		public RequestQuotation View(string docNo)
		{
			return base.View(docNo) as RequestQuotation;
		}
		
		public RequestQuotation Edit(long docKey)
		{
			return base.Edit(docKey) as RequestQuotation;
		}
		
		public RequestQuotation Edit(string docNo)
		{
			return base.Edit(docNo) as RequestQuotation;
		}

		/// <summary>
		/// LoadFirst signals "no document" with a negative key, which becomes a null result instead
		/// of a failed View call.
		/// </summary>
		public RequestQuotation ViewFirst()
		{
			long docKey = LoadFirst();
			
			if (docKey < 0)
				return null;
			
			return View(docKey);
		}
		
		/// <summary>
		/// Same negative-key convention as ViewFirst, starting from the last document.
		/// </summary>
		public RequestQuotation ViewLast()
		{
			long docKey = LoadLast();
			
			if (docKey < 0)
				return null;
			
			return View(docKey);
		}

		/// <summary>
		/// Moves relative to the given document number; a negative key (no next document) returns
		/// null.
		/// </summary>
		public RequestQuotation ViewNext(string docNo)
		{
			long docKey = LoadNext(docNo);
			
			if (docKey < 0)
				return null;
			
			return View(docKey);
		}

		/// <summary>
		/// Mirror of ViewNext in the other direction, with the same null result when nothing is
		/// found.
		/// </summary>
		public RequestQuotation ViewPrev(string docNo)
		{
			long docKey = LoadPrev(docNo);
			
			if (docKey < 0)
				return null;
			
			return View(docKey);
		}

		/// <summary>
		/// Expects the master row at index 0 of Master. It maps columns to localized captions for
		/// the master and detail tables, posts and builds the audit log, then logs an activity
		/// entry according to eventType.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
		{
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            AuditColumnMap masterColumnMap = new AuditColumnMap(Localizer.GetString(RequestQuotationColumnStringId.RequestQuotation), ds.Tables["Master"]);
            // The fourth argument, true, is passed only for DocNo here and for ItemCode and UOM in
            // the detail map; every other column uses the overload without it.
            masterColumnMap.AddColumn("DocNo", Localizer.GetString(RequestQuotationColumnStringId.DocumentNo), ColumnType.String, true);
            masterColumnMap.AddColumn("DocDate", Localizer.GetString(RequestQuotationColumnStringId.Date), ColumnType.Date);
            masterColumnMap.AddColumn("CreditorCode", Localizer.GetString(RequestQuotationColumnStringId.CreditorCode), ColumnType.String);
            masterColumnMap.AddColumn("CreditorName", Localizer.GetString(RequestQuotationColumnStringId.CreditorName), ColumnType.String);
            masterColumnMap.AddColumn("BranchCode", Localizer.GetString(RequestQuotationColumnStringId.BranchCode), ColumnType.String);
            masterColumnMap.AddColumn("DisplayTerm", Localizer.GetString(RequestQuotationColumnStringId.CreditTerm), ColumnType.String);
            masterColumnMap.AddColumn("PurchaseAgent", Localizer.GetString(RequestQuotationColumnStringId.PurchaseAgent), ColumnType.String);
            masterColumnMap.AddColumn("CurrencyCode", Localizer.GetString(RequestQuotationColumnStringId.CurrencyCode), ColumnType.String);
            masterColumnMap.AddColumn("CurrencyRate", Localizer.GetString(RequestQuotationColumnStringId.CurrencyRate), ColumnType.Decimal);
            masterColumnMap.AddColumn("ToTaxCurrencyRate", Localizer.GetString(RequestQuotationColumnStringId.ToTaxCurrencyRate), ColumnType.Decimal);
            masterColumnMap.AddColumn("InvAddr1", Localizer.GetString(RequestQuotationColumnStringId.InvoiceAddress1), ColumnType.String);
            masterColumnMap.AddColumn("InvAddr2", Localizer.GetString(RequestQuotationColumnStringId.InvoiceAddress2), ColumnType.String);
            masterColumnMap.AddColumn("InvAddr3", Localizer.GetString(RequestQuotationColumnStringId.InvoiceAddress3), ColumnType.String);
            masterColumnMap.AddColumn("InvAddr4", Localizer.GetString(RequestQuotationColumnStringId.InvoiceAddress4), ColumnType.String);
            masterColumnMap.AddColumn("Phone1", Localizer.GetString(RequestQuotationColumnStringId.Phone1), ColumnType.String);
            masterColumnMap.AddColumn("Fax1", Localizer.GetString(RequestQuotationColumnStringId.Fax1), ColumnType.String);
            masterColumnMap.AddColumn("Attention", Localizer.GetString(RequestQuotationColumnStringId.Attention), ColumnType.String);
            masterColumnMap.AddColumn("Footer1TaxType", Localizer.GetString(RequestQuotationColumnStringId.Footer1TaxType), ColumnType.String);
            masterColumnMap.AddColumn("Footer1TaxRate", Localizer.GetString(RequestQuotationColumnStringId.Footer1TaxRate), ColumnType.Rate);
            masterColumnMap.AddColumn("Footer1Param", Localizer.GetString(RequestQuotationColumnStringId.Footer1Param), ColumnType.Money);
            masterColumnMap.AddColumn("Footer2TaxType", Localizer.GetString(RequestQuotationColumnStringId.Footer2TaxType), ColumnType.String);
            masterColumnMap.AddColumn("Footer2TaxRate", Localizer.GetString(RequestQuotationColumnStringId.Footer2TaxRate), ColumnType.Rate);
            masterColumnMap.AddColumn("Footer2Param", Localizer.GetString(RequestQuotationColumnStringId.Footer2Param), ColumnType.Money);
            masterColumnMap.AddColumn("Footer3TaxType", Localizer.GetString(RequestQuotationColumnStringId.Footer3TaxType), ColumnType.String);
            masterColumnMap.AddColumn("Footer3TaxRate", Localizer.GetString(RequestQuotationColumnStringId.Footer3TaxRate), ColumnType.Rate);
            masterColumnMap.AddColumn("Footer3Param", Localizer.GetString(RequestQuotationColumnStringId.Footer3Param), ColumnType.Money);
            masterColumnMap.AddColumn("Description", Localizer.GetString(RequestQuotationColumnStringId.Description), ColumnType.String);
            masterColumnMap.AddColumn("Ref", Localizer.GetString(RequestQuotationColumnStringId.Ref), ColumnType.String);
            masterColumnMap.AddColumn("RefDocNo", Localizer.GetString(RequestQuotationColumnStringId.RefDocNo), ColumnType.String);
            masterColumnMap.AddColumn("Transferable", Localizer.GetString(RequestQuotationColumnStringId.Transferable), ColumnType.Boolean);
            masterColumnMap.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(RequestQuotationColumnStringId.CalcDiscountOnUnitPrice), ColumnType.Boolean);
            masterColumnMap.AddColumn("RoundingMethod", Localizer.GetString(RequestQuotationColumnStringId.RoundingMethod), ColumnType.Option);
            // The Remark1 to Remark4 captions come from the remark names stored for "RQ" at
            // indexes 1 to 4, not from the localizer, so they follow whatever the remark-name
            // settings hold.
            RemarkNameEntity entity = RemarkName.Create(dbSetting).GetRemarkName("RQ");
            masterColumnMap.AddColumn("Remark1", entity.GetRemarkName(1), ColumnType.String);
            masterColumnMap.AddColumn("Remark2", entity.GetRemarkName(2), ColumnType.String);
            masterColumnMap.AddColumn("Remark3", entity.GetRemarkName(3), ColumnType.String);
            masterColumnMap.AddColumn("Remark4", entity.GetRemarkName(4), ColumnType.String);

            // Only the top-level Detail table is mapped; PackageDetail rows are not part of this
            // audit map.
            AuditColumnMap detailColumnMap = new AuditColumnMap(Localizer.GetString(RequestQuotationDetailColumnStringId.Detail), ds.Tables["Detail"]);
            detailColumnMap.AddColumn("ItemCode", Localizer.GetString(RequestQuotationDetailColumnStringId.ItemCode), ColumnType.String, true);
            detailColumnMap.AddColumn("UOM", Localizer.GetString(RequestQuotationDetailColumnStringId.UOM), ColumnType.String, true);
            detailColumnMap.AddColumn("Description", Localizer.GetString(RequestQuotationDetailColumnStringId.Description), ColumnType.String);
            detailColumnMap.AddColumn("Location", Localizer.GetString(RequestQuotationDetailColumnStringId.Location), ColumnType.String);
            detailColumnMap.AddColumn("ProjNo", Localizer.GetString(RequestQuotationDetailColumnStringId.ProjectNo), ColumnType.String);
            detailColumnMap.AddColumn("DeptNo", Localizer.GetString(RequestQuotationDetailColumnStringId.DepartmentNo), ColumnType.String);
            detailColumnMap.AddColumn("DeliveryDate", Localizer.GetString(RequestQuotationDetailColumnStringId.DeliveryDate), ColumnType.Date);
            detailColumnMap.AddColumn("EstimatedDeliveryDate", Localizer.GetString(RequestQuotationDetailColumnStringId.EstimatedDeliveryDate), ColumnType.String);
            detailColumnMap.AddColumn("Qty", Localizer.GetString(RequestQuotationDetailColumnStringId.Quantity), ColumnType.Quantity);
            detailColumnMap.AddColumn("UnitPrice", Localizer.GetString(RequestQuotationDetailColumnStringId.UnitCost), ColumnType.UnitPrice);
            detailColumnMap.AddColumn("Discount", Localizer.GetString(RequestQuotationDetailColumnStringId.Discount), ColumnType.String);
            detailColumnMap.AddColumn("TaxType", Localizer.GetString(RequestQuotationDetailColumnStringId.TaxType), ColumnType.String);
            detailColumnMap.AddColumn("TaxRate", Localizer.GetString(RequestQuotationDetailColumnStringId.TaxRate), ColumnType.Rate);
            detailColumnMap.AddColumn("SubTotal", Localizer.GetString(RequestQuotationDetailColumnStringId.SubTotal), ColumnType.Money);
            detailColumnMap.AddColumn("Transferable", Localizer.GetString(RequestQuotationDetailColumnStringId.Transferable), ColumnType.Boolean);
            detailColumnMap.AddColumn("PrintOut", Localizer.GetString(RequestQuotationDetailColumnStringId.Print), ColumnType.Boolean);
            detailColumnMap.AddColumn("UserUOM", Localizer.GetString(RequestQuotationDetailColumnStringId.UserUOM), ColumnType.String);

            // PostAuditLog and BuildAuditLog receive the same maps; the second fills changedDetail
            // through the ref argument, which starts as an empty string.
            DocumentAuditTrail myDocumentAuditTrail = new DocumentAuditTrail(dbSetting, "RQ");
            myDocumentAuditTrail.PostAuditLog(masterColumnMap, detailColumnMap, dbSetting, eventType);

            string changedDetail = "";
            myDocumentAuditTrail.BuildAuditLog(masterColumnMap, detailColumnMap, eventType, ref changedDetail);

            long docKey = 0;
            // A deleted DataRow throws if its current values are read, so DocKey comes from the
            // Original version in that case.
            if (masterRow.RowState == DataRowState.Deleted)
            {
                docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            }
            else
            {
                docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
            }

            string actMsg = "";
            // New and Delete always log an activity entry. Edit logs only when BuildAuditLog
            // reported a change (changedDetail non-empty). Any other event type logs nothing.
            if (eventType == AuditTrail.EventType.DocumentNew)
            {
                //To Monitor New RequestQuotation
                actMsg = Localizer.GetString(RequestQuotationString.CreateNewRequestQuotation, 
                    myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "RQ", docKey, 0, actMsg, changedDetail);
            }
            else if (eventType == AuditTrail.EventType.DocumentEdit)
            {
                //To Monitor changed RequestQuotation
                if (changedDetail.Length > 0)
                {
                    // For edits the message uses the DocNo as it was before the edit, via the
                    // Original version.
                    actMsg = Localizer.GetString(RequestQuotationString.UpdatedRequestQuotation,
                        myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "RQ", docKey, 0, actMsg, changedDetail);
                }
            }
            else if (eventType == AuditTrail.EventType.DocumentDelete)
            {
                //To Monitor Deleted RequestQuotation
                actMsg = Localizer.GetString(RequestQuotationString.DeletedRequestQuotation,
                        myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "RQ", docKey, 0, actMsg, changedDetail);
            }
		}

		/// <summary>
		/// Dates before ActualDataStartDate clear this document's history instead of adding to it.
		/// A document dated before that start date is removed from price history, even if it was
		/// posted earlier.
		/// </summary>
		protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
		{
			DataTable detailTable = ds.Tables["Detail"];
			DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

			DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
			long dockey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);


			if (docDate >= FiscalYear.ActualDataStartDate)
			{
				// One transaction collects the entries for the whole document, keyed by "RQ" and
				// the document key, before anything is written.
				PriceHistoryTrans trans = new PriceHistoryTrans("RQ", dockey);

				// CurrentRows leaves out deleted lines, and sorting by Seq adds entries in line
				// order.
				foreach (DataRow detailRow in detailTable.Select("", "Seq",DataViewRowState.CurrentRows))
				{
					long dtlKey = CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]);
					// The arguments are positional. Top-level lines pass PackageDocKey with DBNull
					// in the next slot, while package lines pass DBNull and then ParentDtlKey. The
					// (Guid) cast throws InvalidCastException if the master Guid is DBNull.
					trans.Add (
						dtlKey ,
						masterRow["CreditorCode"] ,
						masterRow["DocNo"].ToString() ,
						docDate ,
						masterRow["PurchaseAgent"] ,
						detailRow["Description"] ,
						detailRow["FurtherDescription"] ,
						detailRow["ItemCode"] ,
						detailRow["UOM"] ,
						detailRow["Location"] ,
						DBNull.Value,
						detailRow["ProjNo"] ,
						detailRow["DeptNo"] ,
						detailRow["Qty"] ,
						detailRow["Rate"] ,
						detailRow["SmallestQty"] ,
						DBNull.Value ,
						detailRow["UnitPrice"] ,
						detailRow["Discount"] , 
						detailRow["TaxType"] ,
						detailRow["SubTotal"] ,
						masterRow["BranchCode"] ,
						CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]) ,
						CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]) ,
						detailRow["PackageDocKey"],
                        DBNull.Value, 
                        DBNull.Value,
                        (Guid)masterRow["Guid"],
                        detailRow["TaxRate"]
						) ;
				}

                // Package child lines are added to the same transaction with the same filter and
                // order.
                foreach (DataRow detailRow in packageDetailTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]);
                    trans.Add(
						dtlKey ,
						masterRow["CreditorCode"] ,
						masterRow["DocNo"].ToString() ,
						docDate ,
						masterRow["PurchaseAgent"] ,
						detailRow["Description"] ,
						detailRow["FurtherDescription"] ,
						detailRow["ItemCode"] ,
						detailRow["UOM"] ,
						detailRow["Location"] ,
						DBNull.Value,
						detailRow["ProjNo"] ,
						detailRow["DeptNo"] ,
						detailRow["Qty"] ,
						detailRow["Rate"] ,
						detailRow["SmallestQty"] ,
						DBNull.Value ,
						detailRow["UnitPrice"] ,
						detailRow["Discount"] , 
						detailRow["TaxType"] ,
						detailRow["SubTotal"] ,
						masterRow["BranchCode"] ,
						CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]) ,
						CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]) ,
                        DBNull.Value,
                        detailRow["ParentDtlKey"],
                        DBNull.Value,
                        (Guid)masterRow["Guid"],
                        detailRow["TaxRate"]
						) ;
                }

				// Written once, after both loops, with every collected entry.
				PriceHistoryCommand.Create(newDBSetting).Add (trans) ;
			}
			else
			{
				DeleteFromIPHIST(dockey, newDBSetting);
			}
		}

			/// <summary>
			/// Removes all price-history entries stored under "RQ" for this document key.
			/// </summary>
			protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
			{
				PriceHistoryCommand.Create(newDBSetting).Remove("RQ", dockey);
			}

        #region OSDL
        /// <summary>
        /// Outstanding-listing members are no-ops or return null at this level; results exist only
        /// when a derived class overrides them.
        /// </summary>
        public virtual void OutStandingDocumentListingAdvanceSearch(RequestQuotationAdvanceCriteria criteria, DataTable table, OutStandingPrintingOption outStandingPrintingOption, string checkEditColumnName)
        {

        }

        public virtual void BasicSearchForOutStandingDocumentListing(RequestQuotationReportingCriteria criteria, DataTable table, string checkEditColumnName)
        {

        }

        protected virtual DataSet LoadOutStandingDocumentListingReportData(string docKeys)
        {
            return null;
        }

        protected virtual DataSet LoadOutStandingDocumentListingReportDesignerData()
        {
            return null;
        }
        #endregion
    }	
}
