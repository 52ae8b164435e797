/*
 * Runs a bank book analysis up to a chosen date and lets the user preview, print or design a
 * report of it. The constructor passes one DBSetting to the print and preview buttons, the form
 * helper, user authentication and activity logging. The helper's Criteria is shared state: the
 * inquiry, preview, print and design handlers copy the checkbox, and in some cases the date, into
 * it before use. Inquiry checks the date, reloads the embedded user control, enables the output
 * buttons and writes the criteria text to the memo tab. Preview and print run an inquiry first
 * when the control reports it has not been reloaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.GL.BankBook;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.BankBook2
{
	[CYDETOR.Application.SingleInstanceThreadForm()]
	public class FormBankBookManagerAnalysis2 : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Database settings from the constructor, reused for the fiscal year lookup, form control
		/// formatting and each activity log entry.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Owns the Criteria and ReportOption that every report, design and option action reads, so
		/// handlers update Criteria before calling into it.
		/// </summary>
		private BankBookManagerAnalysisFormHelper myFormHelper;
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// Checked before preview and print, and read for the login user ID written to the activity
		/// log.
		/// </summary>
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
		private DevExpress.XtraBars.BarButtonItem barReportOptions;
		private DevExpress.XtraBars.PopupMenu popupMenuReport;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private PanelHeader panelHeader1;
		private DevExpress.XtraEditors.PanelControl panelTop;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.DateEdit dateEditTo;
		private DevExpress.XtraEditors.PanelControl panelMiddle;
		private CYDETOR.TelroNex.Controls.PrintButton printButton1;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
		private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
		private CYDETOR.TelroNex.GL.BankBookAnalysis2.UCBankBookManager2 ucBankBookManager21;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		    System.ComponentModel.ComponentResourceManager resources =
		        new System.ComponentModel.ComponentResourceManager(typeof (FormBankBookManagerAnalysis2));
		    this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
		    this.bar1 = new DevExpress.XtraBars.Bar();
		    this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
		    this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
		    this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
		    this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
		    this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
		    this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
		    this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
		    this.popupMenuReport = new DevExpress.XtraBars.PopupMenu(this.components);
		    this.bar2 = new DevExpress.XtraBars.Bar();
		    this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
		    this.panelTop = new DevExpress.XtraEditors.PanelControl();
		    this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
		    this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
		    this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
		    this.label1 = new System.Windows.Forms.Label();
		    this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
		    this.panelMiddle = new DevExpress.XtraEditors.PanelControl();
		    this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
		    this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
		    this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
		    this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
		    this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
		    this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
		    this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
		    this.ucBankBookManager21 = new CYDETOR.TelroNex.GL.BankBookAnalysis2.UCBankBookManager2();
		    this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
		    this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
		    ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
		    this.panelTop.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
		    this.groupControl2.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
		    this.groupControl1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).BeginInit();
		    this.panelMiddle.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
		    this.xtraTabControl1.SuspendLayout();
		    this.xtraTabPage1.SuspendLayout();
		    this.xtraTabPage2.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // barManager1
		    // 
		    this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
		    this.barManager1.DockControls.Add(this.barDockControlTop);
		    this.barManager1.DockControls.Add(this.barDockControlBottom);
		    this.barManager1.DockControls.Add(this.barDockControlLeft);
		    this.barManager1.DockControls.Add(this.barDockControlRight);
		    this.barManager1.Form = this;
		    this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barReportOptions});
		    this.barManager1.MainMenu = this.bar1;
		    this.barManager1.MaxItemId = 3;
		    // 
		    // bar1
		    // 
		    this.bar1.BarName = "Custom 1";
		    this.bar1.DockCol = 0;
		    this.bar1.DockRow = 0;
		    this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
		    this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
		    this.bar1.OptionsBar.AllowQuickCustomization = false;
		    this.bar1.OptionsBar.DrawDragBorder = false;
		    this.bar1.OptionsBar.MultiLine = true;
		    this.bar1.OptionsBar.UseWholeRow = true;
		    resources.ApplyResources(this.bar1, "bar1");
		    // 
		    // barSubItem1
		    // 
		    resources.ApplyResources(this.barSubItem1, "barSubItem1");
		    this.barSubItem1.Id = 0;
		    this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
		    this.barSubItem1.MergeOrder = 1;
		    this.barSubItem1.Name = "barSubItem1";
		    // 
		    // barBtnDesignReport
		    // 
		    resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
		    this.barBtnDesignReport.Id = 1;
		    this.barBtnDesignReport.Name = "barBtnDesignReport";
		    this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignReport_ItemClick);
		    // 
		    // barReportOptions
		    // 
		    resources.ApplyResources(this.barReportOptions, "barReportOptions");
		    this.barReportOptions.Id = 2;
		    this.barReportOptions.Name = "barReportOptions";
		    this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
		    // 
		    // barDockControlTop
		    // 
		    resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
		    this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
		    this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
		    this.barDockControlTop.CausesValidation = false;
		    // 
		    // barDockControlBottom
		    // 
		    resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
		    this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
		    this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
		    this.barDockControlBottom.CausesValidation = false;
		    // 
		    // barDockControlLeft
		    // 
		    resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
		    this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
		    this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
		    this.barDockControlLeft.CausesValidation = false;
		    // 
		    // barDockControlRight
		    // 
		    resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
		    this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
		    this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
		    this.barDockControlRight.CausesValidation = false;
		    // 
		    // popupMenuReport
		    // 
		    this.popupMenuReport.Name = "popupMenuReport";
		    // 
		    // bar2
		    // 
		    this.bar2.BarName = "Custom 1";
		    this.bar2.DockCol = 0;
		    this.bar2.DockRow = 0;
		    this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
		    this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
		    this.bar2.OptionsBar.AllowQuickCustomization = false;
		    this.bar2.OptionsBar.DrawDragBorder = false;
		    this.bar2.OptionsBar.MultiLine = true;
		    this.bar2.OptionsBar.UseWholeRow = true;
		    resources.ApplyResources(this.bar2, "bar2");
		    // 
		    // panelHeader1
		    // 
		    resources.ApplyResources(this.panelHeader1, "panelHeader1");
		    this.panelHeader1.HelpTopicId = "Bank_Book_Analysis.htm";
		    this.panelHeader1.Name = "panelHeader1";
		    // 
		    // panelTop
		    // 
		    resources.ApplyResources(this.panelTop, "panelTop");
		    this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		    this.panelTop.Controls.Add(this.groupControl2);
		    this.panelTop.Controls.Add(this.groupControl1);
		    this.panelTop.Name = "panelTop";
		    // 
		    // groupControl2
		    // 
		    resources.ApplyResources(this.groupControl2, "groupControl2");
		    this.groupControl2.Controls.Add(this.chkedtShowCriteria);
		    this.groupControl2.Name = "groupControl2";
		    // 
		    // chkedtShowCriteria
		    // 
		    resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
		    this.chkedtShowCriteria.Name = "chkedtShowCriteria";
		    this.chkedtShowCriteria.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria.Properties.AccessibleDescription");
		    this.chkedtShowCriteria.Properties.AccessibleName = resources.GetString("chkedtShowCriteria.Properties.AccessibleName");
		    this.chkedtShowCriteria.Properties.AutoHeight = (bool)resources.GetObject("chkedtShowCriteria.Properties.AutoHeight");
		    this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
		    this.chkedtShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueChecked");
		    this.chkedtShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria.Properties.DisplayValueGrayed");
		    this.chkedtShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueUnchecked");
		    // 
		    // groupControl1
		    // 
		    resources.ApplyResources(this.groupControl1, "groupControl1");
		    this.groupControl1.Controls.Add(this.label1);
		    this.groupControl1.Controls.Add(this.dateEditTo);
		    this.groupControl1.Name = "groupControl1";
		    // 
		    // label1
		    // 
		    resources.ApplyResources(this.label1, "label1");
		    this.label1.Name = "label1";
		    // 
		    // dateEditTo
		    // 
		    resources.ApplyResources(this.dateEditTo, "dateEditTo");
		    this.dateEditTo.Name = "dateEditTo";
		    this.dateEditTo.Properties.AccessibleDescription = resources.GetString("dateEditTo.Properties.AccessibleDescription");
		    this.dateEditTo.Properties.AccessibleName = resources.GetString("dateEditTo.Properties.AccessibleName");
		    this.dateEditTo.Properties.AutoHeight = (bool)resources.GetObject("dateEditTo.Properties.AutoHeight");
		    this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
		    this.dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription");
		    this.dateEditTo.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleName");
		    this.dateEditTo.Properties.CalendarTimeProperties.AutoHeight = (bool)resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.AutoHeight");
		    this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
		    this.dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete")));
		    this.dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError = (bool)resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError");
		    this.dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask");
		    this.dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank");
		    this.dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType")));
		    this.dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
		    this.dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral = (bool)resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral");
		    this.dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = (bool)resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders");
		    this.dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat");
		    this.dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt");
		    this.dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue");
		    this.dateEditTo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.Mask.AutoComplete")));
		    this.dateEditTo.Properties.Mask.BeepOnError = (bool)resources.GetObject("dateEditTo.Properties.Mask.BeepOnError");
		    this.dateEditTo.Properties.Mask.EditMask = resources.GetString("dateEditTo.Properties.Mask.EditMask");
		    this.dateEditTo.Properties.Mask.IgnoreMaskBlank = (bool)resources.GetObject("dateEditTo.Properties.Mask.IgnoreMaskBlank");
		    this.dateEditTo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.Mask.MaskType")));
		    this.dateEditTo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.Mask.PlaceHolder")));
		    this.dateEditTo.Properties.Mask.SaveLiteral = (bool)resources.GetObject("dateEditTo.Properties.Mask.SaveLiteral");
		    this.dateEditTo.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("dateEditTo.Properties.Mask.ShowPlaceHolders");
		    this.dateEditTo.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("dateEditTo.Properties.Mask.UseMaskAsDisplayFormat");
		    this.dateEditTo.Properties.NullValuePrompt = resources.GetString("dateEditTo.Properties.NullValuePrompt");
		    this.dateEditTo.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("dateEditTo.Properties.NullValuePromptShowForEmptyValue");
		    // 
		    // panelMiddle
		    // 
		    resources.ApplyResources(this.panelMiddle, "panelMiddle");
		    this.panelMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		    this.panelMiddle.Controls.Add(this.printButton1);
		    this.panelMiddle.Controls.Add(this.previewButton1);
		    this.panelMiddle.Controls.Add(this.sbtnInquiry);
		    this.panelMiddle.Controls.Add(this.sbtnToggleOptions);
		    this.panelMiddle.Controls.Add(this.sbtnClose);
		    this.panelMiddle.Name = "panelMiddle";
		    // 
		    // printButton1
		    // 
		    resources.ApplyResources(this.printButton1, "printButton1");
		    this.printButton1.Name = "printButton1";
		    this.printButton1.ReportType = "";
		    this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
		    // 
		    // previewButton1
		    // 
		    resources.ApplyResources(this.previewButton1, "previewButton1");
		    this.previewButton1.Name = "previewButton1";
		    this.previewButton1.ReportType = "";
		    this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
		    // 
		    // sbtnInquiry
		    // 
		    resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
		    this.sbtnInquiry.Name = "sbtnInquiry";
		    this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
		    // 
		    // sbtnToggleOptions
		    // 
		    resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
		    this.sbtnToggleOptions.Name = "sbtnToggleOptions";
		    this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
		    // 
		    // sbtnClose
		    // 
		    resources.ApplyResources(this.sbtnClose, "sbtnClose");
		    this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    this.sbtnClose.Name = "sbtnClose";
		    this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
		    // 
		    // xtraTabControl1
		    // 
		    resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
		    this.xtraTabControl1.Name = "xtraTabControl1";
		    this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
		    this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
		    // 
		    // xtraTabPage1
		    // 
		    resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
		    this.xtraTabPage1.Controls.Add(this.ucBankBookManager21);
		    this.xtraTabPage1.Name = "xtraTabPage1";
		    // 
		    // ucBankBookManager21
		    // 
		    resources.ApplyResources(this.ucBankBookManager21, "ucBankBookManager21");
		    this.ucBankBookManager21.Name = "ucBankBookManager21";
		    // 
		    // xtraTabPage2
		    // 
		    resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
		    this.xtraTabPage2.Controls.Add(this.memoEdit_Criteria);
		    this.xtraTabPage2.Name = "xtraTabPage2";
		    // 
		    // memoEdit_Criteria
		    // 
		    resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
		    this.memoEdit_Criteria.Name = "memoEdit_Criteria";
		    this.memoEdit_Criteria.Properties.AccessibleDescription = resources.GetString("memoEdit_Criteria.Properties.AccessibleDescription");
		    this.memoEdit_Criteria.Properties.AccessibleName = resources.GetString("memoEdit_Criteria.Properties.AccessibleName");
		    this.memoEdit_Criteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font")));
		    this.memoEdit_Criteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.GradientMode")));
		    this.memoEdit_Criteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Image")));
		    this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
		    this.memoEdit_Criteria.Properties.NullValuePrompt = resources.GetString("memoEdit_Criteria.Properties.NullValuePrompt");
		    this.memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue");
		    this.memoEdit_Criteria.Properties.ReadOnly = true;
		    this.memoEdit_Criteria.UseOptimizedRendering = true;
		    // 
		    // FormBankBookManagerAnalysis2
		    // 
		    resources.ApplyResources(this, "$this");
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		    this.CancelButton = this.sbtnClose;
		    this.Controls.Add(this.xtraTabControl1);
		    this.Controls.Add(this.panelMiddle);
		    this.Controls.Add(this.panelTop);
		    this.Controls.Add(this.panelHeader1);
		    this.Controls.Add(this.barDockControlLeft);
		    this.Controls.Add(this.barDockControlRight);
		    this.Controls.Add(this.barDockControlBottom);
		    this.Controls.Add(this.barDockControlTop);
		    this.KeyPreview = true;
		    this.Name = "FormBankBookManagerAnalysis2";
		    this.Load += new System.EventHandler(this.FormBankBookManagerAnalysis2_Load);
		    this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBankBookManagerAnalysis2_KeyDown);
		    ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
		    this.panelTop.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
		    this.groupControl2.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
		    this.groupControl1.ResumeLayout(false);
		    this.groupControl1.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).EndInit();
		    this.panelMiddle.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
		    this.xtraTabControl1.ResumeLayout(false);
		    this.xtraTabPage1.ResumeLayout(false);
		    this.xtraTabPage2.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
		    this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// InitializeComponent must run before any control is touched. The date defaults to today
		/// at midnight, and Design Report stays disabled until the first successful inquiry enables
		/// it.
		/// </summary>
		public FormBankBookManagerAnalysis2(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.previewButton1.ReportType = "Bank Book Manager Analysis";
			this.previewButton1.SetDBSetting(dbSetting);
			this.printButton1.ReportType = "Bank Book Manager Analysis";
			this.printButton1.SetDBSetting(dbSetting);
			this.myDBSetting = dbSetting;
			this.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
			this.myFormHelper = BankBookManagerAnalysisFormHelper.Create(this.myDBSetting);
			this.dateEditTo.DateTime = DateTime.Now.Date;
			this.barBtnDesignReport.Enabled = false;

			this.InitializeSettings();
			this.InitializeFormControl();
			this.myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
			this.RefreshDesignReport();
			// Re-runs RefreshDesignReport whenever access rights change, so the menu item's
			// visibility follows the current rights while the form is open.
			this.myUserAuthentication.AccessRight.AddListener(new Authentication.AccessRightListenerDelegate(this.RefreshDesignReport), this);
			Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Bank_Book_Analysis.htm");

			ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(BankBookManagerStringId.OpenedBankBookAnalysisWindow, this.myUserAuthentication.LoginUserID), "");
		}

		/// <summary>
		/// Restores the checkbox from the helper's stored criteria, so the form opens with the last
		/// show-criteria choice.
		/// </summary>
		private void InitializeSettings()
		{
			this.chkedtShowCriteria.Checked = this.myFormHelper.Criteria.IsShowCriteria;
		}

		/// <summary>
		/// Registers a display type for each named field, for example the balance and amount fields
		/// as Currency and DocDate as Date, and then applies them to the form's controls.
		/// </summary>
		private void InitializeFormControl()
		{
			TelroNex.XtraUtils.FormControlUtil helper = new TelroNex.XtraUtils.FormControlUtil(this.myDBSetting, false);
			helper.AddField("ODLimit", "Currency");
			helper.AddField("LedgerBal", "Currency");
			helper.AddField("AvailableBal", "Currency");
			helper.AddField("PDChequeIssued", "Currency");
			helper.AddField("PDChequeReceived", "Currency");
			helper.AddField("FutureBal", "Currency");
			helper.AddField("PaymentAmt", "Currency");
			helper.AddField("DocDate", "Date");
			helper.InitControls(this);
		}

		/// <summary>
		/// Controls only visibility, from the TOOLS_RPT_SHOW right. Whether the item is enabled is
		/// set separately by the constructor and the inquiry.
		/// </summary>
		private void RefreshDesignReport()
		{
			bool isAccessible = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			this.barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(isAccessible);
		}


		/// <summary>
		/// Checks the preview right first. If the user control has not been reloaded, it clicks
		/// Inquiry so the report has data, then copies the checkbox and date into Criteria so the
		/// report's readable criteria text matches the screen.
		/// </summary>
		private void previewButton1_Preview(object sender, PrintEventArgs e)
		{
			if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_BANKBOOK_PREVIEW", this))
				return;
			if (!this.ucBankBookManager21.IsReload)
			{
				this.sbtnInquiry.PerformClick();
			}
			this.myFormHelper.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;
			this.myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime;
			// The previous cursor is restored in finally, so an exception from the report tool
			// does not leave the wait cursor showing.
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				CYDETOR.TelroNex.Report.ReportInfo reportInfo = new TelroNex.Report.ReportInfo(Localizer.GetString(BankBookManagerAnalysis2StringId.BankBookAnalysisReport), "GL_BANKBOOK_PRINT", "GL_BANKBOOK_EXPORT", this.myFormHelper.Criteria.ReadableText);
				TelroNex.Report.ReportTool.PreviewReport("Bank Book Manager Analysis", this.myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, true, false, this.myFormHelper.ReportOption, reportInfo);
			}
			finally
			{
				Cursor.Current = currentCursor;
			}
		}

		/// <summary>
		/// Same flow as preview but with the print right. ToDate is not copied here, so the report
		/// uses the date stored by the last inquiry or by Load.
		/// </summary>
		private void printButton1_Print(object sender, PrintEventArgs e)
		{
			if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_BANKBOOK_PRINT", this))
				return;
			if (!this.ucBankBookManager21.IsReload)
			{
				this.sbtnInquiry.PerformClick();
			}
			this.myFormHelper.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;

			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				CYDETOR.TelroNex.Report.ReportInfo reportInfo = new TelroNex.Report.ReportInfo(Localizer.GetString(BankBookManagerAnalysis2StringId.BankBookAnalysisReport), "GL_BANKBOOK_PRINT", "GL_BANKBOOK_EXPORT", this.myFormHelper.Criteria.ReadableText);
				TelroNex.Report.ReportTool.PrintReport("Bank Book Manager Analysis", this.myFormHelper.GetReportDesignerDataSource(), this.myDBSetting, true, this.myFormHelper.ReportOption, reportInfo);
			}
			finally
			{
				Cursor.Current = currentCursor;
			}
		}

		/// <summary>
		/// Stops with a message if the date is empty or earlier than the fiscal data start.
		/// Otherwise it updates Criteria, reloads the user control and enables the output actions.
		/// </summary>
		private void sbtnInquiry_Click(object sender, EventArgs e)
		{
			// A cleared DateEdit can report either null or DBNull, so both count as no date.
			if (this.dateEditTo.EditValue == null || this.dateEditTo.EditValue == DBNull.Value)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this,
					Localizer.GetString(BankBookManagerStringId.ErrorMessage_SetReportDate));
				this.dateEditTo.Focus();
				return;
			}
			if (this.dateEditTo.EditValue != null)
			{
				// Lower bound for the analysis. For example, with a start of 1 Jan and a chosen
				// date of 15 Dec the year before, the editor is reset to 1 Jan and the user must
				// click Inquiry again.
				DateTime startDate = Common.FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartDate;
				if (this.dateEditTo.DateTime < startDate)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this,
						Localizer.GetString(BankBookManagerStringId.ErrorMessage_DateRangeIncorrect, startDate.ToLongDateString()));
					this.dateEditTo.DateTime = startDate;
					this.dateEditTo.Focus();
					return;
				}
			}
			this.myFormHelper.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;
			this.myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime;
			// The control is initialized and then reloaded with the same date, so its data matches
			// the date stored in Criteria just above.
			this.ucBankBookManager21.Initialize(this.myDBSetting,this.dateEditTo.DateTime);
			this.ucBankBookManager21.Reload(this.dateEditTo.DateTime,true);
			this.printButton1.Enabled = true;
			this.barBtnDesignReport.Enabled = true;
			this.previewButton1.Enabled = true;
			this.sbtnToggleOptions.Enabled = true;
			// Filled only after Criteria is updated, so the criteria tab shows the values this
			// inquiry used.
			this.memoEdit_Criteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;

			ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(BankBookManagerStringId.InquiredBankBookAnalysis, this.myUserAuthentication.LoginUserID), this.myFormHelper.Criteria.ReadableText);
		}

		/// <summary>
		/// Hides or shows the options panel. The caption then names the opposite action, for
		/// example Show Options once the panel is hidden.
		/// </summary>
		private void sbtnToggleOptions_Click(object sender, EventArgs e)
		{
			this.panelTop.Visible = !this.panelTop.Visible;
			if (this.panelTop.Visible)
			{
				this.sbtnToggleOptions.Text = Localizer.GetString(BankBookManagerStringId.Code_HideOptions);
			}
			else
			{
				this.sbtnToggleOptions.Text = Localizer.GetString(BankBookManagerStringId.Code_ShowOptions);
			}
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Syncs Criteria with the default date so the criteria tab has text before any inquiry.
		/// </summary>
		private void FormBankBookManagerAnalysis2_Load(object sender, EventArgs e)
		{
			this.myFormHelper.Criteria.ToDate = this.dateEditTo.DateTime;
			this.memoEdit_Criteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;
		}

		private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.myFormHelper.Criteria.IsShowCriteria = this.chkedtShowCriteria.Checked;
			this.myFormHelper.DesignReport();
		}

		/// <summary>
		/// The option is saved right after the dialog closes, whatever the dialog returns.
		/// </summary>
		private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			CommonForms.FormBasicReportOption.ShowReportOption(this.myFormHelper.ReportOption);
			this.myFormHelper.SaveReportOption();
		}

		/// <summary>
		/// KeyPreview is on, so these keys reach the form even when a child control has focus. F9
		/// runs Inquiry, F8 Preview, F7 Print and F6 the options toggle, and each acts only while
		/// its button is enabled.
		/// </summary>
		private void FormBankBookManagerAnalysis2_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F9)
			{
				if (this.sbtnInquiry.Enabled)
				{
					this.sbtnInquiry.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F8)
			{
				if (this.previewButton1.Enabled)
				{
					this.previewButton1.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F7)
			{
				if (this.printButton1.Enabled)
				{
					this.printButton1.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F6)
			{
				if (this.sbtnToggleOptions.Enabled)
				{
					this.sbtnToggleOptions.PerformClick();
				}
			}
		}

		/// <summary>
		/// Frees the designer's component container, which holds the bar manager and popup menu,
		/// before the base form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
