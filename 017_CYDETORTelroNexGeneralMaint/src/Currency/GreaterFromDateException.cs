/*
 * Serializable application exception with a localized message, which can be rebuilt from
 * serialized data.
 */
using System;
using System.Runtime.Serialization;

using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Currency
{
	[Serializable()]
	public class GreaterFromDateException : StandardApplicationException
	{
        /// <summary>
        /// Unlike EmptyCurrRateException, the message is looked up through a CurrRateString entry
        /// rather than a GeneralMaintStringId one.
        /// </summary>
        public GreaterFromDateException() : base(Localizer.GetString(CurrRateString.ErrorGreaterFromDate))
		{
        }

        protected GreaterFromDateException(SerializationInfo info, StreamingContext ctxt) :
            base(info, ctxt)
        {
        }
    }
}
