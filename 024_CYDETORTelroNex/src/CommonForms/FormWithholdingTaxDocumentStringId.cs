/*
 * Holds the two localizable validation messages of a withholding tax document form: one for a
 * missing tax code, one for a withholding total above the payment total.
 */
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using CYDETOR.TelroNex;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.CommonForms
{
    #region FormWithholdingTaxDocumentStringId
    [LocalizableString]
    public enum FormWithholdingTaxDocumentStringId
    {
        [DefaultString("Withholding Tax Code must be selected.")]
        WithholdingTaxCodeMustBeSelected,
        /// <summary>
        /// Takes two values in order; with 150 and 100 it reads "Total of withholding payment
        /// amount 150 cannot greater than total payment amount 100."
        /// </summary>
        [DefaultString("Total of withholding payment amount {0} cannot greater than total payment amount {1}.")]
        WithholdingAmtCannotGreaterThanPaymentAmt
        
    }
    #endregion
}
