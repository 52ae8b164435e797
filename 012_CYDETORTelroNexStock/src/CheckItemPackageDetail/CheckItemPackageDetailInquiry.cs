/*
 * Declares the database-neutral query object for the package detail report and a factory that
 * picks the server-specific subclass. Create hands back an ItemInquirySql for SQL Server settings
 * and stores the DBSetting on it. The virtual query methods here only return null, so real results
 * come from that subclass. BuildSummary then folds the per-row detail table into one row per item
 * code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Stock.CheckItemPackageDetail
{
    public class CheckItemPackageDetailInquiry
    {
        protected DBSetting myDBSetting;
        /// <summary>
        /// Created empty in the constructor; ItemInquirySql's ExecuteSQL removes any table named
        /// SubItem from it before each query.
        /// </summary>
        protected DataSet myResultDataSet;

        protected CheckItemPackageDetailInquiry()
        {
            myResultDataSet = new DataSet();
        }

        public DataSet ResultDataSet
        {
            get { return myResultDataSet; }
        }

        public static CheckItemPackageDetailInquiry Create(DBSetting dbSetting)
        {
            CheckItemPackageDetailInquiry op = null;
            // Only the SQL server type gets an instance; any other type goes to
            // ThrowServerTypeNotSupportedException before the DBSetting is assigned.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                op = new ItemInquirySql();
            }
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            op.myDBSetting = dbSetting;
            return op;
        }

        public virtual DataTable QueryPackageCode(string packageCode)
        {
            return null;
        }

        public virtual DataTable QueryDocKey(long docKey)
        {
            return null;
        }

        public virtual DataTable GetItemPackage1(string packageCode)
        {
            return null;
        }

        public virtual DataTable GetItemPackage2(string packageCode)
        {
            return null;
        }

        public virtual DataTable GetItemPackage3(string packageCode)
        {
            return null;
        }

        public virtual DataTable GetItemPackage4(string packageCode)
        {
            return null;
        }

        /// <summary>
        /// Columns POQty through AOQty1 are filled only when helper.IncludePOSO is true; otherwise
        /// those cells stay DBNull, and resultTable must hold those columns whenever the option is
        /// on.
        /// </summary>
        public DataTable BuildSummary(DataTable resultTable, CheckItemPackageDetailHelper helper)
        {
            DataTable summaryTable = new DataTable("Summary");
            summaryTable.Columns.Add("ItemCode");
            summaryTable.Columns.Add("MaxQty", typeof(decimal));
            summaryTable.Columns.Add("AvailableQty", typeof(decimal));
            summaryTable.Columns.Add("OnHandQty", typeof(decimal));
            summaryTable.Columns.Add("POQty", typeof(decimal));
            summaryTable.Columns.Add("SOQty", typeof(decimal));
            summaryTable.Columns.Add("AOQty1", typeof(decimal));

            foreach (DataRow detailRow in resultTable.Rows)
            {
                // The item code passes through StringHelper.ToSingleQuoteString before it goes
                // inside the quoted Select filter.
                DataRow[] summaryRows = summaryTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(detailRow["ItemCode"].ToString()) + "'");
                if (summaryRows.Length == 0)
                {
                    DataRow summaryRow = summaryTable.NewRow();
                    summaryRow["ItemCode"] = detailRow["ItemCode"];
                    summaryRow["MaxQty"] = detailRow["MaxQty"];
                    summaryRow["AvailableQty"] = detailRow["AvailableQty"];
                    if (helper.IncludePOSO)
                    {
                        summaryRow["OnHandQty"] = detailRow["OnHandQty"];
                        summaryRow["POQty"] = detailRow["POQty"];
                        summaryRow["SOQty"] = detailRow["SOQty"];
                        summaryRow["AOQty1"] = detailRow["AOQty1"];
                    }
                    summaryTable.Rows.Add(summaryRow);
                }
                else
                {
                   // A repeated item code keeps its first row and divides the stored MaxQty by
                   // this row's RequiredQty; for example, a first MaxQty of 10 and a later
                   // RequiredQty of 2 leave 5.
                   summaryRows[0]["MaxQty"] = CYDETOR.Data.Convert.ToDecimal(summaryRows[0]["MaxQty"]) / CYDETOR.Data.Convert.ToDecimal(detailRow["RequiredQty"]);
                }
            }

            return summaryTable;
        }
    }
}
