/*
 * Drives the option controls of the purchase analysis-by-document form. It keeps two parallel sets
 * of criteria editors, the unsuffixed ones and the ones ending in 2, 12 or 22, and pushes user
 * choices into myFormHelper.Criteria. barbtnAdvancedFilter_ItemClick copies values across on each
 * toggle, so after a switch the visible set holds the current settings and
 * myFromDateEdit/myToDateEdit refer to it. Preview and print both check an access right, settle
 * BatchNoVisible, run the inquiry if the grid has no data yet, and then hand the helper's data
 * source to ReportTool. On close the helper saves its settings and is released.
 */
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    public partial class FormPurchaseAnalysisByDocument : XtraForm
    {
        #region Basic

        #region barbtnAdvancedFilter_ItemClick

        /// <summary>
        /// Toggles between the two criteria panels, reading Criteria.AdvancedOptions as the current
        /// state and flipping it. Each branch shows one panel and hides the other. It then
        /// re-initializes that panel's selectors against the same Criteria filter properties and
        /// copies every grouping, check box and date value over from the panel being left, so a
        /// switch loses no settings.
        /// </summary>
        private void barbtnAdvancedFilter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // When the flag is true, this branch copies into the 2, 12 and 22 controls and shows
            // pnCriteriaBasic.
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                // The caption is set to the advanced label while the basic panel is being shown,
                // so the button names the view it will switch to next.
                barbtnAdvancedFilter.Caption = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_AdvancedOptions);
                pnCriteriaBasic.Visible = true;
                panelCriteria.Visible = false;
                myFormHelper.Criteria.AdvancedOptions = false;

                // This branch re-initializes only the creditor and item selectors; the other
                // branch sets up ten selectors.
                ucCreditorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.CreditorCodeFilter);
                ucItemSelector2.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);

                // Assigning Checked and SelectedIndex can raise the controls' change handlers, so
                // the group-level checks and Criteria writes further down this file may run again
                // for the copied values.
                chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;
                cboedtGroupLevel12.SelectedIndex = cboedtGroupLevel1.SelectedIndex;
                cboedtGroupLevel22.SelectedIndex = cboedtGroupLevel2.SelectedIndex;
                chkedtShowDetail12.Checked = chkedtShowDetail1.Checked;
                chkedtShowDetail22.Checked = chkedtShowDetail2.Checked;
                chkedtIncludeEmpty12.Checked = chkedtIncludeEmpty1.Checked;
                chkedtIncludeEmpty22.Checked = chkedtIncludeEmpty2.Checked;
                chkedtShowPurchaseSummary2.Checked = chkedtShowPurchaseSummary1.Checked;
                chkedtShowDescription2.Checked = chkedtShowDescription1.Checked;
                dateEditFrom2.DateTime = dateEditFrom.DateTime;
                dateEditTo2.DateTime = dateEditTo.DateTime;

                // Points the shared date-editor fields at the pair on the panel now showing.
                myFromDateEdit = dateEditFrom2;
                myToDateEdit = dateEditTo2;
            }
            else
            {
                barbtnAdvancedFilter.Caption = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_BasicOptions);
                pnCriteriaBasic.Visible = false;
                panelCriteria.Visible = true;
                myFormHelper.Criteria.AdvancedOptions = true;

                // Each selector is bound to the Criteria property of its kind, which the other
                // panel's selector of the same kind also uses.
                ucCreditorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorCodeFilter);
                ucPurchaseAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AgentFilter);
                ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
                ucCreditorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorTypeFilter);
                ucLocationSelector2.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseLocationFilter);
                // Restricts this location selector to purchase locations, keeping it apart from
                // ucLocationSelector1, which is bound to ItemLocationFilter.
                ucLocationSelector2.LocationType = UCLocationType.PurchaseLocationOnly;

                ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
                ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
                ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
                ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemLocationFilter);
                ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyCodeFilter);
                chkedtShowCriteria.Checked = chkedtShowCriteria2.Checked;
                cboedtGroupLevel1.SelectedIndex = cboedtGroupLevel12.SelectedIndex;
                cboedtGroupLevel2.SelectedIndex = cboedtGroupLevel22.SelectedIndex;
                chkedtShowDetail1.Checked = chkedtShowDetail12.Checked;
                chkedtShowDetail2.Checked = chkedtShowDetail22.Checked;
                chkedtIncludeEmpty1.Checked = chkedtIncludeEmpty12.Checked;
                chkedtIncludeEmpty2.Checked = chkedtIncludeEmpty22.Checked;
                chkedtShowPurchaseSummary1.Checked = chkedtShowPurchaseSummary2.Checked;
                chkedtShowDescription1.Checked = chkedtShowDescription2.Checked;
                dateEditFrom.DateTime = dateEditFrom2.DateTime;
                dateEditTo.DateTime = dateEditTo2.DateTime;

                myFromDateEdit = dateEditFrom;
                myToDateEdit = dateEditTo;

            }
        }

        #endregion
        #region FormPurchaseAnalysisByDocument_Load

        /// <summary>
        /// The order matters. Module features are applied first, then InvokeModuleFeature is
        /// registered with the module controller for this database setting, with the form as owner.
        /// Only after that does the script hook run, so a script sees the form with its features
        /// already applied.
        /// </summary>
        private void FormPurchaseAnalysisByDocument_Load(object sender, EventArgs e)
        {
            SetModuleFeatures();

            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(
                new ModuleControllerListenerDelegate(InvokeModuleFeature), this);
            FormInitialize();

        }

        #endregion
        #region Form Event Block

        #region FormInitializeEventArgs

        /// <summary>
        /// Builds FormInitializeEventArgs for this form and asks myScriptObject to run a method
        /// named OnFormInitialize, whose parameter types are object and the args' runtime type. The
        /// form itself is passed as the sender.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
        }

        #endregion

        #endregion

        #endregion

        #region Advanced

        #region chkedtShowCriteria2_CheckedChanged

        /// <summary>
        /// In this file, only this suffixed check box writes showCriteriaInReport.
        /// </summary>
        private void chkedtShowCriteria2_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.showCriteriaInReport = chkedtShowCriteria2.Checked;
        }

        #endregion
        #region cboedtGroupLevel12_SelectedIndexChanged

        /// <summary>
        /// Stores the new first-level index in Criteria before any check. It then rejects a clash
        /// with level two, relabels the level-one detail check boxes for the chosen dimension, and
        /// enables the filter group that matches it.
        /// </summary>
        private void cboedtGroupLevel12_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.GroupLevel1 = cboedtGroupLevel12.SelectedIndex;
            // The comparison treats the level-two list as shifted by one against level one. For
            // example, level-one index 3 clashes with level-two index 4. On a clash, level two,
            // not level one, is reset to index 0.
            if (cboedtGroupLevel12.SelectedIndex == (cboedtGroupLevel22.SelectedIndex - 1))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseAnalysisByDocumentStringId.ErrorMessage_Level1CannotSameWithLevel2));
                cboedtGroupLevel22.SelectedIndex = 0;
            }

            // Items are matched by their localized display text, so these comparisons only hold
            // while the combo items are filled from the same Localizer strings.
            if (cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode))
            {
                chkedtShowDetail12.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBranch);
                chkedtIncludeEmpty12.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBranch);
                // Only the detail box is enabled here; chkedtIncludeEmpty12 becomes available
                // through chkedtShowDetail12_CheckedChanged once detail is ticked.
                chkedtShowDetail12.Enabled = true;
            }
            else if (cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode))
            {
                chkedtShowDetail12.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBatch);
                chkedtIncludeEmpty12.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBatch);
                chkedtShowDetail12.Enabled = true;
            }
            else
            {
                // For any other grouping the detail and include-empty options do not apply, so
                // both are cleared and disabled.
                chkedtShowDetail12.Checked = false;
                chkedtShowDetail12.Enabled = false;
                chkedtIncludeEmpty12.Checked = false;
                chkedtIncludeEmpty12.Enabled = false;
            }

            // The creditor-side choices are CreditorCode, PurchaseAgent, Area, CreditorType and
            // PurchaseLocation; anything else, None included, falls to the item branch. The item
            // filters are turned off only when level two is None or also on the creditor side. If
            // level two is on the item side, the item filters are left as they were.
            if (cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode)
                || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent)
                || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area)
                || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType)
                || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
            {
                SetCreditorGroupFilter2(true);
                if (cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.None)
                    || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode)
                    || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent)
                    || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area)
                    || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType)
                    || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                {
                    SetItemGroupFilter2(false);
                }
            }
            else
            {
                // Mirror case: item filters on. The creditor filters are turned off only if level
                // two is None or on the item side, and are otherwise left unchanged.
                SetItemGroupFilter2(true);
                if (cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.None)
                   || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemGroup)
                   || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode)
                   || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemType)
                   || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemLocation))
                {
                    SetCreditorGroupFilter2(false);
                }

            }
        }

        #endregion
        #region cboedtGroupLevel22_SelectedIndexChanged

        /// <summary>
        /// Follows the same pattern as the level-one handler, seen from level two.
        /// Criteria.GroupLevel2 is written before the clash check, and the reset below then changes
        /// the combo itself.
        /// </summary>
        private void cboedtGroupLevel22_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.GroupLevel2 = cboedtGroupLevel22.SelectedIndex;
            // Example: with level one at 2, picking level two at 3 is a clash, so level two goes
            // back to 0.
            if (cboedtGroupLevel22.SelectedIndex == (cboedtGroupLevel12.SelectedIndex + 1))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseAnalysisByDocumentStringId.ErrorMessage_Level1CannotSameWithLevel2));
                cboedtGroupLevel22.SelectedIndex = 0;
            }

            if (cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode))
            {
                chkedtShowDetail22.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBranch);
                chkedtIncludeEmpty22.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBranch);
                chkedtShowDetail22.Enabled = true;
            }
            else if (cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode))
            {
                chkedtShowDetail22.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowBatch);
                chkedtIncludeEmpty22.Text = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_ShowEmptyBatch);
                chkedtShowDetail22.Enabled = true;
            }
            else
            {
                chkedtShowDetail22.Checked = false;
                chkedtShowDetail22.Enabled = false;
                chkedtIncludeEmpty22.Checked = false;
                chkedtIncludeEmpty22.Enabled = false;
            }

            // With no second level, level one alone decides, and exactly one of the two filter
            // groups ends up enabled.
            if (cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.None))
            {
                if (cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode)
                || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent)
                || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area)
                || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType)
                || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                {
                    SetCreditorGroupFilter2(true);
                    SetItemGroupFilter2(false);
                }
                else
                {
                    SetCreditorGroupFilter2(false);
                    SetItemGroupFilter2(true);
                }
            }
            else
            {
                // With a second level, the filter group on level two's side is enabled. The other
                // group is disabled only if level one is on the same side; when the two levels are
                // on different sides, the other group is left as it was.
                if (cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode)
                   || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent)
                   || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area)
                   || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType)
                   || cboedtGroupLevel22.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                {
                    SetCreditorGroupFilter2(true);
                    if (cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorCode)
                        || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseAgent)
                        || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.Area)
                        || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.CreditorType)
                        || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.PurchaseLocation))
                    {
                        SetItemGroupFilter2(false);
                    }
                }
                else
                {
                    SetItemGroupFilter2(true);
                    if (cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemGroup)
                        || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemCode)
                        || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemType)
                        || cboedtGroupLevel12.SelectedItem.ToString() == Localizer.GetString(PurchaseAnalysisByDocumentGroupByOption.ItemLocation))
                    {
                        SetCreditorGroupFilter2(false);
                    }
                }
            }
        }
        #endregion

        #region sbtnMoreOptions_Click

        /// <summary>
        /// Opens the extra options dialog with the current suffixed group levels and
        /// myFilterByLocation. The four document-type and local-currency choices are copied back
        /// into the check boxes only on OK, and the using block disposes the dialog either way.
        /// </summary>
        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            using (FormMoreOptions frm = new FormMoreOptions(myDBSetting, myFormHelper, cboedtGroupLevel12.SelectedIndex, cboedtGroupLevel22.SelectedIndex, myFilterByLocation))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    chkIncludePI.Checked = frm.IncludePI;
                    chkIncludeCP.Checked = frm.IncludeCP;
                    chkIncludePR.Checked = frm.IncludePR;
                    chkedtShowLocalCurrency.Checked = frm.ShowLocalCurrency;
                }
            }
        }


        #endregion

        #region chkedtShowDetail12_CheckedChanged

        /// <summary>
        /// Keeps include-empty dependent on detail: unticking detail clears and disables it, so
        /// include-empty is never left ticked without detail.
        /// </summary>
        private void chkedtShowDetail12_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkedtShowDetail12.Checked)
            {
                chkedtIncludeEmpty12.Checked = false;
            }
            chkedtIncludeEmpty12.Enabled = chkedtShowDetail12.Checked;
        }

        #endregion
        #region chkedtShowDetail22_CheckedChanged

        /// <summary>
        /// Same dependency as the level-one pair, applied to the level-two check boxes.
        /// </summary>
        private void chkedtShowDetail22_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkedtShowDetail22.Checked)
            {
                chkedtIncludeEmpty22.Checked = false;
            }
            chkedtIncludeEmpty22.Enabled = chkedtShowDetail22.Checked;
        }

        #endregion

        #region chkedtShowPurchaseSummary1_CheckedChanged

        /// <summary>
        /// Both summary check boxes write the same Criteria flag, so whichever one changed last
        /// decides it.
        /// </summary>
        private void chkedtShowPurchaseSummary1_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.showAsPurchaseSummary = chkedtShowPurchaseSummary1.Checked;
        }

        #endregion
        #region chkedtShowPurchaseSummary2_CheckedChanged

        private void chkedtShowPurchaseSummary2_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.showAsPurchaseSummary = chkedtShowPurchaseSummary2.Checked;
        }

        #endregion
        #region chkedtShowDescription1_CheckedChanged

        /// <summary>
        /// Both description check boxes also share one Criteria flag, and the last change wins.
        /// </summary>
        private void chkedtShowDescription1_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.showDescription = chkedtShowDescription1.Checked;
        }

        #endregion
        #region chkedtShowDescription2_CheckedChanged

        private void chkedtShowDescription2_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.showDescription = chkedtShowDescription2.Checked;
        }

        #endregion

        #region btnPreview_Preview

        /// <summary>
        /// Returns quietly when the user lacks the preview right. BatchNoVisible is settled before
        /// the inquiry may run. If the grid has no data source yet, the inquiry is run with a null
        /// sender and null args so the report has data. ReportInfo carries the print and export
        /// right codes along with the criteria's readable text.
        /// </summary>
        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_REPORT_BYDOC_PREVIEW", this))
                return;
            SetBatchNoVisible();
            // The previous cursor is kept so it can be put back once the report call returns.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (gctrReport.DataSource == null)
            {
                this.sBtnInquiry_Click(null, null);
            }

            ReportInfo info = new ReportInfo(Localizer.GetString(PurchaseAnalysisByDocumentString.PurchaseAnalysisByDocumentReport), "INV_PURCHASE_REPORT_BYDOC_PRINT", "INV_PURCHASE_REPORT_BYDOC_EXPORT", myFormHelper.Criteria.ReadableText);
            CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Purchase Analysis By Document", myFormHelper.GetReportDesignerDataSource(), myDBSetting, true, false, myFormHelper.ReportOption, info);
            Cursor.Current = oldCursor;
        }

        #endregion
        #region btnPrint_Print

        /// <summary>
        /// Runs the same steps as preview, but is gated by the print right and sent to
        /// ReportTool.PrintReport, which takes one flag fewer.
        /// </summary>
        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_REPORT_BYDOC_PRINT", this))
                return;
            SetBatchNoVisible();
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (gctrReport.DataSource == null)
            {
                this.sBtnInquiry_Click(null, null);
            }

            ReportInfo info = new ReportInfo(Localizer.GetString(PurchaseAnalysisByDocumentString.PurchaseAnalysisByDocumentReport), "INV_PURCHASE_REPORT_BYDOC_PRINT", "INV_PURCHASE_REPORT_BYDOC_EXPORT", myFormHelper.Criteria.ReadableText);
            CYDETOR.TelroNex.Report.ReportTool.PrintReport("Purchase Analysis By Document", myFormHelper.GetReportDesignerDataSource(), myDBSetting, true, myFormHelper.ReportOption, info);
            Cursor.Current = oldCursor;
        }

        #endregion
        #region SetBatchNoVisible

        /// <summary>
        /// BatchNoVisible is written only when the condition below holds; otherwise Criteria keeps
        /// whatever value it had before.
        /// </summary>
        private void SetBatchNoVisible()
        {
            // Index 7 counts only on a visible combo box, so a stale selection on the hidden panel
            // does not change BatchNoVisible. The value is taken from the detail flag of the level
            // that matches.
            bool batchOnLevel2 = (cboedtGroupLevel2.SelectedIndex == 7 && cboedtGroupLevel2.Visible) || (cboedtGroupLevel22.SelectedIndex == 7 && cboedtGroupLevel22.Visible);
            // When both levels qualify, level two's detail flag is used, because batchOnLevel2 is
            // tested first in the conditional.
            if ((cboedtGroupLevel1.SelectedIndex == 7 && cboedtGroupLevel1.Visible) || (cboedtGroupLevel12.SelectedIndex == 7 && cboedtGroupLevel12.Visible)
                || batchOnLevel2)
            {
                myFormHelper.Criteria.BatchNoVisible = batchOnLevel2 ? myFormHelper.Criteria.ShowDetail2 : myFormHelper.Criteria.ShowDetail1;
            }
        }

        #endregion
        #region FormPurchaseAnalysisByDocument_FormClosed

        /// <summary>
        /// Any exception from SaveSetting is swallowed so that closing is never blocked. The helper
        /// is then set to null, so a repeat of this event skips the save.
        /// </summary>
        private void FormPurchaseAnalysisByDocument_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();                   
                }
                catch
                {
                }

                myFormHelper = null;
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer's components container only on an explicit Dispose, not on the
        /// finalizer path, and then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
