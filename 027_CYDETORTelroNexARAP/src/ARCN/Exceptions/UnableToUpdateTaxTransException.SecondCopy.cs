using System;
using System.Runtime.Serialization;

using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARCN.Exceptions
{
 	/// <summary>
	/// Exception to be raised when update GST transaction record error.
	/// </summary>
	[Serializable]
	public class UnableToUpdateTaxTransException: AppException
	{
       	#region Constructor

		/// <summary>
		/// UnableToUpdateTaxTransException's constructor
		/// </summary>
		public UnableToUpdateTaxTransException() : base(Localizer.GetString(ARAPStringId.ErrorMessage_UnableToUpdateTaxTrans)) { }

		/// <summary>
		/// UnableToUpdateTaxTransException's constructor
		/// </summary>
		protected UnableToUpdateTaxTransException(SerializationInfo info, StreamingContext ctxt) : base (info, ctxt) {}
		#endregion
	}
}
