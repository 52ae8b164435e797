/*
 * Configures a cached lookup editor for addresses, loaded in name order and bound to the Name
 * column, with a change counter that is specific to addresses.
 */
using System.Text;
using DevExpress.XtraEditors.Repository;

using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder 
{
    /// <summary>
    /// Represents a lookup edit, which allows an end-user to select an Address.
    /// </summary>
	public class AddressLookupEditBuilder : LookupEditBuilderEx
	{
		public AddressLookupEditBuilder()
		{
			myUseCaching = true;
			myCacheFileName = "Address.Data";
			// SELECT * loads every Address column, but only Name, Contact and Phone1 appear in the
			// popup.
			myCmdString = "SELECT * FROM Address ORDER BY Name";
		}

		protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
		{
			base.SetupLookupEdit(lookupEdit);
			lookupEdit.DisplayMember = "Name";
			// Name is both shown and stored, so the editor's value is the address name itself.
			lookupEdit.ValueMember = "Name";
			lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("Name", Localizer.GetString(GridColumnStringId.Name), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Contact", Localizer.GetString(GridColumnStringId.Contact), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Phone1", Localizer.GetString(GridColumnStringId.Phone1), 100));
			// The three 100-wide columns add up to the 300-wide popup.
			lookupEdit.PopupWidth = 300;
		}

		protected override int GetChangeCount()
		{
			return myChangeCount.GetAddressChangeCount();
		}
	}
}
