/*
 * Builds a Report submenu on a form's bar manager for document-type forms and routes its button
 * clicks to callbacks that the owning form supplies. InitDesignReportMenu runs from the
 * constructor and creates the buttons and their links. It then calls the virtual
 * CreateAdditionalDesignReportMenu and RefreshDesignReport, and hands RefreshDesignReport to the
 * access-right listener. The click handlers call private invokers, which run the stored
 * MethodInvoker only if one was set. The subclass adds an outstanding-listing button by overriding
 * both virtual hooks, and those overrides run during the base constructor.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraBars;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Controller
{
	/// <summary>
	/// 范体Command 表Form 里控制器,支援 Debit Note Credit Note Invoice Quotation Sales Order Delivery Order等
	/// </summary>
	public class DocumentCommandFormController : CommandFormController
	{
		private BarButtonItem barBtnDesignDocumentStyleReport;
		private BarButtonItem barBtnDesignListingStyleReport;
		/// <summary>
		/// The detail listing button is always created and registered, even when it is not linked
		/// into the submenu.
		/// </summary>
		private BarButtonItem barBtnDesignDetailListingReport;
		/// <summary>
		/// Callbacks are set by the owning form through the set-only properties below. A null
		/// callback makes its menu click do nothing.
		/// </summary>
		private MethodInvoker myDesignDocumentStyleReportEvent;
		private MethodInvoker myDesignListingStyleReportEvent;
		private MethodInvoker myDesignDetailListingReportEvent;
		private MethodInvoker myReportOptionEvent;		
		/// <summary>
		/// Protected so subclasses can link more buttons into it. It must exist before
		/// CreateAdditionalDesignReportMenu or AddBarButtonUnderReportMenu run.
		/// </summary>
		protected BarSubItem barMenuReport;

		/// <summary>
		/// showDetailListing only decides whether the detail listing button gets a link in the
		/// submenu.
		/// </summary>
		public DocumentCommandFormController(DBSetting dbSetting, Form form, BarManager barManager, bool showDetailListing):
			base(dbSetting, form, barManager)
		{
			InitDesignReportMenu(showDetailListing);						
		}

		/// <summary>
		/// Drops the form's click callbacks before base cleanup so this controller stops holding
		/// references to them.
		/// </summary>
		public override void Cleanup()
		{
			myDesignDocumentStyleReportEvent = null;
			myDesignListingStyleReportEvent = null;
			myDesignDetailListingReportEvent = null;
			myReportOptionEvent = null;
			base.Cleanup();
		}

		public MethodInvoker DesignDocumentStyleReportEvent
		{
			set
			{
				myDesignDocumentStyleReportEvent = value;
			}
		}

		public MethodInvoker DesignListingStyleReportEvent
		{
			set
			{
				myDesignListingStyleReportEvent = value;
			}
		}		

		public MethodInvoker DesignDetailListingReportEvent
		{
			set
			{
				myDesignDetailListingReportEvent = value;
			}
		}

		public MethodInvoker ReportOptionEvent
		{
			set
			{
				myReportOptionEvent = value;
			}
		}

		/// <summary>
		/// The null check lets a form leave a report type unhandled, so clicking the button is then
		/// a no-op.
		/// </summary>
		private void DesignDocumentStyleReport()
		{
			if (myDesignDocumentStyleReportEvent != null) 
			{
				myDesignDocumentStyleReportEvent();
			}
		}

		private void DesignListingStyleReport()
		{
			if (myDesignListingStyleReportEvent != null)
			{
				myDesignListingStyleReportEvent();
			}
		}

		private void DesignDetailListingReport()
		{
			if (myDesignDetailListingReportEvent != null)
			{
				myDesignDetailListingReportEvent();
			}
		}

		private void ReportOption()
		{
			if (myReportOptionEvent != null)
			{
				myReportOptionEvent();
			}
		}

		protected void InitDesignReportMenu(bool showDetailListing) 
		{
			// BeginInit and EndInit bracket every item and link change made in this method, so
			// EndInit has to stay last.
			this.barManagerMain.BeginInit();
			barBtnDesignDocumentStyleReport = new DevExpress.XtraBars.BarButtonItem();
			barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
			barBtnDesignDetailListingReport = new DevExpress.XtraBars.BarButtonItem();

			barMenuReport = new DevExpress.XtraBars.BarSubItem();
			// MergeOrder 1 sets where the Report submenu lands when this bar manager's menus are
			// merged.
			this.barMenuReport.MergeOrder = 1;
			this.barMenuReport.Name = "barMenuReport";
			this.barMenuReport.Caption = Localizer.GetString(CommandFormControllerStringId.MenuReport);
			this.barMenuReport.Id = barManagerMain.GetNewItemId();
			this.barMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignDocumentStyleReport),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
			// When this is false, the detail button still gets a caption, Id and handler below,
			// but it has no link in the submenu, so users cannot reach it.
			if (showDetailListing) 
			{
				this.barMenuReport.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignDetailListingReport));
			}

			// Without a main menu, the items are still registered but the submenu is not placed on
			// a bar here. The true argument starts a new group before the Report submenu.
			if (barManagerMain.MainMenu != null) 
			{
				barManagerMain.MainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				   new DevExpress.XtraBars.LinkPersistInfo(this.barMenuReport, true)});
			}

			// 
			// barManagerMain
			// 
			barManagerMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			   barMenuReport,		
			   barBtnDesignDocumentStyleReport,
			   barBtnDesignListingStyleReport,
			   barBtnDesignDetailListingReport
		   });

			#region barBtnDesignDocumentStyleReport
			barBtnDesignDocumentStyleReport.Caption = Localizer.GetString(CommandFormControllerStringId.DesignDocumentStyleReport);
			barBtnDesignDocumentStyleReport.Id = barManagerMain.GetNewItemId();
			barBtnDesignDocumentStyleReport.Name = "barBtnDesignDocumentStyleReport";
			barBtnDesignDocumentStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(dxMenuDesignDocumentStyleReport_ItemClick);
			#endregion

			#region barBtnDesignListingStyleReport
			barBtnDesignListingStyleReport.Caption = Localizer.GetString(CommandFormControllerStringId.DesignListingStyleReport);
			barBtnDesignListingStyleReport.Id = barManagerMain.GetNewItemId();
			barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
			barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(dxMenuDesignListingStyleReport_ItemClick);
			#endregion

			#region barBtnDesignDetailListingReport
			barBtnDesignDetailListingReport.Caption = Localizer.GetString(CommandFormControllerStringId.DesignDetailListingReport);
			barBtnDesignDetailListingReport.Id = barManagerMain.GetNewItemId();
			barBtnDesignDetailListingReport.Name = "barBtnDesignDetailListingReport";
			barBtnDesignDetailListingReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(dxMenuDesignDetailListingReport_ItemClick);
			#endregion

			// Order matters here. The outstanding-report subclass sets visibility on a button that
			// its CreateAdditionalDesignReportMenu creates, so swapping these two calls would
			// reach that field while it is still null.
			CreateAdditionalDesignReportMenu();
			RefreshDesignReport();
			// RefreshDesignReport is applied once directly and then passed to AddListener with the
			// form owner, which is the route for any later refresh.
			myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this.myFormOwner);
			this.barManagerMain.EndInit();
		}

		/// <summary>
		/// A single TOOLS_RPT_SHOW check drives every design button. The Report submenu itself and
		/// the Report Option button are not touched.
		/// </summary>
		public virtual void RefreshDesignReport()
		{
			bool accessible = myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Const.BaseAccessRightConst.TOOLS_RPT_SHOW);		
			this.barBtnDesignDocumentStyleReport.Visibility = accessible.ToBarItemVisibility();
			this.barBtnDesignListingStyleReport.Visibility = accessible.ToBarItemVisibility();
			if (barBtnDesignDetailListingReport != null) 
			{
				this.barBtnDesignDetailListingReport.Visibility = accessible.ToBarItemVisibility();
			}
		}

		/// <summary>
		/// The default extra entry is Report Option after a separator. Overrides add their own
		/// buttons first and then call this, so Report Option stays last.
		/// </summary>
		protected virtual void CreateAdditionalDesignReportMenu()
		{
			BarButtonItem barBtn = AddBarButtonUnderReportMenu(true);
			barBtn.Name = "barBtnReportOption";
			barBtn.Caption = Localizer.GetString(CommandFormControllerStringId.ReportOption);
			barBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(dxMenuReportOption_ItemClick);
		}

		/// <summary>
		/// Appends a link at the end of the Report submenu, registers the button and gives it a
		/// fresh Id. The caller sets its name, caption and click handler. With beginGroup true, a
		/// separator is drawn before the button.
		/// </summary>
		public BarButtonItem AddBarButtonUnderReportMenu(bool beginGroup)
		{
			BarButtonItem barBtn = new DevExpress.XtraBars.BarButtonItem();
			barMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(barBtn, beginGroup)});

			barManagerMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {barBtn});

			barBtn.Id = barManagerMain.GetNewItemId();
			return barBtn;
		}

		#region Events
		private void dxMenuDesignDocumentStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DesignDocumentStyleReport();
		}

		private void dxMenuDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DesignListingStyleReport();
		}

		private void dxMenuDesignDetailListingReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DesignDetailListingReport();
		}

		private void dxMenuReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ReportOption();
		}
		#endregion
	}

	/// <summary>
	/// 范体Command 表Form 里加入 报表菜单功能
	/// </summary>
	public class DocumentCommandFormControllerWithOutstandingReport : DocumentCommandFormController
	{
		/// <summary>
		/// This button is created by the CreateAdditionalDesignReportMenu override, which runs
		/// inside the base constructor before this class's constructor body.
		/// </summary>
		private BarButtonItem dxMenuDesignOutstandingListingReport;
		private MethodInvoker myDesignOutstandingListingReportEvent;

		/// <summary>
		/// Always passes true, so the detail listing button is linked for this kind of form.
		/// </summary>
		public DocumentCommandFormControllerWithOutstandingReport(DBSetting dbSetting, Form form, BarManager barManager):
			base(dbSetting, form, barManager, true)
		{
		}

		public override void Cleanup()
		{
			myDesignOutstandingListingReportEvent = null;
			base.Cleanup();
		}

		/// <summary>
		/// The outstanding button goes in first after a separator, then base adds Report Option
		/// after another separator. The submenu reads: document style, listing style, detail
		/// listing, separator, outstanding listing, separator, Report Option.
		/// </summary>
		protected override void CreateAdditionalDesignReportMenu()
		{
			dxMenuDesignOutstandingListingReport = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(dxMenuDesignOutstandingListingReport, true)});
			barManagerMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {dxMenuDesignOutstandingListingReport});

			#region dxMenuDesignOutstandingListingReport
			dxMenuDesignOutstandingListingReport.Caption = Localizer.GetString(CommandFormControllerStringId.DesignOutstandingListingReport);
			dxMenuDesignOutstandingListingReport.Id = barManagerMain.GetNewItemId();
			dxMenuDesignOutstandingListingReport.Name = "barBtnDesignOutstandingListingReport";
			dxMenuDesignOutstandingListingReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(dxMenuDesignOutstandingListingReport_ItemClick);
			#endregion

			base.CreateAdditionalDesignReportMenu();
		}

		/// <summary>
		/// The base call handles the three shared buttons. The outstanding button then gets the
		/// same TOOLS_RPT_SHOW check, and it is non-null here because
		/// CreateAdditionalDesignReportMenu ran first.
		/// </summary>
		public override void RefreshDesignReport()
		{
			base.RefreshDesignReport();
			bool accessible = myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Const.BaseAccessRightConst.TOOLS_RPT_SHOW);		
			this.dxMenuDesignOutstandingListingReport.Visibility = accessible.ToBarItemVisibility();
		}


		#region Events
		private void dxMenuDesignOutstandingListingReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DesignOutstandingListingReport();
		}
		#endregion

		/// <summary>
		/// If the form never set this callback, the click does nothing.
		/// </summary>
		private void DesignOutstandingListingReport()
		{
			if (myDesignOutstandingListingReportEvent != null)
			{
				myDesignOutstandingListingReportEvent();
			}
		}		

		public MethodInvoker DesignOutstandingListingReportEvent
		{
			set
			{
				myDesignOutstandingListingReportEvent = value;
			}
		}
	}
}
