/*
 * Holds keyword text for each item field, named to match the SearchBy switches of
 * ItemSearchCriteria, plus Filter objects for item group and item type. It is passed with the
 * criteria to GoogleLikeSearchItem. Every property is a plain get and set with no checks.
 */
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.Item
{
	public class ItemSearchKeyword
	{
		/// <summary>
		/// The strings start as null, and nothing here turns null into an empty string.
		/// </summary>
		private string myItemCode;
		private string myItemGroup;
		private string myItemType;
		private string myDescription;
		private string myDesc2;
		private string myUDF;
		private string myNote;
		private string myFurtherDescription;
		private string myCustomerSupplierItemCode;
		private string myBarCode;
		private string mySubCode;

		/// <summary>
		/// These Filter values are kept apart from the plain ItemGroup and ItemType keyword
		/// strings.
		/// </summary>
		private Filter myItemGroupFilter;
		private Filter myItemTypeFilter;


		public string ItemCode
		{
			get { return myItemCode; }
			set { myItemCode = value; }
		}

		public string ItemGroup
		{
			get { return myItemGroup; }
			set { myItemGroup = value; }
		}

		public string ItemType
		{
			get { return myItemType; }
			set { myItemType = value; }
		}

		public string Description
		{
			get { return myDescription; }
			set { myDescription = value; }
		}

		public string Desc2
		{
			get { return myDesc2; }
			set { myDesc2 = value; }
		}

		public string UDF
		{
			get { return myUDF; }
			set { myUDF = value; }
		}

		public string Note
		{
			get { return myNote; }
			set { myNote = value; }
		}

		public string FurtherDescription
		{
			get { return myFurtherDescription; }
			set { myFurtherDescription = value; }
		}

		public string CustomerSupplierItemCode
		{
			get { return myCustomerSupplierItemCode; }
			set { myCustomerSupplierItemCode = value; }
		}

		public string BarCode
		{
			get { return myBarCode; }
			set { myBarCode = value; }
		}

		public string SubCode
		{
			get { return mySubCode; }
			set { mySubCode = value; }
		}

		public Filter ItemGroupFilter
		{
			get { return myItemGroupFilter; }
			set { myItemGroupFilter = value; }
		}

		public Filter ItemTypeFilter
		{
			get { return myItemTypeFilter; }
			set { myItemTypeFilter = value; }
		}
	}
}
