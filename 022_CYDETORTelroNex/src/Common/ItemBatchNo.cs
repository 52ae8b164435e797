/*
 * Edits the batch numbers of one item in an in-memory table. Load records the item code and
 * fetches that item's ItemBatch rows in BatchNo order, Add appends a new batch for that item, and
 * Save writes the table back. Create returns the SQL subclass with the DBSetting set, and Add
 * relies on Load having run first.
 */
using System;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Common {
	public class ItemBatchNo {
    protected DBSetting myDBSetting;
    protected DataTable myItemBatchTable;
    protected string myItemCode;

    internal ItemBatchNo() {
      myItemBatchTable = new DataTable();
    }

    public static ItemBatchNo Create(DBSetting dbSetting) {
      ItemBatchNo itemBatch;
      if (dbSetting.ServerType == DBServerType.SQL)
        itemBatch = new ItemBatchNoSQL();
      else
        throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
      itemBatch.myDBSetting = dbSetting;
      return itemBatch;
    }

    public DataTable ItemBatchTable {
      get { return myItemBatchTable; }
    }

    public virtual void Load(string itemCode) {
      myItemCode = itemCode;
    }

    public virtual void Save() {
    }

		/// <summary>
		/// Rows.Find needs a two-column primary key on the table; the constructor's empty table has
		/// none, so Add before Load throws.
		/// </summary>
		public void Add(string batchNo, string description, object manufacturedDate, object expiryDate, object lastSaleDate) {
			if (batchNo == null)
				throw new ArgumentNullException("batchNo");
			if (description == null)
				throw new ArgumentNullException("description");
			
			// The batch number is trimmed before the duplicate check, so " B01 " and "B01"
			// collide, and the trimmed text is what gets stored.
			batchNo = batchNo.Trim();
			if (batchNo.Length == 0)
				throw new CYDETOR.Application.AppException("batchNo can't be empty.");
      DataRow itemBatchNo = myItemBatchTable.Rows.Find(new object[] {myItemCode, batchNo});
      if (itemBatchNo != null)
        throw new DuplicateBatchNoException();
      itemBatchNo = myItemBatchTable.NewRow();
      itemBatchNo["ItemCode"] = myItemCode;
      itemBatchNo["BatchNo"] = batchNo;
      itemBatchNo["Description"] = description;
      // A null date is stored as DBNull; any other object is stored as given and must suit the
      // column type. New batches start with BalQty 0.
      itemBatchNo["ManufacturedDate"] = (manufacturedDate == null) ? DBNull.Value : manufacturedDate;
      itemBatchNo["ExpiryDate"] = (expiryDate == null) ? DBNull.Value : expiryDate;
      itemBatchNo["LastSaleDate"] = (lastSaleDate == null) ? DBNull.Value : lastSaleDate;
      itemBatchNo["BalQty"] = 0;
      itemBatchNo.EndEdit();
      myItemBatchTable.Rows.Add(itemBatchNo);
		}
	}

	public class ItemBatchNoSQL : ItemBatchNo {
    public override void Load(string itemCode) {
      base.Load(itemCode);
      // Clear keeps the columns, so each reload refills the same table for the new item.
      myItemBatchTable.Clear();
      myDBSetting.LoadDataTable(myItemBatchTable, "SELECT * FROM ItemBatch WHERE ItemCode=? ORDER By BatchNo", true, itemCode);
    }

    public override void Save() {
      myDBSetting.SimpleSaveDataTable(myItemBatchTable, "SELECT * FROM ItemBatch");
    }
  }

  [Serializable]
  public class DuplicateBatchNoException : CYDETOR.TelroNex.ContextException.StandardApplicationException {
    public DuplicateBatchNoException()
      : base(Localizer.GetString(ItemBatchNoStringId.DuplicateBatchNo)) {
    }

    protected DuplicateBatchNoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
      : base(info, ctxt) {
    }
  }
}
