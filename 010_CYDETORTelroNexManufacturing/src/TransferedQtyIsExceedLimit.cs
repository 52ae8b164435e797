/*
 * An application exception whose message is the localized text for the
 * quantity-transferred-exceeds-limit error, built with no arguments.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;


namespace CYDETOR.TelroNex.Manufacturing
{    
    [Serializable()]
    public class TransferedQtyIsExceedLimit : StandardApplicationException
    {
        public TransferedQtyIsExceedLimit()
            : base(Localizer.GetString(HelperStringId.ErrorMessage_QuantityTransferedExceedLimit))
        {

        }
    }

}
