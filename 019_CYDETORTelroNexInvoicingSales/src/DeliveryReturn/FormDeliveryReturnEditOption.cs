/*
 * Holds one edit-form option, ShowProceedNewDeliveryReturn, which defaults to true.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    public class FormDeliveryReturnEditOption
    {
        public Boolean ShowProceedNewDeliveryReturn { get; set; } = true;
    }
}
