/*
 * Localizable messages for copying data between account books: three validation errors, a success
 * notice and five plain labels.
 */
using System;
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Studio
{
    #region CopyDataFormStringId

    [LocalizableString]
    public enum CopyDataFormStringId
    {
        [DefaultString("You should choose at least one of the Copy Options.")]
        ErrorMessage_ChooseCopyOptions,
        [DefaultString("You should choose an Account Book to copy from.")]
        ErrorMessage_ChooseAccountBook,
        /// <summary>
        /// Covers the case where the chosen source and target book are the same; none of the
        /// validation messages take arguments.
        /// </summary>
        [DefaultString("You cannot copy from same account book.")]
        ErrorMessage_UnableCopySameAccountBook,
        [DefaultString("Copy successful.")]
        ShowMessage_CopySuccessful,
        [DefaultString("Company Name")]
        CompanyName,
        [DefaultString("Remark")]
        Remark,
        [DefaultString("Version")]
        Version,
        [DefaultString("Server")]
        Server,
        [DefaultString("Database Name")]
        DatabaseName,
    }

    #endregion // CopyDataFormStringId
}
