/*
 * Builds the advanced search definition for purchase orders by adding search entries, one after
 * another, to the criteria object. The entries fall into two groups. Each group opens with a
 * SearchDecorator that has an empty alias and column and carries only a localized heading. Header
 * columns use alias "PO" and detail-line columns use alias "B". Each entry pairs an alias and
 * column name with a localized caption, and its class (Filter with a FilterControlType,
 * TextSearch, NumberSearch, MemoSearch or BooleanSearch) decides what kind of value it takes.
 * User-defined fields for each table are appended right after that group's fixed columns, so the
 * order of the Add calls sets the order of the whole list.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	/// <summary>
	/// Marked Serializable so instances can be handled by the runtime's formatter-based
	/// serialization.
	/// </summary>
	[Serializable]
	public class PurchaseOrderAdvanceCriteria : SearchCriteria
	{
		/// <summary>
		/// Every entry except the user-defined ones is fixed. dbSetting is used only to build the
		/// two UDFUtil instances that look up user-defined fields.
		/// </summary>
		public PurchaseOrderAdvanceCriteria(DBSetting dbSetting)
		{
			#region Search Fields
			// An empty alias and column make this entry a group heading rather than a searchable
			// column.
			this.Add(new SearchDecorator("", "", Localizer.GetString(PurchaseOrderStringId.Code_MasterSearchFields)));
			// Filter entries also take a FilterControlType. For DocNo this is PurchaseOrder, while
			// dates, creditors, agents and shipping methods each get their own type.
			this.Add(new Filter("PO", "DocNo", Localizer.GetString(PurchaseOrderStringId.Code_PurchaseOrderNo), FilterControlType.PurchaseOrder));
			this.Add(new Filter("PO", "DocDate", Localizer.GetString(PurchaseOrderStringId.Code_PurchaseOrderDate), FilterControlType.Date));
			this.Add(new Filter("PO", "CreditorCode", Localizer.GetString(PurchaseOrderStringId.Code_CreditorCode), FilterControlType.Creditor));
			this.Add(new Filter("PO", "DisplayTerm", Localizer.GetString(PurchaseOrderStringId.Code_CreditTerm), FilterControlType.DisplayTerm));
			this.Add(new Filter("PO", "PurchaseAgent", Localizer.GetString(PurchaseOrderStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent));
			this.Add(new Filter("PO", "ShipVia", Localizer.GetString(PurchaseOrderStringId.Code_ShipVia), FilterControlType.ShippingMethod));
			this.Add(new TextSearch("PO", "ShipInfo", Localizer.GetString(PurchaseOrderStringId.Code_ShippingInfo)));
			this.Add(new TextSearch("PO", "CreditorName", Localizer.GetString(PurchaseOrderStringId.Code_CreditorName)));
			this.Add(new TextSearch("PO", "Phone1", Localizer.GetString(PurchaseOrderStringId.Code_Phone)));
			this.Add(new TextSearch("PO", "Fax1", Localizer.GetString(PurchaseOrderStringId.Code_Fax)));
			this.Add(new TextSearch("PO", "Attention", Localizer.GetString(PurchaseOrderStringId.Code_Attention)));
			this.Add(new TextSearch("PO", "Ref", Localizer.GetString(PurchaseOrderStringId.Code_Ref)));
			this.Add(new TextSearch("PO", "Description", Localizer.GetString(PurchaseOrderStringId.Code_Description)));
			this.Add(new TextSearch("PO", "InvAddr1", Localizer.GetString(PurchaseOrderStringId.Code_InvAddr1)));
			this.Add(new TextSearch("PO", "InvAddr2", Localizer.GetString(PurchaseOrderStringId.Code_InvAddr2)));
			this.Add(new TextSearch("PO", "InvAddr3", Localizer.GetString(PurchaseOrderStringId.Code_InvAddr3)));
			this.Add(new TextSearch("PO", "InvAddr4", Localizer.GetString(PurchaseOrderStringId.Code_InvAddr4)));
			this.Add(new TextSearch("PO", "DeliverAddr1", Localizer.GetString(PurchaseOrderStringId.Code_DeliveryAddr1)));
			this.Add(new TextSearch("PO", "DeliverAddr2", Localizer.GetString(PurchaseOrderStringId.Code_DeliveryAddr2)));
			this.Add(new TextSearch("PO", "DeliverAddr3", Localizer.GetString(PurchaseOrderStringId.Code_DeliveryAddr3)));
			this.Add(new TextSearch("PO", "DeliverAddr4", Localizer.GetString(PurchaseOrderStringId.Code_DeliveryAddr4)));
			this.Add(new TextSearch("PO", "DeliverPhone1", Localizer.GetString(PurchaseOrderStringId.Code_DeliveryPhone)));
			this.Add(new TextSearch("PO", "DeliverFax1", Localizer.GetString(PurchaseOrderStringId.Code_DeliveryFax)));
			this.Add(new TextSearch("PO", "DeliverContact", Localizer.GetString(PurchaseOrderStringId.Code_DeliveryContact)));
			// NumberSearch is used for the amount and rate columns, from Total down to Tax.
			this.Add(new NumberSearch("PO", "Total", Localizer.GetString(PurchaseOrderStringId.Code_Total)));
			this.Add(new NumberSearch("PO", "Footer1Amt", Localizer.GetString(PurchaseOrderStringId.Code_Footer1Amount)));
			this.Add(new NumberSearch("PO", "Footer2Amt", Localizer.GetString(PurchaseOrderStringId.Code_Footer2Amount)));
			this.Add(new NumberSearch("PO", "Footer3Amt", Localizer.GetString(PurchaseOrderStringId.Code_Footer3Amount)));
			this.Add(new TextSearch("PO", "CurrencyCode", Localizer.GetString(PurchaseOrderStringId.Code_CurrencyCode)));
			this.Add(new NumberSearch("PO", "CurrencyRate", Localizer.GetString(PurchaseOrderStringId.Code_CurrencyRate)));
			this.Add(new NumberSearch("PO", "ToTaxCurrencyRate", Localizer.GetString(PurchaseOrderStringId.ToTaxCurrencyRate)));
			this.Add(new NumberSearch("PO", "NetTotal", Localizer.GetString(PurchaseOrderStringId.Code_NetTotal)));
			this.Add(new NumberSearch("PO", "LocalNetTotal", Localizer.GetString(PurchaseOrderStringId.Code_LocalNetTotal)));
			this.Add(new NumberSearch("PO", "Tax", Localizer.GetString(PurchaseOrderStringId.Code_Tax)));
			// Note is the only header column added as a MemoSearch; the others here are text,
			// number, filter or boolean entries.
			this.Add(new MemoSearch("PO", "Note", Localizer.GetString(PurchaseOrderStringId.Code_Note)));
			this.Add(new TextSearch("PO", "Remark1", Localizer.GetString(PurchaseOrderStringId.Code_Remark1)));
			this.Add(new TextSearch("PO", "Remark2", Localizer.GetString(PurchaseOrderStringId.Code_Remark2)));
			this.Add(new TextSearch("PO", "Remark3", Localizer.GetString(PurchaseOrderStringId.Code_Remark3)));
			this.Add(new TextSearch("PO", "Remark4", Localizer.GetString(PurchaseOrderStringId.Code_Remark4)));
			this.Add(new TextSearch("PO", "RefDocNo", Localizer.GetString(PurchaseOrderStringId.Code_RefDocNo)));
			this.Add(new TextSearch("PO", "PurchaseLocation", Localizer.GetString(PurchaseOrderStringId.Code_PurchaseLocation)));
			// The created and modified user columns share the User control type. The two
			// timestamps below use DateTime, whereas DocDate uses Date.
			this.Add(new Filter("PO", "CreatedUserID", Localizer.GetString(PurchaseOrderStringId.Code_CreatedUser), FilterControlType.User));
			this.Add(new Filter("PO", "LastModifiedUserID", Localizer.GetString(PurchaseOrderStringId.Code_LastModifiedUser), FilterControlType.User));
			this.Add(new Filter("PO", "CreatedTimeStamp", Localizer.GetString(PurchaseOrderStringId.Code_CreatedTimestamp), FilterControlType.DateTime));
			this.Add(new Filter("PO", "LastModified", Localizer.GetString(PurchaseOrderStringId.Code_LastModifiedTime), FilterControlType.DateTime));
			// The last three header entries are yes/no flags searched with BooleanSearch.
			this.Add(new BooleanSearch("PO", "Cancelled", Localizer.GetString(PurchaseOrderStringId.Code_CancelledDocument)));
			this.Add(new BooleanSearch("PO", "Transferable", Localizer.GetString(PurchaseOrderStringId.Code_TransferableDocument)));
			// This caption comes from PurchaseOrderColumnStringId, not PurchaseOrderStringId like
			// the other entries.
			this.Add(new BooleanSearch("PO", "CalcDiscountOnUnitPrice", Localizer.GetString(PurchaseOrderColumnStringId.CalcDiscountOnUnitPrice)));
			// Header user-defined fields are added for table "PO" under alias "PO". This call must
			// come before the detail heading below so these fields stay in the master group.
			new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "PO", "PO");

			// Second heading; everything added after it belongs to the detail-line group under
			// alias "B".
			this.Add(new SearchDecorator("", "", Localizer.GetString(PurchaseOrderStringId.Code_DetailSearchFields)));
			// Detail entries use alias "B" even though their table is named "PODTL" in the UDF
			// call at the end, so the table name and the alias are passed as separate arguments.
			this.Add(new Filter("B", "ItemCode", Localizer.GetString(PurchaseOrderStringId.Code_ItemCode), FilterControlType.Item));
			this.Add(new TextSearch("B", "Description", Localizer.GetString(PurchaseOrderStringId.Code_ItemDescription)));
			this.Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(PurchaseOrderStringId.Code_ItemFurtherDescription)));
			this.Add(new Filter("B", "Location", Localizer.GetString(PurchaseOrderStringId.Code_Location), FilterControlType.Location));
			this.Add(new Filter("B", "ProjNo", Localizer.GetString(PurchaseOrderStringId.Code_Project), FilterControlType.Project));
			this.Add(new Filter("B", "DeptNo", Localizer.GetString(PurchaseOrderStringId.Code_Department), FilterControlType.Department));
			this.Add(new TextSearch("B", "UOM", Localizer.GetString(PurchaseOrderStringId.Code_UOM)));
			this.Add(new NumberSearch("B", "Qty", Localizer.GetString(PurchaseOrderStringId.Code_Quantity)));
			this.Add(new NumberSearch("B", "UnitPrice", Localizer.GetString(PurchaseOrderStringId.Code_UnitCost)));
			this.Add(new NumberSearch("B", "SubTotal", Localizer.GetString(PurchaseOrderStringId.Code_SubTotal)));
			this.Add(new TextSearch("B", "TaxType", Localizer.GetString(PurchaseOrderStringId.Code_TaxType)));
			this.Add(new NumberSearch("B", "TaxRate", Localizer.GetString(PurchaseOrderStringId.Code_TaxRate)));
			// Same caption as the header Tax at the "PO" alias; the alias "B" is what separates
			// the two entries.
			this.Add(new NumberSearch("B", "Tax", Localizer.GetString(PurchaseOrderStringId.Code_Tax)));
			this.Add(new Filter("B", "DeliveryDate", Localizer.GetString(PurchaseOrderStringId.Code_DeliveryDate), FilterControlType.Date));
			// EstimatedDeliveryDate is offered as a free-text search, while DeliveryDate above
			// uses a Date filter.
			this.Add(new TextSearch("B", "EstimatedDeliveryDate", Localizer.GetString(PurchaseOrderStringId.Code_EstimatedDeliveryDate)));
			this.Add(new TextSearch("B", "Numbering", Localizer.GetString(PurchaseOrderStringId.Code_Numbering)));
			// Detail user-defined fields come from table "PODTL" and are bound to alias "B", so
			// they end the detail group.
			new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "PODTL", "B");
			#endregion
		}
	}
}
