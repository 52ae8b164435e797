/*
 * Lets the user reorder account types and saves that order to the registry when the form closes.
 * The constructor loads a table of account types from PrintChartAccount and binds it to the grid.
 * The Up and Down buttons pass the move to GridViewUtils. The reset handler reloads the table and
 * rebinds it. The closing handler does the saving: it reads the rows in Seq order and writes them
 * as one comma-joined value, whatever way the form is closed.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using System.Data;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID.Misc;

#endregion

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    [SingleInstanceThreadForm]
    public class FormAccountTypeOrder : XtraForm
    {
        #region Private Members
        private DBSetting myDBSetting;
        /// <summary>
        /// Grid data source; the closing handler reads the saved order from its Seq and AccType
        /// columns.
        /// </summary>
        private DataTable myDtblAccType;
        /// <summary>
        /// Registry handle taken from myPrintChartAcc and used for the save when the form closes.
        /// </summary>
        private DBRegistry myDBReg;

        private PrintChartAccount myPrintChartAcc;
        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAccType;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colAccType;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraEditors.SimpleButton sBtnUp;
        private DevExpress.XtraEditors.SimpleButton sBtnDown;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton sBtnReset;

        public FormAccountTypeOrder(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = dbSetting;
            myPrintChartAcc = PrintChartAccount.Create(dbSetting);
            // The initial load passes false, while the reset handler passes true.
            myDtblAccType = myPrintChartAcc.DisplayAccType(false);
            myDBReg = myPrintChartAcc.DBReg;

            gctrReport.DataSource = myDtblAccType;
        }

        /// <summary>
        /// Only the Seq column decides the saved order, because the closing handler sorts by it.
        /// </summary>
        private void sBtnUp_Click(object sender, EventArgs e)
        {
            GridViewUtils.MoveUp(gvAccType);
        }

        private void sBtnDown_Click(object sender, EventArgs e)
        {
            GridViewUtils.MoveDown(gvAccType);
        }

        private void FormAccountTypeOrder_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ChartOfAccountOrderID newReg = new ChartOfAccountOrderID();
            // Sorting the view by Seq makes the loop below visit rows in their displayed order.
            myDtblAccType.DefaultView.Sort = "Seq";

                    String val = "";
                    for (int inx = 0; inx < myDtblAccType.DefaultView.Count; inx++)
                    {
                        val = val + "," + myDtblAccType.DefaultView[inx].Row["AccType"].ToString();
                    }
                    // Drops the leading comma that each pass of the loop adds; for rows A and B,
                    // ",A,B" becomes "A,B".
                    val = val.Substring(1, val.Length - 1);
                    newReg.NewValue = val;
                    myDBReg.SetValue(newReg);
        }

        private void sBtnReset_Click(object sender, EventArgs e)
        {
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(AccountMaintenanceStringId.Code_ConfirmReset),
                                                    Localizer.GetString(AccountMaintenanceStringId.ConfirmMessage_ResetConfirmation)))
            {
                // Rebinding the grid to the reloaded table means a later close saves the reset
                // order.
                myDtblAccType = myPrintChartAcc.DisplayAccType(true);
                myDBReg = myPrintChartAcc.DBReg;

                gctrReport.DataSource = myDtblAccType;
            }
        }

        private void FormAccountTypeOrder_Load(object sender, EventArgs e)
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The grid sorts ascending on colSeq and is not editable, so only the Up and Down buttons
        /// change the order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccountTypeOrder));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sBtnReset = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnDown = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnUp = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvAccType = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAccType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sBtnReset);
            this.panel1.Controls.Add(this.sBtnDown);
            this.panel1.Controls.Add(this.sBtnUp);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sBtnReset
            // 
            resources.ApplyResources(this.sBtnReset, "sBtnReset");
            this.sBtnReset.Name = "sBtnReset";
            this.sBtnReset.Click += new System.EventHandler(this.sBtnReset_Click);
            // 
            // sBtnDown
            // 
            this.sBtnDown.Image = ((System.Drawing.Image)(resources.GetObject("sBtnDown.Image")));
            resources.ApplyResources(this.sBtnDown, "sBtnDown");
            this.sBtnDown.Name = "sBtnDown";
            this.sBtnDown.TabStop = false;
            this.sBtnDown.Click += new System.EventHandler(this.sBtnDown_Click);
            // 
            // sBtnUp
            // 
            this.sBtnUp.Image = ((System.Drawing.Image)(resources.GetObject("sBtnUp.Image")));
            resources.ApplyResources(this.sBtnUp, "sBtnUp");
            this.sBtnUp.Name = "sBtnUp";
            this.sBtnUp.TabStop = false;
            this.sBtnUp.Click += new System.EventHandler(this.sBtnUp_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.gctrReport);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.MainView = this.gvAccType;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAccType});
            // 
            // gvAccType
            // 
            this.gvAccType.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvAccType.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gvAccType.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvAccType.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvAccType.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvAccType.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.DetailTip.BackColor")));
            this.gvAccType.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.DetailTip.ForeColor")));
            this.gvAccType.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvAccType.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvAccType.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.Empty.BackColor")));
            this.gvAccType.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.Empty.ForeColor")));
            this.gvAccType.Appearance.Empty.Options.UseBackColor = true;
            this.gvAccType.Appearance.Empty.Options.UseForeColor = true;
            this.gvAccType.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.EvenRow.BackColor")));
            this.gvAccType.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccType.Appearance.EvenRow.GradientMode")));
            this.gvAccType.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvAccType.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FilterCloseButton.BackColor")));
            this.gvAccType.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FilterCloseButton.BackColor2")));
            this.gvAccType.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FilterCloseButton.BorderColor")));
            this.gvAccType.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FilterCloseButton.ForeColor")));
            this.gvAccType.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccType.Appearance.FilterCloseButton.GradientMode")));
            this.gvAccType.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvAccType.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvAccType.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvAccType.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FilterPanel.BackColor")));
            this.gvAccType.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FilterPanel.BackColor2")));
            this.gvAccType.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FilterPanel.ForeColor")));
            this.gvAccType.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvAccType.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvAccType.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FixedLine.BackColor")));
            this.gvAccType.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FixedLine.ForeColor")));
            this.gvAccType.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvAccType.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvAccType.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FocusedCell.BackColor")));
            this.gvAccType.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FocusedCell.ForeColor")));
            this.gvAccType.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvAccType.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvAccType.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FocusedRow.BackColor")));
            this.gvAccType.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FocusedRow.BackColor2")));
            this.gvAccType.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FocusedRow.ForeColor")));
            this.gvAccType.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvAccType.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvAccType.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FooterPanel.BackColor")));
            this.gvAccType.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FooterPanel.BackColor2")));
            this.gvAccType.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FooterPanel.BorderColor")));
            this.gvAccType.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.FooterPanel.ForeColor")));
            this.gvAccType.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccType.Appearance.FooterPanel.GradientMode")));
            this.gvAccType.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvAccType.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvAccType.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvAccType.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupButton.BackColor")));
            this.gvAccType.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupButton.BorderColor")));
            this.gvAccType.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupButton.ForeColor")));
            this.gvAccType.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvAccType.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvAccType.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvAccType.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupFooter.BackColor")));
            this.gvAccType.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupFooter.BackColor2")));
            this.gvAccType.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupFooter.BorderColor")));
            this.gvAccType.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupFooter.ForeColor")));
            this.gvAccType.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccType.Appearance.GroupFooter.GradientMode")));
            this.gvAccType.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvAccType.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvAccType.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvAccType.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupPanel.BackColor")));
            this.gvAccType.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupPanel.BackColor2")));
            this.gvAccType.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvAccType.Appearance.GroupPanel.Font")));
            this.gvAccType.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupPanel.ForeColor")));
            this.gvAccType.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccType.Appearance.GroupPanel.GradientMode")));
            this.gvAccType.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvAccType.Appearance.GroupPanel.Options.UseFont = true;
            this.gvAccType.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvAccType.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupRow.BackColor")));
            this.gvAccType.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupRow.BackColor2")));
            this.gvAccType.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.GroupRow.ForeColor")));
            this.gvAccType.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvAccType.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvAccType.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.HeaderPanel.BackColor")));
            this.gvAccType.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.HeaderPanel.BackColor2")));
            this.gvAccType.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.HeaderPanel.BorderColor")));
            this.gvAccType.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvAccType.Appearance.HeaderPanel.Font")));
            this.gvAccType.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.HeaderPanel.ForeColor")));
            this.gvAccType.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccType.Appearance.HeaderPanel.GradientMode")));
            this.gvAccType.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvAccType.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvAccType.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvAccType.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvAccType.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.HideSelectionRow.BackColor")));
            this.gvAccType.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.HideSelectionRow.ForeColor")));
            this.gvAccType.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvAccType.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvAccType.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.HorzLine.BackColor")));
            this.gvAccType.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.HorzLine.ForeColor")));
            this.gvAccType.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvAccType.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvAccType.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.OddRow.BackColor")));
            this.gvAccType.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.OddRow.ForeColor")));
            this.gvAccType.Appearance.OddRow.Options.UseBackColor = true;
            this.gvAccType.Appearance.OddRow.Options.UseForeColor = true;
            this.gvAccType.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.Preview.BackColor")));
            this.gvAccType.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.Preview.BackColor2")));
            this.gvAccType.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvAccType.Appearance.Preview.Font")));
            this.gvAccType.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.Preview.ForeColor")));
            this.gvAccType.Appearance.Preview.Options.UseBackColor = true;
            this.gvAccType.Appearance.Preview.Options.UseFont = true;
            this.gvAccType.Appearance.Preview.Options.UseForeColor = true;
            this.gvAccType.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.Row.BackColor")));
            this.gvAccType.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.Row.ForeColor")));
            this.gvAccType.Appearance.Row.Options.UseBackColor = true;
            this.gvAccType.Appearance.Row.Options.UseForeColor = true;
            this.gvAccType.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.RowSeparator.BackColor")));
            this.gvAccType.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.RowSeparator.ForeColor")));
            this.gvAccType.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvAccType.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvAccType.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.SelectedRow.BackColor")));
            this.gvAccType.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.SelectedRow.ForeColor")));
            this.gvAccType.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvAccType.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvAccType.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.VertLine.BackColor")));
            this.gvAccType.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccType.Appearance.VertLine.ForeColor")));
            this.gvAccType.Appearance.VertLine.Options.UseBackColor = true;
            this.gvAccType.Appearance.VertLine.Options.UseForeColor = true;
            this.gvAccType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSeq,
            this.colAccType,
            this.colDescription,
            this.colDesc2});
            this.gvAccType.GridControl = this.gctrReport;
            this.gvAccType.Name = "gvAccType";
            this.gvAccType.OptionsBehavior.Editable = false;
            this.gvAccType.OptionsView.EnableAppearanceEvenRow = true;
            this.gvAccType.OptionsView.EnableAppearanceOddRow = true;
            this.gvAccType.OptionsView.ShowGroupPanel = false;
            this.gvAccType.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            this.colSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colAccType
            // 
            resources.ApplyResources(this.colAccType, "colAccType");
            this.colAccType.FieldName = "AccType";
            this.colAccType.Name = "colAccType";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            // 
            // sBtnClose
            // 
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.Name = "sBtnClose";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.sBtnClose);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // FormAccountTypeOrder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAccountTypeOrder";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAccountTypeOrder_Closing);
            this.Load += new System.EventHandler(this.FormAccountTypeOrder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAccType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
