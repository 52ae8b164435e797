/*
 * Defines four serializable AppException types. Three pass their base a message fetched from
 * Localizer by a string id, so the text follows the current localization. SilentException passes
 * no message at all.
 */
using System;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Exceptions
{
    [Serializable]
    public class SilentException : AppException
    {
        /// <summary>
        /// Calls the parameterless base constructor, so no localized message is looked up.
        /// </summary>
        public SilentException()
        {
        }
    }

    [Serializable]
    public class DuplicateDocumentNoException : AppException
    {
        public DuplicateDocumentNoException()
            : base(Localizer.GetString(BaseStringId.ErrorDuplicateDocumentNo))
        {
        }
    }

    [Serializable]
    public class NullRCHQDateException : AppException
    {
        public NullRCHQDateException()
            : base(Localizer.GetString(BaseStringId.ErrorNullRCHQDate))
        {
        }
    }

    [Serializable]
    public class RCHQDateEarlierThanDocDateException : AppException
    {
        public RCHQDateEarlierThanDocDateException()
            : base(Localizer.GetString(BaseStringId.ErrorRCHQDateEarlierThanDocDate))
        {
        }
    }
}
