/*
 * Declares one serializable application exception. Its fixed message is looked up through
 * Localizer.GetString with the ChangeSerialNumberString.ErrorEmptySerialNoTransTable key each time
 * an instance is created.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;

using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.Application;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Document;

using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.CommonAccounting;
using System.Management;
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    #region Exception
    [global::System.Serializable]
    public class EmptySerialNoTransTableException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        /// <summary>
        /// Takes no arguments, so every instance carries the same localized text.
        /// </summary>
        public EmptySerialNoTransTableException()
            : base(Localizer.GetString(ChangeSerialNumberString.ErrorEmptySerialNoTransTable))
        { }

        /// <summary>
        /// The deserialization path for [Serializable]; it passes both values to the base
        /// unchanged.
        /// </summary>
        protected EmptySerialNoTransTableException(
          global::System.Runtime.Serialization.SerializationInfo info,
          global::System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt) { }
    }
    #endregion
}
