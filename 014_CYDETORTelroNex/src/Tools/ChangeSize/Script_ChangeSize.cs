/*
 * Holds two localizable enums for resizing user-defined data types. The first lists the type names
 * by themselves, and the second holds the texts that report a size change.
 */
#region Using Clause
using CYDETOR.Localization;
#endregion Using Clause

namespace CYDETOR.TelroNex.Tools.ChangeSize
{
    /// <summary>
    /// Each member's default text is the same as the member's own name, so the text is the exact
    /// UDDT name.
    /// </summary>
    [LocalizableString]
    public enum ChangeSizeUserDefinedDataTypeName
    {
        /// <summary>
        /// d_AccNo
        /// </summary>
        [DefaultString("d_AccNo")]
        d_AccNo,

        /// <summary>
        /// d_AreaCode
        /// </summary>
        [DefaultString("d_AreaCode")]
        d_AreaCode,

        /// <summary>
        /// d_Dept
        /// </summary>
        [DefaultString("d_Dept")]
        d_Dept,

        /// <summary>
        /// d_ItemCode
        /// </summary>
        [DefaultString("d_ItemCode")]
        d_ItemCode,

        /// <summary>
        /// d_ItemGroup
        /// </summary>
        [DefaultString("d_ItemGroup")]
        d_ItemGroup,

        /// <summary>
        /// d_ItemType
        /// </summary>
        [DefaultString("d_ItemType")]
        d_ItemType,

        /// <summary>
        /// d_Location
        /// </summary>
        [DefaultString("d_Location")]
        d_Location,

        /// <summary>
        /// d_Project
        /// </summary>
        [DefaultString("d_Project")]
        d_Project,

        /// <summary>
        /// d_UOM
        /// </summary>
        [DefaultString("d_UOM")]
        d_UOM
    }

    [LocalizableString]
    public enum ChangeSizeStringId
    {

        /// <summary>
        /// {1} and {2} read as the old and new sizes, after the leading {0}.
        /// </summary>
        [DefaultString("{0} Size: {1} to {2}")]
        ChangeUDDTSizeAuditTrailMsg,

        /// <summary>
        /// {0} is the UDDT name, e.g. d_ItemCode, and {1} and {2} give the sizes before and after.
        /// </summary>
        [DefaultString("Change UDDT ({0}) Size: From {1} to {2}")]
        ChangeUDDTSize,
    }
}
