/*
 * Declares the callback type that starts an inquiry for an item code.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Stock.ItemInquiry
{
    public delegate void InquireItemDelegate(string itemCode);
}
