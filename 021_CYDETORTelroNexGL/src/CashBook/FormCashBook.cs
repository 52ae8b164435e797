using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;


namespace CYDETOR.TelroNex.GL.CashBook
{
    #region FormCashBookEntry
    public partial class FormCashBookEntry : DevExpress.XtraEditors.XtraForm
    {
        #region myFilterOption
        /// <summary>
        /// Enter-key filter options for the entry window: the detail grid takes part in Enter
        /// handling, while the external link and note tab pages are left out of it.
        /// </summary>
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            private CashBook myDocument = null;

            public CashBook Document
            {
                get { return myDocument; }
                set { myDocument = value; }
            }

            public MyFilterOption()
            {
                // The grid is registered by its control name, so renaming the designer field would
                // stop the filter from finding it.
                this.AddGridControl("myGridControl");

                // These tab pages hold free text, where Enter has to stay a normal key press.
                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            protected override bool CanDelete(DataRow row)
            {
                // Nothing can be deleted while the document is only being viewed, even a blank
                // row; a null document skips this check.
                if (myDocument != null && myDocument.Action == CashBookAction.View)
                    return false;

                // A detail row counts as blank, and so deletable, only when it has no account, an
                // empty description, and zero amount and taxable amount; any one filled value
                // keeps the row.
                return (row["AccNo"] == DBNull.Value && row["Description"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(row["Amount"]) == decimal.Zero && CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]) == decimal.Zero);
            }
        }
        #endregion

        #region FormEventArgs
        /// <summary>
        /// The event argument passed to you in FormInitialize, FormDataBinding, FormShow, FormClosed, FormBeforeSave events
        /// </summary>
        public class FormEventArgs
        {
            private FormCashBookEntry myForm;
            private CashBook myCashBook;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="form"></param>
            /// <param name="doc"></param>
            public FormEventArgs(FormCashBookEntry form, CashBook doc)
            {
                myForm = form;
                myCashBook = doc;
            }

            /// <summary>
            /// The form in the process
            /// </summary>
            public FormCashBookEntry Form
            {
                get { return myForm; }
            }

            /// <summary>
            /// The Form Header panel
            /// </summary>
            public DevExpress.XtraEditors.PanelControl HeaderPanel
            {
                // These accessors read the form's controls directly on each call, so add-ons see
                // the live controls rather than copies taken when the arguments were built.
                get { return myForm.panelHeader; }
            }

