/*
 * Base of the commission query: Create picks the subclass for the database server, and Inquire
 * stores the command, filter, sort and age basis in fields, then calls GetCommission. That method
 * is empty here and is overridden to fill CommissionDataSet.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections; 

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;


namespace CYDETOR.TelroNex.ARAP.CommissionByCollection
{
	public class CommissionByCollection
	{
		protected DBSetting myDBSetting;

		bool IsReportBuilder;

		protected DataSet myCommissionDataSet;

		protected ArrayList myDebtorCode;
		protected DateTime myToDate;
		protected string myWhereSQL;
		protected string mySortIDSQL;
		protected SqlCommand myCmd;
		protected bool myUseDueDateToCalculateAge;

		public const string COMMISSIONTABLENAME = "Commission";

		public DataSet CommissionDataSet
		{
			get
			{
				return myCommissionDataSet;
			}
		}

		protected CommissionByCollection()
		{ }

		/// <summary>
		/// The constructor takes no arguments, so the database setting is assigned after
		/// construction; any server type other than SQL throws ArgumentException.
		/// </summary>
		public static CommissionByCollection Create(DBSetting aDBSetting)
		{
			CommissionByCollection apAge;

			if (aDBSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
			{
				apAge = new CommissionByCollectionSql();
			}
			else
			{
				throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");
			}
			apAge.myDBSetting = aDBSetting;
			return apAge;
		}

        /// <summary>
        /// During report building, each SELECT is limited to its first three rows.
        /// </summary>
        protected string ReportBuilderString()
        {
            if (IsReportBuilder)
                return "TOP 3 ";
            else
                return "";
        }

		public void Inquire(SqlCommand cmd, bool isReportBuilder, string whereSQL, int SortBy, bool useDueDate)
        {
			// A new data set on every call, so results from an earlier inquiry are not kept.
			myCommissionDataSet = new DataSet();
			myCmd = cmd;
			IsReportBuilder = isReportBuilder;
			myWhereSQL = whereSQL;

			// Sort value 0 builds SortID from the document date; any other value builds it from
			// the document number.
			if (SortBy==0 /*By Doc Date*/) mySortIDSQL = "i.DocDate AS SortID";
			else /*By DocNo*/ mySortIDSQL = "i.DocNo AS SortID";

			myUseDueDateToCalculateAge = useDueDate;
			GetCommission();
		}

		protected virtual void GetCommission()
		{
		}
	}
}
