using System.Data;
using CYDETOR.TelroNex.GeneralMaint.CompanyProfile;
using Xunit;

namespace Tests.GeneralMaint
{
	/// <summary>
	/// The company profile asks before saving a change to what the licence is tied to (company
	/// name, first address line), and only then.
	/// </summary>
	public class CompanyProfileTests
	{
		[Fact]
		public void OnlyNameOrFirstAddressLineChangeNeedsConfirmation()
		{
			DataTable profile = new DataTable("Profile");
			profile.Columns.Add("CompanyName", typeof(string));
			profile.Columns.Add("Address1", typeof(string));
			profile.Columns.Add("Address2", typeof(string));
			DataRow row = profile.Rows.Add("Acme Sdn Bhd", "1 Jalan Satu", "Kuala Lumpur");
			profile.AcceptChanges();
			Assert.False(FormCompanyProfileMaintenance.IsLicensedNameOrAddressChanged(row));

			row["Address2"] = "Petaling Jaya";
			Assert.False(FormCompanyProfileMaintenance.IsLicensedNameOrAddressChanged(row));

			row["Address1"] = "2 Jalan Dua";
			Assert.True(FormCompanyProfileMaintenance.IsLicensedNameOrAddressChanged(row));

			row.RejectChanges();
			row["CompanyName"] = "Acme Berhad";
			Assert.True(FormCompanyProfileMaintenance.IsLicensedNameOrAddressChanged(row));
		}
	}
}
