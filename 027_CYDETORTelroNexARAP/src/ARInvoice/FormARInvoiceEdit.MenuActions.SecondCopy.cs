/*
 * Handles the AR invoice edit form's menu and button events. It switches the invoice's document
 * rounding method through six mutually exclusive bar check items, sets the tax date through a
 * dialog, opens bad-debt journal entries and credit notes, scales 96-DPI pixel values, and
 * releases resources. The popup handler copies myInvoice.RoundingMethod onto the check items each
 * time the submenu opens. The CheckedChanged handler writes the user's confirmed choice back into
 * myInvoice. Drill-downs pass a document type code and key to DocumentDispatcher.Open, and every
 * handler shares myInvoice and myDBSetting.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public partial class FormARInvoiceEdit : DevExpress.XtraEditors.XtraForm
    {
        #region Control Event

        /// <summary>
        /// Shared CheckedChanged handler for all six rounding check items. It works out which item
        /// fired, asks for confirmation, unchecks the other five and stores the chosen method on
        /// myInvoice. Whichever item ends up checked is disabled, so it cannot be unticked by
        /// clicking it again.
        /// </summary>
        private void barChkItmCalcFormat_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            BarCheckItem item = (BarCheckItem)e.Item;
            // The handler detaches itself from all six items before changing any Checked value.
            // Otherwise each sibling's Checked = false, and the revert on a declined prompt, would
            // re-enter this method and could show further prompts. It is attached again at the
            // end.
            barChkItmOldARAPDocumentRounding.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);

            barChkItmLineByLine_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);

            // Siblings can be picked again only when the registry setting allows changing the
            // rounding method and the form is not in View mode. The value is computed once and
            // applied to every item this call touches.
            bool bEnabled = DBRegistry.Create(myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod()) && myFormAction != ARInvoiceFormAction.View;
            // An uncheck skips all branches and only reaches the Enabled update below, which then
            // gives the item Enabled = bEnabled.
            if (item.Checked)
            {
                //Old ARAP Document Rounding
                if (item == barChkItmOldARAPDocumentRounding)
                {
                    // If the invoice already uses this method, no prompt is shown and nothing is
                    // reset. The item only stays checked and is disabled by the line after the
                    // branches.
                    if (myInvoice.RoundingMethod != Document.DocumentRoundingMethod.OldARAPRoundingMethod)
                    {
                        // When confirmed, the five other items are cleared and re-enabled as
                        // bEnabled allows, and then the method is stored. The Old ARAP and Whole
                        // Document Ver1 branches use their own confirmation string ids. The
                        // remaining branches use the generic ConfirmMsg_ChangeRoundingMethod with
                        // the method's localized name as argument.
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToOldARAPRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.OldARAPRoundingMethod))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = bEnabled;

                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = bEnabled;

                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = bEnabled;

                            myInvoice.RoundingMethod = Document.DocumentRoundingMethod.OldARAPRoundingMethod;
                        }
                        else
                        {
                            // Declining reverts the tick without re-entering the handler, and
                            // leaves myInvoice.RoundingMethod and the siblings untouched.
                            item.Checked = false;
                        }
                    }
                }
                //Whole Document Rounding Version 1
                else if (item == barChkItmWholeDocument_Ver1)
                {
                    if (myInvoice.RoundingMethod != Document.DocumentRoundingMethod.WholeDocumentRoundingMethodVer1)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1, Localizer.GetString(Document.DocumentRoundingMethod.WholeDocumentRoundingMethodVer1))))
                        {
                            barChkItmOldARAPDocumentRounding.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = bEnabled;

                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = bEnabled;

                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = bEnabled;

                            myInvoice.RoundingMethod = Document.DocumentRoundingMethod.WholeDocumentRoundingMethodVer1;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                //Whole Document Rounding Version 2
                else if (item == barChkItmWholeDocument_Ver2)
                {
                    if (myInvoice.RoundingMethod != Document.DocumentRoundingMethod.WholeDocumentRoundingMethodVer2)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.WholeDocumentRoundingMethodVer2))))
                        {
                            barChkItmOldARAPDocumentRounding.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = bEnabled;

                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = bEnabled;

                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = bEnabled;

                            myInvoice.RoundingMethod = Document.DocumentRoundingMethod.WholeDocumentRoundingMethodVer2;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                //Whole Document Rounding Version 3
                else if (item == barChkItmWholeDocument_Ver3)
                {
                    if (myInvoice.RoundingMethod != Document.DocumentRoundingMethod.WholeDocumentRoundingMethodVer3)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.WholeDocumentRoundingMethodVer3))))
                        {

                            barChkItmOldARAPDocumentRounding.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = bEnabled;

                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = bEnabled;

                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = bEnabled;

                            myInvoice.RoundingMethod = Document.DocumentRoundingMethod.WholeDocumentRoundingMethodVer3;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == barChkItmLineByLine_Ver1)
                {
                    // The line-by-line branches follow the same pattern: skip when unchanged,
                    // otherwise confirm, clear the other five, then store the method.
                    if (myInvoice.RoundingMethod != Document.DocumentRoundingMethod.LineByLineRoundingMethodVer1)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.LineByLineRoundingMethodVer1))))
                        {
                            barChkItmOldARAPDocumentRounding.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = bEnabled;

                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = bEnabled;

                            myInvoice.RoundingMethod = Document.DocumentRoundingMethod.LineByLineRoundingMethodVer1;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                    }
                }
                else if (item == barChkItmLineByLine_Ver2)
                {
                    if (myInvoice.RoundingMethod != Document.DocumentRoundingMethod.LineByLineRoundingMethodVer2)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(Document.DocumentRoundingMethod.LineByLineRoundingMethodVer2))))
                        {
                            barChkItmOldARAPDocumentRounding.Checked = false;
                            barChkItmOldARAPDocumentRounding.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = bEnabled;

                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = bEnabled;

                            myInvoice.RoundingMethod = Document.DocumentRoundingMethod.LineByLineRoundingMethodVer2;
                        }
                        else
                        {
                            item.Checked = false;
                        }
                        
                    }

                }

            }
            // Worked example: the user ticks Whole Document Ver2 and confirms. Ver2 ends Checked
            // true, Enabled false, and the other five end Checked false, Enabled = bEnabled. If
            // the user declines, Ver2 ends Checked false, Enabled = bEnabled. In View mode
            // bEnabled is false, so every item this call touches ends disabled.
            item.Enabled = !item.Checked && bEnabled;

            // The handler is attached again to all six items, so later user clicks are handled.
            barChkItmOldARAPDocumentRounding.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);

            barChkItmLineByLine_Ver1.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
        }

        /// <summary>
        /// The menu item ignores whether the dialog was accepted.
        /// </summary>
        private void iSetTaxDate_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetTaxDateForm();
        }

        /// <summary>
        /// Shows the tax-date dialog, seeded with the document date and the current tax date. On OK
        /// it writes the new tax date to the invoice and refreshes the tax-type column and the
        /// tax-date label, then returns true. On any other dialog result it changes nothing and
        /// returns false.
        /// </summary>
        private bool SetTaxDateForm()
        {
            // The using block disposes the dialog on both the OK and the cancel path.
            using (FormSetTaxDate form = new FormSetTaxDate(myDBSetting, myInvoice.DocDate))
            {
                form.TaxDate = myInvoice.TaxDate;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    myInvoice.TaxDate = form.TaxDate;
                    bool accessibility = myInvoice.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Form_ARInvoice_ChangeTaxType.ToString());
                    // After the tax date is set, the tax-type column is editable only when the
                    // invoice allows running tax type and the user also holds the change-tax-type
                    // access right.
                    gridColumnTaxType.OptionsColumn.AllowEdit = myInvoice.IsAllowRunTaxType && accessibility;
                    string taxTypeDisplayDesc = DBRegistry.Create(myDBSetting).GetString(new TaxTypeDisplayName());
                    // TaxDate is nullable, so a cleared date hides the label instead of showing
                    // stale text.
                    lblTaxDateDisplay.Visible = (myInvoice.TaxDate != null);
                    if (myInvoice.TaxDate != null)
                    {
                        // The date is written as two-digit day, two-digit month and four-digit
                        // year with slashes. The invariant culture keeps this layout the same
                        // whatever the user's regional settings. The registry's tax type display
                        // name is passed alongside it into the localized text.
                        lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayDesc, ((DateTime)myInvoice.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recomputes each item's check from the invoice every time the submenu opens, so at most
        /// one item is checked. When an assignment here raises CheckedChanged, the handler above
        /// finds the method unchanged and shows no prompt. The newly checked item is disabled, and
        /// an unchecked one gets Enabled = bEnabled.
        /// </summary>
        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
        {
            barChkItmOldARAPDocumentRounding.Checked = (myInvoice.RoundingMethod == DocumentRoundingMethod.OldARAPRoundingMethod) ? true : false;
            barChkItmWholeDocument_Ver1.Checked = (myInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocumentRoundingMethodVer1) ? true : false;
            barChkItmWholeDocument_Ver2.Checked = (myInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocumentRoundingMethodVer2) ? true : false;
            barChkItmWholeDocument_Ver3.Checked = (myInvoice.RoundingMethod == DocumentRoundingMethod.WholeDocumentRoundingMethodVer3) ? true : false;
            barChkItmLineByLine_Ver1.Checked = (myInvoice.RoundingMethod == DocumentRoundingMethod.LineByLineRoundingMethodVer1) ? true : false;
            barChkItmLineByLine_Ver2.Checked = (myInvoice.RoundingMethod == DocumentRoundingMethod.LineByLineRoundingMethodVer2) ? true : false;
       }

        /// <summary>
        /// Opens the bad-debt journal entry by its key and does nothing when no invoice is loaded.
        /// </summary>
        private void sbtnViewBadDebtJESource_Click(object sender, EventArgs e)
        {
            if (myInvoice == null) return;
            DocumentDispatcher.Open(myDBSetting, "JE", myInvoice.ARBadDebtEntity.JEDocKey);
        }

        /// <summary>
        /// Picks the credit note key that matches the bad-debt type. Any type other than BD or
        /// BDWithBDR opens nothing.
        /// </summary>
        private void sbtnViewBadDebtARCNSource_Click(object sender, EventArgs e)
        {
            if (myInvoice == null) return;
            if (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebtType.BD)
            {
                DocumentDispatcher.Open(myDBSetting, "RC", myInvoice.ARBadDebtEntity.BDCNDocKey);
            }
            else if (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebtType.BDWithBDR)
            {
                DocumentDispatcher.Open(myDBSetting, "RC", myInvoice.ARBadDebtEntity.BDWithBDRCNDocKey);
            }
        }

        /// <summary>
        /// Drill-down from the bad-debt recovery grid.
        /// </summary>
        private void gvBadDebtRecovery_DoubleClick(object sender, EventArgs e)
        {
            // Left-button double-clicks only, as tracked by myMouseDownHelper; any other button
            // returns at once.
            if (!this.myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }
            GridView view = (GridView)sender;
            // The hit must land on a data row, not a header or empty area, and the user needs the
            // drill-down access right.
            if (GridViewUtils.GetGridHitInfo(view).InRow && (myInvoice.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")))
            {
                DataRow dr = gvBadDebtRecovery.GetDataRow(gvBadDebtRecovery.FocusedRowHandle);
                if (dr != null)
                {
                    // A double-click on the recovery number column opens the recovery journal
                    // entry. Any other column opens the row's own document, using its Type code
                    // and DocKey.
                    if (gvBadDebtRecovery.FocusedColumn == gridColumnBadDebtRecoveryNo)
                    {
                        GoToDocument("JE", Convert.ToInt64(dr["BadDebtRecoveryDocKey"]));
                    }
                    else
                    {
                        GoToDocument(dr["Type"].ToString(), Convert.ToInt64(dr["DocKey"]));
                    }
                }
            }
        }

        /// <summary>
        /// Opens the document of the given type code and key with the form's database setting.
        /// </summary>
        private void GoToDocument(string sourceType, long sourceKey)
        {
            DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }

        /// <summary>
        /// Scales a horizontal pixel value laid out at 96 DPI by AutoScaleDimensions.Width / 96.
        /// For example, a width of 120 and x = 100 give 125. The float result goes through
        /// Math.Round's default to-even midpoint rule, so x = 50 gives 62.5, which becomes 62.
        /// </summary>
        private int CalcNewX(int x)
        {
            return Convert.ToInt32(Math.Round(AutoScaleDimensions.Width * x / 96f));
        }

        /// <summary>
        /// Vertical counterpart of CalcNewX, using AutoScaleDimensions.Height. A height of 120 and
        /// y = 40 give exactly 50.
        /// </summary>
        private int CalcNewY(int y)
        {
            return Convert.ToInt32(Math.Round(AutoScaleDimensions.Height * y / 96f));
        }

        #endregion

        #region dispose

        /// <summary>
        /// On an explicit dispose, removes myModuleDelegate from the module controller when it is
        /// set, so the controller keeps no listener for a closed form. Then it disposes the
        /// designer components and lets the base form finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (myModuleDelegate != null)
                {
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
