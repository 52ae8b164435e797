/*
 * Declares the journal entry delegate types for after-save notification, action checks and tax
 * code confirmations, along with the enumeration of window modes (New, View, Edit), where New is 0
 * and the default.
 */
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Utils;
using System.Data;

using CYDETOR.Application;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    /// <summary>
    /// 儲存後觸發的事件
    /// </summary>
    public delegate void AfterSaveEventHandler(JournalEntryEventArgs e);

    /// <summary>
    /// 檢查視窗是否允許的事件
    /// </summary>
    /// <param name="sourceType">交易類型</param>
    /// <param name="action">權限類型</param>
    public delegate void CheckForActionDelegate(string sourceType, string action);

    /// <summary>
    /// Same signature as the cash book delegate of this name, but a separate type in another
    /// namespace: an instance of one cannot be assigned to the other, though a method group
    /// converts to either.
    /// </summary>
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(string accNo, string taxCode, bool isCapitalGoodsTaxCode);

    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

    /// <summary>
    /// 當驗證到稅務交易資料是不正確將會觸發的事件
    /// </summary>
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, CYDETOR.TelroNex.Tax.TaxTransSeverity taxTransSeverity);

    /// <summary>
    /// 視窗狀態列舉
    /// </summary>
    public enum JournalEntryAction
    {
        New,
        View,
        Edit
    }
}
