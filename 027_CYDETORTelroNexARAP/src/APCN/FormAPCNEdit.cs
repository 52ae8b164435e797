/*
 * Hosts the editing window for a single AP credit note. The constructor checks its arguments,
 * keeps the entity, database setting, form action and edit options, and creates fiscal-year and
 * registry objects for that database. It then builds the controls, hands the database setting to
 * the note, preview and print controls, and enables the save-and-preview and save-and-print
 * buttons according to the user's access rights. It finishes by logging a view or edit activity.
 * SetWindowCaption builds the title bar text from the form action, the document number (or the
 * predicted next number for an unsaved note), the company, the product name and the version.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm
    {
        private APCNEntity myCN;
        private DBSetting myDBSetting;        
        private APCNFormAction myFormAction;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.CNTypeLookupEditBuilder myCNTypeLookupEdit;        
        private bool myDataModified;
        private bool myFormLoading;      
        private ModuleControllerListenerDelegate myModuleDelegate;              
        private int myToAccountRateVisibleIndex;
        private int myProjNoVisibleIndex;
        private int myDeptNoVisibleIndex;
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        private bool myCancelSave = false;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperDescription;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperReason;
        private bool myFormDeactivated = false;
        private bool mySaveKIV;
        private int myDisableUpdateUnappliedAmtCounter = 0;        
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.PurchaseCurrencyLookupEditBuilder myCurrencyLookupEdit;        
        private FiscalYear myFiscalYear;
        private bool bCustomForm = false;
        private DBRegistry myReg;        
        private string myLastSupplyPurchase = "";       
        private FormAPCNEditOption myEditOption;        
        private bool myUseTodayDate;
        private bool bGainLoss;        

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Delegates to the full constructor with a default FormAPCNEditOption.
        /// </summary>
        public FormAPCNEdit(APCNFormAction action, APCNEntity cn, DBSetting dbSetting)
            : this(action, cn, dbSetting, new FormAPCNEditOption())
        {
        }

        public FormAPCNEdit(APCNFormAction action, APCNEntity cn, DBSetting dbSetting, FormAPCNEditOption editOption)
        {
            // All three null checks run before any field is set or any control is built, so a bad
            // argument throws before the form does any work.
            if (cn == null)
                throw new ArgumentNullException("cn");

            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");

            if (editOption == null)
                throw new ArgumentNullException("editOption");

            myFormAction = action;
            myCN = cn;
            myDBSetting = dbSetting;
            myEditOption = editOption;
            myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            myReg = DBRegistry.Create(dbSetting);
            
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // These calls need the controls that InitializeComponent creates, so they must stay
            // after it.
            this.memoEditNote.SetDBSetting(myDBSetting);
            this.btnPreview.SetDBSetting(myDBSetting);
            this.btnPrint.SetDBSetting(myDBSetting);            
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "A_P_Credit_Note_Entry.htm#ap019");
            // Only the combined save buttons are gated here; the plain Preview and Print buttons
            // receive only the database setting.
            this.sbtnSavePreview.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PREVIEW");
            this.sbtnSavePrint.Enabled = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT");

            // LogActivity reads myFormAction and myCN, so it has to run after those fields are
            // assigned.
            LogActivity(dbSetting, cn);
        }

        private void LogActivity(DBSetting dbSetting, APCNEntity cn)
        {
            // Only the Edit and View actions write an activity entry, under entity code "PC" with
            // the note's DocKey. New and KnockOff log nothing.
            if (myFormAction == APCNFormAction.Edit)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "PC", cn.DocKey, 0, Localizer.GetString(APCNString.ViewAPCNInEditMode, myCN.UserAuthentication.LoginUserID, cn.DocNo.ToString()), "");
            else if (myFormAction == APCNFormAction.View)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "PC", cn.DocKey, 0, Localizer.GetString(APCNString.ViewAPCN, myCN.UserAuthentication.LoginUserID, cn.DocNo.ToString()), "");
        }        

        private void SetWindowCaption()
        {
            string caption = "";
            // KnockOff shares the Edit caption. An action not listed here leaves the caption empty
            // before the document number is added.
            switch (myFormAction)
            {
                case APCNFormAction.New:
                    caption = Localizer.GetString(ARAPStringId.Code_NewAPCreditNoteEntry);
                    break;
                case APCNFormAction.KnockOff:
                case APCNFormAction.Edit:
                    caption = Localizer.GetString(ARAPStringId.Code_EditAPCreditNoteEntry);
                    break;
                case APCNFormAction.View:
                    caption = Localizer.GetString(ARAPStringId.Code_ViewAPCreditNoteEntry);
                    break;
            }

            // The comparison ignores case. When the note still shows the "<<New>>" placeholder,
            // the caption shows the number the note would receive. Otherwise any non-empty number
            // is appended as " - [number]".
            if (string.Compare(textEditDocNo.Text, "<<New>>", true) == 0)
            {
                CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                string entityCode = null;
                
                // A note checked as a journal takes its number from the "JE" series, and any other
                // note takes it from "PR".
                if (checkEditIsJournal.Checked)
                    entityCode = "JE";
                else
                    entityCode = "PR";
                
                // The predicted number is recomputed on each call from the selected number format
                // and the note's DocDate, so it can differ after either of them changes.
                string result = doc.GetDocumentNo(entityCode, lookUpEditDocNoFormat.Text, myCN.DocDate);

                caption = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, caption, result);
            }
            else if (textEditDocNo.Text.Length > 0)
                caption = caption + " - [" + textEditDocNo.Text + "]";

            caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myCN.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());

            // The composed caption is passed through SetUniqueWindowCaption together with this
            // form, and its result becomes the window title.
            this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(caption, this);
        }


    }
}
