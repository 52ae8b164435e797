/*
 * Three-way choice for the active filter. All is zero and so is the default value.
 */
namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    public enum IncludeActive
    {
        All,
        Yes,
        No
    }
}
