using System;
using System.Runtime.Serialization;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.PriceCategory
{
	/// <summary>
	/// Exception represent for Price Category contain no any record.
	/// </summary>
	[Serializable] 
	public class EmptyPriceCategoryException : ContextException.StandardApplicationException
	{
		/// <summary>
		/// Initialize a new <see cref="EmptyPriceCategoryException"/>
		/// </summary>
		public EmptyPriceCategoryException() : base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyPriceCategory))
		{
		}

		/// <summary>
		/// Initialize a new <see cref="EmptyPriceCategoryException"/> from a serialized stream.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ctxt"></param>
		protected EmptyPriceCategoryException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{}
	}
}
