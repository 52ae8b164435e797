/*
 * Provides the localizable captions of a tax details form. Several labels start with a {0} slot
 * for a word placed in front, while the bill, business name, business registration and tariff
 * labels take no value.
 */
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using CYDETOR.TelroNex;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.CommonForms
{
    #region FormSetTaxDetailsStringId
    [LocalizableString]
    public enum FormSetTaxDetailsStringId
    {
        /// <summary>
        /// With "GST" substituted for {0} this reads "GST Detail"; the same substitution shapes
        /// PermitNo, ExportCountry, RefNo and TaxRegisterNo.
        /// </summary>
        [DefaultString("{0} Detail")]
        TaxDetail,
        [DefaultString("{0} Permit No. :")]
        PermitNo,
        [DefaultString("{0} Export Country :")]
        ExportCountry,
        [DefaultString("{0} Ref. No. :")]
        RefNo,
        [DefaultString("Bill No. :")]
        BillNo,
        [DefaultString("Business Reg. No. :")]
        TaxBRNo,
        [DefaultString("{0} Reg. No. :")]
        TaxRegisterNo,
        [DefaultString("Bill Date :")]
        TaxBillDate,
        [DefaultString("Business Name :")]
        TaxBName,
        [DefaultString("Tariff Code :")]
        TariffCode
    }
    #endregion
}
