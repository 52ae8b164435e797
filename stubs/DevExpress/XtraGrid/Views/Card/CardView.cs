// Stand-in for DevExpress CardView: a column view showing each row as a card (data work is ColumnView's; cards are not painted).
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardView : ColumnView
    {
        public CardView() { }

        public CardView(GridControl grid) : this()
        {
            GridControl = grid;
        }
    }
}
