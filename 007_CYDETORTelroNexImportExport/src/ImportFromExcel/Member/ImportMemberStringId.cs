/*
 * Lists the error, confirmation and caption texts of the member import, each with its default
 * English text for localization.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Member
{
    [LocalizableString]
    public enum ImportMemberStringId
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, so inserting or reordering one
        /// shifts the numbers of those after it.
        /// </summary>
        [DefaultString("MemberNo column not exist.")] ErrorMessage_MemberNoColumnNotExist,
        [DefaultString("MemberType column not exist.")] ErrorMessage_MemberTypeColumnNotExist,
        [DefaultString("Debtor not exist.")]ErrorMessage_DebtorNotExist,
        [DefaultString("Race not exist.")] ErrorMessage_RaceNotExist,
        [DefaultString("Area not exist.")] ErrorMessage_AreaNotExist,	
        [DefaultString("Member Type not exist.")]ErrorMessage_MemberTypeNotExist,
        /// <summary>
        /// Each of the two confirm texts holds one {0} placeholder and needs one format argument.
        /// </summary>
        [DefaultString("Do you want to create debtor: {0}")]ConfirmMessage_CreateDebtor,
        [DefaultString("Do you want to create area: {0}")]ConfirmMessage_CreateArea,
        [DefaultString("Create Debtor")]ShowMessage_CreateDebtor,
        [DefaultString("Create Area")]ShowMessage_CreateArea,
    }

}
