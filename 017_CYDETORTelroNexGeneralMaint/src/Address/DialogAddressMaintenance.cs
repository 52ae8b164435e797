using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Address
{
	/// <summary>
	/// Edits one AddressEntity: the columns FormAddressMaintenance lists (name, address lines,
	/// post code, contact, phone, fax), bound to its AddressTable.
	/// </summary>
	public class DialogAddressMaintenance : MaintenanceDialog
	{
		private AddressEntity myAddress;
		private DevExpress.XtraEditors.TextEdit txtName;

		public DialogAddressMaintenance(AddressEntity address)
		{
			myAddress = address;
			Initialize(address.Command.DBSetting, address.AddressTable, Localizer.GetString(GeneralMaintStringId.Address));
			txtName = AddTextEdit(Localizer.GetString(GeneralMaintStringId.Name), "Name");
			for (int i = 1; i <= 4; i++)
				if (i <= 2 || myHeaderTable.Columns.Contains("Address" + i))
					AddTextEdit(Localizer.GetString(GeneralMaintStringId.Address) + " " + i, "Address" + i);
			AddTextEdit(Localizer.GetString(GeneralMaintStringId.PostCode), "PostCode");
			AddTextEdit(Localizer.GetString(GeneralMaintStringId.Contact), "Contact");
			AddTextEdit(Localizer.GetString(GeneralMaintStringId.Phone), "Phone1");
			AddTextEdit(Localizer.GetString(GeneralMaintStringId.Fax), "Fax1");
			FinishLayout("Address");
		}

		protected override bool IsModified { get { return myAddress.IsModified; } }

		protected override string CheckEntry(out Control focus)
		{
			focus = txtName;
			return myAddress.Name.Trim().Length == 0 ? Localizer.GetString(GeneralMaintStringId.EnterAddressName) : null;
		}

		protected override void SaveEntity()
		{
			myAddress.Save();
		}
	}
}
