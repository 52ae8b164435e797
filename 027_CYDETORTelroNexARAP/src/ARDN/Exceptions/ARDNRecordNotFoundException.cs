/*
 * Defines a serializable exception derived from StandardApplicationException that carries a
 * message supplied by the caller rather than one looked up through Localizer.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.ARAP.ARDN.Exceptions {
	[Serializable]
	public class ARDNRecordNotFoundException :StandardApplicationException {
		public ARDNRecordNotFoundException(string errmsg):base(errmsg){}
		protected ARDNRecordNotFoundException(SerializationInfo info, StreamingContext ctxt):base(info, ctxt){}
	}
}
