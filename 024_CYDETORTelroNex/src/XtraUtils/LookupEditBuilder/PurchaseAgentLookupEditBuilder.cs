/*
 * Configures cached lookup editors for purchase agents. The base builder lists active agents,
 * allows null and uses the purchase-agent change counter. The selector subclass keeps that setup
 * but loads every agent into its own cache file.
 */
using System.Text;
using CYDETOR.Localization;

using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class PurchaseAgentLookupEditBuilder : LookupEditBuilderEx
    {
        public PurchaseAgentLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "PurchaseAgent.Data";
            // Agents whose IsActive is not 'T' are excluded from this list.
            myCmdString = @"SELECT PurchaseAgent, Description FROM PurchaseAgent WHERE IsActive='T' ORDER BY PurchaseAgent";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "PurchaseAgent";
            lookupEdit.ValueMember = "PurchaseAgent";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("PurchaseAgent", Localizer.GetString(GridColumnStringId.PurchaseAgent), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 300;
            // Null input allows a document to have no purchase agent.
            lookupEdit.AllowNullInput = DefaultBoolean.True;
        }

        protected override int GetChangeCount()
        {
            return myChangeCount.GetPurchaseAgentChangeCount();
        }
    }

    /// <summary>
    /// Only the query and cache file change. Because the file is separate, the unfiltered rows
    /// never overwrite the cached active-only list.
    /// </summary>
    public class PurchaseAgentSelectorLookupEditBuilder : PurchaseAgentLookupEditBuilder
    {
        public PurchaseAgentSelectorLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "PurchaseAgentSelector.Data";
            // Without the IsActive filter, inactive agents appear too, for example when an
            // existing record still refers to one.
            myCmdString = @"SELECT PurchaseAgent, Description FROM PurchaseAgent ORDER BY PurchaseAgent";
        }
    }
}
