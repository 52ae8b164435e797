/*
 * Provides Ctrl+Shift keyboard shortcuts that jump the form's tab control to one of its GST
 * setting pages and put focus on that page's first editor, plus the form's Dispose override. Each
 * shortcut letter maps to exactly one tab page of tabControlMain and one editor on that page. The
 * key handler does nothing until both Ctrl and Shift are held, and it marks the event handled only
 * when the letter matches one of its twelve shortcuts.
 */
using System.Windows.Forms;

namespace CYDETOR.TelroNex.GL.GSTSetting
{
    public partial class FormGSTSetting : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Runs on each key press. For example, Ctrl+Shift+C selects the GST control account page
        /// and focuses its account lookup, while Ctrl+Shift+X matches no branch and is left
        /// unhandled.
        /// </summary>
        private void FormGSTSetting_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt is not checked, so Ctrl+Shift+Alt with a mapped letter also triggers the
            // shortcut.
            if ((e.Shift == true) && (e.Control == true))
            {
                if (e.KeyCode == System.Windows.Forms.Keys.C)
                {
                    // The page is assigned only when it differs from the current one, so pressing
                    // the shortcut on the page already shown just moves focus.
                    if (tabControlMain.SelectedTabPage != tabPageGSTControlAccount)
                    {
                        tabControlMain.SelectedTabPage = tabPageGSTControlAccount;
                    }
                    // The page is selected before this call because a control on a hidden tab page
                    // cannot take focus.
                    luEdtGSTControlAccNo.Focus();
                    // Setting Handled stops further processing of this key once a shortcut has
                    // acted on it.
                    e.Handled = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.B)
                {
                    if (tabControlMain.SelectedTabPage != tabPageBadDebtRelief)
                    {
                        tabControlMain.SelectedTabPage = tabPageBadDebtRelief;
                    }
                    luEdtARBDRAccNo.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.D)
                {
                    if (tabControlMain.SelectedTabPage != tabPageGSTOnDO)
                    {
                        tabControlMain.SelectedTabPage = tabPageGSTOnDO;
                    }
                    luEdtGSTDOAccNo.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.P)
                {
                    if (tabControlMain.SelectedTabPage != tabPageGSTOnPayment)
                    {
                        tabControlMain.SelectedTabPage = tabPageGSTOnPayment;
                    }
                    luEdtGSTPaymentAccNo.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.G)
                {
                    if (tabControlMain.SelectedTabPage != tabPageGiftRule)
                    {
                        tabControlMain.SelectedTabPage = tabPageGiftRule;
                    }
                    luEdtGiftRuleGSTAccNo.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.R)
                {
                    if (tabControlMain.SelectedTabPage != tabPageGSTOnRealizedGainLoss)
                    {
                        tabControlMain.SelectedTabPage = tabPageGSTOnRealizedGainLoss;
                    }
                    luEdtGSTRealizedGainLossAccNo.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.I)
                {
                    if (tabControlMain.SelectedTabPage != tabPageImportedService)
                    {
                        tabControlMain.SelectedTabPage = tabPageImportedService;
                    }
                    luEdtImportedServiceSalesAccNo.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.S)
                {
                    if (tabControlMain.SelectedTabPage != tabPageSpecialScheme)
                    {
                        tabControlMain.SelectedTabPage = tabPageSpecialScheme;
                    }
                    luEdtATMSSalesAccNo.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.T)
                {
                    // T goes to the GST date page, and focus lands on the deferred input tax
                    // account lookup rather than a date field.
                    if (tabControlMain.SelectedTabPage != tabPageGSTDate)
                    {
                        tabControlMain.SelectedTabPage = tabPageGSTDate;
                    }
                    luEdtDeferredInputTaxAccNo.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.M)
                {
                    if (tabControlMain.SelectedTabPage != tabPageGSTCIMB)
                    {
                        tabControlMain.SelectedTabPage = tabPageGSTCIMB;
                    }
                    // Unlike the other shortcuts, this one focuses a plain text editor instead of
                    // a lookup editor.
                    textEditCorporateID.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.E)
                {
                    if (tabControlMain.SelectedTabPage != tabPagePartialExemption)
                    {
                        tabControlMain.SelectedTabPage = tabPagePartialExemption;
                    }
                    luEdtPartialExemptionGSTExpensesAccNo.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.A)
                {
                    // A opens the capital goods adjustment page, and it is the last letter mapped,
                    // so any other letter falls through with no effect.
                    if (tabControlMain.SelectedTabPage != tabPageCapitalGoodsAdj)
                    {
                        tabControlMain.SelectedTabPage = tabPageCapitalGoodsAdj;
                    }
                    luEdtCapitalGoodsAdjGSTExpensesAccNo.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the form holds no designer components, and it is released
            // only when disposing is true, meaning the call came from Dispose() and not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form is disposed in every case so that its own handles and controls are
            // released.
            base.Dispose(disposing);
        }
    }
}
