/*
 * Wraps a serial-number transaction DataSet together with the command that saves it. The record
 * base works on the first row of the first table, and Save hands the whole entity to the command,
 * which rewrites and stores that table.
 */
using System.Data;
using System.Collections;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public class SerialNumberTransEntity : SerialNumberTransRecord
    {
        private ChangeSerialNumberCommand myCommand;

        internal DataSet myDataSet;

        /// <summary>
        /// ds must hold at least one table with at least one row, or the base call throws.
        /// </summary>
        public SerialNumberTransEntity(ChangeSerialNumberCommand cmd, DataSet ds)
            : base(ds.Tables[0].Rows[0])
        {
            myCommand = cmd;
            myDataSet = ds;
        }

        public ChangeSerialNumberCommand Command
        {
            get { return myCommand; }
        }

        public DataTable SerialNumberTransTable
        {
            get { return myDataSet.Tables[0]; }
        }
        
        public DataRow Row
        {
            get { return myRow; }
        }

        public bool IsModified
        {
            get { return (myDataSet.GetChanges() != null); }
        }

        public bool Save(string oldSerialNumber, string newSerialNumber, out ArrayList dtlKeyList, out ArrayList tableList)
        {
            return myCommand.SaveSerialNumberTrans(this, oldSerialNumber, newSerialNumber, out dtlKeyList, out tableList);
        }
    }
}
