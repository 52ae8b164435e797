/*
 * Defines an AppException with no arguments whose message is fetched through Localizer from one
 * fixed invoicing string id.
 */
using System;
using System.Text;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [Serializable]
    public class GSTOnDeliveryOrderNotAllowToCancelException : AppException
    {
        /// <summary>
        /// Callers pass nothing, because the base message is always resolved from that string id.
        /// </summary>
        public GSTOnDeliveryOrderNotAllowToCancelException()
            : base(Localizer.GetString(InvoicingStringId.ErrorMessage_UnableCancelCauseGSTOnDeliveryOrder))
        {
        }
    }
}
