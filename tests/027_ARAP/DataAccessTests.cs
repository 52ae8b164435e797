using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.GSTProcessor;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>
	/// The documents' data access is made for a SQL Server book only: another server type is
	/// refused before anything is read, for payments and for the partial exemption the bad debt uses.
	/// </summary>
	public class DataAccessTests
	{
		[Fact]
		public void PaymentsAndPartialExemptionRefuseABookThatIsNotOnSqlServer()
		{
			DBSetting firebird = new DBSetting(DBServerType.Firebird, "Data Source=offline;Initial Catalog=offline");
			Assert.Throws<ArgumentException>(() => ARPaymentDataAccess.Create(firebird));
			Assert.Throws<ArgumentException>(() => APPaymentDataAccess.Create(firebird));
			Assert.Throws<NotSupportedException>(() => GSTPartialExemptionCommand.Create(firebird));
		}
	}
}