            /// <summary>
            /// The detail GridControl
            /// </summary>
            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.myGridControl; }
            }

            /// <summary>
            /// The detail TabControl
            /// </summary>
            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

            /// <summary>
            /// The document
            /// </summary>
            public CashBook CashBook
            {
                get { return myCashBook; }
            }

            /// <summary>
            /// The master table
            /// </summary>
            public DataTable MasterTable
            {
                // The table accessors go through the document on every call and fail with a null
                // reference when the document is null.
                get { return myCashBook.DataTableMaster; }
            }

            /// <summary>
            /// The detail table
            /// </summary>
            public DataTable DetailTable
            {
                get { return myCashBook.DataTableDetail; }
            }

            /// <summary>
            /// The payment table
            /// </summary>
            public DataTable PaymentTable
            {
                get { return myCashBook.DataTablePayment; }
            }

            /// <summary>
            /// The EditWindowMode of the current window
            /// </summary>
            public EditWindowMode EditWindowMode
            {
                get
                {
                    // Any action other than Add or Edit, including View, is reported as View mode.
                    if (myCashBook.Action == CashBookAction.New)
                        return EditWindowMode.New;
                    else if (myCashBook.Action == CashBookAction.Edit)
                        return EditWindowMode.Edit;
                    else
                        return EditWindowMode.View;
                }
            }

            /// <summary>
            /// The db setting
            /// </summary>
            public DBSetting DBSetting
            {
                // The database setting is taken from the form, unlike the obsolete argument class,
                // which reads it from the document's command.
                get { return myForm.myDBSetting; }
            }
        }
        #endregion

        #region FormInitializeEventArgs
        /// <summary>
        /// The event argument passed to you in FormInitialize event
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="form"></param>
            /// <param name="doc"></param>
            public FormInitializeEventArgs(FormCashBookEntry form, CashBook doc)
                : base(form, doc)
            { }
        }
        #endregion

        #region FormDataBindingEventArgs
        /// <summary>
        /// The event argument passed to you in FormDataBinding event
        /// </summary>
        public class FormDataBindingEventArgs : FormEventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="form"></param>
            /// <param name="doc"></param>
            public FormDataBindingEventArgs(FormCashBookEntry form, CashBook doc)
                : base(form, doc)
            { }
        }
        #endregion

        #region FormShowEventArgs
        /// <summary>
        /// The event argument passed to you in FormShow event
        /// </summary>
        public class FormShowEventArgs : FormEventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="form"></param>
            /// <param name="doc"></param>
            public FormShowEventArgs(FormCashBookEntry form, CashBook doc)
                : base(form, doc)
            { }
        }
        #endregion

        #region FormClosedEventArgs
        /// <summary>
        /// The event argument passed to you in FormClosed event
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="form"></param>
            /// <param name="doc"></param>
            public FormClosedEventArgs(FormCashBookEntry form, CashBook doc)
                : base(form, doc)
            { }
        }
        #endregion

        #region FormBeforeSaveEventArgs
        /// <summary>
        /// The event argument passed to you in FormBeforeSave event
        /// </summary>
        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="form"></param>
            /// <param name="doc"></param>
            public FormBeforeSaveEventArgs(FormCashBookEntry form, CashBook doc)
                : base(form, doc)
            { }
        }
        #endregion

        #region AfterCopyToNewDocumentEventArgs
        /// <summary>
        /// The event argument passed to you in AfterCopyToNewDocument event of Program class
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : CashBookEventArgs
        {
            /// <summary>
            /// The source document that the new document was copied from, kept apart from the
            /// target document held by the base class.
            /// </summary>
            private CashBook myFromStock;

            internal AfterCopyToNewDocumentEventArgs(CashBook doc, CashBook fromDoc)
                : base(doc)
            {
                this.myFromStock = fromDoc;
            }

            /// <summary>
            /// The record of source document
            /// </summary>
            public CashBookRecord FromMasterRecord
            {
                // A new record wrapper around the source document is built on each access; callers
                // wanting one instance should keep the returned value.
                get { return new CashBookRecord(myFromStock); }
            }
        }
        #endregion

        #region AfterCopyFromOtherDocumentEventArgs
        /// <summary>
        /// The event argument passed to you in AfterCopyFromOtherDocument event of Program class
        /// </summary>
        public class AfterCopyFromOtherDocumentEventArgs : CashBookEventArgs
        {
            /// <summary>
            /// The document whose contents were copied into the current document.
            /// </summary>
            private CashBook myFromStock;

            internal AfterCopyFromOtherDocumentEventArgs(CashBook doc, CashBook fromDoc)
                : base(doc)
            {
                this.myFromStock = fromDoc;
            }

            /// <summary>
            /// The record of source document
            /// </summary>
            public CashBookRecord FromMasterRecord
            {
                // A new wrapper is built on each access, as in the copy-to-new arguments.
                get { return new CashBookRecord(myFromStock); }
            }
        }
        #endregion
    }
    #endregion

    #region help class
    /// <summary>
    /// Marked serializable so the keep-after-save choice can be stored and read back as a setting.
    /// </summary>
    [Serializable]
    public class CashBookKeepAfterSave
    {
        /// <summary>
        /// When true, the entry is meant to stay in the window after saving instead of being
        /// cleared.
        /// </summary>
        public bool CheckKeepAfterSave;
    }

    /// <summary>
    /// Older argument type that stores the controls given to it at construction instead of reading
    /// them from the form; kept only for add-ons still built against it.
    /// </summary>
    [Obsolete("Use FormCashBookEntry.FormEventArgs instead")]
    public class FormEventArgs
    {
        private CashBook myCashBook;
        private DevExpress.XtraEditors.PanelControl myHeaderPanel;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraTab.XtraTabControl myTabControl;

        // ** Constructor ** //
        public FormEventArgs(CashBook doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
        {
            this.myCashBook = doc;
            this.myHeaderPanel = headerPanel;
            this.myGridControl = gridControl;
            this.myTabControl = tabControl;
        }

        public DevExpress.XtraEditors.PanelControl HeaderPanel
        {
            get { return myHeaderPanel; }
        }

        public DevExpress.XtraGrid.GridControl GridControl
        {
            get { return myGridControl; }
        }

        public DevExpress.XtraTab.XtraTabControl TabControl
        {
            get { return myTabControl; }
        }

        public CashBook CashBook
        {
            get { return myCashBook; }
        }

        public DataTable MasterTable
        {
            get { return myCashBook.DataTableMaster; }
        }

        public DataTable DetailTable
        {
            get { return myCashBook.DataTableDetail; }
        }

        public DataTable PaymentTable
        {
            get { return myCashBook.DataTablePayment; }
        }

        public EditWindowMode EditWindowMode
        {
            get
            {
                // Same mapping as the nested argument class: anything but Add or Edit is treated
                // as View.
                if (myCashBook.Action == CashBookAction.New)
                    return EditWindowMode.New;
                else if (myCashBook.Action == CashBookAction.Edit)
                    return EditWindowMode.Edit;
                else
                    return EditWindowMode.View;
            }
        }

        public DBSetting DBSetting
        {
            // Reads through the document's command, so both the document and its command must be
            // set.
            get { return myCashBook.Command.DBSetting; }
        }
    }

    /// <summary>
    /// Kept for old add-ons; it adds nothing to the obsolete base class.
    /// </summary>
    [Obsolete("Use FormCashBookEntry.FormEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        // ** constructor ** //
        public FormInitializeEventArgs(CashBook doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        { }
    }

    /// <summary>
    /// Kept for old add-ons; it adds nothing to the obsolete base class.
    /// </summary>
    [Obsolete("Use FormCashBookEntry.FormEventArgs instead")]
    public class FormClosedEventArgs : FormEventArgs
    {
        // ** constructor ** //
        public FormClosedEventArgs(CashBook doc, DevExpress.XtraEditors.PanelControl headerPanel, DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraTab.XtraTabControl tabControl)
            : base(doc, headerPanel, gridControl, tabControl)
        { }
    }

    #endregion

    /// <summary>
    /// Option for showing the FormCashBookEntry window
    /// </summary>
    public class FormCashBookEntryOption
    {
        /// <summary>
        /// Whether proceed a new CashBookEntry. Default true
        /// </summary>
        public bool ShowProceedNewCashBookEntry { get; set; } = true;
    }
}
