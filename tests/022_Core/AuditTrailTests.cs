/*
 * Checks the AuditTrail methods that describe a changed DataRow field as a "name: old to new"
 * line. The Row helper accepts changes on a fresh row, so the original version holds the first
 * values and later assignments form the current version. DBNull shows as NULL, a T/F flag as
 * False/True, and values that compare equal give empty text.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using Xunit;

namespace Tests.Core
{
	public class AuditTrailTests
	{
		private static AuditTrail Offline()
		{
			AuditTrail audit = (AuditTrail)FormatterServices.GetUninitializedObject(typeof(AuditTrail));
			typeof(AuditTrail).GetField("myDecimalSetting", BindingFlags.NonPublic | BindingFlags.Instance)
				.SetValue(audit, DecimalSetting.GetOrCreate(OfflineBook.Create("Audit")));
			return audit;
		}

		private static DataRow Row(object note, object qty, object active)
		{
			DataTable t = new DataTable();
			t.Columns.Add("Note", typeof(string));
			t.Columns.Add("Qty", typeof(decimal));
			t.Columns.Add("Active", typeof(string));
			t.Rows.Add(note, qty, active);
			t.AcceptChanges();
			return t.Rows[0];
		}

		[Fact]
		public void ChangedFieldsAreDescribedFromOldToNew()
		{
			AuditTrail audit = Offline();
			DataRow row = Row("a", 1.5m, "F");
			row["Note"] = "b";
			row["Qty"] = DBNull.Value;
			row["Active"] = "T";
			Assert.Equal("Note: a to b\r\n", audit.GetAuditString(row, "Note", "Note"));
			// The old quantity 1.5 is shown as 2.
			Assert.Equal("Qty: 2 to NULL\r\n", audit.GetAuditQuantity(row, "Qty", "Qty"));
			Assert.Equal("Active: False to True\r\n", audit.GetAuditBoolean(row, "Active", "Active"));
		}

		[Fact]
		public void UnchangedValuesGiveNoText()
		{
			AuditTrail audit = Offline();
			DataRow row = Row(DBNull.Value, 1.5m, DBNull.Value);
			row["Note"] = "";
			row["Qty"] = 1.50m;
			// DBNull to an empty string and 1.5 to 1.50 both count as unchanged, and Active was
			// never assigned.
			Assert.Equal("", audit.GetAuditString(row, "Note", "Note"));
			Assert.Equal("", audit.GetAuditQuantity(row, "Qty", "Qty"));
			Assert.Equal("", audit.GetAuditBoolean(row, "Active", "Active"));
		}
	}
}
