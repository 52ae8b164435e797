/*
 * Holds one consignment document as a DataSet with Master, Detail and SerialNoTrans tables, and
 * lets callers edit, import, export, validate and save it through a ConsignmentCommand. Handlers
 * on the master and detail tables keep derived values in step. A customer or branch code fills
 * addresses, and an item code pulls item data and a price. InQty or OutQty sets the signed Qty,
 * and Qty, UnitPrice or Discount recompute SubTotal, which rolls up into the master NetTotal, with
 * a script hook after each change. The myAction state gates calls: detail edits and imports need
 * Edit or New, Edit, Delete and voiding need View, and Save or Cancel end in View.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.Application;
using System.IO;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Common;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Parser;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Document;
namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    /// <summary>
    /// Master fields read here as properties (DocNo, DebtorCode, DocDate, BranchCode, Description
    /// and others) are not declared in this class, so they are inherited from the base record built
    /// on master row 0. The table handlers below write straight into the same row those properties
    /// read.
    /// </summary>
    public class Consignment : ConsignmentCommonMasterRecord, IImportExport
    {
        /// <summary>
        /// Holds the Master, Detail and SerialNoTrans tables that the constructor looks up by name.
        /// An optional ShadowMaster table is read only by IsModified. The whole set is written out
        /// by ExportAsXml and rolled back by Cancel.
        /// </summary>
        internal DataSet myDataSet;
        /// <summary>
        /// Current mode of the document: the constructor takes whatever the command passes, Edit
        /// sets Edit, and Save and Cancel set View. Methods compare only against View, so New and
        /// Edit behave alike except in Save, where New always overwrites the last-modified stamp.
        /// </summary>
        private ConsignmentAction myAction;
        private ConsignmentCommand myCommand;
        private DataTable myMasterTable;
        private DataTable myDetailTable;
        private DataTable mydtSerialNo;
        /// <summary>
        /// When true, changing a detail ItemCode loads the item's description, further description
        /// and UOM through the command. When false, only BatchNo, Location and the auto price react
        /// to the change.
        /// </summary>
        private bool myEnableAutoLoadItemDetail = false;
        /// <summary>
        /// Re-entrancy guard for the InQty/OutQty logic. While it is set, the ColumnChanging
        /// direction check and the ColumnChanged quantity rewrite both skip, so the writes those
        /// handlers make to Qty, InQty and OutQty do not start the same logic again.
        /// </summary>
        private bool myInUpdateQty = false;
        private StockPrice myStockPrice;
        private string myDocType;
        private ScriptObject myScriptObject;
        private object myUserData;
        /// <summary>
        /// When false, Save skips the outstanding-quantity check. Even when true, a user holding
        /// the INV_SALES_CSGN_SAVE_NEGATIVE_QTY right also skips it.
        /// </summary>
        private bool myCheckNegativeOutstandingQty = true;
        private bool myAllowInactiveAccNo = false;

        /// <summary>
        /// Nesting count kept by DisableCheckInactiveItem and EnableCheckInactiveItem. Save skips
        /// CheckInactiveItem while it is above zero, and it never goes below zero.
        /// </summary>
        private int myDisableCheckInactiveItemCounter = 0;
        /// <summary>
        /// When set, a Discount edit is first rewritten by CommonFunction.PutPercentage and only
        /// then recomputes SubTotal; when clear, a Discount edit recomputes SubTotal at once.
        /// </summary>
        private bool myAutoConvertDiscountToPercentage;
        private string myDocNoFormatName = "";
        /// <summary>
        /// When true, Save leaves LastModified and LastModifiedUserID as they were for an existing
        /// document; a New document is stamped regardless.
        /// </summary>
        private bool myKeepLastModifiedInfo = false;

        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        protected GeneralSetting myGeneralSetting;

        public event ConfirmChangingItemCodeEventHandler ConfirmChangingItemCodeEvent;
        public event ConfirmChangingItemCodeEventHandler ValuePositionChangedEvent;
        public event ConfirmSerialNumberQuantityNotMatchEventHandler ConfirmSerialNumberQuantityNotMatchEvent;
        public event SetDocNoFormatEventHandler SetDocNoFormatEvent;
        public event ConfirmInactiveItemCodeEventHandler ConfirmInactiveItemCodeEvent;
        /// <summary>
        /// Expects aDataSet to hold a Master table with at least one row, plus Detail and
        /// SerialNoTrans tables. The base call indexes Master.Rows[0] before any other line runs,
        /// so a missing or empty Master table fails here. Settings, the script object and the price
        /// helper are fetched once from the command's DBSetting and kept for the object's life.
        /// </summary>
        internal Consignment(ConsignmentCommand command, DataSet aDataSet, ConsignmentAction action)
            : base(aDataSet.Tables["Master"].Rows[0])
        {
            this.myCommand = command;

            myDataSet = aDataSet;
            myAction = action;
            myDocType = "CG";
            myDecimalSetting = DecimalSetting.GetOrCreate(command.DBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(command.DBSetting);
            // this.Command returns myCommand, so this line depends on myCommand having been
            // assigned above.
            myGeneralSetting = GeneralSetting.GetOrCreate(this.Command.DBSetting);

            myScriptObject = ScriptManager.CreateObject(command.DBSetting, "CSGN");
            myStockPrice = StockPrice.Create(command.DBSetting);
            myMasterTable = myDataSet.Tables["Master"];
            myDetailTable = myDataSet.Tables["Detail"];
            mydtSerialNo = myDataSet.Tables["SerialNoTrans"];

            // Points myRow, which MasterRow, Save and the import code write through, at the same
            // first master row the base record received.
            this.myRow = myMasterTable.Rows[0];
            // Every handler attached here is detached again in PrepareForDispose.
            // BeginLoadDetailData detaches all but the RowDeleting one, so the script's
            // OnDetailDeleting still runs while in load mode.
            myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);
            myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
            myDetailTable.RowDeleting += new DataRowChangeEventHandler(myDetailTable_RowDeleting);
            myDetailTable.RowDeleted += new DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
            myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);

            // The flag is read only here, so a registry change made after construction does not
            // affect this document.
            myAutoConvertDiscountToPercentage = CYDETOR.Data.DBRegistry.Create(command.DBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AutoConvertDiscountToPercentage());
        }

        void myDetailTable_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            // Runs the script's OnDetailDeleting before the row is marked deleted, so the script
            // can still read its current values through the args.
            ConsignmentDetailDeletingEventArgs args = new ConsignmentDetailDeletingEventArgs(this, e.Row);
            ScriptObject.RunMethod("OnDetailDeleting", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// 清除 Consignment 中所有內容
        /// </summary>
        public void PrepareForDispose()
        {
            // Drops the command reference, detaches every table handler, and removes all rows,
            // keys and columns, leaving empty tables. After this call, any member that goes
            // through myCommand, such as Save, AddDetail or the debtor lookup in the master
            // handler, has no command to use.
            this.myCommand = null;

            this.myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);
            this.myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
            this.myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
            this.myDetailTable.RowDeleting -= new DataRowChangeEventHandler(myDetailTable_RowDeleting);
            this.myDetailTable.RowDeleted -= new DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
            this.myDetailTable.ColumnChanging -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);
            this.myMasterTable.Clear();
            this.myDetailTable.Clear();
            this.myMasterTable.PrimaryKey = null;
            this.myMasterTable.Columns.Clear();
            this.myDetailTable.PrimaryKey = null;
            this.myDetailTable.Columns.Clear();
        }

        public static bool CanCopyMasterField(string columnName)
        {
            // Fields that identify, date, stamp or link a document are not copied from another
            // document. The match ignores case, so "docno" is refused the same as "DocNo".
            // ImportFromDataSet uses this list to pick master columns.
            string[] NotAllowCopyFieldList = new string[] {
                "ReferDocKey","ReferPaymentDocKey","DocKey",
                "DocNo","DocDate","PrintCount","Cancelled",
                "LastModified", "LastModifiedUserID",
                "CreatedTimeStamp","CreatedUserID",
                "LastUpdate","CanSync","SourceType","SourceKey"
            };
            foreach (string fieldName in NotAllowCopyFieldList)
            {
                if (String.Compare(fieldName, columnName, true) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool CanCopyDetailField(string columnName)
        {
            // Detail keys and ordering are not copied: a pasted line keeps the fresh DtlKey, the
            // current DocKey and the new Seq that AddDetail gave it.
            string[] NotAllowCopyFieldList = new string[] { "DtlKey", "DocKey", "Seq" };
            foreach (string fieldName in NotAllowCopyFieldList)
            {
                if (String.Compare(fieldName, columnName, true) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 自定义数据
        /// </summary>
        public object UserData
        {
            get { return myUserData; }
            set { myUserData = value; }
        }


        /// <summary>
        /// 单号格式名称
        /// </summary>
        public string DocNoFormatName
        {
            get { return myDocNoFormatName; }
            set
            {
                // 当设置单号格式名称时，尝试调用其对应的回调方法（如果有的话）。
                // 这个操作必须在 myDocNoFormatName 之前做，这样才可以在回调方法里
                // 判定原先的 DocNoFormatName，也就是传入的 value 是何种类别。
                if (SetDocNoFormatEvent != null)
                {
                    this.SetDocNoFormatEvent(value);
                }

                // 记录当前设置的值
                myDocNoFormatName = value;
            }
        }

        public bool EnableAutoLoadItemDetail
        {
            get { return myEnableAutoLoadItemDetail; }
            set { myEnableAutoLoadItemDetail = value; }
        }

        /// <summary>
        /// 指定是否要检查保存后的可交货数量是否为负数，默认为 true
        /// </summary>
        public bool CheckNegativeOutstandingQty
        {
            get { return myCheckNegativeOutstandingQty; }
            set { myCheckNegativeOutstandingQty = value; }
        }

        /// <summary>
        /// 指定是否允许客户状态为 Inactive（不活动）
        /// <para>默认为 false（不允许）</para>
        /// 设为 true，就不会在 客户状态为 Inactive（不活动） 时，抛出异常 InactiveAccNoException
        /// </summary>
        public bool AllowInactiveAccNo
        {
            get { return myAllowInactiveAccNo; }
            set { myAllowInactiveAccNo = value; }
        }

        /// <summary>
        /// 获取Master DataTable
        /// </summary>
        public DataTable DataTableMaster
        {
            get { return myMasterTable; }
        }

        /// <summary>
        /// 获取Detail DataTable
        /// </summary>
        public DataTable DataTableDetail
        {
            get { return myDetailTable; }
        }

        /// <summary>
        /// 获取 Detail DataTable Serial No
        /// </summary>
        public DataTable DataTableSerialNo
        {
            get { return mydtSerialNo; }
        }

        /// <summary>
        /// 获取Consignment DataSet
        /// </summary>
        public DataSet ConsignmentDataSet
        {
            get { return myDataSet; }
        }

        /// <summary>
        /// 获取当前有多少条项目细节
        /// </summary>
        public int DetailCount
        {
            get
            {
                // Counts only rows not marked deleted, so a line removed with DeleteDetail stops
                // counting at once, even though it stays in the table until the save.
                return GetValidDetailRows().Length;
            }
        }

        /// <summary>
        /// 获取有效 DataTable Rows（已经删除的 Detail Rows 不会在这里传回）
        /// </summary>
        /// <returns></returns>
        public DataRow[] GetValidDetailRows()
        {
            // An empty filter with the CurrentRows state returns every added, modified or
            // unchanged row and leaves deleted ones out. The rows come back ordered by Seq, which
            // is the index order that EditDetail(int) and InsertDetailBefore use.
            return myDetailTable.Select("", "Seq", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// 获取某明细条目中的序列号数量
        /// </summary>
        /// <param name="dtlKey"></param>
        /// <returns></returns>
        public long GetSerialNumberCount(long dtlKey)
        {
            long result = 0;
            // Adds up the Count column of every serial-number row for the given line, so a line
            // with no serial rows gives 0. The key is a long, so the built filter is a plain
            // numeric comparison such as DtlKey = 42.
            DataRow[] rowList = mydtSerialNo.Select("DtlKey = " + dtlKey.ToString());
            foreach (DataRow row in rowList)
            {
                result += CYDETOR.Data.Convert.ToInt64(row["Count"]);
            }
            return result;
        }

        /// <summary>
        /// 获取单据的状态
        /// </summary>
        public ConsignmentAction Action
        {
            get { return myAction; }
        }

        /// <summary>
        /// 获取 Consignment Command
        /// </summary>
        public ConsignmentCommand Command
        {
            get { return myCommand; }
        }

        /// <summary>
        /// 获取单据的Master Row
        /// </summary>
        public DataRow MasterRow
        {
            get { return myRow; }
        }

        /// <summary>
        /// 获取 Script Object
        /// </summary>
        public ScriptObject ScriptObject
        {
            get
            {
                return myScriptObject;
            }
        }


        public bool KeepLastModifiedInfo
        {
            get { return myKeepLastModifiedInfo; }
            set { myKeepLastModifiedInfo = value; }
        }


        /// <summary>
        /// 暂存数据 (不会进入编辑模式，不会改变档期状态)
        /// </summary>
        /// <param name="saveReason"></param>
        public void SaveToTempDocument(string saveReason)
        {
            // Hands the document to the command with no mode or validation checks from this class.
            myCommand.SaveToTempDocument(this, saveReason);
        }

        /// <summary>
        /// 储存单据
        /// </summary>
        [Obsolete("The userID parameter will be ignored.")]
        public void Save(string userID)
        {
            // Same as Save(); the userID argument is not used, and the stamped user comes from the
            // current login.
            Save();
        }

        /// <summary>
        /// 储存单据
        /// </summary>
        public void Save()
        {
            // Only Edit or New documents can be saved. The checks run in a fixed order, and any of
            // them can throw before anything is written, leaving the mode unchanged. Only after
            // all checks pass is the master row stamped and passed to the command. The mode ends
            // as View even when nothing had changed.
            if (myAction == ConsignmentAction.View)
            {
                throw new Exception(Localizer.GetString(ConsignmentStringId.ErrorMessage_UnableSave));
            }

            // 检查 UserAuthentication 信息是否已经验证通过
            myUserAuthentication.CheckHasLogined();

            // 检查当前已经过账的单据 + 还未过账的临时单据，是否已经超过了系统所限制的数量。
            TransactionControl.CheckTransactionCount(myCommand.DBSetting);

            // 依照档期来确保记帐日 (DocDate) 是在这个档期范围内，如果不是，则抛出异常 DateOutOfRangeException
            myCommand.FiscalYear.CheckTransactionDate((DateTime)DocDate, "Consignment", myCommand.DBSetting);

            // 检查当前 AccNo 是否允许繼績使用，如果不是（并且是新增单据），则抛出异常 InactiveAccNoException
            if (!myAllowInactiveAccNo && !CheckInactiveAccNo())
            {
                throw new InactiveAccNoException((string)DebtorCode);
            }

            // Skipped while DisableCheckInactiveItem calls outnumber EnableCheckInactiveItem
            // calls.
            if (!IsCheckInactiveItemDisabled())
            {
                CheckInactiveItem();
            }

            // Runs on every save, unlike the inactive-item check, and it can stop the save only
            // through the confirm event.
            CheckSerialNumberQuantityNotMatch();
            // 检查保存后的可交货数量是否为负数
            if (myCheckNegativeOutstandingQty && !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_SAVE_NEGATIVE_QTY"))
            {
                // Builds a table of net quantity changes keyed by DocKey, ItemCode, UOM, Location,
                // BatchNo, ProjNo and DeptNo from the pending detail edits. Deleted rows subtract
                // their original Qty, modified rows subtract the original and add the current Qty,
                // and added rows add the current Qty. For example, a line edited from Qty 5 to 3
                // with the same key nets to -2, while a line moved to another location gives -5
                // under the old key and +3 under the new one.
                DataTable changes = CreateSameDetailTable();

                foreach (DataRow row in myDataSet.Tables["Detail"].Rows)
                {
                    long itemKey;
                    string itemCode;
                    string uom;
                    string location;
                    string batchNo;
                    string projNo, deptNo;
                    decimal qty;

                    // Deleted rows can be read only through the Original version, because reading
                    // the current version of a deleted DataRow throws.
                    if (row.RowState == DataRowState.Deleted)
                    {
                        itemKey = CYDETOR.Data.Convert.ToInt64(row["DocKey", DataRowVersion.Original]);
                        itemCode = row["ItemCode", DataRowVersion.Original].ToString();
                        uom = row["UOM", DataRowVersion.Original].ToString();
                        location = row["Location", DataRowVersion.Original].ToString();
                        batchNo = row["BatchNo", DataRowVersion.Original].ToString();
                        projNo = row["ProjNo", DataRowVersion.Original].ToString();
                        deptNo = row["DeptNo", DataRowVersion.Original].ToString();
                        qty = -CYDETOR.Data.Convert.ToDecimal(row["Qty", DataRowVersion.Original]);

                        UpdateToSameDetailTable(changes, itemKey, itemCode, uom, location, batchNo, projNo, deptNo, qty);
                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        itemKey = CYDETOR.Data.Convert.ToInt64(row["DocKey", DataRowVersion.Original]);
                        itemCode = row["ItemCode", DataRowVersion.Original].ToString();
                        uom = row["UOM", DataRowVersion.Original].ToString();
                        location = row["Location", DataRowVersion.Original].ToString();
                        batchNo = row["BatchNo", DataRowVersion.Original].ToString();
                        projNo = row["ProjNo", DataRowVersion.Original].ToString();
                        deptNo = row["DeptNo", DataRowVersion.Original].ToString();
                        qty = -CYDETOR.Data.Convert.ToDecimal(row["Qty", DataRowVersion.Original]);

                        UpdateToSameDetailTable(changes, itemKey, itemCode, uom, location, batchNo, projNo, deptNo, qty);

                        itemKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                        itemCode = row["ItemCode"].ToString();
                        uom = row["UOM"].ToString();
                        location = row["Location"].ToString();
                        batchNo = row["BatchNo"].ToString();
                        projNo = row["ProjNo"].ToString();
                        deptNo = row["DeptNo"].ToString();
                        qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                        UpdateToSameDetailTable(changes, itemKey, itemCode, uom, location, batchNo, projNo, deptNo, qty);
                    }
                    else if (row.RowState == DataRowState.Added)
                    {
                        itemKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                        itemCode = row["ItemCode"].ToString();
                        uom = row["UOM"].ToString();
                        location = row["Location"].ToString();
                        batchNo = row["BatchNo"].ToString();
                        projNo = row["ProjNo"].ToString();
                        deptNo = row["DeptNo"].ToString();
                        qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);

                        UpdateToSameDetailTable(changes, itemKey, itemCode, uom, location, batchNo, projNo, deptNo, qty);
                    }
                }

                // Keys whose changes cancel out, such as a line deleted and re-added with the same
                // quantity, are skipped by the Qty <> 0 filter.
                foreach (DataRow row in changes.Select("Qty <> 0"))
                {
                    if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
                    {
                        decimal qty;
                        if (row.RowState == DataRowState.Added)
                        {
                            // The net change is rounded to the configured quantity precision
                            // before it is compared.
                            qty = myDecimalSetting.RoundQuantity(row["Qty"]);
                        }
                        else // (row.RowState == DataRowState.Modified)
                        {
                            qty = myDecimalSetting.RoundQuantity(row["Qty"]) - myDecimalSetting.RoundQuantity(row["Qty", DataRowVersion.Original]);
                        }

                        DataRow masterRow = this.myMasterTable.Rows[0];
                        // Adds the outstanding quantity the command reports for this customer,
                        // item, UOM, location, branch, batch, project and department, and fails
                        // when the sum is below zero. For example, a net change of -2 against an
                        // outstanding 1 gives -1 and throws an AppException naming the item and
                        // the formatted -1.
                        qty = qty + myCommand.GetOutstandingQty(
                            masterRow["DebtorCode"].ToString(), row["ItemCode"].ToString(),
                            row["UOM"].ToString(), row["Location"].ToString(), masterRow["BranchCode"],
                            row["BatchNo"], row["ProjNo"], row["DeptNo"]);
                        if (qty < 0)
                        {
                            throw new AppException(Localizer.GetString(ConsignmentStringId.ErrorMessage_CannotSaveNegativeOutstandingConsignmentQty, row["ItemCode"].ToString(), myDecimalSetting.FormatQuantity(qty)));
                        }
                    }
                }
            }

            // 是否 Master Row, 或 Detail Row 被修改过？ 如果是的话，则进行储存动作
            bool needSave = (myRow.RowState != DataRowState.Unchanged);
            // needSave becomes true when the master row, any current detail row, or any deleted
            // detail row carries a pending change. Changes found only in the serial-number table
            // do not set it. An untouched document is not written but still leaves Edit mode.
            if (!needSave)
            {
                DataRow[] allDetailRow = GetValidDetailRows();
                foreach (DataRow detailRow in allDetailRow)
                {
                    if (!needSave && detailRow.RowState != DataRowState.Unchanged)
                    {
                        needSave = true;
                    }
                }
            }
            // Deleted rows are invisible to GetValidDetailRows, so they are counted separately
            // through the Deleted row state.
            if (!needSave && myDetailTable.Select("", "Seq", DataViewRowState.Deleted).Length != 0)
            {
                needSave = true;
            }

            if (needSave)
            {
                // 如果不需要保持原来的Last Modified信息，则用当前的User ID 及 Time覆盖
                if (!myKeepLastModifiedInfo || myAction == ConsignmentAction.New)
                {
                    // Stamps the login user and the database server's clock, not the local
                    // machine's.
                    myRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
                    myRow["LastModified"] = myCommand.DBSetting.GetServerTime();
                }
                // The creation stamp is filled only when it converts to DateTime.MinValue. It then
                // copies LastModified, which is the value just stamped unless KeepLastModifiedInfo
                // kept the earlier one.
                if (CYDETOR.Data.Convert.ToDateTime(myRow["CreatedTimeStamp"]) == DateTime.MinValue)
                {
                    myRow["CreatedTimeStamp"] = myRow["LastModified"];
                }

                if (myRow["CreatedUserID"].ToString().Length == 0)
                {
                    myRow["CreatedUserID"] = myRow["LastModifiedUserID"];
                }

                // LastUpdate counts saves of this document: each write raises it by one, so 4
                // becomes 5.
                myRow["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(myRow["LastUpdate"]) + 1;

                // Ends any edit left open on the master row, so that its proposed values become
                // current before the command reads them.
                myRow.EndEdit();

                myCommand.SaveData(this);
            }

            // Reached both after a save and when nothing had changed; either way the document is
            // back in View.
            myAction = ConsignmentAction.View;
        }

        /// <summary>
        /// 检查单据里面的产品是否为不 active
        /// <para>如果有，则触发 ConfirmInactiveItemCodeEvent Event</para>
        /// </summary>
        private void CheckInactiveItem()
        {
            // Collects the ItemCode of each non-deleted line, skipping blanks, each followed by
            // "\n\r". The trailing separator is cut by keeping all but the last two characters, so
            // lines A and B yield "A\n\rB". With no item codes, the check ends without a query.
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in this.myDataSet.Tables["Detail"].Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                string itemCode = row["ItemCode"].ToString();
                if (itemCode.Length > 0)
                {
                    sb.Append(itemCode);
                    sb.Append("\n\r");
                }
            }
            if (sb.Length == 0)
            {
                return;
            }
            string param1 = sb.ToString(0, sb.Length - 2);
            // The joined string goes to the database function List2. The rows that come back are
            // those whose Item is not among the items flagged active, and the first column of each
            // row is listed in the message.
            DataTable dt = this.myCommand.DBSetting.GetDataTable("SELECT * FROM List2(?) WHERE Item NOT IN (SELECT ItemCode FROM Item WHERE IsActive='T')", false, param1);

            if (dt.Rows.Count > 0)
            {
                bool hasAccessRightToSave = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_SAVE_INACTIVE_ITEMS", false);
                sb = new StringBuilder();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (i > 0) sb.Append(", ");
                    sb.Append(dt.Rows[i][0].ToString());
                }
                string inactiveItemCodes = sb.ToString();

                // Without the SYS_BHV_SAVE_INACTIVE_ITEMS right, the save fails outright. With it,
                // a subscriber to ConfirmInactiveItemCodeEvent can refuse and abort the save, and
                // with no subscriber the save goes on.
                if (!hasAccessRightToSave)
                {
                    throw new InactiveItemCodeException(inactiveItemCodes);
                }
                else if (this.ConfirmInactiveItemCodeEvent != null && !this.ConfirmInactiveItemCodeEvent(inactiveItemCodes))
                {
                    throw new CYDETOR.TelroNex.ContextException.AbortException();
                }
            }
        }
        /// <summary>
        /// 检查数量与序列号数量是否相同
        /// </summary>
        private void CheckSerialNumberQuantityNotMatch()
        {
            // A null result is treated as no mismatch. Otherwise the table goes to
            // ConfirmSerialNumberQuantityNotMatchEvent, and only a subscriber returning false
            // aborts the save; with no subscriber the mismatch is accepted.
            DataTable dt = SerialNumberHelper.GetSerialNumberNotMatchTable(myCommand.DBSetting, this.myDetailTable, this.mydtSerialNo);
            if (dt != null)
            {
                if (this.ConfirmSerialNumberQuantityNotMatchEvent != null && !this.ConfirmSerialNumberQuantityNotMatchEvent(myCommand.DBSetting, dt))
                {
                    throw new CYDETOR.TelroNex.ContextException.AbortException();
                }
            }
        }

        /// <summary>
        /// 检查新增单据的客户编号在数据库中的状态是否为 Inactive。
        /// 可以在保存前设置 AllowInactiveAccNo = true 来绕过这个检查。
        /// </summary>
        /// <returns>return false if invalid</returns>
        private bool CheckInactiveAccNo()
        {
            // A document counts as new when no saved CSGN row has the same DocNo and DebtorCode,
            // and only then is the customer's IsActive read. A stored "F" fails the check, while a
            // missing customer or any other value passes, and a matched document always passes.
            // Because both fields must match, a saved document whose customer code was changed is
            // checked as well.
            if (this.myCommand.DBSetting.GetFirstDataRow("Select * From CSGN Where DocNo=? And DebtorCode=?", DocNo.ToString(), DebtorCode.ToString()) == null) // 不是修改资料
            {
                object isActive = this.myCommand.DBSetting.ExecuteScalar("Select IsActive From Debtor Where AccNo=?", DebtorCode.ToString());
                if (isActive != null && isActive.ToString() == "F")
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 取消编辑
        /// </summary>
        public void Cancel()
        {
            if (myAction == ConsignmentAction.View)
            {
                throw new Exception(Localizer.GetString(ConsignmentStringId.ErrorMessage_UnableCancel));
            }

            // RejectChanges rolls every table in the set, serial numbers included, back to its
            // last accepted state, so added lines disappear and deleted ones return.
            myDataSet.RejectChanges();
            myAction = ConsignmentAction.View;
        }

        protected bool RunBeforeEditEvent()
        {
            // Gives the script's BeforeEdit a chance to veto; setting Cancel on the args makes
            // this method return false.
            ConsignmentBeforeEditEventArgs args = new ConsignmentBeforeEditEventArgs(this);
            ScriptObject.RunMethod("BeforeEdit", new Type[] { args.GetType() }, new object[] { args });
            return !args.Cancel;
        }

        /// <summary>
        /// 設定单据为编辑状态
        /// </summary>
        public void Edit()
        {
            // Only a document in View can enter Edit. The fiscal-date check and the BeforeEdit
            // script both run before the mode changes, and an exception from either leaves the
            // document in View and is rethrown.
            if (myAction == ConsignmentAction.View)
            {
                try
                {
                    // 依照档期来确保记帐日 (DocDate) 是在这个档期范围内，如果不是，则抛出异常 DateOutOfRangeException
                    myCommand.FiscalYear.CheckTransactionDate((DateTime)DocDate, "Consignment", myCommand.DBSetting);

                    if (!this.RunBeforeEditEvent())
                    {
                        // A script veto comes out as a StandardApplicationException with an empty
                        // message, which the catch below rethrows.
                        throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
                    }

                    myAction = ConsignmentAction.Edit;
                }
                catch (Exception ex)
                {
                    myAction = ConsignmentAction.View;
                    throw ex;
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
            }
        }

        /// <summary>
        /// 刪除单据
        /// </summary>
        public void Delete()
        {
            if (myAction == ConsignmentAction.View)
            {
                // Deletion goes straight to the command by DocKey and is allowed only from View.
                // The tables held here keep their rows, and the mode stays unchanged afterwards.
                myCommand.Delete(CYDETOR.Data.Convert.ToInt64(myMasterTable.Rows[0]["DocKey"]));
            }
            else
            {
                throw new InvalidOperationException("Cannot delete the document which is in Edit/New mode.");
            }
        }

        /// <summary>
        /// 取消单据
        /// </summary>
        /// <param name="userID"></param>
        public void CancelDocument(string userID)
        {
            if (myAction == ConsignmentAction.View)
            {
                // Voiding reuses Edit and Save, so it passes the same fiscal-date, BeforeEdit and
                // save checks as a normal edit and can fail on any of them. If Save throws, the
                // document stays in Edit with Cancelled already changed. userID reaches only the
                // obsolete Save overload, which ignores it.
                Edit();
                myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                Save(userID);
            }
            else
            {
                throw new InvalidOperationException("Cannot void the document which is in Edit/New mode.");
            }
        }

        /// <summary>
        /// 反取消单据
        /// </summary>
        /// <param name="userID"></param>
        public void UncancelDocument(string userID)
        {
            if (myAction == ConsignmentAction.View)
            {
                // Mirror of CancelDocument, with the flag set back to false; the same checks and
                // failure behaviour apply.
                Edit();
                myRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                Save(userID);
            }
            else
            {
                throw new InvalidOperationException("Cannot un-void the document which is in Edit/New mode.");
            }
        }

        /// <summary>
        /// The primary key over all seven grouping columns lets UpdateToSameDetailTable find an
        /// existing entry with Rows.Find and add to it, so each key appears at most once.
        /// </summary>
        private static DataTable CreateSameDetailTable()
        {
            DataTable result = new DataTable();
            result.Columns.Add(new DataColumn("DocKey", typeof(long)));
            result.Columns.Add(new DataColumn("ItemCode", typeof(string)));
            result.Columns.Add(new DataColumn("UOM", typeof(string)));
            result.Columns.Add(new DataColumn("Location", typeof(string)));
            result.Columns.Add(new DataColumn("BatchNo", typeof(string)));
            result.Columns.Add(new DataColumn("ProjNo", typeof(string)));
            result.Columns.Add(new DataColumn("DeptNo", typeof(string)));
            result.Columns.Add(new DataColumn("Qty", typeof(decimal)));
            result.PrimaryKey = new DataColumn[] { result.Columns["DocKey"], result.Columns["ItemCode"], result.Columns["UOM"], result.Columns["Location"], result.Columns["BatchNo"], result.Columns["ProjNo"], result.Columns["DeptNo"] };
            return result;
        }

        private static void UpdateToSameDetailTable(DataTable table, long dockey, string itemCode, string uom, string location, string batchNo, string projNo, string deptNo, decimal qty)
        {
            // Rows.Find takes the key values in the same order as the primary key columns. A hit
            // adds qty to the existing row, so 5 and then -2 leave 3; a miss adds a new row
            // holding qty.
            DataRow row = table.Rows.Find(new object[] { dockey, itemCode, uom, location, batchNo, projNo, deptNo });
            if (row != null)
            {
                row.BeginEdit();
                row["Qty"] = CYDETOR.Data.Convert.ToDecimal(row["Qty"]) + qty;
                row.EndEdit();
            }
            else
            {
                DataRow newRow = table.NewRow();
                newRow["DocKey"] = dockey;
                newRow["ItemCode"] = itemCode;
                newRow["UOM"] = uom;
                newRow["Location"] = location;
                newRow["BatchNo"] = batchNo;
                newRow["ProjNo"] = projNo;
                newRow["DeptNo"] = deptNo;
                newRow["Qty"] = qty;
                newRow.EndEdit();
                table.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// 把单据以 XML 的格式汇出
        /// </summary>
        /// <returns>XML string</returns>
        public string ExportAsXml()
        {
            StringWriter resultWriter = new StringWriter();
            // WriteSchema embeds the table schemas in the XML, which ImportFromXml reads back with
            // XmlReadMode.Auto.
            myDataSet.WriteXml(resultWriter, XmlWriteMode.WriteSchema);
            return resultWriter.ToString();
        }
        /// <summary>
        /// 把单据以 Tab delimitted text 的格式汇出
        /// </summary>
        /// <returns>Text string</returns>
        ///
        public string ExportAsTabDelimiterText()
        {
            // Produces a title line and a blank line, then one "Name<TAB>value" line per master
            // field, then a header row and one row per detail line. ImportFromTabDelimitedText
            // reads this same layout back.
            string documentCaption = "";

            //setup document name
            if (myDocType == "CG")
            {
                documentCaption = "Consignment";
            }

            StringBuilder result = new StringBuilder();
            // The title joins the current OEM product name with the caption; only doc type "CG"
            // gets a caption, and any other leaves it empty.
            result.AppendLine(string.Format("{0} {1}", OEM.GetCurrentOEM().ProductName, documentCaption));
            result.AppendLine();

            DataTable masterRow = myDataSet.Tables["Master"];
            // The detail table is copied, and Select with a sort returns only current rows, so
            // deleted lines are left out of the export.
            DataTable detailRow = myDataSet.Tables["Detail"].Copy();
            DataRow masterSourceRow = masterRow.Rows[0];

            // Optional master columns are written only when the table has them; the fields read
            // through typed properties are always written.
            if (masterSourceRow.Table.Columns.Contains("DebtorCode")) { result.AppendLine("DebtorCode" + "\t" + masterSourceRow["DebtorCode"].ToString()); }
            if (masterSourceRow.Table.Columns.Contains("DebtorName")) { result.AppendLine("DebtorName" + "\t" + masterSourceRow["DebtorName"].ToString()); }
            result.AppendLine("InvAddr1" + "\t" + InvAddr1.ToString());
            result.AppendLine("InvAddr2" + "\t" + InvAddr2.ToString());
            result.AppendLine("InvAddr3" + "\t" + InvAddr3.ToString());
            result.AppendLine("InvAddr4" + "\t" + InvAddr4.ToString());
            result.AppendLine("BranchCode" + "\t" + BranchCode.ToString());
            if (masterSourceRow.Table.Columns.Contains("SalesLocation")) { result.AppendLine("SalesLocation" + "\t" + masterSourceRow["SalesLocation"].ToString()); }
            result.AppendLine("DocNo" + "\t" + DocNo.ToString());
            DateTime dtDate = (DateTime)DocDate;
            // The date goes out under the name "Date", which ImportToMasterTable maps back to
            // DocDate, in the general setting's date format.
            result.AppendLine("Date" + "\t" + myGeneralSetting.FormatDate(dtDate));
            if (masterSourceRow.Table.Columns.Contains("SalesAgent")) { result.AppendLine("SalesAgent" + "\t" + masterSourceRow["SalesAgent"].ToString()); }
            if (masterSourceRow.Table.Columns.Contains("ShipVia")) { result.AppendLine("ShipVia" + "\t" + masterSourceRow["ShipVia"].ToString()); }
            if (masterSourceRow.Table.Columns.Contains("ShipInfo")) { result.AppendLine("ShipInfo" + "\t" + masterSourceRow["ShipInfo"].ToString()); }
            result.AppendLine("Description" + "\t" + Description.ToString());
            result.AppendLine("Ref" + "\t" + Ref.ToString());
            result.AppendLine("Remark1" + "\t" + Remark1.ToString());
            result.AppendLine("Remark2" + "\t" + Remark2.ToString());
            result.AppendLine("Remark3" + "\t" + Remark3.ToString());
            result.AppendLine("Remark4" + "\t" + Remark4.ToString());
            result.AppendLine("Attention" + "\t" + Attention.ToString());
            result.AppendLine("Phone1" + "\t" + Phone1.ToString());
            result.AppendLine("Fax1" + "\t" + Fax1.ToString());

            if (masterSourceRow.Table.Columns.Contains("DeliverAddr1")) { result.AppendLine("DeliverAddr1" + "\t" + masterSourceRow["DeliverAddr1"].ToString()); }
            if (masterSourceRow.Table.Columns.Contains("DeliverAddr2")) { result.AppendLine("DeliverAddr2" + "\t" + masterSourceRow["DeliverAddr2"].ToString()); }
            if (masterSourceRow.Table.Columns.Contains("DeliverAddr3")) { result.AppendLine("DeliverAddr3" + "\t" + masterSourceRow["DeliverAddr3"].ToString()); }
            if (masterSourceRow.Table.Columns.Contains("DeliverAddr4")) { result.AppendLine("DeliverAddr4" + "\t" + masterSourceRow["DeliverAddr4"].ToString()); }

            UDFUtil udfUtil = new UDFUtil(this.myCommand.DBSetting);
            UDFColumn[] allMasterUDFCol = udfUtil.GetUDF(myDocType);

            // Master UDFs of this doc type are written one per line, by type. Text-like values are
            // quoted, check boxes are written as booleans, dates are formatted or left empty for
            // DBNull, and decimals and integers are converted. UDF types not listed here, and UDFs
            // with no matching column, are left out.
            foreach (UDFColumn udfCol in allMasterUDFCol)
            {
                if (masterRow.Columns.Contains(udfCol.FieldName))
                {
                    if (udfCol.Type == UDFType.Text || udfCol.Type == UDFType.Combo || udfCol.Type == UDFType.MultipleLineText || udfCol.Type == UDFType.UpperCaseText)
                    {
                        result.AppendLine(udfCol.FieldName + "\t" + StringHelper.AddDoubleQuoteString(masterSourceRow[udfCol.FieldName].ToString()));
                    }
                    else if (udfCol.Type == UDFType.CheckBox)
                    {
                        result.AppendLine(udfCol.FieldName + "\t" + CYDETOR.Data.Convert.TextToBoolean(masterSourceRow[udfCol.FieldName]).ToString());
                    }
                    else if (udfCol.Type == UDFType.Date)
                    {
                        string strDate = "";
                        if (masterSourceRow[udfCol.FieldName] != DBNull.Value)
                        {
                            strDate = myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(masterSourceRow[udfCol.FieldName]));
                        }
                        result.AppendLine(udfCol.FieldName + "\t" + strDate);
                    }
                    else if (udfCol.Type == UDFType.Decimal)
                    {
                        result.AppendLine(udfCol.FieldName + "\t" + CYDETOR.Data.Convert.ToDecimal(masterSourceRow[udfCol.FieldName]));
                    }
                    else if (udfCol.Type == UDFType.Integer)
                    {
                        result.AppendLine(udfCol.FieldName + "\t" + CYDETOR.Data.Convert.ToInt32(masterSourceRow[udfCol.FieldName]));
                    }
                }

            }

            UDFColumn[] allDetailUDFCol = udfUtil.GetUDF(myDocType + "DTL");

            StringBuilder detailBuffer = new StringBuilder();

            // Header cells follow the same column order as GenerateDetailAndPackageDetailRow, so
            // each value lines up under its name. Each fixed column name ends with a tab except
            // FurtherDescription, and each UDF name is preceded by a tab.
            if (detailRow.Columns.Contains("ItemCode"))
            {
                detailBuffer.Append("ItemCode\t");
            }
            if (detailRow.Columns.Contains("Description"))
            {
                detailBuffer.Append("Description\t");
            }
            if (detailRow.Columns.Contains("UOM"))
            {
                detailBuffer.Append("UOM\t");
            }
            if (detailRow.Columns.Contains("BatchNo"))
            {
                detailBuffer.Append("BatchNo\t");
            }
            if (detailRow.Columns.Contains("ProjNo"))
            {
                detailBuffer.Append("ProjNo\t");
            }
            if (detailRow.Columns.Contains("DeptNo"))
            {
                detailBuffer.Append("DeptNo\t");
            }
            if (detailRow.Columns.Contains("Qty"))
            {
                detailBuffer.Append("Qty\t");
            }
            if (detailRow.Columns.Contains("UnitPrice"))
            {
                detailBuffer.Append("UnitPrice\t");
            }
            if (detailRow.Columns.Contains("Discount"))
            {
                detailBuffer.Append("Discount\t");
            }
            if (detailRow.Columns.Contains("SubTotal"))
            {
                detailBuffer.Append("SubTotal\t");
            }
            if (detailRow.Columns.Contains("Location"))
            {
                detailBuffer.Append("Location\t");
            }
            if (detailRow.Columns.Contains("FurtherDescription"))
            {
                detailBuffer.Append("FurtherDescription");
            }

            foreach (UDFColumn udfCol in allDetailUDFCol)
            {
                if (detailRow.Columns.Contains(udfCol.FieldName))
                {
                    detailBuffer.Append('\t');
                    detailBuffer.Append(udfCol.FieldName);
                }
            }
            result.AppendLine(detailBuffer.ToString());

            // Lines are written in Seq order, the same order GetValidDetailRows gives.
            DataRow[] rows = detailRow.Select("", "Seq");
            foreach (DataRow r in rows)
            {
                GenerateDetailAndPackageDetailRow(masterSourceRow, r, result, allDetailUDFCol, false);
            }

            return result.ToString();
        }

        /// <summary>
        /// Writes one detail line as tab-separated cells in the export's column order. Quantities,
        /// prices and amounts use the decimal settings' formats, and text cells go through
        /// AddDoubleQuoteString. With isPackageDetail true, the ItemCode cell is left out; the call
        /// in ExportAsTabDelimiterText passes false.
        /// </summary>
        private void GenerateDetailAndPackageDetailRow(DataRow masterRow, DataRow r, StringBuilder strBuilder, UDFColumn[] detailUDFCols, bool isPackageDetail)
        {
            string strLine = "";
            if (!isPackageDetail)
            {
                if (r.Table.Columns.Contains("ItemCode")) { strLine += StringHelper.AddDoubleQuoteString(r["ItemCode"].ToString()) + "\t"; }
            }
            if (r.Table.Columns.Contains("Description")) { strLine += StringHelper.AddDoubleQuoteString(r["Description"].ToString()) + "\t"; }
            if (r.Table.Columns.Contains("UOM")) { strLine += StringHelper.AddDoubleQuoteString(r["UOM"].ToString()) + "\t"; }
            if (r.Table.Columns.Contains("BatchNo")) { strLine += StringHelper.AddDoubleQuoteString(r["BatchNo"].ToString()) + "\t"; }
            if (r.Table.Columns.Contains("ProjNo")) { strLine += StringHelper.AddDoubleQuoteString(r["ProjNo"].ToString()) + "\t"; }
            if (r.Table.Columns.Contains("DeptNo")) { strLine += StringHelper.AddDoubleQuoteString(r["DeptNo"].ToString()) + "\t"; }
            if (r.Table.Columns.Contains("Qty"))
            {
                decimal dblValue = CYDETOR.Data.Convert.ToDecimal(r["Qty"]);
                strLine += myDecimalSetting.FormatQuantity(dblValue) + "\t";
            }
            if (r.Table.Columns.Contains("UnitPrice"))
            {
                decimal dblValue = CYDETOR.Data.Convert.ToDecimal(r["UnitPrice"]);
                // The price format depends on whether the master table has a DebtorCode column:
                // the sales-price format when it does, the purchase-price format otherwise.
                if (masterRow.Table.Columns.Contains("DebtorCode"))
                {
                    strLine += myDecimalSetting.FormatSalesPrice(dblValue) + "\t";
                }
                else
                {
                    strLine += myDecimalSetting.FormatPurchasePrice(dblValue) + "\t";
                }
            }
            if (r.Table.Columns.Contains("Discount")) { strLine += StringHelper.AddDoubleQuoteString(r["Discount"].ToString()) + "\t"; }
            if (r.Table.Columns.Contains("SubTotal"))
            {
                decimal dblValue = CYDETOR.Data.Convert.ToDecimal(r["SubTotal"]);
                strLine += myDecimalSetting.FormatCurrency(dblValue) + "\t";
            }
            if (r.Table.Columns.Contains("Location")) { strLine += StringHelper.AddDoubleQuoteString(r["Location"].ToString()) + "\t"; }
            if (r.Table.Columns.Contains("FurtherDescription"))
            {
                string str = r["FurtherDescription"].ToString();
                int actualLen = str.Length;
                // Trailing NUL characters are trimmed before quoting, so "abc\0\0" is written as
                // "abc"; NULs inside the text are kept.
                for (; actualLen > 0 && str[actualLen - 1] == '\0'; actualLen--) ;
                str = str.Substring(0, actualLen);
                strLine += StringHelper.AddDoubleQuoteString(str);
            }

            // Detail UDF values follow the header order, each preceded by a tab; RichText values
            // get the same trailing-NUL trimming as FurtherDescription.
            foreach (UDFColumn udfCol in detailUDFCols)
            {
                if (r.Table.Columns.Contains(udfCol.FieldName))
                {
                    if (udfCol.Type == UDFType.Text || udfCol.Type == UDFType.Combo || udfCol.Type == UDFType.MultipleLineText || udfCol.Type == UDFType.UpperCaseText)
                    {
                        strLine += "\t" + StringHelper.AddDoubleQuoteString(r[udfCol.FieldName].ToString());
                    }
                    else if (udfCol.Type == UDFType.RichText)
                    {
                        string str = r[udfCol.FieldName].ToString();
                        int actualLen = str.Length;
                        for (; actualLen > 0 && str[actualLen - 1] == '\0'; actualLen--) ;
                        str = str.Substring(0, actualLen);
                        strLine += "\t" + StringHelper.AddDoubleQuoteString(str);
                    }
                    else if (udfCol.Type == UDFType.CheckBox)
                    {
                        strLine += "\t" + CYDETOR.Data.Convert.TextToBoolean(r[udfCol.FieldName]).ToString();
                    }
                    else if (udfCol.Type == UDFType.Date)
                    {
                        string strDate = "";
                        if (r[udfCol.FieldName] != DBNull.Value)
                        {
                            strDate = myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(r[udfCol.FieldName]));
                        }
                        strLine += "\t" + strDate;
                    }
                    else if (udfCol.Type == UDFType.Decimal)
                    {
                        strLine += "\t" + CYDETOR.Data.Convert.ToDecimal(r[udfCol.FieldName]);
                    }
                    else if (udfCol.Type == UDFType.Integer)
                    {
                        strLine += "\t" + CYDETOR.Data.Convert.ToInt32(r[udfCol.FieldName]);
                    }
                }
            }

            strBuilder.AppendLine(strLine);
        }

        /// <summary>
        /// 用 XML 的格式导入单据到当前 Consignment 里（仅供开发者使用）
        /// </summary>
        /// <param name="xmlString">XML string</param>
        /// <param name="wholeDocument">是否要拷贝整张单据（包括表头及表格）true : 表头+表格 false : 表格</param>
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            // Reads the XML into a fresh DataSet and passes it to ImportFromDataSet, which carries
            // out the mode check.
            DataSet tempDataSet = new DataSet();
            StringReader textReader = new StringReader(xmlString);
            tempDataSet.ReadXml(textReader, XmlReadMode.Auto);
            ImportFromDataSet(tempDataSet, wholeDocument);
        }
        /// <summary>
        /// 导入从另外一张单据里拷贝过来的表格
        /// </summary>
        /// <param name="newDataSet">新的 DataSet</param>
        /// <param name="wholeDocument">是否需要导入整张单据的内容，包括 master 表的内容</param>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            if (myAction == ConsignmentAction.View)
            {
                throw new Exception(Localizer.GetString(ConsignmentStringId.ErrorMessage_UnableImport));
            }

            // Nothing is imported unless the first table is named Master. The detail table is
            // taken by position as the second table, whatever its name.
            if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == "Master")
            {
                if (wholeDocument)
                {
                    // BeginLoadData turns off constraint checking and index upkeep while master
                    // values are copied. The finally block turns them back on even when a copy
                    // fails.
                    myMasterTable.BeginLoadData();
                    bool hadSalesAgent = true;
                    try
                    {
                        DataTable newMasterTable = newDataSet.Tables[0];
                        DataRow newMasterRow = newMasterTable.Rows[0];
                        // Copies each source column allowed by CanCopyMasterField that also exists
                        // in this master table, matched by name; other source columns are ignored.
                        foreach (DataColumn col in newMasterTable.Columns)
                        {
                            if (CanCopyMasterField(col.ColumnName))
                            {
                                int index = myMasterTable.Columns.IndexOf(col.ColumnName);
                                if (index >= 0)
                                {
                                    if (col.ColumnName == "SalesAgent")
                                    {
                                        // A source SalesAgent is kept only when an active sales
                                        // agent with that code exists; otherwise the field is
                                        // cleared. The count query runs for this column on every
                                        // whole-document import.
                                        hadSalesAgent = (int)(this.myCommand.DBSetting.ExecuteScalar("Select Count(*) From SalesAgent Where SalesAgent = ? AND IsActive = 'T'", new object[] { newMasterRow[col] })) > 0;
                                    }
                                    if (col.ColumnName == "SalesAgent" && !hadSalesAgent)                                    
                                        myRow[index] = null;
                                    else
                                        myRow[index] = newMasterRow[col];
                                }
                            }
                        }
                    }
                    finally
                    {
                        myMasterTable.EndLoadData();
                    }
                }

                if (newDataSet.Tables.Count > 1)
                {
                    // When the source has a Seq column, its rows are taken in Seq order, otherwise
                    // in table order; each one becomes a new line appended after the current ones.
                    DataTable newDetailTable = newDataSet.Tables[1];
                    DataView viewSortedDetail = new DataView(newDetailTable);
                    if (newDetailTable.Columns.IndexOf("Seq") >= 0)
                    {
                        viewSortedDetail.Sort = "Seq";
                    }
                    myDetailTable.BeginLoadData();
                    try
                    {
                        for (int i = 0; i < viewSortedDetail.Count; i++)
                        {
                            DataRowView rowView = viewSortedDetail[i];
                            DataRow newDetailRow = null;
                            foreach (DataColumn col in newDetailTable.Columns)
                            {
                                if (CanCopyDetailField(col.ColumnName))
                                {
                                    // On reaching Location, the UOM and Qty of the source row are
                                    // written first, provided an earlier column already created
                                    // the line. They are written again when their own columns come
                                    // up.
                                    if (col.ColumnName == "Location" && newDetailRow != null)
                                    {
                                        newDetailRow["UOM"] = rowView["UOM"];
                                        newDetailRow["Qty"] = rowView["Qty"];
                                    }
                                    string lowerColumnName = col.ColumnName;
                                    int index = myDetailTable.Columns.IndexOf(lowerColumnName);
                                    if (index >= 0)
                                    {
                                        // A line is created lazily, on the first column that is
                                        // both copyable and present here, so a source row sharing
                                        // no columns with this table adds nothing.
                                        if (newDetailRow == null)
                                        {
                                            newDetailRow = AddDetail().Row;
                                        }

                                        // The sign of Qty picks the direction: 4 sets OutQty to 4,
                                        // -4 sets InQty to 4, and 0 sets neither. Qty itself is
                                        // then copied unchanged.
                                        if (lowerColumnName == "Qty")
                                        {
                                            decimal qty = CYDETOR.Data.Convert.ToDecimal(rowView[col.ColumnName]);
                                            if (qty > 0)
                                                newDetailRow["OutQty"] = qty;
                                            else if (qty < 0)
                                                newDetailRow["InQty"] = -qty;
                                        }

                                        newDetailRow[index] = rowView[col.ColumnName];
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        myDetailTable.EndLoadData();
                    }
                }
            }
        }
        /// <summary>
        /// 把单据从 Tab Delimitted 格式转贴到当前 Consignment 里
        /// </summary>
        /// <param name="tabText">Tab Delimitted text</param>
        /// <param name="wholeDocument">是否要拷贝整张单据（包括表头及表格）true : 表头+表格 false : 表格</param>
        public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument)
        {
            // StringHelper turns the text into a table of cells. A result with fewer than two
            // columns cannot hold name/value pairs and is rejected with false.
            DataTable tempTable = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (tempTable.Columns.Count < 2)
            {
                return false;
            }

            bool hadApply = false;
            DataTable masterTable = this.myDataSet.Tables["Master"];
            DataRow masterRow = masterTable.Rows[0];

            for (int i = 0; i < tempTable.Rows.Count; i++)
            {
                DataRow row = tempTable.Rows[i];
                if (wholeDocument)
                {
                    // With wholeDocument, every row up to and including the ItemCode header is
                    // also tried as a master "name, value" pair.
                    hadApply = ImportToMasterTable(hadApply, masterRow, row, i);
                }

                // The first row whose first cell is ItemCode, in any case, is taken as the detail
                // header. Every later row is imported as a detail line under those column names,
                // and the loop then stops, so master pairs after the header are never read.
                if (String.Compare(row[0].ToString(), "ItemCode", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    DataRow columnRow = row;
                    long detailKey = -1;

                    for (int j = i + 1; j < tempTable.Rows.Count; j++)
                    {
                        string value = "";

                        DataRow newDetailRow = tempTable.Rows[j];
                        DataRow nextNewDetailRow = null;

                        detailKey = -1;

                        DataRow prevNewDetailRow = null;
                        if (i < j - 1)
                        {
                            prevNewDetailRow = tempTable.Rows[j - 1];
                        }
                        if (tempTable.Rows.Count > j + 1)
                        {
                            nextNewDetailRow = tempTable.Rows[j + 1];
                        }

                        // value ends up holding the row's cell under the ItemCode header, or empty
                        // when there is none. Both branches below import the row, so lines with a
                        // blank item code are added too.
                        foreach (DataColumn col in tempTable.Columns)
                        {
                            if (columnRow[col].ToString().ToLowerInvariant() == "itemcode")
                            {
                                value = newDetailRow[col].ToString();
                                if (nextNewDetailRow != null)
                                {
                                    string nextValue = nextNewDetailRow[col].ToString();
                                }
                            }
                        }

                        if (value != "")
                        {
                            hadApply = ImportToDetailTable(tempTable, hadApply, j, columnRow);
                        }
                        else
                        {
                            hadApply = ImportToDetailTable(tempTable, hadApply, j, columnRow);
                        }
                    }
                    break;
                }
            }
            // True when at least one master or detail field received a value.
            return hadApply;
        }

        /// <summary>
        /// Applies one "name, value" row to the master, and skips rows with an empty value. Field
        /// names are matched without case against the fixed text fields and this doc type's UDFs,
        /// and the UDF type picks the conversion. Names that are unknown or missing from the master
        /// table change nothing.
        /// </summary>
        private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex)
        {

            #region "Prepare field type hashtable"
            if (row[1].ToString().Length > 0)
            {
                Hashtable textType = new Hashtable();
                textType.Add("debtorcode", null);
                textType.Add("debtorname", null);
                textType.Add("invaddr1", null);
                textType.Add("invaddr2", null);
                textType.Add("invaddr3", null);
                textType.Add("invaddr4", null);
                textType.Add("branchcode", null);
                textType.Add("saleslocation", null);
                textType.Add("docno", null);
                textType.Add("salesagent", null);
                textType.Add("shipvia", null);
                textType.Add("shipinfo", null);
                textType.Add("description", null);
                textType.Add("ref", null);
                textType.Add("remark1", null);
                textType.Add("remark2", null);
                textType.Add("remark3", null);
                textType.Add("remark4", null);
                textType.Add("attention", null);
                textType.Add("phone1", null);
                textType.Add("fax1", null);
                textType.Add("deliveraddr1", null);
                textType.Add("deliveraddr2", null);
                textType.Add("deliveraddr3", null);
                textType.Add("deliveraddr4", null);

                Hashtable decimalType = new Hashtable();
                Hashtable integerType = new Hashtable();
                Hashtable checkboxType = new Hashtable();
                Hashtable dateType = new Hashtable();

                UDFUtil udfUtil = new UDFUtil(this.myCommand.DBSetting);
                UDFColumn[] allMasterUDFCol = udfUtil.GetUDF(myDocType);

                foreach (UDFColumn udfCol in allMasterUDFCol)
                {
                    if (udfCol.Type == UDFType.CheckBox)
                    {
                        checkboxType.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfCol.Type == UDFType.Date)
                    {
                        dateType.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfCol.Type == UDFType.Combo || udfCol.Type == UDFType.Text || udfCol.Type == UDFType.UpperCaseText)
                    {
                        // Hashtable.Add throws on a duplicate key, so a UDF whose lowercase name
                        // equals one of the fixed text names raises ArgumentException here.
                        textType.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfCol.Type == UDFType.Decimal)
                    {
                        decimalType.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfCol.Type == UDFType.Integer)
                    {
                        integerType.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    }
                }
                #endregion
                bool needSet = false;
                string colName = row[0].ToString().ToLowerInvariant();

                // The export writes the document date as "Date", so that name is mapped to the
                // docdate column before the lookup.
                if (colName == "date")
                {
                    colName = "docdate";
                }

                if (masterRow.Table.Columns.Contains(colName))
                {
                    if (textType.ContainsKey(colName))
                    {
                        // Text longer than the column's MaxLength is cut to fit, so with MaxLength
                        // 10, "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ". A MaxLength of 0 or less
                        // leaves the text whole.
                        int threshold = masterRow.Table.Columns[colName].MaxLength;
                        if (threshold > 0 && row[1].ToString().Length > threshold)
                        {
                            masterRow[colName] = row[1].ToString().Substring(0, threshold);
                        }
                        else
                        {
                            masterRow[colName] = row[1].ToString();
                        }
                        needSet = true;
                    }
                    else if (dateType.ContainsKey(colName))
                    {
                        try
                        {
                            // ConvertToDateTimeFormat returns DBNull for text it cannot parse, so
                            // an unparseable UDF date clears the field.
                            masterRow[colName] = ConvertToDateTimeFormat(row[1].ToString());
                        }
                        catch
                        {
                            // The message carries the column name and the zero-based row index
                            // within the pasted text.
                            throw new AppException(Localizer.GetString(InvoicingStringId.MessageError_FieldDateValueNotMatch, colName, currentRowIndex));
                        }
                        needSet = true;
                    }
                    else if (decimalType.ContainsKey(colName))
                    {
                        try
                        {
                            masterRow[colName] = CYDETOR.Data.Convert.ToDecimal(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(InvoicingStringId.MessageError_FieldValueNotMatch, colName, currentRowIndex));
                        }
                        needSet = true;
                    }
                    else if (integerType.ContainsKey(colName))
                    {
                        try
                        {
                            masterRow[colName] = CYDETOR.Data.Convert.ToInt32(row[1]);
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(InvoicingStringId.MessageError_FieldValueNotMatch, colName, currentRowIndex));
                        }
                        needSet = true;
                    }
                    else if (checkboxType.ContainsKey(colName))
                    {
                        // Check box text is normalised by parsing it to a boolean and writing it
                        // back in the stored text form.
                        masterRow[colName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.TextToBoolean(row[1]));
                        needSet = true;
                    }
                    else if (colName == "docdate")
                    {
                        try
                        {
                            // DocDate is set through the typed property only when parsing
                            // succeeds. An unparseable date leaves the current date in place but
                            // still counts as applied.
                            object tmpValue = ConvertToDateTimeFormat(row[1].ToString());
                            if (tmpValue != System.DBNull.Value)
                                this.DocDate = (CYDETOR.Data.DBDateTime)(DateTime)tmpValue;
                        }
                        catch
                        {
                            throw new AppException(Localizer.GetString(InvoicingStringId.MessageError_FieldDateValueNotMatch, "Date", currentRowIndex));
                        }
                        needSet = true;
                    }
                }

                if (needSet)
                {
                    hadApply = true;
                }

            }
            return hadApply;
        }

        private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            DataRow detailRow = null;
            // Appends a new line through AddDetail, which throws in View mode, and then fills that
            // line from the pasted row.
            ConsignmentDetail consignmentDetailRow = this.AddDetail();
            if (consignmentDetailRow != null)
            {
                detailRow = consignmentDetailRow.Row;
            }

            return ImportToDetailTable(detailRow, tempTable, hadApply, currentRowIndex, columnRow, false);
        }

        private bool ImportToDetailTable(DataRow detailRow, DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow, bool isPackageDetail)
        {
            // Fills detailRow from one pasted row, using the header row's cells as column names,
            // and skips empty cells. Fixed detail fields and this doc type's detail UDFs pick the
            // conversion by lowercase name; unknown names, or columns missing from the detail
            // table, are ignored. A failed conversion raises AppException naming the column and
            // the zero-based row index.
            if (detailRow != null)
            {
                DataRow otherDetailRow = tempTable.Rows[currentRowIndex];

                Hashtable textType = new Hashtable();
                textType.Add("itemcode", null);
                textType.Add("description", null);
                textType.Add("uom", null);
                textType.Add("batchno", null);
                textType.Add("location", null);
                textType.Add("projno", null);
                textType.Add("deptno", null);
                textType.Add("discount", null);

                Hashtable RichTextBoxType = new Hashtable();
                RichTextBoxType.Add("furtherdescription", null);

                Hashtable dateType = new Hashtable();
                Hashtable checkboxType = new Hashtable();
                Hashtable decimalType = new Hashtable();
                Hashtable numberType = new Hashtable();

                numberType.Add("qty", null);
                Hashtable percentType = new Hashtable();
                Hashtable integerType = new Hashtable();
                Hashtable multipleLineTextType = new Hashtable();

                UDFUtil udfUtil = new UDFUtil(this.myCommand.DBSetting);
                UDFColumn[] allDetailUDFCol = udfUtil.GetUDF(myDocType + "DTL");

                foreach (UDFColumn udfCol in allDetailUDFCol)
                {
                    if (udfCol.Type == UDFType.CheckBox)
                    {
                        checkboxType.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfCol.Type == UDFType.Date)
                    {
                        dateType.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfCol.Type == UDFType.MultipleLineText)
                    {
                        multipleLineTextType.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfCol.Type == UDFType.RichText)
                    {
                        RichTextBoxType.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfCol.Type == UDFType.Combo || udfCol.Type == UDFType.Text || udfCol.Type == UDFType.UpperCaseText)
                    {
                        textType.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfCol.Type == UDFType.Decimal)
                    {
                        decimalType.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    }
                    else if (udfCol.Type == UDFType.Integer)
                    {
                        integerType.Add(udfCol.FieldName.ToLowerInvariant(), null);
                    }
                }

                foreach (DataColumn col in tempTable.Columns)
                {

                    if (otherDetailRow[col].ToString().Length > 0)
                    {
                        bool needSet = false;
                        string colName = columnRow[col].ToString().ToLowerInvariant();
                        // For a package detail the ItemCode cell is ignored; the overload above
                        // always passes false.
                        if (isPackageDetail && colName == "itemcode") continue;
                        if (detailRow.Table.Columns.Contains(colName))
                        {
                            //"Text", "Number", "Date", "Combo" and "CheckBox"
                            if (textType.ContainsKey(colName))
                            {
                                int threshold = detailRow.Table.Columns[colName].MaxLength;
                                if (threshold > 0 && otherDetailRow[col].ToString().Length > threshold)
                                {
                                    detailRow[colName] = otherDetailRow[col].ToString().Substring(0, threshold);
                                }
                                else
                                {
                                    detailRow[colName] = otherDetailRow[col].ToString();
                                }
                                needSet = true;
                            }
                            else if (multipleLineTextType.ContainsKey(colName))
                            {
                                detailRow[colName] = otherDetailRow[col].ToString();
                                needSet = true;
                            }
                            else if (RichTextBoxType.ContainsKey(colName))
                            {
                                // Pasted plain text is converted to rich text by
                                // Rtf.ToArialRichText before it is stored.
                                detailRow[colName] = CYDETOR.Misc.Rtf.ToArialRichText(otherDetailRow[col].ToString());
                                needSet = true;
                            }
                            else if (dateType.ContainsKey(colName))
                            {
                                try
                                {
                                    detailRow[colName] = ConvertToDateTimeFormat(otherDetailRow[col].ToString());
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(InvoicingStringId.MessageError_FieldDateValueNotMatch, colName, currentRowIndex));
                                }
                                needSet = true;
                            }
                            else if (checkboxType.ContainsKey(colName))
                            {
                                detailRow[colName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.TextToBoolean(otherDetailRow[col]));
                                needSet = true;
                            }
                            else if (decimalType.ContainsKey(colName))
                            {
                                try
                                {
                                    detailRow[colName] = CYDETOR.Data.Convert.ToDecimal(otherDetailRow[col]);
                                    needSet = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(InvoicingStringId.MessageError_FieldValueNotMatch, colName, currentRowIndex));
                                }
                            }
                            else if (integerType.ContainsKey(colName))
                            {
                                try
                                {
                                    detailRow[colName] = CYDETOR.Data.Convert.ToInt32(otherDetailRow[col]);
                                    needSet = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(InvoicingStringId.MessageError_FieldValueNotMatch, colName, currentRowIndex));
                                }
                            }
                            else if (numberType.ContainsKey(colName))
                            {


                                try
                                {
                                    // Qty is rounded to the quantity precision and also split by
                                    // sign into InQty and OutQty. For example, -2.5 stores Qty
                                    // -2.5 with InQty 2.5 and OutQty cleared, while 3 stores
                                    // OutQty 3 with InQty cleared; 0 goes to OutQty.
                                    detailRow[colName] = myDecimalSetting.RoundQuantity(CYDETOR.Data.Convert.ToDecimal(otherDetailRow[col]));

                                    //add to doc type
                                    if (myDecimalSetting.RoundQuantity(CYDETOR.Data.Convert.ToDecimal(otherDetailRow[col])) < 0)
                                    {
                                        detailRow["InQty"] = -myDecimalSetting.RoundQuantity(CYDETOR.Data.Convert.ToDecimal(otherDetailRow[col]));
                                        detailRow["OutQty"] = System.DBNull.Value;
                                    }
                                    else
                                    {
                                        detailRow["InQty"] = System.DBNull.Value;
                                        detailRow["OutQty"] = myDecimalSetting.RoundQuantity(CYDETOR.Data.Convert.ToDecimal(otherDetailRow[col]));
                                    }

                                    needSet = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(InvoicingStringId.MessageError_FieldValueNotMatch, colName, currentRowIndex));
                                }
                            }
                            else if (percentType.ContainsKey(colName))
                            {
                                try
                                {
                                    detailRow[colName] = myDecimalSetting.RoundPercent(CYDETOR.Data.Convert.ToDecimal(otherDetailRow[col]));
                                    needSet = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(InvoicingStringId.MessageError_FieldValueNotMatch, colName, currentRowIndex));
                                }
                            }
                            else if (colName == "unitprice")
                            {
                                try
                                {
                                    // UnitPrice is rounded as a sales price and SubTotal as
                                    // currency, matching the formats the export writes.
                                    detailRow["UnitPrice"] = myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(otherDetailRow[col]));
                                    needSet = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(InvoicingStringId.MessageError_FieldValueNotMatch, "UnitPrice", currentRowIndex));
                                }
                            }
                            else if (colName == "subtotal")
                            {
                                try
                                {
                                    detailRow["Subtotal"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(otherDetailRow[col]));
                                    needSet = true;
                                }
                                catch
                                {
                                    throw new AppException(Localizer.GetString(InvoicingStringId.MessageError_FieldValueNotMatch, "SubTotal", currentRowIndex));
                                }
                            }

                            if (needSet)
                            {
                                hadApply = true;
                            }
                        }
                    }
                }
            }


            return hadApply;
        }

        /// <summary>
        /// Parses with the configured short date pattern first and then with MM/dd/yyyy, and
        /// returns DBNull instead of throwing when both fail. System.Convert.ToDateTime uses the
        /// general DateTime parsing rules, so forms other than the exact pattern can also be
        /// accepted.
        /// </summary>
        private object ConvertToDateTimeFormat(string dateTimeString)
        {
            System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo();
            dtfi.ShortDatePattern = myGeneralSetting.ShortDateFormat;
            try
            {
                return System.Convert.ToDateTime(dateTimeString, dtfi);
            }
            catch
            {
                try
                {
                    dtfi.ShortDatePattern = @"MM/dd/yyyy";
                    return System.Convert.ToDateTime(dateTimeString, dtfi);
                }
                catch
                {
                    return System.DBNull.Value;
                }
            }

        }

        /// <summary>
        /// 开始加载 Item Data
        /// </summary>
        public void BeginLoadDetailData()
        {
            // Detach all row events
            myMasterTable.ColumnChanged -= new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);
            // Detaches the master and detail change handlers and puts both tables into load mode,
            // so bulk edits skip auto price, SubTotal and NetTotal updates and the script hooks;
            // the RowDeleting handler stays attached. Pair each call with one EndLoadDetailData.
            // An End without a matching Begin attaches every handler a second time, so each change
            // would run twice.
            myMasterTable.BeginLoadData();
            myDetailTable.RowChanged -= new DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged -= new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
            myDetailTable.RowDeleted -= new DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
            myDetailTable.ColumnChanging -= new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);
            myDetailTable.BeginLoadData();
        }
        /// <summary>
        /// 停止加载 Item Data
        /// </summary>
        public void EndLoadDetailData()
        {
            // Leaves load mode, reattaches the same handlers, and recomputes NetTotal once from
            // all current lines, which covers the SubTotal changes made while the handlers were
            // off.
            myMasterTable.EndLoadData();
            myMasterTable.ColumnChanged += new DataColumnChangeEventHandler(MasterDataColumnChangeEventHandler);
            myDetailTable.EndLoadData();

            // Attach all row events
            myDetailTable.RowChanged += new DataRowChangeEventHandler(myDetailTable_RowChanged);
            myDetailTable.ColumnChanged += new DataColumnChangeEventHandler(DetailDataColumnChangeEventHandler);
            myDetailTable.RowDeleted += new DataRowChangeEventHandler(DetailDataRowDeletedEventHandler);
            myDetailTable.ColumnChanging += new DataColumnChangeEventHandler(myDetailTable_ColumnChanging);

            UpdateSubTotal();
        }

        /// <summary>
        /// 判断 Consignment 是否被修改过
        /// </summary>
        /// <returns></returns>
        public bool IsModified()
        {
            // Without a ShadowMaster table there is nothing to compare against, so the document
            // reports unmodified even when rows have changed. Otherwise any pending detail change
            // counts, and the master counts when DataTableHelper.IsTablesEqual finds it differs
            // from the shadow copy.
            if (myDataSet.Tables.IndexOf("ShadowMaster") < 0)
            {
                return false;
            }

            if (this.myDetailTable.GetChanges() != null)
            {
                return true;
            }

            DataTable masterSource = this.myDataSet.Tables["Master"];
            DataTable shadowTable = this.myDataSet.Tables["ShadowMaster"];
            if (CYDETOR.Misc.DataTableHelper.IsTablesEqual(masterSource, shadowTable))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Appends one line per non-null carrier, through AddDetail, so View mode throws. A
        /// positive carrier Qty goes to InQty, and zero or negative goes to OutQty as its negation,
        /// so -5 gives OutQty 5. Empty batch, project and department texts become DBNull. Every
        /// carrier also overwrites the master BranchCode, so the last one wins.
        /// </summary>
        public void AddDetailFromUCInquiry(ConsignmentCarrierCollection coll)
        {
            if (coll == null) return;
            if (coll.Count == 0)
            {
                return;
            }

            ConsignmentDetail detail = null;

            foreach (ConsignmentCarrier item in coll)
            {
                if (item != null)
                {
                    detail = this.AddDetail();
                    detail.ItemCode = item.ItemCode;
                    detail.Description = item.Description;
                    detail.UOM = item.UOM;
                    if (item.Qty > 0)
                        detail.Row["InQty"] = item.Qty;
                    else
                        detail.Row["OutQty"] = -item.Qty;
                    if (item.BatchNo.ToString().Length > 0)
                        detail.BatchNo = item.BatchNo.ToString();
                    else
                        detail.BatchNo = DBNull.Value;

                    if (item.ProjNo.ToString().Length > 0)
                        detail.ProjNo = item.ProjNo.ToString();
                    else
                        detail.ProjNo = DBNull.Value;
                    if (item.DeptNo.ToString().Length > 0)
                        detail.DeptNo = item.DeptNo.ToString();
                    else
                        detail.DeptNo = DBNull.Value;

                    if (item.BranchCode.ToString().Length > 0)
                        this.BranchCode = item.BranchCode.ToString();
                    else
                        this.BranchCode = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// 新增(Append) 一条项目细节
        /// </summary>
        /// <returns></returns>
        public ConsignmentDetail AddDetail()
        {
            if (myAction == ConsignmentAction.View)
            {
                throw new Exception(Localizer.GetString(ConsignmentStringId.ErrorMessage_UnableEdit));
            }

            // The new line's Seq comes from SeqUtils.GetLastSeq over the current Seq-ordered
            // lines.
            int newSeq = SeqUtils.GetLastSeq(GetValidDetailRows());

            return InternalAddDetail(newSeq);
        }
        /// <summary>
        /// 插入(Insert) 一条项目细节
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ConsignmentDetail InsertDetailBefore(int index)
        {
            if (myAction == ConsignmentAction.View)
            {
                throw new Exception(Localizer.GetString(ConsignmentStringId.ErrorMessage_UnableEdit));
            }

            // index refers to the current lines in Seq order; SeqUtils.GetNewSeqAtThisIndex
            // supplies the Seq for the new line.
            int newSeq = SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());

            return InternalAddDetail(newSeq);
        }
        /// <summary>
        /// 编辑某个 index 的项目细节，
        /// <para>如果 index 超出范围，则传回 null</para>
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ConsignmentDetail EditDetail(int index)
        {
            if (myAction == ConsignmentAction.View)
            {
                throw new Exception(Localizer.GetString(ConsignmentStringId.ErrorMessage_UnableEdit));
            }

            DataRow[] allDetailRow = GetValidDetailRows();
            // index counts only current lines in Seq order, so with three lines the valid indexes
            // are 0 to 2, and 3 returns null.
            if (index >= 0 && index < allDetailRow.Length)
            {
                return new ConsignmentDetail(myCommand.DBSetting, allDetailRow[index]);
            }
            return null;
        }
        /// <summary>
        /// 编辑某个 item 的项目细节，
        /// <para>如果 item 不存在，则传回 null</para>
        /// </summary>
        /// <param name="dtlKey"></param>
        /// <returns></returns>
        public ConsignmentDetail EditDetail(long dtlKey)
        {
            if (myAction == ConsignmentAction.View)
            {
                throw new InvalidOperationException("Cannot edit detail in the document which is in View mode.");
            }

            // Rows.Find searches by the detail table's primary key, so this expects DtlKey to be
            // that key. An unknown key returns null, while a deleted line throws.
            DataRow row = myDetailTable.Rows.Find(dtlKey);
            if (row == null)
            {
                return null;
            }
            if (row.RowState == DataRowState.Deleted)
            {
                throw new InvalidOperationException("Cannot edit a deleted detail record.");
            }

            return new ConsignmentDetail(myCommand.DBSetting, row);
        }

        /// <summary>
        /// 删除(Remove) 一个项目细节
        /// </summary>
        /// <param name="dtlKey"></param>
        public bool DeleteDetail(long dtlKey)
        {
            if (myAction == ConsignmentAction.View)
            {
                throw new InvalidOperationException("Cannot delete detail in the document which is in View mode.");
            }

            // Returns false for an unknown or already deleted key. Delete removes an added line
            // outright and marks a stored line deleted until Save. Either way the delete handlers
            // run, updating NetTotal and calling the script.
            DataRow row = myDetailTable.Rows.Find(dtlKey);
            if (row == null || row.RowState == DataRowState.Deleted)
            {
                return false;
            }
            row.Delete();
            return true;
        }

        /// <summary>
        /// 清除 (Clear) 所有的项目细节
        /// </summary>
        public void ClearDetails()
        {
            if (myAction == ConsignmentAction.View)
            {
                throw new InvalidOperationException("Cannot clear all details in the document which is in View mode.");
            }

            // Takes the current lines as an array first, so deleting inside the loop does not
            // disturb the iteration. Each delete runs the delete handlers, so NetTotal is
            // recomputed once per line.
            DataRow[] allDetailRow = GetValidDetailRows();
            foreach (DataRow row in allDetailRow)
            {
                row.Delete();
            }
        }

        private ConsignmentDetail InternalAddDetail(int seq)
        {
            // Builds a line with a new DtlKey from the registry's global counter, the master's
            // DocKey, the given Seq, Lost as false, and the user's default project and department.
            // A Guid is set only when the table has that column.
            DataRow newRow = myDetailTable.NewRow();
            DBRegistry registry = DBRegistry.Create(myCommand.DBSetting);
            newRow["DtlKey"] = registry.IncOne(new GlobalUniqueKey());
            newRow["DocKey"] = myRow["DocKey"];
            newRow["Seq"] = seq;
            newRow["Lost"] = CYDETOR.Data.Convert.BooleanToText(false);
            newRow["ProjNo"] = myUserAuthentication.DefaultProject;
            newRow["DeptNo"] = myUserAuthentication.DefaultDepartment;
            if (myDetailTable.Columns.Contains("Guid"))
            {
                newRow["Guid"] = Guid.NewGuid();
            }
            // Adding the row raises RowChanged with the Add action, which runs the script's
            // OnNewDetail with these defaults already in place.
            newRow.EndEdit();
            myDetailTable.Rows.Add(newRow);

            return new ConsignmentDetail(myCommand.DBSetting, newRow);
        }

        /// <summary>
        /// 新增一条項目細節的序列號細節
        /// </summary>
        /// <param name="dtlKey">項目細節中的 DtlKey 為何</param>
        /// <returns>該項目細節的序列號細節</returns>
        public DataRow AddSerialNoDetail(long dtlKey)
        {
            // Creates a serial-number row for an existing line, with a TransKey from the same
            // global counter and doc type "CG". Unlike the detail methods, it does not check the
            // mode.
            DataRow newRow = this.mydtSerialNo.NewRow();
            DBRegistry registry = DBRegistry.Create(myCommand.DBSetting);
            newRow["TransKey"] = registry.IncOne(new GlobalUniqueKey());
            newRow["DocKey"] = this.DocKey;
            newRow["DocType"] = "CG";
            newRow["DtlKey"] = dtlKey;
            mydtSerialNo.Rows.Add(newRow);
            return newRow;
        }

        #region "Event Handlers"
        /// <summary>
        /// Reacts to master column changes. Writes made inside this handler raise ColumnChanged
        /// again, so each copied field runs this handler and the script hook in turn, and clearing
        /// BranchCode leads into the BranchCode branch.
        /// </summary>
        private void MasterDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "DebtorCode", true) == 0)
            {
                // A new customer code loads that customer's details. When a customer is found, the
                // name, addresses, contact, phones, sales agent and note are copied; when none is
                // found, those fields keep their values. BranchCode is cleared either way.
                DataRow debtorRow = myCommand.LoadDebtorDetailData(e.Row["DebtorCode"].ToString());
                e.Row.BeginEdit();
                if (debtorRow != null)
                {

                    e.Row["DebtorName"] = debtorRow["CompanyName"];
                    e.Row["InvAddr1"] = debtorRow["Address1"];
                    e.Row["InvAddr2"] = debtorRow["Address2"];
                    e.Row["InvAddr3"] = debtorRow["Address3"];
                    e.Row["InvAddr4"] = debtorRow["Address4"];
                    e.Row["DeliverAddr1"] = debtorRow["DeliverAddr1"];
                    e.Row["DeliverAddr2"] = debtorRow["DeliverAddr2"];
                    e.Row["DeliverAddr3"] = debtorRow["DeliverAddr3"];
                    e.Row["DeliverAddr4"] = debtorRow["DeliverAddr4"];
                    e.Row["Attention"] = debtorRow["Attention"];
                    e.Row["DeliverContact"] = debtorRow["Attention"];
                    e.Row["Phone1"] = debtorRow["Phone1"];
                    e.Row["Fax1"] = debtorRow["Fax1"];
                    e.Row["SalesAgent"] = debtorRow["SalesAgent"];
                    e.Row["Note"] = debtorRow["Note"];
                }
                // Clearing BranchCode re-enters this handler through the BranchCode branch, which
                // reloads the customer's own delivery address and clears BranchName.
                e.Row["BranchCode"] = System.DBNull.Value;
                e.Row.EndEdit();
            }
            else if (String.Compare(e.Column.ColumnName, "BranchCode", true) == 0)
            {
                if (e.Row["BranchCode"].ToString().Length > 0)
                {
                    // A branch code with a matching BRANCH row for this customer supplies the
                    // delivery address and, when the column exists, the branch name; an unknown
                    // branch changes nothing.
                    DataRow branchRow = myCommand.DBSetting.GetFirstDataRow(
                        "SELECT Address1, Address2, Address3, Address4, BranchName FROM BRANCH WHERE AccNo=? AND BranchCode=?",
                        e.Row["DebtorCode"].ToString(), e.Row["BranchCode"].ToString());
                    if (branchRow != null)
                    {
                        e.Row["DeliverAddr1"] = branchRow["Address1"];
                        e.Row["DeliverAddr2"] = branchRow["Address2"];
                        e.Row["DeliverAddr3"] = branchRow["Address3"];
                        e.Row["DeliverAddr4"] = branchRow["Address4"];
                        if (e.Row.Table.Columns.Contains("BranchName"))
                        {
                            e.Row["BranchName"] = branchRow["BranchName"];
                        }
                    }
                }
                else
                {
                    // With no branch set, the delivery address falls back to the customer's own
                    // address.
                    DataRow debtorRow = myCommand.DBSetting.GetFirstDataRow(
                        "SELECT DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4 FROM Debtor WHERE AccNo=?",
                        e.Row["DebtorCode"].ToString());
                    if (debtorRow != null)
                    {
                        e.Row["DeliverAddr1"] = debtorRow["DeliverAddr1"];
                        e.Row["DeliverAddr2"] = debtorRow["DeliverAddr2"];
                        e.Row["DeliverAddr3"] = debtorRow["DeliverAddr3"];
                        e.Row["DeliverAddr4"] = debtorRow["DeliverAddr4"];
                    }
                    if (e.Row.Table.Columns.Contains("BranchName"))
                    {
                        e.Row["BranchName"] = System.DBNull.Value;
                    }
                }
            }

            // The script hook runs after every master column change, including the changes this
            // handler makes itself.
            ConsignmentMasterColumnChangedEventArgs args = new ConsignmentMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            ScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Runs before a detail value is stored, and can refuse a change by replacing the proposed
        /// value. Rows whose DtlKey is still empty are let through untouched.
        /// </summary>
        private void myDetailTable_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Row["DtlKey"].ToString().Trim().Length == 0)
            {
                return;
            }

            // Changing ItemCode asks ConfirmChangingItemCodeEvent first. With no subscriber or a
            // true answer, the line's serial-number rows are deleted. Otherwise the old code is
            // put back as the proposed value, which cancels the change.
            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                bool canChange = true;
                if (this.ConfirmChangingItemCodeEvent != null)
                {
                    canChange = this.ConfirmChangingItemCodeEvent(CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]), e.ProposedValue.ToString());
                }
                if (canChange)
                {
                    DataRow[] rows = this.mydtSerialNo.Select("DtlKey = " + e.Row["DtlKey"].ToString());
                    foreach (DataRow r in rows)
                    {
                        r.Delete();
                    }
                    return;
                }
                e.ProposedValue = e.Row["ItemCode"];
            }
            else if (String.Compare(e.Column.ColumnName, "InQty", true) == 0)
            {
                // Setting InQty on a line whose OutQty is above zero switches the line's
                // direction. ValuePositionChangedEvent can refuse this, and then the proposed
                // InQty becomes DBNull; if the switch is allowed, the line's serial-number rows
                // are deleted. Writes made by the quantity handlers themselves skip this check
                // through myInUpdateQty.
                if (!this.myInUpdateQty && CYDETOR.Data.Convert.ToInt64(e.Row["OutQty"]) > 0)
                {
                    bool canChange = true;
                    if (this.ValuePositionChangedEvent != null)
                    {
                        canChange = ValuePositionChangedEvent(CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]), e.Row["ItemCode"].ToString());
                    }
                    if (canChange)
                    {
                        DataRow[] rows = this.mydtSerialNo.Select("DtlKey = " + e.Row["DtlKey"].ToString());
                        foreach (DataRow r in rows)
                        {
                            r.Delete();
                        }
                        return;
                    }
                    e.ProposedValue = System.DBNull.Value;
                }
            }
            else if (String.Compare(e.Column.ColumnName, "OutQty", true) == 0)
            {
                // Mirror of the InQty case, for a line switching from in to out.
                if (!this.myInUpdateQty && CYDETOR.Data.Convert.ToInt64(e.Row["InQty"]) > 0)
                {
                    bool canChange = true;
                    if (this.ValuePositionChangedEvent != null)
                    {
                        canChange = ValuePositionChangedEvent(CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]), e.Row["ItemCode"].ToString());
                    }
                    if (canChange)
                    {
                        DataRow[] rows = this.mydtSerialNo.Select("DtlKey = " + e.Row["DtlKey"].ToString());
                        foreach (DataRow r in rows)
                        {
                            r.Delete();
                        }
                        return;
                    }
                    e.ProposedValue = System.DBNull.Value;
                }
            }
        }

        private void DetailDataColumnChangeEventHandler(object sender, DataColumnChangeEventArgs e)
        {
            // Applies the effects of a detail value that has just been stored, then runs the
            // script's OnDetailColumnChanged. Writes made here raise ColumnChanged again, so one
            // edit can cascade: a new UOM reprices the line, a new price recomputes SubTotal, and
            // a new SubTotal refreshes NetTotal.
            if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                bool amountOfUOM = true;
                if (myEnableAutoLoadItemDetail)
                {
                    DataRow itemRow = myCommand.LoadItemData(e.Row[e.Column].ToString());
                    if (itemRow != null)
                    {
                        if (!e.Row["Description"].Equals(itemRow["Description"]))
                        {
                            e.Row["Description"] = itemRow["Description"];
                        }

                        if (itemRow["FurtherDescription"] != DBNull.Value)
                        {
                            string furtherDescription = CYDETOR.Misc.Rtf.ToArialRichText(itemRow["FurtherDescription"].ToString());
                            if (!e.Row["FurtherDescription"].Equals(furtherDescription))
                            {
                                e.Row["FurtherDescription"] = furtherDescription;
                            }
                        }
                        else if (!e.Row.IsNull("FurtherDescription"))
                        {
                            e.Row["FurtherDescription"] = DBNull.Value;
                        }

                        // When the item's UOM differs, writing it re-enters this handler through
                        // the UOM branch, which reprices the line. amountOfUOM is cleared so the
                        // price is not fetched a second time below.
                        if (!e.Row["UOM"].Equals(itemRow["UOM"]))
                        {
                            e.Row["UOM"] = itemRow["UOM"];
                            amountOfUOM = false;
                        }
                    }
                }

                // Any batch number is cleared on an item change. The location becomes the master
                // SalesLocation, or is cleared when ItemCode itself is DBNull.
                if (!e.Row.IsNull("BatchNo"))
                {
                    e.Row["BatchNo"] = System.DBNull.Value;
                }

                if (e.Row["ItemCode"] == DBNull.Value)
                {
                    if (!e.Row.IsNull("Location"))
                    {
                        e.Row["Location"] = System.DBNull.Value;
                    }
                }
                else if (!e.Row["Location"].Equals(this.SalesLocation.ToString()))
                {
                    e.Row["Location"] = CYDETOR.Data.Convert.ToDBObject(SalesLocation);
                }

                if (amountOfUOM)
                {
                    // run auto price
                    RunAutoPrice(e.Row);
                }
            }
            else if (String.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {
                // run auto price
                RunAutoPrice(e.Row);
            }
            else if (String.Compare(e.Column.ColumnName, "Qty", true) == 0
                || String.Compare(e.Column.ColumnName, "UnitPrice", true) == 0
                || (String.Compare(e.Column.ColumnName, "Discount", true) == 0 && !this.myAutoConvertDiscountToPercentage))
            {
                // calc sub total
                CalcSubTotal(e.Row);
            }
            else if (String.Compare(e.Column.ColumnName, "SubTotal", true) == 0)
            {
                // update sub total 
                UpdateSubTotal();
            }
            else if (String.Compare(e.Column.ColumnName, "InQty", true) == 0)
            {
                // A non-null InQty is forced positive and copied into Qty with a negative sign,
                // and OutQty is cleared, so InQty -3 is rewritten to 3, Qty becomes -3 and OutQty
                // DBNull. myInUpdateQty is set around these writes so the nested quantity handlers
                // skip their logic. The Qty write still recomputes SubTotal.
                if (!this.myInUpdateQty && e.Row[e.Column] != DBNull.Value && e.Row[e.Column] != null)
                {
                    decimal dValue = CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
                    myInUpdateQty = true;
                    if (dValue < 0)
                    {
                        dValue = -dValue;
                        e.Row["InQty"] = dValue;
                    }
                    e.Row["Qty"] = -dValue;
                    e.Row["OutQty"] = System.DBNull.Value;
                    myInUpdateQty = false;
                }
            }
            else if (String.Compare(e.Column.ColumnName, "OutQty", true) == 0)
            {
                // Same as InQty, but the sign is kept: OutQty 2 gives Qty 2 and clears InQty, and
                // OutQty -2 is rewritten to 2 first.
                if (!myInUpdateQty && e.Row[e.Column] != DBNull.Value && e.Row[e.Column] != null)
                {
                    decimal dValue = CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
                    myInUpdateQty = true;
                    if (dValue < 0)
                    {
                        dValue = -dValue;
                        e.Row["OutQty"] = dValue;
                    }
                    e.Row["Qty"] = dValue;
                    e.Row["InQty"] = System.DBNull.Value;
                    myInUpdateQty = false;
                }
            }
            else if (String.Compare(e.Column.ColumnName, "Discount", true) == 0)
            {
                // With auto conversion on, a Discount edit is first rewritten by PutPercentage.
                // When that changes the text, the write re-enters this handler with the new value;
                // when the text is already unchanged by it, SubTotal is recomputed.
                if (this.myAutoConvertDiscountToPercentage)
                {
                    string discount = e.Row["Discount"].ToString();
                    string percentageDiscount = CommonFunction.PutPercentage(discount);
                    if (discount != percentageDiscount)
                    {
                        e.Row["Discount"] = percentageDiscount;
                        e.Row.EndEdit();
                    }
                    else
                    {
                        // calc sub total
                        CalcSubTotal(e.Row);
                    }
                }
            }

            ConsignmentDetailColumnChangedEventArgs args = new ConsignmentDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            ScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Only row additions reach the script; RowChanged calls for edits or commits are ignored
        /// here.
        /// </summary>
        private void myDetailTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                ConsignmentNewDetailEventArgs args = new ConsignmentNewDetailEventArgs(this, e.Row);
                ScriptObject.RunMethod("OnNewDetail", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        /// <summary>
        /// Runs after a line is deleted: NetTotal is recomputed from the remaining current lines,
        /// and then the script's OnDetailDeleted is called.
        /// </summary>
        private void DetailDataRowDeletedEventHandler(object sender, DataRowChangeEventArgs e)
        {
            UpdateSubTotal();
            ConsignmentDetailDeletedEventArgs args = new ConsignmentDetailDeletedEventArgs(this);
            ScriptObject.RunMethod("OnDetailDeleted", new Type[] { args.GetType() }, new object[] { args });
        }
        #endregion
        /// <summary>
        /// 计算item 的小计
        /// </summary>
        /// <param name="row"></param>
        public void CalcSubTotal(DataRow row)
        {
            // SubTotal is Qty times UnitPrice, less the discount MarkupDiscountParser reads from
            // the Discount text. Gross and net are rounded to currency only after the discount is
            // applied, and their difference goes to DiscountAmt. For example, Qty 3 at 10.00 is
            // 30.00 gross; if the parser yields 27.00, DiscountAmt is 3.00 and SubTotal is 27.00.
            decimal dblQty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
            decimal dblUnitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
            string discount = row["Discount"].ToString();

            decimal subtotal = dblQty * dblUnitPrice;
            decimal netTotal = MarkupDiscountParser.CalcDiscount(subtotal, discount);

            subtotal = myDecimalSetting.RoundCurrency(subtotal);
            netTotal = myDecimalSetting.RoundCurrency(netTotal);

            // While the change handlers are attached, writing SubTotal runs UpdateSubTotal, which
            // keeps NetTotal in step.
            row["DiscountAmt"] = subtotal - netTotal;
            row["SubTotal"] = netTotal;
        }

        private void RunAutoPrice(DataRow row)
        {
            // Pricing uses the master DebtorCode cast to string, together with the line's item
            // code and UOM.
            string accNo = (string)DebtorCode;
            string itemCode = row["ItemCode"].ToString();
            string uom = row["UOM"].ToString();

            ItemPrice iPrice = myStockPrice.GetItemPrice(accNo, itemCode, uom);
            // A customer price marked as fixed sets UnitPrice and the fixed discount, and then
            // stops. Otherwise only UnitPrice is set, to the item's reference price, and the
            // existing Discount stays.
            if (iPrice != null && iPrice.UseFixedPrice)
            {
                row["UnitPrice"] = myDecimalSetting.RoundToPriceDBObject(iPrice.FixedPrice);
                row["Discount"] = CYDETOR.Data.Convert.ToDBObject(iPrice.FixedDetailDiscount);
                return;
            }

            CYDETOR.Data.DBDecimal price = myStockPrice.GetReferencePrice(itemCode, uom);
            row["UnitPrice"] = myDecimalSetting.RoundToPriceDBObject(price);
        }
        /// <summary>
        /// 更新 NetTotal
        /// </summary>
        public void UpdateSubTotal()
        {
            // Sums SubTotal over current lines only, so deleted lines drop out, and writes the
            // total to the master NetTotal inside BeginEdit/EndEdit.
            decimal netTotal = 0;
            foreach (DataRow row in GetValidDetailRows())
            {
                netTotal += CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]);
            }
            myRow.BeginEdit();
            myRow["NetTotal"] = netTotal;
            myRow.EndEdit();
        }

        /// <summary>
        /// 重新计算指定数列的 SubTotal
        /// </summary>
        /// <param name="rowList">要重新计算的项目细节数列</param>
        public void RecalcRows(DataRow[] rowList)
        {
            // Handlers are detached while the rows are recomputed, so each SubTotal write does not
            // refresh NetTotal on its own; EndLoadDetailData refreshes it once at the end.
            this.BeginLoadDetailData();
            foreach (DataRow row in rowList)
            {
                CalcSubTotal(row);
            }
            this.EndLoadDetailData();
        }

        /// <summary>
        /// 重新计算所有的 Item 的 SubTotal
        /// </summary>
        public void RecalcAll()
        {
            RecalcRows(GetValidDetailRows());
        }

        /// <summary>
        /// 重新计算所有单据明细的 Unit Price
        /// </summary>
        public void RunAutoPriceForAllDetails()
        {
            // With the handlers off, setting UnitPrice does not recompute SubTotal by itself, so
            // CalcSubTotal is called explicitly after each repricing.
            BeginLoadDetailData();
            foreach (DataRow row in GetValidDetailRows())
            {
                RunAutoPrice(row);
                CalcSubTotal(row);
            }
            EndLoadDetailData();
        }

        /// <summary>
        /// 保存时禁止检查并触发 ConfirmInactiveItemCodeEvent Event
        /// <para>注意，最多每次 DisableCheckInactiveItem() 需要对应一个 EnableCheckInactiveItem()</para>
        /// </summary>
        public void DisableCheckInactiveItem()
        {
            // Calls nest: after two Disable calls, one Enable still leaves the check off, and a
            // second Enable turns it back on.
            this.myDisableCheckInactiveItemCounter++;
        }
        /// <summary>
        /// 保存时允许检查并触发 ConfirmInactiveItemCodeEvent Event
        /// <para>注意，最多每次 DisableCheckInactiveItem() 需要对应一个 EnableCheckInactiveItem()</para>
        /// </summary>
        public void EnableCheckInactiveItem()
        {
            // An Enable with no pending Disable does nothing, so the counter never goes negative.
            if (myDisableCheckInactiveItemCounter > 0)
            {
                this.myDisableCheckInactiveItemCounter--;
            }
        }
        /// <summary>
        /// 保存时是否禁止触发 ConfirmInactiveItemCodeEvent Event
        /// </summary>
        /// <returns>true = 禁止检查；false = 不禁止检查</returns>
        public bool IsCheckInactiveItemDisabled()
        {
            return this.myDisableCheckInactiveItemCounter > 0;
        }
    }
}
