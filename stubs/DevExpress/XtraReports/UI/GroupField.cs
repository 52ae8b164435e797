// Stand-in for DevExpress GroupField: a data field a group header groups by.
namespace DevExpress.XtraReports.UI
{
    public class GroupField
    {
        public GroupField() : this(string.Empty) { }

        public GroupField(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; set; }
    }
}
