/*
 * Defines the search criteria for supplier consignment documents: a serializable set of flags, a
 * simple criteria object, and an advanced criteria list. The simple criteria registers five
 * SimpleSearch entries under alias "A" in its constructor, and write-only properties push text
 * into them. The advanced criteria builds a header group under alias "A" and a detail group under
 * alias "B". Each group opens with a labelled SearchDecorator and ends with user-defined fields
 * added by UDFUtil.
 */
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using System;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
	#region SupplierConsignmentUICriteria
	/// <summary>
	/// Holds one boolean per field that SupplierConsignmentCriteria exposes, with the same five
	/// names; it is plain serializable data with no behaviour.
	/// </summary>
	[Serializable]
	public class SupplierConsignmentUICriteria
	{
		public bool Description;
        public bool DocNo;
		public bool DocDate;
		public bool RefDocNo;
		public bool CreditorName;
	}
	#endregion

	#region SupplierConsignmentCriteria
	public class SupplierConsignmentCriteria : SearchCriteria
	{
		/// <summary>
		/// Each field is assigned once in the constructor, so the property setters below can rely
		/// on it being non-null after construction.
		/// </summary>
		private SimpleSearch myDocNo;
		private SimpleSearch myDocDate;
		private SimpleSearch myDescription;
		private SimpleSearch myRefDocNo;
		private SimpleSearch myCreditorName;

		/// <summary>
		/// The properties are write-only: setting one stores the text in that field's
		/// SimpleSearch.SearchData, and nothing can be read back through this class.
		/// </summary>
		public string DocNo{set{myDocNo.SearchData=value;}}
		public string DocDate{set{myDocDate.SearchData=value;}}
		public string Description{set{myDescription.SearchData=value;}}
		public string RefDocNo{set{myRefDocNo.SearchData=value;}}
		public string CreditorName { set { myCreditorName.SearchData = value; } }


        public SupplierConsignmentCriteria()
        {
			// The assignment inside the AddSearch argument keeps a reference for the setters and
			// registers the same object with the base class, so later setter values reach the
			// registered search. All five entries use alias "A".
			this.AddSearch(this.myDocNo = new SimpleSearch("A", "DocNo"));
			this.AddSearch(this.myDocDate = new SimpleSearch("A", "DocDate"));
			this.AddSearch(this.myDescription = new SimpleSearch("A", "Description"));
			this.AddSearch(this.myRefDocNo = new SimpleSearch("A", "RefDocNo"));
			this.AddSearch(this.myCreditorName = new SimpleSearch("A", "CreditorName"));
		}
	}
	#endregion

	#region AdvancedSupplierConsignmentCriteria
	[Serializable]
	public class AdvancedSupplierConsignmentCriteria : SearchCriteria
	{
		/// <summary>
		/// dbSetting is used only to look up user-defined fields for the two UDFUtil calls.
		/// </summary>
		public AdvancedSupplierConsignmentCriteria(DBSetting dbSetting)
        {
			// With an empty alias and field name, this entry carries only a localized label that
			// heads the header fields added after it.
			this.Add(new SearchDecorator("","", Localizer.GetString(SupplierConsignmentStringId.Code_MasterSearchFields)));
			this.Add(new Filter("A","DocNo",Localizer.GetString(SupplierConsignmentStringId.Code_SupplierConsignmentNo),FilterControlType.SupplierConsignment));
			this.Add(new Filter("A", "DocDate",Localizer.GetString(SupplierConsignmentStringId.Code_SupplierConsignmentDate),FilterControlType.Date));
			// The creditor is offered twice: by code through a creditor filter control, and by
			// name as free text just below.
			this.Add(new Filter("A", "CreditorCode", Localizer.GetString(SupplierConsignmentStringId.Code_CreditorCode),FilterControlType.Creditor));
			this.Add(new TextSearch("A","CreditorName",Localizer.GetString(SupplierConsignmentStringId.Code_CreditorName)));
			this.Add(new TextSearch("A", "Ref",Localizer.GetString(SupplierConsignmentStringId.Code_Ref)));
			this.Add(new TextSearch("A", "Description",Localizer.GetString(SupplierConsignmentStringId.Code_Description)));
			this.Add(new Filter("A", "PurchaseAgent",Localizer.GetString(SupplierConsignmentStringId.Code_PurchaseAgent),FilterControlType.PurchaseAgent));
			this.Add(new MemoSearch("A", "Note",Localizer.GetString(SupplierConsignmentStringId.Code_Note)));
			this.Add(new TextSearch("A", "Remark1",Localizer.GetString(SupplierConsignmentStringId.Code_Remark1)));
			this.Add(new TextSearch("A", "Remark2",Localizer.GetString(SupplierConsignmentStringId.Code_Remark2)));
			this.Add(new TextSearch("A", "Remark3",Localizer.GetString(SupplierConsignmentStringId.Code_Remark3)));
			this.Add(new TextSearch("A", "Remark4",Localizer.GetString(SupplierConsignmentStringId.Code_Remark4)));
			this.Add(new TextSearch("A", "RefDocNo",Localizer.GetString(SupplierConsignmentStringId.Code_RefDocNo)));
			this.Add(new TextSearch("A", "PurchaseLocation",Localizer.GetString(SupplierConsignmentStringId.Code_PurchaseLocation)));
			this.Add(new Filter("A", "CreatedUserID",Localizer.GetString(SupplierConsignmentStringId.Code_CreatedUserID),FilterControlType.User));
			this.Add(new Filter("A", "LastModifiedUserID",Localizer.GetString(SupplierConsignmentStringId.Code_LastModifiedUserID),FilterControlType.User));
			this.Add(new Filter("A", "CreatedTimeStamp",Localizer.GetString(SupplierConsignmentStringId.Code_CreatedTimestamp),FilterControlType.DateTime));
			this.Add(new Filter("A", "LastModified",Localizer.GetString(SupplierConsignmentStringId.Code_LastModified),FilterControlType.DateTime));
			this.Add(new BooleanSearch("A","Cancelled",Localizer.GetString(SupplierConsignmentStringId.Code_CancelledDocument)));
			// Header user-defined fields for "SupplierCSGN" are appended under alias "A", after
			// the built-in header fields and before the detail heading.
			new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this,"SupplierCSGN","A");
			this.Add(new SearchDecorator("","", Localizer.GetString(SupplierConsignmentStringId.Code_DetailSearchFields)));
			// From here, fields use alias "B" for detail lines. Description, which also appears
			// under "A", is kept distinct by its alias and its own label.
			this.Add(new Filter("B","ItemCode",Localizer.GetString(SupplierConsignmentStringId.Code_ItemCode),FilterControlType.Item));
			this.Add(new Filter("B","Location",Localizer.GetString(SupplierConsignmentStringId.Code_Location),FilterControlType.Location));
			this.Add(new TextSearch("B","Description",Localizer.GetString(SupplierConsignmentStringId.Code_ItemDescription)));
			this.Add(new MemoSearch("B","FurtherDescription",Localizer.GetString(SupplierConsignmentStringId.Code_ItemFurtherDescription)));
			this.Add(new Filter("B","ProjNo",Localizer.GetString(SupplierConsignmentStringId.Code_Project),FilterControlType.Project));
			this.Add(new Filter("B","DeptNo",Localizer.GetString(SupplierConsignmentStringId.Code_Department),FilterControlType.Department));
			this.Add(new TextSearch("B","BatchNo",Localizer.GetString(SupplierConsignmentStringId.Code_BatchNo)));
			this.Add(new TextSearch("B","UOM",Localizer.GetString(SupplierConsignmentStringId.Code_UOM)));
			this.Add(new NumberSearch("B","Qty",Localizer.GetString(SupplierConsignmentStringId.Code_Quantity)));
			// Detail user-defined fields for "SupplierCSGNDTL" are appended last under alias "B",
			// so they follow all built-in detail fields.
			new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this,"SupplierCSGNDTL","B");
		}
	}
	#endregion
}
