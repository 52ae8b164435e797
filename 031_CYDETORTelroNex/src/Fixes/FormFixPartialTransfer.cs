/*
 * Recalculates transferedQty for detail rows that have no ItemCode, no Rate, no SmallestQty and
 * DtlType 'N', across eight source document types, inside one database transaction. For each
 * target detail table, a FixXX method takes the quantities transferred out of its source details
 * (GetTransferedData) and merges them into one table keyed by DtlKey (AddUpTransferedQty). It then
 * lists over-transferred documents in the error memo (CheckForOverTransfer) and writes every
 * merged row back (UpdateIntoDB). The click handler runs the eight stages in a fixed order on the
 * transaction's DBSetting and commits once, after all of them.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;

using CYDETOR.Data;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Fixes {
	public partial class FormFixPartialTransfer : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Placeholders are {0} the source detail table, {1} its master table and {2} the target
		/// detail table. The LEFT JOIN yields one row per matching target row, so a detail
		/// transferred twice into one table appears twice. A detail with no transfers appears once,
		/// with transferedQty 0.
		/// </summary>
		private const string GET_TRANSFER_SQL =
				"SELECT "
				+ "A.dtlKey,"
				+ "C.DocNo, "
				+ "A.Qty, "
				+ "ISNULL(b.Qty ,0) AS transferedQty "
				+ "FROM {0} A "
				+ " INNER JOIN {1} C on A.docKey = C.DocKey "
				+ " LEFT OUTER JOIN {2} B ON A.dtlKey = B.FromDocDtlKey AND B.FromDocType = @DocType "
				+ " WHERE A.ItemCode IS NULL AND A.Rate IS NULL AND (A.SmallestQty = 0 or A.SmallestQty is null) and A.DtlType = 'N'";

		/// <summary>
		/// Besides storing the summed quantity, it copies qty into smallestQty and sets rate to 1,
		/// so an updated row no longer matches the WHERE clause of GET_TRANSFER_SQL.
		/// </summary>
		private const string UPDATE_INTO_DB_SQL =
				"update {0} set transferedQty = @transferedQty, smallestQty = qty, rate = 1 where dtlKey = @dtlKey";

		private DBSetting myDBSetting;

		public FormFixPartialTransfer(DBSetting dbsetting) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbsetting;
			this.Icon = CYDETOR.TelroNex.Application.Icon;
		}

		/// <summary>
		/// Each Fix method starts with a null baseTable, and the first merged result supplies its
		/// schema. Qty and DocNo come from the source row, so the order of target tables does not
		/// change the result.
		/// </summary>
		private void FixQT(DBSetting dbSetting) {
			DataTable baseTable = null;
			
			DataTable QTSOTable = GetTransferedData(dbSetting, "QTDtl", "QT", "SODTL", "QT");
			AddUpTransferedQty(ref baseTable, QTSOTable);
			
			DataTable QTDOTable = GetTransferedData(dbSetting, "QTDtl", "QT", "DODTL", "QT");
			AddUpTransferedQty(ref baseTable, QTDOTable);
			
			DataTable QTIVTable = GetTransferedData(dbSetting, "QTDtl", "QT", "IVDTL", "QT");
			AddUpTransferedQty(ref baseTable, QTIVTable);

			DataTable QTCSTable = GetTransferedData(dbSetting, "QTDtl", "QT", "CSDTL", "QT");
			AddUpTransferedQty(ref baseTable, QTCSTable);

			// isContinue true keeps the messages from earlier stages in the memo. The check only
			// reports, and the update still runs for over-transferred rows.
			CheckForOverTransfer(baseTable, true);

			UpdateIntoDB(baseTable, "QTDtl", dbSetting);
		}

		private void FixSO(DBSetting dbSetting) {
			DataTable baseTable = null;
			
			DataTable SODOTable = GetTransferedData(dbSetting, "SODTL", "SO", "DODTL", "SO");
			AddUpTransferedQty(ref baseTable, SODOTable);

			DataTable SOIVTable = GetTransferedData(dbSetting, "SODTL", "SO", "IVDTL", "SO");
			AddUpTransferedQty(ref baseTable, SOIVTable);

			DataTable SOCSTable = GetTransferedData(dbSetting, "SODTL", "SO", "CSDTL", "SO");
			AddUpTransferedQty(ref baseTable, SOCSTable);

			DataTable SOXSTable = GetTransferedData(dbSetting, "SODTL", "SO", "XSDTL", "SO");
			AddUpTransferedQty(ref baseTable, SOXSTable);

			CheckForOverTransfer(baseTable, true);

			UpdateIntoDB(baseTable, "SODTL", dbSetting);
		}

		private void FixDO(DBSetting dbSetting) {
			DataTable baseTable = null;

			DataTable DOIVTable = GetTransferedData(dbSetting, "DODtl", "DO", "IVDTL", "DO");
			AddUpTransferedQty(ref baseTable, DOIVTable);

			DataTable DOCSTable = GetTransferedData(dbSetting, "DODtl", "DO", "CSDTL", "DO");
			AddUpTransferedQty(ref baseTable, DOCSTable);

			DataTable DORTable = GetTransferedData(dbSetting, "DODtl", "DO", "DRDTL", "DO");
			AddUpTransferedQty(ref baseTable, DORTable);

			CheckForOverTransfer(baseTable, true);


			UpdateIntoDB(baseTable, "DODTL", dbSetting);
		}

		private void FixIV(DBSetting dbSetting) {
			DataTable baseTable = null;

			DataTable IVCNTable = GetTransferedData(dbSetting, "IVDTL", "IV", "CNDTL", "IV");
			AddUpTransferedQty(ref baseTable, IVCNTable);

			CheckForOverTransfer(baseTable, true);

			UpdateIntoDB(baseTable, "IVDTL", dbSetting);
		}

		private void FixRQ(DBSetting dbSetting) {
			DataTable baseTable = null;

			DataTable RQPOTable = GetTransferedData(dbSetting, "RQDTL", "RQ", "PODTL", "RQ");
			AddUpTransferedQty(ref baseTable, RQPOTable);

			DataTable RQGRTable = GetTransferedData(dbSetting, "RQDTL", "RQ", "GRDTL", "RQ");
			AddUpTransferedQty(ref baseTable, RQGRTable);

			DataTable RQPITable = GetTransferedData(dbSetting, "RQDTL", "RQ", "PIDTL", "RQ");
			AddUpTransferedQty(ref baseTable, RQPITable);

			DataTable RQCPTable = GetTransferedData(dbSetting, "RQDTL", "RQ", "CPDTL", "RQ");
			AddUpTransferedQty(ref baseTable, RQCPTable);

			CheckForOverTransfer(baseTable, true);


			UpdateIntoDB(baseTable, "RQDTL", dbSetting);
		}

		private void FixPO(DBSetting dbSetting) {
			DataTable baseTable = null;

			DataTable POGRTable = GetTransferedData(dbSetting, "PODTL", "PO", "GRDTL", "PO");
			AddUpTransferedQty(ref baseTable, POGRTable);

			DataTable POPITable = GetTransferedData(dbSetting, "PODTL", "PO", "PIDTL", "PO");
			AddUpTransferedQty(ref baseTable, POPITable);

			DataTable POCPTable = GetTransferedData(dbSetting, "PODTL", "PO", "CPDTL", "PO");
			AddUpTransferedQty(ref baseTable, POCPTable);

			DataTable POXPTable = GetTransferedData(dbSetting, "PODTL", "PO", "XPDTL", "PO");
			AddUpTransferedQty(ref baseTable, POXPTable);

			CheckForOverTransfer(baseTable, true);


			UpdateIntoDB(baseTable, "PODTL", dbSetting);
		}

		private void FixGR(DBSetting dbSetting) {
			DataTable baseTable = null;

			DataTable GRPITable = GetTransferedData(dbSetting, "GRDTL", "GR", "PIDTL", "GR");
			AddUpTransferedQty(ref baseTable, GRPITable);

			DataTable GRCPTable = GetTransferedData(dbSetting, "GRDTL", "GR", "CPDTL", "GR");
			AddUpTransferedQty(ref baseTable, GRCPTable);

			DataTable GRGTTable = GetTransferedData(dbSetting, "GRDTL", "GR", "GTDTL", "GR");
			AddUpTransferedQty(ref baseTable, GRGTTable);

			CheckForOverTransfer(baseTable, true);


			UpdateIntoDB(baseTable, "GRDTL", dbSetting);
		}

		private void FixPI(DBSetting dbSetting) {
			DataTable baseTable = null;

			DataTable PIPRTable = GetTransferedData(dbSetting, "PIDTL", "PI", "PRDTL", "PI");
			AddUpTransferedQty(ref baseTable, PIPRTable);

			CheckForOverTransfer(baseTable, true);

			UpdateIntoDB(baseTable, "PIDTL", dbSetting);
		}

		private DataTable GetTransferedData(DBSetting dbSetting, string FromTable, string FromMasterTable, string ToTable, string ToDocType) {
			string sqlStmt = string.Format(GET_TRANSFER_SQL, FromTable, FromMasterTable, ToTable);
			return dbSetting.GetDataTable(sqlStmt, false, new SqlParameter("@DocType", ToDocType));
		}

		/// <summary>
		/// Merges rows by DtlKey: a key not yet present is imported whole, and a key already
		/// present has its transferedQty increased. Example: detail 10 with Qty 5 arrives with 2
		/// from SODTL and 3 from DODTL, giving one row with transferedQty 5. A null input leaves
		/// baseTable as it is, so baseTable stays null if every input is null.
		/// </summary>
		private void AddUpTransferedQty(ref DataTable baseTable, DataTable toAddUpTable) {
			if (toAddUpTable == null) {
				return;
			}

			if (baseTable == null) {
				baseTable = toAddUpTable.Clone();
			}

			// Rows.Find needs a primary key, so one is set on the cloned table the first time.
			if (baseTable.PrimaryKey.Length == 0) {
				baseTable.PrimaryKey = new DataColumn[] { baseTable.Columns["DtlKey"] };
			}

			DataRow currentRow = null;
			foreach (DataRow dr in toAddUpTable.Rows) {
				if (dr != null) {
					// Find also merges duplicate keys within a single input table, so ImportRow
					// never meets a key that is already present.
					currentRow = baseTable.Rows.Find(dr["DtlKey"]);
					if (currentRow == null) {
						baseTable.ImportRow(dr);
					} else {
						currentRow.BeginEdit();
						currentRow["transferedQty"] = CYDETOR.Data.Convert.ToDecimal(currentRow["transferedQty"]) + CYDETOR.Data.Convert.ToDecimal(dr["transferedQty"]);
						currentRow.EndEdit();
					}
				}
			}
		}

		/// <summary>
		/// Runs one UPDATE per merged row, so rows with no transfers are written with 0.
		/// </summary>
		private void UpdateIntoDB(DataTable dt, string tableName, DBSetting dbSetting) {
			if (dt == null) {
				return;
			}

			foreach (DataRow dr in dt.Rows) {
				ActuallUpdateIntoDB(tableName, CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]), CYDETOR.Data.Convert.ToDecimal(dr["TransferedQty"]), dbSetting);
			}
		}

		private void ActuallUpdateIntoDB(string tableName, long dtlKey, decimal Qty, DBSetting dbSetting) {
			string sqlStmt = string.Format(UPDATE_INTO_DB_SQL, tableName);

			SqlCommand dbcmd = dbSetting.CreateCommand(sqlStmt);

			dbcmd.Parameters.AddWithValue("@transferedQty", Qty);
			dbcmd.Parameters.AddWithValue("@dtlKey", dtlKey);
			dbcmd.ExecuteNonQuery();
		}

		/// <summary>
		/// A row is reported when transferedQty exceeds Qty, e.g. Qty 5 against transferedQty 6;
		/// equal values pass. With isContinue false, the memo is cleared first.
		/// </summary>
		private void CheckForOverTransfer(DataTable dt, bool isContinue) {
			if (dt == null) {
				return;
			}

			if (!isContinue) {
				memoEditError.Text = "";
			}

			foreach (DataRow dr in dt.Rows) {
				if (CYDETOR.Data.Convert.ToDecimal(dr["Qty"]) < CYDETOR.Data.Convert.ToDecimal(dr["transferedQty"])) {
					memoEditError.Text += Localizer.GetString(FixPartialTransferFormStringId.IsOverTransfered, dr["DocNo"]) + Environment.NewLine;
				}
			}
		}

		private void simpleButton1_Click(object sender, EventArgs e) {
			try {
				// All eight stages share this transaction's DBSetting. Commit is reached only when
				// every stage finishes without an exception, and EndTransaction runs in finally in
				// both cases.
				DBSetting dbsetting = this.myDBSetting.StartTransaction();
				try {
					try {
						// Positions 0 to 7 fit the progress maximum of 8 set in the designer, and
						// the bar returns to 0 when the stages are done.
						int stage = 0;

						UpdateProgress(Localizer.GetString(FixPartialTransferFormStringId.FixingQT), stage++);
						FixQT(dbsetting);

						UpdateProgress(Localizer.GetString(FixPartialTransferFormStringId.FixingSO), stage++);
						FixSO(dbsetting);

						UpdateProgress(Localizer.GetString(FixPartialTransferFormStringId.FixingDO), stage++);
						FixDO(dbsetting);

						UpdateProgress(Localizer.GetString(FixPartialTransferFormStringId.FixingIV), stage++);
						FixIV(dbsetting);

						UpdateProgress(Localizer.GetString(FixPartialTransferFormStringId.FixingRQ), stage++);
						FixRQ(dbsetting);

						UpdateProgress(Localizer.GetString(FixPartialTransferFormStringId.FixingPO), stage++);
						FixPO(dbsetting);

						UpdateProgress(Localizer.GetString(FixPartialTransferFormStringId.FixingGR), stage++);
						FixGR(dbsetting);

						UpdateProgress(Localizer.GetString(FixPartialTransferFormStringId.FixingPI), stage++);
						FixPI(dbsetting);

						dbsetting.Commit();

						UpdateProgress(Localizer.GetString(FixPartialTransferFormStringId.Done), 0);
					}
					catch (SqlException ex) {
						DataError.HandleSqlException(ex);
					}
				}
				finally {
					dbsetting.EndTransaction();
				}
			}
			catch (AppException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}

			AppMessage.ShowMessage(Localizer.GetString(FixPartialTransferFormStringId.ShowMessage_SuccessFixPartialTransProb));

			Close();
		}

		/// <summary>
		/// DoEvents lets the label and bar repaint between stages, which run on the UI thread.
		/// </summary>
		private void UpdateProgress(string action, int pos) {
			lblAction.Text = action;
			progressBarControl1.Position = pos;
			System.Windows.Forms.Application.DoEvents();
		}
	}
}
