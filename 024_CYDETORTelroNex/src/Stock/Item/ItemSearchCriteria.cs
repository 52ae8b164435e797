/*
 * A settings object for the keyword search over items. Boolean switches pick which item fields the
 * keyword is matched against, and YesNoOption and BOMOption values filter on item flags.
 * GoogleLikeSearchItem takes it together with an ItemSearchKeyword and hands both to BuildItemSql.
 * No property checks its value or depends on any other.
 */
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.Item
{
	public class ItemSearchCriteria
	{
		/// <summary>
		/// A new instance has every SearchBy flag set to false, so the caller turns on the fields
		/// it wants searched.
		/// </summary>
		private bool mySearchByItemCode;
		private bool mySearchByItemGroup;
		private bool mySearchByItemType;
		private bool mySearchByDescription;
		private bool mySearchByDesc2;
		private bool mySearchByUDF;
		private bool mySearchByNote;
		private bool mySearchByFurtherDescription;
		/// <summary>
		/// This switch, and the bar code and sub code switches, match properties of the same name
		/// in ItemSearchKeyword.
		/// </summary>
		private bool mySearchByCustomerSupplierItemCode;
		private bool mySearchByBarCode;
		private bool mySearchBySubCode;
		/// <summary>
		/// Until they are set, the option fields hold the zero value of their enum types.
		/// </summary>
		private YesNoOption myStockControlOption;
		private YesNoOption myIsActiveOption;
		private YesNoOption myHasBatchNoOption;
		private YesNoOption myHasSerialNoOption;
		private BOMOption myBOMOption;

		/// <summary>
		/// Each SearchBy property is a plain get and set over its field, with no side effects.
		/// </summary>
		public bool SearchByItemCode
		{
			get { return mySearchByItemCode; }
			set { mySearchByItemCode = value; }
		}

		public bool SearchByItemGroup
		{
			get { return mySearchByItemGroup; }
			set { mySearchByItemGroup = value; }
		}

		public bool SearchByItemType
		{
			get { return mySearchByItemType; }
			set { mySearchByItemType = value; }
		}

		public bool SearchByDescription
		{
			get { return mySearchByDescription; }
			set { mySearchByDescription = value; }
		}

		public bool SearchByDesc2
		{
            get { return mySearchByDesc2; }
            set { mySearchByDesc2 = value; }
        }

		public bool SearchByUDF
		{
			get { return mySearchByUDF; }
			set { mySearchByUDF = value; }
		}

		public bool SearchByNote
		{
			get { return mySearchByNote; }
			set { mySearchByNote = value; }
		}

		public bool SearchByFurtherDescription
		{
			get { return mySearchByFurtherDescription; }
			set { mySearchByFurtherDescription = value; }
		}

		public bool SearchByCustomerSupplierItemCode
		{
			get { return mySearchByCustomerSupplierItemCode; }
			set { mySearchByCustomerSupplierItemCode = value; }
		}

		public bool SearchByBarCode
		{
			get { return mySearchByBarCode; }
			set { mySearchByBarCode = value; }
		}

		public bool SearchBySubCode
		{
			get { return mySearchBySubCode; }
			set { mySearchBySubCode = value; }
		}

		public YesNoOption StockControlOption
		{
			get { return myStockControlOption; }
			set { myStockControlOption = value; }
		}

		public YesNoOption IsActiveOption
		{
			get { return myIsActiveOption; }
			set { myIsActiveOption = value; }
		}

		public YesNoOption HasBatchNoOption
		{
			get { return myHasBatchNoOption; }
			set { myHasBatchNoOption = value; }
		}

		public YesNoOption HasSerialNoOption
		{
			get { return myHasSerialNoOption; }
			set { myHasSerialNoOption = value; }
		}

		public BOMOption BOMOption
		{
			get { return myBOMOption; }
			set { myBOMOption = value; }
		}
	}
}
