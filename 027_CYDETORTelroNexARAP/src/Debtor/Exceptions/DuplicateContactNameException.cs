/*
 * Defines a serializable exception for a duplicate contact name, whose message Localizer builds
 * from the DebtorString.DuplicateContactName key and the name.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Debtor.Exceptions
{
    [Serializable]
    public class DuplicateContactNameException : StandardApplicationException
    {
        private string myContactName;

        public string ContactName
        {
            get { return myContactName; }
        }

        public DuplicateContactNameException(string contactName) : base(Localizer.GetString(DebtorString.DuplicateContactName, contactName))
        {
            // Only this constructor sets the field, and ContactName returns it so handlers can
            // tell which name clashed without parsing the localized message.
            myContactName = contactName;
        }

        protected DuplicateContactNameException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }
}
