/*
 * Shows a dialog for the declaration details of a GST processor entity: authorizer name, identity
 * numbers, nationality, declaration date and the carry-forward refund flag. The constructor copies
 * the entity's values into the editors. In view mode it disables them and swaps OK/Cancel for a
 * close button. Clicking OK runs Save, which checks the inputs, writes them back into the same
 * entity object and calls SaveGSTProcessor. The dialog closes with OK only when Save returns true.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraEditors;

using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class FormGST03Info : DevExpress.XtraEditors.XtraForm
    {
        private GSTProcessorEntity myEntity;
        public FormGST03Info(GSTProcessorEntity entity, bool isView)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myEntity = entity;

            this.txtAuthorizerName.EditValue = entity.AuthorizerName;
            this.txtNewICNo.EditValue = entity.NewICNo;
            this.txtOldICNo.EditValue = entity.OldICNo;
            this.txtPassportNo.EditValue = entity.PassportNo;
            this.txtNationality.EditValue = entity.Nationality;
            this.chkCarryForwardRefundGST.Checked = entity.CarryForwardRefundGST;
            this.chkAmendment.Checked = entity.Amendment;
            
            // A missing declaration date is shown as DBNull so the date editor appears empty
            // instead of showing a default date.
            if (entity.DeclarationDate.HasValue)
                this.dateEditDeclarationDate.EditValue = (DateTime)entity.DeclarationDate;
            else
                this.dateEditDeclarationDate.EditValue = DBNull.Value;

            // The amendment box only displays the entity's value: it is disabled in both modes,
            // and Save never writes it back.
            this.chkAmendment.Enabled = false;

            if (isView == true)
            {
                this.txtAuthorizerName.Enabled = false;
                this.txtNewICNo.Enabled = false;
                this.txtOldICNo.Enabled = false;
                this.txtPassportNo.Enabled = false;
                this.txtNationality.Enabled = false;
                this.chkCarryForwardRefundGST.Enabled = false;
                this.dateEditDeclarationDate.Enabled = false;

                // sbtnClose carries DialogResult.Cancel, so the dialog can still be closed in view
                // mode after OK and Cancel are hidden.
                this.okButton.Visible = false;
                this.cancelButton.Visible = false;

                this.sbtnClose.Visible = true;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Setting None keeps the dialog open after a failed check or save, so the user can
                // correct the input.
                this.DialogResult = DialogResult.None;
            }
        }

        private bool Save()
        {
            #region Prepare Value
            string authorizerName = this.txtAuthorizerName.EditValue == null ? string.Empty : this.txtAuthorizerName.EditValue.ToString();
            string newICNo = this.txtNewICNo.EditValue == null ? string.Empty : this.txtNewICNo.EditValue.ToString();
            string oldICNo = this.txtOldICNo.EditValue == null ? string.Empty : this.txtOldICNo.EditValue.ToString();
            string passportNo = this.txtPassportNo.EditValue == null ? string.Empty : this.txtPassportNo.EditValue.ToString();
            string nationality = this.txtNationality.EditValue == null ? string.Empty : this.txtNationality.EditValue.ToString();
            // A null editor value becomes a database null, which the HasValue check below rejects.
            DBDateTime declarationDate = this.dateEditDeclarationDate.EditValue == null ? (DBDateTime)DBNull.Value : CYDETOR.Data.Convert.ToDBDateTime(this.dateEditDeclarationDate.EditValue);

            #endregion

            #region Check
            if (authorizerName.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(FormGST03InfoStringId.InfoMessage_AuthorizerName));
                txtAuthorizerName.Focus();
                return false;
            }

            // Either a new IC number or a passport number is enough; the old IC number and
            // nationality may stay empty.
            if (newICNo.Length == 0 && passportNo.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(FormGST03InfoStringId.InfoMessage_NewICNoOrPassportNo));
                txtNewICNo.Focus();
                return false;
            }

            if (!declarationDate.HasValue)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(FormGST03InfoStringId.InfoMessage_DeclarationDate));
                dateEditDeclarationDate.Focus();
                return false;
            }

            // The declaration date must be strictly later than the entity's ToDate. If ToDate is
            // 31 March at midnight, a declaration dated 31 March at midnight is rejected and 1
            // April passes.
            if (myEntity.ToDate.CompareTo((DateTime)declarationDate) >= 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(FormGST03InfoStringId.InfoMessage_DeclarationDateMustGreaterThanGSTToDate));
                dateEditDeclarationDate.Focus();
                return false;
            }
            #endregion

            try
            {
                // The entity's properties are assigned before SaveGSTProcessor runs, so if that
                // call throws, this entity object already holds the edited values.
                myEntity.AuthorizerName = authorizerName;
                myEntity.NewICNo = newICNo;
                myEntity.OldICNo = oldICNo;
                myEntity.PassportNo = passportNo;
                myEntity.Nationality = nationality;
                myEntity.DeclarationDate = declarationDate;
                myEntity.CarryForwardRefundGST = this.chkCarryForwardRefundGST.Checked;

                myEntity.SaveGSTProcessor();
            }
            catch (Exception ex)
            {
                // Any exception from assigning or saving is shown to the user and reported as a
                // failed save.
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }


            return true;
        }

    }
}
