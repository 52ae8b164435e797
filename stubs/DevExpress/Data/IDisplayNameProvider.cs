// Stand-in for DevExpress IDisplayNameProvider: gives friendly names for a data source and its fields (report designers show them).
namespace DevExpress.Data
{
    public interface IDisplayNameProvider
    {
        string GetDataSourceDisplayName();
        string GetFieldDisplayName(string[] fieldAccessors);
    }
}
