/*
 * Builds, navigates and posts goods received note documents kept in the GR master table and the
 * GRDTL detail table, where detail rows with a ParentDtlKey are package contents. Create checks
 * the login and returns the SQL-server subclass, and the document object calls back into this
 * command for loading, saving and the side postings. After a save, a caller runs
 * PostToStockCosting, PostToIPHIST, SaveSerialNo and PostAuditLog on the same DataSet with its
 * Master, Detail, PackageDetail and SerialNoTrans tables. Each posting either writes new
 * transactions or removes the document's old ones. Virtual members here return null or do nothing
 * unless a subclass overrides them.
 */
#region Import Namespace

using System;
using System.Text;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Stock;
using Convert = CYDETOR.Data.Convert;
using EventType = CYDETOR.TelroNex.Common.AuditTrail.EventType;
using ColumnType = CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    public class GoodsReceivedNoteCommand : PurchaseWithStockCommonCommand
	{
		/// <summary>
		/// Loads the master row by key. The two detail queries split GRDTL on ParentDtlKey: null
		/// gives the top-level lines and non-null gives the lines inside a package.
		/// </summary>
		public const string myMasterCommandSQL = " Select * From GR Where DocKey = @DocKey ";
		public const string myDetailCommandSQL = " Select * From GRDTL Where DocKey = @DocKey AND ParentDtlKey is null";
        public const string myPackageDetailCommandSQL = " Select * From GRDTL Where DocKey = @DocKey AND ParentDtlKey is not null";
        
        /// <summary>
        /// Same split as the key-based queries, but looked up by DocNo through a join on GR, with
        /// rows ordered by Seq so lines come back in entry order.
        /// </summary>
        public const string LoadMasterDataSQL = " SELECT * FROM GR WHERE DocNo= @DocNo";
		public const string LoadDetailDataSQL = " SELECT A.* FROM GRDTL A, GR B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND ParentDtlKey is null ORDER BY A.Seq";
        public const string LoadPackageDetailDataSQL = " SELECT A.* FROM GRDTL A, GR B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";

        protected const string LoadAlreadyTransferedRQSQL = " SELECT * FROM RQ WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";
        protected const string LoadAlreadyTransferedPOSQL = " SELECT * FROM PO WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";

        /// <summary>
        /// One instance is created on first use and then shared by every command, because the field
        /// is static.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        /// <summary>
        /// Only stored and returned by the CmdFormStartupSetting property; nothing in this class
        /// reads it.
        /// </summary>
        private CmdFormStartupSetting myCmdFormStartupSetting;

        /// <summary>
        /// Reads the cost-update option for this document type from the registry. Only 0, 1 and 2
        /// are kept; anything else falls back to 0, so a stored 5 or -1 both become 0.
        /// </summary>
        internal GoodsReceivedNoteCommand(DBSetting dbSetting) : base( dbSetting, "GR" )
		{
            myUpdateCostFromPurchaseDocumentOption = myDBReg.GetInt32(new UpdateCostFromGoodsReceivedNote());
            if (myUpdateCostFromPurchaseDocumentOption < 0 || myUpdateCostFromPurchaseDocumentOption > 2)
                myUpdateCostFromPurchaseDocumentOption = 0;
		}

		/// <summary>
		/// The login check runs before any command is built. Only DBServerType.SQL produces an
		/// instance; for other server types the setting's not-supported exception method is called,
		/// and the local variable stays null on that path.
		/// </summary>
		public static GoodsReceivedNoteCommand Create( DBSetting dbSetting )
		{
            UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
            GoodsReceivedNoteCommand goodsReceivedNoteCommand = null;

			if( dbSetting.ServerType == DBServerType.SQL )
				goodsReceivedNoteCommand = new GoodsReceivedNoteCommandSQL( dbSetting );
			else
				dbSetting.ThrowServerTypeNotSupportedException();

            return goodsReceivedNoteCommand;
		}

        /// <summary>
        /// Creates the AsyncDataSetUpdate lazily on the first get and returns that same object on
        /// every later call.
        /// </summary>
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

        public CmdFormStartupSetting CmdFormStartupSetting
        {
            get { return myCmdFormStartupSetting; }
            set { myCmdFormStartupSetting = value; }
        }

		/// <summary>
		/// Name of the settings file that stores this document type's report options.
		/// </summary>
		protected override string GetReportOptionFilename()
		{
			return( "GoodsReceivedNoteReportOption.setting" );
		}

		/// <summary>
		/// Factory hook the base class uses to wrap a loaded DataSet in a GoodsReceivedNote with
		/// the requested action.
		/// </summary>
		protected override InvoicingDocument CreateDocument( DataSet newDataSet, Action action )
		{
			return( new GoodsReceivedNote( this, newDataSet, action ) );
		}

        /// <summary>
        /// Adds a FullTransferred table if the DataSet lacks one, built from the RQ and PO source
        /// types for this GR document key. It reads DocKey from Master row 0, so the master row
        /// must already be present. The Contains check keeps repeated calls from adding the table
        /// twice.
        /// </summary>
        protected override void CheckAndFixDocumentStructure(DataSet ds)
        {
            base.CheckAndFixDocumentStructure(ds);

            if (!ds.Tables.Contains("FullTransferred"))
            {
                DataTable newTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "GR", Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]), new string[2] { "RQ", "PO" });
                newTable.TableName = "FullTransferred";
                ds.Tables.Add(newTable);
            }
        }

		/// <summary>
		/// Each of these virtual members returns null or does nothing at this level; callers get
		/// real results only from a subclass override.
		/// </summary>
		internal virtual DataTable LoadItemUOMData(DataTable detailTable)
		{
			return (null);
		}

        public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema)
        {
            return (null);
        }

        public virtual void BasicSearch(GoodsReceivedNoteCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {

        }

        public virtual void AdvSearch2(GoodsReceivedNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
 
        }

        internal virtual void SaveData(GoodsReceivedNote goodsReceivedNote)
        {
 
        }

		internal virtual void SaveDataForUpdateCNAmt( GoodsReceivedNote goodsReceivedNote )
		{

		}

		internal virtual void SaveDataForUpdateStockCost(GoodsReceivedNote goodsReceivedNote)
		{

		}

        internal virtual DataTable GetRequestQuotationItemQty(object FromDocDtlKey, bool isLoadSchema)
        {
            return (null);
        }

        internal virtual DataTable GetPurchaseOrderItemQty(object FromDocDtlKey, bool isLoadSchema)
        {
            return (null);
        }

        public virtual void OutStandingDocumentListingAdvanceSearch(GoodsReceivedNoteAdvanceCriteria criteria, DataTable table, OutStandingPrintingOption outStandingPrintingOption, string checkEditColumnName)
        {

        }

        public virtual void BasicSearchForOutStandingDocumentListing(GoodsReceivedNoteReportingCriteria criteria, DataTable table, string checkEditColumnName)
        {

        }

        /// <summary>
        /// Fills the TransferFrom columns of one command-table document, but only when both
        /// TransferFrom and TransferFromDetail columns exist. It runs four queries against RQ and
        /// PO and hands each result to UpdateTransferFrom with its source type.
        /// </summary>
        internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey)
        {
            if (cmdTable.Columns.Contains("TransferFrom") && cmdTable.Columns.Contains("TransferFromDetail"))
            {
                string sql;
                DataTable dt;

                sql = "select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey " +
                    "FROM RQ A " +
                    "WHERE A.ToDocType='GR' " +
                        "AND A.ToDocKey=? " +
                    "ORDER BY A.ToDocKey";
                dt = myDBSetting.GetDataTable(sql, false, new object[] { docKey });
                UpdateTransferFrom(cmdTable, dt, "RQ");

                // Second query: line-level transfers, linking GRDTL.FromDocDtlKey to RQDTL.DtlKey.
                // It skips cancelled sources and lines that have a FullTransferOption, and uses
                // DISTINCT so a source document with several copied lines appears once.
                sql = "select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                    "FROM RQ A, RQDTL B, GRDTL C " +
                    "WHERE A.Cancelled='F' " +
                        "AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='RQ' " +
                        "AND C.DocKey=? " +
                    "ORDER BY C.DocKey";
                dt = myDBSetting.GetDataTable(sql, false, new object[] { docKey });
                UpdateTransferFrom(cmdTable, dt, "RQ");
                
                // The same two query shapes are then repeated for purchase orders, using PO and
                // PODTL in place of RQ and RQDTL.
                sql = "select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey " +
                    "FROM PO A " +
                    "WHERE A.ToDocType='GR' " +
                        "AND A.ToDocKey=? " +
                    "ORDER BY A.ToDocKey";
                dt = myDBSetting.GetDataTable(sql, false, new object[] { docKey });
                UpdateTransferFrom(cmdTable, dt, "PO");

                sql = "select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                    "FROM PO A, PODTL B, GRDTL C " +
                    "WHERE A.Cancelled='F' " +
                        "AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='PO' " +
                        "AND C.DocKey=? " +
                    "ORDER BY C.DocKey";
                dt = myDBSetting.GetDataTable(sql, false, new object[] { docKey });
                UpdateTransferFrom(cmdTable, dt, "PO");
            }
        }

        /// <summary>
        /// Builds a new, unsaved document. LoadData is called with key -1, a fresh master row is
        /// initialised and added, and the document is wrapped with Action.New.
        /// </summary>
        public GoodsReceivedNote AddNew()
		{
			DataSet myNewDataSet = LoadData( -1 );
			DataRow row = myNewDataSet.Tables["Master"].NewRow();
			InitNewMasterRow(row);
			myNewDataSet.Tables["Master"].Rows.Add( row );

			GoodsReceivedNote document = new GoodsReceivedNote( this, myNewDataSet, Action.New );

			GoodsReceivedNoteEventArgs e = new GoodsReceivedNoteEventArgs( document );
			// Gives the document's script the OnNewDocument hook. The parameter-type array picks
			// the overload that takes GoodsReceivedNoteEventArgs, so a script can change defaults
			// before the document is returned.
			document.ScriptObject.RunMethod( "OnNewDocument", new Type[]{e.GetType()}, new object[]{e} );

			return( document );
		}
	
		[ Obsolete( "Use AddNew() method." ) ]
		public GoodsReceivedNote AddNewMasterRow()
		{
			return( AddNew() );
		}

        /// <summary>
        /// After the base defaults are set, the GR-specific defaults are written inside
        /// BeginEdit/EndEdit. Description comes from the last saved goods-receive description in
        /// the registry, Transferable is set to true, and PostToStock follows the system option
        /// policy.
        /// </summary>
        protected override void InitNewMasterRow(DataRow row)
		{
            base.InitNewMasterRow(row);

            row.BeginEdit();
            row["Description"] = myDBReg.GetString(new RegistryID.LastSavedDescriptionID.GoodsReceiveDescriptionID());
            row["Transferable"] = Convert.BooleanToText(true);
            row["PostToStock"] = Convert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReceivedNoteSystemOptionPolicy.PostToStock);
            row.EndEdit();
		}

		/// <summary>
		/// These overloads narrow the base result with as, so a document of another type comes back
		/// as null instead of raising an exception.
		/// </summary>
		public new GoodsReceivedNote View( long docKey )
		{
			return( base.View( docKey ) as GoodsReceivedNote );
		}

		public new GoodsReceivedNote View( string docNo )
		{
			return( base.View( docNo ) as GoodsReceivedNote );
		}
    
		public new GoodsReceivedNote Edit( long docKey )
		{
			return( base.Edit( docKey ) as GoodsReceivedNote );
		}
    
		public new GoodsReceivedNote Edit( string docNo )
		{
			return( base.Edit( docNo ) as GoodsReceivedNote );
		}

		/// <summary>
		/// LoadFirst, LoadLast, LoadNext and LoadPrev report "no document" with a negative key.
		/// Each of these methods turns that into a null return and otherwise opens the found key in
		/// view mode.
		/// </summary>
		public GoodsReceivedNote ViewFirst()
		{
			long docKey = LoadFirst();

			if( docKey < 0 )
			{
				return null;
			}
			else
			{
				return View( docKey );
			}
		}

		public GoodsReceivedNote ViewLast()
		{
			long docKey = LoadLast();

			if( docKey < 0 )
			{
				return null;
			}
			else
			{
				return View( docKey );
			}
		}

		/// <summary>
		/// Moves to the document after docNo in the base class's ordering; it returns null at the
		/// end of the list.
		/// </summary>
		public GoodsReceivedNote ViewNext( string docNo )
		{
			long docKey = LoadNext( docNo );

			if( docKey < 0 )
			{
				return null;
			}
			else
			{
				return View( docKey );
			}
		}
		
		public GoodsReceivedNote ViewPrev( string docNo )
		{
			long docKey = LoadPrev( docNo );

			if( docKey < 0 )
			{
				return null;
			}
			else
			{
				return View( docKey );
			}
		}

        /// <summary>
        /// Sends the document's stock movements to stock costing. Postings happen only when the
        /// date is on or after the fiscal year's actual data start date, the document is not
        /// cancelled, and PostToStock is set. Otherwise the document's existing costing entries are
        /// removed, so unticking PostToStock or cancelling the document reverses earlier postings.
        /// </summary>
        protected void PostToStockCosting(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable MasterTable = ds.Tables["Master"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            DataRow masterRow = MasterTable.Rows[0];
            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            decimal currencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
            long dockey = Convert.ToInt64(masterRow["DocKey"]);
            bool aboveActualDataStartDate = docDate >= this.FiscalYear.ActualDataStartDate;
            bool isCancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
            bool postToStock = Convert.TextToBoolean(masterRow["PostToStock"]);

            if (aboveActualDataStartDate && !isCancelled && postToStock)
            {
                // With advanced multi-UOM off, quantities are posted in the base UOM using
                // SmallestQty. With it on, quantities stay in the line's own UOM.
                bool isAdvancedMultiUOM = ModuleControl.GetOrCreate(newDBSetting).ModuleController.AdvancedMultiUOM.Enable;

                //prepare StockTrans object
                StockTrans stockTrans = new StockTrans(newDBSetting, "GR", dockey);
                StockHelper stockHelper = StockHelper.Create(newDBSetting);

                //looping for normal item's detail row
                foreach (DataRow row in detailTable.Select("ItemCode IS NOT NULL AND (Qty <> 0 OR FocQty <> 0)", "Seq"))
                {
                    // A line-level PostToStockDate overrides the document date for that line's
                    // stock movement.
                    DateTime postToStockDate = docDate;
                    if (row["PostToStockDate"] != DBNull.Value)
                        postToStockDate = Convert.ToDateTime(row["PostToStockDate"]);

                    decimal focQty = myDecimalSetting.RoundQuantity(row["FOCQty"]);
                    decimal qty = myDecimalSetting.RoundQuantity(row["Qty"]);
                    // Free quantity is added to SmallestQty, so the landed total is spread over
                    // paid and free units alike. For example, Qty 1 of a 10-unit UOM plus FOC 2
                    // gives newQty 12.
                    decimal newQty = myDecimalSetting.RoundQuantity(row["SmallestQty"]) + focQty;
                    decimal subTotalExTax = Convert.ToDecimal(row["SubTotalExTax"]);
                    decimal rate = Convert.ToDecimal(row["Rate"]);
                    decimal cnAmt = Convert.ToDecimal(row["CNAmt"]);
                    // The landed total in local currency is calculated as (SubTotalExTax - CNAmt)
                    // times CurrencyRate, plus ForeignCharges times CurrencyRate, plus
                    // LocalCharges and Duty. For example, (100 - 0) * 1 + 0 + 5 + 5 gives 110.
                    decimal newTotal = (subTotalExTax - cnAmt) * currencyRate;
                    decimal foreignCharges = Convert.ToDecimal(row["ForeignCharges"]);
                    decimal localCharges = Convert.ToDecimal(row["LocalCharges"]);
                    decimal duty = Convert.ToDecimal(row["Duty"]);
                    newTotal += foreignCharges * currencyRate + localCharges + duty;

                    decimal newCost;
                    newCost = 0;
                    // A zero newQty leaves newCost at 0 instead of dividing by zero. newCost is
                    // per smallest unit and is left unrounded here.
                    if (newQty != 0)
                    {
                        newCost = newTotal / newQty;
                    }
                    // Turns the per-smallest-unit cost into a cost per line UOM. Continuing the
                    // example, 110 / 12 ≈ 9.1667, and with Rate 10 that gives a rounded UnitCost
                    // of about 91.67.
                    decimal UnitCost = myDecimalSetting.RoundCost(newCost * rate);

                    #region add to stocktrans

                    bool addedStockTrans = false;
                    // Base-UOM path: one transaction of newQty smallest units at newCost, keyed by
                    // DtlKey. In the example that is 12 units at about 9.1667.
                    if (!isAdvancedMultiUOM && rate != 0)
                    {
                        string itemcode = row["ItemCode"].ToString();
                        string BaseUOM = stockHelper.GetBaseUOM(row["ItemCode"].ToString());
                        stockTrans.Add(Convert.ToInt64(row["DtlKey"]), itemcode, BaseUOM, row["Location"].ToString(), row["BatchNo"], row["ProjNo"], row["DeptNo"], postToStockDate, newQty, newCost, 0);
                        addedStockTrans = true;
                    }

                    // Used when advanced multi-UOM is on or Rate is 0.
                    if (!addedStockTrans)
                    {
                        // When there is free quantity and Rate is not 1, the free units go in as a
                        // separate base-UOM transaction under FOCDtlKey at newCost, and the paid
                        // quantity goes under DtlKey in the line UOM at UnitCost.
                        if (focQty != 0 && rate != 1)
                        {
                            string baseUOM = stockHelper.GetBaseUOM(row["ItemCode"].ToString());
                            stockTrans.Add(Convert.ToInt64(row["FOCDtlKey"]), row["ItemCode"].ToString(), baseUOM, row["Location"].ToString(), row["BatchNo"], row["ProjNo"], row["DeptNo"], postToStockDate, focQty, newCost, 0);
                            stockTrans.Add(Convert.ToInt64(row["DtlKey"]), row["ItemCode"].ToString(), row["UOM"].ToString(), row["Location"].ToString(), row["BatchNo"], row["ProjNo"], row["DeptNo"], postToStockDate, qty, UnitCost, 0);
                        }
                        else
                        {
                            // Otherwise paid and free quantity go in together in the line UOM at
                            // UnitCost; a zero combined quantity posts nothing.
                            if ((qty + focQty) != 0)
                            {
                                stockTrans.Add(Convert.ToInt64(row["DtlKey"]), row["ItemCode"].ToString(), row["UOM"].ToString(), row["Location"].ToString(), row["BatchNo"], row["ProjNo"], row["DeptNo"], postToStockDate, (qty + focQty), UnitCost, 0);
                            }
                        }
                    }
                    #endregion
                }

                //looping for package item's detail row
                foreach (DataRow row in detailTable.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq"))
                {
                    // Every item in a package uses the parent line's PostToStockDate or the
                    // document date, not a date of its own.
                    DateTime postToStockDate = docDate;
                    if (row["PostToStockDate"] != DBNull.Value)
                        postToStockDate = Convert.ToDateTime(row["PostToStockDate"]);

                    //looping for package items
                    foreach (DataRow packageItemRow in packageDetailTable.Select(string.Format("ParentDtlKey = {0} AND ItemCode IS NOT NULL AND Qty <> 0", row["DtlKey"].ToString()), "Seq"))
                    {
                        // Package items skip the FOCQty adjustment, and here newCost is rounded
                        // before it is multiplied by Rate.
                        decimal qty = myDecimalSetting.RoundQuantity(packageItemRow["Qty"]);
                        decimal newQty = myDecimalSetting.RoundQuantity(packageItemRow["SmallestQty"]);
                        decimal Rate = Convert.ToDecimal(packageItemRow["Rate"]);
                        decimal subTotalExTax = Convert.ToDecimal(packageItemRow["SubTotalExTax"]);
                        decimal cnAmt = Convert.ToDecimal(packageItemRow["CNAmt"]);
                        decimal newTotal = (subTotalExTax - cnAmt) * currencyRate;
                        decimal foreignCharges = Convert.ToDecimal(packageItemRow["ForeignCharges"]);
                        decimal localCharges = Convert.ToDecimal(packageItemRow["LocalCharges"]);
                        decimal duty = Convert.ToDecimal(packageItemRow["Duty"]);
                        newTotal += foreignCharges * currencyRate + localCharges + duty;

                        decimal newCost;
                        newCost = 0;
                        if (newQty != 0)
                        {
                            newCost = myDecimalSetting.RoundCost(newTotal / newQty);
                        }
                        decimal UnitCost = myDecimalSetting.RoundCost(newCost * Rate);
                        string itemCode = packageItemRow["ItemCode"].ToString();
                        string itemUOM = packageItemRow["UOM"].ToString();
                        decimal costOnItemUOM = UnitCost;
                        // Same UOM rule as normal lines. Without advanced multi-UOM and with a
                        // nonzero Rate, the item posts SmallestQty in its base UOM at newCost;
                        // otherwise it posts Qty in its own UOM at UnitCost.
                        if (!isAdvancedMultiUOM && Rate != 0)
                        {
                            itemUOM = stockHelper.GetBaseUOM(itemCode);
                            costOnItemUOM = newCost;
                            qty = newQty;
                        }

                        stockTrans.Add(Convert.ToInt64(packageItemRow["DtlKey"]), itemCode, itemUOM, packageItemRow["Location"].ToString(), packageItemRow["BatchNo"], packageItemRow["ProjNo"], packageItemRow["DeptNo"], postToStockDate, qty, costOnItemUOM, 0);
                    }

                }

                // All transactions gathered for this document are handed to stock costing in one
                // Add call, after both loops have finished.
                StockCosting stockCosting = StockCosting.Create(newDBSetting);

                stockCosting.Add(stockTrans);
            }
            else
            {
                DeleteFromStockCosting(dockey, newDBSetting);
            }
        }

        /// <summary>
        /// Removes every stock costing entry held under document type "GR" and this key.
        /// </summary>
        protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
        {
            StockCosting stockCosting = StockCosting.Create(newDBSetting);

            stockCosting.Remove("GR", docKey);
        }

        /// <summary>
        /// Records field-level audit changes for the master and detail tables and then writes an
        /// activity stream entry. The flag passed as true on DocNo, ItemCode and UOM marks those
        /// columns differently from the rest in the audit maps.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, EventType eventType)
        {
            DataRow masterRow = ds.Tables["Master"].Rows[0];

            AuditColumnMap master = new AuditColumnMap(Localizer.GetString(GoodsReceivedNoteColumnStringId.GoodsReceivedNote), ds.Tables["Master"]);
            master.AddColumn("DocNo", Localizer.GetString(GoodsReceivedNoteColumnStringId.DocumentNo), ColumnType.STRING, true);
            master.AddColumn("DocDate", Localizer.GetString(GoodsReceivedNoteColumnStringId.Date), ColumnType.DATE);
            master.AddColumn("CreditorCode", Localizer.GetString(GoodsReceivedNoteColumnStringId.CreditorCode), ColumnType.STRING);
            master.AddColumn("CreditorName", Localizer.GetString(GoodsReceivedNoteColumnStringId.CreditorName), ColumnType.STRING);
            master.AddColumn("BranchCode", Localizer.GetString(GoodsReceivedNoteColumnStringId.BranchCode), ColumnType.STRING);
            master.AddColumn("SupplierDONo", Localizer.GetString(GoodsReceivedNoteColumnStringId.SupplierDONo), ColumnType.STRING);
            master.AddColumn("DisplayTerm", Localizer.GetString(GoodsReceivedNoteColumnStringId.CreditTerm), ColumnType.STRING);
            master.AddColumn("PurchaseAgent", Localizer.GetString(GoodsReceivedNoteColumnStringId.PurchaseAgent), ColumnType.STRING);
            master.AddColumn("CurrencyCode", Localizer.GetString(GoodsReceivedNoteColumnStringId.CurrencyCode), ColumnType.STRING);
            master.AddColumn("CurrencyRate", Localizer.GetString(GoodsReceivedNoteColumnStringId.CurrencyRate), ColumnType.CURRENCYRATE);
            master.AddColumn("ToTaxCurrencyRate", Localizer.GetString(GoodsReceivedNoteColumnStringId.ToTaxCurrencyRate), ColumnType.CURRENCYRATE);
            master.AddColumn("InvAddr1", Localizer.GetString(GoodsReceivedNoteColumnStringId.InvoiceAddress1), ColumnType.STRING);
            master.AddColumn("InvAddr2", Localizer.GetString(GoodsReceivedNoteColumnStringId.InvoiceAddress2), ColumnType.STRING);
            master.AddColumn("InvAddr3", Localizer.GetString(GoodsReceivedNoteColumnStringId.InvoiceAddress3), ColumnType.STRING);
            master.AddColumn("InvAddr4", Localizer.GetString(GoodsReceivedNoteColumnStringId.InvoiceAddress4), ColumnType.STRING);
            master.AddColumn("Phone1", Localizer.GetString(GoodsReceivedNoteColumnStringId.Phone1), ColumnType.STRING);
            master.AddColumn("Fax1", Localizer.GetString(GoodsReceivedNoteColumnStringId.Fax1), ColumnType.STRING);
            master.AddColumn("Attention", Localizer.GetString(GoodsReceivedNoteColumnStringId.Attention), ColumnType.STRING);
            master.AddColumn("ShipVia", Localizer.GetString(GoodsReceivedNoteColumnStringId.ShipVia), ColumnType.STRING);
            master.AddColumn("ShipInfo", Localizer.GetString(GoodsReceivedNoteColumnStringId.ShipInfo), ColumnType.STRING);
            master.AddColumn("Footer1TaxType", Localizer.GetString(GoodsReceivedNoteColumnStringId.Footer1TaxType), ColumnType.STRING);
            master.AddColumn("Footer1TaxRate", Localizer.GetString(GoodsReceivedNoteColumnStringId.Footer1TaxRate), ColumnType.TAXRATE);
            master.AddColumn("Footer1Param", Localizer.GetString(GoodsReceivedNoteColumnStringId.Footer1Param), ColumnType.AMOUNT);
            master.AddColumn("Footer2TaxType", Localizer.GetString(GoodsReceivedNoteColumnStringId.Footer2TaxType), ColumnType.STRING);
            master.AddColumn("Footer2TaxRate", Localizer.GetString(GoodsReceivedNoteColumnStringId.Footer2TaxRate), ColumnType.TAXRATE);
            master.AddColumn("Footer2Param", Localizer.GetString(GoodsReceivedNoteColumnStringId.Footer2Param), ColumnType.AMOUNT);
            master.AddColumn("Footer3TaxType", Localizer.GetString(GoodsReceivedNoteColumnStringId.Footer3TaxType), ColumnType.STRING);
            master.AddColumn("Footer3TaxRate", Localizer.GetString(GoodsReceivedNoteColumnStringId.Footer3TaxRate), ColumnType.TAXRATE);
            master.AddColumn("Footer3Param", Localizer.GetString(GoodsReceivedNoteColumnStringId.Footer3Param), ColumnType.AMOUNT);
            master.AddColumn("Description", Localizer.GetString(GoodsReceivedNoteColumnStringId.Description), ColumnType.STRING);
            master.AddColumn("Ref", Localizer.GetString(GoodsReceivedNoteColumnStringId.Ref), ColumnType.STRING);
            master.AddColumn("RefDocNo", Localizer.GetString(GoodsReceivedNoteColumnStringId.RefDocNo), ColumnType.STRING);
            master.AddColumn("PostToStock", Localizer.GetString(GoodsReceivedNoteColumnStringId.PostToStock), ColumnType.BOOL);
            master.AddColumn("Transferable", Localizer.GetString(GoodsReceivedNoteColumnStringId.Transferable), ColumnType.BOOL);
            master.AddColumn("ForeignCharges", Localizer.GetString(GoodsReceivedNoteColumnStringId.ForeignCharges), ColumnType.AMOUNT);
            master.AddColumn("LocalCharges", Localizer.GetString(GoodsReceivedNoteColumnStringId.LocalCharges), ColumnType.AMOUNT);
            master.AddColumn("LandedCostMethod", Localizer.GetString(GoodsReceivedNoteColumnStringId.LandedCostMethod), ColumnType.STRING);
            master.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(GoodsReceivedNoteColumnStringId.CalcDiscountOnUnitPrice), ColumnType.BOOL);
            master.AddColumn("RoundingMethod", Localizer.GetString(GoodsReceivedNoteColumnStringId.RoundingMethod), ColumnType.OBJECT);
            // Remark columns use the configurable remark names for GR, looked up by index 1 to 4,
            // instead of fixed localized labels.
            TelroNex.Common.RemarkNameEntity remarkNameEntity = Common.RemarkName.Create(dbSetting).GetRemarkName("GR");
            master.AddColumn("Remark1", remarkNameEntity.GetRemarkName(1), ColumnType.STRING);
            master.AddColumn("Remark2", remarkNameEntity.GetRemarkName(2), ColumnType.STRING);
            master.AddColumn("Remark3", remarkNameEntity.GetRemarkName(3), ColumnType.STRING);
            master.AddColumn("Remark4", remarkNameEntity.GetRemarkName(4), ColumnType.STRING);


            AuditColumnMap detail = new AuditColumnMap(Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.Detail), ds.Tables["Detail"]);
            detail.AddColumn("ItemCode", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.ItemCode), ColumnType.STRING, true);
            detail.AddColumn("UOM", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.UOM), ColumnType.STRING, true);
            detail.AddColumn("Description", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.Description), ColumnType.STRING);
            detail.AddColumn("Location", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.Location), ColumnType.STRING);
            detail.AddColumn("BatchNo", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.BatchNo), ColumnType.STRING);
            detail.AddColumn("ProjNo", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.ProjectNo), ColumnType.STRING);
            detail.AddColumn("DeptNo", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.DepartmentNo), ColumnType.STRING);
            detail.AddColumn("OurPONo", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.OurPONo), ColumnType.STRING);
            detail.AddColumn("OurPODate", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.OurPODate), ColumnType.DATE);
            detail.AddColumn("DeliveryDate", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.DeliveryDate), ColumnType.DATE);
            detail.AddColumn("EstimatedDeliveryDate", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.EstimatedDeliveryDate), ColumnType.STRING);
            detail.AddColumn("PostToStockDate", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.PostToStockDate), ColumnType.DATE);
            detail.AddColumn("Qty", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.Quantity), ColumnType.QUANTITY);
            detail.AddColumn("FOCQty", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.Quantity), ColumnType.QUANTITY);
            detail.AddColumn("UnitPrice", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.UnitCost), ColumnType.UNITPRICE);
            detail.AddColumn("Discount", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.Discount), ColumnType.STRING);
            detail.AddColumn("TaxType", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.TaxType), ColumnType.STRING);
            detail.AddColumn("TaxRate", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.TaxRate), ColumnType.TAXRATE);
            detail.AddColumn("SubTotal", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.SubTotal), ColumnType.AMOUNT);
            detail.AddColumn("Transferable", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.Transferable), ColumnType.BOOL);
            detail.AddColumn("PrintOut", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.Print), ColumnType.BOOL);
            detail.AddColumn("FromDocType", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.FromDocType), ColumnType.STRING);
            detail.AddColumn("FromDocNo", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.FromDocNo), ColumnType.STRING);
            detail.AddColumn("UserUOM", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.UserUOM), ColumnType.STRING);
            detail.AddColumn("SerialNoList", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.SerialNoList), ColumnType.STRING);
            detail.AddColumn("ForeignCharges", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.ForeignCharges), ColumnType.AMOUNT);
            detail.AddColumn("LocalCharges", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.LocalCharges), ColumnType.AMOUNT);
            detail.AddColumn("Duty", Localizer.GetString(GoodsReceivedNoteDetailColumnStringId.Duty), ColumnType.AMOUNT);


            DocumentAuditTrail trail = new DocumentAuditTrail(dbSetting, "GR");

            trail.PostAuditLog(master, detail, dbSetting, eventType);

            // BuildAuditLog fills summary through the ref parameter, and that text becomes the
            // body of the activity entry.
            string summary = "";
            trail.BuildAuditLog(master, detail, eventType, ref summary);

            long docKey;
            // A deleted DataRow only allows reads of its Original version, so for a delete the key
            // is taken from there.
            if (masterRow.RowState == DataRowState.Deleted)
                docKey = Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            else
                docKey = Convert.ToInt64(masterRow["DocKey"]);

            string title = "";

            if (eventType == EventType.CREATE)
            {
                title = Localizer.GetString(GoodsReceivedNoteString.CreateNewGoodsReceivedNote, this.myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "GR", docKey, 0, title, summary);
            }
            else if (eventType == EventType.UPDATE)
            {
                // An update is logged to the activity stream only when BuildAuditLog reported at
                // least one change, so a save that changed nothing leaves no entry.
                if (summary.Length > 0)
                {
                    // Update and delete titles use the Original DocNo, so a renumbered or deleted
                    // document is shown under the number it had before the change.
                    title = Localizer.GetString(GoodsReceivedNoteString.UpdatedGoodsReceivedNote, this.myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "GR", docKey, 0, title, summary);
                }
            }
            else if (eventType == EventType.DELETE)
            {
                title = Localizer.GetString(GoodsReceivedNoteString.DeletedGoodsReceivedNote, this.myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "GR", docKey, 0, title, summary);
            }

        }

        /// <summary>
        /// Writes purchase price history for every current detail and package row when the document
        /// date is on or after the actual data start date. Otherwise the document's price history
        /// is removed instead.
        /// </summary>
        protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
            long dockey = Convert.ToInt64(masterRow["DocKey"]);

            if (docDate >= this.FiscalYear.ActualDataStartDate)
            {
                PriceHistoryTrans xferTrans = new PriceHistoryTrans("GR", dockey);

                // DataViewRowState.CurrentRows leaves out rows marked deleted, so lines removed in
                // this edit are not written.
                foreach (DataRow row in detailTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = Convert.ToInt64(row["DtlKey"]);

                    // Top-level lines pass their PackageDocKey and leave the parent key null.
                    // Package items below leave PackageDocKey null and pass their ParentDtlKey
                    // instead. Cancelled status is passed through rather than filtered, so
                    // cancelled documents still produce entries.
                    xferTrans.Add(dtlKey, masterRow["CreditorCode"], masterRow["DocNo"].ToString(), docDate, masterRow["PurchaseAgent"], row["Description"], row["FurtherDescription"],
                     row["ItemCode"], row["UOM"], row["Location"], row["BatchNo"], row["ProjNo"], row["DeptNo"], row["Qty"], row["Rate"], row["SmallestQty"], row["FOCQty"],
                      row["UnitPrice"], row["Discount"], row["TaxType"], row["SubTotal"], masterRow["BranchCode"], Convert.ToDecimal(masterRow["CurrencyRate"]), Convert.TextToBoolean(masterRow["Cancelled"]), row["PackageDocKey"], DBNull.Value, DBNull.Value, (Guid)masterRow["Guid"], row["TaxRate"]);
                }

                foreach (DataRow row in packageDetailTable.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    long dtlKey = Convert.ToInt64(row["DtlKey"]);
                    xferTrans.Add(dtlKey, masterRow["CreditorCode"], masterRow["DocNo"].ToString(), docDate, masterRow["PurchaseAgent"], row["Description"], row["FurtherDescription"],
                     row["ItemCode"], row["UOM"], row["Location"], row["BatchNo"], row["ProjNo"], row["DeptNo"], row["Qty"], row["Rate"], row["SmallestQty"], row["FOCQty"],
                      row["UnitPrice"], row["Discount"], row["TaxType"], row["SubTotal"], masterRow["BranchCode"], Convert.ToDecimal(masterRow["CurrencyRate"]), Convert.TextToBoolean(masterRow["Cancelled"]), DBNull.Value, row["ParentDtlKey"], DBNull.Value, (Guid)masterRow["Guid"], row["TaxRate"]);
                }

                // All rows are added through one PriceHistoryCommand call after both loops have
                // finished.
                PriceHistoryCommand xferCmd = PriceHistoryCommand.Create(newDBSetting);

                xferCmd.Add(xferTrans);
            }
            else
            {
                DeleteFromIPHIST(dockey, newDBSetting);
            }
        }

        /// <summary>
        /// Removes every price history entry held under document type "GR" and this key.
        /// </summary>
        protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
        {
            PriceHistoryCommand xferCmd = PriceHistoryCommand.Create(newDBSetting);

            xferCmd.Remove("GR", dockey);
        }

        /// <summary>
        /// Nothing happens without detail rows or serial-number rows. If PostToStock is off, stored
        /// serial numbers are deleted instead. A cancelled document returns without saving.
        /// Otherwise each detail row and then each package row is saved against the serial table.
        /// </summary>
        protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            if (detailTable.Rows.Count == 0)
                return;

            if (serialTable.Rows.Count == 0)
                return;

            DataRow masterRow = ds.Tables["Master"].Rows[0];
            if (!Convert.TextToBoolean(masterRow["PostToStock"]))
            {
                DeleteSerialNo(ds, newDBSetting);
                return;
            }

            bool cancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
            if (cancelled)
                return;

            SerialNumberHelper sn2Helper = new SerialNumberHelper(newDBSetting, "GR");
            foreach (DataRow row in detailTable.Rows)
            {
                sn2Helper.SaveSerialNo(masterRow, row, serialTable);
            }

            foreach (DataRow row in packageDetailTable.Rows)
            {
                sn2Helper.SaveSerialNo(masterRow, row, serialTable);
            }
        }

        /// <summary>
        /// Passes isCancelled through to each detail and package row's serial numbers. Like
        /// SaveSerialNo, it returns early when either the Detail or SerialNoTrans table is empty.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            if (detailTable.Rows.Count == 0)
                return;

            if (serialTable.Rows.Count == 0)
                return;

            SerialNumberHelper sn2Helper = new SerialNumberHelper(newDBSetting, "GR");
            foreach (DataRow row in detailTable.Rows)
            {
                sn2Helper.CancellationSN(row, serialTable, isCancelled);
            }
            
            foreach (DataRow row in packageDetailTable.Rows)
            {
                sn2Helper.CancellationSN(row, serialTable, isCancelled);
            }
        }
        
        /// <summary>
        /// Skips documents whose master row is in the Added state, since such a row has never been
        /// accepted as stored data. For every other row it passes the DocKey and the cancelled flag
        /// on to DeleteSN for each detail and package row.
        /// </summary>
        protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            if (detailTable.Rows.Count == 0 || serialTable.Rows.Count == 0)
                return;

            DataRow masterRow = ds.Tables["Master"].Rows[0];
            if (masterRow.RowState == DataRowState.Added)
                return;

            bool cancelled = Convert.TextToBoolean(masterRow["Cancelled"]);
            long dockey = Convert.ToInt64(masterRow["DocKey"]);

            SerialNumberHelper sn2Helper = new SerialNumberHelper(newDBSetting, "GR");
            foreach (DataRow row in detailTable.Rows)
            {
                sn2Helper.DeleteSN(dockey, row, serialTable, cancelled, true);
            }
            
            foreach (DataRow row in packageDetailTable.Rows)
            {
                sn2Helper.DeleteSN(dockey, row, serialTable, cancelled, true);
            }
        }
	}
}
