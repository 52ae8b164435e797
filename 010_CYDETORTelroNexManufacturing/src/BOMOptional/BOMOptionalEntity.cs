/*
 * Wraps a bill-of-materials option record held in a DataSet of three tables: the first row of
 * "Master", plus "Detail" and "LinkDetail" rows that point back to it through BOMOptionalKey.
 * Handlers on the two child tables set dirty flags on any column change or row deletion, and
 * HasChange reads those flags. When an item code column changes, the handlers also fill in
 * Description from a stock lookup. New child rows take a fresh key from the database registry and
 * the master's key. Save passes the whole entity back to the owning command. Bulk loads should be
 * wrapped in the Begin/End pairs, which detach the column handler and reattach it afterwards.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.Localization;
using System.IO;

namespace CYDETOR.TelroNex.Manufacturing.BOMOptional {
	public class BOMOptionalEntity {
		//=== Private Variables ===
		private BOMOptionalCommand myBOMOptionalCmd;
		private DataSet myDs;
		private DataTable myDtblMaster;
		private DataTable myDtblDetail;
		private DataTable myDtblLinkDetail;
		private DataRow myMasterRow;
		private BOMOptionalCommand.Action myAction;
		private string myFormat;
		private int myNextNumber;
		private bool myDetailTableHvChange;
		private bool myLinkDetailTableHvChange;

		//=== Constructors ===
		internal BOMOptionalEntity(BOMOptionalCommand bomOptionalCmd, DataSet ds) {
			// Needs tables named Master, Detail and LinkDetail, and at least one Master row, or
			// the lookups or Rows[0] fail. The action is copied from the command once here, so
			// later changes go through the Action property and not the command.
			myBOMOptionalCmd = bomOptionalCmd;
			myDs = ds;
			myDtblMaster = ds.Tables["Master"];
			myDtblDetail = ds.Tables["Detail"];
			myDtblLinkDetail = ds.Tables["LinkDetail"];
			myMasterRow = myDtblMaster.Rows[0];
			myAction = myBOMOptionalCmd.myAction;
			myDtblDetail.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
			myDtblDetail.RowDeleted += new DataRowChangeEventHandler(DetailDataRowChangeEventHandler);
			myDtblLinkDetail.ColumnChanged += new DataColumnChangeEventHandler(LinkDetailDataColumnChangeEventHandler);
			myDtblLinkDetail.RowDeleted += new DataRowChangeEventHandler(LinkDetailDataRowChangeEventHandler);
		}

		//=== Public Properties ===
		public BOMOptionalCommand BOMOptionalCmd {
			get { return myBOMOptionalCmd; }
		}

		public DataTable MasterTable {
			get { return myDtblMaster; }
		}

		public DataTable DetailTable {
			get { return myDtblDetail; }
		}

		public DataTable LinkDetailTable {
			get { return myDtblLinkDetail; }
		}

		public BOMOptionalCommand.Action Action {
			get { return myAction; }
			set { myAction = value; }
		}

		public object HasChange {
			get {
				// True when the master row is in any state but Unchanged (Added, Modified, Deleted
				// or Detached), or when either child table has been marked dirty.
				if (this.myMasterRow.RowState != DataRowState.Unchanged || myDetailTableHvChange || myLinkDetailTableHvChange || this.myMasterRow.RowState == DataRowState.Modified) {
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Write-only; the flag is read only through HasChange, and the event handlers set it back
		/// to true on the next edit.
		/// </summary>
		public bool DetailTableHvChange {
			set { myDetailTableHvChange = value; }
		}

		public bool LinkTableHvChange {
			set { myLinkDetailTableHvChange = value; }
		}


		public object BOMOptionalKey {
			get { return myMasterRow["BOMOptionalKey"]; }
		}

		public object BOMOptionalCode {
			get { return myMasterRow["BOMOptionalCode"]; }
			set { myMasterRow["BOMOptionalCode"] = value; }
		}

		public string Format {
			get { return myFormat; }
			set { myFormat = value; }
		}

		public int NextNumber {
			get { return myNextNumber; }
			set { myNextNumber = value; }
		}

		public DataSet DataSetBOMOptional {
			get { return myDs; }
		}

		//=== Public Methods ===
		public void Save() {
			myBOMOptionalCmd.SaveData(this);
		}

		public void ClearDetail() {
			if (myDtblDetail.Rows.Count == 0)
				return;
			// Select() returns an array snapshot, so the loop can delete rows even though deleting
			// an Added row removes it from Rows at once. Rows that already existed stay in the
			// table as Deleted until changes are accepted. Each deletion raises RowDeleted and so
			// sets the dirty flag.
			DataRow[] rows = myDtblDetail.Select();
			foreach (DataRow row in rows)
				row.Delete();
		}

		public void ClearLinkDetail() {
			if (myDtblLinkDetail.Rows.Count == 0)
				return;
			DataRow[] rows = myDtblLinkDetail.Select();
			foreach (DataRow row in rows)
				row.Delete();
		}

		public string ExportAsXml() {
			StringWriter writer = new StringWriter();
			// WriteSchema puts the table schema ahead of the data, so the XML can be read back
			// with its column types.
			myDs.WriteXml(writer, XmlWriteMode.WriteSchema);
			return writer.ToString();
		}

		public static bool CanCopyMasterField(string columnName, bool createRenewCont) {
			// Exact, case-sensitive match. For example "BOMOptionalCode" returns false, but
			// "bomoptionalcode" returns true.
			if (Array.IndexOf(new string[] { "BOMOptionalKey", "BOMOptionalCode" }, columnName) != -1) {
				return false;
			}
			return true;
		}

		public DetailEntity AddDetail() {
			// Both add methods refuse to run in View mode and throw a localized error; every other
			// action is allowed to add rows.
			if (myAction == BOMOptionalCommand.Action.View) {
				throw new Exception(Localizer.GetString((Enum)BOMOptionalMaintStringId.ErrorMessage_CannotEdit));
			} else {
				return InternalAddDetail();
			}
		}

		//=== Private Methods ===
		private DetailEntity InternalAddDetail() {
			DataRow newRow = myDtblDetail.NewRow();
			DBRegistry dbReg = DBRegistry.Create(myBOMOptionalCmd.myDBSetting);
			// The key comes from the registry counter, so it is unique across rows and not just
			// within this table. Qty starts at 1 and OverheadCost at 0.
			newRow["DtlKey"] = dbReg.IncOne(new GlobalUniqueKey());
			newRow["BOMOptionalKey"] = myMasterRow["BOMOptionalKey"];
			newRow["Qty"] = 1;
			newRow["OverheadCost"] = 0;
			newRow.EndEdit();
			myDtblDetail.Rows.Add(newRow);
			// The returned wrapper shares the row itself, so edits made through it go straight
			// into the Detail table.
			return new DetailEntity(newRow);
		}

		public LinkDetailEntity AddLinkDetail() {
			if (myAction == BOMOptionalCommand.Action.View) {
				throw new Exception(Localizer.GetString((Enum)BOMOptionalMaintStringId.ErrorMessage_CannotEdit));
			} else {
				return InternalAddLinkDetail();
			}
		}

		//=== Private Methods ===
		private LinkDetailEntity InternalAddLinkDetail() {
			DataRow newRow = myDtblLinkDetail.NewRow();
			DBRegistry dbReg = DBRegistry.Create(myBOMOptionalCmd.myDBSetting);

			newRow["BOMOptionalLinkKey"] = dbReg.IncOne(new GlobalUniqueKey());
			newRow["BOMOptionalKey"] = myMasterRow["BOMOptionalKey"];
			newRow["Qty"] = 1;
			newRow.EndEdit();
			myDtblLinkDetail.Rows.Add(newRow);
			return new LinkDetailEntity(newRow);
		}

		//=== Private Methods ===
		private void DetailDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e) {
			myDetailTableHvChange = true;

			// The column name comparison ignores case. If no stock item is found, Description
			// keeps its old value. Setting Description raises ColumnChanged again, but that name
			// does not match, so the handler does not run in a loop.
			if (String.Compare(e.Column.ColumnName, "SubItemCode", true) == 0) {
				CYDETOR.TelroNex.Stock.StockDocumentItem stockItem = myBOMOptionalCmd.myHelper.LoadStockDocumentItem(e.Row[e.Column].ToString());
				if (stockItem != null) {
					e.Row["Description"] = stockItem.Description;
				}
			}
		}
		private void DetailDataRowChangeEventHandler(object sender, DataRowChangeEventArgs e) {
			myDetailTableHvChange = true;
		}

		private void LinkDetailDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e) {
			myLinkDetailTableHvChange = true;

			// Same lookup as for Detail, but it is keyed on BOMItemCode.
			if (String.Compare(e.Column.ColumnName, "BOMItemCode", true) == 0) {
				CYDETOR.TelroNex.Stock.StockDocumentItem stockItem = myBOMOptionalCmd.myHelper.LoadStockDocumentItem(e.Row[e.Column].ToString());
				if (stockItem != null) {
					e.Row["Description"] = stockItem.Description;
				}
			}
		}
		private void LinkDetailDataRowChangeEventHandler(object sender, DataRowChangeEventArgs e) {
			myLinkDetailTableHvChange = true;
		}

		public void BeginLoadDetailData() {
			// While loading, column changes neither set the dirty flag nor trigger stock lookups.
			// RowDeleted stays attached. Removing works with a new delegate because delegates with
			// the same target and method are equal. Each Begin needs exactly one End, or the
			// handler ends up detached or attached twice.
			myDtblDetail.ColumnChanged -= new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
			myDtblDetail.BeginLoadData();
		}

		public void EndLoadDetailData() {
			myDtblDetail.EndLoadData();
			myDtblDetail.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
		}

		public void BeginLoadLinkDetailData() {
			myDtblLinkDetail.ColumnChanged -= new DataColumnChangeEventHandler(LinkDetailDataColumnChangeEventHandler);
			myDtblLinkDetail.BeginLoadData();
		}

		public void EndLoadLinkDetailData() {
			myDtblLinkDetail.EndLoadData();
			myDtblLinkDetail.ColumnChanged += new DataColumnChangeEventHandler(LinkDetailDataColumnChangeEventHandler);
		}
	}

	/// <summary>
	/// A thin handle on one Detail row, with no logic of its own.
	/// </summary>
	public class DetailEntity {
		private DataRow myRow;

		internal DetailEntity(DataRow aRow) {
			myRow = aRow;
		}

		public DataRow Row {
			get { return myRow; }
		}
	}

	public class LinkDetailEntity {
		private DataRow myRow;

		internal LinkDetailEntity(DataRow aRow) {
			myRow = aRow;
		}

		public DataRow Row {
			get { return myRow; }
		}
	}

	/// <summary>
	/// These exceptions carry only a localized message, chosen per validation failure.
	/// </summary>
	[Serializable]
	public class EmptySubItemCodeException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
		public EmptySubItemCodeException()
			: base(Localizer.GetString((Enum)BOMOptionalMaintStringId.ErrorMessage_NotAllowEmptySubItem)) {
		}
	}

	[Serializable]
	public class EmptyBomItemCodeException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
		public EmptyBomItemCodeException()
			: base(Localizer.GetString((Enum)BOMOptionalMaintStringId.ErrorMessage_NotAllowEmptyBOM)) {
		}
	}

	[Serializable]
	public class DuplicateItemCodeException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
		public DuplicateItemCodeException()
			: base(Localizer.GetString((Enum)BOMOptionalMaintStringId.ErrorMessage_DuplicateBOMOptionalCode)) {
		}
	}
}
