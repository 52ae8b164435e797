/*
 * A read-only rich-text box that shows the note of one account and is bound to the Note column of
 * an ArApNote table. Initialize creates the note object and loads the first account, and Reload
 * does nothing until then. The edit button checks the sales or purchase access right, opens an
 * editor on a copy of the table, writes the edited text back through the Note property and saves.
 * Dispose also releases the note object.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonForms;

namespace CYDETOR.TelroNex.Inquiry
{
    public class UCArApNote : DevExpress.XtraEditors.XtraUserControl
    {
        private ArApNote myArApNote;

        private DBSetting myDBSetting;
        private string myAccNo;

        private IContainer components = null;
        private CYDETOR.Controls.MemoEdit richTextBoxNote;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;

        /// <summary>
        /// True once Initialize has created the note object. Reload tests this before doing any
        /// work.
        /// </summary>
        public bool IsInitialize
        {
            get { return myArApNote != null; }
        }

        public string ToolTipInfo
        {
            get
            {
                string strInfo = Localizer.GetString(UserControlsStringId.ShowMessage_NoAccNo);
                if (myAccNo.Length != 0)
                    strInfo = Localizer.GetString(UserControlsStringId.ShowMessage_AccNo, myAccNo);
                return strInfo;
            }
        }

        public UCArApNote()
        {
            InitializeComponent();
        }
        public UCArApNote(IContainer container) : this()
        {
            container.Add(this);
        }

        public void Initialize(DBSetting dbSetting, string accNo)
        {
            myDBSetting = dbSetting;
            myArApNote = ArApNote.Create(myDBSetting);
            this.richTextBoxNote.SetDBSetting(myDBSetting);
            Reload(accNo);
        }

		/// <summary>
		/// Clears the rows but keeps the data binding. A later Reload("") counts as the same
		/// account and loads nothing.
		/// </summary>
		public void SetFilterToBlank()
		{
			myAccNo = "";
			if (myArApNote != null)
				myArApNote.Table.Clear();
		}

        public void Reload(string accNo)
        {
            if (!IsInitialize)
                return;

            // For the same account nothing is queried again. The binding is only ensured, and only
            // when the account is not blank.
            if (accNo == myAccNo)
            {
                if (accNo.TrimEnd().Length != 0)
                    SetBinding();
                return;
            }
            myAccNo = accNo;

            try
            {
                myArApNote.Load(accNo);
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this.ParentForm, ex.Message);
                // Resetting the account makes the next Reload of the same account try again
                // instead of stopping at the same-account check.
                myAccNo = "";
                return;
            }
            SetBinding();
        }

        private void SetBinding()
        {
            // Only one binding is ever added, because binding a second source to the same property
            // would throw.
            if (richTextBoxNote.DataBindings.Count == 0)
                richTextBoxNote.DataBindings.Add("rtf", myArApNote.Table, "Note");
        }

        private void sbtnEdit_Click(object sender, System.EventArgs e)
        {
            // Editing is refused while no account is set or while Load has not yet decided between
            // debtor and creditor.
            if (myAccNo.TrimEnd().Length == 0 || !myArApNote.IsDebtor.HasValue)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ParentForm, Localizer.GetString(UserControlsStringId.ShowMessage_NoAccNo));
                return;
            }

            // A debtor note needs the sales right and a creditor note needs the purchase right.
            if (myArApNote.IsDebtor.Value)
            {
                if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("INV_SALES_IINFO_EDIT_NOTE", true))
                    return;
            }
            else
            {
                if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("INV_PURCHASE_IINFO_EDIT_NOTE", true))
                    return;
            }

            // The editor works on a copy, so a cancelled dialog leaves the bound table as it was.
            DataTable dt = myArApNote.Table.Copy();
            using (FormRichTextEditor frm = new FormRichTextEditor(myDBSetting, dt, 0, "Note", Localizer.GetString(UserControlsStringId.EditNote), true))
            {
                if (frm.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    // Only the first row is read back, because one account number loads one note
                    // row.
                    myArApNote.Note = dt.Rows[0]["Note"].ToString();
                    try
                    {
                        myArApNote.Save();
                    }
                    catch (DBConcurrencyException)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(ParentForm, Localizer.GetString(UserControlsStringId.ErrorMessage_SaveFailed));
                    }
                }
            }
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (myArApNote != null)
                {
                    myArApNote.Dispose();
                    myArApNote = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCArApNote));
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.richTextBoxNote = new CYDETOR.Controls.MemoEdit();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer();
            this.richTextBoxNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
            this.SuspendLayout();
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // richTextBoxNote
            // 
            this.richTextBoxNote.Controls.Add(this.popupControlContainer1);
            resources.ApplyResources(this.richTextBoxNote, "richTextBoxNote");
            this.richTextBoxNote.Name = "richTextBoxNote";
            this.richTextBoxNote.ReadOnly = true;
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.popupControlContainer1, "popupControlContainer1");
            this.popupControlContainer1.Name = "popupControlContainer1";
            // 
            // UCArApNote
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.sbtnEdit);
            this.Controls.Add(this.richTextBoxNote);
            this.Name = "UCArApNote";
            this.richTextBoxNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
