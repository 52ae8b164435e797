/*
 * Rebuilds per-serial-number stock balances from the SerialNoTrans ledger and checks that ledger
 * against the document lines it came from. For each transaction row, GetDocSourceInformation looks
 * up the source document's location, quantity, batch, cost and, for consignment, the debtor or
 * creditor code and branch. AddSerialNoDtlQty then expands the row's From/To serial range and adds
 * +1 or -1 per serial to Qty or CsgnQty in an in-memory table, keyed by serial, item, location and
 * batch, and also by debtor/creditor and branch for consignment. GetQtyNoMatchSNTrans compares
 * summed serial counts with document quantities and also lists serial-tracked document lines that
 * have no serial entries. BuildItemSerialNoTable reads the BatchNo and AddValue that
 * AddSerialNoDtlQty wrote back onto the same transaction row, so it must run after
 * ArrangeSerialNoDtl for that row. Errors go to the optional log delegate when one is set, and
 * otherwise to a message dialog.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using DataConvert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.SerialNumber2
{	
	/// <summary>
	/// Every query goes through myDBSetting. The fiscal year start date is read once in the
	/// constructor, so a fiscal year change after construction is not seen by
	/// GetAvailableSNByDocDate.
	/// </summary>
	public class SerialNumberRearrangeDB
	{
		private DBSetting myDBSetting = null;
		
		/// <summary>
		/// Receives one message per failure, already ending in a CR LF pair, for callers that want
		/// errors logged rather than shown in a dialog.
		/// </summary>
		public delegate void WriteErrorLogDelegate(string msg);
		/// <summary>
		/// Null when the one-argument constructor is used. ArrangeSerialNoDtl and
		/// AdjustSerialNoDtlQtyForXFER then fall back to AppMessage dialogs, while
		/// GetDocSourceInformation only logs through it when it is set and rethrows either way.
		/// </summary>
		private WriteErrorLogDelegate myErrorLogWriter;
		
		/// <summary>
		/// Its MainLocation is the fallback location whenever a source document gives a blank
		/// location.
		/// </summary>
		protected UserAuthentication myUserAuthentication;
		/// <summary>
		/// Target of BuildItemSerialNoTable when it is not saving to the database. Rows.Find is
		/// called with ItemCode, SerialNumber and BatchNo, so the table needs a three-column
		/// primary key in that order. Both GetAvailable methods reset it to null, which makes
		/// BuildItemSerialNoTable return at once until the property is set again.
		/// </summary>
		private DataTable myDtblItemSN;
		
		/// <summary>
		/// Lower date bound for non-OB rows in GetAvailableSNByDocDate; OB rows dated before it are
		/// still included.
		/// </summary>
		private DateTime myFiscalYearStartDate;
		
		/// <summary>
		/// With no log delegate, every error from this instance is shown as a dialog.
		/// </summary>
		public SerialNumberRearrangeDB(DBSetting dbSetting)
		{
			myDBSetting=dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myFiscalYearStartDate = FiscalYear.GetOrCreate(dbSetting).FiscalYearStartDate;
		}
		
		public SerialNumberRearrangeDB(DBSetting dbSetting, WriteErrorLogDelegate errorLogWriter)
		{
			myDBSetting=dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myFiscalYearStartDate = FiscalYear.GetOrCreate(dbSetting).FiscalYearStartDate;			
			myErrorLogWriter = errorLogWriter;
		}
			
		/// <summary>
		/// Write-only. Set it after calling GetAvailableSNByDocDate or GetAvailableCsgnSNByDocDate,
		/// because both of them clear the field.
		/// </summary>
		public DataTable DataTableItemSN
		{
			set
			{
				myDtblItemSN = value;
			}
		}
		
		/// <summary>
		/// Chooses, by DocType, the direction and the column that one transaction row changes in
		/// dtblSerialNoDtl. An unknown type is reported and leaves the table untouched.
		/// </summary>
		public void ArrangeSerialNoDtl(DataRow snTransRow, DataTable dtblSerialNoDtl)
		{
			switch (snTransRow["DocType"].ToString())
			{
				// These types always add +1 per serial to Qty, whatever the sign of the document
				// quantity.
				case "CN":
				case "CP":
				case "GR":
				case "SR":
				case "DR":
					AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, true, false, "", true, false, "");
					break;
				// These types always deduct 1 per serial from Qty.
				case "DO":
				case "GT":
				case "PR":
				case "SI":
				case "WO":
					AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl,false,false,"",true,false,"");
					break;
				case "OS":
					// Only the exact text Return adds stock. Any other remark, including an empty
					// one, deducts.
					if (snTransRow["Remarks"].ToString() == "Return")
					{
						AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, true, false, "", true, false, "");
					}
					else
					{
						AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, false,false,"", true, false, "");
					}
					break;
				case "AS":
					// A row without DtlKey refers to the ASM header and is looked up with dtlKey
					// -1; it adds stock. Rows for ASM detail lines deduct.
					if (snTransRow["DtlKey"] == DBNull.Value)
					{
						AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl,true,false,"", true, false, "");
					}
					else
					{
						AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl,false,false,"",true,false,"");
					}
					break;
				// The two-argument overload takes the direction from the sign of the source
				// document quantity, as worked through in AddSerialNoDtlQty.
				case "SA":
				case "CS":
				case "DN":
				case "IV":
				case "PI":
				case "OB":
					AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl);
					break;
				// A transfer both deducts at the source location and adds at the destination; see
				// AdjustSerialNoDtlQtyForXFER.
				case "ST":
					AdjustSerialNoDtlQtyForXFER(snTransRow, dtblSerialNoDtl);
					break;
				// With isUpdateQty false and isUpdateCsgnQty true, only CsgnQty changes and the
				// direction comes from the document quantity. The isAddQty argument is ignored on
				// this path.
				case "SG":
					AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, true, true, "", false,true,"");
					break;
				case "CG":
					AddSerialNoDtlQty(snTransRow, dtblSerialNoDtl, false, true, "", false, true, "");
					break;
				// The row is skipped with no balance change, so totals built from the table leave
				// out that transaction.
				default:
					if(myErrorLogWriter != null)
						myErrorLogWriter(Localizer.GetString(SerialNumber2StringId.ErrorMessage_UnableProcessDocType, snTransRow["DocType"].ToString()) +"\r\n");
					else
						AppMessage.ShowErrorMessage(Localizer.GetString(SerialNumber2StringId.ErrorMessage_UnableProcessDocType,snTransRow["DocType"].ToString()) );
					break;
			}
		}

		/// <summary>
		/// Returns the serial balances built from transactions dated before docDate, keeping rows
		/// with a non-zero Qty, optionally only at one location. Returns null when no transactions
		/// match. After a SqlException has been passed to DataError.HandleSqlException, it returns
		/// whatever table existed at that point.
		/// </summary>
		public DataTable GetAvailableSNByDocDate(string[] itemCode,DateTime docDate,string location)
		{
			DataTable dtblSerialNoDtl=null;
			// Clears the table BuildItemSerialNoTable fills, so that method stays inert until
			// DataTableItemSN is assigned again.
			myDtblItemSN = null;
			try
			{
				// The ? markers are bound in order: fiscal start, fiscal start, docDate, then the
				// item list when {0} is filled. With fiscal start F and docDate D, an OB row dated
				// before F is kept, any other row dated before F is dropped, and rows dated D
				// itself are dropped. IV, CS, PI and CP rows that carry a FromDocDtlKey are also
				// excluded.
				string snSQL = "SELECT * FROM SerialNoTrans WHERE Cancelled='F' AND (FromDocDtlKey IS NULL OR DocType NOT IN('IV','CS','PI','CP')) AND (DocDate>=? OR (DocType='OB' AND DocDate<?)) AND DocDate<? {0}ORDER BY DocDate";
				
				DataTable dtblSNTrans=null;
				if (itemCode.Length>0)
				{
					// The item codes are packed into one string for the List2 table function, so
					// the whole list binds as a single parameter.
					string strItems = StringHelper.ToList2String(itemCode);
					snSQL = string.Format(snSQL,"AND ItemCode IN (SELECT * FROM List2(?))");
					dtblSNTrans = myDBSetting.GetDataTable(snSQL, false, myFiscalYearStartDate, myFiscalYearStartDate, docDate, strItems);
				}
				else
				{
					string strItems = StringHelper.ToList2String(itemCode);
					snSQL = string.Format(snSQL, "");
					dtblSNTrans = myDBSetting.GetDataTable(snSQL, false, myFiscalYearStartDate, myFiscalYearStartDate, docDate);
				}
				// TOP 0 returns no rows but gives the table the ItemSerialNoDtl schema, which
				// AddSerialNoDtlQty fills in.
				dtblSerialNoDtl = myDBSetting.GetDataTable("SELECT top 0 * FROM ItemSerialNoDtl",true);

				// Callers must handle null as well as an empty table.
				if (dtblSNTrans.Rows.Count==0) return null;

				// AddSerialNoDtlQty checks for this column to decide whether its lookup key
				// includes the batch.
				dtblSerialNoDtl.Columns.Add(new DataColumn("BatchNo",typeof(string)));

				// This key order must match the four-value Rows.Find arrays in AddSerialNoDtlQty:
				// serial, item, location, batch.
				dtblSerialNoDtl.PrimaryKey=new DataColumn[]{dtblSerialNoDtl.Columns["SerialNumber"],
															 dtblSerialNoDtl.Columns["ItemCode"],
					dtblSerialNoDtl.Columns["Location"],dtblSerialNoDtl.Columns["BatchNo"]};

				// Rows come in DocDate order. Sums do not depend on order, but Cost does, because
				// later rows overwrite it.
				foreach(DataRow row in dtblSNTrans.Rows)
				{
					ArrangeSerialNoDtl(row, dtblSerialNoDtl);
				}
				// Select() takes a snapshot array, so rows can be marked deleted while looping
				// over it.
				DataRow[] deleteRows = dtblSerialNoDtl.Select();
				foreach(DataRow delRow in deleteRows)
				{
					// Rows with a negative balance are kept; only zero balances are dropped.
					if (DataConvert.ToInt64(delRow["Qty"]) == 0)
					{
						delRow.Delete();
					}
					else
					{
						// An empty location means all locations. The comparison is culture-based
						// and case-sensitive.
						if (location != "")
						{
							if (string.Compare(location,delRow["Location"].ToString()) != 0)
							{
								delRow.Delete();
							}
						}
					}
				}
				// Physically removes the deleted rows and marks the rest unchanged before the
				// table is handed back.
				dtblSerialNoDtl.AcceptChanges();
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			return dtblSerialNoDtl;
		}

		/// <summary>
		/// Consignment version of GetAvailableSNByDocDate. It reads only CG and SG rows up to and
		/// including docDate, with no fiscal-year bound, and keeps rows whose CsgnQty is not zero.
		/// </summary>
		public DataTable GetAvailableCsgnSNByDocDate(string[] itemCode,DateTime docDate,string location)
		{
			DataTable dtblSerialNoDtl=null;
			myDtblItemSN = null;
			try
			{
				// Uses <= here, unlike the strict < in GetAvailableSNByDocDate, so rows dated
				// docDate are included.
				string snSQL = "SELECT * FROM SerialNoTrans WHERE Cancelled='F' AND DocType IN('CG','SG') AND DocDate<=? {0}ORDER BY DocDate";
				DataTable dtblSNTrans=null;
				if (itemCode.Length>0)
				{
					string strItems = StringHelper.ToList2String(itemCode);
					snSQL = string.Format(snSQL,"AND ItemCode IN (SELECT * FROM List2(?))");
					dtblSNTrans = myDBSetting.GetDataTable(snSQL, false, docDate, strItems);
				}
				else
				{
					string strItems = StringHelper.ToList2String(itemCode);
					snSQL = string.Format(snSQL, "");
					dtblSNTrans = myDBSetting.GetDataTable(snSQL, false, docDate);
				}
				dtblSerialNoDtl = myDBSetting.GetDataTable("SELECT top 0 * FROM ItemSerialNoDtl",true);

				if (dtblSNTrans.Rows.Count==0) return null;

				// Having both BranchCode and DebtorCreditorCode switches AddSerialNoDtlQty to its
				// six-value lookup key. Type is filled on new rows but is not part of the key.
				dtblSerialNoDtl.Columns.Add(new DataColumn("BatchNo",typeof(string)));
				dtblSerialNoDtl.Columns.Add(new DataColumn("DebtorCreditorCode",typeof(string)));
				dtblSerialNoDtl.Columns.Add(new DataColumn("BranchCode",typeof(string)));
				dtblSerialNoDtl.Columns.Add(new DataColumn("Type",typeof(string)));

				// The order must match the six-value Find array: serial, item, location, batch,
				// debtor/creditor code, branch.
				dtblSerialNoDtl.PrimaryKey=new DataColumn[]{dtblSerialNoDtl.Columns["SerialNumber"],
															 dtblSerialNoDtl.Columns["ItemCode"],
															 dtblSerialNoDtl.Columns["Location"],
															 dtblSerialNoDtl.Columns["BatchNo"],
															 dtblSerialNoDtl.Columns["DebtorCreditorCode"],
															 dtblSerialNoDtl.Columns["BranchCode"]};

				foreach(DataRow row in dtblSNTrans.Rows)
				{
					ArrangeSerialNoDtl(row, dtblSerialNoDtl);
				}
				DataRow[] deleteRows = dtblSerialNoDtl.Select();
				foreach(DataRow delRow in deleteRows)
				{
					// Filters on CsgnQty because CG and SG rows update only that column.
					if (DataConvert.ToInt64(delRow["CsgnQty"]) == 0)
					{
						delRow.Delete();
					}
					else
					{
						if (location != "")
						{
							if (string.Compare(location,delRow["Location"].ToString()) != 0)
							{
								delRow.Delete();
							}
						}
					}
				}
				dtblSerialNoDtl.AcceptChanges();
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			return dtblSerialNoDtl;
		}
        
		/// <summary>
		/// Lists document lines whose serial count differs from the absolute document quantity,
		/// plus serial-tracked lines with no serial entries, all dated before DocDate. When no
		/// serial rows exist at all it returns null before GetUnassignedSNDoc runs.
		/// </summary>
		public DataTable GetQtyNoMatchSNTrans(DateTime DocDate)
		{
			DataTable dtblSNTrans=null;
			try
			{
				// DocNo, Qty and IsMatched are placeholder columns that GetDocSourceQty fills in
				// place. Every group starts as matched, with one group per document line.
				string snSQL = "SELECT DocType, '' AS DocNo, DocDate, ItemCode, DocKey, DtlKey, SUM(Count) AS SerialNumberQty, 0 AS Qty, 'T' AS IsMatched FROM SerialNoTrans WHERE Cancelled='F' AND (FromDocDtlKey IS NULL OR DocType NOT IN('IV','CS','PI','CP')) AND DocDate<? GROUP BY DocType, DocDate, ItemCode, DocKey, DtlKey ORDER BY DocDate";
				dtblSNTrans = myDBSetting.GetDataTable(snSQL, false, DocDate);

				if (dtblSNTrans.Rows.Count==0) return null;

				foreach(DataRow row in dtblSNTrans.Rows)
				{
					// A null DtlKey is passed as -1, which GetDocSourceQty reads as an ASM header.
					if (row["DtlKey"] == System.DBNull.Value)
						GetDocSourceQty(row["DocType"].ToString(), -1, DataConvert.ToInt64(row["DocKey"]), row);
					else
						GetDocSourceQty(row["DocType"].ToString(), DataConvert.ToInt64(row["DtlKey"]), DataConvert.ToInt64(row["DocKey"]), row);
				}
				// Appended rows already carry IsMatched 'F', so the delete step below keeps them.
				GetUnassignedSNDoc(dtblSNTrans, DocDate);

				// DataTable column lookup ignores case when only one column matches, so isMatched
				// resolves to IsMatched.
				DataRow[] deleteRows = dtblSNTrans.Select("isMatched='T'");
				foreach(DataRow delRow in deleteRows)
				{
					delRow.Delete();
				}
				// Key columns are dropped from the result, leaving DocType, DocNo, DocDate,
				// ItemCode, SerialNumberQty and Qty.
				dtblSNTrans.Columns.Remove("DocKey");
				dtblSNTrans.Columns.Remove("DtlKey");
				dtblSNTrans.Columns.Remove("isMatched");
				dtblSNTrans.AcceptChanges();
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			return dtblSNTrans;
		}

		/// <summary>
		/// Passes isUpdateQty true with depandDocQty true, so Qty moves according to the sign of
		/// the document quantity.
		/// </summary>
		private void AddSerialNoDtlQty(DataRow SerialNoTransRow, DataTable dtblSerialNoDtl)
		{
			AddSerialNoDtlQty(SerialNoTransRow, dtblSerialNoDtl, false, true, "", true, false, "");
		}
		//depandDocQty: 如果是true就要看当时的Qty是正数还是负数来加入去转出。否则只考虑AddQty
		//UpdateCsgnQty: 如果是true就加入CsgnQty
		private void AddSerialNoDtlQty(DataRow SerialNoTransRow, DataTable dtblSerialNoDtl, bool isAddQty, bool depandDocQty, string location, 
			bool isUpdateQty, bool isUpdateCsgnQty,string fromLocation)
		{
			// Applies qtyForAdd to every serial in the row's range, creating missing rows. An
			// empty location argument means the source document's location, or else the user's
			// main location. A non-empty fromLocation is passed only for transfers, to copy cost.
			string itemCode = SerialNoTransRow["ItemCode"].ToString();
			// With ToSerialNo blank, the row stands for a single serial, FromSerialNo.
			long count = 1;
			if (SerialNoTransRow["ToSerialNo"].ToString().Trim().Length > 0)
			{
				count = SerialNumberHelper.GetCount(SerialNoTransRow["FromSerialNo"].ToString(), SerialNoTransRow["ToSerialNo"].ToString(), true);
			}
			string prefix = "", postfix = "";
			long numberInFrom = 0;
			// The split lets the loop build later serials by incrementing the number part, keeping
			// the prefix and postfix.
			SerialNumberHelper.GetPrefixNumberPostfix(SerialNoTransRow["FromSerialNo"].ToString(), out prefix, out postfix, out numberInFrom);
			
			int qty; string locationBySN;
			object batchNo=DBNull.Value;
			object foundBatchNo = DBNull.Value;
			object branchCode=DBNull.Value;
			string debtorCreditorCode="";
			DBDecimal cost;
			bool hvFoundedSourceDoc;

			// A null DtlKey is passed as the -1 sentinel, which GetDocSourceInformation treats as
			// an ASM header for AS.
			if (SerialNoTransRow["DtlKey"] == DBNull.Value)
			{
				GetDocSourceInformation(SerialNoTransRow["DocType"].ToString(), -1, DataConvert.ToInt64(SerialNoTransRow["DocKey"]), out locationBySN, out qty, out foundBatchNo, out cost, out hvFoundedSourceDoc,out branchCode,out debtorCreditorCode);
			}
			else
			{
				GetDocSourceInformation(SerialNoTransRow["DocType"].ToString(), DataConvert.ToInt64(SerialNoTransRow["DtlKey"]), DataConvert.ToInt64(SerialNoTransRow["DocKey"]), out locationBySN, out qty, out foundBatchNo, out cost, out hvFoundedSourceDoc,out branchCode,out debtorCreditorCode);
			}
			// No source document means no balance change. The row is flagged isRemove 'T' when the
			// column exists, and BuildItemSerialNoTable then skips it.
			if (hvFoundedSourceDoc == false)
			{
				if (SerialNoTransRow.Table.Columns.Contains("isRemove"))
				{
					SerialNoTransRow["isRemove"] = 'T';
				}
				return;
			}

			// Writing the batch back onto the transaction row is what BuildItemSerialNoTable later
			// reads as BatchNo.
			batchNo = foundBatchNo;	
			if (SerialNoTransRow.Table.Columns.Contains("BatchNo"))
			{
				SerialNoTransRow["BatchNo"] = batchNo;
			}
			// Location precedence: the explicit argument (transfers), then the source document's
			// location, then the user's main location.
			if (location.Length == 0)
			{
				if (locationBySN.Trim().Length == 0)
				{
					locationBySN = myUserAuthentication.MainLocation;
				}
				location = locationBySN;				
			}			

			// Defaults to +1. It stays +1 for a zero document quantity on every sign-based path
			// below.
			int qtyForAdd = 1;
			if (isUpdateQty)
			{
				if (depandDocQty)
				{
					// IV, CS and DN deduct when their quantity is positive; other types deduct
					// when it is negative. For example, SA with qty -2 gives -1 per serial, IV
					// with qty 3 gives -1, and IV with qty -1 gives +1.
					switch(SerialNoTransRow["DocType"].ToString())
					{
						case "IV"://1 Qty means minus 1 in itemSN
						case "CS":
						case "DN":
							if (qty > 0)
							{
								qtyForAdd = -1;
							}
							break;
						default:
							if (qty < 0)
							{
								qtyForAdd = -1;
							}
							break;
					}
				}
				else
				{
					//isAddQty=true,qtyForAdd=1,otherwise isAddQty=false,qtyForAdd=-1
					if (isAddQty == false)
						qtyForAdd = -1;//if = true, qtyForAdd=1, otherwise qtyForAdd=-1
				}
			}
			else if (isUpdateCsgnQty)
			{
				// CG and SG follow the same rule, compared case-insensitively: a positive quantity
				// gives -1, and zero or negative gives +1. Other types leave +1.
				if (string.Compare("CG", SerialNoTransRow["DocType"].ToString(), true) == 0)
				{
					if (qty > 0)
					{
						qtyForAdd = -1;
					}
					else
					{
						qtyForAdd = 1;
					}
				}
				else if (string.Compare("SG", SerialNoTransRow["DocType"].ToString(), true) == 0)
				{
					if (qty > 0)
					{
						qtyForAdd = -1;
					}
					else
					{
						qtyForAdd = 1;
					}
				}
			}
			// BuildItemSerialNoTable reads AddValue to decide whether the row brings stock in and
			// so may set DocDate.
			if (SerialNoTransRow.Table.Columns.Contains("AddValue"))
			{
				SerialNoTransRow["AddValue"] = qtyForAdd;
			}
			// At countIndex 0 FromSerialNo is used as is. At countIndex k the serial is rebuilt
			// from prefix, numberInFrom + k and postfix, with FromSerialNo's length passed to
			// GetSNNumberInString.
			for(int countIndex = 0;countIndex < count;countIndex ++)
			{
				string serialNumber;
				if (countIndex == 0)
				{
					serialNumber = SerialNoTransRow["FromSerialNo"].ToString();
				}
				else
				{
					serialNumber = SerialNumberHelper.GetSNNumberInString(SerialNoTransRow["FromSerialNo"].ToString().Length, prefix, postfix, numberInFrom + countIndex);
				}
				
				DataRow findRow = null;
				bool hvBatchNoInColumns = false;
				bool hvDebtorCreditorCodeAndBranchCodeInColumns = false;
				// The key shape of 3, 4 or 6 values follows the columns present and must match the
				// primary key the caller set. DBNull.ToString() is empty, so a missing batch or
				// branch is stored and looked up as an empty string.
				if (dtblSerialNoDtl.Columns.Contains("BatchNo"))
				{
					hvBatchNoInColumns = true;
					if (dtblSerialNoDtl.Columns.Contains("BranchCode") && dtblSerialNoDtl.Columns.Contains("DebtorCreditorCode"))
					{
						hvDebtorCreditorCodeAndBranchCodeInColumns = true;
						findRow = dtblSerialNoDtl.Rows.Find(new object[]{serialNumber, itemCode, location, batchNo.ToString(), debtorCreditorCode, branchCode.ToString()});
					}
					else
						findRow = dtblSerialNoDtl.Rows.Find(new object[]{serialNumber, itemCode, location, batchNo.ToString()});
				}
				else
					findRow = dtblSerialNoDtl.Rows.Find(new object[]{serialNumber, itemCode, location});

				DataRow findFromLocationRow = null;
				// Only transfers pass fromLocation. If the serial already has a row at the source
				// location, that row's Cost replaces the cost from the source lookup, so the moved
				// serial keeps its cost.
				if (fromLocation != "")
				{
                    if (hvBatchNoInColumns)
						findFromLocationRow = dtblSerialNoDtl.Rows.Find(new object[] { serialNumber, itemCode, fromLocation, batchNo.ToString() });
					else
						findFromLocationRow = dtblSerialNoDtl.Rows.Find(new object[]{serialNumber, itemCode, fromLocation});
				}
				if (findFromLocationRow != null )
				{
					cost = DataConvert.ToDBDecimal(findFromLocationRow["cost"]);
				}
				// A new row starts at qtyForAdd rather than 0 plus qtyForAdd, so a serial first
				// seen on a deducting row starts at -1. On consignment tables, Type is 'D' for CG
				// and 'C' otherwise.
				if (findRow == null)
				{
                    //No row found; so Add New row.
					DataRow row = dtblSerialNoDtl.NewRow();
					row["ItemCode"] = itemCode;
					row["SerialNumber"] = serialNumber;
					row["Location"] = location;
					if (hvBatchNoInColumns)
					{
						row["BatchNo"] = batchNo.ToString();
					}
					if (hvDebtorCreditorCodeAndBranchCodeInColumns)
					{
						row["DebtorCreditorCode"] = debtorCreditorCode.ToString();
						row["BranchCode"] = branchCode.ToString();
						if (SerialNoTransRow["DocType"].ToString() == "CG")
							row["Type"] = 'D';
						else
							row["Type"] = 'C';
					}
					if (isUpdateQty)
					{
						row["Qty"] = qtyForAdd;
						row["CsgnQty"] = 0;
					}
					else if (isUpdateCsgnQty)
					{
						row["Qty"] = 0;
						row["CsgnQty"] = qtyForAdd;
					}
					// A missing cost is stored as 0 instead of null.
					if (cost != System.DBNull.Value && cost != null)
					{
						row["Cost"] = System.Convert.ToDecimal((decimal)cost);
					}
					else
					{
						row["Cost"] = 0;
					}
					dtblSerialNoDtl.Rows.Add(row);
				}
				else
				{
					// Existing rows keep their cost when the new cost is missing or the row is IV,
					// DN or CS; otherwise the latest cost overwrites it.
					bool hvCost = true;
					if (cost == System.DBNull.Value || cost == null)
					{
						hvCost = false;
					}
					if ( SerialNoTransRow["DocType"].ToString() == "IV" ||
						SerialNoTransRow["DocType"].ToString() == "DN" ||
						SerialNoTransRow["DocType"].ToString() == "CS")
					{
						hvCost = false;
					}
					if (hvCost == true)
					{
						findRow["Cost"] = System.Convert.ToDecimal((decimal)cost);
					}
					// The balance accumulates across rows. For example, +1 from a GR then -1 from
					// a DO leaves 0, and GetAvailableSNByDocDate then drops the row.
					if (isUpdateQty)
					{
						findRow["Qty"] = DataConvert.ToInt32(findRow["Qty"])+ qtyForAdd;
					}
					else if (isUpdateCsgnQty)
					{
						findRow["CsgnQty"] = DataConvert.ToInt32(findRow["CsgnQty"])+ qtyForAdd;
					}
				}
			}
		}

		/// <summary>
		/// Writes straight to the database. For each serial in the row's range it makes sure an
		/// ItemSerialNoDtl row exists at the source location, inserting one with zero Qty, CsgnQty
		/// and Cost when none is found. Existing balances are never changed.
		/// </summary>
		public void AddSerialNoToSNDtlTableBeforeYearEndTransaction(DataRow SerialNoTransRow)
		{
            string itemCode = SerialNoTransRow["ItemCode"].ToString();
			long count = 1;
			if (SerialNoTransRow["ToSerialNo"].ToString().Trim().Length > 0)
			{
				count = SerialNumberHelper.GetCount(SerialNoTransRow["FromSerialNo"].ToString(), SerialNoTransRow["ToSerialNo"].ToString(), true);
			}
			string prefix = "", postfix = "";
			long numberInFrom = 0;
			SerialNumberHelper.GetPrefixNumberPostfix(SerialNoTransRow["FromSerialNo"].ToString(), out prefix, out postfix, out numberInFrom);
			
			int qty; string location;
			object batchNo=DBNull.Value;
			object foundBatchNo = DBNull.Value;
            object branchCode=DBNull.Value;
			string debtorCreditorCode="";
			DBDecimal cost;
			bool hvFoundedSourceDoc;

			if (SerialNoTransRow["DtlKey"] == DBNull.Value)
			{
				GetDocSourceInformation(SerialNoTransRow["DocType"].ToString(), -1, DataConvert.ToInt64(SerialNoTransRow["DocKey"]), out location, out qty, out foundBatchNo, out cost, out hvFoundedSourceDoc,out branchCode,out debtorCreditorCode);
			}
			else
			{
				GetDocSourceInformation(SerialNoTransRow["DocType"].ToString(), DataConvert.ToInt64(SerialNoTransRow["DtlKey"]), DataConvert.ToInt64(SerialNoTransRow["DocKey"]), out location, out qty, out foundBatchNo, out cost, out hvFoundedSourceDoc,out branchCode,out debtorCreditorCode);
			}
			if (hvFoundedSourceDoc == false)
			{
				if (SerialNoTransRow.Table.Columns.Contains("isRemove"))
				{
					SerialNoTransRow["isRemove"] = 'T';
				}
				return;
			}

			batchNo = foundBatchNo;	
			if (SerialNoTransRow.Table.Columns.Contains("BatchNo"))
			{
				SerialNoTransRow["BatchNo"] = batchNo;
			}
			// The same fallback as AddSerialNoDtlQty, except that no explicit location argument
			// exists here.
			if (location.Trim().Length == 0)
			{
				location = myUserAuthentication.MainLocation;
			}
                        

			for (int countIndex = 0; countIndex < count; countIndex++)
			{
				string serialNumber;
				if (countIndex == 0)
				{
					serialNumber = SerialNoTransRow["FromSerialNo"].ToString();
				}
				else
				{
					serialNumber = SerialNumberHelper.GetSNNumberInString(SerialNoTransRow["FromSerialNo"].ToString().Length, prefix, postfix, numberInFrom + countIndex);
				}

				// One lookup per serial, so a range of N serials costs up to 2N statements. The
				// lookup ignores batch.
				DataRow findItemSNRow = myDBSetting.GetFirstDataRow(
								"SELECT * FROM ItemSerialNoDtl WHERE SerialNumber=? AND ItemCode=? AND Location=?",
								new object[] {  serialNumber, 
												itemCode,												
												location});
				if (findItemSNRow == null)
				{
					myDBSetting.ExecuteNonQuery(@"INSERT INTO ItemSerialNoDtl(ItemCode, SerialNumber, Location, Qty, CsgnQty, Cost) VALUES(?,?,?,?,?,?)"
						, new object[] { itemCode, serialNumber, location, 0 , 0, 0});
				}
			}            
		}

		/// <summary>
		/// Adds a master serial record for each serial in the row's range, either in the database
		/// or in myDtblItemSN. It returns at once when myDtblItemSN is null, even with isSaveToDB
		/// true. The row must carry IsRemove and BatchNo columns, because both are read
		/// unconditionally.
		/// </summary>
		public void BuildItemSerialNoTable(DataRow SerialNoTransRow, bool isSaveToDB)
		{
			if (myDtblItemSN == null || SerialNoTransRow["IsRemove"].ToString()=="T") return;
            string itemCode = SerialNoTransRow["ItemCode"].ToString();
			// BatchNo was written onto this row by AddSerialNoDtlQty, so that call must come first
			// for the same row.
			object batchNo = SerialNoTransRow["BatchNo"];
			long count = 1;
			if (SerialNoTransRow["ToSerialNo"].ToString().Trim().Length > 0)
			{
				count = SerialNumberHelper.GetCount(SerialNoTransRow["FromSerialNo"].ToString(), SerialNoTransRow["ToSerialNo"].ToString(), true);
			}
			string prefix = "", postfix = "";
			long numberInFrom = 0;
			SerialNumberHelper.GetPrefixNumberPostfix(SerialNoTransRow["FromSerialNo"].ToString(), out prefix, out postfix, out numberInFrom);
						
			for(int countIndex = 0;countIndex < count;countIndex ++)
			{
				string serialNumber;
				if (countIndex == 0)
				{
					serialNumber = SerialNoTransRow["FromSerialNo"].ToString();
				}
				else
				{
					serialNumber = SerialNumberHelper.GetSNNumberInString(SerialNoTransRow["FromSerialNo"].ToString().Length, prefix, postfix, numberInFrom + countIndex);
				}
				
				DataRow findSNRow = null;
				if (isSaveToDB)
				{
					// A DBNull batch needs IS NULL, because "= NULL" matches no row in SQL.
					if (batchNo == System.DBNull.Value)
					{
						findSNRow = myDBSetting.GetFirstDataRow(
							"SELECT * FROM ItemSerialNo WHERE ItemCode=? AND SerialNumber=? AND BatchNo IS NULL",
							new object[] {itemCode, serialNumber});
					}
					else
					{
						findSNRow = myDBSetting.GetFirstDataRow(
							"SELECT * FROM ItemSerialNo WHERE ItemCode=? AND SerialNumber=? AND BatchNo=?",
							new object[] {itemCode, serialNumber, batchNo});
					}
				}
				else
				{
					// The in-memory lookup passes batchNo as is, including DBNull, as the third
					// key value.
					findSNRow = myDtblItemSN.Rows.Find(new object[] {itemCode, serialNumber,batchNo});
				}
				// When the row adds stock (AddValue > 0), an existing DocDate is replaced only if
				// it is null or later than the transaction date, so the earliest incoming date
				// wins. For example, a stored date after the transaction date is overwritten,
				// while an earlier stored date is kept.
				if (findSNRow != null)
				{
					//if DocDate is missing, then update the value
					if (SerialNoTransRow.Table.Columns.Contains("AddValue") && DataConvert.ToInt16(SerialNoTransRow["AddValue"]) > 0
						&& (findSNRow["DocDate"] == System.DBNull.Value ||
						(SerialNoTransRow["DocDate"] != System.DBNull.Value && DateTime.Compare(System.Convert.ToDateTime(findSNRow["DocDate"]), System.Convert.ToDateTime(SerialNoTransRow["DocDate"])) > 0))
						)
					{
						if (isSaveToDB)
						{
							if (batchNo == System.DBNull.Value)
							{
								myDBSetting.ExecuteNonQuery("UPDATE ItemSerialNo SET DocDate=? WHERE ItemCode=? AND SerialNumber=? AND BatchNo IS NULL",
									new object[] { SerialNoTransRow["DocDate"], itemCode, serialNumber });
							}
							else
							{
								myDBSetting.ExecuteNonQuery("UPDATE ItemSerialNo SET DocDate=? WHERE ItemCode=? AND SerialNumber=? AND BatchNo=?",
									new object[] { SerialNoTransRow["DocDate"], itemCode, serialNumber, batchNo });
							}
						}
						else
						{
							findSNRow["DocDate"] = SerialNoTransRow["DocDate"];
						}
					}
				}
				else
				{
					// A new serial gets the transaction's DocDate when the row has no AddValue
					// column or AddValue is positive. A serial first seen on a deducting row gets
					// a null DocDate.
					object docDate = DBNull.Value;
					if (SerialNoTransRow.Table.Columns.Contains("AddValue"))
					{
						if (DataConvert.ToInt16(SerialNoTransRow["AddValue"]) > 0)
						{
							docDate = SerialNoTransRow["DocDate"];
						}
					}
					else
					{
						docDate = SerialNoTransRow["DocDate"];
					}
					if (isSaveToDB)
					{
						// All descriptive fields are copied from the transaction row, so it must
						// carry ManufacturedDate, ExpiryDate, LastSalesDate, Remarks and Note.
						myDBSetting.ExecuteNonQuery(@"INSERT INTO ItemSerialNo(ItemCode, SerialNumber, BatchNo, ManufacturedDate, ExpiryDate, LastSalesDate, Remarks, Note, DocDate) VALUES(?,?,?,?,?,?,?,?,?)"
							,new object[] {itemCode, serialNumber, batchNo, SerialNoTransRow["ManufacturedDate"],
											  SerialNoTransRow["ExpiryDate"], SerialNoTransRow["LastSalesDate"],
											  SerialNoTransRow["Remarks"], SerialNoTransRow["Note"],
											  docDate });
					}
					else
					{
						findSNRow = myDtblItemSN.NewRow();
						findSNRow["ItemCode"] = itemCode;
						findSNRow["SerialNumber"] = serialNumber;
						findSNRow["BatchNo"] = batchNo;
						findSNRow["ManufacturedDate"] = SerialNoTransRow["ManufacturedDate"];
						findSNRow["ExpiryDate"] = SerialNoTransRow["ExpiryDate"];
						findSNRow["LastSalesDate"] = SerialNoTransRow["LastSalesDate"];
						findSNRow["Remarks"] = SerialNoTransRow["Remarks"];
						findSNRow["Note"] = SerialNoTransRow["Note"];
						findSNRow["DocDate"] = (object)docDate;
						myDtblItemSN.Rows.Add(findSNRow);
					}
				}
			}
		}

		/// <summary>
		/// Moves each serial from the transfer's FromLocation to its ToLocation. The deduction runs
		/// first and leaves a FromLocation row in place, creating one if absent, so the second
		/// call's fromLocation lookup finds it and copies its cost. If the XFER header is missing,
		/// an error is reported and nothing changes.
		/// </summary>
		private void AdjustSerialNoDtlQtyForXFER(DataRow SerialNoTransRow, DataTable dtblSerialNoDtl)
		{			
			// DocKey is bound as a string parameter.
			DataRow xferRow = myDBSetting.GetFirstDataRow("SELECT FromLocation, ToLocation FROM XFER WHERE DocKey=?", SerialNoTransRow["DocKey"].ToString());
			if (xferRow == null)
			{
				if(myErrorLogWriter != null)
					myErrorLogWriter(Localizer.GetString(SerialNumber2StringId.ErrorMessage_FailFindStockTransferDocument, SerialNoTransRow["DocKey"].ToString()) +"\r\n");
				else
					AppMessage.ShowErrorMessage(Localizer.GetString(SerialNumber2StringId.ErrorMessage_FailFindStockTransferDocument, SerialNoTransRow["DocKey"].ToString()) );
				return;
			}

			//Deduct(-1) qty from FromLocation
			AddSerialNoDtlQty(SerialNoTransRow, dtblSerialNoDtl, false, false, xferRow["FromLocation"].ToString(), true, false, "");
			//And then add(+1) Qty to ToLocation
			AddSerialNoDtlQty(SerialNoTransRow, dtblSerialNoDtl, true, false, xferRow["ToLocation"].ToString(), true, false, xferRow["FromLocation"].ToString());
		}
		
		/// <summary>
		/// Fills the out values from the source document line, and sometimes its header, chosen by
		/// doctype. Defaults are an empty location, qty 0, DBNull batch and branch, default cost,
		/// and not found. Errors are logged when a writer is set and then rethrown; the
		/// GetAvailable methods catch them only as SqlException.
		/// </summary>
		public void GetDocSourceInformation(string doctype, long dtlKey, long docKey, out string location, out int qty, out object batchNo, out DBDecimal cost, out bool hvFoundedSourceDoc,out object branchCode, out string debtorCreditorCode)
		{
			location = "";
			qty = 0;
			batchNo = System.DBNull.Value;
			cost = default(DBDecimal);
			branchCode = System.DBNull.Value;
			debtorCreditorCode = "";
			hvFoundedSourceDoc = false;
			// Placeholders: {0} adds extra columns used for costing, {1} is the table, {2} the key
			// column and {3} the key value.
			string querySql = "SELECT Location, BatchNo, Qty{0} FROM {1} WHERE {2}={3}";
			string querySql2 = "";
            //item SerialNo Source
			switch(doctype)
			{
				// CG and SG read only the quantity fields from the detail line; the header query
				// supplies the debtor or creditor code and the branch instead of a cost.
				case "CG":
					querySql = string.Format(querySql,"","CSGNDtl","DtlKey",dtlKey);
					querySql2 = string.Format(@"SELECT DebtorCode, BranchCode FROM CSGN WHERE DocKey={0}", docKey);
					break;
				case "CN":
					querySql = string.Format(querySql,", UnitCost, ItemCode, UOM","CNDtl","DtlKey",dtlKey);
					break;
				case "CP":
					querySql = string.Format(querySql,", SubTotalExTax, unitPrice, foreignCharges, localCharges, duty, SmallestQty","CPDtl","DtlKey",dtlKey);
					querySql2 = string.Format(@"SELECT CurrencyRate FROM CP WHERE DocKey={0}", docKey);
					break;
				case "CS":
					querySql = string.Format(querySql,", UnitPrice, SmallestQty","CSDtl","DtlKey",dtlKey);
					querySql2 = string.Format(@"SELECT CurrencyRate FROM CS WHERE DocKey={0}", docKey);
					break;
				case "DN":
					querySql = string.Format(querySql,", UnitPrice, SmallestQty","DNDtl","DtlKey",dtlKey);
					querySql2 = string.Format(@"SELECT CurrencyRate FROM DN WHERE DocKey={0}", docKey);
					break;
				case "DO":
					querySql = string.Format(querySql,"","DODtl","DtlKey",dtlKey);
					break;
				case "DR":
					querySql = string.Format(querySql,"","DRDtl","DtlKey",dtlKey);
					break;
				case "GR":
					querySql = string.Format(querySql,", SubTotalExTax, unitPrice, foreignCharges, localCharges, duty, SmallestQty","GRDtl","DtlKey",dtlKey);
					querySql2 = string.Format(@"SELECT CurrencyRate FROM GR WHERE DocKey={0}", docKey);
					break;
				case "GT":
					querySql = string.Format(querySql,"","GTDtl","DtlKey",dtlKey);
					break;
				case "IV":
					querySql = string.Format(querySql,", UnitPrice, SmallestQty","IVDtl","DtlKey",dtlKey);
					querySql2 = string.Format(@"SELECT CurrencyRate FROM IV WHERE DocKey={0}", docKey);
					break;
                case "OB":
					// For OB, dtlKey carries ItemOpeningKey.
					querySql = string.Format(querySql,", Cost","ItemOpening", "ItemOpeningKey",dtlKey);
					break;
				case "PI":
					querySql = string.Format(querySql,", SubTotalExTax, unitPrice, foreignCharges, localCharges, duty, SmallestQty","PIDtl","DtlKey",dtlKey);
					querySql2 = string.Format(@"SELECT CurrencyRate FROM PI WHERE DocKey={0}", docKey);
					break;
				case "PR":
					querySql = string.Format(querySql,"","PRDtl","DtlKey",dtlKey);
					break;
				case "SA":
					querySql = string.Format(querySql,", UnitCost, ItemCode, UOM","ADJDtl","DtlKey",dtlKey);
					break;
				case "SG":
					querySql = string.Format(querySql,"","SupplierCSGNDtl","DtlKey",dtlKey);
					querySql2 = string.Format(@"SELECT CreditorCode, BranchCode FROM SupplierCSGN WHERE DocKey={0}", docKey);
					break;
				case "SI":
					querySql = string.Format(querySql,"","ISSDtl","DtlKey",dtlKey);
					break;
				case "SR":
					querySql = string.Format(querySql, ", UnitCost, ItemCode, UOM", "RCVDtl", "DtlKey", dtlKey);
					break;
				case "WO":
					querySql = string.Format(querySql,"","WOFFDtl","DtlKey",dtlKey);
					break;
				case "OS":
					// OS takes its location from the terminal's Outlet through the POS header and
					// only BatchNo from the detail line, so qty stays 0.
					querySql2 = string.Format(@"Select t.Outlet FROM POS p LEFT OUTER JOIN POSTerminal t ON t.TerminalID=p.TerminalID WHERE p.DocKey={0}", docKey);
					querySql = string.Format(@"SELECT BatchNo FROM {0} WHERE {1}={2}", "POSDtl", "DtlKey", dtlKey);
					break;
				case "AS":
					// dtlKey -1 selects the ASM header, read with NetTotal; any other value reads
					// an ASMDtl line.
					if (dtlKey == -1)
					{
						querySql = string.Format(querySql, ", NetTotal", "ASM", "DocKey", docKey);
					}
					else
					{
						querySql = string.Format(querySql, "", "ASMDtl", "DtlKey", dtlKey);
					}
					break;
				case "ST":
					// XFERDTL gives only batch and qty; the locations come from the XFER header in
					// AdjustSerialNoDtlQtyForXFER.
					querySql = string.Format(@"SELECT BatchNo,Qty FROM XFERDTL WHERE DtlKey={0}", dtlKey);
					break;
			}
			try
			{
				DataRow backRow=null;
				// The header row is fetched first so it can feed the cost calculation or the
				// consignment codes below.
				if (querySql2 != "")
				{
					backRow = myDBSetting.GetFirstDataRow(querySql2);
				}
				// OS is always marked found, even when neither row exists. Location may then stay
				// empty and fall back to the main location.
				if (doctype == "OS")
				{
					if (backRow!=null)
					{
						location = backRow["Outlet"].ToString();
					}
					DataRow sourceRow = myDBSetting.GetFirstDataRow(querySql);
					if (sourceRow != null)
					{
						batchNo = sourceRow["BatchNo"];
					}
					hvFoundedSourceDoc = true;
				}
				else if (doctype == "ST")//for stocktransfer dtlkey belong to detail table getting batchno and qty
				{
					DataRow sourceRow = myDBSetting.GetFirstDataRow(querySql);
					if (sourceRow != null)
					{
						hvFoundedSourceDoc = true;
						batchNo = sourceRow["BatchNo"];
						qty = DataConvert.ToInt32(sourceRow["Qty"]);
					}
				}
				else
				{
					DataRow sourceRow = myDBSetting.GetFirstDataRow(querySql);
					if (sourceRow != null)
					{
						hvFoundedSourceDoc = true;
						location = sourceRow["Location"].ToString();
						qty = DataConvert.ToInt32(sourceRow["Qty"]);
						batchNo = sourceRow["BatchNo"];
						// For types other than CG and SG, cost comes from SerialNumberHelper using
						// the header row, which may be null, and the detail row. CG and SG keep
						// the default cost.
						SerialNumberHelper sHelper = new SerialNumberHelper(myDBSetting,doctype);
						if (doctype != "CG" && doctype !="SG")
						{
							cost = sHelper.GetCostValue(backRow,sourceRow);
						}
						else if (backRow != null)
						{
							if (doctype == "CG")
							{
								debtorCreditorCode = backRow["DebtorCode"].ToString();
							}
							else
							{
								debtorCreditorCode = backRow["CreditorCode"].ToString();
							}
							branchCode = backRow["BranchCode"];
						}
					}
					else
					{
						hvFoundedSourceDoc = false;
					}
				}
			}
			catch(Exception ex)
			{				
				if(myErrorLogWriter != null)
					myErrorLogWriter(ex.Message + "\r\n");
				throw;
			}
		}

		/// <summary>
		/// Marks row as unmatched and fills Qty and DocNo when the absolute document quantity
		/// differs from SerialNumberQty. For example, qty -3 with 3 serials stays matched, while
		/// qty 2 with 3 serials becomes unmatched with Qty 2. A missing source line leaves the row
		/// matched, and an error is shown in a dialog without being rethrown.
		/// </summary>
		public void GetDocSourceQty(string doctype, long dtlKey, long docKey, DataRow row)
		{
			// Placeholders: {0} is the detail-to-header join, {1} the key column and {2} the key
			// value. OB and the AS header replace the whole statement.
			string querySql = "SELECT d.Qty, m.DocNo FROM {0} WHERE {1}={2}";
            //form the tables name
			switch(doctype)
			{
				case "CG":
					querySql = string.Format(querySql,"CSGNDtl d INNER JOIN CSGN m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "CN":
					querySql = string.Format(querySql,"CNDtl d INNER JOIN CN m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "CP":
					querySql = string.Format(querySql,"CPDtl d INNER JOIN CP m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "CS":
					querySql = string.Format(querySql,"CSDtl d INNER JOIN CS m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "DN":
					querySql = string.Format(querySql,"DNDtl d INNER JOIN DN m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "DO":
					querySql = string.Format(querySql,"DODtl d INNER JOIN DO m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "DR":
					querySql = string.Format(querySql,"DRDtl d INNER JOIN DR m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "GR":
					querySql = string.Format(querySql,"GRDtl d INNER JOIN GR m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "GT":
					querySql = string.Format(querySql,"GTDtl d INNER JOIN GT m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "IV":
					querySql = string.Format(querySql,"IVDtl d INNER JOIN IV m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "OB":
					// Opening balances have no document number, so DocNo is returned as an empty
					// string.
					querySql = string.Format("SELECT Qty, '' AS DocNo FROM ItemOpening WHERE ItemOpeningKey={0}", dtlKey);
					break;
				case "PI":
					querySql = string.Format(querySql,"PIDtl d INNER JOIN PI m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "PR":
					querySql = string.Format(querySql,"PRDtl d INNER JOIN PR m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "SA":
					querySql = string.Format(querySql,"ADJDtl d INNER JOIN ADJ m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "SG":
					querySql = string.Format(querySql,"SupplierCSGNDtl d INNER JOIN SupplierCSGN m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "SI":
					querySql = string.Format(querySql,"ISSDtl d INNER JOIN ISS m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "SR":
					querySql = string.Format(querySql,"RCVDtl d INNER JOIN RCV m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "WO":
					querySql = string.Format(querySql,"WOFFDtl d INNER JOIN WOFF m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "OS":
					querySql = string.Format(querySql,"POSDTL d INNER JOIN POS m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
				case "AS":
					if (dtlKey == -1)
					{
						// The AS header quantity and number come from ASM itself when dtlKey is
						// -1.
						querySql = string.Format(@"SELECT Qty, DocNo FROM ASM WHERE DocKey={0}",docKey);
					}
					else
					{
						querySql = string.Format(querySql,"ASMDtl d INNER JOIN ASM m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					}
					break;
				case "ST":
					querySql = string.Format(querySql,"XFERDTL d INNER JOIN XFER m ON m.DocKey=d.DocKey","DtlKey",dtlKey);
					break;
			}
			try
			{
			DataRow sourceRow = myDBSetting.GetFirstDataRow(querySql);
				if (sourceRow != null)
				{
					if (Math.Abs(DataConvert.ToDecimal(sourceRow["Qty"])) != DataConvert.ToDecimal(row["SerialNumberQty"]))
					{
						row["Qty"]=sourceRow["Qty"];
						row["DocNo"]=sourceRow["DocNo"];
						row["IsMatched"]='F';
					}
				}
			}
			catch(Exception ex)
			{
				AppMessage.ShowMessage(ex.Message);
			}
		}

		/// <summary>
		/// Added rows leave DocKey and DtlKey null, have SerialNumberQty 0 and IsMatched 'F', so
		/// they survive the matched-row delete.
		/// </summary>
		private void InsertUnassignedSNTrans(DataTable dtblSNTrans,DataTable dtblNewRecord,string docType)
		{
			
			foreach( DataRow row in dtblNewRecord.Rows)
			{
				DataRow newRow = dtblSNTrans.NewRow();
				newRow["DocType"] = docType;
				newRow["DocNo"] = row["DocNo"];
				newRow["DocDate"] = row["DocDate"];
				newRow["ItemCode"] = row["ItemCode"];
				newRow["Qty"] = row["Qty"];
				newRow["SerialNumberQty"] = 0;
				newRow["IsMatched"]='F';
				dtblSNTrans.Rows.Add(newRow);
			}
		}
		
		/// <summary>
		/// Appends document lines dated before docDate for serial-tracked items with a non-zero
		/// quantity and no SerialNoTrans row of the same DocType. The tables are checked in a fixed
		/// order, with extra filters for some types.
		/// </summary>
		private void GetUnassignedSNDoc(DataTable dtblSNTrans,DateTime docDate)
		{
			// Placeholders: {0} is the detail-to-header join and {1} extra conditions. The
			// parameters bind docDate and then docType.
			string sql = @"SELECT m.DocNo, m.DocDate, d.ItemCode, m.DocKey, d.DtlKey, d.Qty FROM {0} INNER JOIN Item i ON i.ItemCode=d.ItemCode WHERE m.Cancelled='F' AND i.HasSerialNo='T' AND m.DocDate<? AND d.Qty<>0 AND d.DtlKey NOT IN(SELECT t.DtlKey FROM SerialNoTrans t WHERE t.DocType=?){1}";
			string docType = "CG";
			DataTable dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"CSGNDtl d INNER JOIN CSGN m ON m.DocKey=d.DocKey",""), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "CP";
			// The PostToStock='T' condition is added for CP, CS, DN, DO, DR, GR, GT, IV, PI and
			// PR, but not for CG, SA, SG, SI, SR, WO, AS or ST.
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"CPDtl d INNER JOIN CP m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "CS";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"CSDtl d INNER JOIN CS m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "DN";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"DNDtl d INNER JOIN DN m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "DO";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"DODtl d INNER JOIN DO m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "DR";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"DRDtl d INNER JOIN DR m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "GR";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"GRDtl d INNER JOIN GR m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "GT";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"GTDtl d INNER JOIN GT m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "IV";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"IVDtl d INNER JOIN IV m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "OB";
			// Opening balances have no date or cancelled filter and no DocNo; ItemOpeningKey plays
			// the part of DtlKey.
			string sqlOB = @"SELECT '' AS DocNo, d.DocDate, d.ItemCode, m.DocKey, d.ItemOpeningKey AS DtlKey, d.Qty FROM ItemOpening d INNER JOIN Item m ON m.ItemCode = d.ItemCode WHERE m.HasSerialNo='T' AND d.Qty<>0 AND d.ItemOpeningKey NOT IN(SELECT t.DtlKey FROM SerialNoTrans t WHERE t.DocType=?)";
			dtblNewRecord = myDBSetting.GetDataTable(sqlOB, false, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "PI";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"PIDtl d INNER JOIN PI m ON m.DocKey=d.DocKey", " AND m.PostToStock='T'"), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "PR";
			// PR lines also need GoodsReturn='T'.
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"PRDtl d INNER JOIN PR m ON m.DocKey=d.DocKey", " AND m.PostToStock='T' AND d.GoodsReturn='T'"), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "SA";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"ADJDtl d INNER JOIN ADJ m ON m.DocKey=d.DocKey", ""), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "SG";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"SupplierCSGNDtl d INNER JOIN SupplierCSGN m ON m.DocKey=d.DocKey", ""), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "SI";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"ISSDtl d INNER JOIN ISS m ON m.DocKey=d.DocKey", ""), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "SR";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"RCVDtl d INNER JOIN RCV m ON m.DocKey=d.DocKey", ""), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			docType = "WO";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"WOFFDtl d INNER JOIN WOFF m ON m.DocKey=d.DocKey", ""), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			// POS lines are checked only when the POS tables exist, and CreatedTime stands in for
			// DocDate.
			if (POSHelper.IsPOSTableInstalled(myDBSetting))
			{
				string sqlOS = @"SELECT m.DocNo, m.CreatedTime AS DocDate, d.ItemCode, m.DocKey, d.DtlKey, d.Qty FROM POSDTL d INNER JOIN POS m ON m.DocKey=d.DocKey INNER JOIN Item i ON i.ItemCode=d.ItemCode WHERE m.Cancelled='F' AND i.HasSerialNo='T' AND m.CreatedTime<? AND d.Qty<>0 AND d.DtlKey NOT IN(SELECT t.DtlKey FROM SerialNoTrans t WHERE t.DocType=?)";
				docType = "OS";
				dtblNewRecord = myDBSetting.GetDataTable(sqlOS, false, docDate, docType);
				if (dtblNewRecord.Rows.Count > 0)
				{
					InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
				}
			}

			docType = "AS";
			// AS header transactions have a null DtlKey. In SQL, NOT IN against a list that
			// contains NULL matches no rows, so those are excluded from the subquery.
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql.Replace("WHERE t.DocType=?", "WHERE t.DtlKey IS NOT NULL AND t.DocType=?"), "ASMDtl d INNER JOIN ASM m ON m.DocKey=d.DocKey", ""), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			// This checks ASM headers by DocKey with DtlKey -1, still under docType AS.
			string sqlASM = @"select m.DocNo, m.DocDate, m.ItemCode, m.DocKey, -1 AS DtlKey, m.Qty from ASM m INNER JOIN Item i ON i.ItemCode=m.ItemCode WHERE m.Cancelled='F' AND i.HasSerialNo='T' AND m.DocDate<? AND m.Qty<>0 AND m.DocKey NOT IN(SELECT t.DocKey FROM SerialNoTrans t WHERE t.DocType=?)";
			dtblNewRecord = myDBSetting.GetDataTable(sqlASM, false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}

			// Transfer lines are checked by DtlKey with no extra conditions.
			docType = "ST";
			dtblNewRecord = myDBSetting.GetDataTable(string.Format(sql,"XFERDTL d INNER JOIN XFER m ON m.DocKey=d.DocKey", ""), false, docDate, docType);
			if (dtblNewRecord.Rows.Count > 0)
			{
				InsertUnassignedSNTrans(dtblSNTrans, dtblNewRecord, docType);
			}
		}

	}
}
