/*
 * Defines the item package errors raised while a document is validated. Each class derives from
 * StandardApplicationException and passes up a localized message. That message is built from an
 * ItemPackageStringId plus the package description or item code involved.
 * ItemPackageHelper.ValidateItemPackage throws all five of these types.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    [Serializable]
    public class ItemPackageExpiredException : StandardApplicationException
    {
        public ItemPackageExpiredException(string description)
            : base(Localizer.GetString(ItemPackageStringId.ErrorMessage_ItemPackageExpired, description))
        { }
    }

    [Serializable]
    public class ItemPackageNotFoundException : StandardApplicationException
    {
        public ItemPackageNotFoundException(string description)
            : base(Localizer.GetString(ItemPackageStringId.ErrorMessage_ItemPackageNotExist, description))
        { }
    }

    [Serializable]
    public class ItemPackageNoDetailsException : StandardApplicationException
    {
        public ItemPackageNoDetailsException(string description)
            : base(Localizer.GetString(ItemPackageStringId.ErrorMessage_ItemPackageNothingDetail, description))
        { }
    }

    [Serializable]
    public class ItemPackageOverLimitedQtyException : StandardApplicationException
    {
        /// <summary>
        /// The parameters arrive as limitedQty then soldQty, but the message arguments are passed
        /// as soldQty then limitedQty. The format string must expect that order.
        /// </summary>
        public ItemPackageOverLimitedQtyException(string description, decimal limitedQty, decimal soldQty)
            : base(Localizer.GetString(ItemPackageStringId.ErrorMessage_TotalSoldQtyGreaterThanLimitedQty, description, soldQty, limitedQty))
        { }
    }

    [Serializable]
    public class ItemPackageNotAllowNegativeQuantityException : StandardApplicationException
    {
        /// <summary>
        /// This error takes an item code rather than a description, because it is raised for a
        /// single package sub-detail row.
        /// </summary>
        public ItemPackageNotAllowNegativeQuantityException(string itemCode)
            : base(Localizer.GetString(ItemPackageStringId.ErrorMessage_ItemPackageNotAllowNegativeQuantity, itemCode))
        { }
    }
}
