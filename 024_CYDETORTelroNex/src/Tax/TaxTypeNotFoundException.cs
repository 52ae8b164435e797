using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tax
{
	/// <summary>
	/// A tax type code that the book does not have (TaxType.GetTaxTypeRate and the like).
	/// </summary>
	[global::System.Serializable]
	public class TaxTypeNotFoundException : CYDETOR.TelroNex.ContextException.StandardApplicationException
	{
		public TaxTypeNotFoundException(string taxType) : base(Localizer.GetString(TaxTypeStringId.TaxTypeNotFound, taxType)) { }
		protected TaxTypeNotFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }
	}
}
