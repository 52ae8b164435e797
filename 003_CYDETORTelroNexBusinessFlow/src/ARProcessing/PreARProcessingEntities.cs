/*
 * Wraps the assembly request table of a DataSet and blocks edits to requests that already have an
 * assembly document. The constructor hooks a ColumnChanged handler that cancels the edit and
 * throws when AsmDocKey is set. BeginLoadAsmRProcessingData and EndLoadAsmRProcessingData unhook
 * and rehook that handler around bulk loading, so they must be called as a pair.
 */
#region Using Directives

using System.Data.SqlClient;
using System;
using System.Xml.Schema;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;

#endregion

namespace CYDETOR.TelroNex.BusinessFlow.ARProcessing
{
    public class PreARProcessingEntities
    {
        public delegate void CannotEditDelegate();

        public const string ARPROCESSINGTABLENAME = "AssemblyRequestProcessing";
                
        private DataTable myARProcessingTable;
        private DataSet myData;
        private DBSetting myDBSetting;

        public DataTable ARProcessingTable { get { return myARProcessingTable; } }

        public DataSet Data
        {
            get { return myData; }
            set
            {
                myData = value;
            }
        }

        /// <summary>
        /// True when any row's state is not Unchanged, which covers added, modified and deleted
        /// rows. An empty table gives false.
        /// </summary>
        public bool HasPreARProcessingChanged
        {
            get
            {
                foreach (DataRow aRow in myARProcessingTable.Rows)
                {
                    if (aRow.RowState != DataRowState.Unchanged)
                        return true;
                }

                return false;
            }
        }
                        
        public PreARProcessingEntities(DataSet ds, DBSetting dbSetting)
        {
            myData = ds;
            myDBSetting = dbSetting;
            
            myARProcessingTable = ds.Tables[ARPROCESSINGTABLENAME];
            myARProcessingTable.ColumnChanged += new DataColumnChangeEventHandler(myARProcessingTable_ColumnChanged);
            
        }

        public void BeginLoadAsmRProcessingData()
        {
            // Removing with a new delegate works because delegates compare by target and method.
            // Calling EndLoadAsmRProcessingData without this first would attach the handler a
            // second time.
            myARProcessingTable.ColumnChanged -= new DataColumnChangeEventHandler(myARProcessingTable_ColumnChanged);
            myARProcessingTable.BeginLoadData();
        }

        public void EndLoadAsmRProcessingData()            
        {
            myARProcessingTable.EndLoadData();
            myARProcessingTable.ColumnChanged += new DataColumnChangeEventHandler(myARProcessingTable_ColumnChanged);
        }

        public ARProcessingEntity GetDetail(long docKey)
        {
            // Rows.Find needs a primary key on the table, and a DocKey with no row gives null.
            DataRow aRow = myARProcessingTable.Rows.Find(docKey);

            if (aRow == null)
                return null;
            else
                return new ARProcessingEntity(aRow, myData, myDBSetting);
        }

        private void myARProcessingTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // When the row already has an AsmDocKey, the edit is cancelled and the exception goes
            // up to the code that changed the column.
            if (e.Row["AsmDocKey"] != DBNull.Value)
            {
                e.Row.CancelEdit();
                throw (new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotEditCauseGenerateAssembly)));
            }
            else
                e.Row.EndEdit();
        }

        public void RejectChanges()
        {
            // Rejects pending changes in every table of the DataSet, not only the request table.
            myData.RejectChanges();
        }
    }

}
