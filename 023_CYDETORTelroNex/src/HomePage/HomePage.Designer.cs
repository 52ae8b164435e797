using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.HomePage;
using System.Web;

namespace CYDETOR.TelroNex.HomePage {
    public delegate void Execute(string title);

    public enum MainGroup {
        Home,
        Customer,
        Supplier,
        Stock,
        BankingGL,
        MyFavorite
    }
}
