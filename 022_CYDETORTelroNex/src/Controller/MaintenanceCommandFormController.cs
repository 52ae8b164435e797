/*
 * Adds a Report submenu to a form's bar manager for two kinds of forms and routes each button
 * click to a callback that the form sets through set-only properties. The maintenance controller
 * offers a single listing-style design button. The cash book controller offers payment voucher,
 * receipt voucher and listing-style buttons. Both follow the same order inside
 * InitDesignReportMenu, called from the constructor: create the buttons, link the submenu, add the
 * extra Report Option entry through a virtual hook, apply TOOLS_RPT_SHOW visibility, then register
 * the refresh with the access-right listener. Cleanup clears every stored callback before
 * delegating to the base class.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraBars;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Const;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Controller
{
	/// <summary>
	/// Report menu controller for forms that need just one listing-style design button plus Report
	/// Option.
	/// </summary>
	public class MaintenanceCommandFormController : CommandFormController
	{		
		/// <summary>
		/// Created in InitDesignReportMenu. Its visibility follows TOOLS_RPT_SHOW in
		/// RefreshDesignReport.
		/// </summary>
		private BarButtonItem barBtnDesignListingStyleReport;
		/// <summary>
		/// A null callback turns the matching menu click into a no-op.
		/// </summary>
		private MethodInvoker myDesignListingStyleReportEvent;
		private MethodInvoker myReportOptionEvent;
		/// <summary>
		/// Protected so subclasses can link more buttons into it through
		/// AddBarButtonUnderReportMenu, once InitDesignReportMenu has created it.
		/// </summary>
		protected BarSubItem barMenuReport;

		/// <summary>
		/// The menu is built inside the constructor, so overrides of the virtual hooks run before
		/// any subclass constructor body.
		/// </summary>
		public MaintenanceCommandFormController(DBSetting dbSetting, Form form, BarManager barManager):
			base(dbSetting, form, barManager)
		{
			InitDesignReportMenu();						
		}

		/// <summary>
		/// Releases the form's callbacks before base cleanup so this controller no longer
		/// references them.
		/// </summary>
		public override void Cleanup()
		{
			myDesignListingStyleReportEvent = null;
			myReportOptionEvent = null;
			base.Cleanup();
		}
		
		public MethodInvoker DesignListingStyleReportEvent
		{
			set
			{
				myDesignListingStyleReportEvent = value;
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
		/// Invokes the form's listing-design handler only when one was assigned.
		/// </summary>
		private void DesignListingStyleReport()
		{
			if (myDesignListingStyleReportEvent != null)
			{
				myDesignListingStyleReportEvent();
			}
		}

		private void ReportOption()
		{
			if (myReportOptionEvent != null)
			{
				myReportOptionEvent();
			}
		}		

		protected void InitDesignReportMenu() 
		{
            // Every item and link change below sits between BeginInit and EndInit, so EndInit must
            // stay last.
            this.barManagerMain.BeginInit();
			barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();

			barMenuReport = new DevExpress.XtraBars.BarSubItem();
			// MergeOrder 1 positions the Report submenu when this bar manager's menus are merged.
			this.barMenuReport.MergeOrder = 1;
			this.barMenuReport.Name = "barMenuReport";
			this.barMenuReport.Caption = Localizer.GetString(CommandFormControllerStringId.MenuReport);
			this.barMenuReport.Id = barManagerMain.GetNewItemId();
			// At first the submenu holds only the listing button. Report Option is appended later
			// by CreateAdditionalDesignReportMenu.
			this.barMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
						

			// 
			// barManagerMain
			// 
			barManagerMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			   barMenuReport,
			   barBtnDesignListingStyleReport
		   });

            // Items are registered before the submenu is linked into the main menu, all within
            // BeginInit. Without a main menu, the submenu is not placed on any bar here. The true
            // argument starts a group before it.
            if (barManagerMain.MainMenu != null)
            {
                barManagerMain.MainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                   new DevExpress.XtraBars.LinkPersistInfo(this.barMenuReport, true)});
            }

			

			#region barBtnDesignListingStyleReport
			barBtnDesignListingStyleReport.Caption = Localizer.GetString(CommandFormControllerStringId.DesignListingStyleReport);
			barBtnDesignListingStyleReport.Id = barManagerMain.GetNewItemId();
			barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
			barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(dxMenuDesignListingStyleReport_ItemClick);
			#endregion
			
			// Extra buttons must exist before RefreshDesignReport runs, so an override that hides
			// its own button finds it already created.
			CreateAdditionalDesignReportMenu();
			RefreshDesignReport();
            // After the direct call above, RefreshDesignReport is passed to AddListener with the
            // form owner, which is how it can run again later.
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this.myFormOwner);
            this.barManagerMain.EndInit();
		}

		/// <summary>
		/// Only the listing button depends on TOOLS_RPT_SHOW. The submenu and the Report Option
		/// button are left as they are.
		/// </summary>
		public virtual void RefreshDesignReport()
		{
			bool accessible = myUserAuthentication.AccessRight.IsAccessible(BaseAccessRightConst.TOOLS_RPT_SHOW);			
			this.barBtnDesignListingStyleReport.Visibility = accessible.ToBarItemVisibility();
		}

		/// <summary>
		/// Adds Report Option after a separator. An override that calls this last keeps Report
		/// Option at the bottom of the submenu.
		/// </summary>
		protected virtual void CreateAdditionalDesignReportMenu()
		{
			BarButtonItem barBtn = AddBarButtonUnderReportMenu(true);
			barBtn.Name = "barBtnReportOption";
			barBtn.Caption = Localizer.GetString(CommandFormControllerStringId.ReportOption);
			barBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(dxMenuReportOption_ItemClick);
		}

		/// <summary>
		/// Appends a link at the end of the submenu, adds the button to the bar manager's items and
		/// assigns a new Id. Name, caption and click handler are left to the caller.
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
		/// <summary>
		/// Menu clicks go through the private invokers, so an unset callback is silently ignored.
		/// </summary>
		private void dxMenuDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DesignListingStyleReport();
		}

		private void dxMenuReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ReportOption();
		}
		#endregion
	}

	/// <summary>
	/// CashBook Controller支持的格式为:Payment Voucher Receipt Voucher
	/// </summary>
	public class CashBookCommandFormController : CommandFormController
	{

		/// <summary>
		/// Voucher design buttons. All three buttons share one TOOLS_RPT_SHOW visibility check in
		/// RefreshDesignReport.
		/// </summary>
		private BarButtonItem barBtnDesignPaymentVoucherReport;
		private BarButtonItem barBtnDesignReceiptVoucherReport;

        private BarButtonItem barBtnDesignListingStyleReport;		

        /// <summary>
        /// Each callback is set by the form through its set-only property. While one is null, its
        /// button click does nothing.
        /// </summary>
        private MethodInvoker myDesignPaymentVoucherReportEvent;
		private MethodInvoker myDesignReceiptVoucherReportEvent;

        private MethodInvoker myDesignListingStyleReportEvent;
        private MethodInvoker myReportOptionEvent;

        /// <summary>
        /// Protected so subclasses can link further buttons. It is created at the start of
        /// InitDesignReportMenu.
        /// </summary>
        protected BarSubItem barMenuReport;
        

		/// <summary>
		/// Menu construction happens in the constructor, so overridden hooks run before any
		/// subclass constructor body.
		/// </summary>
		public CashBookCommandFormController(DBSetting dbSetting, Form form, BarManager barManager):
			base(dbSetting, form, barManager)
		{
			InitDesignReportMenu();						
		}

		/// <summary>
		/// Clears all four callbacks, then lets the base class finish its cleanup.
		/// </summary>
		public override void Cleanup()
		{
            myDesignPaymentVoucherReportEvent = null;
            myDesignReceiptVoucherReportEvent = null;
            myDesignListingStyleReportEvent = null;
            myReportOptionEvent = null;
			base.Cleanup();
		}

        public MethodInvoker DesignPaymentVoucherReportEvent
        {
            set
            {
                myDesignPaymentVoucherReportEvent = value;
            }
        }

        public MethodInvoker DesignReceiptVoucherReportEvent
        {
            set
            {
                myDesignReceiptVoucherReportEvent = value;
            }
        }

        public MethodInvoker DesignListingStyleReportEvent
		{
			set
			{
				myDesignListingStyleReportEvent = value;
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
        /// Invokes the payment voucher handler only when the form has assigned one.
        /// </summary>
        private void DesignPaymentVoucherReport()
        {
            if (myDesignPaymentVoucherReportEvent != null)
            {
                myDesignPaymentVoucherReportEvent();
            }
        }

        /// <summary>
        /// Invokes the receipt voucher handler only when the form has assigned one.
        /// </summary>
        private void DesignReceiptVoucherReport()
        {
            if (myDesignReceiptVoucherReportEvent != null)
            {
                myDesignReceiptVoucherReportEvent();
            }
        }

        private void DesignListingStyleReport()
        {
            if (myDesignListingStyleReportEvent != null)
            {
                myDesignListingStyleReportEvent();
            }
        }

        private void ReportOption()
        {
            if (myReportOptionEvent != null)
            {
                myReportOptionEvent();
            }
        }

		protected void InitDesignReportMenu() 
		{
            // BeginInit here pairs with EndInit at the end of this method, and every item and link
            // change falls between them.
            this.barManagerMain.BeginInit();
            this.barBtnDesignPaymentVoucherReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDesignReceiptVoucherReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();

			barMenuReport = new DevExpress.XtraBars.BarSubItem();
            // MergeOrder 1 places this Report submenu when bar manager menus are merged.
            this.barMenuReport.MergeOrder = 1;
            this.barMenuReport.Name = "barMenuReport";
            this.barMenuReport.Caption = Localizer.GetString(CommandFormControllerStringId.MenuReport);
            this.barMenuReport.Id = barManagerMain.GetNewItemId();
            // Link order sets the menu order: payment voucher, receipt voucher, listing style.
            // Report Option is appended after a separator later.
            this.barMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignPaymentVoucherReport),
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReceiptVoucherReport),
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});					
           				

			// 
			// barManagerMain
			// 
			barManagerMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
               barMenuReport,		
               this.barBtnDesignPaymentVoucherReport,
               this.barBtnDesignReceiptVoucherReport,
               this.barBtnDesignListingStyleReport
		   });

            // Skipped when the bar manager has no main menu. The items stay registered, but the
            // submenu is not placed on a bar here.
            if (barManagerMain.MainMenu != null)
            {
                barManagerMain.MainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				   new DevExpress.XtraBars.LinkPersistInfo(this.barMenuReport, true)});
            }

			#region barBtnDesignPaymentVoucherReport
            // Ids are drawn in call order: the submenu first, then payment, receipt and listing
            // buttons, then Report Option inside AddBarButtonUnderReportMenu.
            barBtnDesignPaymentVoucherReport.Caption = Localizer.GetString(CommandFormControllerStringId.DesignPaymentVoucherReport);
            barBtnDesignPaymentVoucherReport.Id = barManagerMain.GetNewItemId();
            barBtnDesignPaymentVoucherReport.Name = "barBtnDesignPaymentVoucherReport";
            barBtnDesignPaymentVoucherReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(dxMenuDesignPaymentVoucherReport_ItemClick);
			#endregion

			#region barBtnDesignReceiptVoucherReport
            barBtnDesignReceiptVoucherReport.Caption = Localizer.GetString(CommandFormControllerStringId.DesignReceiptVoucherReport);
            barBtnDesignReceiptVoucherReport.Id = barManagerMain.GetNewItemId();
            barBtnDesignReceiptVoucherReport.Name = "barBtnDesignReceiptVoucherReport";
            barBtnDesignReceiptVoucherReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(dxMenuDesignReceiptVoucherReport_ItemClick);
			#endregion

			#region barBtnDesignListingStyleReport
			barBtnDesignListingStyleReport.Caption = Localizer.GetString(CommandFormControllerStringId.DesignListingStyleReport);
			barBtnDesignListingStyleReport.Id = barManagerMain.GetNewItemId();
			barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
			barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(dxMenuDesignListingStyleReport_ItemClick);
			#endregion

			// Runs before RefreshDesignReport so any button added by an override already exists
			// when visibility is applied.
			CreateAdditionalDesignReportMenu();
			RefreshDesignReport();
            // RefreshDesignReport is applied once directly, then handed to AddListener along with
            // the form owner.
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this.myFormOwner);
            this.barManagerMain.EndInit();
		}

		/// <summary>
		/// A single access check sets all three design buttons together. The Report Option button
		/// and the submenu are not changed.
		/// </summary>
		public virtual void RefreshDesignReport()
		{
			bool accessible = myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Const.BaseAccessRightConst.TOOLS_RPT_SHOW);


            this.barBtnDesignPaymentVoucherReport.Visibility = accessible.ToBarItemVisibility();
            this.barBtnDesignReceiptVoucherReport.Visibility = accessible.ToBarItemVisibility();
            this.barBtnDesignListingStyleReport.Visibility = accessible.ToBarItemVisibility();
		}

		/// <summary>
		/// Appends Report Option after a separator. It stays last only if overrides add their
		/// buttons before calling this.
		/// </summary>
		protected virtual void CreateAdditionalDesignReportMenu()
		{
			BarButtonItem barBtn = AddBarButtonUnderReportMenu(true);
			barBtn.Name = "barBtnReportOption";
			barBtn.Caption = Localizer.GetString(CommandFormControllerStringId.ReportOption);
			barBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(dxMenuReportOption_ItemClick);
		}

		/// <summary>
		/// Adds a new button at the end of the submenu and to the bar manager's items, then assigns
		/// its Id. The caller supplies name, caption and handler.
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
		/// <summary>
		/// Each click handler defers to a private invoker that skips an unset callback.
		/// </summary>
		private void dxMenuDesignPaymentVoucherReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            DesignPaymentVoucherReport();
		}

		private void dxMenuDesignReceiptVoucherReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            DesignReceiptVoucherReport();
		}		

		private void dxMenuDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			DesignListingStyleReport();
		}

		private void dxMenuReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ReportOption();
		}
		#endregion
	}	
}
