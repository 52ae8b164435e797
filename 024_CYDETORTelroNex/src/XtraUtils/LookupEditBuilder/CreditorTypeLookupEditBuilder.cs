/*
 * Configures cached lookup editors for creditor types. The base builder lists only active types
 * and allows a null value. The selector subclass inherits the layout and the change counter, but
 * it swaps in a query with no IsActive filter and its own cache file.
 */
using System.Text;
using CYDETOR.Localization;

using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class CreditorTypeLookupEditBuilder : LookupEditBuilderEx
    {
        public CreditorTypeLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "CreditorType.Data";
            // Rows whose IsActive is not 'T' are left out, so inactive types cannot be picked
            // here.
            myCmdString = @"SELECT CreditorType, Description FROM CreditorType WHERE IsActive='T' ORDER BY CreditorType";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "CreditorType";
            lookupEdit.ValueMember = "CreditorType";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("CreditorType", Localizer.GetString(GridColumnStringId.CreditorType), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.PopupWidth = 300;
            // Null input lets the field be left without a creditor type.
            lookupEdit.AllowNullInput = DefaultBoolean.True;
        }

        protected override int GetChangeCount()
        {
			return myChangeCount.GetCreditorTypeChangeCount();
        }
    }

    /// <summary>
    /// It keeps the parent's columns and change counter. Because the cache file name is separate,
    /// the full list and the active-only list never share cached rows.
    /// </summary>
    public class CreditorTypeSelectorLookupEditBuilder : CreditorTypeLookupEditBuilder
    {
        public CreditorTypeSelectorLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "CreditorTypeSelector.Data";
            myCmdString = @"SELECT CreditorType, Description FROM CreditorType ORDER BY CreditorType";
        }
    }
}
