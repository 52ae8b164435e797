// Stand-in for DevExpress RepositoryItemCalcEdit: settings of a calculator editor holding a decimal value.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCalcEdit : RepositoryItemPopupBase
    {
        /// <summary>Digits kept after the decimal point when a value is entered.</summary>
        public int Precision { get; set; } = 6;

        public override BaseEdit CreateEditor()
        {
            CalcEdit edit = new CalcEdit();
            edit.Properties.Assign(this);
            return edit;
        }
    }
}
