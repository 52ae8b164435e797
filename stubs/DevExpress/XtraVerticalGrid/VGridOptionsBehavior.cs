// Stand-in for DevExpress VGridOptionsBehavior: whether a vertical grid's cells can be edited.
namespace DevExpress.XtraVerticalGrid
{
    public class VGridOptionsBehavior
    {
        public VGridOptionsBehavior()
        {
            Editable = true;
        }

        public bool Editable { get; set; }
    }
}
