/*
 * Defines two sets of search criteria for stock write-off documents. The simple set registers four
 * SimpleSearch entries on alias "A" when constructed and exposes write-only setters that push text
 * into them, plus two free strings for user-defined field input. The advanced set builds, in this
 * order, a master caption, master fields on alias "A", user-defined fields for "WOFF", a detail
 * caption, detail fields on alias "B", and user-defined fields for "WOFFDTL".
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
	public class StockWriteOffCriteria : SearchCriteria
	{
		#region Members
		/// <summary>
		/// Each of these four is the same instance passed to AddSearch in the constructor, so the
		/// property setters below change searches already held by the base criteria.
		/// </summary>
		private SimpleSearch myDocNo;
		private SimpleSearch myDocDate;
		private SimpleSearch myDescription;
		private SimpleSearch myRefDocNo;
		/// <summary>
		/// UDF and DetailUDF are never added to any search here; they start as empty strings rather
		/// than null, so readers can use them without a null check.
		/// </summary>
		private string myUDF;
		private string myDetailUDF;
		#endregion

		#region Public Properties
		/// <summary>
		/// Only a setter is defined, so the value can be assigned through this property but not
		/// read back from it.
		/// </summary>
		public string DocNo
		{
			set
			{
				this.myDocNo.SearchData = value;
			}
		}
		public string DocDate
		{
			set
			{
				this.myDocDate.SearchData = value;
			}
		}
		public string Description
		{
			set
			{
				this.myDescription.SearchData = value;
			}
		}
		public string RefDocNo
		{
			set
			{
				this.myRefDocNo.SearchData = value;
			}
		}
		public string UDF
		{
			get
			{
				return this.myUDF;
			}
			set
			{
				this.myUDF = value;
			}
		}
		public string DetailUDF
		{
			get
			{
				return this.myDetailUDF;
			}
			set
			{
				this.myDetailUDF = value;
			}
		}
		#endregion

		#region Constructor
		public StockWriteOffCriteria()
		{
			// The assignment inside the call both stores the field and registers the same object;
			// without the assignment the setters would dereference a null field and throw.
			this.AddSearch(this.myDocNo = new SimpleSearch("A", "DocNo"));
			this.AddSearch(this.myDocDate = new SimpleSearch("A", "DocDate"));
			this.AddSearch(this.myDescription = new SimpleSearch("A", "Description"));
			this.AddSearch(this.myRefDocNo = new SimpleSearch("A", "RefDocNo"));

			// Initialised to empty so the getters return "" until a caller sets a value.
			this.myUDF = "";
			this.myDetailUDF = "";
		}
		#endregion
	}

	[Serializable]
	public class AdvancedStockWriteOffCriteria : SearchCriteria
	{
		#region Constructor
		/// <summary>
		/// dbSetting is used only to build the UDFUtil that adds the user-defined fields below.
		/// </summary>
		public AdvancedStockWriteOffCriteria(DBSetting dbSetting) : base()
		{
			// The caption entry has no table alias or column, only a localized label, so it
			// carries no column of its own.
			this.Add(new SearchDecorator("", "", Localizer.GetString(StockWriteOffColumnStringId.MasterSearchFields)));
			this.Add(new Filter("A", "DocNo", Localizer.GetString(StockWriteOffColumnStringId.StockWriteOffNo), FilterControlType.StockWriteOff));
			this.Add(new Filter("A", "DocDate", Localizer.GetString(StockWriteOffColumnStringId.StockWriteOffDate), FilterControlType.DateTime));
			this.Add(new TextSearch("A", "Description", Localizer.GetString(StockWriteOffColumnStringId.Description)));
			this.Add(new NumberSearch("A", "Total", Localizer.GetString(StockWriteOffColumnStringId.Total)));
			this.Add(new MemoSearch("A", "Note", Localizer.GetString(StockWriteOffColumnStringId.Note)));
			this.Add(new TextSearch("A", "Remark1", Localizer.GetString(StockWriteOffColumnStringId.Remark1)));
			this.Add(new TextSearch("A", "Remark2", Localizer.GetString(StockWriteOffColumnStringId.Remark2)));
			this.Add(new TextSearch("A", "Remark3", Localizer.GetString(StockWriteOffColumnStringId.Remark3)));
			this.Add(new TextSearch("A", "Remark4", Localizer.GetString(StockWriteOffColumnStringId.Remark4)));
			this.Add(new TextSearch("A", "RefDocNo", Localizer.GetString(StockWriteOffColumnStringId.RefDocNo)));
			this.Add(new Filter("A", "CreatedUserID", Localizer.GetString(StockWriteOffColumnStringId.CreatedUserID), FilterControlType.UserID));
			this.Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(StockWriteOffColumnStringId.LastModifiedUserID), FilterControlType.UserID));
			this.Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(StockWriteOffColumnStringId.CreatedTimestamp), FilterControlType.DateTime));
			this.Add(new Filter("A", "LastModified", Localizer.GetString(StockWriteOffColumnStringId.LastModified), FilterControlType.DateTime));
			this.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(StockWriteOffColumnStringId.CancelledDocument)));

			// One UDFUtil serves both calls; the table-name and alias pair decides which entries
			// are added, "WOFF" with "A" here and "WOFFDTL" with "B" below.
			UDFUtil udfUtil = new UDFUtil(dbSetting);
			// Placed after the fixed master fields and before the detail caption, so the
			// user-defined master fields are added into the master group.
			udfUtil.AddUDFIntoAdvancedSearch(this, "WOFF", "A");

			this.Add(new SearchDecorator("", "", Localizer.GetString(StockWriteOffDetailColumnStringId.DetailSearchFields)));
			// Alias "B" marks detail columns, keeping names that exist at both levels, such as
			// Description, apart from the master's "A" columns.
			this.Add(new Filter("B", "ItemCode", Localizer.GetString(StockWriteOffDetailColumnStringId.ItemCode), FilterControlType.Item));
			this.Add(new TextSearch("B", "Description", Localizer.GetString(StockWriteOffDetailColumnStringId.ItemDescription)));
			this.Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(StockWriteOffDetailColumnStringId.ItemFurtherDescription)));
			this.Add(new Filter("B", "Location", Localizer.GetString(StockWriteOffDetailColumnStringId.Location), FilterControlType.Location));
			this.Add(new Filter("B", "ProjNo", Localizer.GetString(StockWriteOffDetailColumnStringId.Project), FilterControlType.Project));
			this.Add(new Filter("B", "DeptNo", Localizer.GetString(StockWriteOffDetailColumnStringId.Department), FilterControlType.Department));
			this.Add(new TextSearch("B", "BatchNo", Localizer.GetString(StockWriteOffDetailColumnStringId.BatchNo)));
			this.Add(new TextSearch("B", "UOM", Localizer.GetString(StockWriteOffDetailColumnStringId.UOM)));
			this.Add(new NumberSearch("B", "Qty", Localizer.GetString(StockWriteOffDetailColumnStringId.Quantity)));
			this.Add(new NumberSearch("B", "UnitCost", Localizer.GetString(StockWriteOffDetailColumnStringId.UnitCost)));
			this.Add(new NumberSearch("B", "SubTotal", Localizer.GetString(StockWriteOffDetailColumnStringId.SubTotal)));
			this.Add(new TextSearch("B", "Numbering", Localizer.GetString(StockWriteOffDetailColumnStringId.Numbering)));

			// Added last, so the user-defined detail fields come after all the fixed detail
			// fields.
			udfUtil.AddUDFIntoAdvancedSearch(this, "WOFFDTL", "B");
		}
		#endregion
	}
}
