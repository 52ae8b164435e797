/*
 * Declares two parallel text sets, one for the project multi-select and one for the department
 * multi-select, each with a count caption and an empty-selection error.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.FilterUI
{
    #region MultiSelectAllProjectsStringId
    [LocalizableString]
    public enum MultiSelectAllProjectsStringId
    {
        /// <summary>
        /// With 5 substituted for {0}, this reads "5 selected".
        /// </summary>
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion   
    
    #region MultiSelectAllDepartmentsStringId
    [LocalizableString]
    public enum MultiSelectAllDepartmentsStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion
}
