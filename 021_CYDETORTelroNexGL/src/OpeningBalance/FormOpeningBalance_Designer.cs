/*
 * Declares the form's controls, builds them in InitializeComponent, and removes the access-right
 * listener when the form is disposed. The project tree uses ProjNo as its key and ParentProjNo as
 * its parent field, and the department tree uses DeptNo and ParentDeptNo; FindNodeByKeyID in the
 * code-behind looks nodes up by these keys. Both trees show summary footers and send cell styling
 * and focus changes to handlers in the other half of the class. The form sets KeyPreview, opens
 * maximized, and wires up its Load and KeyDown handlers.
 */
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.GL.OpeningBalance
{
    partial class FormOpeningBalance
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TreeListColumn treeListColDescription;
        private TreeListColumn treeListColDR;
        private TreeListColumn treeListColCR;
        private TreeListColumn treeListColHomeDR;
        private TreeListColumn treeListColHomeCR;
        private TreeListColumn treeListColProjNo;
        private TreeListColumn treeListColDeptDescription;
        private TreeListColumn treeListColDeptNo;
        private TreeListColumn treeListColDeptDR;
        private TreeListColumn treeListColDeptCR;
        private TreeListColumn treeListColDeptHomeDR;
        private TreeListColumn treeListColDeptHomeCR;
        private TreeListColumn treeListColBalanceStatus;
        private TreeListColumn treeListColDeptBalanceStatus;
        private Bar bar1;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private BarSubItem barSubItem2;
        /// <summary>
        /// Created disabled; the Load handler enables it, and RefreshDesignReport sets its
        /// visibility.
        /// </summary>
        private BarButtonItem barBtnDesignReport;
        private BarButtonItem barButtonItem4;
        private BarManager barManager1;
        /// <summary>
        /// Bound to the LeafNode field and kept out of the customization form.
        /// </summary>
        private TreeListColumn treeListLeafNode;
        private PanelControl panel1;
        /// <summary>
        /// Its caption, set by SetEditOrViewButton, also decides which checks btnEditView_Click
        /// runs.
        /// </summary>
        private SimpleButton btnEditView;
        private SplitterControl splitter1;
        private TreeList treeListProjectOpeningBalance;
        private TreeList treeListDeptOpeningBalance;
        private SimpleButton sbtnRefresh;
        private Label label1;
        private PanelControl pnlProjectView;
        private Label label2;
        private PanelControl pnlDeptView;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private SimpleButton sBtnPrint;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Removes the listener added in the constructor so that RefreshDesignReport is no
            // longer called for this form; this step runs whether or not disposing is true.
            if (myAccessRightDelegate != null)
            {
                myUserAuthentication.AccessRight.RemoveListener(myAccessRightDelegate);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOpeningBalance));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sBtnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditView = new DevExpress.XtraEditors.SimpleButton();
            this.treeListProjectOpeningBalance = new DevExpress.XtraTreeList.TreeList();
            this.treeListColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColProjNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColDR = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColCR = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColHomeDR = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColHomeCR = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColBalanceStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListLeafNode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
            this.treeListDeptOpeningBalance = new DevExpress.XtraTreeList.TreeList();
            this.treeListColDeptDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColDeptNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColDeptDR = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColDeptCR = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColDeptHomeDR = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColDeptHomeCR = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColDeptBalanceStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.pnlProjectView = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlDeptView = new DevExpress.XtraEditors.PanelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListProjectOpeningBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListDeptOpeningBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProjectView)).BeginInit();
            this.pnlProjectView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDeptView)).BeginInit();
            this.pnlDeptView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sBtnPrint);
            this.panel1.Controls.Add(this.sbtnRefresh);
            this.panel1.Controls.Add(this.btnEditView);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sBtnPrint
            // 
            resources.ApplyResources(this.sBtnPrint, "sBtnPrint");
            this.sBtnPrint.Name = "sBtnPrint";
            this.sBtnPrint.Click += new System.EventHandler(this.sBtnPrint_Click);
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.Click += new System.EventHandler(this.sbtnRefresh_Click);
            // 
            // btnEditView
            // 
            resources.ApplyResources(this.btnEditView, "btnEditView");
            this.btnEditView.Name = "btnEditView";
            this.btnEditView.Click += new System.EventHandler(this.btnEditView_Click);
            // 
            // treeListProjectOpeningBalance
            // 
            this.treeListProjectOpeningBalance.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.Empty.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.Empty.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.Empty.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.Empty.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.EvenRow.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListProjectOpeningBalance.Appearance.EvenRow.GradientMode")));
            this.treeListProjectOpeningBalance.Appearance.EvenRow.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.FocusedCell.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.FocusedCell.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.FocusedCell.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.FocusedRow.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.FocusedRow.BackColor2")));
            this.treeListProjectOpeningBalance.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.FocusedRow.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.FocusedRow.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.FooterPanel.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.FooterPanel.BackColor2")));
            this.treeListProjectOpeningBalance.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.FooterPanel.BorderColor")));
            this.treeListProjectOpeningBalance.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.FooterPanel.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListProjectOpeningBalance.Appearance.FooterPanel.GradientMode")));
            this.treeListProjectOpeningBalance.Appearance.FooterPanel.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.treeListProjectOpeningBalance.Appearance.FooterPanel.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.GroupButton.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.GroupButton.BorderColor")));
            this.treeListProjectOpeningBalance.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.GroupButton.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.GroupButton.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.GroupButton.Options.UseBorderColor = true;
            this.treeListProjectOpeningBalance.Appearance.GroupButton.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.GroupFooter.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.GroupFooter.BackColor2")));
            this.treeListProjectOpeningBalance.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.GroupFooter.BorderColor")));
            this.treeListProjectOpeningBalance.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.GroupFooter.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListProjectOpeningBalance.Appearance.GroupFooter.GradientMode")));
            this.treeListProjectOpeningBalance.Appearance.GroupFooter.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.treeListProjectOpeningBalance.Appearance.GroupFooter.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.HeaderPanel.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.HeaderPanel.BackColor2")));
            this.treeListProjectOpeningBalance.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.HeaderPanel.BorderColor")));
            this.treeListProjectOpeningBalance.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("treeListProjectOpeningBalance.Appearance.HeaderPanel.Font")));
            this.treeListProjectOpeningBalance.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.HeaderPanel.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListProjectOpeningBalance.Appearance.HeaderPanel.GradientMode")));
            this.treeListProjectOpeningBalance.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.treeListProjectOpeningBalance.Appearance.HeaderPanel.Options.UseFont = true;
            this.treeListProjectOpeningBalance.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.HideSelectionRow.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.HideSelectionRow.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.HorzLine.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.HorzLine.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.HorzLine.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.HorzLine.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.OddRow.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.OddRow.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.OddRow.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.OddRow.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.Preview.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.Preview.BackColor2")));
            this.treeListProjectOpeningBalance.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("treeListProjectOpeningBalance.Appearance.Preview.Font")));
            this.treeListProjectOpeningBalance.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.Preview.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.Preview.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.Preview.Options.UseFont = true;
            this.treeListProjectOpeningBalance.Appearance.Preview.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.Row.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.Row.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.Row.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.Row.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.SelectedRow.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.SelectedRow.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.SelectedRow.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.VertLine.BackColor")));
            this.treeListProjectOpeningBalance.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.Appearance.VertLine.ForeColor")));
            this.treeListProjectOpeningBalance.Appearance.VertLine.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.Appearance.VertLine.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.EvenRow.BackColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.EvenRow.GradientMode")));
            this.treeListProjectOpeningBalance.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.FooterPanel.BackColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.FooterPanel.BackColor2")));
            this.treeListProjectOpeningBalance.AppearancePrint.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.FooterPanel.BorderColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.FooterPanel.ForeColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.FooterPanel.GradientMode")));
            this.treeListProjectOpeningBalance.AppearancePrint.FooterPanel.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.FooterPanel.Options.UseBorderColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.FooterPanel.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.GroupFooter.BackColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.GroupFooter.BackColor2")));
            this.treeListProjectOpeningBalance.AppearancePrint.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.GroupFooter.BorderColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.GroupFooter.ForeColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.GroupFooter.GradientMode")));
            this.treeListProjectOpeningBalance.AppearancePrint.GroupFooter.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.GroupFooter.Options.UseBorderColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.GroupFooter.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.BackColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.BackColor2")));
            this.treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.BorderColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.Font")));
            this.treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.ForeColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.GradientMode")));
            this.treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.Options.UseBorderColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.Options.UseFont = true;
            this.treeListProjectOpeningBalance.AppearancePrint.HeaderPanel.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.OddRow.BackColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.OddRow.ForeColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.OddRow.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.OddRow.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.Preview.BackColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.Preview.BackColor2")));
            this.treeListProjectOpeningBalance.AppearancePrint.Preview.Font = ((System.Drawing.Font)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.Preview.Font")));
            this.treeListProjectOpeningBalance.AppearancePrint.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.Preview.ForeColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.Preview.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.Preview.Options.UseFont = true;
            this.treeListProjectOpeningBalance.AppearancePrint.Preview.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.Row.BackColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProjectOpeningBalance.AppearancePrint.Row.ForeColor")));
            this.treeListProjectOpeningBalance.AppearancePrint.Row.Options.UseBackColor = true;
            this.treeListProjectOpeningBalance.AppearancePrint.Row.Options.UseForeColor = true;
            this.treeListProjectOpeningBalance.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColDescription,
            this.treeListColProjNo,
            this.treeListColDR,
            this.treeListColCR,
            this.treeListColHomeDR,
            this.treeListColHomeCR,
            this.treeListColBalanceStatus,
            this.treeListLeafNode});
            resources.ApplyResources(this.treeListProjectOpeningBalance, "treeListProjectOpeningBalance");
            this.treeListProjectOpeningBalance.KeyFieldName = "ProjNo";
            this.treeListProjectOpeningBalance.Name = "treeListProjectOpeningBalance";
            this.treeListProjectOpeningBalance.OptionsMenu.EnableFooterMenu = false;
            this.treeListProjectOpeningBalance.OptionsView.EnableAppearanceEvenRow = true;
            this.treeListProjectOpeningBalance.OptionsView.EnableAppearanceOddRow = true;
            this.treeListProjectOpeningBalance.OptionsView.ShowSummaryFooter = true;
            this.treeListProjectOpeningBalance.ParentFieldName = "ParentProjNo";
            this.treeListProjectOpeningBalance.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeListProjectOpeningBalance_GetCustomNodeCellStyle);
            this.treeListProjectOpeningBalance.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListOpeningBalance_FocusedNodeChanged);
            // 
            // treeListColDescription
            // 
            resources.ApplyResources(this.treeListColDescription, "treeListColDescription");
            this.treeListColDescription.FieldName = "Description";
            this.treeListColDescription.Name = "treeListColDescription";
            this.treeListColDescription.OptionsColumn.AllowFocus = false;
            this.treeListColDescription.OptionsColumn.AllowMove = false;
            this.treeListColDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColDescription.OptionsColumn.ReadOnly = true;
            // 
            // treeListColProjNo
            // 
            resources.ApplyResources(this.treeListColProjNo, "treeListColProjNo");
            this.treeListColProjNo.FieldName = "DisplayProjNo";
            this.treeListColProjNo.Name = "treeListColProjNo";
            this.treeListColProjNo.OptionsColumn.AllowFocus = false;
            this.treeListColProjNo.OptionsColumn.ReadOnly = true;
            // 
            // treeListColDR
            // 
            resources.ApplyResources(this.treeListColDR, "treeListColDR");
            this.treeListColDR.FieldName = "DR";
            this.treeListColDR.Name = "treeListColDR";
            this.treeListColDR.OptionsColumn.AllowFocus = false;
            this.treeListColDR.OptionsColumn.ReadOnly = true;
            // 
            // treeListColCR
            // 
            resources.ApplyResources(this.treeListColCR, "treeListColCR");
            this.treeListColCR.FieldName = "CR";
            this.treeListColCR.Name = "treeListColCR";
            this.treeListColCR.OptionsColumn.AllowFocus = false;
            this.treeListColCR.OptionsColumn.ReadOnly = true;
            // 
            // treeListColHomeDR
            // 
            resources.ApplyResources(this.treeListColHomeDR, "treeListColHomeDR");
            this.treeListColHomeDR.FieldName = "HomeDR";
            this.treeListColHomeDR.Name = "treeListColHomeDR";
            this.treeListColHomeDR.OptionsColumn.AllowFocus = false;
            this.treeListColHomeDR.OptionsColumn.ReadOnly = true;
            // 
            // treeListColHomeCR
            // 
            resources.ApplyResources(this.treeListColHomeCR, "treeListColHomeCR");
            this.treeListColHomeCR.FieldName = "HomeCR";
            this.treeListColHomeCR.Name = "treeListColHomeCR";
            this.treeListColHomeCR.OptionsColumn.AllowFocus = false;
            this.treeListColHomeCR.OptionsColumn.ReadOnly = true;
            // 
            // treeListColBalanceStatus
            // 
            resources.ApplyResources(this.treeListColBalanceStatus, "treeListColBalanceStatus");
            this.treeListColBalanceStatus.FieldName = "BalanceStatus";
            this.treeListColBalanceStatus.Name = "treeListColBalanceStatus";
            this.treeListColBalanceStatus.OptionsColumn.AllowFocus = false;
            this.treeListColBalanceStatus.OptionsColumn.ReadOnly = true;
            // 
            // treeListLeafNode
            // 
            resources.ApplyResources(this.treeListLeafNode, "treeListLeafNode");
            this.treeListLeafNode.FieldName = "LeafNode";
            this.treeListLeafNode.Name = "treeListLeafNode";
            this.treeListLeafNode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // treeListDeptOpeningBalance
            // 
            this.treeListDeptOpeningBalance.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.Empty.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.Empty.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.Empty.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.Empty.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.EvenRow.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListDeptOpeningBalance.Appearance.EvenRow.GradientMode")));
            this.treeListDeptOpeningBalance.Appearance.EvenRow.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.FocusedCell.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.FocusedCell.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.FocusedCell.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.FocusedRow.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.FocusedRow.BackColor2")));
            this.treeListDeptOpeningBalance.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.FocusedRow.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.FocusedRow.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.FooterPanel.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.FooterPanel.BackColor2")));
            this.treeListDeptOpeningBalance.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.FooterPanel.BorderColor")));
            this.treeListDeptOpeningBalance.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.FooterPanel.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListDeptOpeningBalance.Appearance.FooterPanel.GradientMode")));
            this.treeListDeptOpeningBalance.Appearance.FooterPanel.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.treeListDeptOpeningBalance.Appearance.FooterPanel.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.GroupButton.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.GroupButton.BorderColor")));
            this.treeListDeptOpeningBalance.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.GroupButton.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.GroupButton.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.GroupButton.Options.UseBorderColor = true;
            this.treeListDeptOpeningBalance.Appearance.GroupButton.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.GroupFooter.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.GroupFooter.BackColor2")));
            this.treeListDeptOpeningBalance.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.GroupFooter.BorderColor")));
            this.treeListDeptOpeningBalance.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.GroupFooter.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListDeptOpeningBalance.Appearance.GroupFooter.GradientMode")));
            this.treeListDeptOpeningBalance.Appearance.GroupFooter.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.treeListDeptOpeningBalance.Appearance.GroupFooter.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.HeaderPanel.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.HeaderPanel.BackColor2")));
            this.treeListDeptOpeningBalance.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.HeaderPanel.BorderColor")));
            this.treeListDeptOpeningBalance.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("treeListDeptOpeningBalance.Appearance.HeaderPanel.Font")));
            this.treeListDeptOpeningBalance.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.HeaderPanel.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListDeptOpeningBalance.Appearance.HeaderPanel.GradientMode")));
            this.treeListDeptOpeningBalance.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.treeListDeptOpeningBalance.Appearance.HeaderPanel.Options.UseFont = true;
            this.treeListDeptOpeningBalance.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.HideSelectionRow.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.HideSelectionRow.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.HorzLine.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.HorzLine.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.HorzLine.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.HorzLine.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.OddRow.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.OddRow.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.OddRow.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.OddRow.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.Preview.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.Preview.BackColor2")));
            this.treeListDeptOpeningBalance.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("treeListDeptOpeningBalance.Appearance.Preview.Font")));
            this.treeListDeptOpeningBalance.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.Preview.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.Preview.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.Preview.Options.UseFont = true;
            this.treeListDeptOpeningBalance.Appearance.Preview.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.Row.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.Row.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.Row.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.Row.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.SelectedRow.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.SelectedRow.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.SelectedRow.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.VertLine.BackColor")));
            this.treeListDeptOpeningBalance.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDeptOpeningBalance.Appearance.VertLine.ForeColor")));
            this.treeListDeptOpeningBalance.Appearance.VertLine.Options.UseBackColor = true;
            this.treeListDeptOpeningBalance.Appearance.VertLine.Options.UseForeColor = true;
            this.treeListDeptOpeningBalance.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColDeptDescription,
            this.treeListColDeptNo,
            this.treeListColDeptDR,
            this.treeListColDeptCR,
            this.treeListColDeptHomeDR,
            this.treeListColDeptHomeCR,
            this.treeListColDeptBalanceStatus});
            resources.ApplyResources(this.treeListDeptOpeningBalance, "treeListDeptOpeningBalance");
            this.treeListDeptOpeningBalance.KeyFieldName = "DeptNo";
            this.treeListDeptOpeningBalance.Name = "treeListDeptOpeningBalance";
            this.treeListDeptOpeningBalance.OptionsMenu.EnableFooterMenu = false;
            this.treeListDeptOpeningBalance.OptionsView.EnableAppearanceEvenRow = true;
            this.treeListDeptOpeningBalance.OptionsView.EnableAppearanceOddRow = true;
            this.treeListDeptOpeningBalance.OptionsView.ShowSummaryFooter = true;
            this.treeListDeptOpeningBalance.ParentFieldName = "ParentDeptNo";
            this.treeListDeptOpeningBalance.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeListDeptOpeningBalance_GetCustomNodeCellStyle);
            this.treeListDeptOpeningBalance.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListDeptOpeningBalance_FocusedNodeChanged);
            // 
            // treeListColDeptDescription
            // 
            resources.ApplyResources(this.treeListColDeptDescription, "treeListColDeptDescription");
            this.treeListColDeptDescription.FieldName = "Description";
            this.treeListColDeptDescription.Name = "treeListColDeptDescription";
            this.treeListColDeptDescription.OptionsColumn.AllowFocus = false;
            this.treeListColDeptDescription.OptionsColumn.AllowMove = false;
            this.treeListColDeptDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColDeptDescription.OptionsColumn.ReadOnly = true;
            // 
            // treeListColDeptNo
            // 
            resources.ApplyResources(this.treeListColDeptNo, "treeListColDeptNo");
            this.treeListColDeptNo.FieldName = "DisplayDeptNo";
            this.treeListColDeptNo.Name = "treeListColDeptNo";
            this.treeListColDeptNo.OptionsColumn.AllowFocus = false;
            this.treeListColDeptNo.OptionsColumn.ReadOnly = true;
            // 
            // treeListColDeptDR
            // 
            resources.ApplyResources(this.treeListColDeptDR, "treeListColDeptDR");
            this.treeListColDeptDR.FieldName = "DR";
            this.treeListColDeptDR.Name = "treeListColDeptDR";
            this.treeListColDeptDR.OptionsColumn.AllowFocus = false;
            this.treeListColDeptDR.OptionsColumn.ReadOnly = true;
            // 
            // treeListColDeptCR
            // 
            resources.ApplyResources(this.treeListColDeptCR, "treeListColDeptCR");
            this.treeListColDeptCR.FieldName = "CR";
            this.treeListColDeptCR.Name = "treeListColDeptCR";
            this.treeListColDeptCR.OptionsColumn.AllowFocus = false;
            this.treeListColDeptCR.OptionsColumn.ReadOnly = true;
            // 
            // treeListColDeptHomeDR
            // 
            resources.ApplyResources(this.treeListColDeptHomeDR, "treeListColDeptHomeDR");
            this.treeListColDeptHomeDR.FieldName = "HomeDR";
            this.treeListColDeptHomeDR.Name = "treeListColDeptHomeDR";
            this.treeListColDeptHomeDR.OptionsColumn.AllowFocus = false;
            this.treeListColDeptHomeDR.OptionsColumn.ReadOnly = true;
            // 
            // treeListColDeptHomeCR
            // 
            resources.ApplyResources(this.treeListColDeptHomeCR, "treeListColDeptHomeCR");
            this.treeListColDeptHomeCR.FieldName = "HomeCR";
            this.treeListColDeptHomeCR.Name = "treeListColDeptHomeCR";
            this.treeListColDeptHomeCR.OptionsColumn.AllowFocus = false;
            this.treeListColDeptHomeCR.OptionsColumn.ReadOnly = true;
            // 
            // treeListColDeptBalanceStatus
            // 
            resources.ApplyResources(this.treeListColDeptBalanceStatus, "treeListColDeptBalanceStatus");
            this.treeListColDeptBalanceStatus.FieldName = "BalanceStatus";
            this.treeListColDeptBalanceStatus.Name = "treeListColDeptBalanceStatus";
            this.treeListColDeptBalanceStatus.OptionsColumn.AllowFocus = false;
            this.treeListColDeptBalanceStatus.OptionsColumn.ReadOnly = true;
            // 
            // pnlProjectView
            // 
            this.pnlProjectView.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlProjectView.Appearance.BackColor")));
            this.pnlProjectView.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("pnlProjectView.Appearance.BackColor2")));
            this.pnlProjectView.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pnlProjectView.Appearance.GradientMode")));
            this.pnlProjectView.Appearance.Options.UseBackColor = true;
            this.pnlProjectView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlProjectView.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlProjectView, "pnlProjectView");
            this.pnlProjectView.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlProjectView.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlProjectView.Name = "pnlProjectView";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // pnlDeptView
            // 
            this.pnlDeptView.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlDeptView.Appearance.BackColor")));
            this.pnlDeptView.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("pnlDeptView.Appearance.BackColor2")));
            this.pnlDeptView.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("pnlDeptView.Appearance.GradientMode")));
            this.pnlDeptView.Appearance.Options.UseBackColor = true;
            this.pnlDeptView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlDeptView.Controls.Add(this.label2);
            resources.ApplyResources(this.pnlDeptView, "pnlDeptView");
            this.pnlDeptView.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pnlDeptView.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlDeptView.Name = "pnlDeptView";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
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
            this.barButtonItem1,
            this.barButtonItem2,
            this.barSubItem2,
            this.barBtnDesignReport,
            this.barButtonItem4});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 7;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 3;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4, true)});
            this.barSubItem2.MergeOrder = 1;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Enabled = false;
            this.barBtnDesignReport.Id = 5;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonItem4
            // 
            resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
            this.barButtonItem4.Id = 6;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 2;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // FormOpeningBalance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.treeListDeptOpeningBalance);
            this.Controls.Add(this.pnlDeptView);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeListProjectOpeningBalance);
            this.Controls.Add(this.pnlProjectView);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormOpeningBalance";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormOpeningBalance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOpeningBalance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListProjectOpeningBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListDeptOpeningBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProjectView)).EndInit();
            this.pnlProjectView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDeptView)).EndInit();
            this.pnlDeptView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
