/*
 * An option object with one settable flag, ShowProceedNewDeliveryOrder, which the constructor sets
 * to true, so it stays on unless a caller clears it.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    public class FormDeliveryOrderEditOption
    {
        #region Properties

        public bool ShowProceedNewDeliveryOrder
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        public FormDeliveryOrderEditOption()
        {
            ShowProceedNewDeliveryOrder = true;
        }

        #endregion
    }
}
