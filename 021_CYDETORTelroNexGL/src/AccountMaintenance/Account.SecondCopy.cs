/*
 * Wraps the first row of a DataTable as a typed account record. Each property reads or writes one
 * named column of that row directly, so any change shows up in the table that Table returns. Plain
 * columns are passed through either as object or via ToString. SpecialAccType and CashFlowCategory
 * are converted to and from their enum types by static helpers on AccountCommand.
 */
namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    public class Account
    {
        private System.Data.DataTable myTable;
        private System.Data.DataRow myRow;

        public Account(System.Data.DataTable table)
        {
            myTable = table;            
            // The table must hold at least one row, because Rows[0] throws on an empty table. Any
            // rows after the first are ignored.
            myRow = myTable.Rows[0];
        }

        public System.Data.DataTable Table
        {
            get {return myTable;}
        }
        public string AccNo
        {
            // ToString turns a DBNull value into an empty string rather than null.
            get { return myRow["AccNo"].ToString(); }
            set { myRow["AccNo"] = value; }
        }
        public object ParentAccNo
        {
            // Returned as object, so a database null reaches the caller as DBNull.Value.
            get { return myRow["ParentAccNo"]; }
            set { myRow["ParentAccNo"] = value; }
        }
        public object Description
        {
            get { return myRow["Description"]; }
            set { myRow["Description"] = value; }
        }
        public object Desc2
        {
            get { return myRow["Desc2"]; }
            set { myRow["Desc2"] = value; }
        }             
        public object InputTaxType
        {
            get { return myRow["InputTaxType"]; }
            set { myRow["InputTaxType"] = value; }
        }
        public object OutputTaxType
        {
            get { return myRow["OutputTaxType"]; }
            set { myRow["OutputTaxType"] = value; }
        }
        public object MSICCode
        {
            get { return myRow["MSICCode"]; }
            set { myRow["MSICCode"] = value; }
        }
        public string AccType
        {
            get { return myRow["AccType"].ToString(); }
            set { myRow["AccType"] = value; }
        }        
        public SpecialAccType SpecialAccType
        {
            get { return AccountCommand.ObjectToSpecialAccType(myRow["SpecialAccType"]); }
            set { myRow["SpecialAccType"] = AccountCommand.SpecialAccTypeToObject(value); }
        }
        public CashFlowCategory CashFlowCategory
        {
            get { return AccountCommand.ObjectToCashFlowCategory(myRow["CashFlowCategory"]); }
            set { myRow["CashFlowCategory"] = AccountCommand.CashFlowCategoryToObject(value); }
        }
        public string CurrencyCode
        {
            get { return myRow["CurrencyCode"].ToString(); }
            set { myRow["CurrencyCode"] = value; }
        }
    }
}
