/*
 * Localizable texts for report tag functions: captions for system, user and default reports,
 * errors for unknown or misapplied tag functions, syntax help for GetSingleValue and
 * ExecuteScalar, and checks on SubTotal controls and data bindings.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Report
{
    [LocalizableString]
    internal enum TelroNexReportStringId
    {
        [DefaultString("System")]
        System,

        [DefaultString("User")]
        User,

        [DefaultString("Default")]
        Default,

        [DefaultString("Unknown Tag function {0}. For detail, please refer to http://support.example/?p=26.")]
        UnknownTagFunction,

        /// <summary>
        /// {0} names what must be applied to a Label control.
        /// </summary>
        [DefaultString("{0} should apply to a Label control.")]
        ApplyToLabelControl,

        [DefaultString("The syntax of GetSingleValue is @GetSingleValue:TableName:ColumnName:FormatType or FormatString:SQL Where Clause:zero or more parameters separated by colon.\n\nFor example: @GetSingleValue:Debtor:EmailAddress:AccNo=?::DebtorCode\n\nThe above example will query the Debtor table for EmailAddress column for AccNo equals to variable DebtorCode in this report.")]
        GetSingleValueSyntax,

        [DefaultString("The syntax of ExecuteScalar is @ExecuteScalar:SQL Statement:FormatType or FormatString:SQL Where Clause:zero or more parameters separated by colon.\n\nFor example: @ExecuteScalar:SELECT EmailAddress FROM Debtor WHERE AccNo=?::DebtorCode\n\nThe above example will query the Debtor table for EmailAddress column for AccNo equals to variable DebtorCode in this report.")]
        ExecuteScalarSyntax,

        [DefaultString("Unable to find SubTotal control from Control Name={0}")]
        UnableToFindSubTotalControlFromControlName,

        /// <summary>
        /// {0} is the data member searched and {1} the property name.
        /// </summary>
        [DefaultString("Unable to find SubTotal control from DataMember={0} or DataMember=Master.MasterDetailRelation.SG_SubTotal, propertyName={1}")]
        UnableToFindSubTotalControlFromDataMember,

        /// <summary>
        /// {0} takes the control name and {1} the function applied to it.
        /// </summary>
        [DefaultString("The Tag of Control {0} which has applied {1} function does not apply data binding, usually it should bind to Master.DocNo.")]
        GeneralNoDataBinding,

        [DefaultString("The Text of Label {0} which has applied {1} function does not apply data binding.")]
        LabelTextNoDataBinding
    }
}
