/*
 * Signals that an AP payment record could not be found, carrying whatever message the caller
 * passes. The protected constructor lets serialization rebuild the exception from
 * SerializationInfo.
 */
using System;
using CYDETOR.Localization;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.ARAP.APPayment.Exceptions
{
    [Serializable]
    public class APPaymentRecordNotFoundException : StandardApplicationException
    {
        public APPaymentRecordNotFoundException(string errmsg) : base(errmsg)
        {

        }

        protected APPaymentRecordNotFoundException(SerializationInfo info , 
                                                   StreamingContext ctxt) : base(info, ctxt)
        {

        }     
    }
	
}
