using System;
using System.Configuration;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.CommonForms
{
	/// <summary>
	/// Looks up a company's GST registration number on the customs' web site (written from its
	/// callers, the debtor and creditor maintenance windows' "grab GST ID" button). The site is an
	/// outside service: its address is the program's setting GSTCustomsLookupUrl (App.config
	/// appSettings), pointing at this machine unless set; the search text is added to it as the
	/// query, and the page opens in the browser.
	/// </summary>
	public class FormGrabGSTIDFromCustom : DevExpress.XtraEditors.XtraForm
	{
		public const string LookupUrlSetting = "GSTCustomsLookupUrl";
		public const string DefaultLookupUrl = "http://localhost/";

		private readonly DBSetting myDBSetting;
		private readonly TextBox textSearch = new TextBox();
		private readonly Button buttonOpen = new Button();
		private readonly Button buttonClose = new Button();
		private readonly Label labelSearch = new Label();

		public FormGrabGSTIDFromCustom(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			Text = "Grab GST ID From Custom Website";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new System.Drawing.Size(420, 90);
			labelSearch.Text = "Company name or registration no.";
			labelSearch.SetBounds(10, 12, 200, 20);
			textSearch.SetBounds(210, 10, 200, 20);
			buttonOpen.Text = "Open";
			buttonOpen.SetBounds(250, 50, 75, 25);
			buttonOpen.Click += delegate { OpenLookup(); };
			buttonClose.Text = "Close";
			buttonClose.SetBounds(335, 50, 75, 25);
			buttonClose.Click += delegate { Close(); };
			Controls.AddRange(new Control[] { labelSearch, textSearch, buttonOpen, buttonClose });
			AcceptButton = buttonOpen;
			CancelButton = buttonClose;
		}

		/// <summary>The lookup address for the search text: the setting's address with the text as its query.</summary>
		public static string GetLookupUrl(string configuredUrl, string search)
		{
			string url = string.IsNullOrEmpty(configuredUrl) ? DefaultLookupUrl : configuredUrl;
			if (string.IsNullOrEmpty(search))
				return url;
			return url + (url.IndexOf('?') >= 0 ? "&" : "?") + "q=" + Uri.EscapeDataString(search.Trim());
		}

		private void OpenLookup()
		{
			string url = GetLookupUrl(ConfigurationManager.AppSettings[LookupUrlSetting], textSearch.Text);
			try
			{
				System.Diagnostics.Process.Start(url);
			}
			catch (Exception ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}
	}
}
