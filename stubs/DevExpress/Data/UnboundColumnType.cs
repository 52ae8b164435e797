// Stand-in for DevExpress UnboundColumnType: the value type of a grid column not bound to a data field.
namespace DevExpress.Data
{
    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }
}
