/*
 * Defines the criteria objects the stock transfer search form builds. StockTransferUICriteria is
 * the serializable set of four check box flags kept between sessions. StockTransferCriteria
 * registers four simple searches on table alias A and exposes write-only setters that the quick
 * search fills with its keyword. AdvancedStockTransferCriteria lists the fields of the advanced
 * search dialog: master fields on alias A, then detail fields on alias B. Each group starts with a
 * heading and ends with its user-defined fields added through UDFUtil.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Stock.StockTransfer {
	#region --> StockTransferUICriteria Class
	/// <summary>
	/// Each flag records whether the matching keyword field was checked. The object is saved and
	/// loaded by PersistenceUtil, which is why it is marked Serializable.
	/// </summary>
	[Serializable()]
	public class StockTransferUICriteria {
		public bool Description;
		public bool DocNo;
		public bool DocDate;
		public bool RefDocNo;
    }
    #endregion

    #region --> StockTransferCriteria Class
    public class StockTransferCriteria : SearchCriteria {
		private SimpleSearch myDocNo;
		private SimpleSearch myDocDate;
		private SimpleSearch myDescription;
		private SimpleSearch myRefDocNo;

		private string myUDF;
		private string myDetailUDF;

		/// <summary>
		/// Write-only setters that forward the text to the SimpleSearch registered in the
		/// constructor, so it takes part in the base class's search list; no getter exists.
		/// </summary>
		public string DocNo {
			set { myDocNo.SearchData = value; }
		}

		public string DocDate {
			set { myDocDate.SearchData = value; }
		}

		public string Description {
			set { myDescription.SearchData = value; }
		}

		public string RefDocNo {
			set { myRefDocNo.SearchData = value; }
		}

		/// <summary>
		/// UDF and DetailUDF start as empty strings rather than null.
		/// </summary>
		public string UDF {
			get { return myUDF; }
			set { myUDF = value; }
		}

		public string DetailUDF {
			get { return myDetailUDF; }
			set { myDetailUDF = value; }
		}

		/// <summary>
		/// Each field is assigned inside its AddSearch call, so the same SimpleSearch is both kept
		/// for its setter and registered, in the order DocNo, DocDate, Description, RefDocNo.
		/// </summary>
		public StockTransferCriteria() {
			this.AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
			this.AddSearch(myDocDate = new SimpleSearch("A", "DocDate"));
			this.AddSearch(myDescription = new SimpleSearch("A", "Description"));
			this.AddSearch(myRefDocNo = new SimpleSearch("A" , "RefDocNo"));

			myUDF = "";
			myDetailUDF = "";
		}
	}
	#endregion

	#region --> AdvancedStockTransferCriteria Class

	[Serializable]
	public class AdvancedStockTransferCriteria : SearchCriteria {
		public AdvancedStockTransferCriteria(DBSetting dbSetting) {
			#region master
			// A heading entry with empty alias and field that opens the master group in the
			// advanced dialog.
			this.Add(new SearchDecorator("", "", Localizer.GetString(StockTransferColumnStringId.MasterSearchFields)));
			// Master fields use alias A, the same prefix BuildSQLColumns puts on grid columns;
			// detail fields below use B.
			this.Add(new Filter("A", "DocNo", Localizer.GetString(StockTransferColumnStringId.StockTransferNo), FilterControlType.StockTransfer));
			this.Add(new Filter("A", "DocDate", Localizer.GetString(StockTransferColumnStringId.StockTransferDate), FilterControlType.DateRange));
			this.Add(new Filter("A", "FromLocation", Localizer.GetString(StockTransferColumnStringId.FromLocation), FilterControlType.Location));
			this.Add(new Filter("A", "ToLocation", Localizer.GetString(StockTransferColumnStringId.ToLocation), FilterControlType.Location));
			this.Add(new TextSearch("A", "Description", Localizer.GetString(StockTransferColumnStringId.Description)));
			this.Add(new NumberSearch("A", "Total", Localizer.GetString(StockTransferColumnStringId.Total)));
			this.Add(new MemoSearch("A", "Note", Localizer.GetString(StockTransferColumnStringId.Note)));
			this.Add(new TextSearch("A", "Remark1", Localizer.GetString(StockTransferColumnStringId.Remark1)));
			this.Add(new TextSearch("A", "Remark2", Localizer.GetString(StockTransferColumnStringId.Remark2)));
			this.Add(new TextSearch("A", "Remark3", Localizer.GetString(StockTransferColumnStringId.Remark3)));
			this.Add(new TextSearch("A", "Remark4", Localizer.GetString(StockTransferColumnStringId.Remark4)));
			this.Add(new TextSearch("A", "RefDocNo", Localizer.GetString(StockTransferColumnStringId.RefDocNo)));
			this.Add(new Filter("A", "CreatedUserID", Localizer.GetString(StockTransferColumnStringId.CreatedUserID), FilterControlType.UserID));
			this.Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(StockTransferColumnStringId.LastModifiedUserID), FilterControlType.UserID));
			this.Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(StockTransferColumnStringId.CreatedTimestamp), FilterControlType.DateTimeRange));
			this.Add(new Filter("A", "LastModified", Localizer.GetString(StockTransferColumnStringId.LastModified), FilterControlType.DateTimeRange));
			this.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(StockTransferColumnStringId.CancelledDocument)));

			// Master user-defined fields are added after the built-in master fields and before the
			// detail heading, so they appear inside the master group.
			new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "XFER", "A");
			#endregion

			#region detail
			// Opens the detail group; every entry after it refers to alias B.
			this.Add(new SearchDecorator("", "", Localizer.GetString(StockTransferDetailColumnStringId.DetailSearchFields)));
			this.Add(new Filter("B", "ItemCode", Localizer.GetString(StockTransferDetailColumnStringId.ItemCode), FilterControlType.Item));
			this.Add(new TextSearch("B", "Description", Localizer.GetString(StockTransferDetailColumnStringId.ItemDescription)));
			this.Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(StockTransferDetailColumnStringId.ItemFurtherDescription)));
			this.Add(new Filter("B", "ProjNo", Localizer.GetString(StockTransferDetailColumnStringId.Project), FilterControlType.Project));
			this.Add(new Filter("B", "DeptNo", Localizer.GetString(StockTransferDetailColumnStringId.Department), FilterControlType.Department));
			this.Add(new TextSearch("B", "BatchNo", Localizer.GetString(StockTransferDetailColumnStringId.BatchNo)));
			this.Add(new TextSearch("B", "UOM", Localizer.GetString(StockTransferDetailColumnStringId.UOM)));
			this.Add(new NumberSearch("B", "Qty", Localizer.GetString(StockTransferDetailColumnStringId.Quantity)));
			this.Add(new NumberSearch("B", "UnitCost", Localizer.GetString(StockTransferDetailColumnStringId.UnitCost)));
			this.Add(new NumberSearch("B", "SubTotal", Localizer.GetString(StockTransferDetailColumnStringId.SubTotal)));
			this.Add(new TextSearch("B", "Numbering", Localizer.GetString(StockTransferDetailColumnStringId.Numbering)));

			// Detail user-defined fields go last, on alias B, at the end of the detail group.
			new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "XFERDTL", "B");
			#endregion
		}
	}
    #endregion
}
