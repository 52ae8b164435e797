/*
 * Declares two serializable application exceptions. Each one looks up its message through
 * Localizer.GetString when it is created, using a key from ChangeItemUOMRateString, so the text
 * follows the active localization. Neither public constructor takes arguments, so a caller cannot
 * add detail to the message.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    #region Exception
    [global::System.Serializable]
    public class NegativeOrZeroRateException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// The localized text is fetched when the exception is constructed and passed to the base
        /// class as its message.
        /// </summary>
        public NegativeOrZeroRateException()
            : base(Localizer.GetString(ChangeItemUOMRateString.ErrorNegativeOrZeroRate))
        { }

        /// <summary>
        /// Lets the runtime rebuild a [Serializable] instance; both values go straight to the base,
        /// since this class holds no fields of its own.
        /// </summary>
        protected NegativeOrZeroRateException(
          global::System.Runtime.Serialization.SerializationInfo info,
          global::System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt) { }
    }

    [global::System.Serializable]
    public class DecimalValueQtyInUOMConvDTLException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Same pattern as above, but the message comes from the ErrorDecimalValueQtyInUOMConvDTL
        /// key.
        /// </summary>
        public DecimalValueQtyInUOMConvDTLException()
            : base(Localizer.GetString(ChangeItemUOMRateString.ErrorDecimalValueQtyInUOMConvDTL))
        { }

        protected DecimalValueQtyInUOMConvDTLException(
          global::System.Runtime.Serialization.SerializationInfo info,
          global::System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt) { }
    }
    #endregion
}
