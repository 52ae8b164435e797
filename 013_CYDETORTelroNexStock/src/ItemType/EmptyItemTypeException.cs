/*
 * Exception whose message is the localized text for the not-allowed empty item type, with no other
 * state or members.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.ItemType;

namespace CYDETOR.TelroNex.Stock.ItemType
{
    [Serializable]
    public class EmptyItemTypeException : StandardApplicationException
    {
        public EmptyItemTypeException()
            : base(Localizer.GetString(ItemTypeString.NotAllowedEmptyItemType)) { }
    }
}
