/*
 * Wraps the first row of a GSTProcessor DataTable and exposes its columns as typed properties
 * through CYDETOR.Data.Convert; a few setters write back into that row. The journal entry number,
 * number format and date live only in fields. They start as "<<New>>", the GST control doc number
 * format from the command's GST settings, and the row's ToDate. Saving, amendment journal
 * generation and report deserialization go through the GSTProcessorCommand passed in. The cached
 * IsJEDocExist flag is recomputed from the row's JEDocKey after a submit or refresh.
 */
using System;
using CYDETOR.TelroNex.Invoicing;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.GL;
using Action = CYDETOR.TelroNex.Invoicing.Action;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class GSTProcessorEntity
    {
        private GSTProcessorCommand myCommand;
        private DataRow myRow;
        private Action myAction;
        private bool myIsJEDocExist;
        internal DataTable myDataTable;
        private String myJEDocNo = String.Empty;
        private String myJEDocNoFormat = String.Empty;
        private DateTime myJEDocDate = Application.SystemDate;

        public GSTProcessorEntity(GSTProcessorCommand cmd, DataTable dt, Action action)
        {
            myCommand = cmd;
            myDataTable = dt;
            // dt must hold at least one row, since Rows[0] on an empty table throws
            // IndexOutOfRangeException. Later rows stay in DataTable, but no property here reads
            // them.
            myRow = dt.Rows[0];
            myAction = action;
            // This must come after myRow is set, because JEDocKey reads from it.
            myIsJEDocExist = cmd.IsJEDocExist(this.JEDocKey);

            myJEDocDate = CYDETOR.Data.Convert.ToDateTime(myRow["ToDate"]);
            myJEDocNo = "<<New>>";
            myJEDocNoFormat =
                cmd.GSTSettingCommand.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.GSTControlDocNoFormat);
        }

        #region Properties

        public GSTProcessorCommand Command
        {
            get { return myCommand; }
        }

        public DataTable DataTable
        {
            get { return myDataTable; }
        }

        public Boolean IsModified
        {
            // GetChanges returns null when no row has pending edits. Any setter here therefore
            // makes this true until the changes are accepted.
            get { return myDataTable.GetChanges() != null; }
        }

        public DataRow Row
        {
            get { return myRow; }
        }

        public Int64 GSTKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["GSTKey"]); }
        }

        public DateTime FromDate
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["FromDate"]); }
        }

        public DateTime ToDate
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["ToDate"]); }
        }

        public Int32 Duration
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["Duration"]); }
        }

        public Boolean Submitted
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Submitted"]); }
        }

        public DataSet TaxDataReportDataSet
        {
            get {
                // The Compressed flag picks DeserializeTaxDataReportViaTempFile or
                // DeserializeTaxDataReport. Both branches cast TaxDataReport to a byte array, so a
                // DBNull value fails the cast.
                if (CYDETOR.Data.Convert.TextToBoolean(myRow["Compressed"]))
                {
                    return myCommand.DeserializeTaxDataReportViaTempFile((Byte[])myRow["TaxDataReport"]);
                }
                else
                {
                    return myCommand.DeserializeTaxDataReport((Byte[])myRow["TaxDataReport"]);
                }

            }
        }

        public Int64 JEDocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["JEDocKey"]); }
        }

        public Boolean CarryForwardRefundGST
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["CarryForwardRefundGST"]); }
            set { myRow["CarryForwardRefundGST"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public Boolean IsPartialExemption
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsPartialExemption"]); }
        }

        public Boolean IsCapitalGoodsAdj
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsCapitalGoodsAdj"]); }
        }

        public Boolean Amendment
        {
            // True whenever ParentGSTKey holds any value, including 0; only DBNull gives false.
            get { return myRow["ParentGSTKey"] != DBNull.Value; }
        }

        public String AuthorizerName
        {
            get { return myRow["AuthorizerName"].ToString(); }
            set { myRow["AuthorizerName"] = value; }
        }

        public String NewICNo
        {
            get { return myRow["NewICNo"].ToString(); }
            set { myRow["NewICNo"] = value; }
        }

        public String OldICNo
        {
            get { return myRow["OldICNo"].ToString(); }
            set { myRow["OldICNo"] = value; }
        }

        public String PassportNo
        {
            get { return myRow["PassportNo"].ToString(); }
            set { myRow["PassportNo"] = value; }
        }

        public String Nationality
        {
            get { return myRow["Nationality"].ToString(); }
            set { myRow["Nationality"] = value; }
        }

        public String ProductVersion
        {
            get { return myRow["ProductVersion"].ToString(); }
            set { myRow["ProductVersion"] = value; }
        }

        public String GAFVersion
        {
            get { return myRow["GAFVersion"].ToString(); }
            set { myRow["GAFVersion"] = value; }
        }

        public Int32 GSTVersion
        {
            // This is a direct cast, so the column must hold a boxed Int32. DBNull or another
            // numeric type throws InvalidCastException.
            get { return (Int32)myRow["GSTVersion"]; }
        }

        public DBDateTime DeclarationDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["DeclarationDate"]); }
            set {
                // Only the date part is stored, so a time of day is cut to midnight. A value with
                // no date writes DBNull.
                if (value.HasValue)
                {
                    myRow["DeclarationDate"] = CYDETOR.Data.Convert.ToDBObject(((DateTime)value).Date);
                }
                else
                {
                    myRow["DeclarationDate"] = DBNull.Value;
                }
                }
        }

        public DBDateTime CreatedTimeStamp
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
        }

        public DBString CreatedUserID
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["CreatedUserID"]); }
        }

        public Boolean Compressed
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Compressed"]); }
        }

        public DateTime JEDocDate
        {
            get { return myJEDocDate; }
            set { myJEDocDate = value; }
        }

        public String JEDocNo
        {
            get { return myJEDocNo; }
            set { myJEDocNo = value; }
        }

        public String JEDocNoFormat
        {
            get { return myJEDocNoFormat; }
            set { myJEDocNoFormat = value; }
        }

        public Boolean IsJEDocExist
        {
            get { return myIsJEDocExist; }
        }

        public Action Action
        {
            get { return myAction; }
        }

        public Int64 CBKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["CBKey"]); }
        }

		public Int64 JEGainLossDocKey {
			get { return CYDETOR.Data.Convert.ToInt64(myRow["JEGainLossDocKey"]); }
		}

        public Int64 ParentGSTKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["ParentGSTKey"]); }
        }

        public Int32 Seq
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); }
        }

        #endregion

        public void SaveGSTProcessor()
        {
            myCommand.SaveGSTProcessor(this, false);
        }

        public void SaveAndSubmitGSTProcessor()
        {
            // True asks the command to submit as well as save. The flag is then re-read with the
            // row's current JEDocKey, so IsJEDocExist matches the state after the save.
            myCommand.SaveGSTProcessor(this, true);
            myIsJEDocExist = myCommand.IsJEDocExist(this.JEDocKey);
        }

        public JournalEntry GenerateAmendmentJE()
        {
            return myCommand.GenerateAmendmentJE(this);
        }

        public void RefreshGSTProcessorJEDocKey()
        {
            // Reloads JEDocKey from the database for this GSTKey, then re-checks whether that
            // journal entry exists.
            myRow["JEDocKey"] = myCommand.DBSetting.ExecuteScalar("Select JEDocKey From GSTProcessor Where GSTKey = ?", GSTKey);
            // AcceptChanges keeps the reload from counting as an edit. It also accepts every other
            // pending change in the table, so IsModified is false afterwards.
            myDataTable.AcceptChanges();
            myIsJEDocExist = myCommand.IsJEDocExist(this.JEDocKey);
        }
    }
}
