/*
 * Edits per-location prices of an ItemLocationPriceEntity in a grid bound to the entity's display
 * table. The constructor binds the table, locks the ItemCode and UOM columns, shows DeleteValue as
 * a "T"/"F" check box, and registers one "Price" field per location. Saving, by button or F3,
 * first commits pending cell edits with AcceptEdit, then calls the entity command's SaveData and
 * closes only on success. Closing asks to save when the entity reports changes. Unless the close
 * is cancelled, it then releases the entity and clears the bindings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock.ItemLocationPrice;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Stock.ItemLocationPrice
{
	public class FormItemLocationPriceEntry : DevExpress.XtraEditors.XtraForm
    {
        DevExpress.XtraGrid.GridControl myGridCtl;
        private DevExpress.XtraGrid.Views.Grid.GridView myGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit reChkedtActive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit reChkedtRental;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit reChkedtMonthlyBilling;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repcboType;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Shared by every handler. CleanUp sets it to null, and the Closing handler checks for
        /// that so it does no second prompt or cleanup.
        /// </summary>
        private ItemLocationPriceEntity myItemLocationPriceEntity;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkDeleteValue;
        private DevExpress.XtraEditors.SimpleButton sBtnSave;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.PanelControl panButton;
        private DevExpress.XtraEditors.CheckEdit chkUncheck;

        private CYDETOR.Data.DBSetting myDBSetting;

		public FormItemLocationPriceEntry(CYDETOR.TelroNex.Stock.ItemLocationPrice.ItemLocationPriceEntity aEntity)
		{
			this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myItemLocationPriceEntity = aEntity;
            this.myDBSetting = aEntity.ItemLocationPriceCmd.dbSetting;
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myDBSetting = myItemLocationPriceEntity.ItemLocationPriceCmd.dbSetting;
            // FormatGridView looks up columns by name, so it runs after the display table is
            // bound.
            myGridCtl.DataSource = myItemLocationPriceEntity.ItemLocationPriceDisplayTable;
            this.FormatGridView();
            this.InitializeFormControl();

            
        }
        /// <summary>
        /// Adds one field for each entry in ArrayLocation, each paired with the name "Price", then
        /// applies them to the whole form. With an empty array no fields are added, but
        /// InitControls still runs.
        /// </summary>
        private void InitializeFormControl()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil aFormControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);

            foreach (string aLocation in myItemLocationPriceEntity.ItemLocationPriceCmd.ArrayLocation)
            {
                aFormControlUtil.AddField(aLocation, "Price");                
            }
            aFormControlUtil.InitControls(this);            
        }
        private void FormatGridView()
        {
            CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout aCustomize = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, myGridView);
            // This editor stores "T" when checked and "F" when unchecked, the same values
            // chkUncheck_CheckedChanged filters on.
            myGridView.Columns["DeleteValue"].ColumnEdit = this.repChkDeleteValue;
            myGridView.Columns["DeleteValue"].Caption = "Delete?";
            myGridView.Columns["ItemCode"].OptionsColumn.AllowEdit = false;
            myGridView.Columns["UOM"].OptionsColumn.AllowEdit = false;
            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemLocationPriceEntry));
            myGridCtl = new DevExpress.XtraGrid.GridControl();
            myGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            reChkedtActive = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            reChkedtRental = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            reChkedtMonthlyBilling = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repcboType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            repChkDeleteValue = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            sBtnSave = new DevExpress.XtraEditors.SimpleButton();
            sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            panButton = new DevExpress.XtraEditors.PanelControl();
            chkUncheck = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(myGridCtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(myGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(reChkedtActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(reChkedtRental)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(reChkedtMonthlyBilling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repcboType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repChkDeleteValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panButton)).BeginInit();
            panButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkUncheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // myGridCtl
            // 
            resources.ApplyResources(myGridCtl, "myGridCtl");
            // 
            // myGridCtl.EmbeddedNavigator
            // 
            myGridCtl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myGridCtl.EmbeddedNavigator.AccessibleDescription");
            myGridCtl.EmbeddedNavigator.AccessibleName = resources.GetString("myGridCtl.EmbeddedNavigator.AccessibleName");
            myGridCtl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("myGridCtl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            myGridCtl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myGridCtl.EmbeddedNavigator.Anchor")));
            myGridCtl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myGridCtl.EmbeddedNavigator.BackgroundImage")));
            myGridCtl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myGridCtl.EmbeddedNavigator.BackgroundImageLayout")));
            myGridCtl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myGridCtl.EmbeddedNavigator.Buttons.Append.Hint");
            myGridCtl.EmbeddedNavigator.Buttons.Append.Visible = false;
            myGridCtl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myGridCtl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            myGridCtl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            myGridCtl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myGridCtl.EmbeddedNavigator.Buttons.Edit.Hint");
            myGridCtl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            myGridCtl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myGridCtl.EmbeddedNavigator.Buttons.EndEdit.Hint");
            myGridCtl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            myGridCtl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myGridCtl.EmbeddedNavigator.Buttons.Remove.Hint");
            myGridCtl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            myGridCtl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myGridCtl.EmbeddedNavigator.ImeMode")));
            myGridCtl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myGridCtl.EmbeddedNavigator.MaximumSize")));
            myGridCtl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myGridCtl.EmbeddedNavigator.TextLocation")));
            myGridCtl.EmbeddedNavigator.ToolTip = resources.GetString("myGridCtl.EmbeddedNavigator.ToolTip");
            myGridCtl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myGridCtl.EmbeddedNavigator.ToolTipIconType")));
            myGridCtl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myGridCtl.EmbeddedNavigator.ToolTipTitle");
            myGridCtl.MainView = myGridView;
            myGridCtl.Name = "myGridCtl";
            myGridCtl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit1, repositoryItemComboBox1, reChkedtActive, reChkedtRental, reChkedtMonthlyBilling, repcboType, repChkDeleteValue });
            myGridCtl.UseEmbeddedNavigator = true;
            myGridCtl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { myGridView });
            myGridView.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.ColumnFilterButtonActive.BackColor")));
            myGridView.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.ColumnFilterButtonActive.BackColor2")));
            myGridView.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.ColumnFilterButtonActive.BorderColor")));
            myGridView.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.ColumnFilterButtonActive.GradientMode")));
            myGridView.Appearance.ColumnFilterButtonActive.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.ColumnFilterButtonActive.Image")));
            myGridView.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            myGridView.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            myGridView.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.DetailTip.BackColor")));
            myGridView.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.DetailTip.ForeColor")));
            myGridView.Appearance.DetailTip.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.DetailTip.GradientMode")));
            myGridView.Appearance.DetailTip.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.DetailTip.Image")));
            myGridView.Appearance.DetailTip.Options.UseBackColor = true;
            myGridView.Appearance.DetailTip.Options.UseForeColor = true;
            myGridView.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Empty.BackColor")));
            myGridView.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Empty.ForeColor")));
            myGridView.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.Empty.GradientMode")));
            myGridView.Appearance.Empty.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.Empty.Image")));
            myGridView.Appearance.Empty.Options.UseBackColor = true;
            myGridView.Appearance.Empty.Options.UseForeColor = true;
            myGridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.EvenRow.BackColor")));
            myGridView.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.EvenRow.GradientMode")));
            myGridView.Appearance.EvenRow.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.EvenRow.Image")));
            myGridView.Appearance.EvenRow.Options.UseBackColor = true;
            myGridView.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterCloseButton.BackColor")));
            myGridView.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterCloseButton.BackColor2")));
            myGridView.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterCloseButton.BorderColor")));
            myGridView.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterCloseButton.ForeColor")));
            myGridView.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.FilterCloseButton.GradientMode")));
            myGridView.Appearance.FilterCloseButton.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.FilterCloseButton.Image")));
            myGridView.Appearance.FilterCloseButton.Options.UseBackColor = true;
            myGridView.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            myGridView.Appearance.FilterCloseButton.Options.UseForeColor = true;
            myGridView.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterPanel.BackColor")));
            myGridView.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterPanel.BackColor2")));
            myGridView.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FilterPanel.ForeColor")));
            myGridView.Appearance.FilterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.FilterPanel.GradientMode")));
            myGridView.Appearance.FilterPanel.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.FilterPanel.Image")));
            myGridView.Appearance.FilterPanel.Options.UseBackColor = true;
            myGridView.Appearance.FilterPanel.Options.UseForeColor = true;
            myGridView.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FixedLine.BackColor")));
            myGridView.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FixedLine.ForeColor")));
            myGridView.Appearance.FixedLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.FixedLine.GradientMode")));
            myGridView.Appearance.FixedLine.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.FixedLine.Image")));
            myGridView.Appearance.FixedLine.Options.UseBackColor = true;
            myGridView.Appearance.FixedLine.Options.UseForeColor = true;
            myGridView.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FocusedCell.BackColor")));
            myGridView.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FocusedCell.ForeColor")));
            myGridView.Appearance.FocusedCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.FocusedCell.GradientMode")));
            myGridView.Appearance.FocusedCell.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.FocusedCell.Image")));
            myGridView.Appearance.FocusedCell.Options.UseBackColor = true;
            myGridView.Appearance.FocusedCell.Options.UseForeColor = true;
            myGridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FocusedRow.BackColor")));
            myGridView.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FocusedRow.BackColor2")));
            myGridView.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FocusedRow.ForeColor")));
            myGridView.Appearance.FocusedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.FocusedRow.GradientMode")));
            myGridView.Appearance.FocusedRow.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.FocusedRow.Image")));
            myGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            myGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            myGridView.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FooterPanel.BackColor")));
            myGridView.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FooterPanel.BackColor2")));
            myGridView.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FooterPanel.BorderColor")));
            myGridView.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.FooterPanel.ForeColor")));
            myGridView.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.FooterPanel.GradientMode")));
            myGridView.Appearance.FooterPanel.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.FooterPanel.Image")));
            myGridView.Appearance.FooterPanel.Options.UseBackColor = true;
            myGridView.Appearance.FooterPanel.Options.UseBorderColor = true;
            myGridView.Appearance.FooterPanel.Options.UseForeColor = true;
            myGridView.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupButton.BackColor")));
            myGridView.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupButton.BorderColor")));
            myGridView.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupButton.ForeColor")));
            myGridView.Appearance.GroupButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.GroupButton.GradientMode")));
            myGridView.Appearance.GroupButton.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.GroupButton.Image")));
            myGridView.Appearance.GroupButton.Options.UseBackColor = true;
            myGridView.Appearance.GroupButton.Options.UseBorderColor = true;
            myGridView.Appearance.GroupButton.Options.UseForeColor = true;
            myGridView.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupFooter.BackColor")));
            myGridView.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupFooter.BackColor2")));
            myGridView.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupFooter.BorderColor")));
            myGridView.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupFooter.ForeColor")));
            myGridView.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.GroupFooter.GradientMode")));
            myGridView.Appearance.GroupFooter.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.GroupFooter.Image")));
            myGridView.Appearance.GroupFooter.Options.UseBackColor = true;
            myGridView.Appearance.GroupFooter.Options.UseBorderColor = true;
            myGridView.Appearance.GroupFooter.Options.UseForeColor = true;
            myGridView.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupPanel.BackColor")));
            myGridView.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupPanel.BackColor2")));
            myGridView.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("myGridView.Appearance.GroupPanel.Font")));
            myGridView.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupPanel.ForeColor")));
            myGridView.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.GroupPanel.GradientMode")));
            myGridView.Appearance.GroupPanel.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.GroupPanel.Image")));
            myGridView.Appearance.GroupPanel.Options.UseBackColor = true;
            myGridView.Appearance.GroupPanel.Options.UseFont = true;
            myGridView.Appearance.GroupPanel.Options.UseForeColor = true;
            myGridView.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupRow.BackColor")));
            myGridView.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupRow.BackColor2")));
            myGridView.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.GroupRow.ForeColor")));
            myGridView.Appearance.GroupRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.GroupRow.GradientMode")));
            myGridView.Appearance.GroupRow.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.GroupRow.Image")));
            myGridView.Appearance.GroupRow.Options.UseBackColor = true;
            myGridView.Appearance.GroupRow.Options.UseForeColor = true;
            myGridView.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HeaderPanel.BackColor")));
            myGridView.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HeaderPanel.BackColor2")));
            myGridView.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HeaderPanel.BorderColor")));
            myGridView.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("myGridView.Appearance.HeaderPanel.Font")));
            myGridView.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HeaderPanel.ForeColor")));
            myGridView.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.HeaderPanel.GradientMode")));
            myGridView.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.HeaderPanel.Image")));
            myGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            myGridView.Appearance.HeaderPanel.Options.UseBorderColor = true;
            myGridView.Appearance.HeaderPanel.Options.UseFont = true;
            myGridView.Appearance.HeaderPanel.Options.UseForeColor = true;
            myGridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HideSelectionRow.BackColor")));
            myGridView.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HideSelectionRow.ForeColor")));
            myGridView.Appearance.HideSelectionRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.HideSelectionRow.GradientMode")));
            myGridView.Appearance.HideSelectionRow.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.HideSelectionRow.Image")));
            myGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            myGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            myGridView.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HorzLine.BackColor")));
            myGridView.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.HorzLine.ForeColor")));
            myGridView.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.HorzLine.GradientMode")));
            myGridView.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.HorzLine.Image")));
            myGridView.Appearance.HorzLine.Options.UseBackColor = true;
            myGridView.Appearance.HorzLine.Options.UseForeColor = true;
            myGridView.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.OddRow.BackColor")));
            myGridView.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.OddRow.ForeColor")));
            myGridView.Appearance.OddRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.OddRow.GradientMode")));
            myGridView.Appearance.OddRow.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.OddRow.Image")));
            myGridView.Appearance.OddRow.Options.UseBackColor = true;
            myGridView.Appearance.OddRow.Options.UseForeColor = true;
            myGridView.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Preview.BackColor")));
            myGridView.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Preview.BackColor2")));
            myGridView.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("myGridView.Appearance.Preview.Font")));
            myGridView.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Preview.ForeColor")));
            myGridView.Appearance.Preview.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.Preview.GradientMode")));
            myGridView.Appearance.Preview.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.Preview.Image")));
            myGridView.Appearance.Preview.Options.UseBackColor = true;
            myGridView.Appearance.Preview.Options.UseFont = true;
            myGridView.Appearance.Preview.Options.UseForeColor = true;
            myGridView.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Row.BackColor")));
            myGridView.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.Row.ForeColor")));
            myGridView.Appearance.Row.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.Row.GradientMode")));
            myGridView.Appearance.Row.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.Row.Image")));
            myGridView.Appearance.Row.Options.UseBackColor = true;
            myGridView.Appearance.Row.Options.UseForeColor = true;
            myGridView.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.RowSeparator.BackColor")));
            myGridView.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.RowSeparator.ForeColor")));
            myGridView.Appearance.RowSeparator.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.RowSeparator.GradientMode")));
            myGridView.Appearance.RowSeparator.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.RowSeparator.Image")));
            myGridView.Appearance.RowSeparator.Options.UseBackColor = true;
            myGridView.Appearance.RowSeparator.Options.UseForeColor = true;
            myGridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.SelectedRow.BackColor")));
            myGridView.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.SelectedRow.ForeColor")));
            myGridView.Appearance.SelectedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.SelectedRow.GradientMode")));
            myGridView.Appearance.SelectedRow.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.SelectedRow.Image")));
            myGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            myGridView.Appearance.SelectedRow.Options.UseForeColor = true;
            myGridView.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.VertLine.BackColor")));
            myGridView.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("myGridView.Appearance.VertLine.ForeColor")));
            myGridView.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("myGridView.Appearance.VertLine.GradientMode")));
            myGridView.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("myGridView.Appearance.VertLine.Image")));
            myGridView.Appearance.VertLine.Options.UseBackColor = true;
            myGridView.Appearance.VertLine.Options.UseForeColor = true;
            resources.ApplyResources(myGridView, "myGridView");
            myGridView.GridControl = myGridCtl;
            myGridView.Name = "myGridView";
            myGridView.OptionsView.EnableAppearanceEvenRow = true;
            myGridView.OptionsView.EnableAppearanceOddRow = true;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            repositoryItemCheckEdit1.ValueChecked = "T";
            repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(repositoryItemComboBox1, "repositoryItemComboBox1");
            repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons")))) });
            repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // reChkedtActive
            // 
            resources.ApplyResources(reChkedtActive, "reChkedtActive");
            reChkedtActive.Name = "reChkedtActive";
            reChkedtActive.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            reChkedtActive.ValueChecked = "T";
            reChkedtActive.ValueUnchecked = "F";
            // 
            // reChkedtRental
            // 
            resources.ApplyResources(reChkedtRental, "reChkedtRental");
            reChkedtRental.Name = "reChkedtRental";
            reChkedtRental.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            reChkedtRental.ReadOnly = true;
            reChkedtRental.ValueChecked = "T";
            reChkedtRental.ValueUnchecked = "F";

            // 
            // reChkedtMonthlyBilling
            // 
            resources.ApplyResources(reChkedtMonthlyBilling, "reChkedtMonthlyBilling");
            reChkedtMonthlyBilling.Name = "reChkedtMonthlyBilling";
            reChkedtMonthlyBilling.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            reChkedtMonthlyBilling.ReadOnly = true;
            reChkedtMonthlyBilling.ValueChecked = "T";
            reChkedtMonthlyBilling.ValueUnchecked = "F";

            // 
            // repcboType
            // 
            resources.ApplyResources(repcboType, "repcboType");
            repcboType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repcboType.Buttons")))) });
            repcboType.Items.AddRange(new object[] {
            resources.GetString("repcboType.Items"),
            resources.GetString("repcboType.Items1"),
            resources.GetString("repcboType.Items2")});
            repcboType.Name = "repcboType";
            // 
            // repChkDeleteValue
            // 
            resources.ApplyResources(repChkDeleteValue, "repChkDeleteValue");
            repChkDeleteValue.Name = "repChkDeleteValue";
            repChkDeleteValue.ValueChecked = "T";
            repChkDeleteValue.ValueUnchecked = "F";
            // 
            // sBtnSave
            // 
            resources.ApplyResources(sBtnSave, "sBtnSave");
            sBtnSave.Name = "sBtnSave";
            sBtnSave.Click += new System.EventHandler(this.sBtnSave_Click);
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(sBtnCancel, "sBtnCancel");
            sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            sBtnCancel.Name = "sBtnCancel";
            sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // panButton
            // 
            resources.ApplyResources(panButton, "panButton");
            panButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panButton.Controls.Add(chkUncheck);
            panButton.Controls.Add(sBtnSave);
            panButton.Controls.Add(sBtnCancel);
            panButton.Name = "panButton";
            // 
            // chkUncheck
            // 
            resources.ApplyResources(chkUncheck, "chkUncheck");
            chkUncheck.Name = "chkUncheck";
            // 
            // chkUncheck.Properties
            // 
            chkUncheck.Properties.AccessibleDescription = resources.GetString("chkUncheck.Properties.AccessibleDescription");
            chkUncheck.Properties.AccessibleName = resources.GetString("chkUncheck.Properties.AccessibleName");
            chkUncheck.Properties.AutoHeight = ((bool)(resources.GetObject("chkUncheck.Properties.AutoHeight")));
            chkUncheck.Properties.Caption = resources.GetString("chkUncheck.Properties.Caption");
            chkUncheck.Properties.DisplayValueChecked = resources.GetString("chkUncheck.Properties.DisplayValueChecked");
            chkUncheck.Properties.DisplayValueGrayed = resources.GetString("chkUncheck.Properties.DisplayValueGrayed");
            chkUncheck.Properties.DisplayValueUnchecked = resources.GetString("chkUncheck.Properties.DisplayValueUnchecked");
            chkUncheck.CheckedChanged += new System.EventHandler(this.chkUncheck_CheckedChanged);
            // 
            // FormItemLocationPriceEntry
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            CancelButton = sBtnCancel;
            Controls.Add(myGridCtl);
            Controls.Add(panButton);
            Name = "FormItemLocationPriceEntry";
            Closing += new System.ComponentModel.CancelEventHandler(this.FormItemLocationPriceEntry_Closing);
            KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemLocationPriceEntry_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(myGridCtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(myGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(reChkedtActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(reChkedtRental)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(reChkedtMonthlyBilling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repcboType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repChkDeleteValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panButton)).EndInit();
            panButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkUncheck.Properties)).EndInit();
            ResumeLayout(false);

        }
		#endregion
        
        /// <summary>
        /// Ends the pending edit on the table's binding manager and pushes the grid's editor value.
        /// A value still being typed into a cell then reaches the DataTable before HasChanged or
        /// SaveData read it.
        /// </summary>
        private void AcceptEdit()
        {
            this.BindingContext[myItemLocationPriceEntity.ItemLocationPriceDisplayTable].EndCurrentEdit();
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(myGridView);
        }

        /// <summary>
        /// Returns true when SaveData completes. A concurrency conflict shows the restart-window
        /// message and returns false. An AppException shows its own message and returns false. Any
        /// other exception propagates to the caller.
        /// </summary>
        private bool Save()
        {
            Cursor aOldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myItemLocationPriceEntity.ItemLocationPriceCmd.SaveData(myItemLocationPriceEntity);
                return true;
            }
            catch (DBConcurrencyException)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(ItemLocationPriceStringId.ErrorMessage_RestartWindow));
                return false;
            }
            catch (CYDETOR.Application.AppException e)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, e.Message);
                return false;
            }
            finally
            {
                // This sits in finally, so the activity is logged and the cursor restored whether
                // the save succeeded, failed or threw.
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    CYDETOR.Localization.Localizer.GetString(ItemLocationPriceString.EditedItemLocationPrice, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID),"");                
                Cursor.Current = aOldCursor;
            }
        }

        private void sBtnSave_Click(object sender, EventArgs e)
        {
            this.AcceptEdit();
            // When Save fails, the form stays open with the user's edits intact.
            if (this.Save())
            {
                this.Close();
            }
        }

        /// <summary>
        /// A hidden form closes without the save prompt. CleanUp runs only when no step set
        /// e.Cancel.
        /// </summary>
        private void FormItemLocationPriceEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.myItemLocationPriceEntity == null)
                return;
            
            if (this.Visible)
                this.CheckClose(e);

            if (!e.Cancel)
                this.CleanUp();
        }

        /// <summary>
        /// Yes saves and cancels the close if the save fails. No discards the changes and lets the
        /// form close. Any other answer, such as Cancel, keeps the form open. With no changes the
        /// close goes ahead.
        /// </summary>
        private void CheckClose(System.ComponentModel.CancelEventArgs e)
        {
            this.AcceptEdit();
            if (myItemLocationPriceEntity.HasChanged)
            {
                this.Activate();
                DialogResult aResult = CYDETOR.Application.AppMessage.ShowConfirmSaveChangesMessage(this);
                switch (aResult)
                {
                    case DialogResult.Yes:
                        e.Cancel = !this.Save();
                        break;
                    case DialogResult.No:
                        e.Cancel = false;
                        break;
                    default:
                        e.Cancel = true;
                        break;
                }
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// PrepareForDispose is called before the field is nulled. The grid's data source and all
        /// control bindings are then detached.
        /// </summary>
        private void CleanUp()
        {
            if (myItemLocationPriceEntity != null)
            {
                myItemLocationPriceEntity.PrepareForDispose();
            }
            myItemLocationPriceEntity = null;
            myGridCtl.DataSource = null;
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);
        }

        /// <summary>
        /// Runs on every change of the check box, whether checked or unchecked. Select returns an
        /// array of matching rows, so writing to them inside the loop is allowed. For example, rows
        /// with DeleteValue T, F, T all end up F.
        /// </summary>
        private void chkUncheck_CheckedChanged(object sender, EventArgs e)
        {
            foreach(DataRow aRow in myItemLocationPriceEntity.ItemLocationPriceDisplayTable.Select("DeleteValue='T'"))
            {
                aRow["DeleteValue"] =  "F";                
            }
        }

        private void FormItemLocationPriceEntry_KeyDown(object sender, KeyEventArgs e)
        {
            // F3 goes through PerformClick, so it follows the same commit, save and close path as
            // the Save button. Handled stops further processing of the key.
            if (e.KeyCode == Keys.F3)
            {
                this.sBtnSave.PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Prompting and cleanup happen in the Closing handler. Escape reaches this button as well,
        /// because it is the form's CancelButton.
        /// </summary>
        private void sBtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
	}
}
