using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.Manufacturing.BOMMaterialUsage;
using Xunit;

namespace Tests.Manufacturing
{
	/// <summary>
	/// BOM material usage (part 010 ItemInquiry): the products using a material are read from SQL
	/// Server books only; another book is refused before anything is queried.
	/// </summary>
	public class BOMMaterialUsageTests
	{
		[Fact]
		public void OnlySqlServerBooksAreInquired()
		{
			DBSetting firebird = new DBSetting(DBServerType.Firebird, "Database=offline");
			Assert.Throws<NotSupportedException>(() => ItemInquiry.Create(firebird));
		}
	}
}
