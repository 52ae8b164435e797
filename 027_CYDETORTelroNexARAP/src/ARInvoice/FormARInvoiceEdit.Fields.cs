/*
 * Holds the state fields, constructors and title and tax-number helpers for the AR invoice entry
 * form. The constructors reject a null invoice, database setting or option, store them, cache the
 * fiscal year, build the controls, attach the help topic and write an audit entry for edit or view
 * opens. SetWindowCaption first refreshes the tax document number controls through
 * ShowTaxDocumentFormatHandle. It then builds the title from the form action, the document number
 * or a previewed next number, the company name, the product name and the version.
 * SetTaxDocNoToolTip depends on myEnableTaxDocumentNumber, which ShowTaxDocumentFormatHandle reads
 * from the database registry.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UI;
using System.IO;
using DevExpress.Utils;
using CYDETOR.Application;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Notification;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ActivityStream;
using System.Xml.XPath;
using System.Diagnostics;
using CYDETOR.TelroNex.WinForms;
using MRUHelper = CYDETOR.TelroNex.XtraUtils.MRUHelper;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    /// <summary>
    /// This form is used by new/edit AR Invoice.
    /// </summary>
    public partial class FormARInvoiceEdit : XtraForm
    {
		#region Form's Members

        private ARInvoiceEntity myInvoice = null;
        private DBSetting myDBSetting;
        private ARInvoiceFormAction myFormAction;
        private bool myFormLoading;
        private ModuleControllerListenerDelegate myModuleDelegate = null;
        private int myToAccountRateVisibleIndex;
        private int myProjNoVisibleIndex;
		private int myDeptNoVisibleIndex;
        /// <summary>
        /// Starts as true, so code that reads the flag before ShowTaxDocumentFormatHandle has
        /// queried the registry treats tax document numbers as enabled.
        /// </summary>
        private bool myEnableTaxDocumentNumber = true;

        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;

        private MRUHelper myMRUHelper;
        private bool myFormDeactivated = false;
        private bool mySaveKIV = false;

        private TaxDocNoFormatLookupEditBuilder myTaxDocNoFormatLookupEditBuilder;

        private SalesCurrencyLookupEditBuilder mySalesCurrencyLookupEdit;
        private PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEdit;

        //FiscalYear cache.
        private FiscalYear myFiscalYear;

        private MouseDownHelper myMouseDownHelper;
        private FormARInvoiceEditOption myEditOption;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        #endregion

        #region Initialization / Activation / Deactivation
        /// <summary>
        /// Create FormARInvoiceEdit.
		/// </summary>
        public FormARInvoiceEdit(ARInvoiceFormAction action, ARInvoiceEntity invoice, DBSetting dbSetting)
            : this(action, invoice, dbSetting, new FormARInvoiceEditOption())
		{
		}

        long myPosPostingKey = -1;

        /// <summary>
        /// Create FormARInvoiceEdit with option.
        /// </summary>
        public FormARInvoiceEdit(ARInvoiceFormAction action, ARInvoiceEntity invoice, DBSetting dbSetting, FormARInvoiceEditOption editOption)
        {
            // All three checks run before any field is assigned or InitializeComponent runs, so a
            // bad argument fails before any controls are created.
            if (invoice == null)
            {
                throw new ArgumentNullException("invoice");
            }
            if (dbSetting == null)
            {
                throw new ArgumentNullException("dbSetting");
            }
            if (editOption == null)
            {
                throw new ArgumentNullException("editOption");
            }

            myFormAction = action;
            myInvoice = invoice;
            myDBSetting = dbSetting;
            myEditOption = editOption;

            // The fiscal year is fetched once per form and kept in myFiscalYear.
            myFiscalYear = FiscalYear.GetOrCreate(dbSetting);

            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // This comes after InitializeComponent and after myDBSetting is assigned, because the
            // note editor must exist and needs the database setting.
            memoEditNote.SetDBSetting(myDBSetting);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider() , this, "A_R_Invoice_Entry.htm#ar010");

            // LogActivity reads myFormAction and myInvoice, so it must run after those fields are
            // assigned.
            LogActivity(dbSetting, invoice);
        }

        /// <summary>
        /// Log activity when viewing or editing doc in Audit Trail
        /// </summary>
        private void LogActivity(DBSetting dbSetting, ARInvoiceEntity invoice)
        {
            // Only Edit and View write an "RI" audit entry carrying the login user ID and document
            // number; a New form logs nothing.
            if (myFormAction == ARInvoiceFormAction.Edit)
            {
                Activity.Log(dbSetting, "RI", invoice.DocKey, 0, Localizer.GetString((ARInvoiceString.ViewARInvoiceInEditMode), myInvoice.UserAuthentication.LoginUserID, invoice.DocNo.ToString()), "");
            }
            else if (myFormAction == ARInvoiceFormAction.View)
            {
                Activity.Log(dbSetting, "RI", invoice.DocKey, 0, Localizer.GetString((ARInvoiceString.ViewARInvoice), myInvoice.UserAuthentication.LoginUserID, invoice.DocNo.ToString()), "");
            }
        }

        private void SetWindowCaption()
        {
            string winCaption = "";

            // Runs on every caption refresh, so the visibility and enabled state of the tax
            // controls follow the current registry setting.
            ShowTaxDocumentFormatHandle();

            // An action other than these three leaves the base caption empty.
            switch (myFormAction)
            {
                case ARInvoiceFormAction.New:
                    winCaption = Localizer.GetString(ARAPStringId.Code_NewARInvoiceEntry);
                    break;
                case ARInvoiceFormAction.Edit:
                    winCaption = Localizer.GetString(ARAPStringId.Code_EditARInvoiceEntry);
                    break;
                case ARInvoiceFormAction.View:
                    winCaption = Localizer.GetString(ARAPStringId.Code_ViewARInvoiceEntry);
                    break;
            }

            // A case-insensitive match on the "<<New>>" placeholder means no number is assigned
            // yet, so the caption previews the next "IV" number from the chosen format and the
            // invoice date. Otherwise an assigned number is appended in brackets, and an empty
            // number adds nothing.
            if (String.Compare(textEditDocNo.Text, "<<New>>", true) == 0)
            {
                string docNoPreview = Document.Document.CreateDocument(myDBSetting).GetDocumentNo("IV", lookUpEditDocNoFormat.Text, myInvoice.DocDate);
                winCaption = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, winCaption, docNoPreview);
            }
            else if (textEditDocNo.Text.Length > 0)
            {
                winCaption += " - [" + textEditDocNo.Text + "]";
            }
            //Setup the window title caption
            winCaption = String.Format("{0} - {1} - {2} (Ver: {3})", winCaption, myInvoice.GeneralSetting.CompanyProfile.CompanyNameWithRemark, CYDETOR.Application.OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
            this.Text = FormHelper.SetUniqueWindowCaption(winCaption, this);
        }

        private void ShowTaxDocumentFormatHandle()
        {
            // With no invoice the method returns at once, leaving the flag and the controls
            // unchanged.
            if (myInvoice == null)
            {
                return;
            }

            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                // The flag is read from the registry on each call rather than cached.
                myEnableTaxDocumentNumber = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement());
                // Enabled and Visible are set independently. The controls can be edited only
                // outside View mode and only when the invoice is not cancelled, and they are shown
                // only when the registry enables tax document number management.
                lookUpEdit_TaxDocNoFormat.Enabled = ((myFormAction != ARInvoiceFormAction.View) && (!myInvoice.Cancelled));
                textEditTaxDocNo.Enabled = ((myFormAction != ARInvoiceFormAction.View) && (!myInvoice.Cancelled));
                lookUpEdit_TaxDocNoFormat.Visible = myEnableTaxDocumentNumber;
                textEditTaxDocNo.Visible = myEnableTaxDocumentNumber;
                lblTaxDocNo.Visible = myEnableTaxDocumentNumber;
            }
            catch (AppException error)
            {
                // The error is shown and swallowed. If GetBoolean throws,
                // myEnableTaxDocumentNumber keeps its previous value and no control changes.
                AppMessage.ShowErrorMessage(error.Message);
            }
        }

        private void SetTaxDocNoToolTip()
        {
            // The default tax number is offered only when the feature is enabled and the field
            // still holds "<<New>>". This match is case-sensitive, unlike the one in
            // SetWindowCaption. In every other case the tooltip is cleared, so an old value does
            // not linger.
            if (myEnableTaxDocumentNumber && textEditTaxDocNo.Text == "<<New>>")
            {
                // The default number is queried from the data access layer on each call.
                string defaultTaxDocNo = ARInvoiceDataAccess.Create(myDBSetting).GetDefaultTaxDocNo(myDBSetting);
                textEditTaxDocNo.ToolTip = defaultTaxDocNo;
            }
            else
            {
                textEditTaxDocNo.ToolTip = "";
            }
        }
        #endregion
    }
}
