/*
 * Provides the shared, server-independent part of the consignment document command. It includes a
 * factory that checks login and builds a server-specific subclass, the SQL text that subclass can
 * use, and methods that open, create, navigate and save consignment data sets. Every open path
 * loads a DataSet with Master and Detail tables, adds a ShadowMaster copy of the master rows, and
 * wraps the set in a Consignment tagged New, View or Edit. The save-time helpers take that same
 * DataSet after editing. They read DataRow states and Original versions to post
 * outstanding-consignment quantities, keep a linked stock adjustment for lost lines, write serial
 * numbers, and log audit and activity entries. Several virtual members return empty defaults in
 * this class.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Scripting;
using System.IO;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Stock.StockIssue;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
	/// <summary>
	/// The constructor is internal, so code outside the assembly gets an instance only through
	/// Create. Create returns the SQL Server subclass, which supplies the real loading, saving and
	/// searching.
	/// </summary>
	public class ConsignmentCommand : SalesCommonCommand
	{
		/// <summary>
		/// Created empty in the constructor and exposed read-only through DataTableAllMaster. No
		/// method in this class fills it, so its rows depend on an overriding InquireAllMaster.
		/// </summary>
		protected DataTable myDataTableAllMaster;

		/// <summary>
		/// The login check runs before anything else, so a session that has not logged in fails
		/// before a command is built. Only SQL Server produces a command. Any other server type
		/// calls ThrowServerTypeNotSupportedException, and the command variable stays null.
		/// </summary>
		public static ConsignmentCommand Create(DBSetting dbSetting)
		{
			UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
			ConsignmentCommand command = null;
			if (dbSetting.ServerType == DBServerType.SQLSERVER)
				command = new ConsignmentCommandSQL(dbSetting);				
            else
				dbSetting.ThrowServerTypeNotSupportedException();
			return command;
		}

		/// <summary>
		/// The left join keeps the consignment row even when no branch matches. The branch must
		/// match on both its code and the debtor's account number, so a branch code that belongs to
		/// another debtor leaves BranchName null.
		/// </summary>
		protected const string LoadMasterDataSQL = "SELECT CSGN.*, " +
			"Branch.BranchName " +
            "FROM CSGN " +
            "LEFT OUTER JOIN Branch ON (CSGN.BranchCode = Branch.BranchCode) AND (CSGN.DebtorCode = Branch.AccNo) " +
            "WHERE DocKey=@DocKey";

		/// <summary>
		/// Ordering by Seq keeps detail lines in their entered order when they are bound to a grid
		/// or report.
		/// </summary>
		protected const string LoadDetailDataSQL = "SELECT * FROM CSGNDTL WHERE DocKey=@DocKey ORDER BY Seq";
		protected const string LoadMasterDataByDocNoSQL = "SELECT * FROM CSGN WHERE DocNo=@DocNo";
		/// <summary>
		/// The join turns a document number into its DocKey, so detail lines can be loaded without
		/// first reading the master key.
		/// </summary>
		protected const string LoadDetailDataByDocNoSQL = "SELECT A.* FROM CSGNDTL A, CSGN B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo ORDER BY A.Seq";
		protected const string SaveMasterDataSQL = "SELECT * FROM CSGN";
		protected const string SaveDetailDataSQL = "SELECT * FROM CSGNDTL";
		protected const string DeleteMasterDataSQL = "DELETE FROM CSGN WHERE DocKey=@DocKey";
		protected const string DeleteDetailDataSQL = "DELETE FROM CSGNDTL WHERE DocKey=@DocKey";
		/// <summary>
		/// Only the ITEMUOM row for the item's base UOM is joined, so Cost is the base-unit cost.
		/// Because of the outer join, an item with no such row still returns, with null UOM and
		/// Cost.
		/// </summary>
		protected const string LoadItemDataSQL = "SELECT A.Description, A.FurtherDescription, B.UOM, B.Cost FROM ITEM A LEFT OUTER JOIN ITEMUOM B ON (A.ItemCode=B.ItemCode) AND (B.UOM=A.BaseUOM) WHERE A.ItemCode=@ItemCode";
		protected const string LoadItemUOMDataSQL = "SELECT A.Cost FROM ITEMUOM A WHERE A.ItemCode=@ItemCode AND A.UOM=@UOM";
		/// <summary>
		/// The {0} placeholder takes the caller's column list. The text ends with a space and has
		/// no WHERE clause, so a filter or ordering can be appended directly.
		/// </summary>
		protected const string LoadAllMasterDataSQL = "SELECT {0}, Branch.BranchName FROM CSGN LEFT OUTER JOIN Branch ON (CSGN.BranchCode = Branch.BranchCode) AND (CSGN.DebtorCode = Branch.AccNo) ";
		protected const string LoadDebtorDetailDataSQL = "SELECT CompanyName, Address1, Address2, Address3, Address4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, Attention, Phone1, Fax1, SalesAgent, Note FROM DEBTOR WHERE AccNo=@AccNo";
		
        /// <summary>
        /// "CG" is the document type code passed to the base. This class uses the same literal for
        /// temp documents, remark names, serial numbers, audit trail and activity logging.
        /// </summary>
        internal ConsignmentCommand(DBSetting dbSetting)
			: base(dbSetting, "CG")
		{
			myDataTableAllMaster = new DataTable();
		}

		/// <summary>
		/// Static, so one instance is shared by every command and every database setting. It is
		/// created on the first read of DataSetUpdate.
		/// </summary>
		protected static AsyncDataSetUpdate myDataSetUpdate = null;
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

		public DataTable DataTableAllMaster
		{
			get
			{
				return myDataTableAllMaster;
			}
		}

		protected override string GetReportOptionFilename()
		{
			return "ConsignmentReportOption.setting";
		}


		/// <summary>
		/// Empty in this class; saving does nothing unless a subclass overrides it.
		/// </summary>
		protected internal virtual void SaveData(Consignment consignment)
		{
		}

		/// <summary>
		/// Returns null here, so callers must treat null as "no item data" whenever no override is
		/// present.
		/// </summary>
		internal virtual DataRow LoadItemData(string itemCode)
		{
			return null;
		}

		internal virtual DataRow LoadDebtorDetailData(string accNo)
		{
			return null;
		}

		internal virtual DataRow LoadItemUOMData(string itemCode, string UOM)
		{
			return null;
		}

		#region AddNew, View, Edit, ViewFirst, ViewLast
		/// <summary>
		/// LoadData(-1) supplies the Master and Detail table layout, and one initialised master row
		/// is then appended. The shadow copy is taken after that row is added, so it holds the
		/// defaults. The OnNewDocument script hook runs last and can still change the document
		/// before it is returned.
		/// </summary>
		public Consignment AddNew()
		{
			DataSet newDataSet = this.LoadData(-1);
			DataRow newRow = newDataSet.Tables["Master"].NewRow();
			InitNewMasterRow(newRow);
			newDataSet.Tables["Master"].Rows.Add(newRow);
			this.CreateShadowMasterTable(newDataSet);
			Consignment newTransaction = new Consignment(this, newDataSet, ConsignmentAction.New);
			ConsignmentEventArgs e = new ConsignmentEventArgs(newTransaction);
			newTransaction.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });
			return newTransaction;
		}

		/// <summary>
		/// Each call consumes a key from the registry counter, even if the new document is never
		/// saved. DocNo is set to the "&lt;&lt;New&gt;&gt;" placeholder, and user and timestamp
		/// columns get empty or DateTime.MinValue values.
		/// </summary>
		private void InitNewMasterRow(DataRow row)
		{
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			// Guid is set only when the table actually has that column, so schemas without it
			// still work.
			if (row.Table.Columns.Contains("Guid"))
			{
				row["Guid"] = System.Guid.NewGuid();
			}
			row["DocKey"] = registry.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
			row["DocNo"] = "<<New>>";
			row["DocDate"] = Application.SystemDate;
			row["DebtorCode"] = string.Empty;
			row["PrintCount"] = 0;
			row["Cancelled"] = Convert.BooleanToText(false);
			row["CanSync"] = Convert.BooleanToText(true);
			row["LastUpdate"] = -1;
			// The sales location defaults to the logged-in user's main location.
			row["SalesLocation"] = myUserAuthentication.MainLocation;
			row["LastModifiedUserID"] = string.Empty;
			row["LastModified"] = DateTime.MinValue;
			row["CreatedUserID"] = string.Empty;
			row["CreatedTimeStamp"] = DateTime.MinValue;
			string lastSavedDescription = registry.GetString(new TelroNex.RegistryID.LastSavedDescriptionID.ConsignmentDescriptionID());
			// A DataColumn MaxLength of -1 means no limit, so truncation happens only for a real
			// limit. For example, with a limit of 40 and a saved description of 55 characters,
			// only the first 40 are kept; otherwise assigning the value would fail.
			int maxLength = row.Table.Columns["Description"].MaxLength;
			if (maxLength >= 0 && lastSavedDescription.Length > maxLength)
				lastSavedDescription = lastSavedDescription.Substring(0, maxLength);
			row["Description"] = lastSavedDescription;
			row["NetTotal"] = 0;
			// EndEdit closes any pending edit on the row before it is added to the table.
			row.EndEdit();
		}

		public Consignment View(long docKey)
		{
			DataSet newDataSet = this.LoadData(docKey);
			return InternalView(newDataSet);            
		}

        public Consignment View(string docNo)
        {
            DataSet newDataSet = this.LoadData(docNo);
            return InternalView(newDataSet);
        }

        /// <summary>
        /// Returns null when the key or number matched no master row. Unlike editing, this path
        /// runs no fiscal-year check and no script hook.
        /// </summary>
        private Consignment InternalView(DataSet newDataSet)
        {

            if (newDataSet.Tables["Master"].Rows.Count == 0)
                return null;

            this.CreateShadowMasterTable(newDataSet);


            return new Consignment(this, newDataSet, ConsignmentAction.View);
        }

		public Consignment Edit(long docKey)
		{
			DataSet newDataSet = this.LoadData(docKey);
			return InternalEdit(newDataSet);
		}

		public Consignment Edit(string docNo)
		{
			DataSet newDataSet = this.LoadData(docNo);
			return InternalEdit(newDataSet);
		}

        /// <summary>
        /// Returns null when no document was found. The document date is checked against the fiscal
        /// year before any Consignment is built. If the BeforeEdit script sets myCancel, an
        /// exception with an empty message is thrown, so a cancelled edit never returns a document.
        /// </summary>
        private Consignment InternalEdit(DataSet newDataSet)
		{
			if (newDataSet.Tables["Master"].Rows.Count == 0)
				return null;

			DateTime docDate = Convert.ToDateTime(newDataSet.Tables["Master"].Rows[0]["DocDate"]);
			this.FiscalYear.CheckTransactionDate(docDate, "Consignment", myDBSetting);
			this.CreateShadowMasterTable(newDataSet);
			Consignment cashsale = new Consignment(this, newDataSet, ConsignmentAction.Edit);
			ConsignmentBeforeEditEventArgs e = new ConsignmentBeforeEditEventArgs(cashsale);
			cashsale.ScriptObject.RunMethod("BeforeEdit", new Type[] { e.GetType() }, new object[] { e });
			if (e.myCancel)
				throw new TelroNex.ContextException.StandardApplicationException("");
			return cashsale;
		}

		/// <summary>
		/// LoadFirst signals "no documents" with a negative key; that becomes a null result instead
		/// of a load.
		/// </summary>
		public Consignment ViewFirst()
		{
			long id = this.LoadFirst();
			if (id < 0)
				return null;
			return this.View(id);
		}
		public Consignment ViewLast()
		{
			long id = this.LoadLast();
			if (id < 0)
				return null;
			return this.View(id);
		}

		/// <summary>
		/// Navigation is relative to a document number, not a key. A negative key from LoadNext,
		/// meaning nothing after docNo, returns null.
		/// </summary>
		public Consignment ViewNext(string docNo)
		{
			long id = this.LoadNext(docNo);
			if (id < 0)
				return null;
			return this.View(id);
		}

		public Consignment ViewPrev(string docNo)
		{
			long id = this.LoadPrev(docNo);
			if (id < 0)
				return null;
			return this.View(id);
		}

		#endregion

		/// <summary>
		/// Splits the signed Qty into two display columns. For example, Qty 5 gives OutQty 5, Qty
		/// -3 gives InQty 3, and Qty 0 leaves both null. Columns.Add throws on a duplicate name, so
		/// this can run only once per data set.
		/// </summary>
		protected internal void AddInOutColumns(DataSet ds)
		{
			DataTable dataTableDetail = ds.Tables["Detail"];
			dataTableDetail.Columns.Add("InQty", Type.GetType("System.Decimal"));
			dataTableDetail.Columns.Add("OutQty", Type.GetType("System.Decimal"));

			foreach (DataRow dataRow in dataTableDetail.Rows)
			{
				decimal qty = Convert.ToDecimal(dataRow["Qty"]);
				if (qty > 0)
				{
					dataRow["OutQty"] = qty;
				}
				else if (qty < 0)
				{
					dataRow["InQty"] = -qty;
				}
				dataRow.EndEdit();
			}
			// AcceptChanges keeps the filled columns from marking rows as modified. It also
			// commits any earlier pending detail edits, and the posting methods below rely on
			// those row states.
			dataTableDetail.AcceptChanges();
		}

		/// <summary>
		/// Copies both schema and rows of Master into ShadowMaster, holding the values as loaded.
		/// An existing ShadowMaster, for example one restored from a temp document, is left
		/// untouched.
		/// </summary>
		private void CreateShadowMasterTable(DataSet ds)
		{
			if (ds.Tables.IndexOf("ShadowMaster") < 0)
			{
				DataTable shadowMasterTable = ds.Tables["Master"].Copy();
				shadowMasterTable.TableName = "ShadowMaster";
				ds.Tables.Add(shadowMasterTable);
			}
		}

		/// <summary>
		/// Returns null when no temp document exists for the key. A restored master row still in
		/// Added state was never saved, so it reopens as New; any other state reopens as Edit.
		/// </summary>
		public Consignment LoadFromTempDocument(long docKey)
		{
            DataSet ds = TelroNex.Common.TempDocument.Create(myDBSetting).Load("CG", docKey);

			if (ds == null)
				return null;

			this.CreateShadowMasterTable(ds);
            ConsignmentAction action = (ds.Tables["Master"].Rows[0].RowState == DataRowState.Added) ? ConsignmentAction.New : ConsignmentAction.Edit;
			return new Consignment(this, ds, action);
		}

		/// <summary>
		/// The whole data set is stored together with the key, number, reason and debtor name under
		/// the "CG" type.
		/// </summary>
		public void SaveToTempDocument(Consignment document, string saveReason)
		{
            TelroNex.Common.TempDocument.Create(myDBSetting).Save(document.DocKey, "CG", (string)document.DocNo, saveReason, (string)document.DebtorName, document.myDataSet);
		}

		public void Delete(long docKey, bool isDeleteSN)
		{
		}

		public virtual int InquireAllMaster(string columnSQL, bool hasYearMonth)
		{
			return 0;
		}


		public virtual int SearchMaster(SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName, bool hasYearMonth)
		{
			return 0;
		}

		/// <summary>
		/// Returns zero in this class, so without an override every combination reports no
		/// outstanding balance.
		/// </summary>
		protected internal virtual decimal GetOutstandingQty(string accNo, string itemCode, string uom, string location, object branchCode, object batchNo, object projNo, object deptNo)
        {
            return decimal.Zero;
        }

		/// <summary>
		/// Keeps outstanding consignment balances in step with the document.
		/// AddConsignmentItemBalQty receives signed quantities: the original values are reversed
		/// with a negated quantity, and the current values are applied positively. The balance key
		/// is debtor, item, UOM, location, branch, batch, project and department.
		/// </summary>
		protected void PostToOutstandingCSGN(DataSet ds, DBSetting newDBSetting)
        {
            DataTable dataTableDetail = ds.Tables["Detail"];
            DataRow dataRow = ds.Tables["Master"].Rows[0];
            string debtorCode = dataRow["DebtorCode"].ToString();
            string branchCode = dataRow["BranchCode"].ToString();

            ConsignmentOutstanding consignmentBalance = ConsignmentOutstanding.Create(newDBSetting);
            // For a new document, every line is added at its current quantity. Select() returns
            // only rows not in Deleted state.
            if (dataRow.RowState == DataRowState.Added)
            {
                foreach (DataRow dr in dataTableDetail.Select())
                {
                    consignmentBalance.AddConsignmentItemBalQty(debtorCode, dr["ItemCode"].ToString(), dr["UOM"].ToString(), dr["Location"].ToString(), branchCode, dr["BatchNo"].ToString(), dr["ProjNo"].ToString(), dr["DeptNo"].ToString(), Convert.ToDecimal(dr["Qty"]));
                }
            }
            else if (dataRow.RowState == DataRowState.Modified || dataRow.RowState == DataRowState.Unchanged)
            {
                // Original versions show what was posted earlier, so old balances are reversed
                // under the debtor and branch they were booked to.
                string oldDebtorCode = dataRow["DebtorCode", DataRowVersion.Original].ToString();
                string oldBranchCode = dataRow["BranchCode", DataRowVersion.Original].ToString();

                bool isCancelledCurrent = Convert.TextToBoolean(dataRow["Cancelled"]);
                bool isCancelledOriginal = Convert.TextToBoolean(dataRow["Cancelled", DataRowVersion.Original]);

                foreach (DataRow dr in dataTableDetail.Rows)
                {
                    // New lines are posted only when the document is not cancelled now.
                    if (dr.RowState == DataRowState.Added && !isCancelledCurrent)
                    {
                        consignmentBalance.AddConsignmentItemBalQty(debtorCode, dr["ItemCode"].ToString(), dr["UOM"].ToString(), dr["Location"].ToString(), branchCode, dr["BatchNo"].ToString(), dr["ProjNo"].ToString(), dr["DeptNo"].ToString(), Convert.ToDecimal(dr["Qty"]));
                    }
                    else if (dr.RowState == DataRowState.Deleted && !isCancelledOriginal)
                    {
                        consignmentBalance.AddConsignmentItemBalQty(oldDebtorCode, dr["ItemCode", DataRowVersion.Original].ToString(), dr["UOM", DataRowVersion.Original].ToString(), dr["Location", DataRowVersion.Original].ToString(), oldBranchCode, dr["BatchNo", DataRowVersion.Original].ToString(), dr["ProjNo", DataRowVersion.Original].ToString(), dr["DeptNo", DataRowVersion.Original].ToString(), -Convert.ToDecimal(dr["Qty", DataRowVersion.Original]));
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        // For a changed line, the old posting is reversed and the new one applied.
                        // For example, Qty 10 changed to 7 posts -10 then +7, a net -3.
                        // Cancellation on either side skips the matching half.
                        if (!isCancelledOriginal)
                            consignmentBalance.AddConsignmentItemBalQty(oldDebtorCode, dr["ItemCode", DataRowVersion.Original].ToString(), dr["UOM", DataRowVersion.Original].ToString(), dr["Location", DataRowVersion.Original].ToString(), oldBranchCode, dr["BatchNo", DataRowVersion.Original].ToString(), dr["ProjNo", DataRowVersion.Original].ToString(), dr["DeptNo", DataRowVersion.Original].ToString(), -Convert.ToDecimal(dr["Qty", DataRowVersion.Original]));
                        if (!isCancelledCurrent)
                            consignmentBalance.AddConsignmentItemBalQty(debtorCode, dr["ItemCode"].ToString(), dr["UOM"].ToString(), dr["Location"].ToString(), branchCode, dr["BatchNo"].ToString(), dr["ProjNo"].ToString(), dr["DeptNo"].ToString(), Convert.ToDecimal(dr["Qty"]));
                    }
                    else if (dr.RowState == DataRowState.Unchanged)
                    {
                        // An unchanged line reverses its quantity when the document is newly
                        // cancelled, and reposts it when the document is newly uncancelled.
                        if (isCancelledCurrent && !isCancelledOriginal)
                        {
                            consignmentBalance.AddConsignmentItemBalQty(oldDebtorCode, dr["ItemCode"].ToString(), dr["UOM"].ToString(), dr["Location"].ToString(), oldBranchCode, dr["BatchNo"].ToString(), dr["ProjNo"].ToString(), dr["DeptNo"].ToString(), -Convert.ToDecimal(dr["Qty"]));
                        }
                        else if (!isCancelledCurrent & isCancelledOriginal)
                        {
                            consignmentBalance.AddConsignmentItemBalQty(debtorCode, dr["ItemCode"].ToString(), dr["UOM"].ToString(), dr["Location"].ToString(), branchCode, dr["BatchNo"].ToString(), dr["ProjNo"].ToString(), dr["DeptNo"].ToString(), Convert.ToDecimal(dr["Qty"]));
                        }
                        else if (!isCancelledOriginal)
                        {
                            // When the debtor or branch changed on an uncancelled document, the
                            // line moves between keys. For example, Qty 4 moved from debtor A to B
                            // posts -4 for A and +4 for B.
                            if (debtorCode != oldDebtorCode || branchCode != oldBranchCode)
                            {
                                consignmentBalance.AddConsignmentItemBalQty(oldDebtorCode, dr["ItemCode"].ToString(), dr["UOM"].ToString(), dr["Location"].ToString(), oldBranchCode, dr["BatchNo"].ToString(), dr["ProjNo"].ToString(), dr["DeptNo"].ToString(), -Convert.ToDecimal(dr["Qty"]));
                                consignmentBalance.AddConsignmentItemBalQty(debtorCode, dr["ItemCode"].ToString(), dr["UOM"].ToString(), dr["Location"].ToString(), branchCode, dr["BatchNo"].ToString(), dr["ProjNo"].ToString(), dr["DeptNo"].ToString(), Convert.ToDecimal(dr["Qty"]));
                            }
                        }
                    }
                }
            }
            // Called once, after every line has been passed to AddConsignmentItemBalQty.
            consignmentBalance.Update();
        }
		/// <summary>
		/// Reverses every line at its current values with a negated quantity. Current values are
		/// read from the master and detail rows, so this must run before those rows are marked
		/// Deleted; rows already Deleted are skipped by Select().
		/// </summary>
		protected void DeleteFromOutstandingCSGN(DataSet ds, DBSetting newDBSetting)
        {
            DataTable dataTableDetail = ds.Tables["Detail"];
            DataRow dataRow = ds.Tables["Master"].Rows[0];
            string debtorCode = dataRow["DebtorCode"].ToString();
            string branchCode = dataRow["BranchCode"].ToString();


            ConsignmentOutstanding consignmentBalance = ConsignmentOutstanding.Create(newDBSetting);
            foreach (DataRow dr in dataTableDetail.Select())
            {
                consignmentBalance.AddConsignmentItemBalQty(debtorCode, dr["ItemCode"].ToString(), dr["UOM"].ToString(), dr["Location"].ToString(), branchCode, dr["BatchNo"].ToString(), dr["ProjNo"].ToString(), dr["DeptNo"].ToString(), -Convert.ToDecimal(dr["Qty"]));
            }
            consignmentBalance.Update();
        }
		
		/// <summary>
		/// Lost lines are those with an item code, Lost set to 'T' and a negative Qty, taken in Seq
		/// order. They are mirrored into one linked stock adjustment. When no lost lines remain,
		/// any linked adjustment is removed.
		/// </summary>
		protected void PostToStockAdjustment(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detail = ds.Tables["Detail"];
            DataTable serialNoTrans = ds.Tables["SerialNoTrans"];
            DataRow[] lostDetail = detail.Select("ItemCode IS NOT NULL AND Lost = 'T' AND Qty < 0", "Seq");

            if (lostDetail.Length == 0)
            {
                this.DeleteFromStockAdjustment(ds, newDBSetting);
                return;
            }

            DataRow masterRow = ds.Tables["Master"].Rows[0];
            long referAdjDocKey = Convert.ToInt64(masterRow["ReferAdjDocKey"]);
            StockAdjustmentCommand adjCmd = StockAdjustmentCommand.Create(newDBSetting);
            StockAdjustment stockAdjustment = null;
            // If the stored key is not positive, or Edit yields null, a new adjustment is created.
            // Its key is written back to the master row, so the next save edits that same
            // adjustment.
            if (referAdjDocKey > 0)
                stockAdjustment = adjCmd.Edit(referAdjDocKey);
            if (stockAdjustment == null)
            {
                stockAdjustment = adjCmd.AddNew();
                masterRow["ReferAdjDocKey"] = stockAdjustment.DocKey;
            }
            if (stockAdjustment == null)
                return;

            // When only the cancelled flag flipped, and the adjustment already has that new
            // cancelled state, nothing more is saved.
            if (masterRow.RowState == DataRowState.Modified && 
                Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]) != Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]) &&
                stockAdjustment.Cancelled == Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]))
            {
                return;
            }

            stockAdjustment.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
            stockAdjustment.Description = Localizer.GetString(ConsignmentStringId.Code_StockLostPosted, masterRow["DocNo"].ToString());
            stockAdjustment.RefDocNo = masterRow["DocNo"].ToString();
            // The adjustment's cancelled flag follows the consignment's flag.
            stockAdjustment.DataTableMaster.Rows[0]["Cancelled"] = masterRow["Cancelled"];
            // Details are rebuilt only for a new consignment, or for an edited one whose cancelled
            // flag did not change. When the flag only toggles, or the master is unchanged, the
            // existing adjustment lines stay and only the header is saved.
            if (masterRow.RowState == DataRowState.Added ||
                (masterRow.RowState == DataRowState.Modified && Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]) == Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current])))
            {
                stockAdjustment.ClearDetails();

                bool hasSerialNoTransRow = (serialNoTrans.Rows.Count > 0);
                foreach (DataRow dataRow in lostDetail)
                {
                    StockAdjustmentDetail detail1 = stockAdjustment.AddDetail();
                    detail1.ItemCode = dataRow["ItemCode"].ToString();
                    detail1.Description = dataRow["Description"].ToString();
                    detail1.UOM = dataRow["UOM"].ToString();
                    detail1.Location = dataRow["Location"].ToString();
                    detail1.BatchNo = Convert.ToDBString(dataRow["BatchNo"]);
                    detail1.ProjNo = Convert.ToDBString(dataRow["ProjNo"]);
                    detail1.DeptNo = Convert.ToDBString(dataRow["DeptNo"]);
                    // The negative consignment quantity is copied unchanged into the adjustment
                    // line.
                    detail1.Qty = Convert.ToDecimal(dataRow["Qty"]);

                    // Serial-number rows are matched to the consignment line by DtlKey. They are
                    // re-keyed to the new adjustment line and typed "SA".
                    DataRow[] serialNoTransRow = serialNoTrans.Select("DtlKey=" + dataRow["DtlKey"].ToString());
                    if (hasSerialNoTransRow && serialNoTransRow.Length > 0)
                    {
                        foreach (DataRow oldrow in serialNoTransRow)
                        {
                            DataRow row = stockAdjustment.DataTableSerialNo.NewRow();
                            row["DocKey"] = stockAdjustment.DocKey;
                            row["DtlKey"] = detail1.Row["DtlKey"];
                            row["DocType"] = "SA";
                            row["ItemCode"] = detail1.ItemCode;
                            row["FromSerialNo"] = oldrow["FromSerialNo"].ToString();
                            row["ToSerialNo"] = oldrow["ToSerialNo"].ToString();
                            // An empty ToSerialNo means a single serial number, so count is 1.
                            // Otherwise the helper counts the range from FromSerialNo to
                            // ToSerialNo.
                            if (row["ToSerialNo"].ToString().Trim().Length == 0)
                                row["count"] = 1;
                            else
                                row["count"] = CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GetCount(oldrow["FromSerialNo"].ToString(),
                                    oldrow["ToSerialNo"].ToString(), true);
                            row["ManufacturedDate"] = oldrow["ManufacturedDate"];
                            row["ExpiryDate"] = oldrow["ExpiryDate"];
                            row["LastSalesDate"] = oldrow["LastSalesDate"];
                            row["Remarks"] = oldrow["Remarks"];
                            row["Cancelled"] = oldrow["Cancelled"];
                            stockAdjustment.DataTableSerialNo.Rows.Add(row);
                        }
                    }
                }
            }
            // Saved under the consignment's last-modifying user, so the adjustment shows the same
            // editor.
            stockAdjustment.Save(masterRow["LastModifiedUserID"].ToString());
        }

		/// <summary>
		/// Deletes only when the stored key is positive and an ADJ row with that key still exists.
		/// ReferAdjDocKey is then set to DBNull, so a later save with lost lines creates a fresh
		/// adjustment.
		/// </summary>
		protected void DeleteFromStockAdjustment(DataSet ds, DBSetting newDBSetting)
		{
			DataRow masterRow = ds.Tables["Master"].Rows[0];
			long referAdjDocKey = Convert.ToInt64(masterRow["ReferAdjDocKey"]);
			DataTable DT = newDBSetting.GetDataTable("SELECT dockey FROM ADJ WHERE DocKey=?", true, referAdjDocKey);
			if (referAdjDocKey > 0 && DT.Rows.Count > 0)
			{
				TelroNex.Stock.StockAdjustment.StockAdjustmentCommand.Create(newDBSetting).Delete(referAdjDocKey);
				masterRow["ReferAdjDocKey"] = DBNull.Value;
			}
		}

		/// <summary>
		/// Builds column-to-label maps for the master and detail tables. It posts the audit trail
		/// and also builds a text description of the changes. An activity entry is logged for New
		/// and Delete every time, but for Update only when that description is non-empty; other
		/// event types log no activity.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting, TelroNex.Common.AuditTrail.EventType eventType)
		{
			DataRow masterRow = ds.Tables["Master"].Rows[0];
            AuditColumnMap aMaster = new AuditColumnMap(Localizer.GetString(ConsignmentColumnStringId.Consignment), ds.Tables["Master"]);
            aMaster.AddColumn("DocNo", Localizer.GetString(ConsignmentColumnStringId.Date));
            aMaster.AddColumn("DocDate", Localizer.GetString(ConsignmentColumnStringId.Date), TelroNex.Common.DocumentAuditTrail.ColumnType.DateTime);
            aMaster.AddColumn("DebtorCode", Localizer.GetString(ConsignmentColumnStringId.DebtorCode));
            aMaster.AddColumn("DebtorName", Localizer.GetString(ConsignmentColumnStringId.DebtorName));
            aMaster.AddColumn("BranchCode", Localizer.GetString(ConsignmentColumnStringId.BranchCode));
            aMaster.AddColumn("Description", Localizer.GetString(ConsignmentColumnStringId.Description));
            aMaster.AddColumn("Ref", Localizer.GetString(ConsignmentColumnStringId.Ref));
            aMaster.AddColumn("SalesAgent", Localizer.GetString(ConsignmentColumnStringId.SalesAgent));
            aMaster.AddColumn("InvAddr1", Localizer.GetString(ConsignmentColumnStringId.InvoiceAddress1));
            aMaster.AddColumn("InvAddr2", Localizer.GetString(ConsignmentColumnStringId.InvoiceAddress2));
            aMaster.AddColumn("InvAddr3", Localizer.GetString(ConsignmentColumnStringId.InvoiceAddress3));
            aMaster.AddColumn("InvAddr4", Localizer.GetString(ConsignmentColumnStringId.InvoiceAddress4));
            aMaster.AddColumn("Phone1", Localizer.GetString(ConsignmentColumnStringId.Phone1));
            aMaster.AddColumn("Fax1", Localizer.GetString(ConsignmentColumnStringId.Fax1));
            aMaster.AddColumn("Attention", Localizer.GetString(ConsignmentColumnStringId.Attention));
            aMaster.AddColumn("DeliverAddr1", Localizer.GetString(ConsignmentColumnStringId.DeliveryAddress1));
            aMaster.AddColumn("DeliverAddr2", Localizer.GetString(ConsignmentColumnStringId.DeliveryAddress2));
            aMaster.AddColumn("DeliverAddr3", Localizer.GetString(ConsignmentColumnStringId.DeliveryAddress3));
			aMaster.AddColumn("DeliverAddr4", Localizer.GetString(ConsignmentColumnStringId.DeliveryAddress4));
			aMaster.AddColumn("DeliverPhone1", Localizer.GetString(ConsignmentColumnStringId.DeliveryPhone1));
			aMaster.AddColumn("DeliverFax1", Localizer.GetString(ConsignmentColumnStringId.DeliveryFax1));
            aMaster.AddColumn("DeliverContact", Localizer.GetString(ConsignmentColumnStringId.DeliveryContact));

			// Custom remark labels configured for "CG" replace the default localized labels. Both
			// cases map the same four Remark columns.
			TelroNex.Common.RemarkNameEntity remarkName = TelroNex.Common.RemarkName.Create(dbSetting).GetRemarkName("CG");
			if (remarkName == null)
			{
                aMaster.AddColumn("Remark1", Localizer.GetString(ConsignmentColumnStringId.Remark1));
                aMaster.AddColumn("Remark2", Localizer.GetString(ConsignmentColumnStringId.Remark2));
                aMaster.AddColumn("Remark3", Localizer.GetString(ConsignmentColumnStringId.Remark3));
                aMaster.AddColumn("Remark4", Localizer.GetString(ConsignmentColumnStringId.Remark4));
			}
			else
			{
				aMaster.AddColumn("Remark1", remarkName.GetRemarkName(1), TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
				aMaster.AddColumn("Remark2", remarkName.GetRemarkName(2), TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
				aMaster.AddColumn("Remark3", remarkName.GetRemarkName(3), TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
				aMaster.AddColumn("Remark4", remarkName.GetRemarkName(4), TelroNex.Common.DocumentAuditTrail.ColumnType.Text);
			}
            aMaster.AddColumn("RefDocNo", Localizer.GetString(ConsignmentColumnStringId.RefDocNo));
            aMaster.AddColumn("ShipVia", Localizer.GetString(ConsignmentColumnStringId.ShipVia));
            aMaster.AddColumn("ShipInfo", Localizer.GetString(ConsignmentColumnStringId.ShipInfo));

			AuditColumnMap detailMap = new AuditColumnMap(Localizer.GetString(ConsignmentDetailColumnStringId.Detail), ds.Tables["Detail"]);
			detailMap.AddColumn("ItemCode", Localizer.GetString(ConsignmentDetailColumnStringId.ItemCode), TelroNex.Common.DocumentAuditTrail.ColumnType.Text, true);
			detailMap.AddColumn("UOM", Localizer.GetString(ConsignmentDetailColumnStringId.UOM), TelroNex.Common.DocumentAuditTrail.ColumnType.Text, true);
			detailMap.AddColumn("Description", Localizer.GetString(ConsignmentDetailColumnStringId.Description));
			detailMap.AddColumn("Remark", Localizer.GetString(ConsignmentDetailColumnStringId.Remark));
			detailMap.AddColumn("Location", Localizer.GetString(ConsignmentDetailColumnStringId.Location));
			detailMap.AddColumn("BatchNo", Localizer.GetString(ConsignmentDetailColumnStringId.BatchNo));
			detailMap.AddColumn("ProjNo", Localizer.GetString(ConsignmentDetailColumnStringId.ProjectNo));
			detailMap.AddColumn("DeptNo", Localizer.GetString(ConsignmentDetailColumnStringId.DepartmentNo));
            detailMap.AddColumn("Qty", Localizer.GetString(ConsignmentDetailColumnStringId.Quantity), TelroNex.Common.DocumentAuditTrail.ColumnType.Decimal);
            detailMap.AddColumn("SerialNoList", Localizer.GetString(ConsignmentDetailColumnStringId.SerialNoList));

            TelroNex.Common.DocumentAuditTrail auditTrail = new TelroNex.Common.DocumentAuditTrail(dbSetting, "CG");
            auditTrail.PostAuditLog(aMaster, detailMap, dbSetting, eventType);

			string auditLogDesc = "";
			auditTrail.BuildAuditLog(aMaster, detailMap, eventType, ref auditLogDesc);

			long refKey = 0;
			// A deleted master row allows reads only through its Original version, so the key is
			// taken from there.
			if (masterRow.RowState == DataRowState.Deleted)
				refKey = Convert.ToInt64(masterRow["DocKey", System.Data.DataRowVersion.Original]);
			else
				refKey = Convert.ToInt64(masterRow["DocKey"]);

			string activityDesc = "";
			if (eventType == TelroNex.Common.AuditTrail.EventType.New)
			{
                activityDesc = Localizer.GetString(ConsignmentString.CreateNewConsignment, this.myUserAuthentication.LoginUserID, 
                    masterRow["DocNo"].ToString());
        
				TelroNex.ActivityStream.Activity.Log(myDBSetting, "CG", 
					refKey, 0, activityDesc, auditLogDesc);
			}
			else if (eventType == TelroNex.Common.AuditTrail.EventType.Update)
			{
				if (auditLogDesc.Length > 0)
				{
					// The original DocNo is used, so the message shows the number the document had
					// before this save.
					activityDesc = Localizer.GetString(ConsignmentString.UpdatedConsignment, this.myUserAuthentication.LoginUserID, 
						masterRow["DocNo", System.Data.DataRowVersion.Original].ToString());
            
					TelroNex.ActivityStream.Activity.Log(myDBSetting, "CG", 
						refKey, 0, activityDesc, auditLogDesc);
				}
			}
			else if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete)
			{
                activityDesc = Localizer.GetString(ConsignmentString.DeletedConsignment, this.myUserAuthentication.LoginUserID, 
                    masterRow["DocNo", System.Data.DataRowVersion.Original].ToString());
        
				TelroNex.ActivityStream.Activity.Log(myDBSetting, "CG", 
					refKey, 0, activityDesc, auditLogDesc);
			}
		}

        /// <summary>
        /// Does nothing when there are no detail rows or no serial rows. Each detail line is passed
        /// to the helper with the document date, and with a flag that is true when the master has a
        /// SourceKey.
        /// </summary>
        protected void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detail = ds.Tables["Detail"];
            DataTable serialNoTrans = ds.Tables["SerialNoTrans"];

            if (detail.Rows.Count == 0)
                return;
            if (serialNoTrans.Rows.Count == 0)
                return;

            TelroNex.SerialNumber2.SerialNumberHelper snHelper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "CG");


            foreach (DataRow row in detail.Rows)
            {
                snHelper.SaveSerialNoForConsignment(row, serialNoTrans, Convert.ToDBDateTime(ds.Tables["Master"].Rows[0]["DocDate"]), ds.Tables["Master"].Rows[0]["SourceKey"] != DBNull.Value);                
            } 
        }


        /// <summary>
        /// The isCanceling flag is true for a line marked Lost, or for any line when the master has
        /// a SourceKey. The helper receives it together with the requested cancelled state.
        /// </summary>
        protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
        {
            DataTable detail = ds.Tables["Detail"];
            DataTable serialNoTrans = ds.Tables["SerialNoTrans"];

            if (detail.Rows.Count == 0)
                return;
            if (serialNoTrans.Rows.Count == 0)
                return;

            TelroNex.SerialNumber2.SerialNumberHelper snHelper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "CG");
            foreach (DataRow row in detail.Rows)
            {
                // SourceKey is read from the master's current version, so the master row must not
                // be in Deleted state here.
                bool isCanceling =Convert.TextToBoolean(row["Lost"]) || ds.Tables["Master"].Rows[0]["SourceKey"] != System.DBNull.Value;
                snHelper.CancellationSNForConsignment(row, serialNoTrans, isCancelled, isCanceling);
            } 
        }


        /// <summary>
        /// Reads Cancelled and SourceKey from the master's current version before any deletion.
        /// detail.Rows includes rows in every state, so lines already marked deleted are also
        /// passed to the helper.
        /// </summary>
        protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
        {
            DataTable detail = ds.Tables["Detail"];
            DataTable serialNoTrans = ds.Tables["SerialNoTrans"];

            if (detail.Rows.Count == 0)
                return;
            if (serialNoTrans.Rows.Count == 0)
                return;

            bool isToBeCancelled = Convert.TextToBoolean(ds.Tables["Master"].Rows[0]["Cancelled"]);

            TelroNex.SerialNumber2.SerialNumberHelper snHelper = new CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper(newDBSetting, "CG");
            foreach (DataRow row in detail.Rows)
            {
                snHelper.DeleteSerialNoForConsignment(row, serialNoTrans, isToBeCancelled, ds.Tables["Master"].Rows[0]["SourceKey"] != System.DBNull.Value);                
            } 
        }
    }
}
