/*
 * Fills the result table with one SQL Server query that joins purchase-request processing detail
 * rows to their source documents. The query text has two slots: {0} for an optional TOP clause and
 * {1} for the WHERE clause. The basic or advanced criteria are built into that clause. Loading
 * runs inside a transaction from StartTransaction that is always ended in the finally block.
 * SqlException is passed to DataError.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
	public class PrintPRProcessingSql : PrintPRProcessing
	{
		// SQL hard code since this class in Sql only

		#region const sql string

		private const string PRProcessingSql =
"SELECT {0} ISNULL(D.CreditorCode, 'UNASSIGNED') AS Creditor, D.CreditorCode, D.DocKey, D.PRPKey, D.FromDtlKey, D.FromDocKey, D.RefDocKey, D.RefDocNo, D.RefDocType, D.RefDtlKey, D.ItemCode, D.OrderQty, D.OrderUOM, D.OrderRate, D.KIV, D.CreatedUserID, D.CreatedTimeStamp, D.LastModified, D.LastModifiedUserID, D.LastUpdate, D.FromDocType, B.SalesAgent, B.DebtorCode, B.DebtorName, C.YourPONo, C.YourPODate, A.Remark, G.CompanyName AS CreditorName, Item.ItemGroup, Item.ItemType, FromDocNo = CASE D.FromDocType WHEN 'SO' THEN B.DocNo ELSE E.DocNo END, DeliveryDate = CASE D.FromDocType WHEN 'SO' THEN C.DeliveryDate ELSE E.ExpectedCompletedDate END, EstimatedDeliveryDate = CASE D.FromDocType WHEN 'SO' THEN C.EstimatedDeliveryDate ELSE '' END, Location = CASE D.FromDocType WHEN 'SO' THEN C.Location ELSE F.Location END, ProjNo = CASE D.FromDocType WHEN 'SO' THEN C.ProjNo ELSE F.ProjNo END, DeptNo = CASE D.FromDocType WHEN 'SO' THEN C.DeptNo ELSE F.DeptNo END, ItemDescription = CASE D.FromDocType WHEN 'SO' THEN C.Description ELSE F.Description END, UnitPrice = CASE D.FromDocType WHEN 'SO' THEN C.UnitPrice ELSE F.ItemCost END FROM PRProcessingPO D LEFT OUTER JOIN SO B ON B.DocKey = D.FromDocKey INNER JOIN PRProcessing A ON D.PRPKey = A.DocKey LEFT OUTER JOIN SODTL C ON C.DtlKey = D.FromDtlKey LEFT OUTER JOIN AsmOrder E ON E.DocKey = D.FromDocKey LEFT OUTER JOIN AsmOrderDtl F ON F.DtlKey = D.FromDtlKey LEFT OUTER JOIN Creditor G ON D.CreditorCode = G.AccNo INNER JOIN Item ON A.ItemCode = Item.ItemCode {1}";
        #endregion

		#region Inquire methods

        protected override void LoadPRProcessing()
        {         
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				// When KeepSearchResult is set, the existing DataSet is kept and Fill adds the new
				// rows to the table already there.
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
				// Created from the unformatted template; the criteria setters add parameters
				// through BuildSQL and then replace CommandText with the formatted query.
				SqlCommand cmd = dbSetting.CreateCommand(PRProcessingSql);
                if (myIsAdvanced)
                {
                    SetAdvancedCriteriaSql(cmd);
                }
                else
                {
                    SetBasicCriteriaSql(cmd);
                }
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				// Fill creates the table on first use, so AddCheckColumn finds it afterwards.
				adapter.Fill(myResultDataSet, PrintPRProcessing.ReportTableName);
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbSetting.EndTransaction();
			}
        }

        /// <summary>
        /// Merges the item, creditor and debtor filters. ShowUnfinishProcessing restricts the
        /// results to rows with no RefDocKey. For example, no filters plus that flag give "WHERE
        /// RefDocKey IS NULL ".
        /// </summary>
        private void SetBasicCriteriaSql(SqlCommand cmd)
        {
            // Setup the filter
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myPrintCriteria.ItemCodeFilter);
            searchCriteria.AddFilter(myPrintCriteria.CreditorFilter);
            searchCriteria.AddFilter(myPrintCriteria.DebtorFilter);            
            string filterString = searchCriteria.BuildSQL(cmd);

            if (myPrintCriteria.ShowUnfinishProcessing)
            {
                if (filterString.Length > 0)
                {
                    filterString = "WHERE RefDocKey IS NULL AND " + filterString;
                }
                else
                {
                    filterString = "WHERE RefDocKey IS NULL ";
                }
            }
            else if (filterString.Length > 0)
                filterString = "WHERE " + filterString;

            // Setup Run Query
            string topString = myIsReportBuilder ? "TOP 20 " : "";
            cmd.CommandText = String.Format(PRProcessingSql, topString, filterString);
        }

        /// <summary>
        /// The filter comes from SearchCriteria, but the unfinished-only flag is still read from
        /// myPrintCriteria, so both must be set.
        /// </summary>
        private void SetAdvancedCriteriaSql(SqlCommand cmd)
        {
            // Setup the filter
            string filterString = mySearchCriteria.BuildSQL(cmd);

            // Setup Run Query
            string topString = myIsReportBuilder ? "TOP 20 " : "";
            if (filterString != "")
            {
                filterString = "WHERE " + filterString;
                if (myPrintCriteria.ShowUnfinishProcessing)
                {
                    filterString += " AND RefDocKey IS NULL ";
                }
                cmd.CommandText = String.Format(PRProcessingSql, topString, filterString);
            }
            else
            {
                if (myPrintCriteria.ShowUnfinishProcessing)
                {
                    // With no search filter, the unfinished-only condition is the whole WHERE
                    // clause.
                    cmd.CommandText = String.Format(PRProcessingSql, topString, "WHERE RefDocKey IS NULL ");
                }
                else
                {
                    cmd.CommandText = String.Format(PRProcessingSql, topString, "");
                }
            }
        }

		#endregion

	}
}
