/*
 * Finds tax registration numbers for MYR debtors and creditors that have none by driving an
 * embedded WinForms WebBrowser through a public status search page, then writes the results back.
 * Create picks the SQL subclass by server type and gives it the DBSetting and a new browser. The
 * Load methods return candidate rows with added Include, Remark and Process columns. Each lookup
 * navigates home, waits for known element ids, selects a search mode, fills in the search box, and
 * then reads either a message or the first result cell. All waits sleep and pump DoEvents on the
 * calling thread.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using System.Threading;
using CYDETOR.Localization;
using System.Security.Permissions;

using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP {
	public class CustomGSTStatusCmd {
		/// <summary>
		/// SQL Server data access for the lookup, overriding the four virtual data methods.
		/// </summary>
		public class CustomGSTStatusSQL : CustomGSTStatusCmd {
			public override DataTable LoadDebtorGSTData() {
				DataTable dt = new DataTable();

				// {0} takes an optional filter: with IsUnknownTaxRegistered set, only debtors
				// whose IsTaxRegistered is NULL are returned.
				string sql = "Select AccNo, CompanyName, RegisterNo, IsTaxRegistered, TaxRegisterNo From Debtor Where CurrencyCode = 'MYR' And IsNull(TaxRegisterNo, '') = ''{0}";
				string whereSql = string.Empty;
				if (myIsUnknownTaxRegistered) {
					whereSql = " And IsTaxRegistered Is Null";
				}

				sql = string.Format(sql, whereSql);

				dt = myDBSetting.GetDataTable(sql, false);
				// Columns are added only when the query did not return them. Include and Process
				// default to false and Remark has no default, so each loaded row starts unchecked
				// and unprocessed.
				if (!dt.Columns.Contains("Include")) {
					DataColumn dcIncude = new DataColumn("Include", typeof(bool));
					dcIncude.DefaultValue = false;
					dt.Columns.Add(dcIncude);
				}

				if (!dt.Columns.Contains("Remark")) {
					dt.Columns.Add("Remark", typeof(string));
				}

				if (!dt.Columns.Contains("Process")) {
					DataColumn dcInProcess = new DataColumn("Process", typeof(bool));
					dcInProcess.DefaultValue = false;
					dt.Columns.Add(dcInProcess);
				}

				return dt;
			}

			public override DataTable LoadCreditorGSTData() {
				DataTable dt = new DataTable();

				// Same shape as the debtor load, but there is no IsTaxRegistered column and no
				// unknown-registration filter.
				string sql = "Select AccNo, CompanyName, RegisterNo, TaxRegisterNo From Creditor Where CurrencyCode = 'MYR' And IsNull(TaxRegisterNo, '') = ''";

				dt = myDBSetting.GetDataTable(sql, false);
				if (!dt.Columns.Contains("Include")) {
					DataColumn dcIncude = new DataColumn("Include", typeof(bool));
					dcIncude.DefaultValue = false;
					dt.Columns.Add(dcIncude);
				}

				if (!dt.Columns.Contains("Remark")) {
					dt.Columns.Add("Remark", typeof(string));
				}

				if (!dt.Columns.Contains("Process")) {
					DataColumn dcInProcess = new DataColumn("Process", typeof(bool));
					dcInProcess.DefaultValue = false;
					dt.Columns.Add(dcInProcess);
				}

				return dt;
			}

			/// <summary>
			/// taxRegisterNo must not be null because it is trimmed. A non-empty number marks the
			/// debtor as tax-registered and an empty one clears the flag. The positional ?
			/// parameters follow the order number, flag, account.
			/// </summary>
			public override void UpdateDebtorGSTData(string accNo, string taxRegisterNo) {
				try {
					bool isTaxRegistered = false;

					taxRegisterNo = taxRegisterNo.Trim();
					if (taxRegisterNo.Length > 0) {
						isTaxRegistered = true;
					}

					myDBSetting.ExecuteNonQuery("UPDATE Debtor SET TaxRegisterNo = ?, IsTaxRegistered = ? WHERE AccNo=?",
					taxRegisterNo, CYDETOR.Data.Convert.BooleanToText(isTaxRegistered), accNo);
				} catch (DBConcurrencyException) {
					// A concurrency failure surfaces as DataAccessException with the localized
					// other-user-updated message.
					throw new DataAccessException(Localizer.GetString(BaseStringId.MsgSomeOtherUsersHasUpdateTheRecord));
				}
			}

			/// <summary>
			/// Only TaxRegisterNo is written for creditors, with no registered flag.
			/// </summary>
			public override void UpdateCreditorGSTData(string accNo, string taxRegisterNo) {
				try {
					taxRegisterNo = taxRegisterNo.Trim();

					myDBSetting.ExecuteNonQuery("UPDATE Creditor SET TaxRegisterNo = ? WHERE AccNo=?",
						taxRegisterNo, accNo);
				} catch (DBConcurrencyException) {
					throw new DataAccessException(Localizer.GetString(BaseStringId.MsgSomeOtherUsersHasUpdateTheRecord));
				}
			}
		}

		private const string myHomeLink = "https://gst.customs.gov.my/TAP/ClearSession";
		/// <summary>
		/// Milliseconds per sleep step. Waits are counted in these steps, so the 50 steps in
		/// SetWebValue come to about 500 ms plus message pumping.
		/// </summary>
		private const int myWaitCount = 10;
		private CYDETOR.Data.DBSetting myDBSetting;
		private System.Windows.Forms.WebBrowser myWebBrowser;

		private bool myIsUnknownTaxRegistered = false;

		public WebBrowser WebBrowser {
			get {
				return myWebBrowser;
			}
		}

		public bool IsUnknownTaxRegistered {
			get {
				return myIsUnknownTaxRegistered;
			}
			set {
				myIsUnknownTaxRegistered = value;
			}
		}

		internal CustomGSTStatusCmd() {
		}

		/// <summary>
		/// Only the SQL server type produces an instance; other types go to
		/// ThrowServerTypeNotSupportedException.
		/// </summary>
		public static CustomGSTStatusCmd Create(DBSetting dbSetting) {
			CustomGSTStatusCmd result = null;

			if (dbSetting.ServerType == DBServerType.SQL)
				result = new CustomGSTStatusCmd.CustomGSTStatusSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			result.myDBSetting = dbSetting;
			result.myWebBrowser = new WebBrowser();
			return result;
		}

		/// <summary>
		/// Does nothing if the id is absent. Otherwise it sets the value attribute between focus
		/// changes, then pumps about 50 steps so the page can react.
		/// </summary>
		public void SetWebValue(string id, string value) {
			HtmlElement elemt = null;

			elemt = GetWebElement(id);
			if (elemt == null) {
				return;
			}

			elemt.Focus();
			elemt.SetAttribute("value", value);
			elemt.RemoveFocus();

			for (int i = 0; i < 50; i++) {
				System.Threading.Thread.Sleep(myWaitCount);
				System.Windows.Forms.Application.DoEvents();
			}
		}

		public HtmlElement GetWebElement(string id) {
			return myWebBrowser.Document.GetElementById(id);
		}

		/// <summary>
		/// Clicks every element of the tag whose attribute contains value, ignoring case, and waits
		/// about 30 steps after each click. Returns true if any element was clicked. Errors on
		/// single elements are swallowed so the scan goes on.
		/// </summary>
		public bool PerformWebClick(string tagName, string attribute, string value) {
			bool result = false;

			foreach (HtmlElement html in myWebBrowser.Document.GetElementsByTagName(tagName)) {
				try {
					if (html.GetAttribute(attribute).ToUpper().Contains(value.ToUpper())) {
						html.Focus();
						html.InvokeMember("click");
						for (int i = 0; i < 30; i++) {
							System.Threading.Thread.Sleep(myWaitCount);
							System.Windows.Forms.Application.DoEvents();
						}
						result = true;
					}
				} catch {
				}
			}
			return result;
		}

		/// <summary>
		/// Returns false if either wait times out: first for the link on the home page, then for
		/// the search form's field after the click.
		/// </summary>
		public bool GoCustomGSTStatusHomePage() {
			myWebBrowser.Navigate(myHomeLink);
			if (!LoadPageFinish("cl_c-l"))
				return false;

			PerformWebClick("A", "id", "cl_c-l");
			if (!LoadPageFinish("g-9"))
				return false;

			return true;
		}

		public void SearchGSTStatusByRegisterNo(string registerNo, out string taxRegisterNo, out string remark, out bool isProcess) {
			GetGSTStatusValue("g-7", "g-8", registerNo, out taxRegisterNo, out remark, out isProcess);
		}

		/// <summary>
		/// If the name search reports "No Registrants Found", it retries once with the two
		/// spellings swapped and the name upper-cased. For example, "Abc Sdn Bhd" is retried as
		/// "ABC SDN. BHD.". The retry's outputs replace the first ones.
		/// </summary>
		public void SearchGSTStatusByCompanyName(string companyName, out string taxRegisterNo, out string remark, out bool isProcess) {
			GetGSTStatusValue("g-9", "g-a", companyName, out taxRegisterNo, out remark, out isProcess);
			if (isProcess && remark.Contains("No Registrants Found")) {
				if (companyName.ToUpperInvariant().Contains("SDN. BHD.") || companyName.ToUpperInvariant().Contains("SDN BHD")) {
					string replaceName = companyName.ToUpperInvariant().Contains("SDN. BHD.") ? companyName.ToUpperInvariant().Replace("SDN. BHD.", "SDN BHD") : companyName.ToUpperInvariant().Replace("SDN BHD", "SDN. BHD.");
					GetGSTStatusValue("g-9", "g-a", replaceName, out taxRegisterNo, out remark, out isProcess);
				}
			}
		}

		/// <summary>
		/// isProcess ends false if the home page fails or neither a message nor a result cell
		/// appears. The three message containers are checked in order, and a later visible one
		/// overwrites remark. With no message, a row-count element supplies remark, or else the
		/// first result cell supplies the tax number.
		/// </summary>
		public void GetGSTStatusValue(string radioId, string id, string value, out string taxRegisterNo, out string remark, out bool isProcess) {
			taxRegisterNo = string.Empty;
			remark = string.Empty;
			isProcess = false;

			if (!GoCustomGSTStatusHomePage())
				return;

			isProcess = true;

			HtmlElement elemt = null;

			LoadGSTStatusResultFinish(radioId, id, value);

			elemt = GetWebElement("container_g-k");
			if (elemt != null && !elemt.GetAttribute("className").Contains("Hidden")) {
				elemt = GetWebElement("caption2_g-m");
				if (elemt != null) {
					remark = elemt.InnerHtml;
				}
			}

			elemt = GetWebElement("container_g-p");
			if (elemt != null && !elemt.GetAttribute("className").Contains("Hidden")) {
				elemt = GetWebElement("caption2_g-r");
				if (elemt != null) {
					remark = elemt.InnerHtml;
				}
			}

			elemt = GetWebElement("container_g-s");
			if (elemt != null && !elemt.GetAttribute("className").Contains("Hidden")) {
				elemt = GetWebElement("caption2_g-u");
				if (elemt != null) {
					remark = elemt.InnerHtml;
				}
			}

			if (remark == string.Empty) {
				elemt = GetWebElement("c_g-h__ROW_COUNT");

				if (elemt == null) {
					elemt = GetWebElement("c_g-c-1");
					if (elemt != null) {
						taxRegisterNo = elemt.InnerHtml;
					} else {
						isProcess = false;
					}
				} else {
					remark = elemt.InnerHtml;
				}
			}
		}

		/// <summary>
		/// Waits in two phases, each up to 301 steps (about 3 s). The first waits for ReadyState
		/// Complete and the second for the id to appear. Returns false if there is no document or
		/// the id is still missing.
		/// </summary>
		private bool LoadPageFinish(string id) {
			int waitPageFinish = 0;

			do {
				System.Threading.Thread.Sleep(CustomGSTStatusCmd.myWaitCount);
				System.Windows.Forms.Application.DoEvents();
				waitPageFinish++;
			} while (myWebBrowser.ReadyState != WebBrowserReadyState.Complete && waitPageFinish <= 300);

			if (myWebBrowser.Document == null)
				return false;

			waitPageFinish = 0;
			do {
				System.Threading.Thread.Sleep(CustomGSTStatusCmd.myWaitCount);
				System.Windows.Forms.Application.DoEvents();
				waitPageFinish++;
			} while (myWebBrowser.Document.GetElementById(id) == null && waitPageFinish <= 300);

			if (myWebBrowser.Document.GetElementById(id) == null)
				return false;

			return true;
		}

		/// <summary>
		/// Makes up to four attempts (tryCount 0 to 3) to pick the search-mode radio and enter the
		/// value. It stops as soon as a visible message container or the result cell exists.
		/// </summary>
		private void LoadGSTStatusResultFinish(string radioId, string id, string value) {
			HtmlElement elemt = null;

			int tryCount = 0;
			while (true) {
				if (tryCount > 3)
					break;

				PerformWebClick("Input", "id", radioId);
				SetWebValue(id, value);
				tryCount++;

				elemt = GetWebElement("container_g-k");
				if (elemt != null && !elemt.GetAttribute("className").Contains("Hidden"))
					break;

				elemt = GetWebElement("container_g-p");
				if (elemt != null && !elemt.GetAttribute("className").Contains("Hidden"))
					break;

				elemt = GetWebElement("container_g-s");
				if (elemt != null && !elemt.GetAttribute("className").Contains("Hidden"))
					break;

				elemt = GetWebElement("c_g-c-1");
				if (elemt != null)
					break;
			}
		}

		/// <summary>
		/// The base versions return null or do nothing, and CustomGSTStatusSQL supplies the real
		/// data access.
		/// </summary>
		public virtual DataTable LoadDebtorGSTData() {
			return null;
		}

		public virtual DataTable LoadCreditorGSTData() {
			return null;
		}

		public virtual void UpdateDebtorGSTData(string accNo, string taxRegisterNo) {
		}

		public virtual void UpdateCreditorGSTData(string accNo, string taxRegisterNo) {
		}
	}
}
