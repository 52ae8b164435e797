using System;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    /// <summary>
    /// Wraps one row of the creditor's tax exemption table (CreditorEntity.TaxExemptionTable).
    /// Changes are written straight to that row.
    /// </summary>
    public class TaxExemptionEntity
    {
        DataRow myRow;

        public DataTable TaxExemptionTable
        {
            get { return myRow.Table; }
        }

        internal TaxExemptionEntity(DataRow row)
        {
            myRow = row;
        }

        private object DBValue(object o)
        {
            return o == null ? DBNull.Value : o;
        }

        /// <summary>
        /// Part of the row key, so it cannot be empty.
        /// </summary>
        public string ItemCode
        {
            get { return myRow["ItemCode"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("Item code is empty.");
                myRow["ItemCode"] = value;
            }
        }

        public string SalesExemptionNo
        {
            get { return myRow["SalesExemptionNo"].ToString(); }
            set { myRow["SalesExemptionNo"] = DBValue(value); }
        }

        public string TaxType
        {
            get { return myRow["TaxType"].ToString(); }
            set { myRow["TaxType"] = DBValue(value); }
        }
    }
}
