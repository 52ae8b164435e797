/*
 * Loads one sales document's master row and its top-level detail lines of DtlType 'N', then
 * reports where their quantities and values were transferred to. The master and detail data come
 * either from a copy of a supplied DataSet or from the database, looked up by DocKey or by DocNo.
 * Each constructor fills the master and detail tables and then calls AddColumn, which adds
 * computed remaining-quantity columns. The Get methods choose SQL text by document type and pass
 * it to protected virtual Load hooks. In this class those hooks do nothing or return null, so a
 * subclass must override them for any status query to run.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.Settings;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
	/// <summary>
	/// Every constructor leaves myMasterTable, myDetailTable, myDocKey and myDocNo set, and the Get
	/// methods rely on that. Most Get methods read the first master row, so that row must exist.
	/// </summary>
	public class SalesTransferToStatus
	{
		/// <summary>
		/// Settings passed to DocumentHelper, DecimalSetting and, in subclasses, to the status
		/// queries.
		/// </summary>
		protected CYDETOR.Data.DBSetting myDBSetting = null;
		/// <summary>
		/// In the DataSet constructor this holds a Copy of the caller's set, so changes made here
		/// do not reach the caller's tables.
		/// </summary>
		protected System.Data.DataSet myDataSet = null;
		/// <summary>
		/// The detail lines that the partial status methods walk. AddColumn gives it RemainingQty,
		/// and also RemainingFOCQty for types other than QT.
		/// </summary>
		protected System.Data.DataTable myDetailTable = null;
		protected System.Data.DataTable myMasterTable = null;
		protected string myDocNo;
		protected long myDocKey;
		/// <summary>
		/// Chooses the SQL text and the detail filter, and decides which target tables are searched
		/// for partial transfers.
		/// </summary>
		protected string myDocType = null;
		/// <summary>
		/// Supplies RoundQuantity for the Qty2 values computed by the partial status methods.
		/// </summary>
		protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting = null;


		/// <summary>
		/// Builds the status from a document already in memory. DocKey and DocNo come from the
		/// first Master row, so Master must hold at least one row. Only detail lines with some
		/// quantity already transferred are kept.
		/// </summary>
		public SalesTransferToStatus(string docType, System.Data.DataSet ds, CYDETOR.Data.DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;
			this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);

			this.myDocType = docType;
			// The copy is taken before any reads, so the filtering below never changes the
			// caller's DataSet.
			this.myDataSet = ds.Copy();
			this.myDocKey = CYDETOR.Data.Convert.ToInt64(myDataSet.Tables["Master"].Rows[0]["DocKey"]);
			this.myDocNo = myDataSet.Tables["Master"].Rows[0]["DocNo"].ToString();
			
			System.Data.DataTable srcTable = myDataSet.Tables["Detail"];
			// Clone copies only the schema, so the detail table starts empty and receives only the
			// filtered rows. The copied Detail table itself keeps every line.
			this.myDetailTable = myDataSet.Tables["Detail"].Clone();
			myMasterTable = myDataSet.Tables["Master"];

			string tableFilter = "";
			// QT lines are filtered on TransferedQty alone. Other types also keep lines where only
			// FOCTransferedQty is above zero. For example, a line with TransferedQty 0 and
			// FOCTransferedQty 2 is kept for SO, while a QT line with TransferedQty 0 is dropped.
			if (myDocType == "QT")
			{
				tableFilter = "TransferedQty > 0 and DtlType = 'N'";
			}
			else
			{
				tableFilter = "(TransferedQty > 0 or FOCTransferedQty > 0) and DtlType = 'N'";
			}
			// Sorting by Seq keeps the lines in document order.
			System.Data.DataRow[] rows = srcTable.Select(tableFilter, "Seq");
			myDetailTable.BeginInit();
			foreach (System.Data.DataRow row in rows)
			{
				 // ImportRow copies the row's values and row state into the cloned table and
				 // leaves the source row where it is.
				 myDetailTable.ImportRow(row);
			}
			myDetailTable.EndInit();
			
			
			// The computed columns are added after the import because the clone has only the
			// source columns.
			AddColumn();

		}

		/// <summary>
		/// Loads the document by DocKey. With loadOutstandingDetail true it keeps transferable
		/// lines that still have quantity left to transfer; with false it keeps lines already
		/// transferred, as the three-argument constructor does. Only QT, SO, DO and IV are
		/// accepted; any other type throws before any query runs.
		/// </summary>
		public SalesTransferToStatus(string docType, long docKey, CYDETOR.Data.DBSetting dbSetting, bool loadOutstandingDetail)
		{
			this.myDBSetting = dbSetting;
			this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			this.myDocType = docType;
			this.myDocKey = docKey;

			string masterCmd = "";
			string detailCmd = "";
			
			if (loadOutstandingDetail)
			{
				// A line is outstanding when SmallestQty minus TransferedQty is above zero. QT
				// checks only that. Other types also accept FOC quantity still left, so
				// SmallestQty 10, TransferedQty 10, FOCQty 2 and FOCTransferedQty 0 still
				// qualifies.
				if (docType == "QT" ) 
				{
					masterCmd = " Select QT.*, Branch.BranchName From QT " +
						"LEFT OUTER JOIN Branch ON (QT.BranchCode = Branch.BranchCode) AND (QT.DebtorCode = Branch.AccNo) "+
						"Where DocKey = @DocKey ";

					detailCmd =	" Select * From QTDTL Where DocKey = @DocKey " +
						"AND ParentDtlKey is null And DtlType = 'N' "+
						" And Transferable = 'T' and (SmallestQty - TransferedQty) > 0";

				}
				else if( docType == "SO") 
				{
					masterCmd = " Select SO.*, Branch.BranchName From SO " +
						"LEFT OUTER JOIN Branch ON (SO.BranchCode = Branch.BranchCode) AND (SO.DebtorCode = Branch.AccNo) "+
						"Where DocKey = @DocKey ";

					detailCmd =	" Select * From SODTL Where DocKey = @DocKey AND ParentDtlKey is null And DtlType = 'N' "+
						" AND Transferable = 'T' and ((SmallestQty - TransferedQty) > 0 or (FOCQty - FOCTransferedQty) > 0)";
				
				}
				else if( docType == "DO") 
				{
					masterCmd = " Select DO.*, Branch.BranchName From DO "+
						"LEFT OUTER JOIN Branch ON (DO.BranchCode = Branch.BranchCode) AND (DO.DebtorCode = Branch.AccNo) "+
						"Where DocKey = @DocKey ";


					detailCmd = " Select * From DODTL Where DocKey = @DocKey AND ParentDtlKey is null And DtlType = 'N' "+
						" AND Transferable = 'T' and ((SmallestQty - TransferedQty) > 0 or (FOCQty - FOCTransferedQty) > 0)";

				}
				else if( docType == "IV") 
				{
					// The IV master also reads Outstanding from the ARInvoice row linked by
					// ReferDocKey. Because the join is a left join, an invoice with no such row is
					// still returned, with a null Outstanding. DocKey in the Where clause is
					// qualified with IV because both joined tables have a DocKey column.
					masterCmd = " Select IV.*, B.Outstanding, Branch.BranchName From IV "+
						"LEFT OUTER JOIN ARInvoice B ON (IV.ReferDocKey=B.DocKey) "+
						"LEFT OUTER JOIN Branch ON (IV.BranchCode = Branch.BranchCode) AND (IV.DebtorCode = Branch.AccNo) "+
						"Where IV.DocKey = @DocKey ";

					detailCmd = " Select * From IVDTL Where DocKey = @DocKey AND ParentDtlKey is null And DtlType = 'N' "+
						" AND Transferable = 'T' and ((SmallestQty - TransferedQty) > 0 or (FOCQty - FOCTransferedQty) > 0)";

				}
				else
				{
					throw new Exception(CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.ErrorMessage_Only4DocType));
				}
		
			}
			else
			{


				// Transferred mode selects top-level normal lines with any transferred quantity,
				// whatever their Transferable flag.
				if( docType == "QT" ) 
				{
					masterCmd = " Select QT.*, Branch.BranchName From QT " +
						"LEFT OUTER JOIN Branch ON (QT.BranchCode = Branch.BranchCode) AND (QT.DebtorCode = Branch.AccNo) "+
						"Where DocKey = @DocKey ";

					detailCmd =	" Select * From QTDTL Where DocKey = @DocKey " +
						"AND ParentDtlKey is null And DtlType = 'N' And (TransferedQty > 0)";
				}
				else
					if( docType == "SO") 
					{
						masterCmd = " Select SO.*, Branch.BranchName From SO " +
							"LEFT OUTER JOIN Branch ON (SO.BranchCode = Branch.BranchCode) AND (SO.DebtorCode = Branch.AccNo) "+
							"Where DocKey = @DocKey ";

						detailCmd =	" Select * From SODTL Where DocKey = @DocKey " +
							"AND ParentDtlKey is null And DtlType = 'N' And (TransferedQty > 0 or FOCTransferedQty > 0)";
				
					}
					else if( docType == "DO") 
					{
						masterCmd = " Select DO.*, Branch.BranchName From DO "+
							"LEFT OUTER JOIN Branch ON (DO.BranchCode = Branch.BranchCode) AND (DO.DebtorCode = Branch.AccNo) "+
							"Where DocKey = @DocKey ";


						detailCmd = " Select * From DODTL Where DocKey = @DocKey " +
							"AND ParentDtlKey is null And DtlType = 'N' And (TransferedQty > 0 or FOCTransferedQty > 0)";

					}
					else if( docType == "IV") 
					{
						masterCmd = " Select IV.*, B.Outstanding, Branch.BranchName From IV "+
							"LEFT OUTER JOIN ARInvoice B ON (IV.ReferDocKey=B.DocKey) "+
							"LEFT OUTER JOIN Branch ON (IV.BranchCode = Branch.BranchCode) AND (IV.DebtorCode = Branch.AccNo) "+
							"Where IV.DocKey = @DocKey ";

						detailCmd = " Select * From IVDTL Where DocKey = @DocKey " +
							"AND ParentDtlKey is null And DtlType = 'N' And (TransferedQty > 0 or FOCTransferedQty > 0)";

					}
					else
					{
						throw new Exception(CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.ErrorMessage_Only4DocType));
					}
			}

			// DocNo is read from the loaded master, so a DocKey that matches no master row fails
			// at the Rows[0] access.
			this.myDataSet = CYDETOR.TelroNex.Data.DocumentHelper.LoadMasterDetailData(myDBSetting, myDocKey, masterCmd, detailCmd);
			this.myDocNo = myDataSet.Tables["Master"].Rows[0]["DocNo"].ToString();
			this.myDetailTable = myDataSet.Tables["Detail"];
			myMasterTable = myDataSet.Tables["Master"];
			AddColumn();
		}

		/// <summary>
		/// Performs the same load as the four-argument constructor with loadOutstandingDetail
		/// false, keeping only lines that have been transferred.
		/// </summary>
		public SalesTransferToStatus (string docType, long docKey, CYDETOR.Data.DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;
			this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			this.myDocType = docType;
			this.myDocKey = docKey;

			string masterCmd = "";
			string detailCmd = "";
			

			if( docType == "QT" ) 
			{
				masterCmd = " Select QT.*, Branch.BranchName From QT " +
					"LEFT OUTER JOIN Branch ON (QT.BranchCode = Branch.BranchCode) AND (QT.DebtorCode = Branch.AccNo) "+
					"Where DocKey = @DocKey ";

				detailCmd =	" Select * From QTDTL Where DocKey = @DocKey " +
					"AND ParentDtlKey is null And DtlType = 'N' And (TransferedQty > 0)";
			}
			else if( docType == "SO") 
			{
				masterCmd = " Select SO.*, Branch.BranchName From SO " +
					"LEFT OUTER JOIN Branch ON (SO.BranchCode = Branch.BranchCode) AND (SO.DebtorCode = Branch.AccNo) "+
					"Where DocKey = @DocKey ";

				detailCmd =	" Select * From SODTL Where DocKey = @DocKey " +
					"AND ParentDtlKey is null And DtlType = 'N' And (TransferedQty > 0 or FOCTransferedQty > 0)";
				
			}
			else if( docType == "DO") 
			{
				masterCmd = " Select DO.*, Branch.BranchName From DO "+
					"LEFT OUTER JOIN Branch ON (DO.BranchCode = Branch.BranchCode) AND (DO.DebtorCode = Branch.AccNo) "+
					"Where DocKey = @DocKey ";


				detailCmd = " Select * From DODTL Where DocKey = @DocKey " +
					"AND ParentDtlKey is null And DtlType = 'N' And (TransferedQty > 0 or FOCTransferedQty > 0)";

			}
			else if( docType == "IV") 
			{
				masterCmd = " Select IV.*, B.Outstanding, Branch.BranchName From IV "+
					"LEFT OUTER JOIN ARInvoice B ON (IV.ReferDocKey=B.DocKey) "+
					"LEFT OUTER JOIN Branch ON (IV.BranchCode = Branch.BranchCode) AND (IV.DebtorCode = Branch.AccNo) "+
					"Where IV.DocKey = @DocKey ";

				detailCmd = " Select * From IVDTL Where DocKey = @DocKey " +
					"AND ParentDtlKey is null And DtlType = 'N' And (TransferedQty > 0 or FOCTransferedQty > 0)";

			}
			else
			{
				throw new Exception(CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.ErrorMessage_Only4DocType));
			}
		
			this.myDataSet = CYDETOR.TelroNex.Data.DocumentHelper.LoadMasterDetailData(myDBSetting, myDocKey, masterCmd, detailCmd);
			this.myDocNo = myDataSet.Tables["Master"].Rows[0]["DocNo"].ToString();
			this.myDetailTable = myDataSet.Tables["Detail"];
			myMasterTable = myDataSet.Tables["Master"];
			AddColumn();

		}

		/// <summary>
		/// Looks the document up by DocNo instead of DocKey. The detail query joins on the master
		/// table to match DocNo and orders the lines by Seq, and DocKey is then read back from the
		/// loaded master row. None of these master queries join Branch, so BranchName is not
		/// present when a document is loaded this way.
		/// </summary>
		public SalesTransferToStatus (string docType, string docNo, CYDETOR.Data.DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;
			this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			this.myDocType = docType;
			this.myDocNo = docNo;

			string masterCmd = "";
			string detailCmd = "";
			
			if( docType == "QT" ) 
			{
				masterCmd = " SELECT * FROM QT WHERE DocNo= @DocNo";

				detailCmd =	" SELECT A.* FROM QTDTL A, QT B WHERE A.DocKey = B.DocKey And A.TransferedQty > 0 " +
					"And A.DtlType = 'N' AND B.DocNo=@DocNo ORDER BY A.Seq";
			}
			else
				if( docType == "SO") 
				{
					masterCmd = " SELECT * FROM SO WHERE DocNo= @DocNo";

					detailCmd =	" SELECT A.* FROM SODTL A, SO B WHERE A.DocKey = B.DocKey And (A.TransferedQty > 0 or A.FOCTransferedQty > 0) " +
						"And A.DtlType = 'N' AND B.DocNo=@DocNo ORDER BY A.Seq";
				
				}
				else if( docType == "DO") 
				{
					masterCmd = "SELECT * FROM DO WHERE DocNo= @DocNo";

					detailCmd = detailCmd = " SELECT A.* FROM DODTL A, DO B WHERE A.DocKey = B.DocKey And (A.TransferedQty > 0 or A.FOCTransferedQty > 0) " +
						"And A.DtlType = 'N' AND B.DocNo=@DocNo ORDER BY A.Seq";

				}
				else if( docType == "IV") 
				{
					// As in the key-based loads, the IV master adds Outstanding through a left
					// join to ARInvoice.
					masterCmd = " SELECT IV.*, B.Outstanding FROM IV "+
						"LEFT OUTER JOIN ARInvoice B ON (IV.ReferDocKey=B.DocKey) "+
						"WHERE IV.DocNo= @DocNo";

					detailCmd = detailCmd = " SELECT A.* FROM IVDTL A, IV B WHERE A.DocKey = B.DocKey And (A.TransferedQty > 0 or A.FOCTransferedQty > 0) " +
						"And A.DtlType = 'N' AND B.DocNo=@DocNo ORDER BY A.Seq";
				}
				else
				{
					throw new Exception(CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.ErrorMessage_Only4DocType));
				}
		
			// This overload is passed the DocNo rather than the key, to bind @DocNo.
			this.myDataSet = CYDETOR.TelroNex.Data.DocumentHelper.LoadMasterDetailData(myDBSetting, myDocNo, masterCmd, detailCmd);
			this.myDocKey = CYDETOR.Data.Convert.ToInt64(myDataSet.Tables["Master"].Rows[0]["DocKey"]);
			this.myDetailTable = myDataSet.Tables["Detail"];
			myMasterTable = myDataSet.Tables["Master"];
			AddColumn();
		}


		/// <summary>
		/// Returns the live master table rather than a copy.
		/// </summary>
		public System.Data.DataTable MasterTable
		{
			get 
			{
				return this.myMasterTable;
			}
		}

		/// <summary>
		/// Returns the live detail table, which includes the computed remaining columns.
		/// </summary>
		public System.Data.DataTable DetailTable
		{
			get 
			{
				return this.myDetailTable;
			}
		}

		/// <summary>
		/// Adds expression columns that ADO.NET recomputes for each row; for example, SmallestQty
		/// 10 and TransferedQty 4 give RemainingQty 6. Adding a column name that already exists
		/// throws, so this must run only once per table, and each constructor calls it exactly
		/// once. QT gets no RemainingFOCQty, and the QT queries above never reference FOC columns.
		/// </summary>
		private void AddColumn()
		{
			//Add Remaining Qty Column
			System.Data.DataColumn remainingQtyCol = new System.Data.DataColumn("RemainingQty",typeof(decimal));
			remainingQtyCol.Expression = "SmallestQty - TransferedQty";
			this.myDetailTable.Columns.Add(remainingQtyCol);

			if (myDocType != "QT")
			{
				//Add Remaining FOC Qty Column
				System.Data.DataColumn remainingFOCQtyCol = new System.Data.DataColumn("RemainingFOCQty",typeof(int));
				remainingFOCQtyCol.Expression = "FOCQty - FOCTransferedQty";
				this.myDetailTable.Columns.Add(remainingFOCQtyCol);
			}
		}

		public System.Data.DataTable GetFullTransferStatus()
		{
	
			string toDocType = "";
			long toDocKey = -1;

			if (myMasterTable.Rows[0]["ToDocType"] != System.DBNull.Value &&  myMasterTable.Rows[0]["ToDocKey"] != System.DBNull.Value)

			{
				toDocType = myMasterTable.Rows[0]["ToDocType"].ToString();
				toDocKey = CYDETOR.Data.Convert.ToInt64(myMasterTable.Rows[0]["ToDocKey"]);
			}
			
			string cmdText = "";
			if( toDocType == "SO") 
			{
				cmdText = "Select 'SO' As DocType, * from SO where DocKey = @DocKey";
			}
			else if( toDocType == "DO") 
			{
				cmdText = "Select 'DO' As DocType, * from DO where DocKey = @DocKey";
			}
			else if( toDocType == "IV") 
			{
				cmdText = "Select 'IV' As DocType, * from IV where DocKey = @DocKey";
			}
			else if( toDocType == "CS") 
			{
				cmdText = "Select 'CS' As DocType, * from CS where DocKey = @DocKey";
			}
			else if( toDocType == "XS") 
			{
				cmdText = "Select 'XS' As DocType,* from XS where DocKey = @DocKey";
			}
			else if( toDocType == "DR") 
			{
				cmdText = "Select 'DR' As DocType, * from DR where DocKey = @DocKey";
			}
			else if( toDocType == "CN") 
			{
				cmdText = "Select 'CN' As DocType, * from CN where DocKey = @DocKey";
			}
			else
			{
				cmdText = "Select '' As DocType, * from XS where DocKey = @DocKey";
			}

			// The result depends on the LoadFull override; the base version returns null.
			return LoadFull(cmdText, toDocKey);
		}


		public System.Data.DataTable GetFullTransferStatusWithDetailRecords()
		{

			if (myMasterTable.Rows[0]["ToDocType"] == System.DBNull.Value && myMasterTable.Rows[0]["ToDocKey"] == System.DBNull.Value)

			{
				return null;
			}

			string toDocType = myMasterTable.Rows[0]["ToDocType"].ToString();
			long toDocKey = CYDETOR.Data.Convert.ToInt64(myMasterTable.Rows[0]["ToDocKey"]);
			
			string cmdText = "";
			if( toDocType == "SO") 
			{
				cmdText = "Select 'SO' As DocType, A.DocKey, A.DocNo, A.DebtorCode, A.ToDocKey, A.ToDocType, B.* from SO A " +
							" Inner Join SODTL B on A.DocKey = B.DocKey " +
							" where A.DocKey = @DocKey and B.FullTransferOption is not null";
			}
			else if( toDocType == "DO") 
			{
				cmdText = "Select 'DO' As DocType, A.DocKey, A.DocNo, A.DebtorCode, A.ToDocKey, A.ToDocType, B.* from DO A " +
					" Inner Join DODTL B on A.DocKey = B.DocKey " +
					" where A.DocKey = @DocKey and B.FullTransferOption is not null";
			}
			else if( toDocType == "IV") 
			{
				cmdText = "Select 'IV' As DocType,  A.DocKey, A.DocNo, A.DebtorCode, A.ToDocKey, A.ToDocType, B.* from IV A " +
					" Inner Join IVDTL B on A.DocKey = B.DocKey " +
					" where A.DocKey = @DocKey and B.FullTransferOption is not null";
			}
			else if( toDocType == "CS") 
			{
				cmdText = "Select 'CS' As DocType,  A.DocKey, A.DocNo, A.DebtorCode, B.* from CS A " +
					" Inner Join CSDTL B on A.DocKey = B.DocKey " +
					" where A.DocKey = @DocKey and B.FullTransferOption is not null";
			}
			else if( toDocType == "XS") 
			{
				cmdText = "Select 'XS' As DocType, A.DocKey, A.DocNo, A.DebtorCode, B.* from XS A " +
					" Inner Join XSDTL B on A.DocKey = B.DocKey " +
					" where A.DocKey = @DocKey and B.FullTransferOption is not null";
			}
			else if( toDocType == "DR") 
			{
				cmdText = "Select 'DR' As DocType, A.DocKey, A.DocNo, A.DebtorCode, B.* from DR A " +
					" Inner Join DRDTL B on A.DocKey = B.DocKey " +
					" where A.DocKey = @DocKey and B.FullTransferOption is not null";
			}
			else if( toDocType == "CN") 
			{
				// For CN the query also computes LocalTotalCost as UnitCost times Qty times the
				// header CurrencyRate; for example, 2.50 × 4 × 1.2 gives 12.00.
				cmdText = "Select 'CN' As DocType, A.DocKey, A.DocNo, A.DebtorCode, " +
					" (B.UnitCost * B.Qty * A.CurrencyRate) as LocalTotalCost, " +
					" B.* from CN A " +
					" Inner Join CNDTL B on A.DocKey = B.DocKey " +
					" where A.DocKey = @DocKey and B.FullTransferOption is not null";
			}

			return LoadFull(cmdText, toDocKey);
		}



		/// <summary>
		/// For each detail line, collects the lines in later documents that point back to it,
		/// through FromDocDtlKey and FromDocType, where the later document is not cancelled and the
		/// line is not a full transfer. All of these rows go into one table. Which target tables
		/// are searched depends on myDocType; an SO line, for example, is looked for in DO, IV, CS
		/// and XS details.
		/// </summary>
		public System.Data.DataTable GetPartialTransferStatus()
		{
			string poCmdText = " Select 'SO' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From SO A  Inner Join SODTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType " +
				
				" AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";

			string pdCmdText = " Select 'DO' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From DO A  Inner Join DODTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";

			string piCmdText = " Select 'IV' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From IV A  Inner Join IVDTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";

			string pcCmdText = " Select 'CS' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From CS A  Inner Join CSDTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";


			string pcnCmdText = " Select 'CN' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From CN A  Inner Join CNDTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";


			string prCmdText = " Select 'DR' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From DR A  Inner Join DRDTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";


			string pxCmdText = " Select 'XS' as DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From XS A  Inner Join XSDTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' and B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";


			// Selects only DocKey -1 and binds no parameters. It is used for document types that
			// have no list of target tables.
			string nullXsCmdText = " Select 'XS' as DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From XS A  Inner Join XSDTL B on A.DocKey = B.DocKey " +
				" Where A.DocKey = -1 ";

			
			

			// The same table is passed to every LoadPartial call, so rows from all target types
			// and all lines accumulate in it.
			DataTable table = new DataTable();

			foreach (System.Data.DataRow mRow in this.myDetailTable.Rows)
			{
				// Each row carries this key into the @DtlKey parameter, which is matched against
				// FromDocDtlKey.
				long dtlKey =  CYDETOR.Data.Convert.ToInt64(mRow["DtlKey"]);

				if (myDocType == "QT")
				{
					LoadPartial(poCmdText, table, dtlKey, myDocType);
					LoadPartial(pdCmdText, table, dtlKey, myDocType);
					LoadPartial(piCmdText, table, dtlKey, myDocType);
					LoadPartial(pcCmdText, table, dtlKey, myDocType);
				}
				else if (myDocType == "SO")
				{
					LoadPartial(pdCmdText, table, dtlKey, myDocType);
					LoadPartial(piCmdText, table, dtlKey, myDocType);
					LoadPartial(pcCmdText, table, dtlKey, myDocType);
					LoadPartial(pxCmdText, table, dtlKey, myDocType);
				}
				else if (myDocType == "DO")
				{
					LoadPartial(piCmdText, table, dtlKey, myDocType);
					LoadPartial(pcCmdText, table, dtlKey, myDocType);
					LoadPartial(prCmdText, table, dtlKey, myDocType);
				}
				else if (myDocType == "IV")
				{
					LoadPartial(pcnCmdText, table, dtlKey, myDocType);
				}
				else if (myDocType == "CS")
				{
					LoadPartial(pcnCmdText, table, dtlKey, myDocType);
				}
				else
				{
					// Other types run the DocKey -1 query once per detail line, with key -1 and an
					// empty document type.
					LoadPartial(nullXsCmdText, table, -1, "");
				}
			}

			// Qty2 is added only when no loaded query already supplied it, so the loop below can
			// always assign it.
			if (!table.Columns.Contains("Qty2"))
			{
				System.Data.DataColumn qty2Column = new System.Data.DataColumn("Qty2",typeof(decimal));
				table.Columns.Add(qty2Column);
			}

			if(table.Rows.Count >0)
			{
				foreach (System.Data.DataRow row in table.Rows)
				{
					decimal fromDocDtlKey = CYDETOR.Data.Convert.ToDecimal(row["FromDocDtlKey"]);
					// Finds the source line that this row came from, in order to get that line's
					// Rate. The [0] index requires the line to still be in the detail table.
					decimal rateMaster = CYDETOR.Data.Convert.ToDecimal((this.myDetailTable.Select("DtlKey = " + fromDocDtlKey.ToString(), "", System.Data.DataViewRowState.CurrentRows))[0]["Rate"]);
					decimal rateChild =  CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
					decimal qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

					// Qty2 restates the row's quantity in the source line's unit. Qty 3 at Rate 12
					// against a source Rate of 1 gives 36, and Qty 24 at Rate 1 against a source
					// Rate of 12 gives 2. RoundQuantity then applies the configured decimal
					// setting.
					row["Qty2"] = this.myDecimalSetting.RoundQuantity(qty * rateChild/rateMaster);
				}
			}

			return table;
		}


		/// <summary>
		/// Performs the same lookup for the single source line given by dtlKey. Types other than
		/// QT, SO, DO and IV load nothing. Qty2 is added and filled only when dtlKey is found in
		/// the detail table, because the source Rate comes from that line.
		/// </summary>
		public System.Data.DataTable GetPartialTransferStatus(long dtlKey)
		{
			string poCmdText = " Select 'SO' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From SO A  Inner Join SODTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' AND B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";

			string pdCmdText = " Select 'DO' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From DO A  Inner Join DODTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' AND B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";

			string piCmdText = " Select 'IV' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From IV A  Inner Join IVDTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' AND B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";

			string pcCmdText = " Select 'CS' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From CS A  Inner Join CSDTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' AND B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";


			string pcnCmdText = " Select 'CN' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From CN A  Inner Join CNDTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' AND B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";


			string prCmdText = " Select 'DR' As DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From DR A  Inner Join DRDTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' AND B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";


			string pxCmdText = " Select 'XS' as DocType, A.DocNo, A.DocDate, A.DebtorCode, B.* " +
				"From XS A  Inner Join XSDTL B on A.DocKey = B.DocKey " +
				" Where A.Cancelled = 'F' AND B.FromDocDtlKey = @DtlKey and B.FromDocType = @DocType AND ( B.FullTransferOption is null OR B.FullTransferOption = 0) ";

			DataTable table = new DataTable();

			if (myDocType == "QT")
			{
				LoadPartial(poCmdText, table, dtlKey, myDocType);
				LoadPartial(pdCmdText, table, dtlKey, myDocType);
				LoadPartial(piCmdText, table, dtlKey, myDocType);
				LoadPartial(pcCmdText, table, dtlKey, myDocType);
			}
			else if (myDocType == "SO")
			{
				LoadPartial(pdCmdText, table, dtlKey, myDocType);
				LoadPartial(piCmdText, table, dtlKey, myDocType);
				LoadPartial(pcCmdText, table, dtlKey, myDocType);
				LoadPartial(pxCmdText, table, dtlKey, myDocType);
			}
			else if (myDocType == "DO")
			{
				LoadPartial(piCmdText, table, dtlKey, myDocType);
				LoadPartial(pcCmdText, table, dtlKey, myDocType);
				LoadPartial(prCmdText, table, dtlKey, myDocType);
			}
			else if (myDocType == "IV")
			{
				LoadPartial(pcnCmdText, table, dtlKey, myDocType);
			}

			// The key is joined into a DataTable filter expression; because it is a long, it
			// formats as plain digits.
			DataRow[] rows = this.myDetailTable.Select("DtlKey = " + dtlKey, "", DataViewRowState.CurrentRows);

			if (rows.Length > 0)
			{
				decimal rateMaster = CYDETOR.Data.Convert.ToDecimal(rows[0]["Rate"]);
			
				if (!table.Columns.Contains("Qty2"))
				{
					System.Data.DataColumn qty2Column = new System.Data.DataColumn("Qty2",typeof(decimal));
					table.Columns.Add(qty2Column);
				}

				if(table.Rows.Count >0)
				{
					foreach (System.Data.DataRow row in table.Rows)
					{
						decimal rateChild =  CYDETOR.Data.Convert.ToDecimal(row["Rate"]);
						decimal qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

						// Uses the same rescaling as the parameterless overload: Qty times the
						// row's Rate, divided by the source line's Rate, then rounded.
						row["Qty2"] = this.myDecimalSetting.RoundQuantity(qty * rateChild/rateMaster);
					}
				}
				
			}

			return table;
		}



		/// <summary>
		/// Delegates to the value-transfer hook, which returns data only when a subclass overrides
		/// it.
		/// </summary>
		public System.Data.DataTable GetValueTransferStatus()
		{
			return LoadValueTransfer();
		}

		/// <summary>
		/// The key list is passed on as given; the override decides how it is parsed.
		/// </summary>
		public System.Data.DataTable GetValueTransferStatus(string docKeyList)
		{
			return LoadValueTransfer(docKeyList);
		}


		/// <summary>
		/// This is the hook for partial status. The base version adds nothing, so
		/// GetPartialTransferStatus then returns a table with no rows.
		/// </summary>
		protected virtual void LoadPartial(string cmdText, System.Data.DataTable table, long dtlKey, string docType)
		{
		}

		/// <summary>
		/// This is the hook for full status. It returns null here, so both full-status methods
		/// return null unless it is overridden.
		/// </summary>
		protected virtual System.Data.DataTable LoadFull(string cmdText, long docKey)
		{
			return null;
		}

		protected virtual System.Data.DataTable LoadValueTransfer()
		{
			return null;
		}

		protected virtual System.Data.DataTable LoadValueTransfer(string docKeyList)
		{
			return null;
		}


	}
}
