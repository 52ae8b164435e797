/*
 * Edits one item package held in a DataSet with a single-row Master table and a Detail table, and
 * tracks whether the package is being viewed, edited or created. Edits to either table raise
 * DataTable ColumnChanged events. The detail handler recalculates the row's subtotals and the
 * master NetTotal and PurchaseNetTotal, and both handlers pass the change on to script hooks. A
 * nesting counter makes the handlers return early while code writes rows itself, and an
 * auto-regenerate flag defers total recalculation during bulk loads. Save checks totals and
 * quantities, copies NetTotal into the master UnitPrice and hands the document to the command; XML
 * import copies permitted master fields and appends detail rows.
 */
using System;
using System.Text;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using System.Data;
using CYDETOR.TelroNex.Invoicing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    public class ItemPackageMaintainance : CYDETOR.TelroNex.Document.IImportExport
    {
        #region Private Variables

        private const string MasterTableName = "Master";
        private const string DetailTableName = "Detail";

        /// <summary>
        /// The first row of the Master table, captured in the constructor; every master property
        /// reads and writes this row.
        /// </summary>
        private DataRow myRow;

        private DataSet myDataSet;
        private Action myAction;
        private ItemPackageMaintainanceCommand myCommand;
        private DataTable mydtMaster;
        private DataTable mydtDetail;
        private DataView mydvDetail;
        /// <summary>
        /// Counts DisableColumnChanged calls not yet matched by EnableColumnChanged; both
        /// column-changed handlers return at once while it is above zero.
        /// </summary>
        private int myDisableColumnChangedCount;
        private bool myAllowDuplicateItemCode;
        /// <summary>
        /// When false, the detail handler and ClearDetails skip recomputing the master totals;
        /// TurnOnRegenerateAll sets it back and recomputes once.
        /// </summary>
        private bool myIsAutoRegenerateAll = true;
        /// <summary>
        /// Optional callbacks run before and after the detail handler's recalculation; a null
        /// callback is skipped.
        /// </summary>
        private MethodInvoker myGridBeginUpdateEvent;
        private MethodInvoker myGridEndUpdateEvent;
        /// <summary>
        /// Run when the master PackageCode column changes and the master handler is not suppressed.
        /// </summary>
        private MethodInvoker myItemPackageNameChangedEvent;
        private ScriptObject myScriptObject;


        /// <summary>
        /// Supplies the currency and quantity rounding used by the property setters and by
        /// CalculateSubTotal_Detail; it is set in the constructor before any other member uses it.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        #endregion

        public CYDETOR.TelroNex.Scripting.ScriptObject ScriptObject
        {
            get
            {
                return myScriptObject;
            }
        }

        public ItemPackageMaintainanceCommand ItemPackageMaintainanceCommand
        {
            get
            {
                return myCommand;
            }
        }

        #region Event Memebrs

        protected void BeginGridUpdate()
        {
            if (myGridBeginUpdateEvent != null)
                myGridBeginUpdateEvent();
        }

        protected void EndGridUpdate()
        {
            if (myGridEndUpdateEvent != null)
                myGridEndUpdateEvent();
        }

        public MethodInvoker GridBeginUpdateEvent
        {
            get
            {
                return myGridBeginUpdateEvent;
            }
            set
            {
                myGridBeginUpdateEvent = value;
            }
        }

        public MethodInvoker GridEndUpdateEvent
        {
            get
            {
                return myGridEndUpdateEvent;
            }
            set
            {
                myGridEndUpdateEvent = value;
            }
        }

        public MethodInvoker ItemPackageNameChangedEvent
        {
            get
            {
                return myItemPackageNameChangedEvent;
            }
            set
            {
                myItemPackageNameChangedEvent = value;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Read-only here; new detail rows copy this key from the master row in InternalAddDetail.
        /// </summary>
        public long DocKey
        {
            get
            {
                return Convert.ToInt64 (myRow["DocKey"] );
            }
        }

        public DBString PackageCode
        {
            get
            {
                return Convert.ToDBString(myRow["PackageCode"]);
            }
            set
            {
                myRow["PackageCode"] = Convert.ToDBObject(value);
            }
        }

        public DBString BarCode
        {
            get
            {
                return Convert.ToDBString(myRow["BarCode"]);
            }
            set
            {
                myRow["BarCode"] = Convert.ToDBObject(value);
            }
        }

    

        public DBString Description
        {
            get
            {
                return Convert.ToDBString(myRow["Description"]);
            }
            set
            {
                myRow["Description"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// The value is rounded to the currency precision of DecimalSetting before it is stored.
        /// Save overwrites this column with NetTotal without going through this setter.
        /// </summary>
        public DBDecimal UnitPrice
        {
            get
            {
                return Convert.ToDBDecimal(myRow["UnitPrice"]);
            }
            set
            {
                myRow["UnitPrice"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        /// <summary>
        /// Stored as text via BooleanToText and read back with TextToBoolean, so the column holds a
        /// text flag rather than a boolean.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return Convert.TextToBoolean(myRow["IsActive"]);
            }
            set
            {
                myRow["IsActive"] = Convert.BooleanToText(value);
            }
        }

        /// <summary>
        /// LimitedQty and UsedQty are rounded to the quantity precision of DecimalSetting before
        /// they are stored.
        /// </summary>
        public DBDecimal LimitedQty
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LimitedQty"]);
            }
            set
            {
                myRow["LimitedQty"] = myDecimalSetting.RoundToQuantityDBObject(value);
            }
        }

        public DBDecimal UsedQty
        {
            get
            {
                return Convert.ToDBDecimal(myRow["UsedQty"]);
            }
            set
            {
                myRow["UsedQty"] = myDecimalSetting.RoundToQuantityDBObject(value);
            }
        }

       

        /// <summary>
        /// Read-only; it is written by CalculateDetail_TotalSubtotal_n_SubTotalRow as the sum of
        /// the detail SubTotal values.
        /// </summary>
        public DBDecimal NetTotal
        {
            get
            {
                return Convert.ToDBDecimal(myRow["NetTotal"]);
            }
        }

        /// <summary>
        /// Sum of the detail PurchaseSubTotal values, written by the same calculation as NetTotal.
        /// </summary>
        public DBDecimal PurchaseNetTotal
        {
            get
            {
                return Convert.ToDBDecimal(myRow["PurchaseNetTotal"]);
            }
        }

        public DataTable DataTableMaster
        {
            get
            {
                return mydtMaster;
            }
        }

        public DataTable DataTableDetail
        {
            get
            {
                return mydtDetail;
            }
        }

        public DataView DataViewDetail
        {
            get
            {
                return mydvDetail;
            }
        }

        public DataSet ItemPackageDataSet
        {
            get
            {
                return myDataSet;
            }
        }

        public Action ItemPackageAction
        {
            get
            {
                return myAction;
            }
            set
            {
                myAction = value;
            }
        }

        /// <summary>
        /// Runs a fresh Select on each read, so rows marked deleted are not counted.
        /// </summary>
        public int DetailCount
        {
            get
            {
                return (GetValidDetailRows().Length);
            }
        }

        public bool AllowDuplicateItemCode
        {
            get
            {
                return myAllowDuplicateItemCode;
            }
            set
            {
                myAllowDuplicateItemCode = value;
            }
        }


        #endregion

        #region ItemInfo Constructor
        /// <summary>
        /// Takes the command, a DataSet that already holds the Master and Detail tables, and the
        /// starting action. The Master table must have at least one row, because its first row
        /// becomes myRow. The detail default view is sorted by Seq, and the handlers are attached
        /// last, after the tables and settings they use are in place.
        /// </summary>
        public  ItemPackageMaintainance(ItemPackageMaintainanceCommand command, DataSet ds, Action aAction)
        {
            myCommand = command;
            myDataSet = ds;
            myAction = aAction;

            myScriptObject = ScriptManager.CreateObject(command.DBSetting, "ItemPackage");

            myDecimalSetting = DecimalSetting.GetOrCreate(command.DBSetting);

            // Tables are looked up by the names in the constants; a DataSet without them yields
            // null here, and the constructor then fails with a null reference below.
            mydtMaster = myDataSet.Tables[ItemPackageMaintainance.MasterTableName];
            mydtDetail = myDataSet.Tables[ItemPackageMaintainance.DetailTableName];

            myRow = mydtMaster.Rows[0];

            mydvDetail = mydtDetail.DefaultView;
            mydvDetail.Sort = "Seq";

            mydtDetail.ColumnChanged += new DataColumnChangeEventHandler(mydtDetail_ColumnChanged);
            mydtMaster.ColumnChanged += new DataColumnChangeEventHandler(mydtMaster_ColumnChanged);
        }
        #endregion 

        #region Memebr Functions

        /// <summary>
        /// Only a document in View can be switched to Edit; calling this in Edit or New mode throws
        /// InvalidOperationException.
        /// </summary>
        public void Edit()
        {
            if (myAction == Action.View)
            {
                try
                {
                    myAction = Action.Edit;
                }
                catch (Exception e)
                {
                    myAction = Action.View;
                    throw e;
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot edit the document which is in Edit/New mode.");
            }
        }

        #endregion

        #region Data Manipulation Functions

        /// <summary>
        /// An empty filter with CurrentRows returns every row that is not deleted, ordered by Seq.
        /// The array is a snapshot and does not follow later changes to the table.
        /// </summary>
        public DataRow[] GetValidDetailRows()
        {
            return mydtDetail.Select("", "Seq", DataViewRowState.CurrentRows);
        }

        public ItemPackageMaintainanceDetail AddDetail()
        {
            // In View mode this returns null instead of throwing, so callers must check for null.
            // ItemPackageMasterRecord.NewDetail passes the null on.
            if (myAction == Action.View)
                return null;

            int seq = SeqUtils.GetLastSeq(this.GetValidDetailRows());
            try
            {
                // Raising the counter makes the column-changed handlers return early for writes
                // made while the row is built and while the OnNewDetail script runs. The finally
                // block lowers the counter again even if the add throws.
                DisableColumnChanged();
                return this.InternalAddDetail(seq);
            }
            finally
            {
                EnableColumnChanged();
            }
        }

        /// <summary>
        /// Unlike AddDetail, this throws a localized exception in View mode. It also does not
        /// suppress column-changed handling, so column writes made during the add, including any by
        /// the OnNewDetail script, reach the detail handler. The Seq for the given index comes from
        /// SeqUtils.GetNewSeqAtThisIndex.
        /// </summary>
        public object InsertDetailBefore(int index)
        {
            if (myAction == Action.View)
            {
                throw new Exception(Localizer.GetString(ItemPackageStringId.ErrorMessage_CannotEdit));
            }

            int seq = SeqUtils.GetNewSeqAtThisIndex(index, this.GetValidDetailRows());
            return InternalAddDetail(seq);
        }

      

        /// <summary>
        /// Builds the row, appends it to the Detail table, wraps it and runs the OnNewDetail script
        /// with the new row. DtlKey comes from the registry counter for GlobalUniqueKey, DocKey is
        /// copied from the master row, and PrintOut defaults to true in its text form. The row is
        /// added to the table before the script runs, so the script sees it among the package's
        /// details.
        /// </summary>
        private ItemPackageMaintainanceDetail InternalAddDetail(int seq)
        {
            DataRow dr = mydtDetail.NewRow();
            DBRegistry registry = DBRegistry.Create(myCommand.DBSetting);
            dr["DtlKey"] = registry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            dr["DocKey"] = mydtMaster.Rows[0]["DocKey"];
            dr["Seq"] = seq;
            dr["PrintOut"] = Convert.BooleanToText(true);
            mydtDetail.Rows.Add(dr);
            ItemPackageMaintainanceDetail result = new ItemPackageMaintainanceDetail(myCommand.DBSetting, dr);
            ItemPackageNewDetailEventArgs args = new ItemPackageNewDetailEventArgs(this, dr);
            myScriptObject.RunMethod("OnNewDetail", new Type[] { args.GetType() }, new object[] { args });
            return result;

        }

        /// <summary>
        /// Recomputes only the master NetTotal and PurchaseNetTotal; detail subtotals are taken as
        /// they stand and are not recomputed from Qty and prices.
        /// </summary>
        public void RegenerateAll()
        {  
            this.CalculateDetail_TotalSubtotal_n_SubTotalRow();
            
        }

        /// <summary>
        /// Turning regeneration off only clears the flag; totals stay stale until
        /// TurnOnRegenerateAll.
        /// </summary>
        public void TurnOffRegenerateAll()
        {
            if (myIsAutoRegenerateAll)
                myIsAutoRegenerateAll = false;
        }

        /// <summary>
        /// Recomputes the totals on every call, even if automatic regeneration was already on.
        /// </summary>
        public void TurnOnRegenerateAll()
        {
            if (myIsAutoRegenerateAll == false)
                myIsAutoRegenerateAll = true;
            RegenerateAll();
        }

        /// <summary>
        /// Sums SubTotal and PurchaseSubTotal over the detail default view, which is sorted by Seq
        /// and leaves deleted rows out, and writes both sums to the master row. For example, two
        /// rows with SubTotal 10.50 and 4.25 give a NetTotal of 14.75. Only the sales total is
        /// returned. Writing the master columns raises the master handler, which runs the
        /// OnMasterColumnChanged script unless the counter is raised.
        /// </summary>
        public decimal CalculateDetail_TotalSubtotal_n_SubTotalRow()
        {
            decimal total=0;
            decimal purchasenetTotal = 0;
            for (int i=0;i<mydvDetail.Count;i++)
            {
                decimal subTotal = Convert.ToDecimal(mydvDetail[i]["SubTotal"]);
                total += subTotal;
                decimal purchasesubTotal = Convert.ToDecimal(mydvDetail[i]["PurchaseSubTotal"]);
                purchasenetTotal += purchasesubTotal;
            }
            mydtMaster.Rows[0]["NetTotal"] = total;
            mydtMaster.Rows[0]["PurchaseNetTotal"] = purchasenetTotal;
            return total;
        }

        /// <summary>
        /// Calls nest: each Disable must be matched by one Enable, normally in a finally block, or
        /// the handlers stay silent.
        /// </summary>
        public void DisableColumnChanged()
        {
            myDisableColumnChangedCount++;
        }

        /// <summary>
        /// Never lowers the counter below zero, so an extra call has no effect.
        /// </summary>
        public void EnableColumnChanged()
        {
            if (myDisableColumnChangedCount > 0)
                myDisableColumnChangedCount--;
        }

        public bool IsColumnChangedDisable()
        {
            return myDisableColumnChangedCount > 0;
        }
        
        /// <summary>
        /// Recomputes one row's SubTotal from Qty times UnitPrice and its PurchaseSubTotal from Qty
        /// times PurchasePrice, each rounded to currency. For example, a Qty of 3 and a UnitPrice
        /// of 2.50 give a SubTotal of 7.50.
        /// </summary>
        public void CalculateSubTotal_Detail(DataRow pRow)
        {
            // A null Qty clears both subtotals and stops there.
            if (pRow["Qty"] == System.DBNull.Value)
            {
                pRow["SubTotal"] = System.DBNull.Value;
                pRow["PurchaseSubTotal"] = System.DBNull.Value;
                return;
            }

            decimal Qty = Convert.ToDecimal(pRow["Qty"]);

            // A null price leaves its subtotal at whatever value it already had rather than
            // clearing it.
            if (pRow["UnitPrice"] != System.DBNull.Value)
            {
                decimal UnitPrice = Convert.ToDecimal(pRow["UnitPrice"]);
                decimal subTotal = Qty * UnitPrice;
                pRow["SubTotal"] = myDecimalSetting.RoundCurrency(subTotal);
            }

            if (pRow["PurchasePrice"] !=  System.DBNull.Value)
            {
                decimal purchasePrice = Convert.ToDecimal(pRow["PurchasePrice"]);
                decimal purchasesubTotal = Qty * purchasePrice;
                pRow["PurchaseSubTotal"] = myDecimalSetting.RoundCurrency(purchasesubTotal);
            }

           
        }

        /// <summary>
        /// Fills a detail row from the item found for the given code. It copies Description, the
        /// item's SalesUOM as UOM, FurtherDescription as Arial rich text or null, and Price as
        /// UnitPrice, then computes the subtotals. If no item is found, the row is left as it was.
        /// BeginEdit and EndEdit group the writes into one edit of the row.
        /// </summary>
        public void ItemCodeChanged_Detail(string itemCode, DataRow detailRow)
        {
            DataRow itemRow = InvoicingHelper.GetItemRow(myCommand.DBSetting, itemCode, true);
            if (itemRow != null)
            {
                DBRegistry registry = DBRegistry.Create(myCommand.DBSetting);
                detailRow.BeginEdit();
                detailRow["Description"] = itemRow["Description"];
                detailRow["UOM"] = itemRow["SalesUOM"];
                if (itemRow["FurtherDescription"] != System.DBNull.Value)
                {
                    detailRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText(itemRow["FurtherDescription"].ToString());
                }
                else
                {
                    detailRow["FurtherDescription"] = System.DBNull.Value;
                }

                decimal defQty;
                defQty = 0;
                try
                {
                    // Qty is set only when the DefaultSalesItemQty registry setting holds a number
                    // greater than zero; a blank setting leaves defQty at 0 and the row's Qty
                    // unchanged.
                    string defQtyStr = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.DefaultSalesItemQty());
                    if (defQtyStr.Trim().Length > 0)
                        defQty = System.Convert.ToDecimal(defQtyStr);
                }
                catch (System.InvalidCastException)
                {
                }
                if (defQty > 0)
                    detailRow["Qty"] = defQty;

                detailRow["UnitPrice"] = itemRow["Price"];
                this.CalculateSubTotal_Detail(detailRow);
                detailRow.EndEdit();
            }
        }

        /// <summary>
        /// Does the same lookup as the other overload but keys it on the row's own ItemCode.
        /// Description is copied only when isAssignDescription is true, and no default quantity is
        /// applied.
        /// </summary>
        public void ItemCodeChanged_Detail(DataRow pRow, bool isAssignDescription)
        {
            DataRow itemRow = InvoicingHelper.GetItemRow(myCommand.DBSetting, pRow["ItemCode"].ToString(), true);
            if (itemRow != null)
            {
                pRow.BeginEdit();
                if (isAssignDescription)
                {
                    pRow["Description"] = itemRow["Description"];
                }
                if (itemRow["FurtherDescription"] != System.DBNull.Value)
                {
                    pRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText( itemRow["FurtherDescription"].ToString());
                }
                else
                {
                    pRow["FurtherDescription"] = System.DBNull.Value;
                }
                pRow["UOM"] = itemRow["SalesUOM"];
                pRow["UnitPrice"] = itemRow["Price"];
                this.CalculateSubTotal_Detail(pRow);
                pRow.EndEdit();
            }
        }


        /// <summary>
        /// Only New and Edit can save; New is recorded as an Add audit event and Edit as an Update.
        /// A negative NetTotal, or any current detail row with a negative Qty, stops the save with
        /// an exception before anything is written. On success the action returns to View; if
        /// SaveData throws, the action is left unchanged.
        /// </summary>
        public void Save()
        {
            CYDETOR.TelroNex.Common.AuditTrail.EventType eventType;
            if (myAction == Action.New)
            {
                eventType = CYDETOR.TelroNex.Common.AuditTrail.EventType.Add;
            }
            else
            {
                eventType = CYDETOR.TelroNex.Common.AuditTrail.EventType.Update;
            }


            if (myAction == Action.View)
            {
                throw new Exception(Localizer.GetString(ItemPackageStringId.ErrorMessage_CannotSave));
            }

           

            if ((decimal)this.NetTotal < 0)
            {
                throw new NetTotalMustPositiveException();
            }

            DBRegistry registry = DBRegistry.Create(myCommand.DBSetting);

            foreach (DataRow row in this.GetValidDetailRows())
            {
                // The exception names the item code of the first row, in Seq order, that has a
                // negative quantity.
                if (Convert.ToDecimal(row["Qty"]) < 0)
                {
                    throw new ItemPackageNotAllowNegativeQuantityException(row["ItemCode"].ToString());
                }
            }

            DataRow dr = mydtMaster.Rows[0];

            // The package's UnitPrice is set to NetTotal by writing the column directly, so the
            // rounding in the UnitPrice setter is not applied here.
            dr.BeginEdit();
            dr["UnitPrice"] = dr["NetTotal"];
            dr.EndEdit();
   
            myCommand.SaveData(this, eventType);


            myAction = Action.View;

        }



        #endregion

        #region Import/Export XML

        /// <summary>
        /// Writes the schema with the data so that ImportFromXml can rebuild column types when it
        /// reads the XML back in Auto mode.
        /// </summary>
        public string ExportAsXml()
        {
            StringWriter sw = new StringWriter();
            myDataSet.WriteXml(sw, XmlWriteMode.WriteSchema );
            return sw.ToString();
        }

        /// <summary>
        /// The reader rejects DTDs and resolves no external resources; the parsed DataSet then goes
        /// through ImportFromDataSet.
        /// </summary>
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            DataSet ds = new DataSet();
            StringReader sr = new StringReader(xmlString);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(sr, settings))
            {
                ds.ReadXml(reader, XmlReadMode.Auto);
            }
            ImportFromDataSet(ds, wholeDocument);

        }

        /// <summary>
        /// Throws in View mode, and does nothing unless the first table is named Master. With
        /// wholeDocument true, the first imported master row is copied over the current master row,
        /// column by column, for columns that exist in both tables and pass CanCopyMasterField.
        /// Rows of a second table are appended as new details after any existing ones, which are
        /// not cleared.
        /// </summary>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            if (myAction == Action.View)
            {
                throw new Exception(Localizer.GetString(ItemPackageStringId.ErrorMessage_CannotImport));
            }

            if (newDataSet.Tables.Count>0 && newDataSet.Tables[0].TableName == ItemPackageMaintainance.MasterTableName)
            {
                if (wholeDocument)
                {
                    mydtMaster.BeginLoadData();
                    try 
	                {	        
		                 DataTable dtMaster = newDataSet.Tables[0];
                    if (dtMaster.Rows.Count>0)
                    {
                        DataRow row = dtMaster.Rows[0];
                        foreach (DataColumn col in dtMaster.Columns)
                        {
                            if (CanCopyMasterField(col.ColumnName))
                            {
                                int i = mydtMaster.Columns.IndexOf(col.ColumnName);
                                if (i>=0)
                                    myRow[i] = row[col];
                            }
                        }
                    }
                    }
	        finally
                    {
                        mydtMaster.EndLoadData();
                    } 
                }

                if (newDataSet.Tables.Count > 1)
                {
                    DataTable dtTo, dtImportTo;
                    dtTo = mydtDetail;
                    dtImportTo = newDataSet.Tables[1];
                    // Imported details are read in Seq order when the source has a Seq column, and
                    // otherwise in the table's own order.
                    DataView dvImportTo = new DataView(dtImportTo);
                    if (dtImportTo.Columns.IndexOf("Seq") >= 0)
                        dvImportTo.Sort = "Seq";
                    BeginLoadDetailData();
                    try
                    {
                        for (int i = 0; i < dvImportTo.Count; i++)
                        {
                            DataRowView rowView = dvImportTo[i];
                            DataRow toRow = null;
                            if (toRow == null)
                            {
                                // AddDetail gives the new row its own DtlKey, DocKey and Seq. The
                                // row it appends is the last row of the Detail table, which is
                                // then filled from the imported row.
                                this.AddDetail();
                                toRow = dtTo.Rows[dtTo.Rows.Count - 1];
                            }
                            foreach (DataColumn col in dtImportTo.Columns)
                            {
                                // Imported SubTotal and PurchaseSubTotal values, if present, are
                                // kept as they are, because the handlers are suppressed during the
                                // load and row subtotals are not recomputed.
                                if (CanCopyDetailField(col.ColumnName))
                                {
                                    int index = dtTo.Columns.IndexOf(col.ColumnName);
                                    if (index >= 0)
                                    {
                                        if (toRow == null)
                                        {
                                            this.AddDetail();
                                            toRow = dtTo.Rows[dtTo.Rows.Count - 1];
                                        }
                                        toRow[index] = rowView[col.ColumnName];
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        this.EndLoadDetailData();
                    }
                }
            }
        }

        /// <summary>
        /// Suppresses the column-changed handlers and automatic totals for the whole load;
        /// EndLoadDetailData undoes these in reverse order.
        /// </summary>
        private void BeginLoadDetailData()
        {
            DisableColumnChanged();
            TurnOffRegenerateAll();
            mydtDetail.BeginLoadData();

        }

        private void EndLoadDetailData()
        {
            mydtDetail.EndLoadData();
            // RegenerateAll runs here while the counter is still raised, so the master total
            // writes do not reach the OnMasterColumnChanged script.
            TurnOnRegenerateAll();
            EnableColumnChanged();
        }

        /// <summary>
        /// Checks case-insensitively against the fixed list of master columns that import may not
        /// overwrite; for example, "dockey" returns false and "UnitPrice" returns true.
        /// </summary>
        public static bool CanCopyMasterField(string columnName)
        {
            string[] notAllowNames = new string[] { 
                "PackageCode",
                "DocKey",
                "Description",
                "SoldQty"
            };

            foreach (string s in notAllowNames)
                if (String.Compare(s, columnName, true) == 0)
                    return false;

            return true;
        }

        /// <summary>
        /// Runs the same check for detail columns; the excluded keys and Seq are the ones AddDetail
        /// has already set for the new row.
        /// </summary>
        public static bool CanCopyDetailField(string columnName)
        {
            string[] notAllowNames = new string[] {
                "DtlKey",
                "DocKey",
                "Seq"
            };

            foreach (string s in notAllowNames)
                if (String.Compare(s, columnName, true) == 0)
                    return false;

            return true;

        }

        #endregion


        #region Add/Modify/Delete Detail

        public DataRow MasterRow { get { return myRow; } }

        /// <summary>
        /// Marks every detail row deleted, walking backwards because deleting a newly added row
        /// removes it from the collection and would shift later indexes. Deleted rows drop out of
        /// the view, so recomputed totals become 0. Always returns true.
        /// </summary>
        public bool ClearDetails()
        {

            if (mydtDetail.Rows.Count == 0)
                return true;

            for (int i = mydtDetail.Rows.Count - 1; i >= 0; i--)
                mydtDetail.Rows[i].Delete();

            if (myIsAutoRegenerateAll)
                this.RegenerateAll();

            return true;


        }

        #endregion

        #region Events
        /// <summary>
        /// Returns at once while suppressed. A PackageCode change also calls the name-changed
        /// callback, and every change, PackageCode included, is passed to the OnMasterColumnChanged
        /// script.
        /// </summary>
        private void mydtMaster_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (this.IsColumnChangedDisable())
                return;

            if (e.Column.ColumnName == "PackageCode")
            {
                if (myItemPackageNameChangedEvent != null)
                    myItemPackageNameChangedEvent();
            }

            ItemPackageMasterColumnChangedEventArgs args = new ItemPackageMasterColumnChangedEventArgs(e.Column.ColumnName, this);
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });

        }

        /// <summary>
        /// Looks up the price for the row's item and UOM through the command; with no match,
        /// UnitPrice is left unchanged.
        /// </summary>
        private void UOMChanged_Detail(DataRow row)
        {
            DataRow uomRow = myCommand.LoadItemUOMData(row["ItemCode"].ToString(), row["UOM"].ToString());

            row.BeginEdit ();
            if (uomRow != null)
            {
                row["UnitPrice"] = uomRow["Price"];
            }
            row.EndEdit();
        }

        /// <summary>
        /// Handles a detail column change unless suppressed. Qty, UnitPrice and PurchasePrice
        /// recompute the row subtotals; UOM first reloads UnitPrice for the new unit; ItemCode
        /// refills the row from the item; SubTotal and PurchaseSubTotal only refresh totals. Each
        /// branch raises the counter so its own writes do not re-enter this handler, wraps the work
        /// in the grid callbacks, and recomputes master totals when automatic regeneration is on.
        /// For example, setting Qty to 2 on a row with a UnitPrice of 5 gives a SubTotal of 10 and
        /// adds it to NetTotal.
        /// </summary>
        private void mydtDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (this.IsColumnChangedDisable())
                return;
            // Column names are compared case-insensitively.
            if (String.Compare(e.Column.ColumnName, "UnitPrice", true) == 0 || String.Compare(e.Column.ColumnName, "Qty", true) == 0 || String.Compare(e.Column.ColumnName, "PurchasePrice", true) == 0)
            {
                this.DisableColumnChanged();
                this.BeginGridUpdate();

                try
                {
                    DBRegistry registry = DBRegistry.Create(myCommand.DBSetting);
                    this.CalculateSubTotal_Detail(e.Row);
                    if (myIsAutoRegenerateAll)
                    {
                        this.RegenerateAll();
                    }
                    
                }
                finally
                {
                    this.EndGridUpdate();
                    this.EnableColumnChanged();
                }
            }
            else if (String.Compare(e.Column.ColumnName, "UOM", true) == 0)
            {
                this.DisableColumnChanged();
                this.BeginGridUpdate();
                try
                {
                    this.UOMChanged_Detail(e.Row);
                    this.CalculateSubTotal_Detail(e.Row);
                    if (myIsAutoRegenerateAll)
                    {
                        this.RegenerateAll();
                    }
                    
                }
                finally
                {
                    this.EndGridUpdate();
                    this.EnableColumnChanged();
                }
            }
            else if (String.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
            {
                this.DisableColumnChanged();
                this.BeginGridUpdate();
                try
                {
                    // ProposedValue carries the code just written to the column.
                    this.ItemCodeChanged_Detail(e.ProposedValue.ToString(), e.Row);
                    this.CalculateSubTotal_Detail(e.Row);
                    if (myIsAutoRegenerateAll)
                    {
                        this.RegenerateAll();
                    }
                }
                finally
                {
                    this.EndGridUpdate();
                    this.EnableColumnChanged();
                }
            }
            else if (String.Compare(e.Column.ColumnName, "SubTotal", true) == 0 || String.Compare(e.Column.ColumnName, "PurchaseSubTotal", true) == 0)
            {
                this.DisableColumnChanged();
                this.BeginGridUpdate();
                try
                {
                    if (myIsAutoRegenerateAll)
                    {
                        this.RegenerateAll();
                    }
                    
                }
                finally
                {
                    this.EndGridUpdate();
                    this.EnableColumnChanged();
                }
            }

            // Runs for every unsuppressed detail column change, after any branch above, including
            // changes to columns the branches do not handle.
            ItemPackageDetailColumnChangedEventArgs args = new ItemPackageDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });

        }
        #endregion

    }

    
}
