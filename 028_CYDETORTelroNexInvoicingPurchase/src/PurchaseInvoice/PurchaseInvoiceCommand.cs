/*
 * Loads, creates and posts purchase invoices (document type "PI") that are held as a DataSet with
 * a one-row Master table plus Detail, PackageDetail and SerialNoTrans tables. A saved invoice is
 * pushed into several ledgers: stock costing, the general ledger through a linked AP invoice, item
 * price history, supplier consignment, serial numbers and an optional AP payment that is knocked
 * off against the AP invoice. The static Create factory returns the SQL-server subclass, which
 * supplies the database-specific virtual loaders and savers declared here as empty stubs. PostToGL
 * and DeleteFromGL record the deleted AP invoice number and GL transaction ID in instance fields,
 * and PostAuditLog reads them, so the audit log must be written after those posting calls in the
 * same save. Several posting methods write keys of the documents they create back into the Master
 * row (ReferDocKey, ReferPaymentDocKey, CSGNDocKey), so that row has to be saved after they run.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;
using System.Xml.Serialization;
using System.IO;

using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.RegistryID.DefaultAccount;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;

using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.ActivityStream;

using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
	/// <summary>
	/// Command for purchase invoices built on the shared purchase-with-stock command with document
	/// type "PI"; instances are obtained through Create rather than constructed directly outside
	/// the assembly.
	/// </summary>
	public class PurchaseInvoiceCommand : PurchaseWithStockCommonCommand
    {
        /// <summary>
        /// Master query by DocKey; the LEFT OUTER JOIN keeps invoices that have no linked AP
        /// invoice, in which case Outstanding comes back null.
        /// </summary>
        public const string myMasterCommandSQL = " Select PI.*, B.Outstanding From PI LEFT OUTER JOIN APInvoice B ON (PI.ReferDocKey=B.DocKey) Where PI.DocKey = @DocKey ";
        /// <summary>
        /// Top-level detail lines only; package child lines (ParentDtlKey set) are loaded
        /// separately by the next query into the PackageDetail table.
        /// </summary>
        public const string myDetailCommandSQL = " Select * From PIDTL Where DocKey = @DocKey AND ParentDtlKey is null";
        public const string myPackageDetailCommandSQL = " Select * From PIDTL Where DocKey = @DocKey AND ParentDtlKey is not null";
        /// <summary>
        /// Same master query as above but located by DocNo instead of DocKey.
        /// </summary>
        public const string LoadMasterDataSQL = " SELECT PI.*, B.Outstanding FROM PI LEFT OUTER JOIN APInvoice B ON (PI.ReferDocKey=B.DocKey) WHERE PI.DocNo= @DocNo";
        /// <summary>
        /// Top-level detail lines of the invoice with the given DocNo, in Seq order so lines come
        /// back in their entry order.
        /// </summary>
        public const string LoadDetailDataSQL = " SELECT A.* FROM PIDTL A, PI B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo  AND ParentDtlKey is null ORDER BY A.Seq";
        /// <summary>
        /// Package child lines of the invoice with the given DocNo, also in Seq order.
        /// </summary>
        public const string LoadPackageDetailDataSQL = " SELECT A.* FROM PIDTL A, PI B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";

        /// <summary>
        /// Shared by every instance; created lazily by the DataSetUpdate property on first access.
        /// </summary>
        private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;
        /// <summary>
        /// Read once from the registry in the constructor, so a registry change is only seen by
        /// commands created afterwards.
        /// </summary>
        protected bool myAutoUpdateCostInGR;
        private CmdFormStartupSetting myCmdFormStartupSetting;

        /// <summary>
        /// Document number of the AP invoice removed by DeleteFromGL; empty when none was removed.
        /// Read by PostAuditLog to add a line to the audit remark.
        /// </summary>
        private string myDeletedAPInvoiceDocNo = "";
        /// <summary>
        /// GL transaction ID of an AP invoice that was just created by PostToGL or just deleted by
        /// DeleteFromGL; DBNull when neither happened. Reset at the start of both methods.
        /// </summary>
        private DBInt64 myGLTrxID = (DBInt64)DBNull.Value;

        internal PurchaseInvoiceCommand(DBSetting dbSetting)
				: base(dbSetting, "PI")
		{
			// Snapshot of the registry setting taken at construction time.
			myAutoUpdateCostInGR = base.DBReg.GetBoolean(new AutoUpdateCostInGR());
		}

        #region Factory
		/// <summary>
		/// Builds a command for the server type of the given setting after confirming that a user
		/// is logged in.
		/// </summary>
		public static PurchaseInvoiceCommand Create(DBSetting dbSetting)
		{
			// The login check runs before any command object is created.
			UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();

            PurchaseInvoiceCommand myCommand = null;
			// Only the SQL server type has an implementation; it supplies the overrides of the
			// virtual stubs below.
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				myCommand = new PurchaseInvoiceCommandSQL(dbSetting);
			}
			else
			{
				// For any other server type this call is made instead; if it were to return,
				// Create would hand back null.
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			return myCommand;
		}

        /// <summary>
        /// One asynchronous data-set updater shared by all purchase invoice commands, created on
        /// the first read of this property.
        /// </summary>
        public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();

                return myDataSetUpdate;

            }
        }
        #endregion Factory

        /// <summary>
        /// Startup settings for the command's form; stored here only and not read by the code in
        /// this class.
        /// </summary>
        public CmdFormStartupSetting CmdFormStartupSetting
        {
            get { return myCmdFormStartupSetting; }
            set { myCmdFormStartupSetting = value; }
        }
        
        /// <summary>
        /// Name of the settings file that holds this document type's report options.
        /// </summary>
        protected override string GetReportOptionFilename()
        {
            return "PurchaseInvoiceReportOption.setting";
        }

        /// <summary>
        /// Called by the base class to wrap a loaded or new DataSet in a PurchaseInvoice bound to
        /// this command and the given action.
        /// </summary>
        protected override InvoicingDocument CreateDocument(DataSet newDataSet, Action action)
        {
            return new PurchaseInvoice(this, newDataSet, action);
        }

        /// <summary>
        /// Brings a loaded DataSet up to the structure the rest of this class expects by adding
        /// tables and columns that older data may lack, so later code can index them without
        /// checking. Assumes the Master table already has a row, since the FullTransferred step
        /// reads its DocKey.
        /// </summary>
        protected override void CheckAndFixDocumentStructure(DataSet ds)
        {
            base.CheckAndFixDocumentStructure(ds);

            // Builds the FullTransferred table once per DataSet from the RQ, PO and GR documents
            // related to this invoice's DocKey.
            if (ds.Tables.Contains("FullTransferred") == false)
            {
                DataTable table = FullTransferHelper.GetFullTransferredTable(myDBSetting, "PI", Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]), new string[] { "RQ", "PO", "GR" });
                table.TableName = "FullTransferred";
                ds.Tables.Add(table);
            }

            if (ds.Tables["Master"].Columns.Contains("DocDate2") == false)
            {
                ds.Tables["Master"].Columns.Add("DocDate2", typeof(DateTime));
            }

            // A newly added IsRoundAdj column is given the value 'F' on the existing master row so
            // the posting code reads it as false instead of DBNull.
            if (ds.Tables["Master"].Columns.Contains("IsRoundAdj") == false)
            {
                ds.Tables["Master"].Columns.Add("IsRoundAdj", typeof(string));
                if (ds.Tables["Master"].Rows.Count > 0)
                {
                    ds.Tables["Master"].Rows[0]["IsRoundAdj"] = 'F';
                }
            }

            if (ds.Tables["Master"].Columns.Contains("RoundAdj") == false)
            {
                ds.Tables["Master"].Columns.Add("RoundAdj", typeof(decimal));
            }

            if (ds.Tables["Master"].Columns.Contains("FinalTotal") == false)
            {
                ds.Tables["Master"].Columns.Add("FinalTotal", typeof(decimal));
            }

            if (ds.Tables["Master"].Columns.Contains("TaxDate") == false)
            {
                ds.Tables["Master"].Columns.Add("TaxDate", typeof(DateTime));
            }

            if (ds.Tables["Master"].Columns.Contains("SelfBilledApprovalNo") == false)
            {
                ds.Tables["Master"].Columns.Add("SelfBilledApprovalNo", typeof(string));
            }

            if (ds.Tables["Detail"].Columns.Contains("TaxPermitNo") == false)
            {
                ds.Tables["Detail"].Columns.Add("TaxPermitNo", typeof(string));
            }

            // When TaxableAmt is added it is back-filled from SubTotal; deleted rows are skipped
            // because their current values cannot be read or written.
            if (ds.Tables["Detail"].Columns.Contains("TaxableAmt") == false)
            {
                ds.Tables["Detail"].Columns.Add("TaxableAmt", typeof(decimal));

                foreach (DataRow row in ds.Tables["Detail"].Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        row["TaxableAmt"] = row["SubTotal"];
                    }
                }
            }

            if (ds.Tables["Detail"].Columns.Contains("TaxAdjustment") == false)
            {
                ds.Tables["Detail"].Columns.Add("TaxAdjustment", typeof(decimal));
            }
        }

		/// <summary>
		/// The database-specific members from here down to GetItemQty do nothing in this class; the
		/// SQL subclass returned by Create overrides them. This one returns null.
		/// </summary>
		internal virtual DataTable LoadItemUOMData(DataTable detailTable)
		{
            return null;
        }

        /// <summary>
        /// Returns null here; overridden by the server-specific subclass.
        /// </summary>
        public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema)
        {
            return null;
        }

        /// <summary>
        /// Returns null here; overridden by the server-specific subclass.
        /// </summary>
        public virtual DataSet LoadUnpostedMasterData(string columnName)
        {
			return null;
		}

        /// <summary>
        /// Does nothing here; overridden by the server-specific subclass, which fills
        /// resultDataTable.
        /// </summary>
        public virtual void BasicSearch(PurchaseInvoiceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {

        }
        /// <summary>
        /// Does nothing here; overridden by the server-specific subclass.
        /// </summary>
        public virtual void AdvSearch2(PurchaseInvoiceAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }
        
        /// <summary>
        /// Does nothing here; the subclass performs the save and may replace the payment entity
        /// through the ref parameter.
        /// </summary>
        internal virtual void SaveData(PurchaseInvoice purchaseInvoice, ref APPaymentEntity apPayment)
        {

        }
        
        /// <summary>
        /// Does nothing here; overridden by the server-specific subclass.
        /// </summary>
        internal virtual void SaveDataForUpdateCNAmt(PurchaseInvoice purchaseInvoice)
        {

        }

        /// <summary>
        /// Returns null here; overridden by the server-specific subclass.
        /// </summary>
        internal virtual DataTable GetRequestQuotationItemQty(object FromDocDtlKey)
        {
            return null;
        }

        /// <summary>
        /// Returns null here; overridden by the server-specific subclass.
        /// </summary>
        internal virtual DataTable GetPurchaseOrderItemQty(object FromDocDtlKey)
        {
            return null;
        }

        /// <summary>
        /// Returns null here; overridden by the server-specific subclass.
        /// </summary>
        internal virtual DataTable GetGoodsReceiveNoteItemQty(object FromDocDtlKey)
        {
            return null;
        }

        /// <summary>
        /// Returns null here; overridden by the server-specific subclass.
        /// </summary>
        internal virtual DataTable GetItemQty(object FromDocDtlType, string cmdTxtSql)
        {
            return null;
        }

        internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey)
        {
            if (cmdTable.Columns.Contains("TransferFrom") && cmdTable.Columns.Contains("TransferFromDetail") == true)
            {
                DataTable drSTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM RQ A WHERE A.ToDocType='PI' AND A.ToDocKey=? ORDER BY A.ToDocKey", false, new object[]{docKey});
				InvoicingCommonCommand.UpdateTransferFrom(cmdTable, drSTable, "RQ");

                drSTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM RQ A, RQDTL B, PIDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='RQ' AND C.DocKey=? ORDER BY C.DocKey", false, new object[]{docKey});
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, drSTable, "RQ");

				drSTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM PO A WHERE A.ToDocType='PI' AND A.ToDocKey=? ORDER BY A.ToDocKey", false, new object[]{docKey});
				InvoicingCommonCommand.UpdateTransferFrom(cmdTable, drSTable, "PO");

                drSTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM PO A, PODTL B, PIDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='PO' AND C.DocKey=? ORDER BY C.DocKey", false, new object[]{docKey});
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, drSTable, "PO");

				drSTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM GR A WHERE A.ToDocType='PI' AND A.ToDocKey=? ORDER BY A.ToDocKey", false, new object[]{docKey});
				InvoicingCommonCommand.UpdateTransferFrom(cmdTable, drSTable, "GR");

                drSTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM GR A, GRDTL B, PIDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='GR' AND C.DocKey=? ORDER BY C.DocKey", false, new object[]{docKey});
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, drSTable, "GR");
            }
        }

        #region Action
        /// <summary>
        /// Starts a new invoice: loads an empty DataSet, adds a master row with default values and
        /// returns it in New mode.
        /// </summary>
        public PurchaseInvoice AddNew()
        {
            // Key -1 is used to load the table structure with no existing document in it.
            DataSet ds = base.LoadData(-1);
            DataRow dr = ds.Tables["Master"].NewRow();
			InitNewMasterRow(dr);
			// The row is added to the table after its defaults are set so it enters the DataSet
			// already initialised.
			ds.Tables["Master"].Rows.Add(dr);
            PurchaseInvoice purchaseInvoice = new PurchaseInvoice(this, ds, Action.New);

            PurchaseInvoiceEventArgs e = new PurchaseInvoiceEventArgs(purchaseInvoice);
            // The document script's OnNewDocument method runs last, so it sees the master row with
            // all defaults and may change them.
            purchaseInvoice.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });
			return purchaseInvoice;
        }

		/// <summary>
		/// Kept as a thin alias that forwards to AddNew.
		/// </summary>
		[Obsolete("Use AddNew() method.")]
		public PurchaseInvoice AddNewMasterRow()
		{
			return AddNew();
		}

		/// <summary>
		/// Fills defaults on a new master row after the base defaults: description from the
		/// registry, Transferable on, and the stock and GL posting flags from the purchase invoice
		/// system options.
		/// </summary>
		protected override void InitNewMasterRow(DataRow row)
		{
			base.InitNewMasterRow(row);
			// BeginEdit and EndEdit group the assignments into one edit of the row.
			row.BeginEdit();
			row["Description"] = myDBReg.GetString(new PurchaseInvoiceDescriptionID());
            row["Transferable"] = Convert.BooleanToText(true);
            row["PostToStock"] = Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy.PostToStock);
            row["PostToGL"] = Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy.PostToGL);

			row.EndEdit();
		}

        /// <summary>
        /// Opens an invoice read-only by key; the cast yields null if the base returns nothing or
        /// something other than a PurchaseInvoice.
        /// </summary>
        public PurchaseInvoice View(long docKey)
        {
            return base.View(docKey) as PurchaseInvoice;
        }

        /// <summary>
        /// Same as above but located by document number.
        /// </summary>
        public PurchaseInvoice View(string docNo)
        {
            return base.View(docNo) as PurchaseInvoice;
        }

 
        /// <summary>
        /// Opens an invoice for editing by key; null when the base returns no PurchaseInvoice.
        /// </summary>
        public PurchaseInvoice Edit(long docKey)
        {
            return base.Edit(docKey) as PurchaseInvoice;
        }

        /// <summary>
        /// Same as above but located by document number.
        /// </summary>
        public PurchaseInvoice Edit(string docNo)
        {
            return base.Edit(docNo) as PurchaseInvoice;
        }



        /// <summary>
        /// The navigation methods below share one pattern: the base locator returns a negative key
        /// when there is no such document, which is turned into null instead of calling View.
        /// </summary>
        public PurchaseInvoice ViewFirst()
        {
            long docKey = LoadFirst();
            if (docKey < 0)
            {
                return null;
            }

            return View(docKey);
        }

        /// <summary>
        /// Opens the last invoice, or returns null when there is none.
        /// </summary>
        public PurchaseInvoice ViewLast()
        {
            long docKey = LoadLast();
            if (docKey < 0)
            {
                return null;
            }

            return View(docKey);
        }

        /// <summary>
        /// Opens the invoice after docNo in navigation order, or returns null at the end.
        /// </summary>
        public PurchaseInvoice ViewNext(string docNo)
        {
            long docKey = LoadNext(docNo);
            if (docKey < 0)
            {
                return null;
            }

            return View(docKey);
        }

        /// <summary>
        /// Opens the invoice before docNo in navigation order, or returns null at the start.
        /// </summary>
        public PurchaseInvoice ViewPrev(string docNo)
        {
            long docKey = LoadPrev(docNo);
            if (docKey < 0)
            {
                return null;
            }

            return View(docKey);
        }
        #endregion
        #region Post Methods
		/// <summary>
		/// Writes the invoice's stock movements to stock costing, or removes them. Movements are
		/// posted only when the document date is inside the active fiscal data range, the invoice
		/// is not cancelled and PostToStock is on; otherwise every existing PI entry for this
		/// DocKey is removed. Top-level item lines are posted first, then the child lines of
		/// package lines, and all movements are handed to StockCosting in one StockTrans.
		/// </summary>
		protected void PostToStockCosting(DataSet ds, DBSetting newDBSetting, PurchaseInvoice purchaseInvoice)
		{
			DataTable dtDetail = ds.Tables["Detail"];
			DataTable dtMaster = ds.Tables["Master"];
            DataTable dtPackageDetail = ds.Tables["PackageDetail"];
			DataRow drM = dtMaster.Rows[0];

			DateTime docDate = Convert.ToDateTime(drM["DocDate"]);
			decimal currencyRate = Convert.ToDecimal(drM["CurrencyRate"]);
			long docKey = Convert.ToInt64(drM["DocKey"]);

			bool isInFiscalYear = (docDate >= base.FiscalYear.ActualDataStartDate);
			bool isCancelled = Convert.TextToBoolean(drM["Cancelled"]);
			bool isPostToStock = Convert.TextToBoolean(drM["PostToStock"]);

			if (isInFiscalYear && !isCancelled && isPostToStock)
			{
				// With advanced multi-UOM enabled, movements can stay in the line's own UOM;
				// without it most lines are converted to the base UOM below.
				bool advMultiUOM = LicenseControl.ModuleControl.GetOrCreate(newDBSetting).ModuleController.AdvancedMultiUOM.Enable;
				StockTrans stockTrans = new StockTrans(newDBSetting, "PI", docKey);

				StockHelper stockHelper = StockHelper.Create(newDBSetting);
				string grDocType = "GR";

				// Only lines with an item code and some paid or free quantity are posted, in Seq
				// order.
				foreach (DataRow drD in dtDetail.Select("ItemCode IS NOT NULL AND (Qty <> 0 OR FocQty <> 0)", "Seq"))
				{
					// A line copied from a goods received note is skipped when that GR already
					// posted to stock, so the same goods are not counted twice. It is also skipped
					// when the GR line is no longer found (null result).
					if (drD["FromDocType"].ToString() == grDocType)
					{
                        object obj = newDBSetting.ExecuteScalar("SELECT PostToStock FROM GR A, GRDTL B WHERE A.DocKey=B.DocKey AND B.DtlKey=?", new object[] {Convert.ToInt64(drD["FromDocDtlKey"])});
                        if (obj == null || Convert.TextToBoolean(obj))
						{
							continue;
						}
					}

					DateTime postToStockDate = docDate;
					// A line-level PostToStockDate overrides the document date for that line.
					if (drD["PostToStockDate"] != DBNull.Value)
					{
						postToStockDate = Convert.ToDateTime(drD["PostToStockDate"]);
					}

					// qty = foc qty + good qty
                    decimal focQty = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity(drD["FOCQty"]);
                    decimal qty = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity(drD["Qty"]);
                    // smallQty is the quantity in smallest units, with the free quantity added on
                    // top of the stored SmallestQty.
                    decimal smallQty = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity(drD["SmallestQty"]) + focQty;
					decimal rate = Convert.ToDecimal(drD["Rate"]);
                    decimal subtotalExTax = Convert.ToDecimal(drD["SubTotalExTax"]);
                    decimal CNAmt = Convert.ToDecimal(drD["CNAmt"]);
                    // Landed value in local currency. Example: SubTotalExTax 100, CNAmt 10 and
                    // CurrencyRate 2 give 180; adding ForeignCharges 5 × 2, LocalCharges 4 and
                    // Duty 6 gives 200.
                    decimal actualTotal = (subtotalExTax - CNAmt) * currencyRate;

					decimal foreignCharges = Convert.ToDecimal(drD["ForeignCharges"]);
					decimal localCharges = Convert.ToDecimal(drD["LocalCharges"]);
					decimal duty = Convert.ToDecimal(drD["Duty"]);

					actualTotal += foreignCharges * currencyRate + localCharges + duty;
					decimal actualCost = (decimal)0.0;
					// Continuing the example: SmallestQty 8 plus FOCQty 2 gives 10, so actualCost
					// is 20 per smallest unit. A zero quantity leaves the cost at 0 instead of
					// dividing by zero.
					if (smallQty != (decimal)0.0)
					{
						actualCost = actualTotal / smallQty;
					}

                    // Cost per line UOM: with Rate 5 (smallest units per UOM) the cost above
                    // becomes 100, rounded to the cost precision.
                    decimal cost = ((BaseDecimalSetting)myDecimalSetting).RoundCost(actualCost * rate);

					// Without advanced multi-UOM, any line with a non-zero rate is posted as one
					// movement of smallQty in the item's base UOM at the per-smallest-unit cost.
					if (!advMultiUOM && rate != (decimal) 0.0)
					{
						string itemCode = drD["ItemCode"].ToString();
						string UOM = stockHelper.GetBaseUOM(drD["ItemCode"].ToString());

						stockTrans.Add(Convert.ToInt64(drD["DtlKey"]), itemCode, UOM, drD["Location"].ToString(),
							drD["BatchNo"], drD["ProjNo"], drD["DeptNo"], postToStockDate, smallQty, actualCost, 0);
					}
					else if (focQty != 0.00m && rate != (decimal)1.0)
					{
						string UOM = stockHelper.GetBaseUOM(drD["ItemCode"].ToString());
						stockTrans.Add(Convert.ToInt64(drD["FOCDtlKey"]), drD["ItemCode"].ToString(), UOM, drD["Location"].ToString(),
							drD["BatchNo"], drD["ProjNo"], drD["DeptNo"], postToStockDate, focQty, actualCost, 0);

						stockTrans.Add(Convert.ToInt64(drD["DtlKey"]), drD["ItemCode"].ToString(), drD["UOM"].ToString(), drD["Location"].ToString(),
							drD["BatchNo"], drD["ProjNo"], drD["DeptNo"], postToStockDate, qty, cost, 0);
					}
					else if (qty + focQty != 0.00m)
					{
						stockTrans.Add(Convert.ToInt64(drD["DtlKey"]), drD["ItemCode"].ToString(), drD["UOM"].ToString(), drD["Location"].ToString(),
							drD["BatchNo"], drD["ProjNo"], drD["DeptNo"], postToStockDate, qty + focQty, cost, 0);
					}
				}

                // Package header lines carry no item code of their own; their stock is posted
                // through their child lines in PackageDetail.
                foreach (DataRow drD in dtDetail.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq"))
                {
                    // The same GR check as above, applied to the package header line.
                    if (drD["FromDocType"].ToString() == grDocType)
                    {
                        object obj = newDBSetting.ExecuteScalar("SELECT PostToStock FROM GR A, GRDTL B WHERE A.DocKey=B.DocKey AND B.DtlKey=?", new object[] { Convert.ToInt64(drD["FromDocDtlKey"]) });
                        if (obj == null || Convert.TextToBoolean(obj))
                        {
                            continue;
                        }
                    }

                    DateTime postToStockDate = docDate;
                    if (drD["PostToStockDate"] != DBNull.Value)
                    {
                        postToStockDate = Convert.ToDateTime(drD["PostToStockDate"]);
                    }

                    // Child lines are matched on ParentDtlKey equal to the header's DtlKey; only
                    // children with an item code and a non-zero quantity are posted. Free quantity
                    // is not added for child lines.
                    foreach (DataRow packageDr in dtPackageDetail.Select(string.Format("ParentDtlKey = {0} AND ItemCode IS NOT NULL AND Qty <> 0", drD["DtlKey"].ToString()), "Seq"))
                    {
                        decimal qty = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity(packageDr["Qty"]);
                        decimal smallQty = ((BaseDecimalSetting)myDecimalSetting).RoundQuantity(packageDr["SmallestQty"]);
                        decimal rate = Convert.ToDecimal(packageDr["Rate"]);
                        decimal subtotalExTax = Convert.ToDecimal(packageDr["SubTotalExTax"]);
                        decimal CNAmt = Convert.ToDecimal(packageDr["CNAmt"]);
                        decimal actualTotal = (subtotalExTax - CNAmt) * currencyRate;

                        decimal foreignCharges = Convert.ToDecimal(packageDr["ForeignCharges"]);
                        decimal localCharges = Convert.ToDecimal(packageDr["LocalCharges"]);
                        decimal duty = Convert.ToDecimal(packageDr["Duty"]);

                        actualTotal += foreignCharges * currencyRate + localCharges + duty;
                        decimal actualCost = (decimal)0.0;
                        if (smallQty != (decimal)0.0)
                        {
                            // Unlike top-level lines, the per-smallest-unit cost of a child line
                            // is rounded before it is multiplied by the rate.
                            actualCost = ((BaseDecimalSetting)myDecimalSetting).RoundCost(actualTotal / smallQty);
                        }

                        decimal cost = ((BaseDecimalSetting)myDecimalSetting).RoundCost(actualCost * rate);

                        String itemCode = packageDr["ItemCode"].ToString();
                        String UOM = packageDr["UOM"].ToString();

                        decimal costToUse = cost;
                        // Without advanced multi-UOM, a child with a non-zero rate is posted in
                        // base UOM at the smallest quantity and the per-smallest-unit cost.
                        // Otherwise it keeps its own UOM, quantity and per-UOM cost.
                        if (!advMultiUOM && rate != (decimal)0.0)
                        {
                            UOM = stockHelper.GetBaseUOM(itemCode);
                            costToUse = actualCost;
                            qty = smallQty;
                        }

                        stockTrans.Add(Convert.ToInt64(packageDr["DtlKey"]), itemCode, UOM, packageDr["Location"].ToString(),
                            packageDr["BatchNo"], packageDr["ProjNo"], packageDr["DeptNo"], postToStockDate, qty, costToUse, 0);
                    }
                }

				// All collected movements are passed to stock costing in a single call.
				StockCosting stockCosting = StockCosting.Create(newDBSetting);
				stockCosting.Add(stockTrans);
			}
			else
			{
				// A cancelled, unposted or out-of-range invoice has any earlier stock postings
				// removed.
				DeleteFromStockCosting(docKey, newDBSetting);
			}
		}

		/// <summary>
		/// Removes every stock costing entry recorded for document type PI with this key.
		/// </summary>
		protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
		{
			StockCosting stockCosting = StockCosting.Create(newDBSetting);
			stockCosting.Remove("PI", docKey);
		}

        /// <summary>
        /// Writes the audit trail and activity stream entries for a create, update or delete of the
        /// invoice. The maps list which master and detail columns are compared and how each is
        /// labelled and formatted; columns passed with true are used as the row's identifying key.
        /// The remark is extended with the AP invoice and GL transaction details recorded by
        /// PostToGL or DeleteFromGL, so this must run after them in the same save.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType)
        {
            DataRow dr = ds.Tables["Master"].Rows[0];
            AuditColumnMap map = new AuditColumnMap(Localizer.GetString(PurchaseInvoiceColumnStringId.PurchaseInvoice), ds.Tables["Master"]);
            map.AddColumn("DocNo", Localizer.GetString(PurchaseInvoiceColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String, true);
            map.AddColumn("DocDate", Localizer.GetString(PurchaseInvoiceColumnStringId.Date), DocumentAuditTrail.ColumnType.Date);
            map.AddColumn("DocDate2", Localizer.GetString(PurchaseInvoiceColumnStringId.Date2), DocumentAuditTrail.ColumnType.Date);
            map.AddColumn("TaxDate", Localizer.GetString(PurchaseInvoiceColumnStringId.TaxDate), DocumentAuditTrail.ColumnType.Date);
            map.AddColumn("CreditorCode", Localizer.GetString(PurchaseInvoiceColumnStringId.CreditorCode), DocumentAuditTrail.ColumnType.String);//dropdown
            map.AddColumn("CreditorName", Localizer.GetString(PurchaseInvoiceColumnStringId.CreditorName), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("BranchCode", Localizer.GetString(PurchaseInvoiceColumnStringId.BranchCode), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("SupplierDONo", Localizer.GetString(PurchaseInvoiceColumnStringId.SupplierDONo), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("SupplierInvoiceNo", Localizer.GetString(PurchaseInvoiceColumnStringId.SupplierInvoiceNo), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("DisplayTerm", Localizer.GetString(PurchaseInvoiceColumnStringId.CreditTerm), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("PurchaseAgent", Localizer.GetString(PurchaseInvoiceColumnStringId.PurchaseAgent), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("CurrencyCode", Localizer.GetString(PurchaseInvoiceColumnStringId.CurrencyCode), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("CurrencyRate", Localizer.GetString(PurchaseInvoiceColumnStringId.CurrencyRate), DocumentAuditTrail.ColumnType.Rate);
            map.AddColumn("ToTaxCurrencyRate", Localizer.GetString(PurchaseInvoiceColumnStringId.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.Rate);
            map.AddColumn("InvAddr1", Localizer.GetString(PurchaseInvoiceColumnStringId.InvoiceAddress1), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("InvAddr2", Localizer.GetString(PurchaseInvoiceColumnStringId.InvoiceAddress2), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("InvAddr3", Localizer.GetString(PurchaseInvoiceColumnStringId.InvoiceAddress3), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("InvAddr4", Localizer.GetString(PurchaseInvoiceColumnStringId.InvoiceAddress4), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("Phone1", Localizer.GetString(PurchaseInvoiceColumnStringId.Phone1), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("Fax1", Localizer.GetString(PurchaseInvoiceColumnStringId.Fax1), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("Attention", Localizer.GetString(PurchaseInvoiceColumnStringId.Attention), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("ShipVia", Localizer.GetString(PurchaseInvoiceColumnStringId.ShipVia), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("ShipInfo", Localizer.GetString(PurchaseInvoiceColumnStringId.ShipInfo), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("Footer1TaxType", Localizer.GetString(PurchaseInvoiceColumnStringId.Footer1TaxType), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("Footer1TaxRate", Localizer.GetString(PurchaseInvoiceColumnStringId.Footer1TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            map.AddColumn("Footer1Param", Localizer.GetString(PurchaseInvoiceColumnStringId.Footer1Param), DocumentAuditTrail.ColumnType.Amount);
            map.AddColumn("Footer2TaxType", Localizer.GetString(PurchaseInvoiceColumnStringId.Footer2TaxType), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("Footer2TaxRate", Localizer.GetString(PurchaseInvoiceColumnStringId.Footer2TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            map.AddColumn("Footer2Param", Localizer.GetString(PurchaseInvoiceColumnStringId.Footer2Param), DocumentAuditTrail.ColumnType.Amount);
            map.AddColumn("Footer3TaxType", Localizer.GetString(PurchaseInvoiceColumnStringId.Footer3TaxType), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("Footer3TaxRate", Localizer.GetString(PurchaseInvoiceColumnStringId.Footer3TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            map.AddColumn("Footer3Param", Localizer.GetString(PurchaseInvoiceColumnStringId.Footer3Param), DocumentAuditTrail.ColumnType.Amount);
            map.AddColumn("Description", Localizer.GetString(PurchaseInvoiceColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("Ref", Localizer.GetString(PurchaseInvoiceColumnStringId.Ref), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("RefDocNo", Localizer.GetString(PurchaseInvoiceColumnStringId.RefDocNo), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("PostToStock", Localizer.GetString(PurchaseInvoiceColumnStringId.PostToStock), DocumentAuditTrail.ColumnType.Boolean);
            map.AddColumn("PostToGL", Localizer.GetString(PurchaseInvoiceColumnStringId.PostToGL), DocumentAuditTrail.ColumnType.Boolean);
            map.AddColumn("Transferable", Localizer.GetString(PurchaseInvoiceColumnStringId.Transferable), DocumentAuditTrail.ColumnType.Boolean);
            map.AddColumn("ForeignCharges", Localizer.GetString(PurchaseInvoiceColumnStringId.ForeignCharges), DocumentAuditTrail.ColumnType.Amount);
            map.AddColumn("LocalCharges", Localizer.GetString(PurchaseInvoiceColumnStringId.LocalCharges), DocumentAuditTrail.ColumnType.Amount);
            map.AddColumn("LandedCostMethod", Localizer.GetString(PurchaseInvoiceColumnStringId.LandedCostMethod), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(PurchaseInvoiceColumnStringId.CalcDiscountOnUnitPrice), DocumentAuditTrail.ColumnType.Boolean);
            map.AddColumn("SelfBilledApprovalNo", Localizer.GetString(PurchaseInvoiceColumnStringId.SelfBilledApprovalNo), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("RoundingMethod", Localizer.GetString(PurchaseInvoiceColumnStringId.RoundingMethod), DocumentAuditTrail.ColumnType.DocumentRoundingMethod);

            // The remark columns use the captions configured for PI documents instead of fixed
            // localized labels.
            RemarkNameEntity rn = RemarkName.Create(dbSetting).GetRemarkName("PI");
            map.AddColumn("Remark1", rn.GetRemarkName(1), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("Remark2", rn.GetRemarkName(2), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("Remark3", rn.GetRemarkName(3), DocumentAuditTrail.ColumnType.String);
            map.AddColumn("Remark4", rn.GetRemarkName(4), DocumentAuditTrail.ColumnType.String);




            AuditColumnMap detailMap = new AuditColumnMap(Localizer.GetString(PurchaseInvoiceDetailColumnStringId.Detail), ds.Tables["Detail"]);
            detailMap.AddColumn("ItemCode", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("UOM", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("Description", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("Location", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.Location), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("BatchNo", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("ProjNo", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("DeptNo", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("OurPONo", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.OurPONo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("OurPODate", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.OurPODate), DocumentAuditTrail.ColumnType.Date);
            detailMap.AddColumn("DeliveryDate", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.DeliveryDate), DocumentAuditTrail.ColumnType.Date);
            detailMap.AddColumn("EstimatedDeliveryDate", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.EstimatedDeliveryDate), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("PostToStockDate", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.PostToStockDate), DocumentAuditTrail.ColumnType.Date);
            detailMap.AddColumn("Qty", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            detailMap.AddColumn("FOCQty", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            detailMap.AddColumn("UnitPrice", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.UnitCost), DocumentAuditTrail.ColumnType.UnitCost);
            detailMap.AddColumn("Discount", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.Discount), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("TaxType", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.TaxType), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("TaxRate", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            detailMap.AddColumn("SubTotal", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.SubTotal), DocumentAuditTrail.ColumnType.Amount);
            detailMap.AddColumn("Transferable", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.Transferable), DocumentAuditTrail.ColumnType.Boolean);
            detailMap.AddColumn("PrintOut", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.Print), DocumentAuditTrail.ColumnType.Boolean);
            detailMap.AddColumn("FromDocType", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.FromDocType), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("FromDocNo", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.FromDocNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("ForConsignment", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.PostToConsignment), DocumentAuditTrail.ColumnType.Boolean);
            detailMap.AddColumn("AccNo", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.AccountNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("UserUOM", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.UserUOM), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("SerialNoList", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.SerialNoList), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("ForeignCharges", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.ForeignCharges), DocumentAuditTrail.ColumnType.Amount);
            detailMap.AddColumn("LocalCharges", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.LocalCharges), DocumentAuditTrail.ColumnType.Amount);
            detailMap.AddColumn("Duty", Localizer.GetString(PurchaseInvoiceDetailColumnStringId.Duty), DocumentAuditTrail.ColumnType.Amount);


            DocumentAuditTrail docAudit = new DocumentAuditTrail(dbSetting, "PI");
            string remark = "";

            // BuildAuditLog returns the change text and also fills remark through the ref
            // parameter.
            string modified = docAudit.BuildAuditLog(map, detailMap, eventType, ref remark);

			// Creation events get no extra GL text; for updates and deletes the GL details are
			// added next.
			if (eventType != AuditTrail.EventType.Create)
			{
				// When an AP invoice was deleted during this save, its document number and GL
				// transaction ID are appended after the existing remark.
				if (myDeletedAPInvoiceDocNo != "")
				{
					remark = string.Format("{0}\r\n\r\n{1}: {2}\r\n{3}: {4}", 
						remark, 
						Localizer.GetString(PurchaseInvoiceColumnStringId.DeleteAPInvoice), myDeletedAPInvoiceDocNo,
						Localizer.GetString(PurchaseInvoiceColumnStringId.GLTransactionID), myGLTrxID.ToString());
				}
				else if (myGLTrxID != DBNull.Value)
				{
					remark = string.Format("{0}: {1} to {2}\r\n{3}",
						Localizer.GetString(PurchaseInvoiceColumnStringId.GLTransactionID), DBNull.Value, myGLTrxID.ToString(),
						remark);
				}
			}

            long docKey;

            // A deleted row only exposes its original values, so the key is read from the Original
            // version.
            if (dr.RowState == DataRowState.Deleted)
            {
                docKey = Convert.ToInt64(dr["DocKey", DataRowVersion.Original]);
            }
            else
            {
                docKey = Convert.ToInt64(dr["DocKey"]);
            }

            AuditTrail.Log(dbSetting, "PI", docKey, eventType, modified, remark);

            if (eventType == AuditTrail.EventType.Create)
            {
				string logHead = Localizer.GetString(PurchaseInvoiceString.CreateNewPurchaseInvoice,myUserAuthentication.LoginUserID, dr["DocNo"].ToString());
                Activity.Log(myDBSetting, "PI", docKey, 0, logHead, remark);
            }
            else if (eventType == AuditTrail.EventType.Update)
            {
                // Update events reach the activity stream only when the audit produced a remark;
                // creates and deletes are always logged. Updates and deletes show the original
                // document number, so a renumbered invoice is logged under its old number.
                if(remark.Length > 0)
                {
					string logHead = Localizer.GetString(PurchaseInvoiceString.UpdatedPurchaseInvoice, myUserAuthentication.LoginUserID, dr["DocNo", DataRowVersion.Original].ToString());
                    Activity.Log(myDBSetting, "PI", docKey, 0, logHead, remark);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete)
            {
				string logHead = Localizer.GetString(PurchaseInvoiceString.DeletedPurchaseInvoice, myUserAuthentication.LoginUserID, dr["DocNo", DataRowVersion.Original].ToString());
                Activity.Log(myDBSetting, "PI", docKey, 0, logHead, remark);
            }
        }

        /// <summary>
        /// Mirrors the invoice into the AP ledger as an AP invoice, which carries the GL posting.
        /// Posting happens only when the document date is inside the fiscal data range and PostToGL
        /// is on; otherwise the linked AP invoice and payment are deleted. A newly created AP
        /// invoice's key is written into the Master row's ReferDocKey, so the Master row must be
        /// saved after this call.
        /// </summary>
        protected void PostToGL(DataSet ds, DBSetting newDBSetting, PurchaseInvoice purchaseInvoice)
        {

            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            DataRow masterRow = masterTable.Rows[0];
            DateTime docDate = Convert.ToDateTime(masterTable.Rows[0]["DocDate"]);
            // Converts ReferDocKey with the data library's Convert; the checks below treat any
            // value not greater than zero as "no linked AP invoice".
            long referDocKey = Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);

            long referPaymentDocKey = Convert.ToInt64(masterRow["ReferPaymentDocKey"]);
            string creditorCode = masterTable.Rows[0]["CreditorCode"].ToString();
            string userID = masterTable.Rows[0]["LastModifiedUserID"].ToString();

			bool newCreate = false;
			// The audit fields are reset here so a later PostAuditLog only reports what happened
			// during this call.
			myDeletedAPInvoiceDocNo = "";
			myGLTrxID = (DBInt64)DBNull.Value;

			if (docDate >= FiscalYear.ActualDataStartDate && Convert.TextToBoolean(masterRow["PostToGL"]))
			{
				APInvoiceDataAccess apInvoiceDB = APInvoiceDataAccess.Create(newDBSetting);
                APInvoiceEntity apInvoice = null;
                apInvoiceDB.AllowByPassTaxTransSeverity = true;

				// An AP invoice that cannot be found for a stored key is treated as missing, and a
				// new one is created below.
				if (referDocKey > 0)
				{
					try
					{
						apInvoice = apInvoiceDB.GetAPInvoice(referDocKey);
					}
					catch (CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.APInvoiceRecordNotFoundException)
					{
						// pass
						apInvoice = null;
					}
				}

				// A new AP invoice is created when none is linked; a cancelled PI creates its AP
				// invoice already cancelled.
				if (apInvoice == null)
				{
					apInvoice = apInvoiceDB.NewAPInvoice();
					masterRow["ReferDocKey"] = apInvoice.DocKey;
					if (Convert.TextToBoolean(masterRow["Cancelled"]))
					{
						apInvoice.APInvoiceTable.Rows[0]["Cancelled"] = masterRow["Cancelled"];
					}
					newCreate = true;
				}
				else
				{
					bool masterRowCancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
					bool apInvoiceCancelled = apInvoice.Cancelled;

					// When only the cancellation state differs, the AP invoice is cancelled or
					// uncancelled and the method returns at once, without copying any other header
					// or detail changes.
					if (masterRowCancelled != apInvoiceCancelled)
					{
						long refDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);

						if (masterRowCancelled)
						{
							apInvoiceDB.CancelAPInvoice(refDocKey, userID);
						}
						else
						{
							apInvoiceDB.UncancelAPInvoice(refDocKey, userID);
						}

						return;
					}
				}

				// Header fields are copied from the PI master row every time, overwriting what the
				// AP invoice held.
				apInvoice.DocNo = masterRow["DocNo"].ToString();
				apInvoice.SupplierInvoiceNo = masterRow["SupplierInvoiceNo"].ToString();
				apInvoice.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
                apInvoice.DocDate2 = Convert.ToDBDateTime(masterRow["DocDate2"]);
                apInvoice.TaxDate = Convert.ToDBDateTime(masterRow["TaxDate"]);
                apInvoice.CreditorCode = masterRow["CreditorCode"].ToString();
				apInvoice.CurrencyCode = masterRow["CurrencyCode"].ToString();
				apInvoice.CurrencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                apInvoice.ToTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                apInvoice.Description = masterRow["Description"].ToString();
				apInvoice.DisplayTerm = masterRow["DisplayTerm"].ToString();
				apInvoice.Note = masterRow["Note"].ToString();
				apInvoice.PurchaseAgent = masterRow["PurchaseAgent"];
				apInvoice.SourceKey = masterRow["DocKey"];
				apInvoice.SourceType = "PI";

				// The journal type comes from the registry default for AP invoices.
				string journalType = DBRegistry.Create(newDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.APInvoiceJournalTypeID());
				apInvoice.JournalType = journalType.ToString();

                bool inclusiveTax = Convert.TextToBoolean(masterRow["InclusiveTax"]);
                // InclusiveTax is assigned only when its value actually changes.
                if (!apInvoice.InclusiveTax.Equals(inclusiveTax))
                {
                    apInvoice.InclusiveTax = inclusiveTax;
                }

                apInvoice.RoundingMethod = (DocumentRoundingMethod)masterRow["RoundingMethod"];

				// User-defined master fields are copied to the matching AP invoice fields.
				base.PostingMasterUDF("PI", "APInvoice", masterRow, apInvoice.APInvoiceTable.Rows[0]);

				// detail...
				DataTable drTable = base.GeneratePostingToARAPHelperTable(detailTable, packageDetailTable, creditorCode);

				// footer posting
				PostFooterToGL(masterTable, detailTable, drTable, newDBSetting);

				// AP detail lines are rebuilt from scratch on each post instead of being matched
				// to existing lines.
				apInvoice.ClearDetails();

                bool isATMSItem = false;
                bool isISItem = false;
                bool isCASItem = false;

				// AutoValue is off while detail lines are filled and turned back on once they are
				// all added.
				apInvoice.AutoValue = false;

				// Lookup caches for user-defined tables, reused across every detail row of this
				// post.
				Hashtable udt1Cache = new Hashtable();
				Hashtable udt2Cache = new Hashtable();
				Hashtable udt3Cache = new Hashtable();

				// The helper table holds one row per posting line: the line groups built by the
				// base class from detail and package lines, followed by the footer and rounding
				// rows that PostFooterToGL appended.
				foreach (DataRow dr in drTable.Rows)
				{
					APInvoiceDTLEntity apDtl = apInvoice.NewDetail();
					// existingRow is the AP detail row just created, found by its DtlKey; it is
					// the target for the user-defined field copy below.
					DataRow existingRow = apDtl.APInvoiceDTLTable.Rows.Find(apDtl.DtlKey);

					apDtl.AccNo = dr["AccNo"].ToString();
					apDtl.Description = dr["Description"].ToString();
					apDtl.ProjNo = dr["ProjNo"];
					apDtl.DeptNo = dr["DeptNo"];
					apDtl.Amount = Convert.ToDecimal(dr["Amount"]);
					apDtl.TaxType = dr["TaxType"];
					apDtl.TaxRate = Convert.ToDecimal(dr["TaxRate"]);
					apDtl.TaxableAmt = Convert.ToDecimal(dr["TaxableAmt"]);

                    if (dr["TaxPermitNo"] != DBNull.Value)
                    {
                        apDtl.TaxPermitNo = dr["TaxPermitNo"].ToString();
                    }
					apDtl.TaxAdjustment = Convert.ToDecimal(dr["TaxAdjustment"]);
					apDtl.LocalTaxAdjustment = Convert.ToDecimal(dr["LocalTaxAdjustment"]);
                    apDtl.SourceDtlKey = dr["SourceDtlKey"];
                    apDtl.SourceDtlType = dr["SourceDtlType"];
					// The three flags record whether any line with a non-zero amount uses the tax
					// types IS-ATMS, IM-SVC or SRCA; each flag stays set once found.
					if (!isATMSItem)
					{
						if (string.Compare(apDtl.TaxType.ToString(), "IS-ATMS", true) == 0 && apDtl.Amount != 0.0m)
						{
							isATMSItem = true;
						}
					}

					if (!isISItem)
					{
                        if (string.Compare(apDtl.TaxType.ToString(), "IM-SVC", true) == 0 && apDtl.Amount != 0.0m)
						{
							isISItem = true;
						}
					}

					if (!isCASItem)
					{
                        if (string.Compare(apDtl.TaxType.ToString(), "SRCA", true) == 0 && apDtl.Amount != 0.0m)
						{
							isCASItem = true;
						}
					}

					// post udf
					this.PostingDetailUDF("PIDTL", "APInvoiceDTL", dr, existingRow, udt1Cache, udt2Cache, udt3Cache);
				}
				
				apInvoice.AutoValue = true;

				// Journal-entry references stored on the PI document are carried to the AP invoice
				// only when a matching tax line exists.
				if (isATMSItem)
				{
                    apInvoice.ReferATMSJEDocNo = purchaseInvoice.ReferATMSJEDocNo;
                    apInvoice.ReferATMSJEIsNonTaxableSupply = purchaseInvoice.ReferATMSJEIsNonTaxableSupply;
                    apInvoice.ATMSJEDocNoFormat = purchaseInvoice.ATMSJEDocNoFormat;
                }

                // The IM-SVC references are copied only when the AP invoice does not mark its
                // journal as coming from a payment, and only for tax base currency code MYR.
                if (!apInvoice.ReferISJEIsPayment)
                {
                    if (isISItem && myTaxBaseCurrencyCode == "MYR")
                    {
                        apInvoice.ReferISJEDocNo = purchaseInvoice.ReferISJEDocNo;
                        apInvoice.ReferISJEIsNonTaxableSupply = purchaseInvoice.ReferISJEIsNonTaxableSupply;
                        apInvoice.ISJEDocNoFormat = purchaseInvoice.ISJEDocNoFormat;
                    }
                }

                // The SRCA reference is copied under the same payment check, for tax base currency
                // code SGD.
                if (!apInvoice.ReferCAJEIsPayment)
                {
                    if (isCASItem && myTaxBaseCurrencyCode == "SGD")
                    {
                        apInvoice.ReferCAJEDocNo = purchaseInvoice.ReferCAJEDocNo;
                        apInvoice.ISJEDocNoFormat = purchaseInvoice.ISJEDocNoFormat;
                    }
                }

                APInvoiceDB apInvoiceSave = new APInvoiceDB(newDBSetting);
                apInvoiceSave.AllowByPassTaxTransSeverity = true;

                // Saved with tax transaction severity checks bypassed; the change was already
                // confirmed through CheckGLTaxTransAudit.
                apInvoiceSave.Save(apInvoice);

				// The GL transaction ID is kept only for a newly created AP invoice; PostAuditLog
				// uses it for the "to" line.
				if (newCreate)
				{
					myGLTrxID = apInvoice.GLTrxID;
				}
            }
            else
            {
                // Cancelled-date or non-posting invoices remove the linked AP invoice and payment.
                DeleteFromGL(referDocKey, referPaymentDocKey, newDBSetting);
            }
        }

        /// <summary>
        /// Runs the same AP invoice build as PostToGL in memory, without saving, to compute the tax
        /// transaction changes. It merges them with those of the linked AP payment and asks for
        /// confirmation when anything changes. Throws AbortException if the confirmation is
        /// declined, so it must run before the real posting. apPayment may be null, in which case
        /// no payment side is built for the posting case.
        /// </summary>
        protected void CheckGLTaxTransAudit(DataSet ds, APPaymentEntity apPayment, DBSetting dbSetting, PurchaseInvoice purchaseInvoice)
        {
            TaxTransAudit ti = null;
            TaxTransAudit to = null;

            APInvoiceDataAccess apInvoiceDB = APInvoiceDataAccess.Create(dbSetting);
            APPaymentDataAccess apPaymentDB = APPaymentDataAccess.Create(dbSetting);

            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            DataRow masterRow = masterTable.Rows[0];
            DateTime docDate = Convert.ToDateTime(masterTable.Rows[0]["DocDate"]);
            long referDocKey = Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);

            long referPaymentDocKey = Convert.ToInt64(masterRow["ReferPaymentDocKey"]);
            string creditorCode = masterTable.Rows[0]["CreditorCode"].ToString();

            if (docDate >= FiscalYear.ActualDataStartDate && Convert.TextToBoolean(masterRow["PostToGL"]))
            {
                APInvoiceEntity apInvoice = null;

                if (referDocKey > 0)
                {
                    try
                    {
                        apInvoice = apInvoiceDB.GetAPInvoice(referDocKey);
                    }
                    catch (CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.APInvoiceRecordNotFoundException)
                    {
                        // pass
                        apInvoice = null;
                    }
                }

                // A missing AP invoice is simulated with a new entity; its key is used locally
                // only and is not written to the master row here.
                if (apInvoice == null)
                {
                    apInvoice = apInvoiceDB.NewAPInvoice();
                    referDocKey = apInvoice.DocKey;
                    if (Convert.TextToBoolean(masterRow["Cancelled"]))
                    {
                        apInvoice.APInvoiceTable.Rows[0]["Cancelled"] = masterRow["Cancelled"];
                    }
                }
                else
                {
                    bool masterRowCancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
                    bool apInvoiceCancelled = apInvoice.Cancelled;

                    // Unlike PostToGL, a cancellation change only flips the in-memory Cancelled
                    // flag and then continues to build the whole document.
                    if (masterRowCancelled != apInvoiceCancelled)
                    {
                        long refDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);

                        if (masterRowCancelled)
                        {
                            apInvoice.APInvoiceTable.Rows[0]["Cancelled"] = Convert.BooleanToText(true);
                        }
                        else
                        {
                            apInvoice.APInvoiceTable.Rows[0]["Cancelled"] = Convert.BooleanToText(false);
                        }
                        ti = apInvoiceDB.GetTaxTrans(apInvoice.Data, dbSetting).GetTaxTransAudit();

                    }
                }

                apInvoice.DocNo = masterRow["DocNo"].ToString();
                apInvoice.SupplierInvoiceNo = masterRow["SupplierInvoiceNo"].ToString();
                apInvoice.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
                apInvoice.DocDate2 = Convert.ToDBDateTime(masterRow["DocDate2"]);
                apInvoice.TaxDate = Convert.ToDBDateTime(masterRow["TaxDate"]);
                apInvoice.CreditorCode = masterRow["CreditorCode"].ToString();
                apInvoice.CurrencyCode = masterRow["CurrencyCode"].ToString();
                apInvoice.CurrencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                apInvoice.ToTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                apInvoice.Description = masterRow["Description"].ToString();
                apInvoice.DisplayTerm = masterRow["DisplayTerm"].ToString();
                apInvoice.Note = masterRow["Note"].ToString();
                apInvoice.PurchaseAgent = masterRow["PurchaseAgent"];
                apInvoice.SourceKey = masterRow["DocKey"];
                apInvoice.SourceType = "PI";

                string journalType = DBRegistry.Create(dbSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultJournalType.APInvoiceJournalTypeID());
                apInvoice.JournalType = journalType.ToString();

                bool inclusiveTax = Convert.TextToBoolean(masterRow["InclusiveTax"]);
                if (!apInvoice.InclusiveTax.Equals(inclusiveTax))
                {
                    apInvoice.InclusiveTax = inclusiveTax;
                }

                apInvoice.RoundingMethod = (DocumentRoundingMethod)masterRow["RoundingMethod"];

                // detail...
                DataTable drTable = base.GeneratePostingToARAPHelperTable(detailTable, packageDetailTable, creditorCode);

                // footer posting
                PostFooterToGL(masterTable, detailTable, drTable, dbSetting);

                apInvoice.ClearDetails();

                apInvoice.AutoValue = false;

                bool isATMSItem = false;
                bool isISItem = false;
                bool isCASItem = false;

                foreach (DataRow dr in drTable.Rows)
                {
                    APInvoiceDTLEntity apDtl = apInvoice.NewDetail();
                    DataRow existingRow = apDtl.APInvoiceDTLTable.Rows.Find(apDtl.DtlKey);

                    apDtl.AccNo = dr["AccNo"].ToString();
                    apDtl.Description = dr["Description"].ToString();
                    apDtl.ProjNo = dr["ProjNo"];
                    apDtl.DeptNo = dr["DeptNo"];
                    apDtl.Amount = Convert.ToDecimal(dr["Amount"]);
                    apDtl.TaxType = dr["TaxType"];
                    apDtl.TaxRate = Convert.ToDecimal(dr["TaxRate"]);
                    apDtl.TaxableAmt = Convert.ToDecimal(dr["TaxableAmt"]);

                    if (dr["TaxPermitNo"] != DBNull.Value)
                    {
                        apDtl.TaxPermitNo = dr["TaxPermitNo"].ToString();
                    }
                    apDtl.TaxAdjustment = Convert.ToDecimal(dr["TaxAdjustment"]);
                    apDtl.LocalTaxAdjustment = Convert.ToDecimal(dr["LocalTaxAdjustment"]);
                    apDtl.SourceDtlKey = dr["SourceDtlKey"];
                    apDtl.SourceDtlType = dr["SourceDtlType"];
                    if (!isATMSItem)
                    {
                        if (string.Compare(apDtl.TaxType.ToString(), "IS-ATMS", true) == 0 && apDtl.Amount != 0.0m)
                        {
                            isATMSItem = true;
                        }
                    }

                    if (!isISItem)
                    {
                        if (string.Compare(apDtl.TaxType.ToString(), "IM-SVC", true) == 0 && apDtl.Amount != 0.0m)
                        {
                            isISItem = true;
                        }
                    }

                    if (!isCASItem)
                    {
                        if (string.Compare(apDtl.TaxType.ToString(), "SRCA", true) == 0 && apDtl.Amount != 0.0m)
                        {
                            isCASItem = true;
                        }
                    }
                }

                apInvoice.AutoValue = true;

                if (isATMSItem)
                {
                    apInvoice.ReferATMSJEDocNo = purchaseInvoice.ReferATMSJEDocNo;
                    apInvoice.ReferATMSJEIsNonTaxableSupply = purchaseInvoice.ReferATMSJEIsNonTaxableSupply;
                    apInvoice.ATMSJEDocNoFormat = purchaseInvoice.ATMSJEDocNoFormat;
                }

                if (!apInvoice.ReferISJEIsPayment)
                {
                    if (isISItem && myTaxBaseCurrencyCode == "MYR")
                    {
                        apInvoice.ReferISJEDocNo = purchaseInvoice.ReferISJEDocNo;
                        apInvoice.ReferISJEIsNonTaxableSupply = purchaseInvoice.ReferISJEIsNonTaxableSupply;
                        apInvoice.ISJEDocNoFormat = purchaseInvoice.ISJEDocNoFormat;
                    }
                }

                if (!apInvoice.ReferCAJEIsPayment)
                {
                    if (isCASItem && myTaxBaseCurrencyCode == "SGD")
                    {
                        apInvoice.ReferCAJEDocNo = purchaseInvoice.ReferCAJEDocNo;
                        apInvoice.ISJEDocNoFormat = purchaseInvoice.ISJEDocNoFormat;
                    }
                }

				// The tax audit of the fully built, unsaved AP invoice.
				ti = apInvoiceDB.GetTaxTrans(apInvoice.Data, dbSetting).GetTaxTransAudit();
            }
            else
            {
                // When the invoice will not be posted, the audit covers the tax entries that
                // removing the AP invoice and the AP payment would take out.
                ti = apInvoiceDB.GetRemovedTaxTrans(referDocKey, dbSetting).GetTaxTransAudit();
				to = apPaymentDB.GetRemovedTaxTrans(referPaymentDocKey, dbSetting).GetTaxTransAudit();
            }

			// The payment side is simulated only on the posting path (to is still null), when a
			// payment entity was given, the invoice has a linked AP invoice key and the master row
			// holds a payment key.
			if (to == null && apPayment != null && referDocKey != 0 && masterRow["ReferPaymentDocKey"] != DBNull.Value)
			{
				APPaymentEntity apPayment2 = null;
				// If the payment cannot be loaded for any reason, a new payment tied to this PI is
				// simulated instead.
				try
				{
					apPayment2 = apPaymentDB.GetAPPayment(referPaymentDocKey);
				}
				catch
				{
					apPayment2 = apPaymentDB.NewAPPayment();
					apPayment2.SourceKey = Convert.ToInt64(masterRow["DocKey"]);
					apPayment2.SourceType = "PI";
				}

				CopyAPPayment(apPayment, apPayment2);

				apPayment2.Description = Localizer.GetString(PurchaseInvoiceString.PaymentFromPurchaseInvoice,
					masterRow["DocNo"].ToString());

				// A new payment takes the PI number when the registry option for that is on, as
				// SaveAPPayment does.
				if (apPayment2.DocNo.ToString() == "<<New>>" &&
					DBRegistry.Create(dbSetting).GetBoolean(new PurhcaseInvoicePVNoFollowPINo()))
				{
					apPayment2.DocNo = masterRow["DocNo"].ToString();
				}

				to = apPaymentDB.GetTaxTrans(apPayment2.Data, dbSetting).GetTaxTransAudit();
			}

			// Invoice and payment audits are merged into one list with a single severity for the
			// confirmation event.
			TaxTransAudit taxTransAudit = TaxTransCommand.Create(dbSetting).MergeTaxTransAudit(ti, to);

			DataTable dtTaxTransAuditDtl = taxTransAudit.TaxTransAuditDtlTable;
			TaxTransSeverity taxTransServerity = taxTransAudit.TaxTransSeverity;

			if (dtTaxTransAuditDtl != null && dtTaxTransAuditDtl.Rows.Count > 0)
			{
				// The event lets the user accept or reject the tax changes; rejection aborts the
				// whole save.
				if (!base.DoConfirmChangeTaxTransFormEvent(dtTaxTransAuditDtl, taxTransServerity))
				{
					throw new AbortException();
				}
			}

        }

        /// <summary>
        /// Confirmation step for removing the AP invoice and AP payment. It shows the tax entries
        /// their removal would take out and throws AbortException if the user declines.
        /// </summary>
        protected void CheckRemovedGLTaxTransAudit(long docKey, long referPaymentDocKey, DBSetting dbSetting)
        {
            APInvoiceDataAccess apInvoiceDB = APInvoiceDataAccess.Create(dbSetting);
            APPaymentDataAccess apPaymentDB = APPaymentDataAccess.Create(dbSetting);

            TaxTransAudit ti = apInvoiceDB.GetRemovedTaxTrans(docKey, dbSetting).GetTaxTransAudit();
            TaxTransAudit to = apPaymentDB.GetRemovedTaxTrans(referPaymentDocKey, dbSetting).GetTaxTransAudit();

			TaxTransAudit taxTransAudit = TaxTransCommand.Create(dbSetting).MergeTaxTransAudit(ti, to);

			DataTable dtTaxTransAuditDtl = taxTransAudit.TaxTransAuditDtlTable;
			TaxTransSeverity taxTransServerity = taxTransAudit.TaxTransSeverity;

			if (dtTaxTransAuditDtl != null && dtTaxTransAuditDtl.Rows.Count > 0)
			{
				if (!base.DoConfirmChangeTaxTransFormEvent(dtTaxTransAuditDtl, taxTransServerity))
				{
					throw new AbortException();
				}
			}
        }

        /// <summary>
        /// Appends posting rows for the document footers and the rounding adjustment to the
        /// posting-line table built by GeneratePostingToARAPHelperTable, so they become extra AP
        /// invoice lines.
        /// </summary>
        private void PostFooterToGL(DataTable masterTable, DataTable detailTable, DataTable tempPosTable, DBSetting newDBSetting)
        {
            DataRow masterRow = masterTable.Rows[0];

            // When this registry option is on, footer and rounding rows take the project and
            // department of the first current detail line by Seq; otherwise they stay DBNull.
            bool useFirstDetailProjectDepartmentForFooterPosting = myDBReg.GetBoolean(new UseFirstDetailProjectDepartmentForFooterPosting());
            object myProjNo = DBNull.Value;
            object myDeptNo = DBNull.Value;

            if (useFirstDetailProjectDepartmentForFooterPosting)
            {
                DataRow[] findRows = detailTable.Select("", "Seq", DataViewRowState.CurrentRows);
                if (findRows.Length > 0)
                {
                    myProjNo = findRows[0]["ProjNo"];
                    myDeptNo = findRows[0]["DeptNo"];
                }
            }

            // A footer is posted only when it is enabled, set to post to GL, and its amount or tax
            // is non-zero. TaxableAmt is set to the footer amount.
            if (myFooter.PurchaseFooter1.Enable && myFooter.PurchaseFooter1.PostToGL)
            {
                // Footer 1 amount and tax are rounded to currency precision; footers 2 and 3 below
                // are read as stored.
                decimal footAmt = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(masterRow["Footer1Amt"]);
                decimal footTax = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(masterRow["Footer1Tax"]);
                if (footAmt != 0 || footTax != 0)
                {
                    DataRow drNew = tempPosTable.NewRow();
                    drNew["AccNo"] = myFooter.PurchaseFooter1.AccNo;
                    drNew["Amount"] = footAmt;
                    drNew["Description"] = myFooter.PurchaseFooter1.Caption;
                    drNew["TaxType"] = masterRow["Footer1TaxType"];
                    drNew["TaxRate"] = masterRow["Footer1TaxRate"];
                    drNew["TaxableAmt"] = footAmt;
                    drNew["ProjNo"] = myProjNo;
                    drNew["DeptNo"] = myDeptNo;
                    tempPosTable.Rows.Add(drNew);
                }
            }

            if (myFooter.PurchaseFooter2.Enable && myFooter.PurchaseFooter2.PostToGL)
            {
                decimal footAmt = Convert.ToDecimal(masterRow["Footer2Amt"]);
                decimal footTax = Convert.ToDecimal(masterRow["Footer2Tax"]);
                if (footAmt != 0 || footTax != 0)
                {
                    DataRow drNew = tempPosTable.NewRow();
                    drNew["AccNo"] = myFooter.PurchaseFooter2.AccNo;
                    drNew["Amount"] = footAmt;
                    drNew["Description"] = myFooter.PurchaseFooter2.Caption;
                    drNew["TaxType"] = masterRow["Footer2TaxType"];
                    drNew["TaxRate"] = masterRow["Footer2TaxRate"];
                    drNew["TaxableAmt"] = footAmt;
                    drNew["ProjNo"] = myProjNo;
                    drNew["DeptNo"] = myDeptNo;
                    tempPosTable.Rows.Add(drNew);
                }
            }

            if (myFooter.PurchaseFooter3.Enable && myFooter.PurchaseFooter3.PostToGL)
            {
                decimal footAmt = Convert.ToDecimal(masterRow["Footer3Amt"]);
                decimal footTax = Convert.ToDecimal(masterRow["Footer3Tax"]);
                if (footAmt != 0 || footTax != 0)
                {
                    DataRow drNew = tempPosTable.NewRow();
                    drNew["AccNo"] = myFooter.PurchaseFooter3.AccNo;
                    drNew["Amount"] = footAmt;
                    drNew["Description"] = myFooter.PurchaseFooter3.Caption;
                    drNew["TaxType"] = masterRow["Footer3TaxType"];
                    drNew["TaxRate"] = masterRow["Footer3TaxRate"];
                    drNew["TaxableAmt"] = footAmt;
                    drNew["ProjNo"] = myProjNo;
                    drNew["DeptNo"] = myDeptNo;
                    tempPosTable.Rows.Add(drNew);
                }
            }
            // When rounding adjustment is on, a rounding account must be configured; an empty
            // account throws even when the adjustment amount is zero.
            if (Convert.TextToBoolean(masterRow["IsRoundAdj"]))
            {
                String acct = myDBReg.GetString(new RoundingAdjustmentAccountID());
                decimal roundAdj = Convert.ToDecimal(masterTable.Rows[0]["RoundAdj"]);
                if (acct == "")
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(
                    Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_InvalidRoundAdjAccount));

                if (roundAdj != 0.00m)
                {
                    DataRow drNew = tempPosTable.NewRow();
                    drNew["AccNo"] = acct;
                    drNew["Amount"] = roundAdj;
                    drNew["Description"] = "Rounding Adjustment";
                    // With mandatory tax types, the rounding line is given tax type OP at rate 0.
                    if (MustSpecifyTaxType)
                    {
                        drNew["TaxType"] = "OP";
                        drNew["TaxRate"] = 0;
                    }
                    drNew["TaxableAmt"] = roundAdj;
                    drNew["ProjNo"] = myProjNo;
                    drNew["DeptNo"] = myDeptNo;
                    tempPosTable.Rows.Add(drNew);
                }

            }

        }

        /// <summary>
        /// Removes the AP payment and then the AP invoice linked to a PI, recording the deleted
        /// invoice's number and GL transaction ID for the audit log. A key of zero or below means
        /// nothing is linked and returns immediately. Records that are already gone are tolerated;
        /// other deletion failures are rethrown.
        /// </summary>
        protected void DeleteFromGL(long docKey, long referPaymentDocKey, DBSetting newDBSetting)
        {
            if (docKey <= 0)
            {
                return;
            }

            // try to remove apinvoice
            APInvoiceDataAccess apInvoiceDB = APInvoiceDataAccess.Create(newDBSetting);

			// Reset so the audit only reports a deletion made by this call.
			myDeletedAPInvoiceDocNo = "";
			myGLTrxID = (DBInt64)DBNull.Value;

            apInvoiceDB.AllowByPassTaxTransSeverity = true;
            try
            {
                try
                {
                    // The payment is deleted before the invoice.
                    if (referPaymentDocKey > 0)
                    {
                        APPaymentDataAccess apPaymentDB = APPaymentDataAccess.Create(newDBSetting);
                        apPaymentDB.AllowByPassTaxTransSeverity = true;
                        apPaymentDB.DeleteAPPayment(referPaymentDocKey, myUserAuthentication.LoginUserID);
                    }
                }
                catch (CYDETOR.TelroNex.ARAP.APPayment.Exceptions.DeleteAPPaymentException ex)
                {
                    // A payment deletion error is ignored only when its error collection contains
                    // a not-found error; any other failure is rethrown.
                    IDictionaryEnumerator iDE = ex.Error.GetEnumerator();
                    bool bHandled = false;
                    while (iDE.MoveNext())
                    {
                        if (iDE.Value is CYDETOR.TelroNex.ARAP.APPayment.Exceptions.APPaymentRecordNotFoundException)
                        {
                            bHandled = true;
                        }
                    }
                    if (!bHandled)
                    {
                        throw;
                    }
                }
                catch (CYDETOR.TelroNex.ARAP.APPayment.Exceptions.APPaymentRecordNotFoundException)
                {
                }

				// The number and GL ID are read before deletion, since they cannot be read
				// afterwards; a failed lookup leaves the fields at their reset values.
				try
				{
					// get doc no first
					APInvoiceEntity apInvoice = apInvoiceDB.GetAPInvoice(docKey);
					myDeletedAPInvoiceDocNo = apInvoice.DocNo;
					myGLTrxID = apInvoice.GLTrxID;
				}
				catch
				{
				}

				apInvoiceDB.DeleteAPInvoice(docKey);
            }
            catch (CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.APInvoiceRecordNotFoundException)
            {
            }
            catch (CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.DeleteAPInvoiceException ex)
            {
                IDictionaryEnumerator iDE = ex.Error.GetEnumerator();
                bool bHandled = false;
                while (iDE.MoveNext())
                {
                    if (iDE.Value is CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.APInvoiceRecordNotFoundException)
                    {
                        bHandled = true;
                    }
                }
                // The same not-found rule applies to the AP invoice deletion error.
                if (bHandled)
                {
                    return;
                }
                throw ex;
            }
        }

		/// <summary>
		/// Records each current detail line and each current package child line in the item price
		/// history for this PI, or removes the history when the document date is before the fiscal
		/// data range. Deleted rows are excluded by the CurrentRows filter. The master Guid is cast
		/// directly, so it must not be DBNull.
		/// </summary>
		protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
		{
            DataTable dtDetail = ds.Tables["Detail"];
			DataRow drM = ds.Tables["Master"].Rows[0];
            DataTable dtPackageDetail = ds.Tables["PackageDetail"];

			DateTime docDate = Convert.ToDateTime(drM["DocDate"]);
			long docKey = Convert.ToInt64(drM["DocKey"]);

			if (docDate >= FiscalYear.ActualDataStartDate)
			{
				PriceHistoryTrans trans = new PriceHistoryTrans("PI", docKey);

				foreach (DataRow d in dtDetail.Select("", "Seq", DataViewRowState.CurrentRows))
				{
					long dtlKey = Convert.ToInt64(d["DtlKey"]);

					// Top-level lines pass their PackageDocKey and leave the parent-line argument
					// DBNull.
					trans.Add(dtlKey,
						drM["CreditorCode"],
						drM["DocNo"].ToString(),
						docDate,
						drM["PurchaseAgent"],
						d["Description"],
						d["FurtherDescription"],
						d["ItemCode"],
						d["UOM"],
						d["Location"],
						d["BatchNo"],
						d["ProjNo"],
						d["DeptNo"],
						d["Qty"],
						d["Rate"],
						d["SmallestQty"],
						d["FOCQty"],
						d["UnitPrice"],
						d["Discount"],
						d["TaxType"],
						d["SubTotal"],
						drM["BranchCode"],
						Convert.ToDecimal(drM["CurrencyRate"]),
                        Convert.TextToBoolean(drM["Cancelled"]),
                        d["PackageDocKey"],
                        DBNull.Value,
                        DBNull.Value,
                        (System.Guid)(drM["Guid"]),
                        d["TaxRate"]);
                }

                foreach (DataRow d in dtPackageDetail.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = Convert.ToInt64(d["DtlKey"]);

                    // Package child lines pass DBNull for PackageDocKey and their ParentDtlKey
                    // instead.
                    trans.Add(dtlKey,
                        drM["CreditorCode"],
                        drM["DocNo"].ToString(),
                        docDate,
                        drM["PurchaseAgent"],
                        d["Description"],
                        d["FurtherDescription"],
                        d["ItemCode"],
                        d["UOM"],
                        d["Location"],
                        d["BatchNo"],
                        d["ProjNo"],
                        d["DeptNo"],
                        d["Qty"],
                        d["Rate"],
                        d["SmallestQty"],
                        d["FOCQty"],
                        d["UnitPrice"],
                        d["Discount"],
                        d["TaxType"],
                        d["SubTotal"],
                        drM["BranchCode"],
                        Convert.ToDecimal(drM["CurrencyRate"]),
                        Convert.TextToBoolean(drM["Cancelled"]),
                        DBNull.Value, d["ParentDtlKey"],
                        DBNull.Value,
                        (System.Guid)(drM["Guid"]),
                        d["TaxRate"]);
                }

                PriceHistoryCommand histCommand = PriceHistoryCommand.Create(newDBSetting);
				// The collected history rows are saved in one call.
				histCommand.Add(trans);
			}
			else
			{
				DeleteFromIPHIST(docKey, newDBSetting);
			}
		}

		/// <summary>
		/// Removes every price history entry recorded for PI with this key.
		/// </summary>
		protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
		{
			PriceHistoryCommand histCommand = PriceHistoryCommand.Create(newDBSetting);
			histCommand.Remove("PI", dockey);
		}
		#endregion Post Methods

		/// <summary>
		/// Keeps one supplier consignment document in step with the invoice lines marked
		/// ForConsignment, and writes its key to the master row's CSGNDocKey. With no such lines,
		/// an existing consignment is deleted. With such lines, it is updated or created and saved.
		/// A document date before the fiscal data range deletes any linked consignment.
		/// </summary>
		protected void PostToConsignment(DataSet ds, DBSetting dbSetting)
		{
			DataTable dtD = ds.Tables["Detail"];
			DataRow drM = ds.Tables["Master"].Rows[0];
            DataTable dtPackageDetail = ds.Tables["PackageDetail"];

			DateTime docDate = Convert.ToDateTime(drM["DocDate"]);
			if (docDate >= FiscalYear.ActualDataStartDate)
			{
				//find ForConsignment 
				DataRow[] drsFound = dtD.Select(" ForConsignment = 'T' ", "Seq", DataViewRowState.CurrentRows);
				//dont have any item ForConsignment
				//delete SupplierConsignment if already exist
				if (drsFound.Length == 0 && drM["CSGNDocKey"] != DBNull.Value)
				{
					DeleteFromConsignment(Convert.ToInt64(drM["CSGNDocKey"]), dbSetting);
					drM["CSGNDocKey"] = DBNull.Value;
				}
				else if (drsFound.Length != 0)	//have item ForConsignment
				{
					SupplierConsignmentCommand csgnCommand = SupplierConsignmentCommand.Create(dbSetting);
					// An existing linked consignment is opened for editing; a null result means a
					// new one is started.
					SupplierConsignment.SupplierConsignment csgn = csgnCommand.Edit(Convert.ToInt64(drM["CSGNDocKey"]));
					//csgn not exist - create new csgn
					if (csgn == null)
					{
						csgn = csgnCommand.AddNew();
					}

					// When the invoice's cancellation flag was just toggled and the consignment
					// already has the new state, nothing more is done.
					if (drM.RowState == DataRowState.Modified
						 && Convert.TextToBoolean(drM["Cancelled", DataRowVersion.Original]) != Convert.TextToBoolean(drM["Cancelled", DataRowVersion.Current])
						 && csgn.Cancelled == Convert.TextToBoolean(drM["Cancelled", DataRowVersion.Current]))
					{
						return;
					}

					csgn.SourceKey = Convert.ToInt64(drM["DocKey"]);
					csgn.SourceType = "PI";
					csgn.Attention = Convert.ToDBString(drM["Attention"]);
					// The cancellation state is copied onto the consignment header together with
					// the other header fields.
					csgn.DataTableMaster.Rows[0]["Cancelled"] = drM["Cancelled"];
					csgn.DocDate = Convert.ToDBDateTime(drM["DocDate"]);
					csgn.CreditorCode = Convert.ToDBString(drM["CreditorCode"]);
					csgn.CreditorName = Convert.ToDBString(drM["CreditorName"]);
					csgn.BranchCode = Convert.ToDBString(drM["BranchCode"]);
					csgn.Description = Localizer.GetString(PurchaseInvoiceString.PostFromPurchaseInvoice, drM["DocNo"].ToString());
					csgn.Fax1 = Convert.ToDBString(drM["Fax1"]);
					csgn.InvAddr1 = Convert.ToDBString(drM["InvAddr1"]);
					csgn.InvAddr2 = Convert.ToDBString(drM["InvAddr2"]);
					csgn.InvAddr3 = Convert.ToDBString(drM["InvAddr3"]);
					csgn.InvAddr4 = Convert.ToDBString(drM["InvAddr4"]);
					csgn.Note = Convert.ToDBString(drM["Note"]);
					csgn.Phone1 = Convert.ToDBString(drM["Phone1"]);
					csgn.Remark1 = Convert.ToDBString(drM["Remark1"]);
					csgn.Remark2 = Convert.ToDBString(drM["Remark2"]);
					csgn.Remark3 = Convert.ToDBString(drM["Remark3"]);
					csgn.Remark4 = Convert.ToDBString(drM["Remark4"]);
					csgn.PurchaseAgent = Convert.ToDBString(drM["PurchaseAgent"]);
					csgn.SupplierDONo = Convert.ToDBString(drM["SupplierDONo"]);

					// These flags are only filled when the consignment master row was modified;
					// otherwise both stay false and are treated as equal.
					bool exsitsCancel = false, currentCancel = false;
					if (csgn.DataTableMaster.Rows[0].RowState == DataRowState.Modified)
					{
						exsitsCancel = Convert.TextToBoolean(Convert.TextToBoolean(drM["Cancelled", DataRowVersion.Original]));
						currentCancel = Convert.TextToBoolean(Convert.TextToBoolean(drM["Cancelled", DataRowVersion.Current]));
					}
				
					// Unless the invoice's cancellation flag changed, all consignment detail lines
					// are removed and rebuilt from the ForConsignment lines. On a cancellation
					// change the details are left as they are.
					if (exsitsCancel == currentCancel)
					{
						//delete all item in csng detail
						foreach (DataRow drCD in csgn.DataTableDetail.Rows)
						{
							if (drCD.RowState != DataRowState.Deleted)
							{
								drCD.Delete();
							}
						}

						CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper snHelper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(dbSetting);
						DataRow drDtl = null;
						foreach (DataRow dr in drsFound)
						{
							SupplierConsignment.SupplierConsignmentDetail csgnD = csgn.AddDetail();
							csgnD.DeptNo = Convert.ToDBString(dr["DeptNo"]);
							csgnD.Description = Convert.ToDBString(dr["Description"]);
							csgnD.FurtherDescription = Convert.ToDBString(dr["FurtherDescription"]);
							csgnD.ItemCode = Convert.ToDBString(dr["ItemCode"]);
							csgnD.Location = Convert.ToDBString(dr["Location"]);
							csgnD.BatchNo = Convert.ToDBString(dr["BatchNo"]);
							csgnD.ProjNo = Convert.ToDBString(dr["ProjNo"]);
							csgnD.Qty = Convert.ToDecimal(dr["Qty"]);
							csgnD.UOM = Convert.ToDBString(dr["UOM"]);
							csgnD.UnitPrice = Convert.ToDBDecimal(dr["UnitPrice"]);
							csgnD.Discount = Convert.ToDBString(dr["Discount"]);

							// Serial numbers of the source line are copied to the new consignment
							// line, matched on the PI line's DtlKey.
							foreach (DataRow drSN in ds.Tables["SerialNoTrans"].Select("DtlKey = " + dr["DtlKey"].ToString()))
							{
								drDtl = csgn.AddSerialNoDetail(csgnD.DtlKey);
								drDtl["FromSerialNo"] = drSN["FromSerialNo"];
								drDtl["ToSerialNo"] = drSN["ToSerialNo"];

								// A blank ToSerialNo means a single serial number, so the count is
								// 1; otherwise the count is computed from the range.
								if (drDtl["ToSerialNo"].ToString().Trim().Length == 0)
								{
									drDtl["count"] = 1;
								}
								else
								{
									drDtl["count"] = CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GetCount(drSN["FromSerialNo"].ToString(), drSN["ToSerialNo"].ToString(), true);
								}

								drDtl["ItemCode"] = drSN["ItemCode"];

                                drDtl["ManufacturedDate"] = drSN["ManufacturedDate"];
                                drDtl["ExpiryDate"] = drSN["ExpiryDate"];
                                drDtl["LastSalesDate"] = drSN["LastSalesDate"];
                                drDtl["Remarks"] = drSN["Remarks"];
                                drDtl["Cancelled"] = drSN["Cancelled"];
							}
						}
					}

					DBRegistry dbReg =  DBRegistry.Create(myDBSetting);
					// The consignment takes the PI document number when this registry option is
					// on; otherwise it is numbered by the configured format name.
					if(dbReg.GetBoolean(new UsePurchaseDocumentNoPostToConsignment()))
					{
						csgn.DocNo = drM["DocNo"].ToString();
						csgn.Save();
					}
					else
					{
                        csgn.DocNoFormatName = dbReg.GetString(new SalesPostToConsignmentDocNoFormatName());

						csgn.Save();
					}

					// The saved consignment's key is kept on the PI master row, which is saved
					// afterwards.
					drM["CSGNDocKey"] = csgn.DocKey;
				}
			}
            else
            {
                if (drM["CSGNDocKey"] != DBNull.Value)
                {
                    DeleteFromConsignment(Convert.ToInt64(drM["CSGNDocKey"]), dbSetting);
                }
                drM["CSGNDocKey"] = DBNull.Value;
            }

        }

		/// <summary>
		/// Deletes a supplier consignment by key; a concurrency conflict during the delete is
		/// ignored.
		/// </summary>
		protected void DeleteFromConsignment(long docKey, DBSetting dbSetting)
		{
			try
			{
				SupplierConsignmentCommand.Create(dbSetting).Delete(docKey);
			}
			catch (DBConcurrencyException)
			{
				// pass
			}
		} 

		/// <summary>
		/// Saves the serial numbers of all detail and package child lines through the serial number
		/// helper. Nothing happens without detail lines or serial rows. When PostToStock is off,
		/// the serial numbers are deleted instead. When the cancellation flag was just toggled,
		/// saving is skipped; CancelUncancelSerialNo covers that case.
		/// </summary>
		protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
		{
			DataTable dtD = ds.Tables["Detail"];
			DataTable dtSN = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

			if (dtD.Rows.Count == 0)
			{
				return;
			}

			if (dtSN.Rows.Count == 0)
			{
				return;
			}

			DataRow dr = ds.Tables["Master"].Rows[0];

			if (!Convert.TextToBoolean(dr["PostToStock"]))
			{
				DeleteSerialNo(ds, newDBSetting);
				return;
			}

			if (dr.RowState == DataRowState.Modified){
				if(Convert.TextToBoolean(dr["Cancelled", DataRowVersion.Original]) != Convert.TextToBoolean(dr["Cancelled", DataRowVersion.Current])){
					return;
				}
			}

			long dKey = Convert.ToInt64(dr["DocKey"]);
			CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper helper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "PI");
			// Every row is passed, whatever its state; the helper receives the master row, the
			// line and the whole serial table.
			foreach (DataRow drD in dtD.Rows)
			{
				helper.SaveSerialNo(dr, drD, dtSN);
			}

            foreach (DataRow packageDr in packageDetailTable.Rows)
            {
                helper.SaveSerialNo(dr, packageDr, dtSN);
            }
		}

		/// <summary>
		/// Applies a cancel or uncancel to the serial numbers of every detail and package child
		/// line, passing each line's ForConsignment flag. Nothing happens without detail lines or
		/// serial rows.
		/// </summary>
		protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
		{
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialTable = ds.Tables["SerialNoTrans"];
            DataRow drM = ds.Tables["Master"].Rows[0];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
		
			if(detailTable.Rows.Count == 0){
				return;
			}

			if(serialTable.Rows.Count == 0){
				return;
			}

			CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper helper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "PI");
			foreach (DataRow dr in detailTable.Rows)
			{
				helper.CancellationSN(dr, serialTable, isCancelled, Convert.TextToBoolean(dr["ForConsignment"]));
			}

            foreach (DataRow dr in packageDetailTable.Rows)
            {
                helper.CancellationSN(dr, serialTable, isCancelled, Convert.TextToBoolean(dr["ForConsignment"]));
            }		
		}

		/// <summary>
		/// Removes the serial numbers of every detail and package child line.
		/// </summary>
		protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
		{
			DataTable detailTable = ds.Tables["Detail"];
			DataTable serialTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
		
			if(detailTable.Rows.Count == 0 || serialTable.Rows.Count == 0){
				return;
			}

			DataRow drM = ds.Tables["Master"].Rows[0];
			// A master row that was only added in memory has nothing saved yet, and its Original
			// version cannot be read, so it returns early.
			if(drM.RowState == DataRowState.Added){
				return;
			}

			// The cancellation state as last saved is passed to the helper.
			bool canceled = Convert.TextToBoolean(drM["Cancelled", DataRowVersion.Original]);
			long dKey = Convert.ToInt64(drM["DocKey"]);
			CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper helper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "PI");
			foreach (DataRow dr in detailTable.Rows)
			{
				helper.DeleteSN(dKey, dr, serialTable, canceled, true, Convert.TextToBoolean(dr["ForConsignment"]));
			}

            foreach (DataRow packageDr in packageDetailTable.Rows)
            {
                helper.DeleteSN(dKey, packageDr, serialTable, canceled, true, Convert.TextToBoolean(packageDr["ForConsignment"]));
            }
		}

		/// <summary>
		/// Returns true only when the master row links both an AP invoice and an AP payment and
		/// that payment can be loaded; any load failure counts as no payment.
		/// </summary>
		public bool CheckPurchaseInvoiceHasPayment(DataSet ds, DBSetting dbSetting)
		{
			DataRow dr = ds.Tables["Master"].Rows[0];

			APPaymentEntity apPayment = null;

			if((dr["ReferDocKey"] == DBNull.Value)){
				return false;
			}

			if((dr["ReferPaymentDocKey"] == DBNull.Value)){
				return false;
			}
			
			long refPaymentDocKey = Convert.ToInt64(dr["ReferPaymentDocKey"]);
			APPaymentDataAccess apPaymentDB = APPaymentDataAccess.Create(dbSetting);

			if (apPayment == null)
			{
				try
				{
					apPayment = apPaymentDB.GetAPPayment(refPaymentDocKey);
				}
				catch
				{
				}
			}

			if (apPayment == null)
			{
				return false;
			}

			return true;
		}


        /// <summary>
        /// Returns true when the payments would exceed the invoice total. invValue is the new
        /// payment's amount. apValue is the amount already paid on the linked AP invoice, less what
        /// the linked payment contributes, floored at zero. Example: AP invoice paid 300, linked
        /// payment 200, so apValue is 100; a new payment of 250 gives 350, and a FinalTotal of 330
        /// returns true. Failures to load either record are ignored and leave the value at 0.
        /// </summary>
        public bool CheckPaymentOverPay(DataSet ds, APPaymentEntity apPayment, DBSetting dbSetting)
        {
            if (ds == null)
            {
                throw new ArgumentNullException();
            }

            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            decimal apValue = 0.0m, invValue = 0.0m;

            try
            {
                long refDocKey = Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);
                APInvoiceEntity apInv = APInvoiceDataAccess.Create(dbSetting).GetAPInvoice(refDocKey);
                if (apInv != null)
                {
                    apValue = apInv.PaymentAmt;
                }
            }
            catch
            {
            }

            if (apPayment != null)
            {
                invValue = apPayment.PaymentAmt;
            }

            APPaymentEntity refApPayment = null;

            try
            {

                long refPaymentDocKey = Convert.ToInt64(masterTable.Rows[0]["ReferPaymentDocKey"]);
                // A payment key of -1 means no linked payment, and the lookup is skipped.
                if (refPaymentDocKey != -1)
                {
                    try
                    {
                        refApPayment = APPaymentDataAccess.Create(myDBSetting).GetAPPayment(refPaymentDocKey);
                    }
                    catch
                    {
                    }

                }
                if (refApPayment != null)
                {
                    // If the linked payment is larger than the amount paid on the invoice, the
                    // remainder is treated as 0 rather than going negative.
                    if (refApPayment.PaymentAmt > apValue)
                    {
                        apValue = 0;
                    }
                    else
                    {
                        apValue -= refApPayment.PaymentAmt;
                    }
                }
            }
            catch
            {
            }

            decimal finalTotal = Convert.ToDecimal(masterTable.Rows[0]["FinalTotal"]);

            return finalTotal < (invValue + apValue);
        }

        /// <summary>
        /// Returns the amount that the given payment knocks off against this PI's AP invoice. It
        /// uses the first non-deleted knock-off row for that AP invoice key with document type
        /// "PB". Returns 0 when the master has no AP invoice or payment link, when no payment is
        /// given, or when no such row exists.
        /// </summary>
        protected decimal GetAPInvoiceKnockOffValue(DataSet ds, APPaymentEntity aPayment)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            if ((masterRow["ReferDocKey"] == DBNull.Value))
            {
                return 0.00m;
            }

            if ((masterRow["ReferPaymentDocKey"] == DBNull.Value))
            {
                return 0.00m;
            }

            if (aPayment == null)
            {
                return 0.00m;
            }

            long refDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);

            foreach (DataRow knockRow in aPayment.APPaymentKnockOffTable.Rows)
            {
                if (knockRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                if (Convert.ToInt64(knockRow["KnockOffDocKey"]) == refDocKey && knockRow["KnockOffDocType"].ToString() == "PB")
                {
                    return Convert.ToDecimal(knockRow["Amount"]);
                }
            }

            return 0.00m;
        }

        /// <summary>
        /// Sets the given payment's knock-off against this PI's AP invoice to zero and saves the
        /// payment at once, with tax severity checks bypassed. Nothing happens unless both links
        /// exist and a payment is given.
        /// </summary>
        protected void DeleteAPInvoiceKnockOff(DataSet ds, APPaymentEntity aPayment)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            if ((masterRow["ReferDocKey"] == DBNull.Value))
            {
                return;
            }

            if ((masterRow["ReferPaymentDocKey"] == DBNull.Value))
            {
                return;
            }

            if (aPayment == null)
            {
                return;
            }

            long refDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);

            aPayment.KnockOff("PB", refDocKey, 0m);

            APPaymentDataAccess apPaymentDB = CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess.Create(this.DBSetting);
            apPaymentDB.AllowByPassTaxTransSeverity = true;
            apPaymentDB.SaveAPPayment(aPayment, masterRow["LastModifiedUserID"].ToString());
        }

		/// <summary>
		/// Copies header fields and all payment detail lines from one payment entity onto another
		/// and returns the target. The target's detail lines are cleared first, and the copied
		/// lines get new detail keys. Knock-off rows are not copied; callers set the knock-off
		/// afterwards.
		/// </summary>
		protected APPaymentEntity CopyAPPayment(APPaymentEntity fromEntity, APPaymentEntity toEntity)
		{
			toEntity.CreditorCode = fromEntity.CreditorCode;
			toEntity.CurrencyCode = fromEntity.CurrencyCode;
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

            toEntity.ClearDetails();

			// copy payment details
            foreach (DataRow dr in fromEntity.APPaymentDTLTable.Select("", "Seq ASC"))
			{
                APPaymentDTLEntity dtl = toEntity.NewDetail();
				if (!System.Convert.IsDBNull(dr["PaymentMethod"]))
					dtl.PaymentMethod = dr["PaymentMethod"].ToString();
				if (!System.Convert.IsDBNull(dr["ChequeNo"]))
					dtl.ChequeNo = dr["ChequeNo"].ToString();
				if (!System.Convert.IsDBNull(dr["PaymentBy"]))
					dtl.PaymentBy = dr["PaymentBy"].ToString();
                // The target line's amount includes the withholding tax. Example: PaymentAmt 95
                // with WithholdingTax 5 gives 100.
                if (!System.Convert.IsDBNull(dr["PaymentAmt"]))
                    dtl.PaymentAmt = Convert.ToDecimal(dr["PaymentAmt"]) + Convert.ToDecimal(dr["WithholdingTax"]);
				if (!System.Convert.IsDBNull(dr["BankCharge"]))
					dtl.BankCharge = Convert.ToDecimal(dr["BankCharge"]);

				if (!System.Convert.IsDBNull(dr["BankChargeTaxType"]))
				{
					dtl.BankChargeTaxType = dr["BankChargeTaxType"].ToString();
				}
				else
				{
					dtl.BankChargeTaxType = DBNull.Value;
				}

				if (!System.Convert.IsDBNull(dr["BankChargeTaxRate"]))
				{
					dtl.BankChargeTaxRate = Convert.ToDecimal(dr["BankChargeTaxRate"]);
				}
				if (!System.Convert.IsDBNull(dr["BankChargeTax"]))
				{
					dtl.BankChargeTax = Convert.ToDecimal(dr["BankChargeTax"]);
				}

				if (!System.Convert.IsDBNull(dr["BankChargeTaxRefNo"]))
				{
					dtl.BankChargeTaxRefNo = dr["BankChargeTaxRefNo"].ToString();
				}

				if (!System.Convert.IsDBNull(dr["FloatDay"]))
					dtl.FloatDay = Convert.ToInt32(dr["FloatDay"]);
				if (!System.Convert.IsDBNull(dr["IsRCHQ"]))
					dtl.IsRCHQ = Convert.TextToBoolean(dr["IsRCHQ"]);
				if (!System.Convert.IsDBNull(dr["RCHQDate"]))
					dtl.RCHQDate = dr["RCHQDate"];
				if (!System.Convert.IsDBNull(dr["ToBankRate"]))
					dtl.ToBankRate = Convert.ToDecimal(dr["ToBankRate"]);
				if (!System.Convert.IsDBNull(dr["DepositDocKey"]))
					dtl.DepositDocKey = dr["DepositDocKey"];
                if (!System.Convert.IsDBNull(dr["BankChargeProjNo"]))
                    dtl.BankChargeProjNo = dr["BankChargeProjNo"];
                if (!System.Convert.IsDBNull(dr["BankChargeDeptNo"]))
                    dtl.BankChargeDeptNo = dr["BankChargeDeptNo"];

				// Withholding tax rows are found by the source line's DtlKey and attached to the
				// new line's DtlKey.
				foreach (DataRow rowWithholdingTaxDoc in
					fromEntity.WithholdingTaxDocDTLTable.Select("DtlKey=" + Convert.ToDecimal(dr["DtlKey"])))
				{
                    WithholdingTaxDocDTLEntity withholdingTaxDetail = toEntity.NewWithholdingTaxDetail(dtl.DtlKey);
					if (!System.Convert.IsDBNull(rowWithholdingTaxDoc["PaymentAmt"]))
						withholdingTaxDetail.PaymentAmt = Convert.ToDecimal(rowWithholdingTaxDoc["PaymentAmt"]);
					if (!System.Convert.IsDBNull(rowWithholdingTaxDoc["WithholdingTaxCode"]))
						withholdingTaxDetail.WithholdingTaxCode = rowWithholdingTaxDoc["WithholdingTaxCode"].ToString();
					else
						withholdingTaxDetail.WithholdingTaxCode = DBNull.Value;
					if (!System.Convert.IsDBNull(rowWithholdingTaxDoc["WithholdingTaxRate"]))
						withholdingTaxDetail.WithholdingTaxRate = Convert.ToDecimal(rowWithholdingTaxDoc["WithholdingTaxRate"]);
					if (!System.Convert.IsDBNull(rowWithholdingTaxDoc["WithholdingTax"]))
						withholdingTaxDetail.WithholdingTax = Convert.ToDecimal(rowWithholdingTaxDoc["WithholdingTax"]);
				}

			}

			return toEntity;
		}

        /// <summary>
        /// Saves the AP payment entered on the invoice as the payment linked to it, knocking it off
        /// against the linked AP invoice up to the invoice total. It writes the payment key back
        /// into the master row. Nothing happens without a payment entity or without both link keys
        /// on the master row.
        /// </summary>
        protected void SaveAPPayment(DataSet ds, APPaymentEntity apPayment, DBSetting dbSetting)
        {
            string userId = myUserAuthentication.LoginUserID;

            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            if (apPayment == null)
            {
                return;
            }

            if ((masterRow["ReferDocKey"] == DBNull.Value))
            {
                return;
            }

            if ((masterRow["ReferPaymentDocKey"] == DBNull.Value))
            {
                return;
            }

            APPaymentDataAccess apPaymentDB = APPaymentDataAccess.Create(dbSetting);
            apPaymentDB.AllowByPassTaxTransSeverity = true;

            long refDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);
            decimal finalTotal = Convert.ToDecimal(masterRow["FinalTotal"]);

            long refPaymentDocKey = Convert.ToInt64(masterRow["ReferPaymentDocKey"]);

            APPaymentEntity refAPPayment = null;

            // A payment that cannot be loaded is replaced by a new one tied to this PI.
            try
            {
                refAPPayment = apPaymentDB.GetAPPayment(refPaymentDocKey);
            }
            catch
            {
                refAPPayment = apPaymentDB.NewAPPayment();
                refAPPayment.SourceKey = Convert.ToInt64(masterRow["DocKey"]);
                refAPPayment.SourceType = "PI";
            }

            CopyAPPayment(apPayment, refAPPayment);

            // Amount available for this invoice: the payment total less all its knock-offs, plus
            // whatever it already knocks off against this AP invoice. Example: payment 500,
            // knock-offs 200, of which 100 against this invoice, gives 400.
            decimal diffKnockOff = apPayment.PaymentAmt - apPayment.KnockOffAmt;

            diffKnockOff += GetAPInvoiceKnockOffValue(ds, apPayment);

            // The knock-off is capped at the invoice total: with FinalTotal 350 the example knocks
            // off 350, and with FinalTotal 450 it knocks off 400.
            if (finalTotal > diffKnockOff)
            {
                refAPPayment.KnockOff("PB", refDocKey, diffKnockOff);
            }
            else
            {
                refAPPayment.KnockOff("PB", refDocKey, finalTotal);
            }

            refAPPayment.Description = Localizer.GetString(PurchaseInvoiceString.PaymentFromPurchaseInvoice,
                masterRow["DocNo"].ToString());

            // A payment still numbered "<<New>>" takes the PI number when the registry option for
            // that is on.
            if (refAPPayment.DocNo.ToString() == "<<New>>" &&
                DBRegistry.Create(dbSetting).GetBoolean(new PurhcaseInvoicePVNoFollowPINo()))
            {
                refAPPayment.DocNo = masterRow["DocNo"].ToString();
            }

            apPaymentDB.SaveAPPayment(refAPPayment, userId);
            // The saved payment's key is stored on the master row so later saves update the same
            // payment.
            masterRow["ReferPaymentDocKey"] = refAPPayment.DocKey;
        }
	} 
} 
