/*
 * Exception raised for an empty withholding tax code, carrying a localized message and supporting
 * serialization.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.WithholdingTax
{
	[Serializable]
	public class EmptyWithholdingTaxException : TelroNex.ContextException.StandardApplicationException
	{
		/// <summary>
		/// The message is looked up when the exception is created.
		/// </summary>
		public EmptyWithholdingTaxException() :
			base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyWithholdingTaxCode))
		{

		}

		/// <summary>
		/// Rebuilds the exception from serialized data by passing it to the base class.
		/// </summary>
		protected EmptyWithholdingTaxException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
        {

        }
    }
}
