/*
 * Wraps a single account record held in the first row of a DataTable and exposes its columns as
 * properties that read from and write straight into that row. Text columns are returned as
 * strings, most others as raw objects, and the special account type and cash flow category pass
 * through conversion helpers on AccountCommand in both directions. Because every setter writes
 * into the row, changes show up in the table returned by Table.
 */
using System.Data;

namespace CYDETOR.TelroNex.GL.AccountMaintenance 
{
    public class Account 
    {
        /// <summary>
        /// Always the table handed to the constructor.
        /// </summary>
        private System.Data.DataTable myTable;
        /// <summary>
        /// Row 0 of myTable, fixed at construction; every property reads and writes only this row.
        /// </summary>
        private System.Data.DataRow myRow;

        /// <summary>
        /// The table must hold at least one row, or Rows[0] throws; any rows after the first are
        /// ignored.
        /// </summary>
        public Account(System.Data.DataTable table) 
        {
            myTable = table;
            myRow = table.Rows[0];
        }

        /// <summary>
        /// Returns the same table instance the row belongs to, so it carries any edits made through
        /// the setters.
        /// </summary>
        public System.Data.DataTable Table
        {
            get
            {
                return myTable;
            }
        }

        public string AccNo 
        {
            get 
            {
                // ToString turns a DBNull value into an empty string, so a missing number reads as
                // "" rather than null.
                return myRow["AccNo"].ToString();
            }
            set 
            {
                myRow["AccNo"] = value;
            }
        }

        public object ParentAccNo
        {
            get 
            {
                // Object-typed properties return the stored value unchanged, DBNull included, so
                // callers must test for it themselves.
                return myRow["ParentAccNo"];
            }
            set 
            {
                myRow["ParentAccNo"] = value;
            }
        }

        public object Description
        {
            get
            {
                return myRow["Description"];
            }
            set
            {
                myRow["Description"] = value;
            }
        }

        public object Desc2
        {
            get
            {
                return myRow["Desc2"];
            }
            set
            {
                myRow["Desc2"] = value;
            }
        }
       
        public object InputTaxType
        {
            get
            {
                return myRow["InputTaxType"];
            }
            set
            {
                myRow["InputTaxType"] = value;
            }
        }
      
        public object OutputTaxType
        {
            get
            {
                return myRow["OutputTaxType"];
            }
            set
            {
                myRow["OutputTaxType"] = value;
            }
        }
      
        public object TariffCode
        {
            get
            {
                return myRow["TariffCode"];
            }
            set
            {
                myRow["TariffCode"] = value;
            }
        }
     
        public object MSICCode
        {
            get
            {
                return myRow["MSICCode"];
            }
            set
            {
                myRow["MSICCode"] = value;
            }
        }
      
        public string AccType 
        {
            get
            {
                return myRow["AccType"].ToString();
            }
            set
            {
                myRow["AccType"] = value;
            }
        }
      
        public SpecialAccType SpecialAccType
        {
            get
            {
                // The enum is not stored directly: AccountCommand converts the column value on
                // read and converts it back on write.
                return AccountCommand.ObjectToSpecialAccType(myRow["SpecialAccType"]);
            }
            set
            {
                myRow["SpecialAccType"] = AccountCommand.SpecialAccTypeToObject(value);
            }
        }
      
        public CashFlowCategory CashFlowCategory
        {
            get
            {
                return AccountCommand.ObjectToCashFlowCategory( myRow["CashFlowCategory"] );
            }
            set
            {
                myRow["CashFlowCategory"] = AccountCommand.CashFlowCategoryToObject(value);
            }
        }

        public string CurrencyCode
        {
            get
            {
                // Like AccNo, a DBNull value here reads as an empty string.
                return myRow["CurrencyCode"].ToString();
            }
            set
            {
                myRow["CurrencyCode"]= value;
            }
        }		
    }
}
