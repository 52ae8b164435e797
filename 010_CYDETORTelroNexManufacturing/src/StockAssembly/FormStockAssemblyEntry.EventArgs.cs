namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    #region << Using >>

    using CYDETOR.Application;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList;
    using System;
    using System.Data;

    #endregion << Using >>

    #region << Editing Form >>
    /// <summary>
    /// [Manufacturing] Editing Form for StockAssembly. Class name = FormStockAssemblyEntry.
    /// </summary>
    public partial class FormStockAssemblyEntry : DevExpress.XtraEditors.XtraForm
    {
        #region << Public Constructor >>

        /// <summary>
        /// Enter-key filter options for this form: which grid it works on, which tab pages it
        /// skips, and when a detail row may be deleted as blank.
        /// </summary>
        private class MyFilterOption : EnterKeyMessageFilter.FilterOption
        {
            private StockAssembly myDocument;
            /// <summary>
            /// Must be set before CanDelete is used if View mode is to block deletion; while it is
            /// null, rows are judged on content alone.
            /// </summary>
            public StockAssembly Document
            {
                get
                {
                    return myDocument;
                }
                set
                {
                    myDocument = value;
                }
            }
            public MyFilterOption()
            {
                // The Enter-key filter works on the grid named here; the name has to match the
                // control's Name on the form or the grid gets no Enter-key handling.
                this.AddGridControl("myGridControl");
                // These tab pages are left out of the Enter-key filtering, so Enter keeps its
                // normal behaviour on the external link and note pages.
                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }
            protected override bool CanDelete(DataRow row)
            {
                // Nothing is removed while the document is only being viewed, so the filter never
                // alters a read-only record. With no document assigned the blank-line test below
                // still applies.
                if (myDocument != null && myDocument.Action == StockAssemblyAction.View)
                    return false;

                // A detail line counts as blank only when ItemCode is DBNull, Description is empty
                // and SubTotal converts to zero; a line with any of these filled in is kept.
                // Example: no item, empty description, SubTotal 0 is removed, but the same line
                // with SubTotal 5 stays.
                return row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0
                    && CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0
                    ;
            }
        }

        /// <summary>
        /// Base Event Arguments Class.
        /// </summary>
        public class FormEventArgs
        {
            protected FormStockAssemblyEntry myForm;
            protected StockAssembly myStockAssembly;

            /// <summary>
            /// Default Constructor with Document.
            /// </summary>
            /// <param name="form">FormStockAssemblyEntry</param>
            /// <param name="doc">StockAssembly</param>
            public FormEventArgs(FormStockAssemblyEntry form, StockAssembly doc)
            {
                myForm = form;
                myStockAssembly = doc;
            }

            /// <summary>
            /// Gets the StockAssembly Document.
            /// </summary>
            public StockAssembly StockAssembly
            {
                get
                {
                    return myStockAssembly;
                }
            }

            /// <summary>
            /// Gets the Form object (FormStockAssemblyEntry).
            /// </summary>
            public FormStockAssemblyEntry Form
            {
                get
                {
                    return myForm;
                }
            }

            /// <summary>
            /// Gets the HeaderPanel control.
            /// </summary>
            public PanelControl HeaderPanel
            {
                get
                {
                    // Returns the form's live control, so changes an add-on makes to it show on
                    // the open form.
                    return myForm.panelHeader;
                }
            }

            /// <summary>
            /// Gets the TreeList control.
            /// </summary>
            public TreeList TreeList
            {
                get
                {
                    return myForm.treeListDetail;
                }
            }

            /// <summary>
            /// Gets the TabControl control.
            /// </summary>
            public XtraTabControl TabControl
            {
                get
                {
                    return myForm.tabControl1;
                }
            }

            /// <summary>
            /// Gets the DataTable for Master table.
            /// </summary>
            public DataTable MasterTable
            {
                get
                {
                    // Reads the table from the document on each call, so an add-on always sees the
                    // document's current table.
                    return myStockAssembly.DataTableMaster;
                }
            }

            /// <summary>
            /// Gets the DataTable object for Detail table.
            /// </summary>
            public DataTable DetailTable
            {
                get
                {
                    return myStockAssembly.DataTableDetail;
                }
            }

            /// <summary>
            /// Gets the current EditWindowMode.
            /// </summary>
            public EditWindowMode EditWindowMode
            {
                get
                {
                    // Any action other than New or Edit, View included, maps to
                    // EditWindowMode.View, so add-ons treat unknown actions as read-only.
                    if (myStockAssembly.Action == StockAssemblyAction.New)
                        return EditWindowMode.New;
                    else
                        if (myStockAssembly.Action == StockAssemblyAction.Edit)
                            return EditWindowMode.Edit;
                        else
                            return EditWindowMode.View;
                }
            }

            /// <summary>
            /// Gets the DBSetting.
            /// </summary>
            public DBSetting DBSetting
            {
                get
                {
                    // Read straight from the form, unlike the obsolete FormEventArgs, which goes
                    // through the document's Command.
                    return myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// Initialize Event Arguments Class.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            /// <summary>
            /// Default Constructor with Document.
            /// </summary>
            /// <param name="form">FormStockAssemblyEntry</param>
            /// <param name="doc">StockAssembly</param>
            public FormInitializeEventArgs(FormStockAssemblyEntry form, StockAssembly doc)
                : base(form, doc)
            {
            }
        }

        /// <summary>
        /// DataBinding Event Arguments Class.
        /// </summary>
        public class FormDataBindingEventArgs : FormEventArgs
        {
            /// <summary>
            /// Default Constructor with Document.
            /// </summary>
            /// <param name="form">FormStockAssemblyEntry</param>
            /// <param name="doc">StockAssembly</param>
            public FormDataBindingEventArgs(FormStockAssemblyEntry form, StockAssembly doc)
                : base(form, doc)
            {
            }
        }

        /// <summary>
        /// Show Event Arguments Class.
        /// </summary>
        public class FormShowEventArgs : FormEventArgs
        {
            /// <summary>
            /// Default Constructor with Document.
            /// </summary>
            /// <param name="form">FormStockAssemblyEntry</param>
            /// <param name="doc">StockAssembly</param>
            public FormShowEventArgs(FormStockAssemblyEntry form, StockAssembly doc)
                : base(form, doc)
            {
            }
        }

        /// <summary>
        /// Closed Event Arguments Class.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            /// <summary>
            /// Default Constructor with Document.
            /// </summary>
            /// <param name="form">FormStockAssemblyEntry</param>
            /// <param name="doc">StockAssembly</param>
            public FormClosedEventArgs(FormStockAssemblyEntry form, StockAssembly doc)
                : base(form, doc)
            {
            }
        }

        #region FormBeforeSaveEventArgs
        /// <summary>
        /// BeforeSave Event Arguments Class.
        /// </summary>
        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            /// <summary>
            /// Default Constructor with Document.
            /// </summary>
            /// <param name="form">FormStockAssemblyEntry</param>
            /// <param name="doc">StockAssembly</param>
            public FormBeforeSaveEventArgs(FormStockAssemblyEntry form, StockAssembly doc)
                : base(form, doc)
            {
            }
        }
        #endregion FormBeforeSaveEventArgs
        #endregion << Public Constructor >>

        #region AfterCopyToNewDocumentEventArgs
        /// <summary>
        /// AfterCopyToNewDocument Event Arguments Class.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : StockAssemblyEventArgs
        {
            /// <summary>
            /// The document the data was copied from; the base class holds the new document.
            /// </summary>
            private StockAssembly myFromStock;
            internal AfterCopyToNewDocumentEventArgs(StockAssembly doc, StockAssembly fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// Gets the source StockAssembly Record.
            /// </summary>
            public StockAssemblyRecord FromMasterRecord
            {
                get
                {
                    // A new record wrapper is built on every get, so two reads give two separate
                    // objects over the same source document.
                    return new StockAssemblyRecord(myFromStock);
                }
            }
        }
        #endregion AfterCopyToNewDocumentEventArgs

        #region AfterCopyFromOtherDocumentEventArgs
        /// <summary>
        /// AfterCopyFromOtherDocument Event Arguments Class.
        /// </summary>
        public class AfterCopyFromOtherDocumentEventArgs : StockAssemblyEventArgs
        {
            /// <summary>
            /// The document the data was copied from; the base class holds the new document.
            /// </summary>
            private StockAssembly myFromStock;
            internal AfterCopyFromOtherDocumentEventArgs(StockAssembly doc, StockAssembly fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// Gets the source StockAssembly Record.
            /// </summary>
            public StockAssemblyRecord FromMasterRecord
            {
                get
                {
                    // A new record wrapper is built on every get, so two reads give two separate
                    // objects over the same source document.
                    return new StockAssemblyRecord(myFromStock);
                }
            }
        }
        #endregion AfterCopyFromOtherDocumentEventArgs

        #region BeforePromptSerialNumberEntryEventArgs
        /// <summary>
        /// BeforePromptSerialNumberEntry Event Arguments Class.
        /// </summary>
        public class BeforePromptSerialNumberEntryEventArgs : FormEventArgs
        {
            /// <summary>
            /// Left false, the form goes on to its own serial number entry after the event; an
            /// add-on sets it true to take over.
            /// </summary>
            private bool myHandled;
            /// <summary>
            /// Starts at -1 and is replaced by the key passed to the constructor.
            /// </summary>
            private long myDtlkey = -1;
            /// <summary>
            /// Default Constructor with params.
            /// </summary>
            /// <param name="form">FormStockAssemblyEntry</param>
            /// <param name="doc">StockAssembly</param>
            public BeforePromptSerialNumberEntryEventArgs(FormStockAssemblyEntry form, StockAssembly doc, long dtlKey)
                : base(form, doc)
            {
                // Key of the detail row whose serial numbers are about to be entered;
                // SelectedDetailRow finds that row by this key.
                this.myDtlkey = dtlKey;
            }
            /// <summary>
            /// Indicate whether the event is handled. If false, system will proceed to process as usual.
            /// </summary>
            public bool Handled { get { return myHandled; } set { myHandled = value; } }
            /// <summary>
            /// Gets the selected detail Key index.
            /// </summary>
            public long SelectedDetailRowDtlKey { get { return myDtlkey; } }
            /// <summary>
            /// Gets the selected detail row.
            /// </summary>
            public DataRow SelectedDetailRow { get { return myStockAssembly.DataTableDetail.Rows.Find(myDtlkey); } }
        }
        #endregion BeforePromptSerialNumberEntryEventArgs
    }
    /// <summary>
    /// Options for the entry form; the proceed-to-new-document choice is shown unless it is set to
    /// false.
    /// </summary>
    public class FormStockAssemblyEditOption
    {
        public bool ShowProceedNewStockAssembly { get; set; } = true;
    }
    #endregion << Editing Form >>

    #region << StockAssemblyKeepAfterSave >>
    /// <summary>
    /// Window preferences kept between sessions; Serializable so they can be saved and read back as
    /// a whole.
    /// </summary>
    [Serializable]
    public class StockAssemblyKeepAfterSave
    {
        public bool CheckKeepAfterSave;
        /// <summary>
        /// Height of the instant info area, kept so it reopens at the size the user left it.
        /// </summary>
        public int InstantInfoHeight;
        public bool MaximizeWindow;
    }
    #endregion << StockAssemblyKeepAfterSave >>

    #region << FormEventArgs >>
    /// <summary>
    /// Base Event Arguments Class.
    /// </summary>
    [Obsolete("Use FormStockAssembly.FormEventArgs instead")]
    public class FormEventArgs
    {
        /// <summary>
        /// Holds the controls passed in rather than a form, so the constructor's caller decides
        /// what add-ons can reach.
        /// </summary>
        private StockAssembly myStockAssembly;
        private PanelControl myHeaderPanel;
        private TreeList myTreeList;
        private XtraTabControl myTabControl;
        /// <summary>
        /// Default Constructor with params.
        /// </summary>
        /// <param name="doc">StockAssembly</param>
        public FormEventArgs(StockAssembly doc, PanelControl headerPanel, TreeList treeList, XtraTabControl tabControl)
        {
            myStockAssembly = doc;
            myHeaderPanel = headerPanel;
            myTreeList = treeList;
            myTabControl = tabControl;
        }
        /// <summary>
        /// Gets the HeaderPanel.
        /// </summary>
        public PanelControl HeaderPanel
        {
            get
            {
                return myHeaderPanel;
            }
        }

        /// <summary>
        /// Gets the TreeList.
        /// </summary>
        public TreeList TreeList
        {
            get
            {
                return myTreeList;
            }
        }

        /// <summary>
        /// Gets the TabControl.
        /// </summary>
        public XtraTabControl TabControl
        {
            get
            {
                return myTabControl;
            }
        }

        /// <summary>
        /// Gets Master Table.
        /// </summary>
        public DataTable MasterTable
        {
            get
            {
                return myStockAssembly.DataTableMaster;
            }
        }

        /// <summary>
        /// Gets Detail Table.
        /// </summary>
        public DataTable DetailTable
        {
            get
            {
                return myStockAssembly.DataTableDetail;
            }
        }

        /// <summary>
        /// Gets EditWindowMode.
        /// </summary>
        public EditWindowMode EditWindowMode
        {
            get
            {
                // Any action other than New or Edit maps to View, matching the nested
                // FormEventArgs so both argument types report the same mode.
                if (myStockAssembly.Action == StockAssemblyAction.New)
                    return EditWindowMode.New;
                else
                    if (myStockAssembly.Action == StockAssemblyAction.Edit)
                        return EditWindowMode.Edit;
                    else
                        return EditWindowMode.View;
            }
        }

        /// <summary>
        /// Gets DB Setting.
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                // Taken from the document's Command rather than from a form, because these
                // arguments hold no form reference.
                return myStockAssembly.Command.DBSetting;
            }
        }
    }

    /// <summary>
    /// Initialize Event Arguments Class.
    /// </summary>
    [Obsolete("Use FormStockAssembly.FormInitializeEventArgs instead")]
    public class FormInitializeEventArgs : FormEventArgs
    {
        /// <summary>
        /// Default Constructor with params.
        /// </summary>
        /// <param name="doc">StockAssembly</param>
        public FormInitializeEventArgs(StockAssembly doc, PanelControl headerPanel, TreeList treeList, XtraTabControl tabControl)
            : base(doc, headerPanel, treeList, tabControl)
        {
        }
    }
    #endregion << FormEventArgs >>
}
