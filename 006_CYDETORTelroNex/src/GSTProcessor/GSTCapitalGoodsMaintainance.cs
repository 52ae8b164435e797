/*
 * Holds one capital-goods record as a DataSet with a Master table (one row), a Detail table and a
 * DisposalDetail table, and lets a UI read and edit it, add, insert and delete rows, validate and
 * save it through the command object, and copy it to or from XML. Master fields are read and
 * written through myRow, and detail rows are tied to disposal rows by ParentDtlKey. Handlers
 * attached in the constructor run on every table change. Once the command reports a schedule max
 * date, they revert edits to dates, amounts and tax on or before that date and undo deletions of
 * such rows. Detail edits are copied down to child disposal rows, and Amount or Tax edits
 * recompute the master totals. Edit moves the action from View to Edit, and a successful Save
 * moves it back to View; most edit methods refuse to work in View.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using static CYDETOR.TelroNex.Common.AuditTrail;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// Reads and writes the DataSet passed in directly, so changes made here show up in any grid
    /// bound to the same tables.
    /// </summary>
    public class GSTCapitalGoodsMaintainance : CYDETOR.TelroNex.Document.IImportExport
    {
        /// <summary>
        /// Names looked up in the constructor; ImportFromDataSet also requires the first incoming
        /// table to have this name before it imports anything.
        /// </summary>
        private const string MasterTableName = "Master";
        private const string DetailTableName = "Detail";
        private const string DisposalDetailTableName = "DisposalDetail";

        /// <summary>
        /// First row of the Master table, fixed in the constructor; every property in the SqlField
        /// region reads or writes this row.
        /// </summary>
        private DataRow myRow;
        private DataSet myDataSet;
        private GSTCapitalGoodsAction myAction;
        private GSTCapitalGoodsCommand myCommand;

        public GSTCapitalGoodsCommand GSTCapitalGoodsCommand
        {
            get
            {
                return myCommand;
            }
        }
        private DataTable mydtMaster;
        private DataTable mydtDetail;
        private DataTable mydtDisposalDetail;
        private DataView mydvDetail;

        /// <summary>
        /// Nesting counter: each DisableColumnChanged must be paired with one EnableColumnChanged.
        /// While it is above zero, the ColumnChanged handlers return at once, but the
        /// ColumnChanging handlers still run.
        /// </summary>
        private int myDisableColumnChangedCount = 0;
        /// <summary>
        /// UI callbacks, all optional; a null delegate is skipped. The grid pair brackets the
        /// recalculation done after Amount or Tax edits.
        /// </summary>
        private MethodInvoker myGridBeginUpdateEvent;
        private MethodInvoker myGridEndUpdateEvent;
        private MethodInvoker myGSTCapitalGoodsNameChangedEvent;
        /// <summary>
        /// Loaded in the constructor from the command's DBSetting and not used again in this class.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        protected void BeginGridUpdate()
        {
            if (myGridBeginUpdateEvent != null)
            {
                myGridBeginUpdateEvent();
            }
        }

        protected void EndGridUpdate()
        {
            if (myGridEndUpdateEvent != null)
            {
                myGridEndUpdateEvent();
            }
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

        public MethodInvoker GSTCapitalGoodsNameChangedEvent
        {
            get
            {
                return myGSTCapitalGoodsNameChangedEvent;
            }
            set
            {
                myGSTCapitalGoodsNameChangedEvent = value;
            }
        }



        #region SqlField Properties

        /// <summary>
        /// Read-only here; new detail and disposal rows copy this key from the master row when they
        /// are created.
        /// </summary>
        public Int64 DocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]);
            }
        }

        public string CapitalCode
        {
            get
            {
                return myRow["CapitalCode"].ToString();
            }
            set
            {
                myRow["CapitalCode"] = value;
            }
        }

        public CYDETOR.Data.DBString Description
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["Description"]);
            }
            set
            {
                myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public DateTime CommenceDate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDateTime(myRow["CommenceDate"]);
            }
            set
            {
                myRow["CommenceDate"] = CYDETOR.Data.Convert.ToDateTime(value);
            }
        }
        /// <summary>
        /// Returns a DBDateTime that is empty when the column holds DBNull.
        /// </summary>
        public CYDETOR.Data.DBDateTime DisposalDate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(myRow["DisposalDate"]);
            }
            set
            {
                // Only the date part is stored, so any time of day is dropped before Save compares
                // this value with CommenceDate and the detail incurred dates.
                if (value.HasValue)
                {
                    myRow["DisposalDate"] = CYDETOR.Data.Convert.ToDBObject((CYDETOR.Data.DBDateTime)((DateTime)value).Date);
                }
                else
                {
                    myRow["DisposalDate"] = DBNull.Value;
                }
            }
        }

        public bool IsLost
        {
            get
            {
                // Stored as text through BooleanToText and parsed back with TextToBoolean, so the
                // column never holds a real boolean.
                return CYDETOR.Data.Convert.TextToBoolean(myRow["IsLost"]);
            }
            set
            {
                myRow["IsLost"] = CYDETOR.Data.Convert.BooleanToText(value);
            }
        }
        public string DocumentLink
        {
            get
            {
                return myRow["DocumentLink"].ToString();
            }
            set
            {
                myRow["DocumentLink"] = value;
            }
        }

        public int NumOfInterval
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt32(myRow["NumOfInterval"]);
            }
            set
            {
                myRow["NumOfInterval"] = value;
            }
        }

        /// <summary>
        /// No setter exists; RecalculateTotal writes this column directly as the sum of the current
        /// detail Amounts, and TotalTax gets the sum of Tax the same way.
        /// </summary>
        public CYDETOR.Data.DBDecimal TotalAmount
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["TotalAmount"]);
            }
        }

        public CYDETOR.Data.DBDecimal TotalTax
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(myRow["TotalTax"]);
            }
        }

        public CYDETOR.Data.DBString FurtherDescription
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["FurtherDescription"]);
            }
            set
            {
                // A non-empty value is converted to rich text before it is stored, so the getter
                // returns the rich text, not the plain string that was set. An empty value is
                // stored through ToDBObject.
                if (value.HasValue)
                {
                    myRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                }
                else
                {
                    myRow["FurtherDescription"] = CYDETOR.Data.Convert.ToDBObject(value);
                }
            }
        }
        #endregion

        #region DataProperties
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

        public DataTable DataTableDisposalDetail
        {
            get
            {
                return mydtDisposalDetail;
            }
        }

        public DataView DataViewDetail
        {
            get
            {
                return mydvDetail;
            }
        }
        public DataSet GSTCapitalGoodsDataSet
        {
            get
            {
                return myDataSet;
            }
        }
        public GSTCapitalGoodsAction GSTCapitalGoodsAction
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
        /// Runs a new Select on every read, so it counts current rows only: added and modified rows
        /// are counted, deleted rows are not.
        /// </summary>
        public int DetailCount
        {
            get
            {
                return GetValidDetailRows().Length;
            }
        }

        #endregion
        #region Constructor
        /// <summary>
        /// When false, Amount or Tax edits leave the master totals alone until
        /// TurnOnRecalculateTotal or RecalculateTotal is called.
        /// </summary>
        private bool myIsAutoRecalculateTotal = true;
        /// <summary>
        /// The DataSet must already hold the three named tables, and Master must have at least one
        /// row, or reading Rows[0] throws. The handlers attached here are not detached anywhere in
        /// this class.
        /// </summary>
        public GSTCapitalGoodsMaintainance(GSTCapitalGoodsCommand command, DataSet ds, GSTCapitalGoodsAction aAction)
        {
            myCommand = command;
            myDataSet = ds;
            myAction = aAction;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(command.DBSetting);

            mydtMaster = myDataSet.Tables[MasterTableName];
            mydtDetail = myDataSet.Tables[DetailTableName];
            mydtDisposalDetail = myDataSet.Tables[DisposalDetailTableName];

            myRow = mydtMaster.Rows[0];
            mydvDetail = mydtDetail.DefaultView;
            // DefaultView shows current rows only, so RecalculateTotal, which walks this view,
            // leaves deleted detail rows out of the totals.
            mydvDetail.Sort = "Seq";

            mydtDetail.RowDeleting += new DataRowChangeEventHandler(mydtDetail_RowDeleting);
            mydtDisposalDetail.RowDeleted += new DataRowChangeEventHandler(mydtDisposalDetail_RowDeleted);

            mydtDetail.RowDeleted += new System.Data.DataRowChangeEventHandler(this.mydtDetail_RowDeleted);
            mydtDisposalDetail.ColumnChanging += new System.Data.DataColumnChangeEventHandler(this.mydtDisposalDetail_ColumnChanging);
            mydtDetail.ColumnChanging += new System.Data.DataColumnChangeEventHandler(this.mydtDetail_ColumnChanging);
            mydtMaster.ColumnChanging += new System.Data.DataColumnChangeEventHandler(this.mydtMaster_ColumnChanging);
            mydtDetail.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.mydtDetail_ColumnChanged);
            mydtMaster.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.mydtMaster_ColumnChanged);
        }
        #endregion
        #region Public Method
        /// <summary>
        /// Edit is allowed only from View; calling it in Edit or New mode throws
        /// InvalidOperationException and leaves the action as it was.
        /// </summary>
        public void Edit()
        {
            if (myAction == GSTCapitalGoodsAction.View)
            {
                try
                {
                    myAction = GSTCapitalGoodsAction.Edit;
                }
                catch (Exception e)
                {
                    myAction = GSTCapitalGoodsAction.View;
                    throw e;
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot edit the capital goods which is in Edit/New mode.");
            }
        }


        public DataRow[] GetValidDetailRows()
        {
            // The CurrentRows filter leaves out deleted rows and keeps added and modified ones,
            // sorted by Seq. Save, DetailCount and the sequence helpers all depend on this view of
            // the data.
            return mydtDetail.Select("", "Seq", DataViewRowState.CurrentRows);
        }
        public DataRow[] GetValidDisposalDetailRows(long dtlKey)
        {
            // Selects the disposal rows whose ParentDtlKey matches dtlKey. The key is put into the
            // filter text as a number, so for key 42 the filter is ParentDtlKey = 42.
            return mydtDisposalDetail.Select(string.Format("ParentDtlKey = {0}", dtlKey), "Seq", DataViewRowState.CurrentRows);
        }
        /// <summary>
        /// In View mode this returns null and does not throw, unlike InsertDetailBefore and
        /// DeleteDetail. The new Seq comes from the last Seq among current rows, so the row is
        /// added at the end.
        /// </summary>
        public GSTCapitalGoodsMaintainanceDetail AddDetail()
        {
            if (myAction == GSTCapitalGoodsAction.View)
            {
                return null;
            }
            int Seq = CYDETOR.Data.SeqUtils.GetLastSeq(GetValidDetailRows());
            try
            {
                // Suppressing ColumnChanged while the new row is filled in keeps the detail
                // handler from copying values to disposal rows or recalculating totals. The
                // finally block restores the counter even if the add throws.
                DisableColumnChanged();
                return InternalAddDetail(Seq);
            }
            finally
            {
                EnableColumnChanged();
            }



        }
        /// <summary>
        /// Works like AddDetail, but the Seq is counted only among the disposal rows under dtlKey,
        /// so each parent detail keeps its own sequence.
        /// </summary>
        public GSTCapitalGoodsMaintainanceDisposalDetail AddDisposalDetail(long dtlKey)
        {
            if (myAction == GSTCapitalGoodsAction.View)
            {
                return null;
            }
            int Seq = CYDETOR.Data.SeqUtils.GetLastSeq(GetValidDisposalDetailRows(dtlKey));
            try
            {
                DisableColumnChanged();
                return InternalAddDisposalDetail(Seq, dtlKey);
            }
            finally
            {
                EnableColumnChanged();
            }
        }

        /// <summary>
        /// Unlike AddDetail, this throws in View mode and does not raise the ColumnChanged counter.
        /// GetNewSeqAtThisIndex is given the current rows sorted by Seq, so index is a position in
        /// that list.
        /// </summary>
        public object InsertDetailBefore(int index)
        {
            if (myAction == GSTCapitalGoodsAction.View)
            {
                throw new Exception(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_CannotEdit));
            }
            Int32 Seq = CYDETOR.Data.SeqUtils.GetNewSeqAtThisIndex(index, GetValidDetailRows());
            return InternalAddDetail(Seq);
        }
        public object InsertDisposalDetailBefore(long dtlKey, int index)
        {
            if (myAction == GSTCapitalGoodsAction.View)
            {
                throw new Exception(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_CannotEdit));
            }
            Int32 Seq = CYDETOR.Data.SeqUtils.GetNewSeqAtThisIndex(index, GetValidDisposalDetailRows(dtlKey));
            return InternalAddDisposalDetail(Seq, dtlKey);
        }

        private GSTCapitalGoodsMaintainanceDetail InternalAddDetail(int seq)
        {
            // With no schedule max date the default is yesterday, and one day is added below, so
            // the new row's IncurredDate is today.
            System.DateTime disposalDate = System.DateTime.Today.AddDays(-1);
            // When a schedule max date D exists, the new row gets D plus one day. That date is
            // after D, so mydtDetail_ColumnChanging accepts it and does not revert it.
            object mDate = myCommand.GetCapitalGoodsScheduleMaxDate(CYDETOR.Data.Convert.ToInt64(mydtMaster.Rows[0]["DocKey"]));
            if (mDate != null)
            {
                disposalDate = CYDETOR.Data.Convert.ToDateTime(mDate);
            }
            DataRow RowDetail = mydtDetail.NewRow();
            CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(myCommand.DBSetting);
            // Each new row takes the next value from the registry counter as its DtlKey, and
            // DeleteDetail and the disposal lookups find the row by that key.
            RowDetail["DtlKey"] = reg.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            RowDetail["DocKey"] = mydtMaster.Rows[0]["DocKey"];
            RowDetail["IncurredDate"] = disposalDate.AddDays(+1); ;
            RowDetail["IsLost"] = CYDETOR.Data.Convert.BooleanToText(false);
            RowDetail["Seq"] = seq;


            mydtDetail.Rows.Add(RowDetail);
            return new GSTCapitalGoodsMaintainanceDetail(myCommand.DBSetting, RowDetail);
        }

        /// <summary>
        /// IncurredDate defaults to today unless mydtDisposalDetail.Rows.Find(dtlKey) returns a
        /// row, in which case that row's IncurredDate is used. Save later overwrites it from the
        /// parent detail anyway.
        /// </summary>
        private GSTCapitalGoodsMaintainanceDisposalDetail InternalAddDisposalDetail(int seq, long dtlKey)
        {
            System.DateTime incurredDate = System.DateTime.Today;
            DataRow DetailRow = mydtDisposalDetail.Rows.Find(dtlKey);
            if (DetailRow != null)
            {
                incurredDate = CYDETOR.Data.Convert.ToDateTime(DetailRow["IncurredDate"]);
            }

            DataRow dataRow = mydtDisposalDetail.NewRow();
            CYDETOR.Data.DBRegistry dbregistry = CYDETOR.Data.DBRegistry.Create(myCommand.DBSetting);
            dataRow["DtlKey"] = dbregistry.IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            dataRow["ParentDtlKey"] = dtlKey;
            dataRow["DocKey"] = mydtMaster.Rows[0]["DocKey"];
            dataRow["IncurredDate"] = incurredDate;
            dataRow["IsLost"] = CYDETOR.Data.Convert.BooleanToText(false);
            dataRow["Seq"] = seq;


            mydtDisposalDetail.Rows.Add(dataRow);
            return new GSTCapitalGoodsMaintainanceDisposalDetail(myCommand.DBSetting, dataRow);
        }
        /// <summary>
        /// Returns false when no row has this key or the row is already deleted. True only means
        /// Delete was called: mydtDetail_RowDeleted may still restore a locked row, and
        /// mydtDetail_RowDeleting deletes the row's disposal children.
        /// </summary>
        public bool DeleteDetail(long dtlKey)
        {
            if (myAction == GSTCapitalGoodsAction.View)
            {
                throw new Exception(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_CannotEdit));
            }
            DataRow RowDetail = mydtDetail.Rows.Find(dtlKey);
            if (RowDetail == null || RowDetail.RowState == DataRowState.Deleted)
            {
                return false;
            }
            RowDetail.Delete();
            return true;
        }
        /// <summary>
        /// Same contract as DeleteDetail, applied to the disposal table;
        /// mydtDisposalDetail_RowDeleted restores the row if its original DisposalDate is on or
        /// before the schedule max date.
        /// </summary>
        public bool DeleteDisposalDetail(long dtlKey)
        {
            if (myAction == GSTCapitalGoodsAction.View)
            {
                throw new Exception(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_CannotEdit));
            }
            DataRow RowDisposalDetail = mydtDisposalDetail.Rows.Find(dtlKey);
            if (RowDisposalDetail == null || RowDisposalDetail.RowState == DataRowState.Deleted)
            {
                return false;
            }
            RowDisposalDetail.Delete();
            return true;
        }

        public void DisableColumnChanged()
        {
            myDisableColumnChangedCount++;
        }

        /// <summary>
        /// Never goes below zero, so an unmatched Enable call does nothing instead of making the
        /// counter negative.
        /// </summary>
        public void EnableColumnChanged()
        {
            if (myDisableColumnChangedCount > 0)
            {
                myDisableColumnChangedCount--;
            }
        }

        public bool IsColumnChangedDisable()
        {
            return (myDisableColumnChangedCount > 0);
        }

        /// <exception cref="CYDETOR.Application.AppException">Thrown when a business rule or data constraint validation failure occurs in this function. This means the error has been fully handled by the function that is no additional exception handling code is needed.</exception>
        public void Save()
        {
            // The event type is chosen before the View check: Edit mode logs an edit, and any mode
            // other than Edit or View, such as New, logs an add.
            CYDETOR.TelroNex.Common.AuditTrail.EventType telroNexEventType;
            if (myAction == GSTCapitalGoodsAction.Edit)
            {
                telroNexEventType = EventType.Edit;
            }
            else
            {
                telroNexEventType = EventType.Add;
            }
            if (myAction == GSTCapitalGoodsAction.View)
            {
                throw new Exception(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_CannotSave));
            }

            //Check the business rule
            string gstRegistrationDate = CYDETOR.Data.DBRegistry.Create(myCommand.DBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTRegistrationDate());
            // An empty registry value is replaced by a fixed default written in the same yyyyMMdd
            // form, so the substring parsing below always has eight characters to read.
            if (gstRegistrationDate == "")
            {
                gstRegistrationDate = (new DateTime(2015, 4, 1)).ToString("yyyyMMdd");
            }
            // Only year and month are used and the day is set to 1. For example, a registration
            // date of the 15th of a month gives the 1st of that month, so a commence or incurred
            // date earlier in that month still passes.
            DateTime gstregDate = new DateTime(CYDETOR.Data.Convert.ToInt32(gstRegistrationDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(gstRegistrationDate.Substring(4, 2)), 1);
            if (CapitalCode.ToString().Trim().Length == 0)
            {
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_CapitalCodeCannotEmpty));
            }
            if (CommenceDate == DateTime.MinValue)
            {
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_CommenceDateCannotEmpty));
            }
            if (CommenceDate < gstregDate)
            {
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_CommenceDateMustBeOrAfterGSTRegDate));
            }
            // The disposal date must be strictly later than the commence date; a disposal on the
            // same day as the commencement is rejected.
            if (DisposalDate.HasValue && ((DateTime)DisposalDate) <= CommenceDate)
            {
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_DisposalDateMustAfterCommenceDate));
            }
            bool hasDtlCommenceOrBefore = false;
            DataRow[] validDetailRows = GetValidDetailRows();
            // A record with no current detail rows cannot be saved; rows marked deleted do not
            // count.
            if (validDetailRows.Length == 0)
            {
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_GSTCapitalGoodsNothingDetail, this.CapitalCode));
            }
            // Checks stop at the first failing rule, so the user sees one error per Save attempt.
            // Values already copied to disposal rows of earlier details stay changed even if a
            // later check throws.
            foreach (DataRow rdDetail in validDetailRows)
            {
                long dtlkey = CYDETOR.Data.Convert.ToInt64(rdDetail["DtlKey"]);
                Decimal dAmount = CYDETOR.Data.Convert.ToDecimal(rdDetail["Amount"]);
                Decimal dTax = CYDETOR.Data.Convert.ToDecimal(rdDetail["Tax"]);
                Decimal dDtlDispAmount = 0;
                Decimal dDtlDispTax = 0;

                if (rdDetail["Description"].ToString().Trim().Length == 0)
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_DescriptionCannotEmpty));
                }
                if (rdDetail["IncurredDate"] == DBNull.Value)
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_IncurredDateCannotEmpty));
                }
                if (((DateTime)rdDetail["IncurredDate"]) < gstregDate)
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_IncurredDateMustBeOrAfterGSTRegDate));
                }
                if (DisposalDate.HasValue && ((DateTime)DisposalDate) <= ((DateTime)rdDetail["IncurredDate"]))
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_DisposalDateMustAfterEveryDetailIncurredDate));
                }

                if (CYDETOR.Data.Convert.ToDecimal(rdDetail["Amount"]) <= 0)
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_AmountMustGreaterThanZero));
                }
                if (CYDETOR.Data.Convert.ToDecimal(rdDetail["Tax"]) <= 0)
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_TaxAmountMustGreaterThanZero));
                }
                foreach (DataRow rdDispDetail in GetValidDisposalDetailRows(dtlkey))
                {
                    // Validate the data
                    if (rdDispDetail["DisposalDate"] == DBNull.Value)
                    {
                        throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_DisposalDateCannotEmpty));
                    }
                    // The disposal date must be strictly later than the parent's incurred date;
                    // the same day is rejected.
                    if (((DateTime)rdDispDetail["DisposalDate"]) <= ((DateTime)rdDetail["IncurredDate"]))
                    {
                        throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_DisposalDateMustAfterIncurredDate));
                    }
                    // Zero is allowed for disposal amounts and tax, unlike the detail's own Amount
                    // and Tax, which must be above zero.
                    if (CYDETOR.Data.Convert.ToDecimal(rdDispDetail["Amount"]) < 0)
                    {
                        throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_DisposalAmountMustPositive));
                    }
                    if (CYDETOR.Data.Convert.ToDecimal(rdDispDetail["Tax"]) < 0)
                    {
                        throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_DisposalTaxAmountMustPositive));
                    }
                    //overwrite the value
                    rdDispDetail["Description"] = rdDetail["Description"];
                    // Neither column is watched by mydtDisposalDetail_ColumnChanging, so this copy
                    // goes through even on locked disposal rows.
                    rdDispDetail["IncurredDate"] = rdDetail["IncurredDate"];

                    //check If the sum amount more than amount
                    dDtlDispAmount += CYDETOR.Data.Convert.ToDecimal(rdDispDetail["Amount"]);
                    dDtlDispTax += CYDETOR.Data.Convert.ToDecimal(rdDispDetail["Tax"]);


                }

                // Equality is allowed. For example, a detail Amount of 1000 with disposals of 600
                // and 400 passes, but 600 and 500 add up to 1100 and throw.
                if (dDtlDispAmount > dAmount)
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_DisposalAmountCannotGreaterThanIncurredAmount));
                }
                if (dDtlDispTax > dTax)
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_DisposalTaxAmountCannotGreaterThanIncurredTax));
                }

                // At least one detail must be incurred on or before the commence date. This flag
                // records whether any detail met that test, and the check after the loop throws if
                // none did.
                if (!hasDtlCommenceOrBefore)
                {
                    if (((DateTime)rdDetail["IncurredDate"]) <= CommenceDate)
                    {
                        hasDtlCommenceOrBefore = true;
                    }
                }
            }
            if (!hasDtlCommenceOrBefore)
            {
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_MustAtLeastOneDtlIncurredBeforeOrOnCommenceDate));
            }
            // If SaveData throws, the action stays Edit or New, so the user can fix the data and
            // save again.
            myCommand.SaveData(this, telroNexEventType);
            myAction = GSTCapitalGoodsAction.View;
        }

        public string ExportAsXml()
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            // The schema is written together with the data, so ImportFromXml can rebuild the
            // column types when it reads the XML back in Auto mode.
            myDataSet.WriteXml(sw, System.Data.XmlWriteMode.WriteSchema);
            return sw.ToString();
        }

        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            System.Data.DataSet newDataSet = new System.Data.DataSet();
            System.IO.StringReader sr = new System.IO.StringReader(xmlString);
            System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
            // With DTD processing prohibited, a document that contains a DTD throws XmlException.
            // With a null resolver, the reader does not fetch any external resources.
            settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(sr, settings))
            {
                newDataSet.ReadXml(reader, System.Data.XmlReadMode.Auto);
            }

            ImportFromDataSet(newDataSet, wholeDocument);
        }


        /// <summary>
        /// Throws in View mode. If the first table is not named Master, or there are no tables at
        /// all, the method returns without changing anything. Only the first two tables are read,
        /// so disposal rows are never imported.
        /// </summary>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            if (myAction == GSTCapitalGoodsAction.View)
            {
                throw new Exception(CYDETOR.Localization.Localizer.GetString(GSTCapitalGoodsStringId.ErrorMessage_CannotImport));
            }

            if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == MasterTableName)
            {
                //Import Master
                if (wholeDocument)
                {
                    mydtMaster.BeginLoadData();
                    try
                    {
                        System.Data.DataTable dt = newDataSet.Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            DataRow row = dt.Rows[0];

                            //Copy field value one by one
                            foreach (DataColumn column in dt.Columns)
                            {
                                // Only columns that exist in both tables and are not excluded by
                                // CanCopyMasterField are copied, so keys, totals and disposal
                                // fields keep their current values.
                                if (CanCopyMasterField(column.ColumnName))
                                {
                                    int index = mydtMaster.Columns.IndexOf(column.ColumnName);
                                    if (index >= 0)
                                    {
                                        myRow[index] = row[column];
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        mydtMaster.EndLoadData();
                    }
                }

                //Import detail
                if (newDataSet.Tables.Count > 1)
                {
                    System.Data.DataTable dtDtl = newDataSet.Tables[1];
                    System.Data.DataView dvSourceDetail = new System.Data.DataView(dtDtl);
                    // When the source has a Seq column, its rows are added in Seq order, and
                    // AddDetail gives them new Seq values in that same order.
                    if (dtDtl.Columns.IndexOf("Seq") >= 0)
                    {
                        dvSourceDetail.Sort = "Seq";
                    }
                    BeginLoadDetailData();
                    try
                    {
                        for (int i = 0; i < dvSourceDetail.Count; i++)
                        {
                            System.Data.DataRowView rowSourceDetail = dvSourceDetail[i];
                            System.Data.DataRow rowDetail = null;

                            if (rowDetail == null)
                            {
                                // AddDetail gives the row a new DtlKey, the current DocKey and the
                                // next Seq. The last row in the table is the one just added,
                                // because Rows.Add appends at the end.
                                AddDetail();
                                rowDetail = mydtDetail.Rows[mydtDetail.Rows.Count - 1];
                            }

                            //Copy field value one by one
                            foreach (System.Data.DataColumn column in dtDtl.Columns)
                            {
                                // DtlKey, DocKey and Seq are excluded from the copy, so the values
                                // AddDetail just set are kept and do not clash with existing rows.
                                if (CanCopyDetailField(column.ColumnName))
                                {
                                    int index = mydtDetail.Columns.IndexOf(column.ColumnName);
                                    if (index >= 0)
                                    {

                                        if (rowDetail == null)
                                        {
                                            AddDetail();
                                            rowDetail = mydtDetail.Rows[mydtDetail.Rows.Count - 1];
                                        }
                                        rowDetail[index] = rowSourceDetail[column.ColumnName];
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        EndLoadDetailData();
                    }

                }
            }
        }


        /// <summary>
        /// Raises the ColumnChanged counter, turns off automatic totals and suspends notifications,
        /// index updates and constraint checks on the detail table. EndLoadDetailData undoes these
        /// steps in the reverse order.
        /// </summary>
        private void BeginLoadDetailData()
        {
            DisableColumnChanged();

            TurnOffRecalculateTotal();
            mydtDetail.BeginLoadData();
        }

        private void EndLoadDetailData()
        {
            mydtDetail.EndLoadData();

            // TurnOnRecalculateTotal recomputes the totals once. For example, ten imported rows
            // lead to a single recalculation, not one for each Amount or Tax cell.
            TurnOnRecalculateTotal();
            EnableColumnChanged();
        }

        /// <summary>
        /// Names are compared without regard to case. Returns false for keys, the computed totals
        /// and the disposal fields, which an import must not overwrite.
        /// </summary>
        public static bool CanCopyMasterField(string columnName)
        {
            foreach (string field in new string[] { "CapitalCode", "DocKey", "DisposalDate", "IsLost", "DocumentLink", "TotalAmount", "TotalTax" })
            {
                if (String.Compare(field, columnName, true) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false for the row keys, Seq and the two disposal-only columns; the detail
        /// ColumnChanging handler would reset those two columns anyway.
        /// </summary>
        public static bool CanCopyDetailField(string columnName)
        {
            foreach (string field in new string[] { "DtlKey", "DocKey", "Seq", "DisposalDate", "IsLost" })
            {
                if (String.Compare(field, columnName, true) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsDuplicateDescription()
        {
            return myCommand.IsDuplicateDescription(DocKey, (string)Description);
        }

        /// <summary>
        /// The limit is strict, so a total of exactly 100000 does not count as below it.
        /// </summary>
        public bool IsTotalAmountBelow100K()
        {
            return ((decimal)TotalAmount) < 100000;
        }
        public DataRow MasterRow
        {
            get
            {
                return myRow;
            }
        }
        /// <summary>
        /// Returns true in every path. Returns at once when the detail table has no rows at all,
        /// deleted ones included. Disposal rows are deleted first, then details. The RowDeleted
        /// handlers may restore locked rows, so some rows can survive.
        /// </summary>
        public bool ClearDetails()
        {
            if (mydtDetail.Rows.Count == 0)
            {
                return true;
            }
            foreach (DataRow dr in mydtDisposalDetail.Select())
            {
                dr.Delete();
            }
            foreach (DataRow dr in mydtDetail.Select())
            {
                dr.Delete();
            }
            return true;
        }
        #endregion

        #region Protected Method

        /// <summary>
        /// Edits are reverted by setting ProposedValue back to the row's current value, so a locked
        /// change does nothing and no exception is raised. Nothing is locked until the command
        /// reports a schedule max date.
        /// </summary>
        private void mydtMaster_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "CommenceDate", true) == 0
                || String.Compare(e.Column.ColumnName, "DisposalDate", true) == 0
                || String.Compare(e.Column.ColumnName, "IsLost", true) == 0
                || String.Compare(e.Column.ColumnName, "NumOfInterval", true) == 0)
            {

                object mDate = myCommand.GetCapitalGoodsScheduleMaxDate(CYDETOR.Data.Convert.ToInt64(e.Row["DocKey"]));
                if (mDate == null)
                {
                    return;
                }
                // Once a schedule max date exists, NumOfInterval can no longer be changed at all.
                if (String.Compare(e.Column.ColumnName, "NumOfInterval", true) == 0)
                {
                    e.ProposedValue = e.Row[e.Column.ColumnName];
                    return;
                }
                // An IsLost change is judged by the record's DisposalDate, the same as a
                // DisposalDate change.
                string dateFieldName = string.Empty;
                if (String.Compare(e.Column.ColumnName, "CommenceDate", true) == 0)
                {
                    dateFieldName = "CommenceDate";
                }
                else
                {
                    dateFieldName = "DisposalDate";
                }


                System.DateTime disposalDate = CYDETOR.Data.Convert.ToDateTime(mDate);
                // If the stored date is on or before the max date D, the field is locked. For
                // example, a DisposalDate of D minus 5 makes the IsLost and DisposalDate edits
                // no-ops.
                if (e.Row[dateFieldName] != DBNull.Value && (CYDETOR.Data.Convert.ToDateTime(e.Row[dateFieldName]) <= disposalDate))
                {
                    e.ProposedValue = e.Row[e.Column.ColumnName];
                    return;
                }
                if (String.Compare(e.Column.ColumnName, "CommenceDate", true) == 0 ||
                    String.Compare(e.Column.ColumnName, "DisposalDate", true) == 0)
                {
                    // An unlocked date also may not be moved onto or before D. Clearing it to
                    // DBNull is allowed.
                    if (e.ProposedValue != DBNull.Value && (CYDETOR.Data.Convert.ToDateTime(e.ProposedValue) <= disposalDate))
                    {
                        e.ProposedValue = e.Row[e.Column.ColumnName];
                        return;
                    }
                }

            }
        }

        /// <summary>
        /// The name-changed callback fires only for CapitalCode. It is skipped while the counter is
        /// raised, which also mutes the writes RecalculateTotal makes to the master totals.
        /// </summary>
        private void mydtMaster_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedDisable())
            {
                return;
            }

            if (String.Compare(e.Column.ColumnName, "CapitalCode", true) == 0)
            {
                if (myGSTCapitalGoodsNameChangedEvent != null)
                {
                    myGSTCapitalGoodsNameChangedEvent();
                }
            }
        }

        private void mydtDetail_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // An added row that is deleted becomes Detached instead of Deleted, so new, unsaved
            // rows return here and are never restored.
            if (e.Row.RowState != DataRowState.Deleted)
            {
                return;
            }
            // A deleted row's current values cannot be read, so the original version is used.
            // RejectChanges undoes the delete and also any other unsaved edits to this row.
            object mDate = myCommand.GetCapitalGoodsScheduleMaxDate(CYDETOR.Data.Convert.ToInt64(e.Row["DocKey", DataRowVersion.Original]));
            if (mDate == null)
            {
                return;
            }
            System.DateTime disposalDate = CYDETOR.Data.Convert.ToDateTime(mDate);
            if (CYDETOR.Data.Convert.ToDateTime(e.Row["IncurredDate", DataRowVersion.Original]) <= disposalDate)
            {
                e.Row.RejectChanges();
            }
        }




        /// <summary>
        /// Locks Amount, Tax and IncurredDate on any detail incurred on or before the schedule max
        /// date, and stops an unlocked detail from being moved to that date or earlier.
        /// </summary>
        private void mydtDetail_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "IncurredDate", true) == 0
                || String.Compare(e.Column.ColumnName, "Amount", true) == 0
                || String.Compare(e.Column.ColumnName, "Tax", true) == 0)
            {
                object mDate = myCommand.GetCapitalGoodsScheduleMaxDate(CYDETOR.Data.Convert.ToInt64(e.Row["DocKey"]));
                if (mDate == null)
                {
                    return;
                }

                string dateFieldName = "IncurredDate";
                System.DateTime disposalDate = CYDETOR.Data.Convert.ToDateTime(mDate);
                if (e.Row[dateFieldName] != DBNull.Value && (CYDETOR.Data.Convert.ToDateTime(e.Row[dateFieldName]) <= disposalDate))
                {
                    e.ProposedValue = e.Row[e.Column.ColumnName];
                    return;
                }
                if (String.Compare(e.Column.ColumnName, "IncurredDate", true) == 0)
                {
                    if (e.ProposedValue != DBNull.Value && (CYDETOR.Data.Convert.ToDateTime(e.ProposedValue) <= disposalDate))
                    {
                        e.ProposedValue = e.Row[e.Column.ColumnName];
                        return;
                    }
                }
            }
            else if (String.Compare(e.Column.ColumnName, "DisposalDate", true) == 0)
            {
                // Detail rows never keep a DisposalDate or an IsLost of true; any value written to
                // these columns is replaced here.
                e.ProposedValue = DBNull.Value;
                return;
            }
            else if (String.Compare(e.Column.ColumnName, "IsLost", true) == 0)
            {
                e.ProposedValue = CYDETOR.Data.Convert.BooleanToText(false);
                return;
            }
        }

        private void mydtDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (IsColumnChangedDisable())
            {
                return;
            }

            // Keeps each child disposal row's Description and IncurredDate equal to the parent
            // detail's. Save copies them again before validating.
            if (String.Compare(e.Column.ColumnName, "Description", true) == 0
                || String.Compare(e.Column.ColumnName, "IncurredDate", true) == 0)
            {
                long dtlkey = CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]);
                foreach (DataRow dr in GetValidDisposalDetailRows(dtlkey))
                {
                    dr["Description"] = e.Row["Description"];
                    dr["IncurredDate"] = e.Row["IncurredDate"];
                }
            }
            else if (String.Compare(e.Column.ColumnName, "Amount", true) == 0
                || String.Compare(e.Column.ColumnName, "Tax", true) == 0)
            {
                DisableColumnChanged(); // Prevent event recursive call
                BeginGridUpdate();
                try
                {
                    // During a batch load the ColumnChanged counter makes this method return
                    // early, so this flag matters mainly when a caller has turned automatic totals
                    // off directly.
                    if (myIsAutoRecalculateTotal)
                    {
                        RecalculateTotal();
                    }
                }
                finally
                {
                    EndGridUpdate();
                    EnableColumnChanged();
                }
            }
        }

        /// <summary>
        /// Runs before the row is marked deleted, so its current values can still be read. The
        /// disposal children are deleted with it unless the detail was already saved and its
        /// IncurredDate is on or before the max date. In that case RowDeleted will restore the
        /// detail, so its children are kept.
        /// </summary>
        private void mydtDetail_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            if (mydtDisposalDetail != null)
            {
                long dtlkey = CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]);
                try
                {

                    if (e.Row.RowState != DataRowState.Added)
                    {
                        object mDate = myCommand.GetCapitalGoodsScheduleMaxDate(CYDETOR.Data.Convert.ToInt64(e.Row["DocKey"]));
                        if (mDate != null)
                        {
                            System.DateTime disposalDate = CYDETOR.Data.Convert.ToDateTime(mDate);
                            if (CYDETOR.Data.Convert.ToDateTime(e.Row["IncurredDate"]) <= disposalDate)
                            {
                                return;
                            }
                        }
                    }
                    // The empty catch means a failure here does not stop the detail row from being
                    // deleted.
                    Array.ForEach(GetValidDisposalDetailRows(dtlkey), delegate(DataRow dr) { dr.Delete(); });
                }
                catch
                {
                }
            }
        }

        private void mydtDisposalDetail_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            if (e.Row.RowState != DataRowState.Deleted)
            {
                return;
            }
            // The same restore rule as for detail rows, applied to DisposalDate. A disposal row
            // with no original DisposalDate is never restored.
            object mDate = myCommand.GetCapitalGoodsScheduleMaxDate(CYDETOR.Data.Convert.ToInt64(e.Row["DocKey", DataRowVersion.Original]));
            if (mDate == null)
            {
                return;
            }
            System.DateTime disposalDate = CYDETOR.Data.Convert.ToDateTime(mDate);
            if (e.Row["DisposalDate", DataRowVersion.Original] != DBNull.Value && CYDETOR.Data.Convert.ToDateTime(e.Row["DisposalDate", DataRowVersion.Original]) <= disposalDate)
            {
                e.Row.RejectChanges();
            }
        }
        /// <summary>
        /// Locks DisposalDate, IsLost, Amount and Tax on a disposal row dated on or before the
        /// schedule max date. Description and IncurredDate stay writable, so Save and the detail
        /// handler can still copy them down.
        /// </summary>
        private void mydtDisposalDetail_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (String.Compare(e.Column.ColumnName, "DisposalDate", true) == 0
                || String.Compare(e.Column.ColumnName, "IsLost", true) == 0
                || String.Compare(e.Column.ColumnName, "Amount", true) == 0
                || String.Compare(e.Column.ColumnName, "Tax", true) == 0)
            {
                object mDate = myCommand.GetCapitalGoodsScheduleMaxDate(CYDETOR.Data.Convert.ToInt64(e.Row["DocKey"]));
                if (mDate == null)
                {
                    return;
                }

                string dateFieldName = "DisposalDate";
                System.DateTime disposalDate = CYDETOR.Data.Convert.ToDateTime(mDate);
                if (e.Row[dateFieldName] != DBNull.Value && (CYDETOR.Data.Convert.ToDateTime(e.Row[dateFieldName]) <= disposalDate))
                {
                    e.ProposedValue = e.Row[e.Column.ColumnName];
                    return;
                }
                if (String.Compare(e.Column.ColumnName, "DisposalDate", true) == 0)
                {
                    if (e.ProposedValue != DBNull.Value && (CYDETOR.Data.Convert.ToDateTime(e.ProposedValue) <= disposalDate))
                    {
                        e.ProposedValue = e.Row[e.Column.ColumnName];
                        return;
                    }
                }
            }
        }

        #endregion End of Protected Method

        #region Calculation Method
        public void TurnOffRecalculateTotal()
        {
            if (myIsAutoRecalculateTotal)
            {
                myIsAutoRecalculateTotal = false;
            }
        }

        /// <summary>
        /// Recalculates even when automatic totals were already on, so calling it also refreshes
        /// totals that may be stale.
        /// </summary>
        public void TurnOnRecalculateTotal()
        {
            if (!myIsAutoRecalculateTotal)
            {
                myIsAutoRecalculateTotal = true;
            }
            RecalculateTotal();
        }

        /// <summary>
        /// Sums Amount and Tax over the default view, which shows current rows only. For example,
        /// rows with 100/6 and 250/15 give a TotalAmount of 350 and a TotalTax of 21, while a
        /// deleted row adds nothing.
        /// </summary>
        public void RecalculateTotal()
        {
            Decimal totalAmount = 0;
            Decimal totalTax = 0;
            for (int i = 0; i < mydvDetail.Count; i++)
            {
                Decimal Amount = CYDETOR.Data.Convert.ToDecimal(mydvDetail[i]["Amount"]);

                totalAmount += Amount;

                Decimal Tax = CYDETOR.Data.Convert.ToDecimal(mydvDetail[i]["Tax"]);
                totalTax += Tax;
            }

            // These writes to the master row raise the master column events; the CapitalCode check
            // in mydtMaster_ColumnChanged means they never fire the name-changed callback.
            mydtMaster.Rows[0]["TotalAmount"] = totalAmount;
            mydtMaster.Rows[0]["TotalTax"] = totalTax;
        }
        #endregion
    }
}
