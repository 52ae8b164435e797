/*
 * Criteria for the bulk BOM cost update: three filters with localized captions on the ItemCode,
 * ItemGroup and ItemType columns of alias A, plus the cost method to use. The constructor creates
 * the filters and exposes them read-only; only the method can be reassigned.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.Item
{
	[Serializable()]
	public class UpdateItemBOMCostCriteria : CYDETOR.TelroNex.CustomSetting
	{
		private Filter myItemCodeFilter ;
		private Filter myItemGroupFilter ;
		private Filter myItemTypeFilter  ;

		private UpdateItemBOMCostMethod myUpdateItemBOMCostMethod ;

		public Filter ItemCodeFilter{get{return myItemCodeFilter;}}
		public Filter ItemGroupFilter{get{return myItemGroupFilter;}}
		public Filter ItemTypeFilter{get{return myItemTypeFilter;}}
		
		public UpdateItemBOMCostMethod UpdateItemBOMCostMethod
		{
			get {return myUpdateItemBOMCostMethod ;}
			set {myUpdateItemBOMCostMethod = value ;}
			
		}

		public UpdateItemBOMCostCriteria() : base ()
		{			
			myItemCodeFilter = new Filter("A", "ItemCode",CYDETOR.Localization.Localizer.GetString(ItemPrintingCriteriaStringId.ItemCode), FilterControlType.Item);
			myItemGroupFilter = new Filter("A", "ItemGroup", CYDETOR.Localization.Localizer.GetString(ItemPrintingCriteriaStringId.ItemGroup), FilterControlType.ItemGroup);
			myItemTypeFilter = new Filter("A", "ItemType", CYDETOR.Localization.Localizer.GetString(ItemPrintingCriteriaStringId.ItemType), FilterControlType.ItemType);			
			
			// New criteria default to the standard-cost method.
			myUpdateItemBOMCostMethod = UpdateItemBOMCostMethod.StandardCost;
		}
	}
}
