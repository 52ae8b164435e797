/*
 * Supplies the cancel-SO entry form with its enter-key filter rules and the argument classes
 * passed to its event handlers. The filter option registers the detail grid, exempts two tab pages
 * from filtering, and decides which detail rows count as empty enough to delete. Every argument
 * class wraps the form and the document. It reads controls from the form's fields, and tables and
 * mode from the document, at the moment each property is read.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Invoicing.Sales.CancelSO;
using DevExpress.XtraTab;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraBars;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing.Sales;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public partial class FormCancelSOEntry : DevExpress.XtraEditors.XtraForm
    {
        #region New Document Event Handling
        /// <summary>
        /// CanDelete reads both Document and GridView. GridView must be assigned before it runs,
        /// because it is used without a null check.
        /// </summary>
        class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            CancelSO myDocument;
            GridView myGridView;

            public CancelSO Document
            {
                get { return myDocument; }
                set { myDocument = value; }
            }

            public GridView GridView
            {
                get { return myGridView; }
                set { myGridView = value; }
            }

            /// <summary>
            /// Registers the detail grid by control name and excludes the two tab pages by name.
            /// </summary>
            public MyFilterOption()
            {
                AddGridControl("gridControlDetail");
                SetNoFilterTabPage("tabPageExtLink");
                SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// A null Document skips the view check, so only the row contents decide.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                if (myDocument != null && myDocument.Action == Action.View)
                    return false;

                bool result = false;
                // result marks a non-empty value in the first visible column, but only if that
                // column is bound to the row's table. A numeric 0 prints as "0" and so counts,
                // while DBNull prints as empty.
                if (myGridView.VisibleColumns.Count > 0 && row.Table.Columns.Contains(myGridView.VisibleColumns[0].FieldName) && row[myGridView.VisibleColumns[0].FieldName].ToString().Length > 0)
                    result = true;

                // Example: a row with ItemCode DBNull, an empty Description, SubTotal 0 and DBNull
                // in the first visible column gives true. The same row with 5 in that column gives
                // false.
                return (row["ItemCode"] == DBNull.Value
                    && row["Description"].ToString().Length == 0
                    && CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0
                    && !result);
            }
        }

        /// <summary>
        /// Unlike the standalone FormEventArgs, the controls are not passed in. They are read from
        /// the form's own fields each time.
        /// </summary>
        public class FormEventArgs
        {
            FormCancelSOEntry myForm;
            CancelSO myCancelSO;

            public FormEventArgs(FormCancelSOEntry form, CancelSO doc)
            {
                myForm = form;
                myCancelSO = doc;
            }

            public FormCancelSOEntry Form { get { return myForm; } }
            public PanelControl HeaderPanel { get { return myForm.panelHeader; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myForm.gridControlDetail; } }
            public XtraTabControl TabControl { get { return myForm.tabControl1; } }
            public CancelSO CancelSO { get { return myCancelSO; } }
            public DataTable MasterTable { get { return myCancelSO.DataTableMaster; } }
            public DataTable DetailTable { get { return myCancelSO.DataTableDetail; } }
            public EditWindowMode EditWindowMode
            {
                get
                {
                    if (myCancelSO.Action == CYDETOR.TelroNex.Invoicing.Action.New)
                        return EditWindowMode.NewMode;
                    else if (myCancelSO.Action == CYDETOR.TelroNex.Invoicing.Action.Edit)
                        return EditWindowMode.EditMode;
                    else
                        return EditWindowMode.ViewMode;
                }
            }
            /// <summary>
            /// Comes from the form's myDBSetting, not from the document's Command.
            /// </summary>
            public DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        /// <summary>
        /// These five subclasses add no members; their type alone tells handlers which form event
        /// raised them.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormCancelSOEntry form, CancelSO doc) : base(form, doc)
            {
            }
        }

        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormCancelSOEntry form, CancelSO doc)
                : base(form, doc)
            {
            }
        }

        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormCancelSOEntry form, CancelSO doc)
                : base(form, doc)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormCancelSOEntry form, CancelSO doc)
                : base(form, doc)
            {
            }
        }

        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormCancelSOEntry form, CancelSO doc)
                : base(form, doc)
            {
            }
        }
        #endregion
    }
}
