/*
 * Builds, loads and saves cash sale documents, and carries each saved sale into stock costing, an
 * AR invoice and its payment, bonus points, price history, consignment, journal entries and serial
 * numbers. Each Post* step reads the same DataSet, with its "Master", "Detail", "PackageDetail"
 * and "SerialNoTrans" tables, and with the master taken from row 0. Steps that cost or post write
 * values back into those rows, so their order matters. PostToStockCosting fills LocalTotalCost
 * before anything that reads it. PostToGL3 and DeleteFromGL record the AR invoice number and GL
 * transaction ID in instance fields that PostAuditLog appends afterwards. Create picks the
 * database-specific subclass that supplies the search, load and save overrides.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Localization;
using System.Collections;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	public class CashSaleCommand : SalesWithStockCommonCommand
	{
		/// <summary>The cash sale's document type (the listings read it for print counts).</summary>
		public const string DocType = "CS";
		/// <summary>
		/// Reads one cash sale header with the linked AR invoice's Outstanding and the branch name.
		/// The branch join matches on both BranchCode and the debtor account, so a branch code is
		/// only resolved within the sale's own debtor. The LEFT joins keep the sale when no invoice
		/// or branch exists.
		/// </summary>
		protected const string myMasterCommandSQL = " Select CS.*, B.Outstanding, Branch.BranchName From CS LEFT OUTER JOIN ARInvoice B ON (CS.ReferDocKey=B.DocKey)" +
			                                        " LEFT OUTER JOIN Branch ON (CS.BranchCode = Branch.BranchCode) AND (CS.DebtorCode = Branch.AccNo) Where CS.DocKey = @DocKey ";

		/// <summary>
		/// Detail rows are split by ParentDtlKey: rows with no parent are the visible lines, and
		/// rows with a parent are package components, loaded by the next query into the separate
		/// package-detail set.
		/// </summary>
		protected const string myDetailCommandSQL = " Select * From CSDTL Where DocKey = @DocKey AND ParentDtlKey is null";
		public const string myPackageDetailCommandSQL = " Select * From CSDTL Where DocKey = @DocKey AND ParentDtlKey is not null";

		/// <summary>
		/// Loads a sale by document number rather than key, with the same Outstanding lookup as the
		/// master query but without the branch join.
		/// </summary>
		protected const string LoadMasterDataSQL = "SELECT CS.*, B.Outstanding FROM CS LEFT OUTER JOIN ARInvoice B ON (CS.ReferDocKey=B.DocKey) WHERE CS.DocNo= @DocNo";
		/// <summary>
		/// The detail and package-detail queries by document number both order by Seq, so rows come
		/// back in entry order.
		/// </summary>
		protected const string LoadDetailDataSQL = "SELECT A.* FROM CSDTL A, CS B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is null ORDER BY A.Seq";
		public const string LoadPackageDetailDataSQL = " SELECT A.* FROM CSDTL A, CS B WHERE A.DocKey=B.DocKey AND B.DocNo=@DocNo AND A.ParentDtlKey is not null ORDER BY A.Seq";

		protected const string LoadTransferedQTSQL = "SELECT * FROM QT WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";
		protected const string LoadTransferedSOSQL = "SELECT * FROM SO WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";
		protected const string LoadTransferedDOSQL = "SELECT * FROM DO WHERE ToDocKey = @DocKey AND ToDocType = @DocType ";
		
		/// <summary>
		/// Static, so one instance is shared by every command and every database setting; it is
		/// created on first read of DataSetUpdate.
		/// </summary>
		static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;

		private bool myShowBigNetTotal;

  		private CmdFormStartupSetting myCmdFormStartupSetting;
		/// <summary>
		/// The constructor fills this and the next three settings from the database registry once.
		/// Later registry changes are not seen by an existing command.
		/// </summary>
		private string myDefaultDebtorCodeInCashSale = "";
		private bool myAllowCreditSales = true;
		/// <summary>
		/// Internal rather than private so other types in this assembly can read the credit-control
		/// setting directly.
		/// </summary>
		internal bool myCheckCreditControlInCashSale = true;

		/// <summary>
		/// Set by DeleteFromGL when it removes an AR invoice, and cleared at the start of PostToGL3
		/// and DeleteFromGL. PostAuditLog appends it to the audit detail, so the posting must run
		/// before the audit log.
		/// </summary>
		private string myDeletedARInvoiceDocNo = "";
		/// <summary>
		/// GL transaction ID of the AR invoice that was just deleted, or of one that PostToGL3 just
		/// created. It stays DBNull when an existing invoice was only updated.
		/// </summary>
		private CYDETOR.Data.DBInt64 myGLTrxID = System.DBNull.Value;

		/// <summary>
		/// The base class receives the document type "CS", which matches the type string used
		/// throughout the posting code.
		/// </summary>
		internal CashSaleCommand(DBSetting dbSetting)
			: base(dbSetting, "CS")
		{
			myDefaultDebtorCodeInCashSale = myDBReg.GetString(new TelroNex.RegistryID.CashSale.DefaultDebtorCodeInCashSale());
			myShowBigNetTotal = myDBReg.GetBoolean(new TelroNex.RegistryID.CashSale.ShowBigNetTotal());
			myAllowCreditSales = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.CashSale.AllowCreditSale());
			myCheckCreditControlInCashSale = myDBReg.GetBoolean(new TelroNex.RegistryID.CashSale.CheckCreditControlInCashSale());
		}


		/// <summary>
		/// Fails first if no user is logged in on this database setting. Only the SQL server type
		/// yields a command. For any other type the setting's not-supported exception is thrown.
		/// </summary>
		static public CashSaleCommand Create(DBSetting dbSetting)
		{
			UserAuthentication.GetOrCreate(dbSetting).CheckHasLogined();
			CashSaleCommand command = null;
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				command = new CashSaleCommandSQL(dbSetting);
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			return command;
		}

		/// <summary>
		/// Lazily creates the shared updater on first access. The field is static, so every caller
		/// gets the same instance.
		/// </summary>
		static public CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
		{
			get
			{
				if (myDataSetUpdate == null) myDataSetUpdate =
					new CYDETOR.Application.AsyncDataSetUpdate();
				return myDataSetUpdate;
			}
		}

		public string DefaultDebtorCodeInCashSale
		{
			get { return myDefaultDebtorCodeInCashSale; }
		}

		public bool ShowBigNetTotal
		{
			get
			{
				return myShowBigNetTotal;
			}
		}

		public bool AllowCreditSales
		{
			get { return myAllowCreditSales; }
		}

		/// <summary>
		/// Holds whatever startup setting a caller assigns. This class only stores it and reads
		/// nothing from it.
		/// </summary>
		public CmdFormStartupSetting CmdFormStartupSetting
		{
			set { myCmdFormStartupSetting = value; }
			get { return myCmdFormStartupSetting; }
		}

		protected override string GetReportOptionFilename()
		{
			return "CashSaleReportOption.setting";
		}

		/// <summary>
		/// Called by the base class to wrap a loaded DataSet, so every view or edit opened through
		/// the base returns a CashSale.
		/// </summary>
		protected override InvoicingDocument CreateDocument(System.Data.DataSet newDataSet, Action action)
		{
			return new CashSale(this, newDataSet, action);
		}

		/// <summary>
		/// Adds tables and columns that a loaded DataSet may lack, after the base class has made
		/// its own fixes, so later code can index them without checks. Each step runs only when the
		/// table or column is missing, so calling it again on a fixed set changes nothing.
		/// </summary>
		protected override void CheckAndFixDocumentStructure(DataSet ds)
		{
			base.CheckAndFixDocumentStructure(ds);

			// Adds a "FullTransferred" table for quotations, sales orders and delivery orders
			// related to this sale. It reads DocKey from master row 0, so the master must already
			// hold a row.
			if (!ds.Tables.Contains("FullTransferred"))
			{
				DataTable dtFullTransferred = FullTransferHelper.GetFullTransferredTable(myDBSetting, "CS", Convert.ToInt64(ds.Tables["Master"].Rows[0]["DocKey"]), new string[] { "QT", "SO", "DO" });
				dtFullTransferred.TableName = "FullTransferred";
				ds.Tables.Add(dtFullTransferred);
			}

			DataTable dt = ds.Tables["Master"];
			// When MemberNo is missing but BonusPointAccNo exists, the value is copied into the
			// new column and the old column is dropped, so later code only reads MemberNo.
			if (!dt.Columns.Contains("MemberNo"))
			{
				dt.Columns.Add("MemberNo", typeof(string));

				if (dt.Columns.Contains("BonusPointAccNo") && dt.Rows.Count > 0)
				{
					dt.Rows[0]["MemberNo"] = dt.Rows[0]["BonusPointAccNo"];
					dt.Columns.Remove("BonusPointAccNo");
				}
			}

			if (!dt.Columns.Contains("TaxDate"))
			{
				dt.Columns.Add("TaxDate", typeof(DateTime));
			}

			// A missing IsRoundAdj flag is seeded from the registry rounding option. A value of 2
			// gives "T" and any other value gives "F". With no master row the column is added
			// empty.
			if (!dt.Columns.Contains("IsRoundAdj"))
			{
				dt.Columns.Add("IsRoundAdj", typeof(string));
				if (dt.Rows.Count > 0)
				{
					int i5CentsOption = myDBReg.GetInt32(new TelroNex.RegistryID.Misc.Invoice5CentsRoundingOption());
					dt.Rows[0]["IsRoundAdj"] = (i5CentsOption == 2) ? "T" : "F";
				}
			}

			DataTable dt2 = ds.Tables["Detail"];
			if (!dt2.Columns.Contains("TaxPermitNo"))
			{
				dt2.Columns.Add("TaxPermitNo", typeof(string));
			}
			if (!dt2.Columns.Contains("TaxExportCountry"))
			{
				dt2.Columns.Add("TaxExportCountry", typeof(string));
			}
			// A new TaxableAmt column starts equal to SubTotal on every row that is not deleted.
			// Reading a field of a deleted row throws, so those rows are skipped.
			if (!dt2.Columns.Contains("TaxableAmt"))
			{
				dt2.Columns.Add("TaxableAmt", typeof(decimal));
				foreach (DataRow row in dt2.Rows)
				{
					if (row.RowState != DataRowState.Deleted)
					{
						row["TaxableAmt"] = row["SubTotal"];
					}
				}
			}
			if (!dt2.Columns.Contains("TaxAdjustment"))
			{
				dt2.Columns.Add("TaxAdjustment", typeof(decimal));
			}
		}


		/// <summary>
		/// This class returns null. The method is virtual so a derived command can run the real
		/// query. The same holds for the other empty virtual loaders and searches below.
		/// </summary>
		public virtual DataTable LoadAllMasterData(string ColumnName, bool isLoadSchema)
		{
			return null;
		}

		public virtual DataSet LoadUnpostedMasterData(string columnName)
		{
            return null;
		}

		public virtual void BasicSearch(CashSaleCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		public virtual void AdvanceSearch(CashSaleAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		/// <summary>
		/// Saving is done by derived commands. Here it does nothing, so a plain CashSaleCommand
		/// would drop the save silently.
		/// </summary>
		internal virtual void SaveData(CashSale cashSale)
		{
		}

		/// <summary>
		/// Returns null here. The three item-quantity loaders let a derived command read source
		/// document lines by their detail key.
		/// </summary>
		internal virtual DataTable LoadQuotationItemQty(object FromDocDtlKey, bool isLoadSchema)
		{
			return null;
		}

		internal virtual DataTable LoadSalesOrderItemQty(object FromDocDtlKey, bool isLoadSchema)
		{
			return null;
		}

		internal virtual DataTable LoadDeliveryOrderItemQty(object FromDocDtlKey, bool isLockRow)
		{
			return null;
		}

        /// <summary>
        /// Fills the TransferFrom and TransferFromDetail columns of a listing table for one sale.
        /// It does nothing unless both columns exist.
        /// </summary>
        internal void GenerateTransferFromForOneDocument(DataTable cmdTable, long docKey)
        {
			if (cmdTable.Columns.Contains("TransferFrom") && cmdTable.Columns.Contains("TransferFromDetail"))
            {
				DataTable dt = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM QT A WHERE A.ToDocType='CS' AND A.ToDocKey=? ORDER BY A.ToDocKey", false, docKey);
				UpdateTransferFrom(cmdTable, dt, "QT");

				dt = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM QT A, QTDTL B, CSDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='QT' AND C.DocKey=? ORDER BY C.DocKey", false, docKey);
				UpdateTransferFrom(cmdTable, dt, "QT");

				dt = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM SO A WHERE A.ToDocType='CS' AND A.ToDocKey=? ORDER BY A.ToDocKey", false, docKey);
				UpdateTransferFrom(cmdTable, dt, "SO");

				dt = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM SO A, SODTL B, CSDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='SO' AND C.DocKey=? ORDER BY C.DocKey", false, docKey);
				UpdateTransferFrom(cmdTable, dt, "SO");

				dt = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM DO A WHERE A.ToDocType='CS' AND A.ToDocKey=? ORDER BY A.ToDocKey", false, docKey);
				UpdateTransferFrom(cmdTable, dt, "DO");

				dt = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM DO A, DODTL B, CSDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.FromDocType='DO' AND C.DocKey=? ORDER BY C.DocKey", false, docKey);
				UpdateTransferFrom(cmdTable, dt, "DO");
			}
        }
        #region Add New

		/// <summary>
		/// Loads the DataSet for key -1, adds one master row set up by InitNewMasterRow, and wraps
		/// it as a new CashSale. The document script's OnNewDocument handler runs before the sale
		/// is returned, so the script can change the defaults.
		/// </summary>
		public CashSale AddNew()
		{
			DataSet newDS = LoadData(-1);
			DataRow row = newDS.Tables["Master"].NewRow();
			this.InitNewMasterRow(row);
			newDS.Tables["Master"].Rows.Add(row);


			CashSale result = new CashSale(this, newDS, Action.New);
			CashSaleEventArgs args = new CashSaleEventArgs(result);
			result.ScriptObject.RunMethod("OnNewDocument", new Type[] { args.GetType() }, new object[] { args });
			return result;
		}

		/// <summary>
		/// Kept only as a wrapper that forwards to AddNew.
		/// </summary>
		[Obsolete("Use AddNew() method.")]
		public CashSale AddNewMasterRow()
		{
			return AddNew();
		}
        #endregion

		/// <summary>
		/// Fills the new-document defaults after the base defaults. The description is the last
		/// saved cash sale description, and PostToStock and PostToGL come from the cash sale system
		/// option policy. BeginEdit and EndEdit group the writes into one edit.
		/// </summary>
		protected override void InitNewMasterRow(DataRow row)
		{
			base.InitNewMasterRow(row);
			row.BeginEdit();
			row["Description"] = myDBReg.GetString(new TelroNex.RegistryID.LastSavedDescriptionID.CashSaleDescriptionID());
			row["Transferable"] = CYDETOR.Data.Convert.BooleanToText(true);
			row["PostToStock"] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy.PostToStock);
			row["PostToGL"] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy.PostToGL);
			row["ReallocatePurchaseByProject"] = CYDETOR.Data.Convert.BooleanToText(myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.ReallocatePurchaseByProject()));
			row.EndEdit();
		}

		public CashSale View(long docKey)
		{
			return base.View(docKey) as CashSale;
		}

		public CashSale View(string docNo)
		{
			return base.View(docNo) as CashSale;
		}

		public CashSale Edit(long docKey)
		{
			return base.Edit(docKey) as CashSale;
		}

		public CashSale Edit(string docNo)
		{
			return base.Edit(docNo) as CashSale;
		}

		/// <summary>
		/// LoadFirst, LoadLast, LoadNext and LoadPrev report "no document" with a negative key.
		/// Each navigator turns that into null instead of calling View.
		/// </summary>
		public CashSale ViewFirst()
		{
			long docKey = LoadFirst();
			if (docKey < 0)
			{
				return null;
			}
			else
			{
				return View(docKey);
			}
		}

		public CashSale ViewLast()
		{
			long docKey = LoadLast();
			if (docKey < 0)
			{
				return null;
			}
			else
			{
				return View(docKey);
			}
		}

		public CashSale ViewNext(string docNo)
		{
			long docKey = LoadNext(docNo);
			if (docKey < 0)
			{
				return null;
			}
			else
			{
				return View(docKey);
			}
		}

		public CashSale ViewPrev(string docNo)
		{
			long docKey = LoadPrev(docNo);
			if (docKey < 0)
			{
				return null;
			}
			else
			{
				return View(docKey);
			}
		}

		/// <summary>
		/// Posts the sale's stock-out to stock costing, then copies the cost that costing computes
		/// back into LocalTotalCost and LocalFOCTotalCost on detail, package and master rows. Later
		/// GL and journal steps read those costs. When the date is before the actual data start
		/// date, the sale is cancelled, or PostToStock is off, the document's stock costing entries
		/// are removed instead.
		/// </summary>
		protected void PostToStockCosting(System.Data.DataSet ds, DBSetting dbSetting, CashSale cashSale)
		{
			DataTable dt = ds.Tables["Detail"];
			DataTable masterTable = ds.Tables["Master"];
			DataTable dt2 = ds.Tables["PackageDetail"];


			DataRow masterRow = masterTable.Rows[0];
			DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
			long docKey = Convert.ToInt64(masterRow["DocKey"]);
			bool isValidDocDate = (docDate >= FiscalYear.ActualDataStartDate);
			bool cancelled = Convert.TextToBoolean(masterRow["Cancelled"]);

			bool postToStock = Convert.TextToBoolean(masterRow["PostToStock"]);
			if (isValidDocDate && !cancelled && postToStock)
			{
				bool enableAdvancedMultiUOM = LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.AdvancedMultiUOM.Enable;
				Stock.StockTrans stockTrans = new Stock.StockTrans(dbSetting, "CS", docKey);
				Stock.StockHelper sh = Stock.StockHelper.Create(dbSetting);
				string doc = "DO";
				// Only item lines with a non-zero sold or free quantity move stock, taken in Seq
				// order. The same array is read again after costing to write the results back.
				DataRow[] productDetailRow = dt.Select("ItemCode IS NOT NULL AND (Qty <> 0 OR FocQty <> 0)", "Seq");
				foreach (DataRow drow in productDetailRow)
				{
					// A line copied from a delivery order is skipped when that order's line has
					// PostToStock on, or when the lookup finds no row. The stock movement then
					// stays with the delivery order.
					if (drow["FromDocType"].ToString() == doc)
					{
						object postToStockValue = dbSetting.ExecuteScalar("SELECT PostToStock FROM DO A, DODTL B WHERE A.DocKey=B.DocKey AND B.DtlKey=?", Convert.ToInt64(drow["FromDocDtlKey"]));
						if (postToStockValue == null || Convert.TextToBoolean(postToStockValue))
							continue;
					}
					DateTime docDtlDate = docDate;
					if (drow["PostToStockDate"] != System.DBNull.Value)
						docDtlDate = Convert.ToDateTime(drow["PostToStockDate"]);

					// Rate is the line's unit conversion factor. Without advanced multi-UOM and
					// with a non-zero rate, the line posts one movement in the item's base unit.
					// Its quantity is rounded FOCQty plus rounded SmallestQty. For example, FOCQty
					// 2 and SmallestQty 10 post -12 under the line's DtlKey.
					decimal amtConvertFac = Convert.ToDecimal(drow["Rate"]);
					if (!enableAdvancedMultiUOM && amtConvertFac != 0)
					{
						string itemCode = drow["ItemCode"].ToString();
						string uom = sh.GetBaseUOM(drow["ItemCode"].ToString());

						decimal qty = myDecimalSetting.RoundQuantity(drow["FOCQty"]) + myDecimalSetting.RoundQuantity(drow["SmallestQty"]);

						if (qty != 0)
						{
							decimal amt = Decimal.Zero;
							// Quantities are negated when posted, so a negative line quantity
							// becomes stock coming back in. Only then is a unit cost supplied. For
							// example, qty -3 with total costs -30 gives amt 10, posted as +3 at
							// 10. For normal sales amt stays 0 and costing works out the cost
							// itself.
							if (qty < decimal.Zero)
							{
								amt = (Convert.ToDecimal(drow["LocalTotalCost"]) + Convert.ToDecimal(drow["LocalFOCTotalCost"])) / qty;    
							}

							stockTrans.Add(Convert.ToInt64(drow["DtlKey"]), itemCode, uom, drow["Location"].ToString(), drow["BatchNo"], drow["ProjNo"], drow["DeptNo"]
								, docDtlDate, -qty, amt, 0);
						}
					}
					else
					{
						decimal focQty = Convert.ToDecimal(drow["FOCQty"]);
						decimal qty = Convert.ToDecimal(drow["Qty"]);

						// With advanced multi-UOM, or a zero rate, a line that has free goods and
						// a rate other than 1 posts two movements. Free goods go in the base unit
						// under FOCDtlKey, and the sold quantity goes in the line's own unit under
						// DtlKey. This lets each cost be read back on its own key.
						if (focQty != Decimal.Zero && amtConvertFac != decimal.One)
						{
							string uom = sh.GetBaseUOM(drow["ItemCode"].ToString());
							decimal focAmt = decimal.Zero;
							decimal amt = decimal.Zero;

							if (focQty < decimal.Zero)
							{
								focAmt = Convert.ToDecimal(drow["LocalFOCTotalCost"]) / focQty;
							}

							if (qty < decimal.Zero)
							{
								amt = Convert.ToDecimal(drow["LocalTotalCost"]) / qty;
							}
							stockTrans.Add(Convert.ToInt64(drow["FOCDtlKey"]), drow["ItemCode"].ToString(), uom, drow["Location"].ToString(), drow["BatchNo"], drow["ProjNo"], drow["DeptNo"]
								, docDtlDate, -focQty, focAmt, 0);

							stockTrans.Add(Convert.ToInt64(drow["DtlKey"]), drow["ItemCode"].ToString(), drow["UOM"].ToString(), drow["Location"].ToString(), drow["BatchNo"], drow["ProjNo"], drow["DeptNo"]
								, docDtlDate, -qty, amt, 0);
						}
						else
						{
							// Otherwise free and sold quantities are combined into one movement
							// under DtlKey in the line's unit, so only a combined cost can be read
							// back later.
							decimal totalQty = focQty + qty;
							if (totalQty != Decimal.Zero)
							{
								decimal amt = decimal.Zero;

								if (totalQty < decimal.Zero)
								{
									amt = Convert.ToDecimal(drow["LocalTotalCost"]) / totalQty;
								}
								stockTrans.Add(Convert.ToInt64(drow["DtlKey"]), drow["ItemCode"].ToString(), drow["UOM"].ToString()
									, drow["Location"].ToString()
									, drow["BatchNo"], drow["ProjNo"], drow["DeptNo"], docDtlDate, -totalQty, amt, 0);
							}
						}

					}

				}

				// Package header lines have no ItemCode but carry a PackageDocKey. Their stock
				// moves through the component rows whose ParentDtlKey is the header's DtlKey.
				// Location, project and department come from the header, and batch comes from the
				// component.
				DataRow[] packageRows = dt.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq");
				foreach (DataRow packageRow in packageRows)
				{
					if (packageRow["FromDocType"].ToString() == doc)
					{
						object postToStockValue = dbSetting.ExecuteScalar("SELECT PostToStock FROM DO A, DODTL B WHERE A.DocKey=B.DocKey AND B.DtlKey=?", Convert.ToInt64(packageRow["FromDocDtlKey"]));
						if (postToStockValue == null || Convert.TextToBoolean(postToStockValue))
							continue;
					}
					DateTime docDtlDate = docDate;
					if (packageRow["PostToStockDate"] != System.DBNull.Value)
						docDtlDate = Convert.ToDateTime(packageRow["PostToStockDate"]);

					DataRow[] childPackageRows = dt2.Select(string.Format("ParentDtlKey = {0} AND ItemCode IS NOT NULL AND Qty <> 0", packageRow["DtlKey"].ToString()), "Seq");
					foreach (DataRow childPackageRow in childPackageRows)
					{
						decimal amtConvertFac = Convert.ToDecimal(childPackageRow["Rate"]);
						// A component uses the same unit rule as a plain line. Its reverse unit
						// cost divides the whole package header's cost by the component's own
						// quantity.
						if (!enableAdvancedMultiUOM && amtConvertFac != 0)
						{
							decimal qty = myDecimalSetting.RoundQuantity(childPackageRow["SmallestQty"]);
							decimal amt = decimal.Zero;
							string itemCode = childPackageRow["ItemCode"].ToString();
							string uom = sh.GetBaseUOM(itemCode);

							if (qty < decimal.Zero)
							{
								amt = (Convert.ToDecimal(packageRow["LocalTotalCost"]) + Convert.ToDecimal(packageRow["LocalFOCTotalCost"])) / qty;
							}

							stockTrans.Add(Convert.ToInt64(childPackageRow["DtlKey"]), itemCode, uom, packageRow["Location"].ToString(), childPackageRow["BatchNo"], packageRow["ProjNo"], packageRow["DeptNo"]
								, docDtlDate, -qty, amt, 0);
						}
						else
						{
							decimal qty = myDecimalSetting.RoundQuantity(childPackageRow["Qty"]);

							decimal amt = decimal.Zero;
							if (qty < decimal.Zero)
							{
								amt = Convert.ToDecimal(packageRow["LocalTotalCost"]) / qty;
							}

							stockTrans.Add(Convert.ToInt64(childPackageRow["DtlKey"]), childPackageRow["ItemCode"].ToString(), childPackageRow["UOM"].ToString(), packageRow["Location"].ToString(), childPackageRow["BatchNo"], packageRow["ProjNo"], packageRow["DeptNo"]
								, docDtlDate, -qty, amt, 0);
						}
					}
				}

				// Costing runs once for all collected movements. The GetTotalCost reads that
				// follow depend on this call having run first.
				Stock.StockCosting.Create(dbSetting).Add(stockTrans);

				foreach (DataRow drow in productDetailRow)
				{
					bool doProcess = true;

					long dtlkey = Convert.ToInt64(drow["DocKey"]);
					if (drow["FromDocType"].ToString() == doc)
					{
						object postToStockValue = dbSetting.ExecuteScalar("SELECT PostToStock FROM DO A, DODTL B WHERE A.DocKey=B.DocKey AND B.DtlKey=?", Convert.ToInt64(drow["FromDocDtlKey"]));
						if (postToStockValue == null || Convert.TextToBoolean(postToStockValue))
						{
							doProcess = false;
						}
					}

					if (doProcess)
					{
						if (InvoicingHelper.IsStockControlItem(dbSetting, drow["ItemCode"].ToString()))
						{
							bool useFocCostItem1 = false;
							decimal totalFocCost = decimal.Zero;
							decimal totalCost = decimal.Zero;

							// When free goods posted under their own FOCDtlKey, that key's cost is
							// negated and stored as the free cost. If nothing is found, the
							// combined cost is split by quantity below.
							if (Convert.ToDecimal(drow["FOCQty"]) != decimal.Zero)
							{
								long dtlKey = Convert.ToInt64(drow["FOCDtlKey"]);
								if (stockTrans.GetTotalCost(dtlKey, ref totalFocCost))
								{
									drow["LocalFOCTotalCost"] = -myDecimalSetting.RoundCost(totalFocCost);
								}
								else
								{
									useFocCostItem1 = true;
								}
							}

							long dtlKeyForProductDetail = Convert.ToInt64(drow["DtlKey"]);

							// Costing returns outgoing cost as a negative total, so it is negated.
							// In the split case, SmallestQty 10, FocQty 2 and a total of 120 give
							// a free cost of 2/12 × 120 = 20 and a line cost of 100. Line cost is
							// only written when the quantity is zero or more, so a return keeps
							// the cost already on the row.
							if (stockTrans.GetTotalCost(dtlKeyForProductDetail, ref totalCost))
							{
								totalCost = -totalCost;
								decimal qty = Convert.ToDecimal(drow["SmallestQty"]);
								if (useFocCostItem1)
								{
									decimal focQty = Convert.ToDecimal(drow["FocQty"]);

									decimal totalQty = qty + focQty;

									decimal focAmt = 0;

									if (totalQty != 0)
										focAmt = myDecimalSetting.RoundCost(focQty / totalQty * totalCost);

									drow["LocalFOCTotalCost"] = focAmt;

									if (qty >= decimal.Zero)
									{
										drow["LocalTotalCost"] = totalCost - focAmt;
									}
								}
								else if (qty >= decimal.Zero)
								{
									drow["LocalTotalCost"] = myDecimalSetting.RoundCost(totalCost);
								}
							}
						}
						else
						{

							// Items without stock control are not costed by stock costing. They
							// use the item's standard cost × Qty, and only where LocalTotalCost is
							// still empty, so a cost already on the row is kept. The free cost is
							// always recalculated from FOCQty.
							decimal itemCost = InvoicingHelper.GetItemCost(dbSetting, drow["ItemCode"].ToString(), drow["Uom"].ToString());
							if (drow["LocalTotalCost"] == DBNull.Value)
							{
								drow["LocalTotalCost"] = myDecimalSetting.RoundCost(itemCost * Convert.ToDecimal(drow["Qty"]));
							}
							drow["LocalFOCTotalCost"] = (myDecimalSetting.RoundCost(itemCost * Convert.ToDecimal(drow["FOCQty"])));
						}
					}
				}

				// Each package header takes the sum of its components' costs. Stock-controlled
				// components use their costing result. Other item components use standard cost ×
				// Qty. Rows without an item add their existing cost.
				foreach (DataRow packageRow in packageRows)
				{
					bool doProcess = true;

					long dtlkey = Convert.ToInt64(packageRow["DocKey"]);
					if (packageRow["FromDocType"].ToString() == doc)
					{
						object postToStockValue = dbSetting.ExecuteScalar("SELECT PostToStock FROM DO A, DODTL B WHERE A.DocKey=B.DocKey AND B.DtlKey=?", Convert.ToInt64(packageRow["FromDocDtlKey"]));
						if (postToStockValue == null || Convert.TextToBoolean(postToStockValue))
						{
							doProcess = false;
						}
					}

					if (doProcess)
					{
						decimal qty = myDecimalSetting.RoundQuantity(packageRow["Qty"]);
						DataRow[] childPackageRows = dt2.Select("ParentDtlKey = " + packageRow["DtlKey"].ToString());
						decimal totalChildCost = decimal.Zero;
						foreach (DataRow childPackageRow in childPackageRows)
						{
							if (childPackageRow["ItemCode"] != System.DBNull.Value)
							{
								if (InvoicingHelper.IsStockControlItem(dbSetting, childPackageRow["ItemCode"].ToString()))
								{
									decimal totalCost = decimal.Zero;
									long dtlKeyForProductDetail = Convert.ToInt64(childPackageRow["DtlKey"]);
									if (stockTrans.GetTotalCost(dtlKeyForProductDetail, ref totalCost))
									{
										totalCost = -myDecimalSetting.RoundCost(totalCost);
										totalChildCost += totalCost;
										childPackageRow["LocalTotalCost"] = totalCost;
									}
								}
								else
								{
									decimal itemCost = InvoicingHelper.GetItemCost(dbSetting, childPackageRow["ItemCode"].ToString(), childPackageRow["Uom"].ToString());
									itemCost = myDecimalSetting.RoundCost(itemCost * Convert.ToDecimal(childPackageRow["Qty"]));

									childPackageRow["LocalTotalCost"] = itemCost;
									totalChildCost += itemCost;
								}
							}
							else
							{
								totalChildCost += myDecimalSetting.RoundCost(childPackageRow["LocalTotalCost"]);
							}
						}
						packageRow["LocalTotalCost"] = totalChildCost;
					}
				}
				// When serial numbers are licensed and the registry asks for serial-number cost on
				// stock-out, serial costs replace the costing results on serial-tracked rows and
				// package totals before the master total is built.
				if (LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.SerialNo.Enable
					&& myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.UseSerialNumberCostForStockOut()))
				{
					CheckCostingBySerialNo(ds, dbSetting);
				}


				// The master cost is the sum of rounded package component costs, item line cost
				// plus free cost, and the costs of non-item 'N' lines outside packages. Package
				// headers are counted through their components, not through their own total.
				decimal totalLocalTotalCost = Decimal.Zero;

				foreach (DataRow packageRow in packageRows)
				{
					DataRow[] childPackageRows = dt2.Select("ParentDtlKey = " + packageRow["DtlKey"].ToString());
					foreach (DataRow childPackageRow in childPackageRows)
					{
						totalLocalTotalCost += myDecimalSetting.RoundCost(childPackageRow["LocalTotalCost"]);
					}
				}

				foreach (DataRow drow in productDetailRow)
				{
					if (drow["ItemCode"] != System.DBNull.Value)
					{
						if (drow["LocalTotalCost"] != System.DBNull.Value)
						{
							totalLocalTotalCost += myDecimalSetting.RoundCost(drow["LocalTotalCost"]);
						}

						if (drow["LocalFOCTotalCost"] != System.DBNull.Value)
						{
							totalLocalTotalCost += myDecimalSetting.RoundCost(drow["LocalFOCTotalCost"]);
						}
					}
				}

				DataRow[] rowChargeFreightTaxRates = dt.Select("ItemCode IS NULL AND DtlType = 'N' AND PackageDocKey is null", "Seq", DataViewRowState.CurrentRows);
				if (rowChargeFreightTaxRates.Length > 0)
				{
					foreach (DataRow row in rowChargeFreightTaxRates)
					{
						// Each charge row's cost is rounded, and written back only when rounding
						// changed it, so unchanged rows are not marked modified.
						decimal localTotalCost = myDecimalSetting.RoundCost(row["LocalTotalCost"]);

						//force update data in DataSet....
						if (Convert.ToDecimal(row["LocalTotalCost"]) != localTotalCost)
						{
							row["LocalTotalCost"] = localTotalCost;
						}
						totalLocalTotalCost += localTotalCost;
					}
				}
				masterRow["LocalTotalCost"] = totalLocalTotalCost;
			}
			else
			{
				DeleteFromStockCosting(docKey, dbSetting);
			}
		}

		/// <summary>
		/// Removes every stock costing entry stored under type "CS" for this document key.
		/// </summary>
		protected void DeleteFromStockCosting(long docKey, DBSetting newDBSetting)
		{
			Stock.StockCosting.Create(newDBSetting).Remove("CS", docKey);
		}

		/// <summary>
		/// Writes the audit trail and activity stream entries for an add, edit or delete. It reads
		/// the master and detail tables as they stand, so it must run after the posting steps that
		/// fill myDeletedARInvoiceDocNo and myGLTrxID.
		/// </summary>
		protected void PostAuditLog(DataSet ds, DBSetting dbSetting, Common.AuditTrail.EventType eventType)
		{
			DataRow masterRow = ds.Tables["Master"].Rows[0];

			// for document table
			Common.AuditColumnMap docHeader = new Common.AuditColumnMap(Localizer.GetString(CashSaleColumnStringId.CashSale), ds.Tables["Master"]);
			// The header map lists which master columns the audit compares and under which
			// localized caption. DocNo, and ItemCode and UOM in the detail map, are passed true as
			// the extra flag.
			docHeader.AddColumn("DocNo", Localizer.GetString(CashSaleColumnStringId.DocumentNo), DocumentAuditTrail.ColumnType.String, true);
			docHeader.AddColumn("DocDate", Localizer.GetString(CashSaleColumnStringId.Date), DocumentAuditTrail.ColumnType.DateTime);
			docHeader.AddColumn("TaxDate", Localizer.GetString(CashSaleColumnStringId.TaxDate), DocumentAuditTrail.ColumnType.DateTime);
			docHeader.AddColumn("DebtorCode", Localizer.GetString(CashSaleColumnStringId.DebtorCode), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("DebtorName", Localizer.GetString(CashSaleColumnStringId.DebtorName), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("BranchCode", Localizer.GetString(CashSaleColumnStringId.BranchCode), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("DisplayTerm", Localizer.GetString(CashSaleColumnStringId.CreditTerm), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("SalesAgent", Localizer.GetString(CashSaleColumnStringId.SalesAgent), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("CurrencyCode", Localizer.GetString(CashSaleColumnStringId.CurrencyCode), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("CurrencyRate", Localizer.GetString(CashSaleColumnStringId.CurrencyRate), DocumentAuditTrail.ColumnType.Decimal6Digit);
			docHeader.AddColumn("ToTaxCurrencyRate", Localizer.GetString(CashSaleColumnStringId.ToTaxCurrencyRate), DocumentAuditTrail.ColumnType.Decimal6Digit);
			docHeader.AddColumn("InvAddr1", Localizer.GetString(CashSaleColumnStringId.InvoiceAddress1), DocumentAuditTrail.ColumnType.String);
            docHeader.AddColumn("InvAddr2", Localizer.GetString(CashSaleColumnStringId.InvoiceAddress2), DocumentAuditTrail.ColumnType.String);
            docHeader.AddColumn("InvAddr3", Localizer.GetString(CashSaleColumnStringId.InvoiceAddress3), DocumentAuditTrail.ColumnType.String);
            docHeader.AddColumn("InvAddr4", Localizer.GetString(CashSaleColumnStringId.InvoiceAddress4), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("Phone1", Localizer.GetString(CashSaleColumnStringId.Phone1), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("Fax1", Localizer.GetString(CashSaleColumnStringId.Fax1), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("Attention", Localizer.GetString(CashSaleColumnStringId.Attention), DocumentAuditTrail.ColumnType.String);
            docHeader.AddColumn("DeliverAddr1", Localizer.GetString(CashSaleColumnStringId.DeliveryAddress1), DocumentAuditTrail.ColumnType.String);
            docHeader.AddColumn("DeliverAddr2", Localizer.GetString(CashSaleColumnStringId.DeliveryAddress2), DocumentAuditTrail.ColumnType.String);
            docHeader.AddColumn("DeliverAddr3", Localizer.GetString(CashSaleColumnStringId.DeliveryAddress3), DocumentAuditTrail.ColumnType.String);
            docHeader.AddColumn("DeliverAddr4", Localizer.GetString(CashSaleColumnStringId.DeliveryAddress4), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("DeliverPhone1", Localizer.GetString(CashSaleColumnStringId.DeliveryPhone1), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("DeliverFax1", Localizer.GetString(CashSaleColumnStringId.DeliveryFax1), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("DeliverContact", Localizer.GetString(CashSaleColumnStringId.DeliveryContact), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("ShipVia", Localizer.GetString(CashSaleColumnStringId.ShipVia), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("ShipInfo", Localizer.GetString(CashSaleColumnStringId.ShipInfo), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("Footer1TaxType", Localizer.GetString(CashSaleColumnStringId.Footer1TaxType), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("Footer1TaxRate", Localizer.GetString(CashSaleColumnStringId.Footer1TaxRate), DocumentAuditTrail.ColumnType.Percentage);
			docHeader.AddColumn("Footer1Param", Localizer.GetString(CashSaleColumnStringId.Footer1Param), DocumentAuditTrail.ColumnType.Currency);
			docHeader.AddColumn("Footer2TaxType", Localizer.GetString(CashSaleColumnStringId.Footer2TaxType), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("Footer2TaxRate", Localizer.GetString(CashSaleColumnStringId.Footer2TaxRate), DocumentAuditTrail.ColumnType.Percentage);
			docHeader.AddColumn("Footer2Param", Localizer.GetString(CashSaleColumnStringId.Footer2Param), DocumentAuditTrail.ColumnType.Currency);
			docHeader.AddColumn("Footer3TaxType", Localizer.GetString(CashSaleColumnStringId.Footer3TaxType), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("Footer3TaxRate", Localizer.GetString(CashSaleColumnStringId.Footer3TaxRate), DocumentAuditTrail.ColumnType.Percentage);
			docHeader.AddColumn("Footer3Param", Localizer.GetString(CashSaleColumnStringId.Footer3Param), DocumentAuditTrail.ColumnType.Currency);
			docHeader.AddColumn("Description", Localizer.GetString(CashSaleColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("Ref", Localizer.GetString(CashSaleColumnStringId.Ref), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("RefDocNo", Localizer.GetString(CashSaleColumnStringId.RefDocNo), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("SalesExemptionNo", Localizer.GetString(CashSaleColumnStringId.SalesExemptionNo), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("SalesExemptionExpiryDate", Localizer.GetString(CashSaleColumnStringId.SalesExemptionExpiryDate), DocumentAuditTrail.ColumnType.DateTime);
			docHeader.AddColumn("PostToStock", Localizer.GetString(CashSaleColumnStringId.PostToStock), DocumentAuditTrail.ColumnType.Bool);
			docHeader.AddColumn("PostToGL", Localizer.GetString(CashSaleColumnStringId.PostToGL), DocumentAuditTrail.ColumnType.Bool);
			docHeader.AddColumn("Transferable", Localizer.GetString(CashSaleColumnStringId.Transferable), DocumentAuditTrail.ColumnType.Bool);
			docHeader.AddColumn("MemberNo", Localizer.GetString(CashSaleColumnStringId.MemberNo), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("TotalBonusPoint", Localizer.GetString(CashSaleColumnStringId.TotalBonusPoint), DocumentAuditTrail.ColumnType.Decimal);
			docHeader.AddColumn("ReallocatePurchaseByProject", Localizer.GetString(CashSaleColumnStringId.ReallocatePurchaseByProject), DocumentAuditTrail.ColumnType.Bool);
			docHeader.AddColumn("ReallocatePurchaseByProject", Localizer.GetString(CashSaleColumnStringId.ReallocatePurchaseByProjectNo), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("CalcDiscountOnUnitPrice", Localizer.GetString(CashSaleColumnStringId.CalcDiscountOnUnitPrice), DocumentAuditTrail.ColumnType.Bool);
			docHeader.AddColumn("RoundingMethod", Localizer.GetString(CashSaleColumnStringId.RoundingMethod), DocumentAuditTrail.ColumnType.Custom);


			// Remark captions come from the remark names stored for "IV", so the audit shows the
			// configured labels instead of Remark1 to Remark4.
			Common.RemarkNameEntity remarkName = Common.RemarkName.Create(dbSetting).GetRemarkName("IV");
			docHeader.AddColumn("Remark1", remarkName.GetRemarkName(1), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("Remark2", remarkName.GetRemarkName(2), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("Remark3", remarkName.GetRemarkName(3), DocumentAuditTrail.ColumnType.String);
			docHeader.AddColumn("Remark4", remarkName.GetRemarkName(4), DocumentAuditTrail.ColumnType.String);

			// for document detail table
			Common.AuditColumnMap dtlHeader = new Common.AuditColumnMap(Localizer.GetString(CashSaleDetailColumnStringId.Detail), ds.Tables["Detail"]);
			dtlHeader.AddColumn("ItemCode", Localizer.GetString(CashSaleDetailColumnStringId.ItemCode), DocumentAuditTrail.ColumnType.String, true);
			dtlHeader.AddColumn("UOM", Localizer.GetString(CashSaleDetailColumnStringId.UOM), DocumentAuditTrail.ColumnType.String, true);
			dtlHeader.AddColumn("Description", Localizer.GetString(CashSaleDetailColumnStringId.Description), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("Location", Localizer.GetString(CashSaleDetailColumnStringId.Location), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("BatchNo", Localizer.GetString(CashSaleDetailColumnStringId.BatchNo), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("ProjNo", Localizer.GetString(CashSaleDetailColumnStringId.ProjectNo), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("DeptNo", Localizer.GetString(CashSaleDetailColumnStringId.DepartmentNo), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("YourPONo", Localizer.GetString(CashSaleDetailColumnStringId.YourPONo), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("YourPODate", Localizer.GetString(CashSaleDetailColumnStringId.YourPODate), DocumentAuditTrail.ColumnType.DateTime);
			dtlHeader.AddColumn("OurDONo", Localizer.GetString(CashSaleDetailColumnStringId.OurDONo), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("OurDODate", Localizer.GetString(CashSaleDetailColumnStringId.OurDODate), DocumentAuditTrail.ColumnType.DateTime);
			dtlHeader.AddColumn("DeliveryDate", Localizer.GetString(CashSaleDetailColumnStringId.DeliveryDate), DocumentAuditTrail.ColumnType.DateTime);
			dtlHeader.AddColumn("EstimatedDeliveryDate", Localizer.GetString(CashSaleDetailColumnStringId.EstimatedDeliveryDate), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("PostToStockDate", Localizer.GetString(CashSaleDetailColumnStringId.PostToStockDate), DocumentAuditTrail.ColumnType.DateTime);
			dtlHeader.AddColumn("Qty", Localizer.GetString(CashSaleDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
			dtlHeader.AddColumn("FOCQty", Localizer.GetString(CashSaleDetailColumnStringId.Quantity), DocumentAuditTrail.ColumnType.Quantity);
			dtlHeader.AddColumn("UnitPrice", Localizer.GetString(CashSaleDetailColumnStringId.UnitCost), DocumentAuditTrail.ColumnType.Price);
			dtlHeader.AddColumn("Discount", Localizer.GetString(CashSaleDetailColumnStringId.Discount), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("TaxType", Localizer.GetString(CashSaleDetailColumnStringId.TaxType), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("TaxRate", Localizer.GetString(CashSaleDetailColumnStringId.TaxRate), DocumentAuditTrail.ColumnType.Percentage);
			dtlHeader.AddColumn("SubTotal", Localizer.GetString(CashSaleDetailColumnStringId.SubTotal), DocumentAuditTrail.ColumnType.Currency);
			dtlHeader.AddColumn("BonusPoint", Localizer.GetString(CashSaleDetailColumnStringId.BonusPoint), DocumentAuditTrail.ColumnType.Decimal);
			dtlHeader.AddColumn("Transferable", Localizer.GetString(CashSaleDetailColumnStringId.Transferable), DocumentAuditTrail.ColumnType.Bool);
			dtlHeader.AddColumn("PrintOut", Localizer.GetString(CashSaleDetailColumnStringId.Print), DocumentAuditTrail.ColumnType.Bool);
			dtlHeader.AddColumn("FromDocType", Localizer.GetString(CashSaleDetailColumnStringId.FromDocType), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("FromDocNo", Localizer.GetString(CashSaleDetailColumnStringId.FromDocNo), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("ForConsignment", Localizer.GetString(CashSaleDetailColumnStringId.PostToConsignment), DocumentAuditTrail.ColumnType.Bool);
			dtlHeader.AddColumn("AccNo", Localizer.GetString(CashSaleDetailColumnStringId.AccountNo), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("UserUOM", Localizer.GetString(CashSaleDetailColumnStringId.UserUOM), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("SerialNoList", Localizer.GetString(CashSaleDetailColumnStringId.SerialNoList), DocumentAuditTrail.ColumnType.String);
			dtlHeader.AddColumn("SubQty", Localizer.GetString(CashSaleDetailColumnStringId.PackageUnitQuantity), DocumentAuditTrail.ColumnType.Quantity);

			DocumentAuditTrail docAuditTrail = new Common.DocumentAuditTrail(dbSetting, "CS");

			string detailLog = "";
			// BuildAuditLog returns the summary message and fills detailLog with the detail text
			// through the ref argument.
			string message = docAuditTrail.BuildAuditLog(docHeader, dtlHeader, eventType, ref detailLog);

			// For edits and deletes the GL side effect is appended. If an AR invoice was deleted,
			// its number and GL transaction ID are added after the detail. Otherwise a newly
			// created GL transaction ID is put in front of the detail.
			if (eventType != Common.AuditTrail.EventType.Add)
			{
				if (myDeletedARInvoiceDocNo != "")
				{
					detailLog = detailLog + "\r\n\r\n" +
						string.Format("{0}: {1}\r\n{2}: {3}", Localizer.GetString(CashSaleColumnStringId.DeleteARInvoice)
						, myDeletedARInvoiceDocNo, Localizer.GetString(CashSaleColumnStringId.GLTransactionID), myGLTrxID.ToString()
						);
				}
				else if (myGLTrxID != DBNull.Value)
				{
					detailLog = string.Format(
						"{0}: {1} to {2}\r\n{3}", Localizer.GetString(CashSaleColumnStringId.GLTransactionID)
						, DBNull.Value, myGLTrxID.ToString(), detailLog);
				}

			}

			// A deleted row only exposes its Original version; reading the current value of a
			// deleted DataRow throws, so the key comes from Original.
			long docKey;
			if (masterRow.RowState == DataRowState.Deleted)
			{
				docKey = Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
			}
			else
			{
				docKey = Convert.ToInt64(masterRow["DocKey"]);
			}

			// add audit log
			Common.AuditTrail.Log(dbSetting, "CS", docKey, eventType, message, detailLog);

			// add sales activity 
			if (eventType == Common.AuditTrail.EventType.Add)
			{
				// Activity entries are logged under "IV". An add is always logged. An edit is
				// logged only when the audit found changes. Edit and delete messages use the
				// document number as it was before the change.
				message = Localizer.GetString(CashSaleString.CreateNewCashSale, myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());

				Activity.Log(myDBSetting, "IV", docKey, 0, message, detailLog);
			}
			else if (eventType == Common.AuditTrail.EventType.Edit)
			{
				if (detailLog.Length > 0)
				{
					message = Localizer.GetString(CashSaleString.UpdatedCashSale, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());

					Activity.Log(myDBSetting, "IV", docKey, 0, message, detailLog);
				}
			}
			else if (eventType == Common.AuditTrail.EventType.Delete)
			{
				message = Localizer.GetString(CashSaleString.DeletedCashSale, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());

				Activity.Log(myDBSetting, "IV", docKey, 0, message, detailLog);
			}
		}

		/// <summary>
		/// Logs price changes approved during entry as one audit event. Audit rows whose DtlKey no
		/// longer exists in the detail table are left out. Rows.Find needs the detail table to have
		/// a primary key on DtlKey.
		/// </summary>
		protected void PostChangeUnitPriceApprovalAuditLog(DBSetting newDBSetting, DataTable detailTable, DataTable auditTable, string docNo, long docKey)
		{
			// No audit rows means no entry is written.
			if (auditTable == null || auditTable.Rows.Count == 0)
				return;

			string message = Localizer.GetString(CashSaleString.ChangePriceInCashSale, docNo);
			StringBuilder sb = new StringBuilder();

			foreach (DataRow row in auditTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted && detailTable.Rows.Find(row["DtlKey"]) != null)//only the row that exists in detail table
					sb.AppendLine(row["Description"].ToString());
			}

			Common.AuditTrail.Log(newDBSetting, "CS", docKey, Common.AuditTrail.EventType.ChangeUnitCostByAuthorizedPerson, message, sb.ToString());
		}

		/// <summary>
		/// Creates or updates the AR invoice that carries the sale to the GL, with detail lines
		/// built from the sale's posting table and footer amounts. When the date is before the
		/// actual data start date or PostToGL is off, the linked invoice and payment are deleted
		/// instead.
		/// </summary>
		protected void PostToGL3(DataSet newDS, DBSetting newDBSetting)
		{
			DataTable dt = newDS.Tables["Detail"];
			DataTable masterTable = newDS.Tables["Master"];
			DataTable dt2 = newDS.Tables["PackageDetail"];

			DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterTable.Rows[0]["DocDate"]);
			long referDocKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);
			long referPaymentDocKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["ReferPaymentDocKey"]);
			string debtorCode = masterTable.Rows[0]["DebtorCode"].ToString();
			string loginUserID = masterTable.Rows[0]["LastModifiedUserID"].ToString();

			bool isNew = false;
			// The audit fields are reset first, so PostAuditLog only reports what this save did.
			myDeletedARInvoiceDocNo = "";
			myGLTrxID = System.DBNull.Value;

			if (docDate >= FiscalYear.ActualDataStartDate && CYDETOR.Data.Convert.TextToBoolean(masterTable.Rows[0]["PostToGL"]))
			{
				DataRow masterRow = masterTable.Rows[0];

				ARAP.ARInvoice.ARInvoiceDataAccess biz = ARAP.ARInvoice.ARInvoiceDataAccess.Create(newDBSetting);
				ARAP.ARInvoice.ARInvoiceEntity arInvoice = null;
				// Tax transaction severity checks are turned off on this data access object.
				// Confirmation is handled before saving by CheckGLTaxTransAudit.
				biz.AllowByPassTaxTransSeverity = true;
				// A stored ReferDocKey whose invoice no longer exists is treated like no link, and
				// a fresh invoice is created.
				if (referDocKey > 0)
				{
					try
					{
						arInvoice = biz.GetARInvoice(referDocKey);
					}
					catch (ARAP.ARInvoice.Exceptions.ARInvoiceRecordNotFoundException)
					{
						arInvoice = null;
					}
				}
				if (arInvoice == null)
				{
					arInvoice = biz.NewARInvoice();
					// The new invoice's key is written back into ReferDocKey, so the sale and
					// later payment steps refer to it.
					masterRow["ReferDocKey"] = arInvoice.DocKey;
					if (CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]))
					{
						arInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = masterRow["Cancelled"];
					}
					isNew = true;
				}
				else
				{
					// Here "old" is the sale's Cancelled flag and "new" is the invoice's. When
					// they differ, the invoice is only cancelled or uncancelled, and the method
					// returns without rewriting the invoice's header or lines.
					bool cancelledOld = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
					bool cancelledNew = arInvoice.Cancelled;

					if (cancelledOld != cancelledNew)
					{
						long referDocKeyLocal = CYDETOR.Data.Convert.ToInt64(masterRow["ReferDocKey"]);
						if (cancelledOld)
						{
							biz.CancelARInvoice(referDocKeyLocal, loginUserID);
							return;
						}
						else
						{
							biz.UncancelARInvoice(referDocKeyLocal, loginUserID);
							return;
						}
					}
				}
				// The invoice header mirrors the sale. SourceKey and SourceType "CS" tie it back
				// to this document, and the journal type comes from the cash sale registry
				// setting.
				arInvoice.DocNo = masterRow["DocNo"].ToString();
				arInvoice.DocDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
				arInvoice.TaxDate = CYDETOR.Data.Convert.ToDBDateTime(masterRow["TaxDate"]);
				arInvoice.DebtorCode = masterRow["DebtorCode"].ToString();
				arInvoice.CurrencyCode = masterRow["CurrencyCode"].ToString();
				arInvoice.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["CurrencyRate"]);
				arInvoice.ToTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
				arInvoice.Description = masterRow["Description"].ToString();
				arInvoice.DisplayTerm = masterRow["DisplayTerm"].ToString();
				arInvoice.Note = masterRow["Note"].ToString();
				arInvoice.SalesAgent = masterRow["SalesAgent"];
				arInvoice.SourceKey = masterRow["DocKey"];
				arInvoice.SourceType = "CS";
				string journalType = myDBReg.GetString(new TelroNex.RegistryID.DefaultJournalType.CashSaleJournalTypeID());
				arInvoice.JournalType = journalType.ToString();
				arInvoice.TaxDocNo = masterRow["TaxDocNO"].ToString();
				bool inclusiveTax = CYDETOR.Data.Convert.TextToBoolean(masterRow["InclusiveTax"]);
				if (!arInvoice.InclusiveTax.Equals(inclusiveTax))
				{
					arInvoice.InclusiveTax = inclusiveTax;
				}
				arInvoice.RoundingMethod = (CYDETOR.TelroNex.Document.DocumentRoundingMethod)masterRow["RoundingMethod"];
				// User-defined master fields are copied from CS to ARInvoice by PostingMasterUDF.
				PostingMasterUDF("CS", "ARInvoice", masterRow, arInvoice.ARInvoiceTable.Rows[0]);

				// Checks the invoice number against existing AR invoices, for this invoice key,
				// before any lines are written.
				SalesCommonFunction.CheckARInvoiceDocNo(arInvoice.DocNo, arInvoice.DocKey, newDBSetting);


				// The helper table gets one posting row per account and analysis group from detail
				// and package rows. PostFooterToGL then appends footer and rounding rows.
				DataTable tempPosTable = GeneratePostingToARAPHelperTable(dt, dt2, debtorCode);

				PostFooterToGL(masterTable, dt, tempPosTable, newDBSetting);

				// Old lines are cleared and rebuilt from the posting table. AutoValue is off while
				// lines are filled and back on before the save.
				arInvoice.ClearDetails();
				arInvoice.AutoValue = false;

                // These caches are shared across all lines in PostingDetailUDF, so each project or
                // department lookup is done once per posting.
                Hashtable tblSIProjNoCache = new Hashtable();
                Hashtable tblSIDeptNoCache = new Hashtable();
                Hashtable tblCKProjNoCache = new Hashtable();

				foreach (DataRow row in tempPosTable.Rows)
				{
					ARAP.ARInvoice.ARInvoiceDTLEntity detail = arInvoice.NewDetail();
					// The entity's line row is found by its new DtlKey so PostingDetailUDF can
					// write user-defined fields into it directly.
					DataRow detailRow = detail.ARInvoiceDTLTable.Rows.Find(detail.DtlKey);

					detail.AccNo = row["AccNo"].ToString();
					detail.Description = row["Description"].ToString();
					detail.ProjNo = row["ProjNo"];
					detail.DeptNo = row["DeptNo"];
					detail.Amount = Convert.ToDecimal(row["Amount"]);
					detail.TaxType = row["TaxType"];
					detail.TaxRate = Convert.ToDecimal(row["TaxRate"]);
					detail.TaxableAmt = Convert.ToDecimal(row["TaxableAmt"]);
					if (row["TaxExportCountry"] != System.DBNull.Value)
						detail.TaxExportCountry = row["TaxExportCountry"].ToString();
					if (row["TaxPermitNo"] != System.DBNull.Value)
						detail.TaxPermitNo = row["TaxPermitNo"].ToString();
					detail.TaxAdjustment = Convert.ToDecimal(row["TaxAdjustment"]);
					detail.LocalTaxAdjustment = Convert.ToDecimal(row["LocalTaxAdjustment"]);

					detail.SourceDtlKey = row["SourceDtlKey"];
					detail.SourceDtlType = row["SourceDtlType"];

					PostingDetailUDF("CSDTL", "ARInvoiceDTL", row, detailRow, tblSIProjNoCache, tblSIDeptNoCache, tblCKProjNoCache);
				}

				arInvoice.AutoValue = true;
				ARAP.ARInvoice.ARInvoiceDB biz2 = new CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceDB(newDBSetting);
				biz2.AllowByPassTaxTransSeverity = true;
				// A separate ARInvoiceDB saves the invoice with severity bypass on, matching the
				// data access object above.
				biz2.Save(arInvoice);

				// The GL transaction ID is kept only for a newly created invoice, for PostAuditLog
				// to report.
				if (isNew)
				{
					myGLTrxID = arInvoice.GLTrxID;
				}
			}
			else
			{
				DeleteFromGL(referDocKey, referPaymentDocKey, newDBSetting);
			}
		}

		/// <summary>
		/// Builds the same AR invoice that PostToGL3 would save, without saving it, to get the tax
		/// transaction changes. It merges them with the payment's changes and asks the user to
		/// confirm through DoConfirmChangeTaxTransFormEvent. A refusal throws AbortException.
		/// </summary>
		protected void CheckGLTaxTransAudit(DataSet ds, CashSale cashSale, DBSetting dbSetting)
		{
			Tax.TaxTransAudit referTaxTransAudit = null;
			Tax.TaxTransAudit referPaymentTaxTransAudit = null;

			ARAP.ARInvoice.ARInvoiceDataAccess arInvoiceCommand = ARAP.ARInvoice.ARInvoiceDataAccess.Create(dbSetting);
			ARPaymentDataAccess arPaymentCommand = ARPaymentDataAccess.Create(dbSetting);

			DataTable dt = ds.Tables["Detail"];
			DataTable masterTable = ds.Tables["Master"];
			DataTable dt2 = ds.Tables["PackageDetail"];

			DataRow masterRow = masterTable.Rows[0];
			DateTime docDate = Convert.ToDateTime(masterTable.Rows[0]["DocDate"]);
			long referDocKey = Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);
			long referPaymentDocKey = Convert.ToInt64(masterTable.Rows[0]["ReferPaymentDocKey"]);
			string debtorCode = masterTable.Rows[0]["DebtorCode"].ToString();

			if (docDate >= FiscalYear.ActualDataStartDate && Convert.TextToBoolean(masterTable.Rows[0]["PostToGL"]))
			{
				ARAP.ARInvoice.ARInvoiceEntity arInvoice = null;
				if (referDocKey > 0)
				{
					try
					{
						arInvoice = arInvoiceCommand.GetARInvoice(referDocKey);
					}
					catch (ARAP.ARInvoice.Exceptions.ARInvoiceRecordNotFoundException)
					{
						arInvoice = null;
					}
				}
				// For a new invoice the key is kept in the local referDocKey only. The master row
				// is not changed here, because nothing is saved.
				if (arInvoice == null)
				{
					arInvoice = arInvoiceCommand.NewARInvoice();
					referDocKey = arInvoice.DocKey;
					if (Convert.TextToBoolean(masterRow["Cancelled"]))
					{
						arInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = masterRow["Cancelled"];
					}
				}
				else
				{
					bool cancelledOld = Convert.TextToBoolean(masterRow["Cancelled"]);
					bool cancelledNew = arInvoice.Cancelled;

					// When the cancel state differs, only the invoice's Cancelled flag is changed
					// before reading its tax changes. A non-null referTaxTransAudit then skips the
					// full header and line rebuild below.
					if (cancelledOld != cancelledNew)
					{
						long referDocKeyLocal = Convert.ToInt64(masterRow["ReferDocKey"]);
						if (cancelledOld)
							arInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = Convert.BooleanToText(true);
						else
							arInvoice.ARInvoiceTable.Rows[0]["Cancelled"] = Convert.BooleanToText(false);

						referTaxTransAudit = arInvoiceCommand.GetTaxTrans(arInvoice.Data, dbSetting).GetTaxTransAudit();
					}
				}
				if (referTaxTransAudit == null)
				{
					arInvoice.DocNo = masterRow["DocNo"].ToString();
					arInvoice.DocDate = Convert.ToDateTime(masterRow["DocDate"]);
					arInvoice.TaxDate = Convert.ToDBDateTime(masterRow["TaxDate"]);
					arInvoice.DebtorCode = masterRow["DebtorCode"].ToString();
					arInvoice.CurrencyCode = masterRow["CurrencyCode"].ToString();
					arInvoice.CurrencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
					arInvoice.ToTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
					arInvoice.Description = masterRow["Description"].ToString();
					arInvoice.DisplayTerm = masterRow["DisplayTerm"].ToString();
					arInvoice.Note = masterRow["Note"].ToString();
					arInvoice.SalesAgent = masterRow["SalesAgent"];
					arInvoice.SourceKey = masterRow["DocKey"];
					arInvoice.SourceType = "CS";
					string journalType = myDBReg.GetString(new TelroNex.RegistryID.DefaultJournalType.CashSaleJournalTypeID());
					arInvoice.JournalType = journalType.ToString();
					arInvoice.TaxDocNo = masterRow["TaxDocNO"].ToString();
					bool inclusiveTax = Convert.TextToBoolean(masterRow["InclusiveTax"]);
					if (!arInvoice.InclusiveTax.Equals(inclusiveTax))
					{
						arInvoice.InclusiveTax = inclusiveTax;
					}
					arInvoice.RoundingMethod = (CYDETOR.TelroNex.Document.DocumentRoundingMethod)masterRow["RoundingMethod"];

					SalesCommonFunction.CheckARInvoiceDocNo(arInvoice.DocNo, arInvoice.DocKey, dbSetting);


					DataTable tempPosTable = GeneratePostingToARAPHelperTable(dt, dt2, debtorCode);

					PostFooterToGL(masterTable, dt, tempPosTable, dbSetting);

					arInvoice.ClearDetails();
					arInvoice.AutoValue = false;
					foreach (DataRow row in tempPosTable.Rows)
					{
						ARAP.ARInvoice.ARInvoiceDTLEntity detail = arInvoice.NewDetail();
						DataRow detailRow = detail.ARInvoiceDTLTable.Rows.Find(detail.DtlKey);

						detail.AccNo = row["AccNo"].ToString();
						detail.Description = row["Description"].ToString();
						detail.ProjNo = row["ProjNo"];
						detail.DeptNo = row["DeptNo"];
						detail.Amount = Convert.ToDecimal(row["Amount"]);
						detail.TaxType = row["TaxType"];
						detail.TaxRate = Convert.ToDecimal(row["TaxRate"]);
						detail.TaxableAmt = Convert.ToDecimal(row["TaxableAmt"]);
						if (row["TaxExportCountry"] != System.DBNull.Value)
							detail.TaxExportCountry = row["TaxExportCountry"].ToString();
						if (row["TaxPermitNo"] != System.DBNull.Value)
							detail.TaxPermitNo = row["TaxPermitNo"].ToString();
						detail.TaxAdjustment = Convert.ToDecimal(row["TaxAdjustment"]);
						detail.LocalTaxAdjustment = Convert.ToDecimal(row["LocalTaxAdjustment"]);

						detail.SourceDtlKey = row["SourceDtlKey"];
						detail.SourceDtlType = row["SourceDtlType"];
					}

					arInvoice.AutoValue = true;
					// This rebuild mirrors PostToGL3 without user-defined fields and without
					// saving. Only the resulting tax transaction audit is used.
					referTaxTransAudit = arInvoiceCommand.GetTaxTrans(arInvoice.Data, dbSetting).GetTaxTransAudit();
				}
			}
			else
			{
				// When the sale will no longer post to GL, the audit is built from the tax
				// transactions that removing the invoice and payment would take away.
				referTaxTransAudit = arInvoiceCommand.GetRemovedTaxTrans(referDocKey, dbSetting).GetTaxTransAudit();
				referPaymentTaxTransAudit = arPaymentCommand.GetRemovedTaxTrans(referPaymentDocKey, dbSetting).GetTaxTransAudit();
			}

			// A payment audit is added only for a live, GL-posted sale that has payment data, an
			// invoice key and a stored payment key. The payment is built as SaveARPayment would
			// build it, including the document number rule, but it is not saved.
			if (referPaymentTaxTransAudit == null &&
				cashSale.CashSalePayment != null
				&& referDocKey != 0
				&& masterTable.Rows[0]["ReferPaymentDocKey"] != System.DBNull.Value
				&& Convert.TextToBoolean(masterTable.Rows[0]["Cancelled"]) == false
				&& Convert.TextToBoolean(masterTable.Rows[0]["PostToGL"]) == true)
			{
				SalesCommonFunction.CheckARPaymentDocNo(masterTable.Rows[0]["DocNo"].ToString(), cashSale.CashSalePayment.DocKey, dbSetting);

				long invoiceDocKey = Convert.ToInt64(masterTable.Rows[0]["ReferDocKey"]);
				SalesPayment payment = SalesPayment.Get(cashSale.ReferPaymentDocKey, dbSetting);
				if (payment == null)
					payment = SalesPayment.Create(cashSale.ReferPaymentDocKey, cashSale.DocKey, "CS", dbSetting);
				CopyARPayment(cashSale.CashSalePayment.ARPayment, payment.ARPayment);

				payment.Description = Localizer.GetString(CashSaleString.PaymentFromCashSale, masterTable.Rows[0]["DocNo"].ToString());
				if (CYDETOR.Data.DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.CashSaleORNoFollowCSNo()))
					payment.DocNo = masterTable.Rows[0]["DocNo"].ToString();

				referPaymentTaxTransAudit = arPaymentCommand.GetTaxTrans(payment.ARPayment.Data, dbSetting).GetTaxTransAudit();
			}

			// Invoice and payment audits are merged into one list. The user is asked only when
			// that list has rows.
			Tax.TaxTransAudit taxTransAudit = Tax.TaxTransCommand.Create(dbSetting).MergeTaxTransAudit(referTaxTransAudit, referPaymentTaxTransAudit);
			DataTable taxTransAuditDtlTable = taxTransAudit.TaxTransAuditDtlTable;
			CYDETOR.TelroNex.Tax.TaxTransSeverity taxTransServerity = taxTransAudit.TaxTransSeverity;
			if (taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0
				&& !DoConfirmChangeTaxTransFormEvent(taxTransAuditDtlTable, taxTransServerity))
			{
				throw new CYDETOR.TelroNex.ContextException.AbortException();
			}
		}

		/// <summary>
		/// Shows the tax transactions that deleting the invoice and payment would remove, and
		/// aborts if the user does not confirm.
		/// </summary>
		protected void CheckRemovedGLTaxTransAudit(long docKey, long referPaymentDocKey, DBSetting dbSetting)
		{
			ARAP.ARInvoice.ARInvoiceDataAccess arInvoiceCommand = ARAP.ARInvoice.ARInvoiceDataAccess.Create(dbSetting);
			ARPaymentDataAccess arPaymentCommand = ARPaymentDataAccess.Create(dbSetting);

			Tax.TaxTransAudit referTaxTransAudit = arInvoiceCommand.GetRemovedTaxTrans(docKey, dbSetting).GetTaxTransAudit();
			Tax.TaxTransAudit referPaymentTaxTransAudit = arPaymentCommand.GetRemovedTaxTrans(referPaymentDocKey, dbSetting).GetTaxTransAudit();

			CYDETOR.TelroNex.Tax.TaxTransAudit taxTransAudit = CYDETOR.TelroNex.Tax.TaxTransCommand.Create(dbSetting).MergeTaxTransAudit(referTaxTransAudit, referPaymentTaxTransAudit);
			System.Data.DataTable taxTransAuditDtlTable = taxTransAudit.TaxTransAuditDtlTable;
			CYDETOR.TelroNex.Tax.TaxTransSeverity taxTransServerity = taxTransAudit.TaxTransSeverity;
			if (taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0
				&& !DoConfirmChangeTaxTransFormEvent(taxTransAuditDtlTable, taxTransServerity))
			{
				throw new CYDETOR.TelroNex.ContextException.AbortException();
			}
		}

		/// <summary>
		/// Appends footer charge rows and the rounding adjustment row to the posting table
		/// PostToGL3 builds.
		/// </summary>
		private void PostFooterToGL(DataTable masterTable, DataTable detailTable, DataTable tempPosTable, CYDETOR.Data.DBSetting newDBSetting)
		{
			DataRow masterRow = masterTable.Rows[0];

			// With this option on, footer rows take project and department from the first current
			// detail row in Seq order. With no rows, or the option off, they stay null.
			bool useFirstDetailProjDeptNo = myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.UseFirstDetailProjectDepartmentForFooterPosting());
			object projNo = DBNull.Value;
			object deptNo = DBNull.Value;
			if (useFirstDetailProjDeptNo)
			{
				DataRow[] rows = detailTable.Select("", "Seq", DataViewRowState.CurrentRows);
				if (rows.Length > 0)
				{
					projNo = rows[0]["ProjNo"];
					deptNo = rows[0]["DeptNo"];
				}
			}

			// A footer is posted only when it is enabled and set to post to GL, and its amount or
			// tax is non-zero. The amount is also used as the taxable amount. For Footer1 both
			// values are rounded to currency; for Footers 2 and 3 only the tax is rounded.
			if (myFooter.SalesFooter1.Enable && myFooter.SalesFooter1.PostToGL)
			{
				decimal tmpSalesF1Amt = myDecimalSetting.RoundCurrency(masterTable.Rows[0]["Footer1Amt"]);
				decimal tmpSalesF1Tax = myDecimalSetting.RoundCurrency(masterTable.Rows[0]["Footer1Tax"]);
				if (tmpSalesF1Amt != decimal.Zero || tmpSalesF1Tax != decimal.Zero)
				{
					DataRow newRow = tempPosTable.NewRow();
					newRow["AccNo"] = myFooter.SalesFooter1.AccNo;
					newRow["Amount"] = tmpSalesF1Amt;
					newRow["Description"] = myFooter.SalesFooter1.Caption;
					newRow["TaxType"] = masterTable.Rows[0]["Footer1TaxType"];
					newRow["TaxRate"] = masterTable.Rows[0]["Footer1TaxRate"];
					newRow["TaxableAmt"] = tmpSalesF1Amt;
					newRow["ProjNo"] = projNo;
					newRow["DeptNo"] = deptNo;
					tempPosTable.Rows.Add(newRow);
				}

			}

			if (myFooter.SalesFooter2.Enable && myFooter.SalesFooter2.PostToGL)
			{
				decimal tmpSalesF2Amt = Convert.ToDecimal(masterTable.Rows[0]["Footer2Amt"]);
				decimal tmpSalesF2Tax = myDecimalSetting.RoundCurrency(masterTable.Rows[0]["Footer2Tax"]);
				if (tmpSalesF2Amt != decimal.Zero || tmpSalesF2Tax != decimal.Zero)
				{
					DataRow newRow = tempPosTable.NewRow();
					newRow["AccNo"] = myFooter.SalesFooter2.AccNo;
					newRow["Amount"] = tmpSalesF2Amt;
					newRow["Description"] = myFooter.SalesFooter2.Caption;
					newRow["TaxType"] = masterTable.Rows[0]["Footer2TaxType"];
					newRow["TaxRate"] = masterTable.Rows[0]["Footer2TaxRate"];
					newRow["TaxableAmt"] = tmpSalesF2Amt;
					newRow["ProjNo"] = projNo;
					newRow["DeptNo"] = deptNo;
					tempPosTable.Rows.Add(newRow);
				}
			}

			if (myFooter.SalesFooter3.Enable && myFooter.SalesFooter3.PostToGL)
			{
				decimal tmpSalesF3Amt = Convert.ToDecimal(masterTable.Rows[0]["Footer3Amt"]);
				decimal tmpSalesF3Tax = myDecimalSetting.RoundCurrency(masterTable.Rows[0]["Footer3Tax"]);
				if (tmpSalesF3Amt != decimal.Zero || tmpSalesF3Tax != decimal.Zero)
				{
					DataRow newRow = tempPosTable.NewRow();
					newRow["AccNo"] = myFooter.SalesFooter3.AccNo;
					newRow["Amount"] = tmpSalesF3Amt;
					newRow["Description"] = myFooter.SalesFooter3.Caption;
					newRow["TaxType"] = masterTable.Rows[0]["Footer3TaxType"];
					newRow["TaxRate"] = masterTable.Rows[0]["Footer3TaxRate"];
					newRow["TaxableAmt"] = tmpSalesF3Amt;
					newRow["ProjNo"] = projNo;
					newRow["DeptNo"] = deptNo;
					tempPosTable.Rows.Add(newRow);
				}
			}

			// posting Rounding Adjustment
			if (Convert.TextToBoolean(masterRow["IsRoundAdj"]))
			{
				// The account check comes before the amount check. With IsRoundAdj on, a missing
				// account raises an error even when RoundAdj is zero.
				string roundAdjAccNo = myDBReg.GetString(new TelroNex.RegistryID.DefaultAccount.RoundingAdjustmentAccountID());
				decimal roundAdjAmt = Convert.ToDecimal(masterTable.Rows[0]["RoundAdj"]);
				if (roundAdjAccNo == "")
				{
					throw new ContextException.StandardApplicationException(Localizer.GetString(CashSaleStringId.ErrorMessage_InvalidRoundAdjAccount));
				}
				if (roundAdjAmt != decimal.Zero)
				{
					DataRow newRow = tempPosTable.NewRow();
					newRow["AccNo"] = roundAdjAccNo;
					newRow["Amount"] = roundAdjAmt;
					newRow["Description"] = "Rounding Adjustment";
					// When a tax type is required, the rounding row gets tax type "OS" at rate 0.
					// Otherwise TaxType and TaxRate stay empty.
					if (this.MustSpecifyTaxType)
					{
						newRow["TaxType"] = "OS";
						newRow["TaxRate"] = 0;
					}
					newRow["TaxableAmt"] = roundAdjAmt;
					newRow["ProjNo"] = projNo;
					newRow["DeptNo"] = deptNo;
					tempPosTable.Rows.Add(newRow);
				}
			}
		}

		/// <summary>
		/// Deletes the payment first and then the AR invoice. It records the invoice's number and
		/// GL transaction ID for PostAuditLog. A key of zero or less means nothing was posted, so
		/// it returns at once.
		/// </summary>
		protected void DeleteFromGL(long docKey, long referPaymentDocKey, CYDETOR.Data.DBSetting newDBSetting)
		{
			if (docKey <= 0)
				return;

			ARAP.ARInvoice.ARInvoiceDataAccess biz = ARAP.ARInvoice.ARInvoiceDataAccess.Create(newDBSetting);

			myDeletedARInvoiceDocNo = "";
			myGLTrxID = System.DBNull.Value;

			biz.AllowByPassTaxTransSeverity = true;
			try
			{
				try
				{
					// A payment that is already gone is tolerated: either directly, or as an
					// ARPaymentRecordNotFoundException inside the error map of
					// DeleteARPaymentException. Any other delete error is thrown again.
					if (referPaymentDocKey > 0)
					{
						ARAP.ARPayment.ARPaymentDataAccess arPaymentCommand = ARAP.ARPayment.ARPaymentDataAccess.Create(newDBSetting);
						arPaymentCommand.AllowByPassTaxTransSeverity = true;
						arPaymentCommand.DeleteARPayment(referPaymentDocKey, this.myUserAuthentication.LoginUserID);
					}
				}
				catch (ARAP.ARPayment.Exceptions.DeleteARPaymentException ex)
				{
					IDictionaryEnumerator enumerator = ex.Error.GetEnumerator();
					bool found = false;
					while (enumerator.MoveNext())
					{
						if (enumerator.Value is ARAP.ARPayment.Exceptions.ARPaymentRecordNotFoundException)
						{
							found = true;
						}
					}
					if (!found)
						throw ex;
				}
				catch (ARAP.ARPayment.Exceptions.ARPaymentRecordNotFoundException)
				{
				}
				// The invoice is read only to capture its number and GL ID for the audit. A failed
				// read leaves both fields empty, and the delete is still attempted.
				try
				{
					ARAP.ARInvoice.ARInvoiceEntity arInvoice = biz.GetARInvoice(docKey);
					myDeletedARInvoiceDocNo = arInvoice.DocNo;
					myGLTrxID = arInvoice.GLTrxID;
				}
				catch { }
				biz.DeleteARInvoice(docKey);
			}
			catch (ARAP.ARInvoice.Exceptions.ARInvoiceRecordNotFoundException)
			{
			}
			catch (ARAP.ARInvoice.Exceptions.DeleteARInvoiceException ex)
			{
				// As with the payment, a delete error made up of a not-found entry counts as
				// already deleted. Other errors are thrown again.
				IDictionaryEnumerator enumerator = ex.Error.GetEnumerator();
				bool found = false;
				while (enumerator.MoveNext())
				{
					if (enumerator.Value is ARAP.ARInvoice.Exceptions.ARInvoiceRecordNotFoundException)
					{
						found = true;
					}
				}
				if (found)
					return;
				else
					throw ex;
			}
		}

		/// <summary>
		/// Bonus points are posted only when a total is present, a member number is set, the date
		/// is on or after the actual data start date, the sale is not cancelled, and the points are
		/// non-zero. In every other case any existing point transaction for this sale is removed.
		/// </summary>
		protected void PostToBonusPointTrans(DataSet ds, DBSetting newDBSetting)
		{
			DataRow masterRow = ds.Tables["Master"].Rows[0];
			DateTime docDate = CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]);
			bool cancelled = CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]);
			string bonusPointAccNo = masterRow["MemberNo"].ToString();
			decimal bonusPoint = CYDETOR.Data.Convert.ToDecimal(masterRow["TotalBonusPoint"]);

			long docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);
			if (masterRow["TotalBonusPoint"] != System.DBNull.Value && bonusPointAccNo.Length > 0
				&& docDate >= FiscalYear.ActualDataStartDate && !cancelled
				&& bonusPoint != decimal.Zero)
			{
				BonusPointTransCommand
					.Create(newDBSetting).AddPointTrans("CS", masterRow);
			}
			else
			{
				DeleteFromBonusPointTrans(masterRow, newDBSetting);
			}
		}

		protected void DeleteFromBonusPointTrans(DataRow row, DBSetting newDBSetting)
		{
			BonusPointTransCommand
				.Create(newDBSetting).RemovePointTrans("CS", row);
		}

		/// <summary>
		/// Records selling price history for every current detail and package row. Rows are added
		/// under the sale's key and saved in one call. Cancelled sales are still recorded, with the
		/// Cancelled flag passed along. Only a date before the actual data start date removes the
		/// history.
		/// </summary>
		protected void PostToIPHIST(DataSet ds, DBSetting newDBSetting)
		{
			DataTable dt = ds.Tables["Detail"];
			DataRow masterRow = ds.Tables["Master"].Rows[0];
			DataTable dt2 = ds.Tables["PackageDetail"];

			DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
			long docKey = Convert.ToInt64(masterRow["DocKey"]);
			if (docDate >= FiscalYear.ActualDataStartDate)
			{
				PriceHistoryTrans priceHistoryTrans = new PriceHistoryTrans("CS", docKey);

				foreach (DataRow detailRow in dt.Select("", "Seq", DataViewRowState.CurrentRows))
				{
					long dtlKey = Convert.ToInt64(detailRow["DtlKey"]);
					priceHistoryTrans.Add(dtlKey, masterRow["DebtorCode"],
						masterRow["DocNo"].ToString(), docDate, masterRow["SalesAgent"],
						detailRow["Description"], detailRow["FurtherDescription"],
						detailRow["ItemCode"], detailRow["UOM"], detailRow["Location"],
						detailRow["BatchNo"], detailRow["ProjNo"],
						detailRow["DeptNo"], detailRow["Qty"], detailRow["Rate"],
						detailRow["SmallestQty"], detailRow["FocQty"], detailRow["UnitPrice"],
						detailRow["Discount"], detailRow["TaxType"], detailRow["SubTotal"]
						, masterRow["BranchCode"], Convert.ToDecimal(masterRow["CurrencyRate"])
						, Convert.TextToBoolean(masterRow["Cancelled"])
						, detailRow["PackageDocKey"], System.DBNull.Value, masterRow["MemberNo"], (Guid)masterRow["Guid"]
						, detailRow["TaxRate"]);
				}

				// Package component rows pass DBNull where detail rows pass PackageDocKey, and
				// pass their ParentDtlKey in the next slot, so history can tell components from
				// top-level lines.
				foreach (DataRow detailRow in dt2.Select("", "Seq", DataViewRowState.CurrentRows))
				{
					long dtlKey = Convert.ToInt64(detailRow["DtlKey"]);
					priceHistoryTrans.Add(dtlKey, masterRow["DebtorCode"],
						masterRow["DocNo"].ToString(), docDate, masterRow["SalesAgent"],
						detailRow["Description"], detailRow["FurtherDescription"],
						detailRow["ItemCode"], detailRow["UOM"], detailRow["Location"],
						detailRow["BatchNo"], detailRow["ProjNo"],
						detailRow["DeptNo"], detailRow["Qty"], detailRow["Rate"],
						detailRow["SmallestQty"], detailRow["FocQty"], detailRow["UnitPrice"],
						detailRow["Discount"], detailRow["TaxType"], detailRow["SubTotal"]
						, masterRow["BranchCode"], Convert.ToDecimal(masterRow["CurrencyRate"])
						, Convert.TextToBoolean(masterRow["Cancelled"])
						, System.DBNull.Value, detailRow["ParentDtlKey"], masterRow["MemberNo"], (Guid)masterRow["Guid"]
						, detailRow["TaxRate"]);
				}

				PriceHistoryCommand.Create(newDBSetting).Add(priceHistoryTrans);
			}
			else
			{
				DeleteFromIPHIST(docKey, newDBSetting);
			}
		}

		protected void DeleteFromIPHIST(long dockey, DBSetting newDBSetting)
		{
			PriceHistoryCommand.Create(newDBSetting).Remove("CS", dockey);
		}

		/// <summary>
		/// Posts or removes the journal entry that reallocates cost by project. The resulting JE
		/// key is stored in ReallocatePurchaseByProjectJEDocKey. With the option off, or no line
		/// that has a project or department and a non-zero cost, the JE is deleted and the key
		/// cleared.
		/// </summary>
		public void PostToJE(DataSet ds, DBSetting newDBSetting)
		{
			DataTable masterTable = ds.Tables["Master"];
			DataTable dt = ds.Tables["Detail"];

			DataRow masterRow = masterTable.Rows[0];
			if (Convert.TextToBoolean(masterRow["ReallocatePurchaseByProject"]))
			{
				if (ds.Tables["Detail"].Select("(ProjNo IS NOT NULL OR DeptNo IS NOT NULL) AND LocalTotalCost <> 0").Length == 0)
				{
					// if ProjNo and DeptNo is whole blank
					DeletePostToJE(masterRow["ReallocatePurchaseByProjectJEDocKey"], newDBSetting);
					masterRow["ReallocatePurchaseByProjectJEDocKey"] = System.DBNull.Value;
				}
				else
				{
					SalesCommon.PostToJEHelper helper = new SalesCommon.PostToJEHelper(newDBSetting);
					masterRow["ReallocatePurchaseByProjectJEDocKey"] = helper.PostToJE(ds, "CS");
				}
			}
			else
			{
				DeletePostToJE(masterRow["ReallocatePurchaseByProjectJEDocKey"], newDBSetting);
				masterRow["ReallocatePurchaseByProjectJEDocKey"] = System.DBNull.Value;
			}
		}

		public void DeletePostToJE(object dockey, DBSetting newDBSetting)
		{
			SalesCommon.PostToJEHelper helper = new SalesCommon.PostToJEHelper(newDBSetting);
			helper.DeleteJE(dockey);
		}

		/// <summary>
		/// Keeps a consignment document in step with the detail lines flagged ForConsignment, and
		/// stores its key in CSGNDocKey. If no line is flagged, any earlier consignment is deleted.
		/// A date before the actual data start date also removes it.
		/// </summary>
		protected void PostToConsignment(DataSet ds, DBSetting dbSetting)
		{
			DataTable dt = ds.Tables["Detail"];
			DataRow masterRow = ds.Tables["Master"].Rows[0];

			if (CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]) >= this.FiscalYear.ActualDataStartDate)
			{
				DataRow[] rows = dt.Select(" ForConsignment = 'T' ", "Seq", DataViewRowState.CurrentRows);
				if (rows.Length == 0 && masterRow["CSGNDocKey"] != DBNull.Value)
				{
					DeleteFromConsignment(Convert.ToInt64(masterRow["CSGNDocKey"]), dbSetting);
					masterRow["CSGNDocKey"] = DBNull.Value;
				}
				else if (rows.Length > 0)
				{
					ConsignmentCommand consignmentCommand = ConsignmentCommand.Create(dbSetting);
					// Edit is given the current CSGNDocKey. A null result falls back to a new
					// consignment.
					Consignment.Consignment consignmentEntity = consignmentCommand.Edit(Convert.ToInt64(masterRow["CSGNDocKey"]));
					if (consignmentEntity == null)
					{
						consignmentEntity = consignmentCommand.AddNew();
					}

					// if it is cancelled, stop posting to Consignment.
					if (masterRow.RowState == DataRowState.Modified
						&& Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original])
							!= Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current])
						&& consignmentEntity.Cancelled == Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]))
					{
						// When this save only flips the sale's cancel state and the consignment
						// already has the new state, nothing more is posted.
						return;
					}


					consignmentEntity.SourceKey = Convert.ToInt64(masterRow["DocKey"]);
					consignmentEntity.SourceType = "CS";
					consignmentEntity.Attention = masterRow["Attention"].ToString();
					consignmentEntity.DataTableMaster.Rows[0]["Cancelled"] = masterRow["Cancelled"];
					consignmentEntity.DocDate = Convert.ToDBDateTime(masterRow["DocDate"]);
					consignmentEntity.DebtorCode = masterRow["DebtorCode"].ToString();
					consignmentEntity.DebtorName = masterRow["DebtorName"].ToString();
					consignmentEntity.BranchCode = Convert.ToDBString(masterRow["BranchCode"]);
					consignmentEntity.DeliverAddr1 = masterRow["DeliverAddr1"].ToString();
					consignmentEntity.DeliverAddr2 = masterRow["DeliverAddr2"].ToString();
					consignmentEntity.DeliverAddr3 = masterRow["DeliverAddr3"].ToString();
					consignmentEntity.DeliverAddr4 = masterRow["DeliverAddr4"].ToString();
					consignmentEntity.DeliverContact = masterRow["DeliverContact"].ToString();
					consignmentEntity.DeliverFax1 = masterRow["DeliverFax1"].ToString();
					consignmentEntity.DeliverPhone1 = masterRow["DeliverPhone1"].ToString();
					consignmentEntity.Description = Localizer.GetString(CashSaleString.PostFromCashSale, masterRow["DocNo"].ToString());
					consignmentEntity.Fax1 = masterRow["Fax1"].ToString();
					consignmentEntity.InvAddr1 = masterRow["InvAddr1"].ToString();
					consignmentEntity.InvAddr2 = masterRow["InvAddr2"].ToString();
					consignmentEntity.InvAddr3 = masterRow["InvAddr3"].ToString();
					consignmentEntity.InvAddr4 = masterRow["InvAddr4"].ToString();
					consignmentEntity.Note = masterRow["Note"].ToString();
					consignmentEntity.Phone1 = masterRow["Phone1"].ToString();
					consignmentEntity.Remark1 = masterRow["Remark1"].ToString();
					consignmentEntity.Remark2 = masterRow["Remark2"].ToString();
					consignmentEntity.Remark3 = masterRow["Remark3"].ToString();
					consignmentEntity.Remark4 = masterRow["Remark4"].ToString();
					consignmentEntity.SalesAgent = masterRow["SalesAgent"];

					// Lines are rebuilt only when the consignment's cancel state did not change in
					// this save. A cancel or uncancel keeps its existing lines and only updates
					// the header.
					bool oldCanceled = false;
					bool newCanceled = false;
					if (consignmentEntity.DataTableMaster.Rows[0].RowState == DataRowState.Modified)
					{
						oldCanceled = Convert.TextToBoolean(consignmentEntity.DataTableMaster.Rows[0]["Cancelled", DataRowVersion.Original]);
						newCanceled = Convert.TextToBoolean(consignmentEntity.DataTableMaster.Rows[0]["Cancelled", DataRowVersion.Current]);
					}

					if (oldCanceled == newCanceled)
					{
						foreach (DataRow row in consignmentEntity.DataTableDetail.Rows)
						{
							if (row.RowState != DataRowState.Deleted)
								row.Delete();
						}

						DataRow newRow = null;
						SerialNumber2.SerialNumberHelper sHelper = new SerialNumber2.SerialNumberHelper(dbSetting);
						foreach (DataRow row in rows)
						{
							Consignment.ConsignmentDetail detail = consignmentEntity.AddDetail();
							detail.DeptNo = Convert.ToDBString(row["DeptNo"]);
							detail.Description = Convert.ToDBString(row["Description"]);
							detail.FurtherDescription = Convert.ToDBString(row["FurtherDescription"]);
							detail.ItemCode = Convert.ToDBString(row["ItemCode"]);
							detail.Location =  Convert.ToDBString(row["Location"]);
							detail.BatchNo =  Convert.ToDBString(row["BatchNo"]);
							detail.ProjNo =  Convert.ToDBString(row["ProjNo"]);
							// Quantities are negated, so each flagged sale line becomes a negative
							// consignment quantity.
							detail.Qty = -Convert.ToDecimal(row["Qty"]);
							detail.UOM =  Convert.ToDBString(row["UOM"]);
							detail.UnitPrice =  Convert.ToDBDecimal(row["UnitPrice"]);
							detail.Discount =  Convert.ToDBString(row["Discount"]);
							foreach (DataRow serialNo in ds.Tables["SerialNoTrans"].Select("DtlKey = " + row["DtlKey"].ToString()))
							{
								newRow = consignmentEntity.AddSerialNoDetail(detail.DtlKey);
								newRow["FromSerialNo"] = serialNo["FromSerialNo"];
								newRow["ToSerialNo"] = serialNo["ToSerialNo"];
								// A range with an empty ToSerialNo counts as one serial number.
								// Otherwise the count comes from SerialNumberHelper.GetCount over
								// the from and to values.
								if (newRow["ToSerialNo"].ToString().Trim().Length == 0)
									newRow["count"] = 1;
								else
									newRow["count"] = SerialNumber2.SerialNumberHelper.GetCount(serialNo["FromSerialNo"].ToString(), serialNo["ToSerialNo"].ToString(), true);
								newRow["ItemCode"] = serialNo["ItemCode"];
								newRow["ManufacturedDate"] = serialNo["ManufacturedDate"];
								newRow["ExpiryDate"] = serialNo["ExpiryDate"];
								newRow["LastSalesDate"] = serialNo["LastSalesDate"];
								newRow["Remarks"] = serialNo["Remarks"];
								newRow["Cancelled"] = serialNo["Cancelled"];

							}
						}
					}
					// The consignment either reuses the sale's document number or takes a number
					// from the configured number format, depending on the registry option.
					if (myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.UseSalesDocumentNoPostToConsignment()))
					{
						consignmentEntity.DocNo = masterRow["DocNo"].ToString();
						consignmentEntity.Save();
					}
					else
					{
						consignmentEntity.DocNoFormatName = myDBReg.GetString(new TelroNex.RegistryID.Misc.SalesPostToConsignmentDocNoFormatName());
						consignmentEntity.Save();
					}
					masterRow["CSGNDocKey"] = consignmentEntity.DocKey;
				}
			}
			else
			{
				if (masterRow["CSGNDocKey"] != DBNull.Value)
				{
					DeleteFromConsignment(Convert.ToInt64(masterRow["CSGNDocKey"]), dbSetting);
				}
				masterRow["CSGNDocKey"] = DBNull.Value;
			}
		}

		/// <summary>
		/// Concurrency exceptions from the delete are swallowed, so a consignment that changed or
		/// disappeared does not stop the save.
		/// </summary>
		protected void DeleteFromConsignment(long docKey, DBSetting dbSetting)
		{
			try
			{
				ConsignmentCommand.Create(dbSetting).Delete(docKey);
			}
			catch (DBConcurrencyException) { }
		}

		/// <summary>
		/// Returns the amount this payment already knocks off against the sale's AR invoice, from
		/// its non-deleted "RI" knock-off row for ReferDocKey. It returns zero when either link key
		/// is missing, the payment is null, or no matching row exists.
		/// </summary>
		protected decimal GetARInvoiceKnockOffValue(DataSet ds, ARPaymentEntity aPayment){
			DataRow masterRow = ds.Tables["Master"].Rows[0];
			if(masterRow["ReferDocKey"] == DBNull.Value) return decimal.Zero;
			if(masterRow["ReferPaymentDocKey"] == DBNull.Value) return decimal.Zero;
			if(aPayment==null) return decimal.Zero;

			long invoiceDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);
			foreach (DataRow aPaymentDtlRow in aPayment.ARPaymentKnockOffTable.Rows)
			{
				if (aPaymentDtlRow.RowState == DataRowState.Deleted) continue;
				if (Convert.ToInt64(aPaymentDtlRow["KnockOffDocKey"]) == invoiceDocKey)
				{
					if (aPaymentDtlRow["KnockOffDocType"].ToString() == "RI")
					{
						return Convert.ToDecimal(aPaymentDtlRow["Amount"]);
					}
				}
			}

			return decimal.Zero;
		}

		/// <summary>
		/// Saves the payment entered on the sale and knocks it off against the sale's AR invoice.
		/// It runs only for a live, GL-posted sale that already has an invoice key and a payment
		/// key. With no payment, or no invoice, ReferPaymentDocKey is cleared.
		/// </summary>
		protected void SaveARPayment(CashSale cashSale, DataSet newDS, DBSetting dbSetting)
		{
			DataTable dt = newDS.Tables["Detail"];
			DataRow masterRow = newDS.Tables["Master"].Rows[0];
			string loginUserID = masterRow["LastModifiedUserID"].ToString();

			if (cashSale.CashSalePayment == null)
			{
				masterRow["ReferPaymentDocKey"] = DBNull.Value;
				return;
			}

			if (Convert.TextToBoolean(masterRow["Cancelled"])) return;

			if (!Convert.TextToBoolean(masterRow["PostToGL"])) return;

			if (masterRow["ReferDocKey"] == DBNull.Value)
			{
				masterRow["ReferPaymentDocKey"] = DBNull.Value;
				return;
			}

			if (masterRow["ReferPaymentDocKey"] == DBNull.Value)
				return;

			SalesCommonFunction.CheckARPaymentDocNo(masterRow["DocNo"].ToString(), cashSale.CashSalePayment.DocKey, dbSetting);

			long invoiceDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);

			// An existing payment is loaded by ReferPaymentDocKey, or one is created under that
			// key with this sale as its source. The entered values are then copied onto it.
			SalesPayment payment = SalesPayment.Get(cashSale.ReferPaymentDocKey, dbSetting);
			if (payment == null)
				payment = SalesPayment.Create(cashSale.ReferPaymentDocKey, cashSale.DocKey, "CS", dbSetting);
			CopyARPayment(cashSale.CashSalePayment.ARPayment, payment.ARPayment);

			// The amount available for this invoice is the unapplied part of the payment plus what
			// it already knocks off here. The knock-off is capped at the sale's FinalTotal. For
			// example, payment 150, knocked off 60 (of which 50 is this invoice) gives 140. With
			// FinalTotal 120 the knock-off is 120.
			decimal knockOffAmt = cashSale.CashSalePayment.ARPayment.PaymentAmt - cashSale.CashSalePayment.ARPayment.KnockOffAmt;
			knockOffAmt += GetARInvoiceKnockOffValue(newDS, cashSale.CashSalePayment.ARPayment);

			if ((decimal)cashSale.FinalTotal > knockOffAmt)
			{
				payment.KnockOff("RI", invoiceDocKey, knockOffAmt);
			}
			else
			{
				payment.KnockOff("RI", invoiceDocKey, (decimal)cashSale.FinalTotal);
			}
			payment.Description = Localizer.GetString(CashSaleString.PaymentFromCashSale, masterRow["DocNo"].ToString());

			// With this registry option on, the payment takes the sale's document number.
			if (CYDETOR.Data.DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.CashSaleORNoFollowCSNo()))
				payment.DocNo = masterRow["DocNo"].ToString();

			payment.Save(dbSetting);
	
			// The saved payment's key is written back, so the next save finds it through
			// SalesPayment.Get.
			masterRow["ReferPaymentDocKey"] = payment.DocKey;
		}

		/// <summary>
		/// Removes every knock-off from the sale's linked payment and saves it. It does nothing
		/// unless both the invoice and payment keys are set.
		/// </summary>
		protected void ClearPayment(DataSet newDS, DBSetting newDBSetting)
		{
			DataTable dt = newDS.Tables["Detail"];
			DataRow masterRow = newDS.Tables["Master"].Rows[0];

			if (masterRow["ReferDocKey"] == DBNull.Value)
				return;
			if (masterRow["ReferPaymentDocKey"] == DBNull.Value)
				return;

			long invoiceDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);
			long paymentDocKey = masterRow["ReferPaymentDocKey"] == DBNull.Value ? -1 : Convert.ToInt64(masterRow["ReferPaymentDocKey"]);

			if (paymentDocKey != -1)
			{
				SalesPayment payment = SalesPayment.Create(paymentDocKey, Convert.ToInt64(masterRow["DocKey"]), "CS", newDBSetting);
				payment.ClearPaymentKnockOff();
				payment.Save(newDBSetting);
			}
		}

		/// <summary>
		/// Copies header fields and lines from the payment edited on the sale into the payment
		/// entity that will be saved. Added lines become new details. Existing lines are matched by
		/// DtlKey. Deleted lines are removed by their original DtlKey.
		/// </summary>
		protected ARPaymentEntity CopyARPayment(ARPaymentEntity fromEntity, ARPaymentEntity toEntity)
		{
			toEntity.CurrencyCode = fromEntity.CurrencyCode;
			toEntity.DebtorCode = fromEntity.DebtorCode;
			toEntity.DeptNo = fromEntity.DeptNo;
			toEntity.Description = fromEntity.Description;
			toEntity.DocDate = fromEntity.DocDate;
			toEntity.DocNo = fromEntity.DocNo;
			toEntity.Note = fromEntity.Note;
			toEntity.ProjNo = fromEntity.ProjNo;
			toEntity.SourceKey = fromEntity.SourceKey;
			toEntity.SourceType = fromEntity.SourceType;
			toEntity.ToDebtorRate = fromEntity.ToDebtorRate;
			toEntity.ToHomeRate = fromEntity.ToHomeRate;
			toEntity.DocNo2 = fromEntity.DocNo2;
			// Cancelled is written as text into the entity's table row directly, not through a
			// property.
			toEntity.ARPaymentTable.Rows[0]["Cancelled"] = Convert.BooleanToText(fromEntity.Cancelled);

			ARPaymentDTLEntity detailEntity = null;
			WithholdingTaxDocDTLEntity withholdingTaxDockDtlEntity = null;

			DBRegistry reg = DBRegistry.Create(myDBSetting);

			foreach (DataRow dtlRow in fromEntity.ARPaymentDTLTable.Rows)
			{
				if (dtlRow.RowState != DataRowState.Deleted)
				{
					if (dtlRow.RowState == DataRowState.Added)
					{
						detailEntity = toEntity.NewDetail();
					}
					else
					{
						detailEntity = toEntity.GetDetail(Convert.ToInt64(dtlRow["DtlKey"]));
					}

					if (!System.Convert.IsDBNull(dtlRow["PaymentMethod"])) detailEntity.PaymentMethod = dtlRow["PaymentMethod"].ToString();
					if (!System.Convert.IsDBNull(dtlRow["ChequeNo"])) detailEntity.ChequeNo = dtlRow["ChequeNo"].ToString();
					if (!System.Convert.IsDBNull(dtlRow["PaymentBy"])) detailEntity.PaymentBy = dtlRow["PaymentBy"].ToString();
					// The stored payment amount is the entered amount plus withholding tax. For
					// example, 95 paid with 5 withheld is stored as 100.
					if (!System.Convert.IsDBNull(dtlRow["PaymentAmt"])) detailEntity.PaymentAmt = Convert.ToDecimal(dtlRow["PaymentAmt"]) + Convert.ToDecimal(dtlRow["WithholdingTax"]);
					if (!System.Convert.IsDBNull(dtlRow["BankCharge"])) detailEntity.BankCharge = Convert.ToDecimal(dtlRow["BankCharge"]);

					// For bank charge tax type, cheque return date and withholding tax code, a
					// null source clears the target. Other fields are only overwritten when the
					// source has a value.
					if (!System.Convert.IsDBNull(dtlRow["BankChargeTaxType"])) detailEntity.BankChargeTaxType = dtlRow["BankChargeTaxType"].ToString(); else detailEntity.BankChargeTaxType = DBNull.Value;
					if (!System.Convert.IsDBNull(dtlRow["BankChargeTaxRate"])) detailEntity.BankChargeTaxRate = Convert.ToDecimal(dtlRow["BankChargeTaxRate"]);
					if (!System.Convert.IsDBNull(dtlRow["BankChargeTax"])) detailEntity.BankChargeTax = Convert.ToDecimal(dtlRow["BankChargeTax"]);
					if (!System.Convert.IsDBNull(dtlRow["BankChargeTaxRefNo"])) detailEntity.BankChargeTaxRefNo = dtlRow["BankChargeTaxRefNo"].ToString();

					if (!System.Convert.IsDBNull(dtlRow["FloatDay"])) detailEntity.FloatDay = Convert.ToInt32(dtlRow["FloatDay"]);
					if (!System.Convert.IsDBNull(dtlRow["IsRCHQ"])) detailEntity.IsRCHQ = Convert.TextToBoolean(dtlRow["IsRCHQ"]);
					if (!System.Convert.IsDBNull(dtlRow["RCHQDate"])) detailEntity.RCHQDate = dtlRow["RCHQDate"];
					else detailEntity.RCHQDate = DBNull.Value;

					if (!System.Convert.IsDBNull(dtlRow["ToBankRate"])) detailEntity.ToBankRate = Convert.ToDecimal(dtlRow["ToBankRate"]);

					if (!System.Convert.IsDBNull(dtlRow["DepositDocKey"])) detailEntity.DepositDocKey = dtlRow["DepositDocKey"];
					if (!System.Convert.IsDBNull(dtlRow["BankChargeProjNo"])) detailEntity.BankChargeProjNo = dtlRow["BankChargeProjNo"];
					if (!System.Convert.IsDBNull(dtlRow["BankChargeDeptNo"])) detailEntity.BankChargeDeptNo = dtlRow["BankChargeDeptNo"];

					// Withholding tax rows are matched to their payment line by DtlKey. Under a
					// new line they are created against the new detail's key. Otherwise they are
					// found by TaxDocDtlKey.
					DataRow[] rowsWHT = fromEntity.WithholdingTaxDocDTLTable.Select("DtlKey=" + Convert.ToDecimal(dtlRow["DtlKey"]));
					foreach (DataRow dtlRowWHT in rowsWHT)
					{
						if (dtlRowWHT.RowState != DataRowState.Deleted)
						{
							if (dtlRow.RowState == DataRowState.Added)
							{
								withholdingTaxDockDtlEntity = toEntity.NewWithholdingTaxDetail(detailEntity.DtlKey);
							}
							else
							{
								withholdingTaxDockDtlEntity = toEntity.GetWithholdingTaxDetail(Convert.ToInt64(dtlRowWHT["TaxDocDtlKey"]));
							}
							if (!System.Convert.IsDBNull(dtlRowWHT["PaymentAmt"])) withholdingTaxDockDtlEntity.PaymentAmt = Convert.ToDecimal(dtlRowWHT["PaymentAmt"]);
							if (!System.Convert.IsDBNull(dtlRowWHT["WithholdingTaxCode"])) withholdingTaxDockDtlEntity.WithholdingTaxCode = dtlRowWHT["WithholdingTaxCode"].ToString();
							else withholdingTaxDockDtlEntity.WithholdingTaxCode = DBNull.Value;
							if (!System.Convert.IsDBNull(dtlRowWHT["WithholdingTaxRate"])) withholdingTaxDockDtlEntity.WithholdingTaxRate = Convert.ToDecimal(dtlRowWHT["WithholdingTaxRate"]);
							if (!System.Convert.IsDBNull(dtlRowWHT["WithholdingTax"])) withholdingTaxDockDtlEntity.WithholdingTax = Convert.ToDecimal(dtlRowWHT["WithholdingTax"]);
						}
						else
						{
							toEntity.DeleteWithholdingTaxDetail(Convert.ToInt64(dtlRowWHT["TaxDocDtlKey", DataRowVersion.Original]));
						}
					}
				}
				else
				{
					toEntity.DeleteDetail(Convert.ToInt64(dtlRow["DtlKey", DataRowVersion.Original]));
				}
			}
			return toEntity;
		}

		/// <summary>
		/// Check if cashsale payment overpay
		/// </summary>
		/// <returns>true indicate overpay</returns>
		public bool CheckPaymentOverPay(CashSale cashsales, DBSetting dbSetting)
		{
			// Reports overpayment when the sale's total is less than its entered payment plus the
			// invoice's remaining payment balance. For example, invoice PaymentAmt 100 minus a
			// stored payment of 40 leaves 60. With 80 entered and FinalTotal 130, 130 < 140
			// returns true.
			if (cashsales == null)
				throw new System.ArgumentNullException();

			DataTable dt = cashsales.DataSet.Tables["Detail"];
			DataTable masterTable = cashsales.DataSet.Tables["Master"];
			decimal invoiceBalance;
			decimal paymentAmount;

			invoiceBalance = 0;
			paymentAmount = 0;

			//get invoice balance
			try
			{
				// If the invoice cannot be read, the invoice balance stays 0.
				long invoiceDocKey = Convert.ToInt64(masterTable.Rows[0]["referdocKey"]);

                ARAP.ARInvoice.ARInvoiceEntity arInvoice = ARAP.ARInvoice.ARInvoiceDataAccess.Create(dbSetting).GetARInvoice(invoiceDocKey);
                if (arInvoice != null)
                {
                    invoiceBalance = arInvoice.PaymentAmt;
                }
			}
			catch (Exception)
			{
			}

			//get payment balance
			try
			{
				SalesPayment paymentEntity = SalesPayment.Get(Convert.ToInt64(masterTable.Rows[0]["ReferPaymentDocKey"]), dbSetting);
				if (paymentEntity != null)
				{
					// The stored payment is taken off the invoice balance, and the balance never
					// goes below zero.
					if (paymentEntity.PaymentAmt > invoiceBalance)
						invoiceBalance = 0;
					else
						invoiceBalance -= paymentEntity.PaymentAmt;
				}
			}
			catch (Exception)
			{
			}

			//get cash sale amount
			if (cashsales.CashSalePayment != null)
				paymentAmount = cashsales.CashSalePayment.PaymentAmt;

			return Convert.ToDecimal(masterTable.Rows[0]["FinalTotal"]) < paymentAmount + invoiceBalance;
		}

		/// <summary>
		/// Sets the payment's knock-off against the sale's AR invoice to zero and saves the
		/// payment. It does nothing when a link or the payment is missing, or when no knock-off is
		/// recorded.
		/// </summary>
		protected void DeleteARInvoiceKnockOff(DataSet ds, ARPaymentEntity arPayment, DBSetting newDBSetting)
		{
			DataRow masterRow = ds.Tables["Master"].Rows[0];
			if (masterRow["ReferDocKey"] == DBNull.Value) return;
			if (masterRow["ReferPaymentDocKey"] == DBNull.Value) return;
			if (arPayment == null) return;

			if (GetARInvoiceKnockOffValue(ds, arPayment)==decimal.Zero) return;

			long invoiceDocKey = Convert.ToInt64(masterRow["ReferDocKey"]);

			arPayment.KnockOff("RI", invoiceDocKey, decimal.Zero);
			ARPaymentDataAccess arPaymentBiz = ARPaymentDataAccess.Create(newDBSetting);
			arPaymentBiz.AllowByPassTaxTransSeverity = true;
			arPaymentBiz.SaveARPayment(arPayment, masterRow["LastModifiedUserID"].ToString());
		}

		/// <summary>
		/// For serial-tracked items, replaces detail and package component costs with costs from
		/// their serial numbers. Package header costs are then rebuilt as the sum of their
		/// components. It does nothing when there are no detail or serial rows.
		/// </summary>
		protected void CheckCostingBySerialNo(DataSet ds, DBSetting newDBSetting)
		{
			DataTable detailTable = ds.Tables["Detail"];
			DataTable serialNoTable = ds.Tables["SerialNoTrans"];
			DataTable dt2 = ds.Tables["PackageDetail"];

			if (detailTable.Rows.Count == 0)
				return;

			if (serialNoTable.Rows.Count == 0)
				return;

			// The helper is built with "DO" here, while the save, cancel and delete helpers below
			// use "CS".
			SerialNumber2.SerialNumberHelper helper = new SerialNumber2.SerialNumberHelper(newDBSetting, "DO");

			foreach (DataRow row in detailTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted && InvoicingHelper.HasSerialNo(newDBSetting, row["ItemCode"].ToString()))
				{
					helper.GetTotalCostBySN(serialNoTable, row);
				}
			}

			foreach (DataRow row in detailTable.Select("ItemCode IS NULL AND (Qty <> 0 OR FocQty <> 0) AND PackageDocKey is not null", "Seq"))
			{
				if (row.RowState != DataRowState.Deleted)
				{
					DataRow[] childPackageRows = dt2.Select("ParentDtlKey = " + row["DtlKey"].ToString());
					decimal totalChildCost = decimal.Zero;
					foreach (DataRow childPackageRow in childPackageRows)
					{
						if (InvoicingHelper.HasSerialNo(newDBSetting, childPackageRow["ItemCode"].ToString()))
						{
							helper.GetTotalCostBySN(serialNoTable, childPackageRow);
						}
						// Every component's cost is added, including components without serial
						// numbers, so the header total covers the whole package.
						totalChildCost += Convert.ToDecimal(childPackageRow["LocalTotalCost"]);
					}
					row["LocalTotalCost"] = totalChildCost;
				}
			}
		}

		/// <summary>
		/// Saves serial number transactions for each detail and package row. When PostToStock is
		/// off, the sale's serial numbers are deleted instead. When the save only flips Cancelled,
		/// serial records are left as they are here.
		/// </summary>
		protected static void SaveSerialNo(DataSet ds, DBSetting newDBSetting)
		{
			DataTable detailTable = ds.Tables["Detail"];
			DataTable serialNoTable = ds.Tables["SerialNoTrans"];
			DataTable dt2 = ds.Tables["PackageDetail"];

			if (detailTable.Rows.Count == 0)
				return;

			if (serialNoTable.Rows.Count == 0)
				return;

			DataRow masterRow = ds.Tables["Master"].Rows[0];
			long docKey = Convert.ToInt64(masterRow["DocKey"]);
			if ((Convert.TextToBoolean(masterRow["PostToStock"])) == false)
			{
				DeleteSerialNo(ds, newDBSetting);
				return;
			}
			else if (masterRow.RowState == DataRowState.Modified
				&& Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original])
					!= Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]))
			{
				return;
			}

			SerialNumber2.SerialNumberHelper helper = new SerialNumber2.SerialNumberHelper(newDBSetting, "CS");

			foreach (DataRow row in detailTable.Rows)
			{
				helper.SaveSerialNo(masterRow, row, serialNoTable);
			}

			foreach (DataRow row in dt2.Rows)
			{
				helper.SaveSerialNo(masterRow, row, serialNoTable);
			}
		}

		/// <summary>
		/// Sets the cancel state of the serial transactions for each detail and package row,
		/// passing each row's ForConsignment flag to the helper.
		/// </summary>
		static protected void CancelUncancelSerialNo(DataSet ds, DBSetting newDBSetting, bool isCancelled)
		{
			DataTable detailTable = ds.Tables["Detail"];
			DataTable serialNoTable = ds.Tables["SerialNoTrans"];
			DataTable dt2 = ds.Tables["PackageDetail"];

			if (detailTable.Rows.Count == 0)
				return;

			if (serialNoTable.Rows.Count == 0)
				return;

			SerialNumber2.SerialNumberHelper helper = new SerialNumber2.SerialNumberHelper(newDBSetting, "CS");

			foreach (DataRow row in detailTable.Rows)
			{
				helper.CancellationSN(row, serialNoTable, isCancelled, Convert.TextToBoolean(row["ForConsignment"]));
			}

			foreach (DataRow row in dt2.Rows)
			{
				helper.CancellationSN(row, serialNoTable, isCancelled, Convert.TextToBoolean(row["ForConsignment"]));
			}
		}

		/// <summary>
		/// Deletes serial transactions using the master's original Cancelled and PostToStock values
		/// and each row's ForConsignment flag, so the helper knows what was posted before.
		/// </summary>
		static protected void DeleteSerialNo(DataSet ds, DBSetting newDBSetting)
		{
			DataTable detailTable = ds.Tables["Detail"];
			DataTable serialNoTable = ds.Tables["SerialNoTrans"];
			DataTable dt2 = ds.Tables["PackageDetail"];

			if (detailTable.Rows.Count == 0)
				return;

			if (serialNoTable.Rows.Count == 0)
				return;

			DataRow masterRow = ds.Tables["Master"].Rows[0];

			// An Added master row has no Original version, and reading one would throw. A new sale
			// has nothing saved to delete, so it returns.
			if (masterRow.RowState == DataRowState.Added)
				return;

			long docKey = Convert.ToInt64(masterRow["DocKey"]);
			bool oldCancelled = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
			bool oldPostToStock = Convert.TextToBoolean(masterRow["PostToStock", DataRowVersion.Original]);

			SerialNumber2.SerialNumberHelper helper = new SerialNumber2.SerialNumberHelper(newDBSetting, "CS");

			foreach (DataRow row in detailTable.Rows)
			{
				helper.DeleteSN(docKey, row, serialNoTable, oldCancelled, oldPostToStock, Convert.TextToBoolean(row["ForConsignment"]));
			}

			foreach (DataRow row in dt2.Rows)
			{
				helper.DeleteSN(docKey, row, serialNoTable, oldCancelled, oldPostToStock, Convert.TextToBoolean(row["ForConsignment"]));
			}
		}
	}
}
