/*
 * Carries a DataTable, an item code and a DBSetting as read-only values. Only code inside this
 * assembly can create one, and the class is marked serializable.
 */
namespace CYDETOR.TelroNex.Stock.StockLevel
{
    using System;
    using System.Data;
    using CYDETOR.Data;

    [Serializable]
    public class StockLevelEventArgs {
        private DataTable myDataTable;
        private string myItemCode;
        private DBSetting myDBSetting;
  
        /// <summary>
        /// Stores the three references exactly as given, with no null checks or copying of the
        /// table.
        /// </summary>
        internal StockLevelEventArgs(DataTable dataTable, string itemCode, DBSetting dbSetting)
	    {
            myDataTable = dataTable;
            myItemCode = itemCode;
            myDBSetting = dbSetting;
	    }

        public DBSetting DBSetting {
            get{ return myDBSetting;}
        }

        public string ItemCode {
            get{ return myItemCode;}
        }

        public DataTable DataTable {
            get { return myDataTable;}
        }
    }   
}
