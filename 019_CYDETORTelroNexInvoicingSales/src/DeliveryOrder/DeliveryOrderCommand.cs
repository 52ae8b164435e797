/*
 * Provides the data-access command for delivery orders. It reads DO headers together with their
 * DODTL lines, and splits those lines into top-level details and package children by whether
 * ParentDtlKey is set. Create checks the login and returns the SQL Server subclass. AddNew, View,
 * Edit and the navigation helpers wrap base-class loading and cast the result to DeliveryOrder.
 * The protected helpers all work on one loaded DataSet whose tables are named Master, Detail,
 * PackageDetail and SerialNoTrans, with the master in row 0. They post stock costing and write the
 * costs back into the rows, record price history, save, cancel or delete serial numbers, and write
 * audit and activity logs. GetWhereSQL turns reporting criteria into a WHERE fragment whose
 * parameters are bound on a supplied SqlCommand.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using DataConvert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder {
	/// <summary>
	/// Passes "DO" as the document type to the shared sales-with-stock base class. Code outside the
	/// assembly gets an instance through Create, because the constructor is internal.
	/// </summary>
	public class DeliveryOrderCommand : SalesWithStockCommonCommand {
		public const string myMasterCommandSQL = " Select DO.*, Branch.BranchName " +
												 "From DO LEFT OUTER JOIN Branch ON (DO.BranchCode = Branch.BranchCode) AND (DO.DebtorCode = Branch.AccNo) " +
                                                 "Where DocKey = @DocKey "; 

		/// <summary>
		/// Top-level detail lines only. Rows with a ParentDtlKey are left out here and loaded by
		/// myPackageDetailCommandSQL instead.
		/// </summary>
		public const string myDetailCommandSQL =	" Select * From DODTL " +
													"Where DocKey = @DocKey AND ParentDtlKey is null";

        /// <summary>
        /// Package child lines: every DODTL row of the document whose ParentDtlKey is set. Together
        /// with the previous query this covers each DODTL row of the document exactly once.
        /// </summary>
        public const string myPackageDetailCommandSQL = " Select * From DODTL " +
                                                        "Where DocKey = @DocKey AND ParentDtlKey is not null";

        /// <summary>
        /// Loads the header by document number instead of DocKey. There is no Branch join, so this
        /// result has no BranchName column.
        /// </summary>
        public const string LoadMasterDataSQL = "SELECT * FROM DO WHERE DocNo= @DocNo";

		/// <summary>
		/// Joins DODTL to DO to pick the lines by the header's DocNo. Package children are
		/// excluded, and the lines are ordered by Seq.
		/// </summary>
		public const string LoadDetailDataSQL = "SELECT A.* FROM DODTL A, DO B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND ParentDtlKey is null ORDER BY A.Seq";

        /// <summary>
        /// Package children of the document with the given DocNo, also ordered by Seq.
        /// </summary>
        public const string LoadPackageDetailDataSQL = " SELECT A.* FROM DODTL A, DO B " +
                                                       "WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";

        /// <summary>
        /// Shared by every instance of the class. The DataSetUpdate property creates it the first
        /// time it is read.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        /// <summary>
        /// This class only stores and returns this value through the CmdFormStartupSetting
        /// property.
        /// </summary>
        private CmdFormStartupSetting myCmdFormStartupSetting;
        internal DeliveryOrderCommand(DBSetting dbSetting) : base(dbSetting, "DO") { 
        }

		/// <summary>
		/// Checks that the current user has logged in before anything is built. For the SQL server
		/// type it returns a DeliveryOrderCommandSQL. For any other type it calls
		/// ThrowServerTypeNotSupportedException; retValue stays null, so if that call returns
		/// without throwing, the method returns null.
		/// </summary>
		public static DeliveryOrderCommand Create(DBSetting dbSetting)
		{
			UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();

			DeliveryOrderCommand retValue = null;
			if (dbSetting.ServerType == DBServerType.SQL) {
				retValue = new DeliveryOrderCommandSQL(dbSetting);
			}
			else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			return retValue;
		}

        /// <summary>
        /// Creates one AsyncDataSetUpdate on the first get and returns that same object on every
        /// later get, across all instances.
        /// </summary>
        public static AsyncDataSetUpdate DataSetUpdate {
            get {
                if (myDataSetUpdate == null) {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }

        public CmdFormStartupSetting CmdFormStartupSetting { get { return myCmdFormStartupSetting; } set { myCmdFormStartupSetting = value; } }

		/// <summary>
		/// Supplies the base class with the name of the report-option settings file for delivery
		/// orders.
		/// </summary>
		protected override string GetReportOptionFilename() {
			return "DeliveryOrderReportOption.setting";
		}


        /// <summary>
        /// Lets the base class wrap a DataSet and an action in a DeliveryOrder. The View and Edit
        /// wrappers below cast base results with as, which gives null for any object that is not a
        /// DeliveryOrder.
        /// </summary>
        protected override InvoicingDocument CreateDocument(DataSet newDataSet, Action action)
        {
            return new DeliveryOrder(this, newDataSet, action);
        }


        #region Document structure
        /// <summary>
        /// After the base checks, adds a FullTransferred table and a GSTJEDocKey master column if
        /// either is missing, so later code can rely on both being present.
        /// </summary>
        protected override void CheckAndFixDocumentStructure(DataSet ds) {
			base.CheckAndFixDocumentStructure(ds);

			// The table is built only when it is absent, so calling this method twice does not try
			// to add a second table with the same name; DataSet.Tables.Add would throw on a
			// duplicate name. DocKey is read from Master row 0, so the master row must already
			// exist.
			if (!ds.Tables.Contains("FullTransferred")) {
				// Asks FullTransferHelper for the full-transfer rows of this DO, passing QT and SO
				// as the other document types to include.
				DataTable dt = FullTransferHelper.GetFullTransferredTable(myDBSetting, "DO", DataConvert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]),
					new string[] { "QT", "SO" });
				// The table is renamed before it is added, so the rest of the code finds it under
				// the fixed name FullTransferred.
				dt.TableName = "FullTransferred";
				ds.Tables.Add(dt);
			}

            // The column is added as a long column. Rows already in the table get DBNull in it.
            if (!ds.Tables["Master"].Columns.Contains("GSTJEDocKey")) {
                ds.Tables["Master"].Columns.Add("GSTJEDocKey", typeof(long));
            }

		}
	
		#endregion

		//prefer to add new method into DeliveryOrderCommandSQL instead of DeliveryOrderCommand
		#region virtual function
		public virtual bool Update(string columnName, DataTable resultDataTable) 
		{
			// Returns false here. Any real update must come from an override.
			return false;
		}

		/// <summary>
		/// Returns null by default, so callers must handle a null table unless an override supplies
		/// one.
		/// </summary>
		public virtual DataTable LoadAllMasterData (string ColumnName, bool isLoadSchema)
		{
			return null;
		}

		/// <summary>
		/// Empty by default; resultDataTable is left unchanged.
		/// </summary>
		public virtual void BasicSearch(DeliveryOrderCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) 
		{
		}

		/// <summary>
		/// Empty by default; resultDataTable is left unchanged, just as in BasicSearch.
		/// </summary>
		public virtual void AdvanceSearch(DeliveryOrderAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) 
		{

		}

		/// <summary>
		/// Does nothing here. The DeliveryOrder passed in is not saved unless an override does it.
		/// </summary>
		internal virtual void SaveData(DeliveryOrder deliveryOrder) {
		}

		/// <summary>
		/// Returns null by default, so there is no quotation quantity data without an override.
		/// </summary>
		internal virtual DataTable LoadQuotationItemQty(Object FromDocDtlKey, bool isLoadSchema) 
		{
			return null;
		}

		/// <summary>
		/// Returns null by default, so there is no sales-order quantity data without an override.
		/// </summary>
		internal virtual DataTable LoadSalesOrderItemQty(Object FromDocDtlKey, bool isLoadSchema) 
		{
			return null;
		}
		#endregion
		#region Outstanding
		/// <summary>
		/// Both outstanding-listing searches are empty here and leave the given table untouched.
		/// </summary>
		public virtual void OutStandingDocumentListingAdvanceSearch(DeliveryOrderAdvanceCriteria criteria, DataTable table, OutStandingPrintingOption outStandingPrintingOption, string checkEditColumnName) {
		
		}
		
		public virtual void OutStandingDocumentListingBasicSearch(DeliveryOrderReportingCriteria criteria, DataTable table, string checkEditColumnName) {
		
		}
		#endregion
        #region GenerateTransferFromForOneDocument
        /// <summary>
        /// Fills the transfer-source information in cmdTable for one DO, and only when both the
        /// TransferFrom and TransferFromDetail columns exist; otherwise it does nothing. It runs
        /// four queries in a fixed order: QT headers, QT lines, SO headers, SO lines. Each query
        /// binds docKey to its ? placeholder, and each result is passed to
        /// InvoicingCommonCommand.UpdateTransferFrom with its source type.
        /// </summary>
        internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey){
            if (cmdTable.Columns.Contains("TransferFrom") && cmdTable.Columns.Contains("TransferFromDetail")){
				
				DataTable transferFromForMaster = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM QT A WHERE A.ToDocType='DO' AND A.ToDocKey=? ORDER BY A.ToDocKey", false, docKey);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, transferFromForMaster,  "QT");
				
				DataTable transferFromForDetail = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM QT A, QTDTL B, DODTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='QT' AND C.DocKey=? ORDER BY C.DocKey", false, docKey);
				InvoicingCommonCommand.UpdateTransferFrom(cmdTable, transferFromForDetail,  "QT");
				
                // The same two queries are repeated against SO and SODTL for sales orders. The
                // variables are reused, so each quotation result is passed on before it is
                // overwritten.
                transferFromForMaster = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM SO A WHERE A.ToDocType='DO' AND A.ToDocKey=? ORDER BY A.ToDocKey", false, docKey);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, transferFromForMaster,  "SO");
				
				transferFromForDetail = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM SO A, SODTL B, DODTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='SO' AND C.DocKey=? ORDER BY C.DocKey", false, docKey);
				InvoicingCommonCommand.UpdateTransferFrom(cmdTable, transferFromForDetail,  "SO");
			}
        }
        #endregion

        /// <summary>
        /// Builds an unsaved document in four steps. LoadData(-1) supplies the DataSet, and a new
        /// master row is initialised and added to it. The DeliveryOrder is then created with
        /// Action.New, and the script method OnNewDocument runs before the document is returned.
        /// </summary>
        public DeliveryOrder AddNew() {
            DataSet ds = LoadData(-1);
            // NewRow gives a detached row, so InitNewMasterRow fills in the defaults before the
            // row joins the Master table.
            DataRow row = ds.Tables["Master"].NewRow();
            InitNewMasterRow(row);
            ds.Tables["Master"].Rows.Add(row);

            DeliveryOrder doc = new DeliveryOrder(this, ds, Action.New);

            DeliveryOrderEventArgs e = new DeliveryOrderEventArgs(doc);
            // The parameter-type array and the argument array are both built from the same e, so
            // they match in type and count.
            doc.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });
            return doc;
        }

        /// <summary>
        /// Kept only as a wrapper; it calls AddNew directly.
        /// </summary>
        [Obsolete("Use AddNew() method.")]
        public DeliveryOrder AddNewMasterRow() {
            return AddNew();
        }

		/// <summary>
		/// Adds delivery-order defaults on top of the base ones, inside a BeginEdit/EndEdit pair.
		/// Description takes the last saved delivery order description from the registry.
		/// Transferable is set to true, and PostToStock comes from the DO system option policy;
		/// both flags are stored as text through BooleanToText.
		/// </summary>
		protected override void InitNewMasterRow(DataRow row) {
			base.InitNewMasterRow(row);
			row.BeginEdit();
			row["Description"] = myDBReg.GetString(new RegistryID.LastSavedDescriptionID.DeliveryOrderDescriptionID());
			row["Transferable"] = DataConvert.BooleanToText(true);
			row["PostToStock"] = DataConvert.BooleanToText(SystemOptionPolicy.GetOrCreate(myDBSetting).DeliveryOrderSystemOptionPolicy.PostToStock);
			row.EndEdit();
		}

        /// <summary>
        /// Loads by DocKey through the base class. The result is null if the base result is not a
        /// DeliveryOrder.
        /// </summary>
        public DeliveryOrder View(long docKey) {
            return base.View(docKey) as DeliveryOrder;
        }

        /// <summary>
        /// Same as the DocKey overload but looks the document up by document number.
        /// </summary>
        public DeliveryOrder View(string docNo) {
            return base.View(docNo) as DeliveryOrder;
        }

        /// <summary>
        /// Opens the document for editing by DocKey. The as cast gives null for any other document
        /// type.
        /// </summary>
        public DeliveryOrder Edit(long docKey) {
            return base.Edit(docKey) as DeliveryOrder;
        }

        /// <summary>
        /// Opens the document for editing by document number.
        /// </summary>
        public DeliveryOrder Edit(string docNo) {
            return base.Edit(docNo) as DeliveryOrder;
        }

        /// <summary>
        /// The navigation helpers share one pattern: the Load call returns a DocKey, and a negative
        /// key means there is no document in that direction, so null is returned without calling
        /// View.
        /// </summary>
        public DeliveryOrder ViewFirst() {
            long docKey = LoadFirst();
            if (docKey < 0) { return null; }

            return this.View(docKey);
        }

        /// <summary>
        /// LoadLast gives the key of the last document. A negative key gives null.
        /// </summary>
        public DeliveryOrder ViewLast() {
            long docKey = LoadLast();
            if (docKey < 0) { return null; }

            return this.View(docKey);
        }

        /// <summary>
        /// LoadNext is given the current docNo. A negative result, meaning there is no later
        /// document, gives null.
        /// </summary>
        public DeliveryOrder ViewNext(string docNo) {
            long docKey = LoadNext(docNo);
            if (docKey < 0) { return null; }

            return this.View(docKey);
        }

        /// <summary>
        /// Mirror of ViewNext that moves to the previous document.
        /// </summary>
        public DeliveryOrder ViewPrev(string docNo) {
            long docKey = LoadPrev(docNo);
            if (docKey < 0) { return null; }

            return this.View(docKey);
        }

        /// <summary>
        /// Copies the first row of dataTableSource into datatable by matching column names. It
        /// updates the row with the same DocKey, or appends a new one. Columns missing from the
        /// source keep their old or default values, and extra source columns are ignored.
        /// dataTableSource must have at least one row.
        /// </summary>
        protected void UpdateRowOtherDataTables(DataTable datatable, DataTable dataTableSource) {
            // If datatable has no primary key, DocKey becomes its primary key so that Rows.Find
            // can work. The table keeps this key after the method returns.
            if (datatable.PrimaryKey.Length == 0) {
                datatable.PrimaryKey = new DataColumn[] { datatable.Columns["DocKey"] };
            }
            // Find returns null when no row has this DocKey. In that case a new detached row is
            // made and filled, and it is added to the table only afterwards.
            DataRow rowOtherDataTable = datatable.Rows.Find(dataTableSource.Rows[0]["DocKey"]);
            if (rowOtherDataTable == null) {
                rowOtherDataTable = datatable.NewRow();
            }
            foreach (DataColumn col in rowOtherDataTable.Table.Columns) {
                int iSourceOrder = dataTableSource.Columns.IndexOf(col.ColumnName);
                if (iSourceOrder >= 0) {
                    rowOtherDataTable[col] = dataTableSource.Rows[0][iSourceOrder];
                }
            }
            rowOtherDataTable.EndEdit();
            // A row made by NewRow is still Detached, which separates it from a row found by Find
            // that already belongs to the table. Only the new row needs to be added.
            if (rowOtherDataTable.RowState == DataRowState.Detached) {
                datatable.Rows.Add(rowOtherDataTable);
            }
        }

        /// <summary>
        /// Rebuilds stock costing only when the document date is on or after
        /// FiscalYear.ActualDataStartDate, the document is not cancelled and PostToStock is on;
        /// otherwise this DO's costing entries are removed. It builds a StockTrans of negated
        /// quantities for item lines and for package children, and submits it to StockCosting. It
        /// then reads costs back from trans into LocalTotalCost and LocalFOCTotalCost, and finally
        /// sums them into the master's LocalTotalCost.
        /// </summary>
        protected void PostToStockCosting(DataSet ds, DBSetting dbSetting) {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable masterTable = ds.Tables["Master"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            DataRow masterRow = masterTable.Rows[0];
            DateTime docDate = DataConvert.ToDateTime(masterRow["DocDate"]);
            long docKey = DataConvert.ToInt64(masterRow["DocKey"]);
            bool isValidStockDate = (docDate >= FiscalYear.ActualDataStartDate);
            bool isCancelled = DataConvert.TextToBoolean(masterRow["Cancelled"]);
            bool isPostToStock = DataConvert.TextToBoolean(masterRow["PostToStock"]);

            if (isValidStockDate && !isCancelled && isPostToStock) {
                // When advanced multi-UOM is off and the line's Rate is non-zero, the line is
                // posted in the base UOM using SmallestQty. Otherwise it is posted in the line's
                // own UOM.
                bool advanceMultiUOMEnabled = LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.AdvancedMultiUOM.Enable;
                Stock.StockTrans trans = new CYDETOR.TelroNex.Stock.StockTrans(dbSetting, "DO", docKey);
                Stock.StockHelper helper = Stock.StockHelper.Create(dbSetting);
                // Only lines with an item code and a non-zero Qty or FocQty are taken, in Seq
                // order. The costing and totalling passes below reuse this same array.
                DataRow[] foundStockRows = detailTable.Select("ItemCode IS NOT NULL AND (Qty <> 0 OR FocQty <> 0)", "Seq");

                foreach (DataRow detailRow in foundStockRows) {
                    DateTime updateToStockDate = docDate;
                    // A line-level PostToStockDate overrides the document date for that line's
                    // stock movement.
                    if (detailRow["PostToStockDate"] != DBNull.Value) { updateToStockDate = DataConvert.ToDateTime(detailRow["PostToStockDate"]); }
                    decimal conversionRate = DataConvert.ToDecimal(detailRow["Rate"]);
                    if (!advanceMultiUOMEnabled && conversionRate != 0) {
                        string itemCode = detailRow["ItemCode"].ToString();
                        string baseUOM = helper.GetBaseUOM(detailRow["ItemCode"].ToString());
                        // Base-UOM path: one entry per line under DtlKey for the FOC quantity plus
                        // SmallestQty. Example: FOCQty 2 and SmallestQty 12 give combineQty 14,
                        // posted as -14 in the base UOM.
                        decimal combineQty =
                            myDecimalSetting.RoundQuantity(detailRow["FOCQty"]) + myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]);
                        if (combineQty != 0) {
                            decimal unitCost = 0m;
                            // A cost is looked up only when combineQty is negative, which means a
                            // positive quantity is posted. That cost is the up-to-date cost for
                            // that quantity as of the document date; in every other case 0 is
                            // passed.
                            if (combineQty < 0) {
                                //wants the latest cost is out item first.
                                unitCost = helper.GetUpToDateUnitCost(itemCode, baseUOM, -combineQty, DataConvert.ToDateTime(masterRow["DocDate"]));
                            }
                            // The quantity is negated, so a normal delivery with a positive
                            // quantity is posted as a stock decrease.
                            trans.Add(DataConvert.ToInt64(detailRow["DtlKey"]), itemCode, baseUOM, detailRow["Location"].ToString(), detailRow["BatchNo"],
                                detailRow["ProjNo"], detailRow["DeptNo"], updateToStockDate, -combineQty, unitCost);
                        }
                    }
                    else {
                        // Line-UOM path. Unlike the base-UOM path, Qty and FOCQty are read here
                        // without RoundQuantity.
                        decimal foc = DataConvert.ToDecimal(detailRow["FOCQty"]);
                        decimal qty = DataConvert.ToDecimal(detailRow["Qty"]);

                        // When there is FOC and the Rate is not 1, the FOC part is posted in the
                        // base UOM under FOCDtlKey and the sold part in the line UOM under DtlKey.
                        // Example: Qty 3 and FOCQty 6 at Rate 12 post -6 in the base UOM and -3 in
                        // the line UOM.
                        if (foc != 0 && conversionRate != 1) {
                            //find FOC stock tran
                            string baseUOM = helper.GetBaseUOM(detailRow["ItemCode"].ToString());
                            decimal focUnitCost = 0m;
                            decimal unitCost = 0m;
                            if (foc < 0) {
                                // The FOC cost is looked up in the base UOM, to match the UOM the
                                // FOC entry is posted in.
                                focUnitCost = helper.GetUpToDateUnitCost(detailRow["ItemCode"].ToString(), baseUOM, -foc, DataConvert.ToDateTime(masterRow["DocDate"]));
                            }
                            if (qty < 0) {
                                //find sales stock tran
                                unitCost = helper.GetUpToDateUnitCost(detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), -qty, DataConvert.ToDateTime(masterRow["DocDate"]));
                            }

                            if (foc != 0) {
                                trans.Add(DataConvert.ToInt64(detailRow["FOCDtlKey"]), detailRow["ItemCode"].ToString(), baseUOM, detailRow["Location"].ToString(), detailRow["BatchNo"],
                                    detailRow["ProjNo"], detailRow["DeptNo"], updateToStockDate, -foc, focUnitCost);
                            }

                            // This entry is added whatever qty is, so a FOC-only line also gets a
                            // zero-quantity entry under DtlKey.
                            trans.Add(DataConvert.ToInt64(detailRow["DtlKey"]), detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), detailRow["BatchNo"],
                                    detailRow["ProjNo"], detailRow["DeptNo"], updateToStockDate, -qty, unitCost);
                        }
                        else {
                            // With no FOC, or at Rate 1, FOC and Qty are combined into one
                            // line-UOM entry under DtlKey. Example: Qty 5 and FOCQty 1 at Rate 1
                            // post -6.
                            decimal combineQty = foc + qty;
                            if (combineQty != 0) {
                                decimal unitCost = 0m;
                                if (combineQty < 0) {
                                    //wants the latest cost is out item first.
                                    unitCost = helper.GetUpToDateUnitCost(detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), -combineQty, DataConvert.ToDateTime(masterRow["DocDate"]));
                                }
                                trans.Add(DataConvert.ToInt64(detailRow["DtlKey"]), detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), detailRow["Location"].ToString(), detailRow["BatchNo"],
                                    detailRow["ProjNo"], detailRow["DeptNo"], updateToStockDate, -combineQty, unitCost);
                            }
                        }
                    }
                }


                #region Do not Have Item but have package with item
                // Package header lines have no item code of their own. Their stock comes from the
                // PackageDetail children whose ParentDtlKey equals the header's DtlKey.
                DataRow[] foundPackageRows = detailTable.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq");
                foreach (DataRow theTopRow in foundPackageRows) {
                    DateTime packageUpdateToStockDate = docDate;
                    // The header's PostToStockDate, Location, ProjNo and DeptNo are used for every
                    // child. Only BatchNo, the UOM and the quantities come from the child row.
                    if (theTopRow["PostToStockDate"] != DBNull.Value) { packageUpdateToStockDate = DataConvert.ToDateTime(theTopRow["PostToStockDate"]); }
                    // DtlKey is formatted straight into the filter expression, so it must be a
                    // plain number for Select to parse it. Children with no item code or a zero
                    // Qty are skipped.
                    DataRow[] theRows = packageDetailTable.Select(string.Format("ParentDtlKey = {0} AND ItemCode IS NOT NULL AND Qty <> 0", theTopRow["DtlKey"].ToString()), "Seq");

                    foreach (DataRow detailRow in theRows) {
                        decimal conversionRate = DataConvert.ToDecimal(detailRow["Rate"]);
                        if (!advanceMultiUOMEnabled && conversionRate != 0) {

                            // Children follow the same UOM choice as normal lines: rounded
                            // SmallestQty in the base UOM when multi-UOM is off and Rate is
                            // non-zero.
                            decimal qty = myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]);
                            decimal unitCost = 0m;
                            string itemCode = detailRow["ItemCode"].ToString();
                            string baseUOM = helper.GetBaseUOM(itemCode);
                            if (qty < 0) {
                                //wants the latest cost is out item first.
                                unitCost = helper.GetUpToDateUnitCost(itemCode, baseUOM, -qty, DataConvert.ToDateTime(masterRow["DocDate"]));
                            }
                            trans.Add(DataConvert.ToInt64(detailRow["DtlKey"]), itemCode, baseUOM, theTopRow["Location"].ToString(), detailRow["BatchNo"],
                                theTopRow["ProjNo"], theTopRow["DeptNo"], packageUpdateToStockDate, -qty, unitCost);
                        }
                        else {
                            // Otherwise the rounded Qty is posted in the child's own UOM, with a
                            // cost looked up only for negative quantities.
                            decimal qty = myDecimalSetting.RoundQuantity(detailRow["Qty"]);
                            decimal unitCost = 0m;
                            if (qty < 0) {
                                //wants the latest cost is out item first.
                                unitCost = helper.GetUpToDateUnitCost(detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), -qty, DataConvert.ToDateTime(masterRow["DocDate"]));
                            }
                            trans.Add(DataConvert.ToInt64(detailRow["DtlKey"]), detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString(), theTopRow["Location"].ToString(), detailRow["BatchNo"],
                                theTopRow["ProjNo"], theTopRow["DeptNo"], packageUpdateToStockDate, -qty, unitCost);
                        }
                    }
                }
                #endregion
                // Every entry, from both normal lines and package children, is submitted in one
                // call. The cost reads below query the same trans object only after this call.
                Stock.StockCosting.Create(dbSetting).Add(trans);

                if (foundStockRows.Length > 0) {
                    #region Costing
                    // Writes costs back to each line. Stock-controlled items take the totals held
                    // in trans, negated because the posted quantities were negative. Other items
                    // are priced with InvoicingHelper.GetItemCost times quantity.
                    foreach (DataRow row in foundStockRows) {
                        if (row["ItemCode"] != DBNull.Value) {
                            decimal totalCost = 0.0M;
                            decimal totalFOCCost = 0.0M;
                            if (InvoicingHelper.IsStockControlItem(dbSetting, row["ItemCode"].ToString())) {
                                bool flagLocalTotalCostIsEmpty = false;

                                // A separate FOC cost exists only when a FOCDtlKey entry is in
                                // trans, which happens only on the split path above. Otherwise the
                                // flag makes the FOC share come out of the line total.
                                if (DataConvert.ToDecimal(row["FOCQty"]) != 0M) {
                                    long id = DataConvert.ToInt64(row["FOCDtlKey"]);

                                    if (trans.GetTotalCost(id, ref totalFOCCost)) {
                                        // The stored FOC cost is rounded and its sign flipped back
                                        // to positive.
                                        totalFOCCost = -myDecimalSetting.RoundCost(totalFOCCost);
                                        row["LocalFOCTotalCost"] = totalFOCCost;
                                    }
                                    else {
                                        flagLocalTotalCostIsEmpty = true;
                                    }
                                }
                                long detailId = DataConvert.ToInt64(row["DtlKey"]);

                                if (trans.GetTotalCost(detailId, ref totalCost)) {
                                    totalCost = -totalCost;
                                    // Splits the line total by quantity. Example: SmallestQty 8,
                                    // FocQty 2 and a total of 100 give focPortion =
                                    // round(2/10*100) = 20, so LocalFOCTotalCost is 20 and
                                    // LocalTotalCost is 80.
                                    if (flagLocalTotalCostIsEmpty) {
                                        decimal qtyField = DataConvert.ToDecimal(row["SmallestQty"]);
                                        decimal focQtyField = DataConvert.ToDecimal(row["FocQty"]);
                                        decimal combineQty = qtyField + focQtyField;
                                        decimal focPortion = 0m;
                                        // Guards the division. With a zero combined quantity the
                                        // FOC portion stays 0.
                                        if (combineQty != 0) {
                                            focPortion = myDecimalSetting.RoundCost(0m + focQtyField / combineQty * totalCost);
                                        }
                                        row["LocalFOCTotalCost"] = focPortion;
                                        // LocalTotalCost is written only for a non-negative
                                        // SmallestQty. With a negative one, the line keeps the
                                        // LocalTotalCost it already had.
                                        if (qtyField >= 0) {
                                            row["LocalTotalCost"] = totalCost - focPortion;
                                        }
                                    }
                                    else {
                                        // When the FOC cost was found separately, this is the
                                        // DtlKey cost alone, rounded.
                                        row["LocalTotalCost"] = myDecimalSetting.RoundCost(totalCost);
                                    }
                                }
                            }
                            else {
                                // For items without stock control, LocalTotalCost is computed only
                                // when it is empty, so a value already on the row is kept, while
                                // LocalFOCTotalCost is always recomputed. Example: cost 4.50, Qty
                                // 10 and FOCQty 2 give 45.00 and 9.00 before RoundCost.
                                decimal costValue = InvoicingHelper.GetItemCost(dbSetting, row["ItemCode"].ToString(), row["Uom"].ToString());
                                if (row["LocalTotalCost"] == DBNull.Value) {
                                    row["LocalTotalCost"] = myDecimalSetting.RoundCost(costValue * DataConvert.ToDecimal(row["Qty"]));
                                }
                                row["LocalFOCTotalCost"] = myDecimalSetting.RoundCost(costValue * DataConvert.ToDecimal(row["FOCQty"]));
                            }
                        }
                    }
                    #endregion
                }

                #region Do not Have Item but have package with item
                // Second pass over package headers: each child's cost is written to its
                // LocalTotalCost, and the header's LocalTotalCost becomes their sum. This Select
                // has no ItemCode or Qty condition, so it sees every child of the header.
                foreach (DataRow theTopRow in foundPackageRows) {
                    decimal totalNonStockItemCount = myDecimalSetting.RoundQuantity(theTopRow["Qty"]);
                    DataRow[] theRows = packageDetailTable.Select("ParentDtlKey = " + theTopRow["DtlKey"].ToString());

                    decimal packageTotalCost = 0m;
                    foreach (DataRow detailRow in theRows) {
                        if (detailRow["ItemCode"] != DBNull.Value) {
                            if (InvoicingHelper.IsStockControlItem(dbSetting, detailRow["ItemCode"].ToString())) {
                                decimal totalCost = 0m;
                                long detailId = DataConvert.ToInt64(detailRow["DtlKey"]);

                                // A child with no entry in trans adds nothing and keeps its old
                                // LocalTotalCost. This covers, for example, a zero-quantity child
                                // that was filtered out when posting.
                                if (trans.GetTotalCost(detailId, ref totalCost)) {
                                    totalCost = -myDecimalSetting.RoundCost(totalCost);

                                    packageTotalCost += totalCost;

                                    // The cost is negated and stored as a positive value, and it
                                    // is also added to the running package total.
                                    detailRow["LocalTotalCost"] = totalCost;
                                }
                            }
                            else {

                                decimal costValue = InvoicingHelper.GetItemCost(dbSetting, detailRow["ItemCode"].ToString(), detailRow["Uom"].ToString());
                                costValue = myDecimalSetting.RoundCost(costValue * DataConvert.ToDecimal(detailRow["Qty"]));
                                // A child without stock control is priced as cost times Qty,
                                // rounded, and that value goes to both the child and the package
                                // total.
                                detailRow["LocalTotalCost"] = costValue;
                                packageTotalCost += costValue;
                            }
                        }
                        else {
                            // A child with no item code adds the LocalTotalCost it already
                            // carries.
                            packageTotalCost += myDecimalSetting.RoundCost(detailRow["LocalTotalCost"]);
                        }
                    }
                    // Replaces the header's cost each time, so running the pass again does not
                    // accumulate.
                    theTopRow["LocalTotalCost"] = packageTotalCost;
                }


                // When the serial-number module is on and the registry option to use serial-number
                // cost for stock out is set, serial-numbered lines are re-costed from
                // SerialNoTrans. This happens after the costs above are written and before the
                // master total is summed.
                if (LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.SerialNo.Enable && myDBReg.GetBoolean(new RegistryID.Misc.UseSerialNumberCostForStockOut())) {
                    CheckCostingBySerialNo(ds, dbSetting);
                }


                // The master LocalTotalCost is a fresh sum of three parts: package children, item
                // lines (cost plus FOC cost), and non-item lines of type N.
                decimal cost = 0m;

                //update top row stock cost
                foreach (DataRow theTopRow in foundPackageRows) {
                    // Children count only when their package header has a LocalTotalCost. The
                    // header's own value is not added, so the package cost is not counted twice.
                    DataRow[] theRows = packageDetailTable.Select("ParentDtlKey = " + theTopRow["DtlKey"].ToString());

                    foreach (DataRow detailRow in theRows) {
                        if (theTopRow["LocalTotalCost"] != DBNull.Value) {
                            cost += myDecimalSetting.RoundCost(detailRow["LocalTotalCost"]);
                        }
                    }
                }
                #endregion

                #region normal item and do have package count
                // Only rows in foundStockRows are summed, so item lines whose Qty and FocQty are
                // both zero add nothing.
                foreach (DataRow row in foundStockRows) {
                    if (row["ItemCode"] != DBNull.Value) {
                        if (row["LocalTotalCost"] != DBNull.Value) {
                            cost += myDecimalSetting.RoundCost(row["LocalTotalCost"]);
                        }
                        if (row["LocalFOCTotalCost"] != DBNull.Value) {
                            cost += myDecimalSetting.RoundCost(row["LocalFOCTotalCost"]);
                        }
                    }
                }
                #endregion

                #region non stock item
                //don't have item code, not foc and no package count
                DataRow[] foundNonItemRows = detailTable.Select("ItemCode IS NULL AND DtlType = 'N' AND PackageDocKey is null", "Seq", DataViewRowState.CurrentRows);
                // Non-item lines add whatever LocalTotalCost they already carry; this method never
                // sets it for them.
                if (foundNonItemRows.Length > 0) {
                    foreach (DataRow row in foundNonItemRows) {
                        cost += myDecimalSetting.RoundCost(row["LocalTotalCost"]);
                    }
                }
                #endregion

                // The master total is overwritten, not added to, so running the method again gives
                // the same result.
                masterRow["LocalTotalCost"] = cost;
            }
            else {
                // Reached for documents dated before the data start, cancelled documents, or
                // PostToStock off. Any earlier costing for this DO is removed.
                DeleteFromStockCosting(docKey, dbSetting);
            }
        }

        /// <summary>
        /// Removes the stock costing entries keyed by document type DO and this DocKey.
        /// </summary>
        protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting) {
            CYDETOR.TelroNex.Stock.StockCosting.Create(newDBSetting).Remove("DO", docKey);
        }

        /// <summary>
        /// Builds column maps for Master and Detail with localized captions and value types, and
        /// posts the document audit trail. It then builds a change log as text and writes an
        /// activity entry whose title depends on eventType. Add and Delete always log an activity
        /// entry, Update logs one only when the change log is not empty, and any other event logs
        /// none.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, AuditTrail.EventType eventType) {
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            AuditColumnMap masterMap = new AuditColumnMap(Localizer.GetString(DeliveryOrderColumnStringId.DeliveryOrder), ds.Tables["Master"]);
            // DocNo is the only master column given the extra true argument. On the detail side,
            // ItemCode and UOM are the ones given it.
            masterMap.AddColumn("DocNo", Localizer.GetString(DeliveryOrderColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String, true);
            masterMap.AddColumn("DocDate", Localizer.GetString(DeliveryOrderColumnStringId.Date), DocumentAuditTrail.ColumnType.DateTime);
            masterMap.AddColumn("DebtorCode", Localizer.GetString(DeliveryOrderColumnStringId.DebtorCode), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DebtorName", Localizer.GetString(DeliveryOrderColumnStringId.DebtorName), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("BranchCode", Localizer.GetString(DeliveryOrderColumnStringId.BranchCode), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DisplayTerm", Localizer.GetString(DeliveryOrderColumnStringId.CreditTerm), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("SalesAgent", Localizer.GetString(DeliveryOrderColumnStringId.SalesAgent), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("CurrencyCode", Localizer.GetString(DeliveryOrderColumnStringId.CurrencyCode), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("CurrencyRate", Localizer.GetString(DeliveryOrderColumnStringId.CurrencyRate), DocumentAuditTrail.ColumnType.Amount);
            masterMap.AddColumn("ToTaxCurrencyRate", Localizer.GetString(DeliveryOrderColumnStringId.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.Amount);
            masterMap.AddColumn("InvAddr1", Localizer.GetString(DeliveryOrderColumnStringId.InvoiceAddress1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr2", Localizer.GetString(DeliveryOrderColumnStringId.InvoiceAddress2), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr3", Localizer.GetString(DeliveryOrderColumnStringId.InvoiceAddress3), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("InvAddr4", Localizer.GetString(DeliveryOrderColumnStringId.InvoiceAddress4), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Phone1", Localizer.GetString(DeliveryOrderColumnStringId.Phone1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Fax1", Localizer.GetString(DeliveryOrderColumnStringId.Fax1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Attention", Localizer.GetString(DeliveryOrderColumnStringId.Attention), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverAddr1", Localizer.GetString(DeliveryOrderColumnStringId.DeliveryAddress1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverAddr2", Localizer.GetString(DeliveryOrderColumnStringId.DeliveryAddress2), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverAddr3", Localizer.GetString(DeliveryOrderColumnStringId.DeliveryAddress3), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverAddr4", Localizer.GetString(DeliveryOrderColumnStringId.DeliveryAddress4), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverPhone1", Localizer.GetString(DeliveryOrderColumnStringId.DeliveryPhone1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverFax1", Localizer.GetString(DeliveryOrderColumnStringId.DeliveryFax1), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("DeliverContact", Localizer.GetString(DeliveryOrderColumnStringId.DeliveryContact), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("ShipVia", Localizer.GetString(DeliveryOrderColumnStringId.ShipVia), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("ShipInfo", Localizer.GetString(DeliveryOrderColumnStringId.ShipInfo), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer1TaxType", Localizer.GetString(DeliveryOrderColumnStringId.Footer1TaxType), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer1TaxRate", Localizer.GetString(DeliveryOrderColumnStringId.Footer1TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            masterMap.AddColumn("Footer1Param", Localizer.GetString(DeliveryOrderColumnStringId.Footer1Param), DocumentAuditTrail.ColumnType.Money);
            masterMap.AddColumn("Footer2TaxType", Localizer.GetString(DeliveryOrderColumnStringId.Footer2TaxType), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer2TaxRate", Localizer.GetString(DeliveryOrderColumnStringId.Footer2TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            masterMap.AddColumn("Footer2Param", Localizer.GetString(DeliveryOrderColumnStringId.Footer2Param), DocumentAuditTrail.ColumnType.Money);
            masterMap.AddColumn("Footer3TaxType", Localizer.GetString(DeliveryOrderColumnStringId.Footer3TaxType), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Footer3TaxRate", Localizer.GetString(DeliveryOrderColumnStringId.Footer3TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            masterMap.AddColumn("Footer3Param", Localizer.GetString(DeliveryOrderColumnStringId.Footer3Param), DocumentAuditTrail.ColumnType.Money);
			masterMap.AddColumn("Description", Localizer.GetString(DeliveryOrderColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("Ref", Localizer.GetString(DeliveryOrderColumnStringId.Ref), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("RefDocNo", Localizer.GetString(DeliveryOrderColumnStringId.RefDocNo), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("SalesExemptionNo", Localizer.GetString(DeliveryOrderColumnStringId.SalesExemptionNo), DocumentAuditTrail.ColumnType.String);
            masterMap.AddColumn("SalesExemptionExpiryDate", Localizer.GetString(DeliveryOrderColumnStringId.SalesExemptionExpiryDate), DocumentAuditTrail.ColumnType.DateTime);
            masterMap.AddColumn("PostToStock", Localizer.GetString(DeliveryOrderColumnStringId.PostToStock), DocumentAuditTrail.ColumnType.Boolean);
            masterMap.AddColumn("Transferable", Localizer.GetString(DeliveryOrderColumnStringId.Transferable), DocumentAuditTrail.ColumnType.Boolean);
			masterMap.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(DeliveryOrderColumnStringId.CalcDiscountOnUnitPrice), DocumentAuditTrail.ColumnType.Boolean);
            masterMap.AddColumn("RoundingMethod", Localizer.GetString(DeliveryOrderColumnStringId.RoundingMethod), DocumentAuditTrail.ColumnType.RoundingMethod);

			// Remark captions come from the remark names of IV rather than DO.
			RemarkNameEntity remarkNameEntity = RemarkName.Create(dbSetting).GetRemarkName("IV");
			masterMap.AddColumn("Remark1", remarkNameEntity.GetRemarkName(1), DocumentAuditTrail.ColumnType.String);
			masterMap.AddColumn("Remark2", remarkNameEntity.GetRemarkName(2), DocumentAuditTrail.ColumnType.String);
			masterMap.AddColumn("Remark3", remarkNameEntity.GetRemarkName(3), DocumentAuditTrail.ColumnType.String);
			masterMap.AddColumn("Remark4", remarkNameEntity.GetRemarkName(4), DocumentAuditTrail.ColumnType.String);

            // The detail map is bound to the Detail table only. PackageDetail rows are not mapped
            // for the audit.
            AuditColumnMap detailMap = new AuditColumnMap(Localizer.GetString(DeliveryOrderDetailColumnStringId.Detail), ds.Tables["Detail"]);
            detailMap.AddColumn("ItemCode", Localizer.GetString(DeliveryOrderDetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("UOM", Localizer.GetString(DeliveryOrderDetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
            detailMap.AddColumn("Description", Localizer.GetString(DeliveryOrderDetailColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("Location", Localizer.GetString(DeliveryOrderDetailColumnStringId.Location), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("BatchNo", Localizer.GetString(DeliveryOrderDetailColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("ProjNo", Localizer.GetString(DeliveryOrderDetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("DeptNo", Localizer.GetString(DeliveryOrderDetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("YourPONo", Localizer.GetString(DeliveryOrderDetailColumnStringId.YourPONo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("YourPODate", Localizer.GetString(DeliveryOrderDetailColumnStringId.YourPODate), DocumentAuditTrail.ColumnType.DateTime);
            detailMap.AddColumn("DeliveryDate", Localizer.GetString(DeliveryOrderDetailColumnStringId.DeliveryDate), DocumentAuditTrail.ColumnType.DateTime);
            detailMap.AddColumn("EstimatedDeliveryDate", Localizer.GetString(DeliveryOrderDetailColumnStringId.EstimatedDeliveryDate), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("PostToStockDate", Localizer.GetString(DeliveryOrderDetailColumnStringId.PostToStockDate), DocumentAuditTrail.ColumnType.DateTime);
            detailMap.AddColumn("Qty", Localizer.GetString(DeliveryOrderDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            // FOCQty uses the same Quantity caption as Qty, so the two columns share a label in
            // the log.
            detailMap.AddColumn("FOCQty", Localizer.GetString(DeliveryOrderDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
            detailMap.AddColumn("UnitPrice", Localizer.GetString(DeliveryOrderDetailColumnStringId.UnitCost), DocumentAuditTrail.ColumnType.Cost);
            detailMap.AddColumn("Discount", Localizer.GetString(DeliveryOrderDetailColumnStringId.Discount), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("TaxType", Localizer.GetString(DeliveryOrderDetailColumnStringId.TaxType), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("TaxRate", Localizer.GetString(DeliveryOrderDetailColumnStringId.TaxRate), DocumentAuditTrail.ColumnType.TaxRate);
            detailMap.AddColumn("SubTotal", Localizer.GetString(DeliveryOrderDetailColumnStringId.SubTotal), DocumentAuditTrail.ColumnType.Money);
            detailMap.AddColumn("Transferable", Localizer.GetString(DeliveryOrderDetailColumnStringId.Transferable), DocumentAuditTrail.ColumnType.Boolean);
            detailMap.AddColumn("PrintOut", Localizer.GetString(DeliveryOrderDetailColumnStringId.Print), DocumentAuditTrail.ColumnType.Boolean);
            detailMap.AddColumn("FromDocType", Localizer.GetString(DeliveryOrderDetailColumnStringId.FromDocType), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("FromDocNo", Localizer.GetString(DeliveryOrderDetailColumnStringId.FromDocNo), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("UserUOM", Localizer.GetString(DeliveryOrderDetailColumnStringId.UserUOM), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("SerialNoList", Localizer.GetString(DeliveryOrderDetailColumnStringId.SerialNoList), DocumentAuditTrail.ColumnType.String);
            detailMap.AddColumn("SubQty", Localizer.GetString(DeliveryOrderDetailColumnStringId.PackageUnitQuantity), DocumentAuditTrail.ColumnType.Quantity);
            

            DocumentAuditTrail docAuditTrail = new DocumentAuditTrail(dbSetting, "DO");
            // The audit trail is posted before the text log is built. Both are built from the same
            // two maps.
            docAuditTrail.PostAuditLog(masterMap, detailMap, dbSetting, eventType);

            string auditLog = "";
            // auditLog starts empty and is filled through ref. The Update branch below treats an
            // empty result as nothing to report.
            docAuditTrail.BuildAuditLog(masterMap, detailMap, eventType, ref auditLog);

            long docKey = 0;
            // A deleted row can only be read through its Original version, so DocKey is taken from
            // there. Otherwise the current value is used.
            if (masterRow.RowState == DataRowState.Deleted) {
                docKey = DataConvert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            }
            else {
                docKey = DataConvert.ToInt64(masterRow["DocKey"]);
            }

            if (eventType == AuditTrail.EventType.Add) {
                // A new document's title uses its current DocNo and the logged-in user ID.
                string activityTitle = Localizer.GetString(DeliveryOrderString.CreateNewDeliveryOrder, myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
                ActivityStream.Activity.Log(myDBSetting, "DO", docKey, 0, activityTitle, auditLog);
            }
            else if (eventType == AuditTrail.EventType.Update) {
                if (auditLog.Length > 0) {
                    // Update and Delete titles use the Original DocNo, so a document whose number
                    // changed is logged under the number it had before the change.
                    string activityTitle = Localizer.GetString(DeliveryOrderString.UpdatedDeliveryOrder, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                    ActivityStream.Activity.Log(myDBSetting, "DO", docKey, 0, activityTitle, auditLog);
                }
            }
            else if (eventType == AuditTrail.EventType.Delete) {
                string activityTitle = Localizer.GetString(DeliveryOrderString.DeletedDeliveryOrder, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                ActivityStream.Activity.Log(myDBSetting, "DO", docKey, 0, activityTitle, auditLog);
            }
        }

        /// <summary>
        /// Records price history for every current Detail and PackageDetail row of a document dated
        /// on or after the data start date. All entries go to PriceHistoryCommand in one Add. Older
        /// documents instead have their DO entries removed. Cancelled documents are still added,
        /// with the Cancelled flag passed along.
        /// </summary>
        protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting) {
            DataTable detailTable = ds.Tables["Detail"];
            DataRow masterRow = ds.Tables["Master"].Rows[0];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];

            DateTime docDate = DataConvert.ToDateTime(masterRow["DocDate"]);
            long docKey = DataConvert.ToInt64(masterRow["DocKey"]);
            if (docDate >= FiscalYear.ActualDataStartDate) {

                PriceHistoryTrans trans = new PriceHistoryTrans("DO", docKey);

                // An empty filter with CurrentRows skips deleted rows and returns the rest ordered
                // by Seq.
                DataRow[] rows = detailTable.Select("", "Seq", DataViewRowState.CurrentRows);
                foreach (DataRow detailRow in rows) {
                    long detailId = DataConvert.ToInt64(detailRow["DtlKey"]);

                    // Top-level lines pass their PackageDocKey and DBNull in the parent slot. The
                    // package children below pass DBNull for the package and their ParentDtlKey
                    // instead. Master Guid is cast directly, so it must not be DBNull.
                    trans.Add(detailId,
                        masterRow["DebtorCode"], masterRow["DocNo"].ToString(), docDate,
                        masterRow["SalesAgent"],
                        detailRow["Description"], detailRow["FurtherDescription"],
                        detailRow["ItemCode"], detailRow["UOM"], detailRow["Location"], detailRow["BatchNo"],
                        detailRow["ProjNo"], detailRow["DeptNo"],
                        detailRow["Qty"], detailRow["Rate"], detailRow["SmallestQty"], detailRow["FocQty"],
                        detailRow["UnitPrice"], detailRow["Discount"], detailRow["TaxType"], detailRow["SubTotal"],
                        masterRow["BranchCode"], DataConvert.ToDecimal(masterRow["CurrencyRate"]),
                        DataConvert.TextToBoolean(masterRow["Cancelled"]), detailRow["PackageDocKey"], DBNull.Value, DBNull.Value, 
                        (Guid)masterRow["Guid"], detailRow["TaxRate"]);
                }

                // Package children are read with the same CurrentRows rule, so deleted children
                // are skipped too.
                var packRows = packageDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
                foreach (DataRow detailRow in packRows) {
                    long detailId = DataConvert.ToInt64(detailRow["DtlKey"]);

                    trans.Add(detailId, 
                        masterRow["DebtorCode"], masterRow["DocNo"].ToString(), docDate,
                        masterRow["SalesAgent"],
                        detailRow["Description"], detailRow["FurtherDescription"],
                        detailRow["ItemCode"], detailRow["UOM"], detailRow["Location"], detailRow["BatchNo"],
                        detailRow["ProjNo"], detailRow["DeptNo"],
                        detailRow["Qty"], detailRow["Rate"], detailRow["SmallestQty"], detailRow["FocQty"],
                        detailRow["UnitPrice"], detailRow["Discount"], detailRow["TaxType"], detailRow["SubTotal"],
                        masterRow["BranchCode"], DataConvert.ToDecimal(masterRow["CurrencyRate"]),
                        DataConvert.TextToBoolean(masterRow["Cancelled"]), DBNull.Value, detailRow["ParentDtlKey"],  DBNull.Value,
                        (Guid)masterRow["Guid"], detailRow["TaxRate"]);
                }

                // A single Add after both loops submits every entry for this DocKey together.
                PriceHistoryCommand.Create(newDBSetting).Add(trans);
            }
            else {
                DeleteFromIPHIST(docKey, newDBSetting);
            }
        }

        /// <summary>
        /// Removes the price history entries stored for DO with this key.
        /// </summary>
        protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting) {
            PriceHistoryCommand.Create(newDBSetting).Remove("DO", dockey);
        }

        /// <summary>
        /// Recalculates costs from serial numbers for current detail lines whose item uses serial
        /// numbers, then re-sums each package header's LocalTotalCost from its children. Returns
        /// early when there are no detail rows or no serial rows.
        /// </summary>
        protected void CheckCostingBySerialNo(DataSet ds, DBSetting newDBSetting) {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialNoTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            if (detailTable.Rows.Count == 0) { return; }
            if (serialNoTable.Rows.Count == 0) { return; }

            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper helper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "DO");
            foreach (DataRow detailRow in detailTable.Rows) {
                // Deleted rows are skipped, because their current values cannot be read.
                if(detailRow.RowState != DataRowState.Deleted && InvoicingHelper.HasSerialNo(newDBSetting, detailRow["ItemCode"].ToString())){
                    helper.GetTotalCostBySN(serialNoTable, detailRow);
                }
            }


            #region Do not Have Item but have package with item
            DataRow[] foundPackageRows = detailTable.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq");
            foreach (DataRow theTopRow in foundPackageRows) {
                if (theTopRow.RowState != DataRowState.Deleted) {
                    // Selects every child of the header, with no ItemCode filter, so children that
                    // have no serial numbers are summed too.
                    DataRow[] theRows = packageDetailTable.Select("ParentDtlKey = " + theTopRow["DtlKey"].ToString());

                    decimal packageTotalCost = 0m;
                    foreach (DataRow detailRow in theRows) {
                        if (InvoicingHelper.HasSerialNo(newDBSetting, detailRow["ItemCode"].ToString())) {
                            helper.GetTotalCostBySN(serialNoTable, detailRow);
                        }

                        // Every child is added whether or not it has serial numbers, so the header
                        // total also includes costs written earlier by PostToStockCosting.
                        packageTotalCost += DataConvert.ToDecimal(detailRow["LocalTotalCost"]);
                    }
                    theTopRow["LocalTotalCost"] = packageTotalCost;
                }
            }
            #endregion

           
        }

        /// <summary>
        /// Saves serial records for every detail and package row when the document posts to stock
        /// and is not cancelled. Nothing is saved or deleted when either the Detail or the
        /// SerialNoTrans table is empty.
        /// </summary>
        protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting) {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialNoTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            if (detailTable.Rows.Count == 0) { return; }
            if (serialNoTable.Rows.Count == 0) { return; }

            DataRow masterRow = ds.Tables["Master"].Rows[0];
            long docKey = DataConvert.ToInt64(masterRow["DocKey"]);

            // PostToStock is checked before Cancelled, so a document with PostToStock off has its
            // serial records deleted even if it is cancelled. A cancelled document with
            // PostToStock on changes nothing.
            if (!DataConvert.TextToBoolean(masterRow["PostToStock"])) { DeleteSerialNo(ds, newDBSetting); return; }
            if (DataConvert.TextToBoolean(masterRow["Cancelled"])) { return; }
            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper helper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "DO");
            foreach (DataRow detailRow in detailTable.Rows) {
                // No row-state filter is applied here; every detail row, then every package row,
                // is passed to the helper.
                helper.SaveSerialNo(masterRow, detailRow, serialNoTable);
            }
            foreach (DataRow detailRow in packageDetailTable.Rows) {
                helper.SaveSerialNo(masterRow, detailRow, serialNoTable);
            }
        }

        /// <summary>
        /// Applies a cancel or an uncancel, chosen by isCancelled, to the serial records of every
        /// detail and package row. It returns early when either table is empty.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled) {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialNoTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            if (detailTable.Rows.Count == 0) { return; }
            if (serialNoTable.Rows.Count == 0) { return; }

            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper helper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "DO");
            // Detail rows are handled first, then package rows, each with the same serial table.
            foreach (DataRow detailRow in detailTable.Rows) {
                helper.CancellationSN(detailRow, serialNoTable, isCancelled);
            }

            foreach (DataRow detailRow in packageDetailTable.Rows) {
                helper.CancellationSN(detailRow, serialNoTable, isCancelled);
            }
        }

        /// <summary>
        /// Deletes serial records using the Original Cancelled and PostToStock values, so the
        /// helper sees the state as it was before this edit. A master row in the Added state has no
        /// Original version to read, so the method returns early for it.
        /// </summary>
        protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting) {
            DataTable detailTable = ds.Tables["Detail"];
            DataTable serialNoTable = ds.Tables["SerialNoTrans"];
            DataTable packageDetailTable = ds.Tables["PackageDetail"];
            if (detailTable.Rows.Count == 0) { return; }
            if (serialNoTable.Rows.Count == 0) { return; }

            DataRow masterRow = ds.Tables["Master"].Rows[0];
            if (masterRow.RowState == DataRowState.Added) { return; }
            long docKey = DataConvert.ToInt64(masterRow["DocKey"]);
            // Original values are read, so the master row must have been loaded from storage
            // rather than newly created.
            bool cancelled = DataConvert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
            bool postToStock = DataConvert.TextToBoolean(masterRow["PostToStock", DataRowVersion.Original]);
            CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper helper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "DO");
            foreach (DataRow detailRow in detailTable.Rows) {
                helper.DeleteSN(docKey, detailRow, serialNoTable, cancelled, postToStock);
            }

            foreach (DataRow detailRow in packageDetailTable.Rows) {
                helper.DeleteSN(docKey, detailRow, serialNoTable, cancelled, postToStock);
            }

        }

        #region Report Print Data Query
        /// <summary>
        /// Builds the WHERE body for reports. The eight filters are combined with AND because
        /// MatchAll is set, and BuildSQL adds their parameters to cmd. The cancelled option then
        /// appends DO.Cancelled 'T' or 'F'; any other IsPrintCancelled value adds no condition. The
        /// result carries no WHERE keyword and is empty when nothing applies.
        /// </summary>
        protected string GetWhereSQL(DeliveryOrderReportingCriteria reportingCriteria, SqlCommand cmd) {
            string sqlWhere = "";
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(reportingCriteria.DateFilter);
            criteria.AddFilter(reportingCriteria.AgentFilter);
            criteria.AddFilter(reportingCriteria.CurrencyFilter);
            criteria.AddFilter(reportingCriteria.DebtorFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.AddFilter(reportingCriteria.AreaFilter);
            criteria.AddFilter(reportingCriteria.DebtorTypeFilter);
            criteria.AddFilter(reportingCriteria.SalesLocationFilter);

            // MatchAll joins the filters with AND instead of OR.
            criteria.MatchAll = true;

            string myOptionSQL = criteria.BuildSQL(cmd);
            if (myOptionSQL.Length > 0) {
                sqlWhere = myOptionSQL;
            }

            // Example: a date filter with the Cancelled option gives the filter SQL followed by
            // And DO.Cancelled = 'T'. With no filters, the result is just DO.Cancelled = 'T'.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled) {
                if (sqlWhere.Length > 0) {
                    sqlWhere += " And DO.Cancelled = 'T' ";
                }
                else {
                    sqlWhere = " DO.Cancelled = 'T' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled) {
                if (sqlWhere.Length > 0) {
                    sqlWhere += " And DO.Cancelled = 'F' ";
                }
                else {
                    sqlWhere = " DO.Cancelled = 'F' ";
                }
            }
            // The returned fragment may be empty, so the caller adds WHERE only when it has
            // content.
            return sqlWhere;
        }
        #endregion
    }
}
