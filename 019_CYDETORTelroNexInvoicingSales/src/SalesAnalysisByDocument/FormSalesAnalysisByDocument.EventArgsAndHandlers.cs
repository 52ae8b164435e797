/*
 * Connects the sales analysis form's controls to the shared criteria object and to the report
 * tools, and exposes some of the form's controls to script hooks through small argument classes.
 * The two group-level combo boxes decide which debtor or item filter selectors are enabled and set
 * Criteria.GroupType. The detail, summary and description check boxes copy their state straight
 * into myFormHelper.Criteria. Preview and print each pass an access-right check, set
 * BatchNoVisible from the visible batch groupings, run the inquiry if the grid has no data, then
 * hand the helper's data source to ReportTool. On load, module features are applied and a listener
 * is registered before the OnFormInitialize script hook runs; on close, the helper saves its
 * settings and is released.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Stock;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.Localization;
using DevExpress.Utils;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.FilterUI;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument
{
    [SingleInstanceThreadForm]
    public partial class FormSalesAnalysisByDocument : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Base argument type for script hooks. It holds a reference to the form and exposes some
        /// of its private controls and its database setting as read-only properties, so a script
        /// can reach them.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// Set once by the constructor. Every property reads through it, so each call returns
            /// the form's control at that moment rather than a copy taken at construction.
            /// </summary>
            private FormSalesAnalysisByDocument myForm;
            public FormEventArgs(FormSalesAnalysisByDocument form)
            {
                myForm = form;
            }

            /// <summary>
            /// Maps to pnCriteriaBasic. The properties below map PanelCriteriaAdvance to
            /// panelCriteria, PanelGrid to panel1 and PanelButtons to panel3, and a script depends
            /// on that mapping.
            /// </summary>
            public PanelControl PanelCriteriaBasic
            {
                get
                {
                    return myForm.pnCriteriaBasic;
                }
            }

            public PanelControl PanelCriteriaAdvance
            {
                get
                {
                    return myForm.panelCriteria;
                }
            }
            
            public PanelControl PanelGrid
            {
                get
                {
                    return myForm.panel1;
                }
            }

            public PanelControl PanelButtons
            {
                get
                {
                    return myForm.panel3;
                }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get
                {
                    return myForm.xtraTabControl1;
                }
            }

            public DBSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// Adds nothing to its base. It exists as its own type because FormInitialize names this
        /// type in the parameter-type list it passes to RunMethod.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormSalesAnalysisByDocument form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Adds a result table to the form arguments so a script hook can read the inquiry
        /// DataTable. The table is stored exactly as given, including null.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;

            public FormInquiryEventArgs(FormSalesAnalysisByDocument form, DataTable resultTable)
                : base(form)
            {
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get
                {
                    return myResultTable;
                }
            }
        }

        /// <summary>
        /// Keeps the second set of group controls consistent after the level-1 choice changes. It
        /// rejects a duplicate grouping, relabels or disables the detail check boxes, then enables
        /// the debtor or item filter that the new choice needs.
        /// </summary>
        private void cboedtGroupLevel12_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The level-2 list is shifted by one against level 1, as the branch and batch indexes
            // below show (0 against 1, 5/6 against 6/7). So level-1 index i and level-2 index i+1
            // are the same grouping. Example: with level 2 at 4, picking level-1 index 3 shows the
            // error and resets level 2 to index 0.
            if (cboedtGroupLevel12.SelectedIndex == cboedtGroupLevel22.SelectedIndex-1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesAnalysisByDocumentStringId.ErrorMessage_Level1CannotSameWithLevel2));
                cboedtGroupLevel22.SelectedIndex = 0;
            }

            // Index 0 relabels the detail boxes for branches, and indexes 5 and 6 relabel them for
            // batches. Only ShowDetail is enabled here, because IncludeEmpty's Enabled follows
            // ShowDetail through chkedtShowDetail12_CheckedChanged. Any other index clears and
            // disables both boxes.
            if (cboedtGroupLevel12.SelectedIndex == 0)
            {
                chkedtShowDetail12.Text = Localizer.GetString(SalesAnalysisByDocumentStringId.Code_ShowBranch);
                chkedtIncludeEmpty12.Text = Localizer.GetString(SalesAnalysisByDocumentStringId.Code_ShowEmptyBranch);
                chkedtShowDetail12.Enabled = true;
            }
            else if (cboedtGroupLevel12.SelectedIndex == 6 || cboedtGroupLevel12.SelectedIndex == 5)
            {
                chkedtShowDetail12.Text = Localizer.GetString(SalesAnalysisByDocumentStringId.Code_ShowBatch);
                chkedtIncludeEmpty12.Text = Localizer.GetString(SalesAnalysisByDocumentStringId.Code_ShowEmptyBatch);
                chkedtShowDetail12.Enabled = true;
            }
            else
            {
                chkedtShowDetail12.Checked = false;
                chkedtShowDetail12.Enabled = false;
                chkedtIncludeEmpty12.Checked = false;
                chkedtIncludeEmpty12.Enabled = false;
            }

            // Matching uses the displayed localized text, not the index, so it depends on the
            // combo items being the Localizer strings. Debtor-side choices enable debtor selector
            // 2 (GroupType 1). They turn the item filter off only when level 2 is None or also
            // debtor-side; if level 2 is item-side, the item filter keeps its current Enabled
            // state.
            if (((ComboBoxEdit)sender).SelectedItem.ToString() == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.DebtorCode) ||
                ((ComboBoxEdit)sender).SelectedItem.ToString() == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.SalesAgent) ||
                ((ComboBoxEdit)sender).SelectedItem.ToString() == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.Area) ||
                ((ComboBoxEdit)sender).SelectedItem.ToString() == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.DebtorType) ||
                ((ComboBoxEdit)sender).SelectedItem.ToString() == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.SalesLocation)
                )
            {
                SetDebtorGroupFilter2(true);
                if ((cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.None) ||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.DebtorCode)||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.SalesAgent) ||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.Area) ||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.DebtorType) ||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.SalesLocation))
                {
                    SetItemGroupFilter2(false);
                }
            }
            else
            {
                // Any other level-1 choice counts as item-side. The item filter is enabled, which
                // sets GroupType to 2 or 3, and the debtor filter is turned off only when level 2
                // is None or also item-side.
                SetItemGroupFilter2(true);
                if ((cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.None) ||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.ItemGroup) ||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.ItemCode) ||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.ItemType) ||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.ItemLocation)
                    )
                {
                    SetDebtorGroupFilter2(false);
                }
            }
            
        }
        /// <summary>
        /// Mirrors the level-1 handler, driven from level 2. It runs the same duplicate check with
        /// the offset reversed, relabels the detail boxes at the shifted indexes 1, 6 and 7, then
        /// enables the filters.
        /// </summary>
        private void cboedtGroupLevel22_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboedtGroupLevel22.SelectedIndex == cboedtGroupLevel12.SelectedIndex+1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesAnalysisByDocumentStringId.ErrorMessage_Level1CannotSameWithLevel2));
                cboedtGroupLevel22.SelectedIndex = 0;
            }

            if (cboedtGroupLevel22.SelectedIndex == 1)
            {
                chkedtShowDetail22.Text = Localizer.GetString(SalesAnalysisByDocumentStringId.Code_ShowBranch);
                chkedtIncludeEmpty22.Text = Localizer.GetString(SalesAnalysisByDocumentStringId.Code_ShowEmptyBranch);
                chkedtShowDetail22.Enabled = true;
            }
            else if (cboedtGroupLevel22.SelectedIndex == 7 || cboedtGroupLevel22.SelectedIndex == 6)
            {
                chkedtShowDetail22.Text = Localizer.GetString(SalesAnalysisByDocumentStringId.Code_ShowBatch);
                chkedtIncludeEmpty22.Text = Localizer.GetString(SalesAnalysisByDocumentStringId.Code_ShowEmptyBatch);
                chkedtShowDetail22.Enabled = true;
            }
            else
            {
                chkedtShowDetail22.Checked = false;
                chkedtShowDetail22.Enabled = false;
                chkedtIncludeEmpty22.Checked = false;
                chkedtIncludeEmpty22.Enabled = false;
            }
            
                // When level 2 is None, level 1 alone decides, and exactly one filter ends up
                // enabled. The disable call never touches GroupType, so the enable call sets it.
                // Example: level 1 at SalesAgent leaves GroupType 1.
                if (cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.None))
                {
                    if ((cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.DebtorCode) ||
                    (cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.SalesAgent) ||
                    (cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.Area) ||
                    (cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.DebtorType) ||
                    (cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.SalesLocation))
                    {
                        SetDebtorGroupFilter2(true);
                        SetItemGroupFilter2(false);
                    }
                    else
                    {
                        SetDebtorGroupFilter2(false);
                        SetItemGroupFilter2(true);
                    }
                }
                else if ((cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.DebtorCode) ||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.SalesAgent) ||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.Area) ||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.DebtorType) ||
                    (cboedtGroupLevel22.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy2Option.SalesLocation)
                    )
                {
                    // A debtor-side level 2 enables debtor selector 2 and sets GroupType 1. The
                    // item filter is disabled only when level 1 is debtor-side as well.
                    SetDebtorGroupFilter2(true);
                    if ((cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.DebtorCode) ||
                    (cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.SalesAgent) ||
                    (cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.Area) ||
                    (cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.DebtorType) ||
                    (cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.SalesLocation))
                    {
                        SetItemGroupFilter2(false);
                    }
                }
                else
                {
                    // Remaining level-2 values count as item-side. The debtor filter is disabled
                    // only when level 1 is ItemGroup, ItemCode, ItemType or ItemLocation.
                    SetItemGroupFilter2(true);
                    if ((cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.ItemGroup) ||
                    (cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.ItemCode) ||
                    (cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.ItemType) ||
                    (cboedtGroupLevel12.SelectedItem.ToString()) == Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.ItemLocation)
                    )
                    {
                        SetDebtorGroupFilter2(false);
                    }
                }
        }

        /// <summary>
        /// Opens the advanced-options dialog seeded with the current level-1 and level-2 indexes
        /// and the location-filter flag. Only on OK are the seven document-type and calculation
        /// flags copied back to the form's check boxes, so Cancel leaves them unchanged. The using
        /// block disposes the dialog after its values are read.
        /// </summary>
        private void sbtnAdvOptions_Click(object sender, EventArgs e)
        {
            using (FormAdvOptions form = new FormAdvOptions(myDBSetting, myFormHelper,
            cboedtGroupLevel12.SelectedIndex,
            cboedtGroupLevel22.SelectedIndex, myFilterByLocation))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    chkIncludeIV.Checked = form.IncludeIV;
                    chkIncludeCS.Checked = form.IncludeCS;
                    chkIncludeCN.Checked = form.IncludeCN;
                    chkIncludeDN.Checked = form.IncludeDN;
                    chkedtIncludeOS.Checked = form.IncludeOS;
                    ckEdtCalculateBalanceBFForThisFiscalYearOnly.Checked = form.CalculateBalanceBFForThisFiscalYearOnly ;
                    chkedtShowLocalCurrency.Checked = form.ShowLocalCurrency;
                }
            }
        }

        /// <summary>
        /// Copies the state into Criteria.ShowDetail1 and ties IncludeEmpty to it. Unchecking also
        /// clears and disables IncludeEmpty; checking enables it but leaves it unchecked.
        /// </summary>
        private void chkedtShowDetail12_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.ShowDetail1 = chkedtShowDetail12.Checked;

            if (chkedtShowDetail12.Checked == false)
                chkedtIncludeEmpty12.Checked = false;

            chkedtIncludeEmpty12.Enabled = chkedtShowDetail12.Checked;
        }

        /// <summary>
        /// Applies the same rule to the level-2 pair and writes Criteria.ShowDetail2.
        /// </summary>
        private void chkedtShowDetail22_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.ShowDetail2 = chkedtShowDetail22.Checked;

            if (chkedtShowDetail22.Checked == false)
                chkedtIncludeEmpty22.Checked = false;

            chkedtIncludeEmpty22.Enabled = chkedtShowDetail22.Checked;
        }

        /// <summary>
        /// Both summary check boxes write the same Criteria.showAsSalesSummary field, so the box
        /// toggled last decides. Neither handler updates the other box's Checked state.
        /// </summary>
        private void chkedtShowSalesSummary1_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.showAsSalesSummary = chkedtShowSalesSummary1.Checked;
        }

        private void chkedtShowSalesSummary2_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.showAsSalesSummary = chkedtShowSalesSummary2.Checked;
        }

        /// <summary>
        /// Like the summary boxes, both description check boxes share Criteria.showDescription, and
        /// the last change wins.
        /// </summary>
        private void chkedtShowDescription1_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.showDescription = chkedtShowDescription1.Checked;
        }

        private void chkedtShowDescription2_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.showDescription = chkedtShowDescription2.Checked;
        }

        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            // If IsAccessible returns false, the handler ends without previewing or changing any
            // criteria.
            if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_REPORT_SALESANALYSIS_PREVIEW", this) == false)
                return;
            // Only a visible batch grouping (level-1 index 6, level-2 index 7) sets
            // BatchNoVisible, copying the detail flag of that level. Otherwise the flag keeps
            // whatever value it had before.
            if (((cboedtGroupLevel1.SelectedIndex == 6 && cboedtGroupLevel1.Visible) ||
                (cboedtGroupLevel12.SelectedIndex == 6 && cboedtGroupLevel12.Visible) ||
                (cboedtGroupLevel2.SelectedIndex == 7 && cboedtGroupLevel2.Visible) ||
                (cboedtGroupLevel22.SelectedIndex == 7 && cboedtGroupLevel22.Visible)))
            {
                // Level 2 takes priority. If a visible level-2 combo is at index 7, the flag
                // copies ShowDetail2; otherwise the match came from level 1 and ShowDetail1 is
                // used. Example: level-1 at 6 and level-2 at 7, both visible, gives ShowDetail2.
                myFormHelper.Criteria.BatchNoVisible = ((cboedtGroupLevel2.SelectedIndex == 7 && cboedtGroupLevel2.Visible) || (cboedtGroupLevel22.SelectedIndex == 7 && cboedtGroupLevel22.Visible)) ? myFormHelper.Criteria.ShowDetail2 : myFormHelper.Criteria.ShowDetail1;
            }

            // The finally block restores the wait cursor even when the inquiry or the report call
            // throws.
            Cursor originalCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // If no inquiry has filled the grid yet, the inquiry handler is called directly
                // with null arguments so the report has data.
                if (gctrReport.DataSource == null)
                    sBtnInquiry_Click(null, null);

                // ReportInfo passes along the localized report title, the print and export right
                // codes, and the criteria's readable text.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SalesAnalysisByDocumentStringId.SalesAnalysisByDocumentReport), "INV_SALES_REPORT_SALESANALYSIS_PRINT",
                "INV_SALES_REPORT_SALESANALYSIS_EXPORT", myFormHelper.Criteria.ReadableText);

                // The helper's report designer data source and report option, together with the
                // event's DefaultReport, go to ReportTool.PreviewReport.
                ReportTool.PreviewReport("Sales Analysis By Document", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = originalCursor;
            }
        }

        /// <summary>
        /// Follows the same steps as the preview handler but checks the print right and ends in
        /// ReportTool.PrintReport. The batch rule and the inquiry fallback must stay identical in
        /// both handlers for preview and print to match.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_REPORT_SALESANALYSIS_PRINT", this) == false)
                return; if (((cboedtGroupLevel1.SelectedIndex == 6 && cboedtGroupLevel1.Visible) ||
    (cboedtGroupLevel12.SelectedIndex == 6 && cboedtGroupLevel12.Visible) ||
    (cboedtGroupLevel2.SelectedIndex == 7 && cboedtGroupLevel2.Visible) ||
    (cboedtGroupLevel22.SelectedIndex == 7 && cboedtGroupLevel22.Visible)))
            {
                // As in preview, a visible level-2 batch choice at index 7 takes precedence and
                // the flag copies ShowDetail2; otherwise it copies ShowDetail1.
                myFormHelper.Criteria.BatchNoVisible = ((cboedtGroupLevel2.SelectedIndex == 7 && cboedtGroupLevel2.Visible) || (cboedtGroupLevel22.SelectedIndex == 7 && cboedtGroupLevel22.Visible)) ? myFormHelper.Criteria.ShowDetail2 : myFormHelper.Criteria.ShowDetail1;
            }

            Cursor originalCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // If the grid is still empty, the inquiry runs first, exactly as in preview.
                if (gctrReport.DataSource == null)
                    sBtnInquiry_Click(null, null);

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SalesAnalysisByDocumentStringId.SalesAnalysisByDocumentReport), "INV_SALES_REPORT_SALESANALYSIS_PRINT",
                "INV_SALES_REPORT_SALESANALYSIS_EXPORT", myFormHelper.Criteria.ReadableText);

                ReportTool.PrintReport("Sales Analysis By Document", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = originalCursor;
            }
        }

        /// <summary>
        /// On every activation, the twelve selector controls rebuild their lookup editors through
        /// RefreshLookupEditBuilder. These cover the area, debtor, debtor type, location, sales
        /// agent, item group, item, item type and currency selectors.
        /// </summary>
        private void FormSalesAnalysisByDocument_Activated(object sender, EventArgs e)
        {
            this.ucAreaSelector1.RefreshLookupEditBuilder();
            this.ucDebtorSelector1.RefreshLookupEditBuilder();
            this.ucDebtorTypeSelector1.RefreshLookupEditBuilder();
            this.ucLocationSelector1.RefreshLookupEditBuilder();
            this.ucLocationSelector2.RefreshLookupEditBuilder();
            this.ucSalesAgentSelector1.RefreshLookupEditBuilder();
            this.ucItemGroupSelector1.RefreshLookupEditBuilder();
            this.ucItemSelector1.RefreshLookupEditBuilder();
            this.ucItemTypeSelector1.RefreshLookupEditBuilder();
            this.ucCurrencySelector1.RefreshLookupEditBuilder();
            this.ucDebtorSelector2.RefreshLookupEditBuilder();
            this.ucItemSelector2.RefreshLookupEditBuilder();
        }

        /// <summary>
        /// Maps F9 to inquiry, F8 to preview, F7 to print and F6 to the options toggle. Each key
        /// acts only while its button is enabled, so disabling a button also blocks its shortcut.
        /// </summary>
        private void FormSalesAnalysisByDocument_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sBtnInquiry.Enabled == true)
                    sBtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton.Enabled == true)
                    previewButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton.Enabled == true)
                    printButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled == true)
                    sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// The order matters. Module features are set first, then InvokeModuleFeature is registered
        /// with the module controller for this database setting, and only then does the
        /// OnFormInitialize script hook run, so the script sees the form after its features are
        /// applied.
        /// </summary>
        private void FormSalesAnalysisByDocument_Load(object sender, EventArgs e)
        {
            SetModuleFeatures();

            ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);

            FormInitialize();
        }

        /// <summary>
        /// Builds the initialize arguments and asks the script object to run OnFormInitialize with
        /// the form as sender. The Type array gives the expected signature, Object and
        /// FormInitializeEventArgs, alongside the arguments.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);

            this.myScriptObject.RunMethod("OnFormInitialize",
                new Type[] { typeof(Object), e.GetType() },
                new Object[] { this, e });
        }

        /// <summary>
        /// Settings are saved once, because the helper is set to null afterwards and a repeat of
        /// this handler does nothing. Any exception from SaveSetting is swallowed so the close
        /// still completes, and a failed save is not reported.
        /// </summary>
        private void FormSalesAnalysisByDocument_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch { }
                myFormHelper = null;
            }
        }

        /// <summary>
        /// Enables or disables the first set of debtor-side selectors together. Location selector 2
        /// is enabled only when enabled is true and myFilterByLocation is false. Enabling sets
        /// GroupType to 1; disabling leaves GroupType unchanged.
        /// </summary>
        private void SetDebtorGroupFilter(Boolean enabled)
        {
            ucDebtorSelector1.Enabled = enabled;
            ucSalesAgentSelector1.Enabled = enabled;
            ucAreaSelector1.Enabled = enabled;
            ucDebtorTypeSelector1.Enabled = enabled;
            ucLocationSelector2.Enabled = enabled && myFilterByLocation == false;

            if (enabled == true)
                myFormHelper.Criteria.GroupType = 1;
        }

        /// <summary>
        /// Simpler version for the second group-control set that toggles only debtor selector 2.
        /// GroupType becomes 1 on enable and is left alone on disable.
        /// </summary>
        private void SetDebtorGroupFilter2(Boolean enabled)
        {
            ucDebtorSelector2.Enabled = enabled;

            if (enabled == true)
                myFormHelper.Criteria.GroupType = 1;
        }

        /// <summary>
        /// Item-side counterpart of SetDebtorGroupFilter, with location selector 1 under the same
        /// myFilterByLocation rule. On enable, GroupType is 3 when either level has a batch index
        /// (level-1 5 or 6, level-2 6 or 7) and 2 otherwise. Example: level-1 index 2 with level-2
        /// index 0 gives 2; level-2 index 7 gives 3.
        /// </summary>
        private void SetItemGroupFilter(Boolean enabled)
        {
            ucItemGroupSelector1.Enabled = enabled;
            ucItemSelector1.Enabled = enabled;
            ucLocationSelector1.Enabled = enabled && myFilterByLocation == false;
            ucItemTypeSelector1.Enabled = enabled;

            if (enabled == true)
            {
                if (cboedtGroupLevel1.SelectedIndex == 6 || cboedtGroupLevel1.SelectedIndex == 5 || cboedtGroupLevel2.SelectedIndex == 7 || cboedtGroupLevel2.SelectedIndex == 6)       //has batch
                    myFormHelper.Criteria.GroupType = 3;
                else
                    myFormHelper.Criteria.GroupType = 2;
            }
        }

        /// <summary>
        /// Version for the second set of group controls. It shares ucItemGroupSelector1 with
        /// SetItemGroupFilter but toggles item selector 2 and reads the level-12 and level-22
        /// combos for the batch test. No location selector is changed here.
        /// </summary>
        private void SetItemGroupFilter2(Boolean enabled)
        {
            ucItemGroupSelector1.Enabled = enabled;
            ucItemSelector2.Enabled = enabled;

            if (enabled == true)
            {
                if (cboedtGroupLevel12.SelectedIndex == 6 || cboedtGroupLevel12.SelectedIndex == 5 || cboedtGroupLevel22.SelectedIndex == 7 || cboedtGroupLevel22.SelectedIndex == 6)       //has batch
                    myFormHelper.Criteria.GroupType = 3;
                else
                    myFormHelper.Criteria.GroupType = 2;
            }
        }
    }
}
