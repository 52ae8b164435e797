/*
 * Loads every GL account with its MSIC code into a table keyed by AccNo. An account with an empty
 * code inherits one by querying up its parent chain. The table can optionally be cut down to
 * accounts whose resolved code is in a given list. AddMSICCol then copies each code into a tax
 * transaction table by TaxableAccNo. One of the List methods must run before AddMSICCol, because
 * the table made by the constructor has no primary key and Rows.Find would throw.
 */
using System;
using CYDETOR.Data;
using System.Data;
using System.Collections;

namespace CYDETOR.TelroNex.GL
{
    public class TaxTransactionDrillDown
    {
        protected DBSetting myDBSetting;
        protected DataTable myGLMastTable;

        public DataTable GLMastTable
        {
            get { return myGLMastTable; }
        }

        public TaxTransactionDrillDown(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myGLMastTable = new DataTable();
        }

        //To list all GLMast MSIC Code
        public void ListAllGLMastMSICCode()
        {
            // ISNULL turns missing parent and code values into empty strings, so the later == ""
            // tests cover nulls too.
            String sqlCommand = "Select AccNo, ISNULL(ParentAccNo, '') AS ParentAccNo, ISNULL(MSICCode, '') AS MSICCode From GLMast";

            myGLMastTable = new DataTable();
            myGLMastTable = myDBSetting.GetDataTable(sqlCommand, false);
            // The key on AccNo is what lets AddMSICCol use Rows.Find.
            myGLMastTable.PrimaryKey = new DataColumn[] { myGLMastTable.Columns["AccNo"] };
            foreach (DataRow row in myGLMastTable.Rows)
            {
                String msicCode = row["MSICCode"].ToString();
                String parentAccNo = row["ParentAccNo"].ToString();
                // Only an account with an empty code and a parent is resolved. If A has no code,
                // its parent B has none, and B's parent C has "X", then A gets "X" after two
                // queries.
                if (msicCode == "" && parentAccNo != "")
                {
                    row["MSICCode"] = FindParentAccNoMSICCode(row["ParentAccNo"].ToString());
                }
            }
        }

        //To list the selected GLMast MSIC Code
        //@param --> the selected MSIC Codes' array
        public void ListGLMastMSICCode(String[] msicCodes)
        {
            ArrayList arrMsicCodes = new ArrayList();
            foreach (String msic in msicCodes)
            {
                arrMsicCodes.Add(msic);
            }

            String sqlCommand = "Select AccNo, ISNULL(ParentAccNo, '') AS ParentAccNo, ISNULL(MSICCode, '') AS MSICCode From GLMast";

            myGLMastTable = new DataTable();
            myGLMastTable = myDBSetting.GetDataTable(sqlCommand, false);
            myGLMastTable.PrimaryKey = new DataColumn[] { myGLMastTable.Columns["AccNo"] };
            // Select returns an array snapshot, so deleting rows inside the loop does not disturb
            // the iteration.
            foreach (DataRow row in myGLMastTable.Select("", "", DataViewRowState.CurrentRows))
            {
                //if find MSICCode exist in the table, just continue
                //Else delete away the MSICCode row
                String msicCode = row["MSICCode"].ToString();
                String parentAccNo = row["ParentAccNo"].ToString();
                if (msicCode == "" && parentAccNo != "")
                {
                    row["MSICCode"] = FindParentAccNoMSICCode(row["ParentAccNo"].ToString());
                }

                // Matching is exact and case-sensitive. Accounts whose resolved code is still
                // empty are removed unless "" is in the list.
                if (!arrMsicCodes.Contains(row["MSICCode"].ToString()))
                {
                    row.Delete();
                }
            }
            // Commits the deletions and the inherited codes, so removed rows leave Rows and Find
            // cannot return them.
            myGLMastTable.AcceptChanges();
        }
        
        //To add MSIC Code column to show the MSIC Code in FormTaxTransactionDrillDown
        //@param --> the taxTransTable
        public void AddMSICCol(DataTable taxTransTable)
        {
            if (!taxTransTable.Columns.Contains("MSICCode"))
            {
                taxTransTable.Columns.Add("MSICCode", typeof(String));
            }

            foreach (DataRow row in taxTransTable.Rows)
            {
                DataRow drTTI = myGLMastTable.Rows.Find(row["TaxableAccNo"].ToString());
                if (drTTI != null)
                {
                    row["MSICCode"] = drTTI["MSICCode"];
                }
            }
        }

        // to find the MSIC Code inherited through the parent accounts
        String FindParentAccNoMSICCode(String accNo)
        {
            DataRow row = myDBSetting.GetFirstDataRow("Select ISNULL(ParentAccNo, '') AS ParentAccNo, ISNULL(MSICCode, '') AS MSICCode From GLMast Where AccNo=?", accNo);

            String msicCode = "";
            String parentAccNo = "";

            if (row != null)
            {
                msicCode = row["MSICCode"].ToString();
                parentAccNo = row["ParentAccNo"].ToString();
            }

            if (msicCode == "" && parentAccNo != "")
            {
                return FindParentAccNoMSICCode(parentAccNo);
            }
            return msicCode;
        }
    }
}
