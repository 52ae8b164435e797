/*
 * Lists footer definitions from a FooterMaintenance object in a read-only grid and lets the user
 * edit the focused row in DialogFooterMaintenance. The constructor builds the maintenance object
 * and user authentication for the given DBSetting, and Load fills the footer table and binds it to
 * the grid. Editing copies the row's columns into the dialog, writes the dialog's results back
 * into the same DataRow, and saves through the shared myFooterMaint. The dialog reopens until a
 * save succeeds or the user cancels. F2 and a grid double-click go through the edit button, and
 * the quick-config button opens a separate dialog on the same maintenance object.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Help;

namespace CYDETOR.TelroNex.GeneralMaint.Footer
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormFooterMaintenance : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the footer table the grid is bound to; edits are written into its rows, Save
        /// persists them, and the quick-config dialog receives this same instance.
        /// </summary>
        private FooterMaintenance myFooterMaint;
        private DBSetting myDBSetting;
        protected UserAuthentication myUserAuthentication;

        public FormFooterMaintenance(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myFooterMaint = FooterMaintenance.Create(dbSetting);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Footer_Maintenance.htm");
            // The log text includes LoginUserID, so myUserAuthentication must be assigned before
            // this call.
            ActivityStream.Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedFooterMaintenanceWindow, this.myUserAuthentication.LoginUserID), "");
        }


        private void FormFooterMaintenance_Load(object sender, EventArgs e)
        {
            try
            {
                this.myFooterMaint.Load();
            }
            catch (DataAccessException ex)
            {
                // On a load failure the grid is left unbound and the form stays open with an empty
                // grid.
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            gridcontrolFooter.DataSource = myFooterMaint.DataTableFooter;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // If access is denied the method returns without touching the row.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_FOOTER_EDIT", this))
                return;

            // When no data row is focused, for example on an empty grid, row is null and nothing
            // happens.
            DataRow row = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (row != null)
            {
                CYDETOR.TelroNex.Tax.TaxSupplyPurchase supplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
                // Case-insensitive check of the first five characters of FooterName against
                // "Sales": "SALES_DISC" picks Supply, while any other name, or one shorter than
                // five characters such as "Sal", keeps Purchase. This choice is passed to the
                // dialog.
                if (string.Compare(row["FooterName"].ToString(), 0, "Sales", 0, 5, true, System.Globalization.CultureInfo.InvariantCulture) == 0) supplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply;

                using (DialogFooterMaintenance dlg = new DialogFooterMaintenance(this.myDBSetting, supplyPurchase))
                {
                    dlg.FooterName = row["FooterName"].ToString();
                    dlg.Caption = row["Caption"].ToString();
                    dlg.AddToNetTotal = CYDETOR.Data.Convert.TextToBoolean(row["AddToNetTotal"]);
                    dlg.AddToAnalysisNetTotal = CYDETOR.Data.Convert.TextToBoolean(row["AddToAnalysisNetTotal"]);
                    dlg.AddToCalculateExtraDiscountAmount = CYDETOR.Data.Convert.TextToBoolean(row["AddToCalculateExtraDiscountAmount"]);
                    dlg.IsCalcBonusPoint = CYDETOR.Data.Convert.TextToBoolean(row["IsCalcBonusPoint"]);
                    dlg.Formula = row["Formula"].ToString();
                    dlg.TaxType = row["TaxType"];
                    dlg.IsPostToGL = CYDETOR.Data.Convert.TextToBoolean(row["PostToGL"]);
                    dlg.Account = row["AccNo"].ToString();
                    dlg.IsEnable = CYDETOR.Data.Convert.TextToBoolean(row["Enable"]);
                    dlg.ParamCaption = row["ParamCaption"].ToString();
                    dlg.IsVisible = CYDETOR.Data.Convert.TextToBoolean(row["ParamVisible"]);
                    dlg.ParamDecimal = row["ParamDecimal"].ToString();
                    dlg.ParamDefaultValue = row["ParamDefaultValue"].ToString();
                    dlg.ParamFromPercent = CYDETOR.Data.Convert.TextToBoolean(row["ParamFromPercent"]);

                    // The loop runs while done is true: a failed Save leaves it true, so the
                    // dialog reopens still holding the user's entries for correction.
                    bool done = true;
                    while (done)
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // The values go into the bound row before Save, so if the save fails
                            // the grid shows them until the next attempt overwrites them or a
                            // cancel rejects them.
                            row["FooterName"] = dlg.FooterName;
                            row["Caption"] = dlg.Caption;
                            row["AddToNetTotal"] = CYDETOR.Data.Convert.BooleanToText(dlg.AddToNetTotal);
                            row["AddToAnalysisNetTotal"] = CYDETOR.Data.Convert.BooleanToText(dlg.AddToAnalysisNetTotal);
                            row["AddToCalculateExtraDiscountAmount"] = CYDETOR.Data.Convert.BooleanToText(dlg.AddToCalculateExtraDiscountAmount);
                            row["IsCalcBonusPoint"] = CYDETOR.Data.Convert.BooleanToText(dlg.IsCalcBonusPoint);
                            row["Formula"] = dlg.Formula;
                            row["TaxType"] = dlg.TaxType;
                            row["PostToGL"] = CYDETOR.Data.Convert.BooleanToText(dlg.IsPostToGL);
                            row["AccNo"] = dlg.Account;
                            row["Enable"] = CYDETOR.Data.Convert.BooleanToText(dlg.IsEnable);
                            row["ParamCaption"] = dlg.ParamCaption;
                            row["ParamVisible"] = CYDETOR.Data.Convert.BooleanToText(dlg.IsVisible);
                            row["ParamDecimal"] = dlg.ParamDecimal;
                            row["ParamDefaultValue"] = dlg.ParamDefaultValue;
                            row["ParamFromPercent"] = CYDETOR.Data.Convert.BooleanToText(dlg.ParamFromPercent);
                            try
                            {
                                this.myFooterMaint.Save();
                                done = false;
                            }
                            catch (DataAccessException ex)
                            {
                                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                            }
                        }
                        else
                        {
                            done = false;
                            // RejectChanges restores the row to its values as of its last
                            // AcceptChanges, which also discards edits written during earlier
                            // failed save attempts.
                            row.RejectChanges();
                        }
                    }
                }
            }
        }

        private void FormFooterMaintenance_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so these keys reach it even while the grid has focus.
            // F2 acts only while the edit button is enabled.
            if (e.KeyCode == Keys.F2 && this.btnEdit.Enabled)
            {
                this.btnEdit.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void gridcontrolFooter_DoubleClick(object sender, EventArgs e)
        {
            // Routing through the button keeps the access check and the enabled state as the only
            // gate for editing.
            if (this.btnEdit.Enabled)
                this.btnEdit.PerformClick();
        }

        private void sbtnQuickConfig_Click(object sender, EventArgs e)
        {
            // The dialog receives the same FooterMaintenance, and nothing here reloads or rebinds
            // the grid after it closes.
            using (DialogQuickConfigFooter form = new DialogQuickConfigFooter(this.myDBSetting, this.myFooterMaint))
            {
                form.ShowDialog(this);
            }
        }
    }
}
