/*
 * Runs the assembly order request processing query on SQL Server and fills the result table of the
 * base class. LoadPRProcessing opens a transaction and decides whether to keep earlier results.
 * One of two criteria builders then turns the filters into a WHERE clause and command parameters,
 * and the adapter fills the AORProcessing table. Each request row is joined to both sales order
 * and assembly order tables, and CASE expressions pick which side supplies the columns.
 */
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.BusinessFlow.AORProcessing
{
    public class PrintAORProcessingSql : PrintAORProcessing
    {
        /// <summary>
        /// Placeholder {0} takes the optional TOP 20 clause and {1} takes the WHERE clause. When
        /// FromDocType is 'SO', the sales order header and detail supply document number, dates and
        /// amounts; for any other type the assembly order and its detail supply them. The inner
        /// join to Item drops requests whose ItemCode has no Item row.
        /// </summary>
        private const string AORProcessingSql =
            "SELECT {0} A.DocKey, A.FromDtlKey, A.FromDocKey, A.AODocKey, A.AODocNo, A.AODtlKey, A.ItemCode, A.RequestQty, " +
            "A.CreatedUserID, A.CreatedTimeStamp, A.LastModified, A.LastModifiedUserID, A.LastUpdate, A.FromDocType, " + 
            "B.SalesAgent, B.DebtorCode, B.DebtorName, C.YourPONo, C.YourPODate, A.Remark, Item.ItemGroup, Item.ItemType, " +
            "FromDocNo = CASE A.FromDocType WHEN 'SO' THEN B.DocNo ELSE D.DocNo END, " +
            "DeliveryDate = CASE A.FromDocType WHEN 'SO' THEN C.DeliveryDate ELSE D.ExpectedCompletedDate END, " +
            "Location = CASE A.FromDocType WHEN 'SO' THEN C.Location ELSE E.Location END, " +
            "ProjNo = CASE A.FromDocType WHEN 'SO' THEN C.ProjNo ELSE E.ProjNo END, " +
            "DeptNo = CASE A.FromDocType WHEN 'SO' THEN C.DeptNo ELSE E.DeptNo END, " +
            "Description = CASE A.FromDocType WHEN 'SO' THEN C.Description ELSE E.Description END, " +
            "UnitPrice = CASE A.FromDocType WHEN 'SO' THEN C.UnitPrice ELSE E.ItemCost END " +
            "FROM AORProcessing A " +
            "LEFT OUTER JOIN SO B ON B.DocKey = A.FromDocKey " +
            "LEFT OUTER JOIN SODTL C ON C.DtlKey = A.FromDtlKey " +
            "LEFT OUTER JOIN AsmOrder D ON D.DocKey = A.FromDocKey " +
            "LEFT OUTER JOIN AsmOrderDtl E ON E.DtlKey = A.FromDtlKey " +
            "INNER JOIN Item ON A.ItemCode = Item.ItemCode {1}";

        protected override void LoadPRProcessing()
        {
            // The returned setting carries the transaction, and it is ended in finally, including
            // when the query fails.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            // KeepSearchResult comes from the criteria that match the search mode; when it is true
            // the existing data set is reused, so Fill adds the new rows into the earlier table.
            if (myIsAdvanced)
            {
                if (!mySearchCriteria.KeepSearchResult)
                {
                    myResultDataSet = new DataSet();
                }
            }
            else
            {
                if (!myPrintCriteria.KeepSearchResult)
                {
                    myResultDataSet = new DataSet();
                }
            }
            try
            {
                // The command starts with the raw template; a criteria builder below replaces
                // CommandText with the formatted text.
                SqlCommand cmd = dbSetting.CreateCommand(AORProcessingSql); 
		
                if (myIsAdvanced)
                {
                    this.SetAdvancedCriteriaSql(cmd);
                }
                else
                {
                    this.SetBasicCriteriaSql(cmd);
                }
		
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(myResultDataSet,ReportTableName);
            }
            catch (SqlException err)
            {
                // Only SqlException is handled here; other exceptions pass to the caller after the
                // transaction ends.
                CYDETOR.Data.DataError.HandleSqlException(err);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
	
        /// <summary>
        /// Combines the item code and debtor filters. Example: if the filters produce X and
        /// ShowUnfinishProcessing is on, the clause becomes WHERE AODocKey IS NULL AND X; with no
        /// filters and the option off, the query has no WHERE clause at all.
        /// </summary>
        private void SetBasicCriteriaSql(SqlCommand cmd)
        {
            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(myPrintCriteria.ItemCodeFilter);
            sc.AddFilter(myPrintCriteria.DebtorFilter);

            string strSQL = sc.BuildSQL(cmd);
            if (myPrintCriteria.ShowUnfinishProcessing)
            {
                if (strSQL.Length > 0)
                {
                    strSQL = "WHERE AODocKey IS NULL AND " + strSQL;
                }
                else
                {
                    strSQL = "WHERE AODocKey IS NULL ";
                }
            }
            else
            {
                if (strSQL.Length > 0)
                {
                    strSQL = "WHERE " + strSQL;
                }
            }
            string Top = myIsReportBuilder ? "TOP 20 " : "";
            cmd.CommandText = string.Format(AORProcessingSql, Top, strSQL);
        }

        /// <summary>
        /// Makes the same clause shapes as the basic builder but from SearchCriteria, with the
        /// unfinished condition appended after the search clause. It still reads
        /// ShowUnfinishProcessing from PrintCriteria, and myIsReportBuilder is always false on this
        /// path, so Top is empty.
        /// </summary>
        private void SetAdvancedCriteriaSql(SqlCommand cmd)
        {
            string strSQL = mySearchCriteria.BuildSQL(cmd);
            string Top = myIsReportBuilder ? "TOP 20 " : "";
            if (strSQL.Length > 0)
            {
                string asmSQL = "WHERE " + strSQL;

                if (myPrintCriteria.ShowUnfinishProcessing)
                {
                    asmSQL += " AND AODocKey IS NULL ";
                }
                cmd.CommandText = string.Format(AORProcessingSql, Top, asmSQL);
            }
            else
            {
                if (myPrintCriteria.ShowUnfinishProcessing)
                {
                    cmd.CommandText = string.Format(AORProcessingSql, Top, "WHERE AODocKey IS NULL ");
                }
                else
                {
                    cmd.CommandText = string.Format(AORProcessingSql, Top, "");
                }
            }

        }
    }
}
