/*
 * Declares two delegate signatures: one takes a long parent detail key and returns a long, the
 * other receives a FormControlUtil.
 */
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.CommonForms
{
    #region AddWithholdingTaxCodeEventHandler
    public delegate long AddWithholdingTaxCodeEventHandler(long parentDtlKey);
    #endregion

    #region InitFormControlDelegate
    public delegate void InitFormControlDelegate(FormControlUtil util);
    #endregion
}
