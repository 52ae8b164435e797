/*
 * Exception raised for a deleted detail item, with its message looked up once, at construction,
 * under the invoicing string id.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    using System;
    using System.Runtime.Serialization;
    using CYDETOR.Application;
    using CYDETOR.Localization;

    [Serializable]
    public class DetailItemDeletedException : AppException
    {
        public DetailItemDeletedException()
            : base(Localizer.GetString(InvoicingStringId.DetailItemDeleted))
        { }

        /// <summary>
        /// Deserialization constructor, needed so the [Serializable] exception can be rebuilt from
        /// serialized data.
        /// </summary>
        protected DetailItemDeletedException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        { }
    }
}
