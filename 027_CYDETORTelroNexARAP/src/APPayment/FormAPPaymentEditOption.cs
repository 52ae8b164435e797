/*
 * Holds options for the AP payment edit form; proceeding to a new payment is shown by default.
 */
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ARAP.APPayment {
    public class FormAPPaymentEditOption {
        public bool ShowProceedNewPayment { get; set; } = true;
    }
}
