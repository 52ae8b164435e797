/*
 * Declares a serializable application exception that carries the localized
 * DifferentFromLocationAndToLocation string as its message.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockTransfer {
    /// <summary>
    /// SameFromLocationAndToLocationException
    /// </summary>
    [Serializable]
    public class SameFromLocationAndToLocationException : StandardApplicationException {
        /// <summary>
        /// The message is looked up once, when the exception is constructed, not later when it is
        /// thrown or shown.
        /// </summary>
        public SameFromLocationAndToLocationException() : base(Localizer.GetString(StockTransferString.DifferentFromLocationAndToLocation)) { }

    }
}
