using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
	public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm {
    }
}
