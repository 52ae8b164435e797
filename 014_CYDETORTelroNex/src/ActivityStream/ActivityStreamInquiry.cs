/*
 * Returns the Activity rows whose ActivityDateTime lies in a date range, for a given database
 * setting. Create picks the SQL Server subclass and attaches the setting before returning it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ActivityStream
{
	public class ActivityStreamInquiry
	{
		protected DBSetting myDBSetting;

		/// <summary>
		/// Internal, so code outside this assembly must obtain instances through Create.
		/// </summary>
		internal ActivityStreamInquiry()
		{
		}

		public static ActivityStreamInquiry Create(DBSetting dbSetting)
		{
			ActivityStreamInquiry inquiry = null;

			if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQLServer)
			{
				inquiry = new ActivityStreamInquirySQL();
			}
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			inquiry.myDBSetting = dbSetting;

			return inquiry;
		}

		public virtual DataTable Inquire(DateTime fromDate, DateTime toDate)
		{
			// Only the subclass runs a query.
			return null;
		}

		public class ActivityStreamInquirySQL : ActivityStreamInquiry
		{
			public override DataTable Inquire(DateTime fromDate, DateTime toDate)
			{
				// Both bounds are inclusive, and fromDate and toDate fill the two ? placeholders
				// in order.
				return myDBSetting.GetDataTable("SELECT * FROM Activity WHERE ActivityDateTime >= ? AND ActivityDateTime <= ?", false, fromDate, toDate);
			}
		}

	}
}
