/*
 * An exception for a race saved with a blank key. Its message comes from the localized empty-race
 * string, and the second constructor rebuilds it from serialized data.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.GeneralMaint.RaceMaintenance
{
	[Serializable()]
	public class EmptyRaceException : StandardApplicationException
	{
		/// <summary> Constructor </summary>
		public EmptyRaceException()
			: base(Localizer.GetString(GeneralMaintStringId.ErrorEmptyRace))
		{
		}
		/// <summary> For Remote Access (Serialization) </summary>
		public EmptyRaceException(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}
	}
}
