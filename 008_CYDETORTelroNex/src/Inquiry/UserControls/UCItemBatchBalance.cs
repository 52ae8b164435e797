/*
 * Shows the batch balances of one item in a read-only grid. Initialize loads the user's saved
 * setting and creates ItemBatchBalance. Reload then queries by item code, using the setting's
 * expired-batch and multi-UOM choices, and binds the result table's DefaultView. Nothing loads
 * until Initialize has run.
 */
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    [LocalizableString]
    public enum UCItemBatchBalanceStringId
    {
        [DefaultString("No ItemCode provided.")]
        ShowMessage_NoItemCode,
        [DefaultString("ItemCode is {0}.")]
        ShowMessage_ItemCode
    }

    /// <summary>
    /// The inquiry page of an item's batches and their balance (ItemBatchBalance), with or
    /// without expired batches and per UOM as InstantItemBatchBalanceSetting keeps it.
    /// </summary>
    public class UCItemBatchBalance : XtraUserControl
    {
        /// <summary>
        /// Read once in Initialize. A missing file, or one that is not an
        /// InstantItemBatchBalanceSetting, falls back to a new default setting.
        /// </summary>
        private const string SettingFileName = "InstantItemBatchBalanceSetting.setting";
        private readonly GridControl myGrid = new GridControl();
        private readonly GridView myView = new GridView();
        private DBSetting myDBSetting;
        private ItemBatchBalance myItemBatchBalance;
        private InstantItemBatchBalanceSetting mySetting;
        /// <summary>
        /// Starts empty, so the first Reload with a real item code always queries.
        /// </summary>
        private string myItemCode = string.Empty;

        public UCItemBatchBalance()
        {
            myGrid.MainView = myView;
            myGrid.ViewCollection.Add(myView);
            myGrid.Dock = DockStyle.Fill;
            myView.OptionsBehavior.Editable = false;
            Controls.Add(myGrid);
        }

        public string ToolTipInfo
        {
            get
            {
                return myItemCode.Length == 0
                    ? Localizer.GetString(UCItemBatchBalanceStringId.ShowMessage_NoItemCode)
                    : Localizer.GetString(UCItemBatchBalanceStringId.ShowMessage_ItemCode, myItemCode);
            }
        }

        /// <summary>
        /// Reload does nothing until this is true.
        /// </summary>
        public bool IsInitialize
        {
            get { return myItemBatchBalance != null; }
        }

        public void Initialize(DBSetting dbSetting, string itemCode)
        {
            myDBSetting = dbSetting;
            mySetting = PersistenceUtil.LoadUserSetting(SettingFileName) as InstantItemBatchBalanceSetting ?? new InstantItemBatchBalanceSetting();
            myItemBatchBalance = ItemBatchBalance.Create(dbSetting);
            // An empty item code here matches the empty myItemCode, so no query runs and the grid
            // stays unbound.
            Reload(itemCode);
        }

        /// <summary>
        /// Forgets the item shown, so the next Reload queries again.
        /// </summary>
        public void SetFilterToBlank()
        {
            // The grid keeps its rows; only the next Reload with the same item is forced to query
            // again.
            myItemCode = string.Empty;
        }

        /// <summary>
        /// Shows the batches of an item; the same item again is not queried again.
        /// </summary>
        public void Reload(string itemCode)
        {
            // For example, Reload("A") twice queries once. Reload(null) differs from "" and so
            // queries with an empty code.
            if (!IsInitialize || itemCode == myItemCode)
                return;
            myItemCode = itemCode ?? string.Empty;
            try
            {
                myItemBatchBalance.QueryItemBatchBalance(myItemCode, mySetting.IsIncludeExpiredBatch, mySetting.ShowMultiUOM);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                // Clearing the code lets a later Reload of the same item try again, while the grid
                // keeps its earlier binding.
                myItemCode = string.Empty;
                return;
            }
            myGrid.DataSource = myItemBatchBalance.ItemBatchBalanceTable.DefaultView;
        }
    }
}
