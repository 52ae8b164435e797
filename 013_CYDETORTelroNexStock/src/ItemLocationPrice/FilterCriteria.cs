/*
 * Holds the item-code and location filters that ItemLocationPriceSQL.LoadData adds to its search
 * criteria for the display rows and for the location columns.
 */
namespace CYDETOR.TelroNex.Stock.ItemLocationPrice {
  using CYDETOR.TelroNex.SearchFilter;

  public class FilterCriteria {
    Filter myItemFilter;
    Filter myLocationFilter;

    public FilterCriteria() {
      myItemFilter = new Filter("i", "ItemCode");
      myLocationFilter = new Filter("i", "Location");
    }

    public Filter ItemFilter { get { return myItemFilter; } set { myItemFilter = value; } }
    public Filter LocationFilter { get { return myLocationFilter; } set { myLocationFilter = value; } }
  }
}
