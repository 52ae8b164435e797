/*
 * Tests the search filters and the error message mapping. Filters are checked for the
 * parameterised SQL they build, the single List2 parameter for long lists, empty output for
 * FilterType.None, readable text for null picks and round-tripping through the filter type string.
 * Two filter editor controls are checked to leave loaded bounds in place or pull From down to an
 * earlier To. DataError.ExceptionHandler is checked to turn known key violations into readable
 * messages and leave others unhandled.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using CYDETOR.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.FilterUI.POSFilterUI;
using CYDETOR.TelroNex.SearchFilter;
using Xunit;

namespace Tests.Core
{
	public class SearchFilterTests
	{
		[Fact]
		public void FiltersBuildParameterisedSql()
		{
			// The first argument is the table alias, which prefixes the column in the SQL.
			Filter qty = new Filter("A", "Qty");
			qty.Type = FilterType.ByRange;
			qty.From = 5;
			// A DBNull To leaves a lower bound only.
			qty.To = DBNull.Value;
			Filter item = new Filter("", "ItemCode");
			item.Type = FilterType.ByIndividual;
			item.Add("A1");
			// A null pick becomes an IS NULL clause rather than a parameter.
			item.Add(null);
			item.Add("B2");

			List<SqlParameter> parameters = new List<SqlParameter>();
			Assert.Equal("((((A.Qty >= @FromAQty)) OR (A.Qty IS NULL)) AND (ItemCode IN (@ItemCodeP0,@ItemCodeP1) OR ItemCode IS NULL))",
				SearchCriteria.BuildSQL(parameters, qty, item));
			// Parameters hold only the non-null values, in the order they were added.
			Assert.Equal(new object[] { 5, "A1", "B2" }, parameters.ConvertAll(p => p.Value).ToArray());
		}

		[Fact]
		public void LongListsGoThroughOneList2ParameterAndNoFilterAddsNothing()
		{
			Filter doc = new Filter("", "DocNo");
			doc.Type = FilterType.ByIndividual;
			for (int i = 0; i < 11; i++)
				doc.Add("D" + i);
			List<SqlParameter> parameters = new List<SqlParameter>();
			// These 11 codes go in as one List2 parameter rather than one parameter each.
			Assert.Equal("(DocNo IN (SELECT * FROM List2(@DocNoList2)))", doc.BuildSQL(parameters));
			// The values are joined with "\n\r".
			Assert.Equal(string.Join("\n\r", new[] { "D0", "D1", "D2", "D3", "D4", "D5", "D6", "D7", "D8", "D9", "D10" }), parameters[0].Value);

			Filter none = new Filter("", "X");
			none.Type = FilterType.None;
			none.From = 1;
			// Type None ignores the From value and returns empty text.
			Assert.Equal("", none.BuildSQL(parameters));
			// Only the parameter from the List2 filter remains, so None added none.
			Assert.Single(parameters);
		}

		[Fact]
		public void ANullPickReadsAsABlankEntry()
		{
			Filter item = new Filter("", "ItemCode", "Item Code", FilterControlType.None);
			item.Type = FilterType.ByIndividual;
			item.Add("A1");
			item.Add(null);
			item.Add("B2");
			// The null pick shows as nothing between two commas.
			Assert.Equal("Item Code: In (A1,,B2)", item.BuildReadableText());
			SearchCriteria criteria = new SearchCriteria();
			criteria.Add(item);
			// The saved criteria table keeps the same blank entry.
			Assert.Equal("A1,,B2", criteria.BuildSearchCriteriaTable().Rows[0]["MultiSelectList"]);
		}

		[Fact]
		public void AReloadedRangeWithOneBoundAddsNoOtherBound()
		{
			Filter qty = new Filter("", "Qty");
			qty.Type = FilterType.ByRange;
			qty.From = 5;
			qty.FromFilterTypeString(qty.ToFilterTypeString());
			// After the round trip only the From bound appears; no To bound is added.
			Assert.Equal("((Qty >= @FromQty))", qty.BuildSQL(new List<SqlParameter>()));
		}

		[Fact]
		public void ALoadedBirthdayRangeKeepsItsUpperDay()
		{
			// Day 10 sorts before 9 as text; the From editor's handler pulls an empty To up to From.
			DOBFilter filter = new DOBFilter("M", "DOB", "Birthday");
			filter.Type = DOBFilterType.ByDay;
			filter.From = "9";
			filter.To = "10";
			using (UCDateOfBirthSelector selector = new UCDateOfBirthSelector())
				selector.Initialize(filter);
			Assert.Equal("9", filter.From);
			Assert.Equal("10", filter.To);
		}

		[Fact]
		public void AnEarlierToDatePullsTheFiltersFromDownWithTheEditor()
		{
			Filter filter = new Filter("", "DocDate");
			filter.Type = FilterType.Specified;
			filter.From = new DateTime(2024, 3, 10);
			filter.To = new DateTime(2024, 3, 20);
			using (UCDateTimeSelector selector = new UCDateTimeSelector())
			{
				selector.ApplyFilter(filter);
				BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
				((DevExpress.XtraEditors.DateEdit)typeof(UCDateTimeSelector).GetField("dateEditTo", flags).GetValue(selector)).EditValue = new DateTime(2024, 3, 5);
				// Calls the non-public Validated handler directly, with a null sender.
				typeof(UCDateTimeSelector).GetMethod("dateEditTo_Validated", flags).Invoke(selector, new object[] { null, EventArgs.Empty });
			}
			Assert.Equal(new DateTime(2024, 3, 5), filter.From);
			// The handler wrote to the filter itself and pulled From down to match To.
			Assert.Equal(new DateTime(2024, 3, 5), filter.To);
		}
	}

	public class DataErrorMessageTests
	{
		[Fact]
		public void KeyViolationsBecomeReadableMessages()
		{
			ExceptionHandlerEventArgs docNo = new ExceptionHandlerEventArgs(new PrimaryKeyException("dup", "PK_CB_DocNo", null));
			CYDETOR.TelroNex.Data.DataError.ExceptionHandler(docNo);
			Assert.True(docNo.Handled);
			// The key name picks the message, and Handled marks the exception as replaced.
			Assert.Equal("Duplicate Cash Book No.", docNo.Exception.Message);

			ExceptionHandlerEventArgs master = new ExceptionHandlerEventArgs(new ForeignKeyException("fk", "FK_Item_ItemUOM_X", null));
			CYDETOR.TelroNex.Data.DataError.ExceptionHandler(master);
			Assert.Contains("ItemCode and UOM", master.Exception.Message);

			ExceptionHandlerEventArgs other = new ExceptionHandlerEventArgs(new PrimaryKeyException("dup", "PK_Item", null));
			CYDETOR.TelroNex.Data.DataError.ExceptionHandler(other);
			// PK_Item gets no mapping here, so the exception is left unhandled.
			Assert.False(other.Handled);
		}
	}
}
