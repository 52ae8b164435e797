/*
 * Resets the ADMIN password in exchange for a key that matches an eight-digit request code. The
 * code comes from a ResetADMINPasswordSetting persisted in ResetADMINPassword.setting. The
 * constructor replaces it with a fresh code when it is missing, unreadable or already used.
 * Preview prints the code with dealer and company data. Reset derives the expected key from the
 * code, rewrites or creates the ADMIN row in Users on a match, and marks the setting Generated so
 * that the next opening issues a new code.
 */
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID.AccountBookControl;
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraReports.UI;
using CYDETOR.Localization;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.MainEntry
{
	public partial class FormResetADMINPassword : DevExpress.XtraEditors.XtraForm
	{
		private DBSetting myDBSetting;
		private ResetADMINPasswordSetting myResetADMINPasswordSetting;

		public FormResetADMINPassword(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = Application.Icon;
			this.myDBSetting = dbSetting;

			// A failed load or cast is swallowed and leaves the field null, which the check below
			// treats like a used code.
			try
			{
				this.myResetADMINPasswordSetting = (ResetADMINPasswordSetting)PersistenceUtil.LoadUserSetting("ResetADMINPassword.setting");
			}
			catch
			{
			}
			// The new setting is saved at once, so reopening the form shows the same code until a
			// reset succeeds.
			if (this.myResetADMINPasswordSetting == null || this.myResetADMINPasswordSetting.Generated)
			{
				this.myResetADMINPasswordSetting = new ResetADMINPasswordSetting();
				PersistenceUtil.SaveUserSetting(this.myResetADMINPasswordSetting, "ResetADMINPassword.setting");
			}

			edtRequestCode.Text = myResetADMINPasswordSetting.RandomCode;
			edtResetPasswordKey.Text = "";
			// The button stays disabled until a key is typed; the EditValueChanged handler enables
			// it.
			sbtnResetADMINPassword.Enabled = false;
		}

		private void edtResetPasswordKey_EditValueChanged(object sender, EventArgs e)
		{
            sbtnResetADMINPassword.Enabled = (edtResetPasswordKey.Text.Length > 0);
		}

		private void sbtnResetADMINPassword_Click(object sender, EventArgs e)
		{
			// This is an exact, case-sensitive comparison with the key derived from the displayed
			// code. On a mismatch the database and the setting stay unchanged.
			if (CreateResetPasswordKey(this.edtRequestCode.Text) != this.edtResetPasswordKey.Text)
			{
                AppMessage.ShowErrorMessage(Localizer.GetString(LoginStringId.ErrorMessage_InvalidResetPasswordKey));
				return;
			}

			string encryptedPWD = "ENCRYPTED_DEFAULT_PASSWORD_PLACEHOLDER";
			// The same table is saved back below, whether its ADMIN row was edited or a new row
			// was added.
			System.Data.DataTable table = myDBSetting.GetDataTable("SELECT * FROM Users WHERE UserID='ADMIN'", true);
			if (table.Rows.Count > 0)
			{
				table.Rows[0].BeginEdit();
				table.Rows[0]["Passwd"] = encryptedPWD;
                // Optional columns are tested with Contains, so the reset works on Users tables
                // with or without them.
                if (table.Columns.Contains("PasswordStrength"))
                {
                    table.Rows[0]["PasswordStrength"] = "0";
                }
				table.Rows[0].EndEdit();
			}
			else
			{
				System.Data.DataRow row = table.NewRow();
				row["UserID"] = "ADMIN";
				row["UserName"] = "Administrator";
				row["Department"] = "Admin";
				row["Passwd"] = encryptedPWD;
				row["FilterBySalesAgent"] = "F";
				row["FilterByPurchaseAgent"] = "F";
                if (table.Columns.Contains("FilterByAccNo"))
                {
                    row["FilterByAccNo"] = "F";
                }
				row["IsActive"] = "T";
				row["LastUpdate"] = 0;
				row["PasswordAge"] = -1;
                if (table.Columns.Contains("PasswordStrength"))
                {
                    row["PasswordStrength"] = "0";
                }
				row.EndEdit();
				table.Rows.Add(row);
			}

			myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM Users");

            // The code is marked used only after the save returns, so an exception while saving
            // leaves the code usable.
            myResetADMINPasswordSetting.Generated = true;
            PersistenceUtil.SaveUserSetting(this.myResetADMINPasswordSetting, "ResetADMINPassword.setting");

            AppMessage.ShowInformationMessage(Localizer.GetString(LoginStringId.ShowMessage_SuccessfullyResetADMINPassword));
		}

		private void sbtnPreview_Click(object sender, EventArgs e)
		{
			// Fills the report with product and dealer values from the registry, the first Profile
			// row's company details and the request code, then shows it as a maximized modal
			// ribbon preview owned by this form.
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			XtraReportRequestResetADMINPasswordForm rpt = new XtraReportRequestResetADMINPasswordForm();
			rpt.SetProductID(registry.GetString(new ProductID()));
			rpt.SetDealerCode(registry.GetString(new DealerCode()));
			rpt.SetDealerName(registry.GetString(new DealerName()));
			rpt.SetDealerPhone(registry.GetString(new DealerPhone()));
			rpt.SetDealerFax(registry.GetString(new DealerFax()));

			System.Data.DataRow row = myDBSetting.GetFirstDataRow(
				"SELECT CompanyName, RegisterNo, Address1, Address2, Address3, Address4, PostCode, Contact, Phone1, Phone2, Fax1, Fax2, EmailAddress FROM Profile");

			rpt.SetCompanyName(row["CompanyName"].ToString());
			rpt.SetAddress1(row["Address1"].ToString());
			rpt.SetAddress2(row["Address2"].ToString());
			rpt.SetAddress3(row["Address3"].ToString());
			rpt.SetAddress4(row["Address4"].ToString());
			rpt.SetUserPhone(row["Phone1"].ToString());
			rpt.SetUserFax(row["Fax1"].ToString());

			rpt.SetRandomNumber(this.edtRequestCode.Text);

			ReportPrintTool reportPrintTool = new ReportPrintTool(rpt);
			reportPrintTool.Report.CreateDocument(false);
			reportPrintTool.PreviewRibbonForm.WindowState = FormWindowState.Maximized;
			reportPrintTool.ShowRibbonPreviewDialog(this, this.LookAndFeel);
		}

		/// <summary>
		/// Hashes the ASCII bytes of code plus a fixed salt with MD5 and keeps the first 8 of the
		/// 16 hash bytes, each reduced mod 10 to a digit. For example, byte 199 gives 9 and char
		/// 48+9, which is '9'. The key is always eight digits.
		/// </summary>
		private string CreateResetPasswordKey(string code)
		{
			System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
			string strSalt = "RESET_PASSWORD_SALT_PLACEHOLDER";
			byte[] dataToHash = new System.Text.ASCIIEncoding().GetBytes(code + strSalt);
			byte[] hashvalue = md5.ComputeHash(dataToHash);
			string hashedString = "";
			for (int j = 0; j < 8; j++)
			{
				int value = hashvalue[j] % 10;
				hashedString += ((char)(48 + value)).ToString();
			}
			return hashedString;
		}
	}

	[Serializable]
	public class ResetADMINPasswordSetting
	{
		/// <summary>
		/// Each newly constructed instance draws a fresh code.
		/// </summary>
		public string RandomCode = Generate8DigitsRandomNumber();
		public bool Generated = false;

		private static string Generate8DigitsRandomNumber()
		{
			StringBuilder sb = new StringBuilder();
			System.Threading.Thread.Sleep(1);	//let time pass before Random Number generation, so tat the code is as random as we want
			Random rn = new Random();
			for (int j = 0; j < 8; j++)
			{
				// The upper bound of Next is exclusive, so the char codes are 48..57, the digits
				// '0' to '9'.
				sb.Append((char) rn.Next(48, 58));
			}
			return sb.ToString();
		}
	}
}
