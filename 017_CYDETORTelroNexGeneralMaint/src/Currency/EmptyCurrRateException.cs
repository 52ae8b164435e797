/*
 * Serializable application exception with a localized message, which can be rebuilt from
 * serialized data.
 */
using System;
using System.Runtime.Serialization;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Currency
{
	[Serializable()]
	public class EmptyCurrRateException : StandardApplicationException
	{
        /// <summary>
        /// The message text is fetched from Localizer with a GeneralMaintStringId entry each time
        /// an instance is created.
        /// </summary>
        public EmptyCurrRateException() : base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyCurrencyCode))
		{
        }

        protected EmptyCurrRateException(SerializationInfo info, StreamingContext ctxt) :
            base(info, ctxt)
        {
        }
    }
}
