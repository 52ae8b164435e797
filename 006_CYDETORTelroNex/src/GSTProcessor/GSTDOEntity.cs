/*
 * Holds a date range, a shared DataSet and two document-number format strings for a GSTDO run, and
 * passes itself to a GSTDOCommand to generate or undo that run. The entity only stores state; both
 * actions are carried out by the command, which receives the whole entity.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class GSTDOEntity
    {
        private GSTDOCommand myCommand;
        /// <summary>
        /// Internal, so other types in the same assembly can reach the DataSet directly and not
        /// only through the read-only DataSet property.
        /// </summary>
        internal DataSet myDataSet;
        private DateTime myFromDate;
        private DateTime myToDate;
        /// <summary>
        /// Starts as an empty string, not null, until a caller sets it.
        /// </summary>
        private string myDODocNoFormat = String.Empty;
        private string myReverseDODocNoFormat = String.Empty;

        public GSTDOEntity(GSTDOCommand cmd, DateTime fromDate, DateTime toDate, DataSet ds)
        {
            myCommand = cmd;
            myDataSet = ds;
            myFromDate = fromDate;
            myToDate = toDate;
        }

        public GSTDOCommand Command
        {
            get { return myCommand; }
        }

        public DataSet DataSet
        {
            get { return myDataSet; }
        }

        public DateTime FromDate
        {
            get { return myFromDate; }
        }

        public DateTime ToDate
        {
            get { return myToDate; }
        }

        public bool IsModified
        {
            get
            {
                // GetChanges returns null when no row has been added, changed or deleted since the
                // last AcceptChanges, so any pending edit counts as modified.
                return (myDataSet.GetChanges() != null);
            }
        }

        public String DODocNoFormat
        {
            get { return myDODocNoFormat; }
            set { myDODocNoFormat = value; }
        }

        public String ReverseDODocNoFormat
        {
            get { return myReverseDODocNoFormat; }
            set { myReverseDODocNoFormat = value; }
        }

        public void GenerateGSTDO()
        {
            // Passes this instance, so the command works with these dates, this DataSet and these
            // formats.
            myCommand.GenerateGSTDO(this);
        }

        public void UndoGSTDO()
        {
            myCommand.UndoGSTDO(this);
        }
    }
}
