/*
 * Carries a single switch, ShowProceedNewRefund, which starts out true.
 */
using CYDETOR.TelroNex.Document;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    public class FormAPRefundEditOption
    {
        public bool ShowProceedNewRefund { get; set; } = true;
    }
}
