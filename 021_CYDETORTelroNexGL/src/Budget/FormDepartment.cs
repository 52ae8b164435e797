/*
 * Shows a department hierarchy in a tree list so the user can pick one department, and hands the
 * choice back through properties. The caller passes a DataTable whose rows the tree nests by their
 * DeptNo and ParentDeptNo values. On load, the node with a fixed key is focused if the table has
 * one. Double-clicking, or pressing OK, copies the focused node's number and description into
 * DeptNo and DeptDesc, sets CanEdit to whether that node is a leaf, and closes the form. The
 * caller therefore reads these properties after the form has closed.
 */
#region Using Directives

using System;
using System.Data;

using DevExpress.XtraEditors;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraTreeList.Nodes;
#endregion

namespace CYDETOR.TelroNex.GL.Budget
{
    // ***************************************************************************
    // FormDepartment
    // ***************************************************************************
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormDepartment : DevExpress.XtraEditors.XtraForm
    {
        #region Private Declaration

        bool myCanEdit;
        string myDeptNo, myDeptDesc;
        #endregion Private Declaration

        #region Public Properties
        public bool CanEdit
        {
            get { return myCanEdit; }
            set { myCanEdit = value; }
        }
        public string DeptNo { get { return myDeptNo; } set { myDeptNo = value; } }
        public string DeptDesc { get { return myDeptDesc; } set { myDeptDesc = value; } }
        #endregion Public Properties

        #region Form OnLoad and Event Handler
        // *********************************************************************
        // Constructor
        // *********************************************************************
        public FormDepartment(DataTable TreeListSource)
        {
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // Binding comes after InitializeComponent, which sets the KeyFieldName and
            // ParentFieldName the tree needs to nest these rows.
            treeListDepartment.DataSource = TreeListSource;
        }

        // *********************************************************************
        // Form_Load
        // *********************************************************************
        private void FormDepartment_Load(object sender, System.EventArgs e)
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            TreeListNode NodeDef = treeListDepartment.FindNodeByKeyID("__#Def#__");
            if (NodeDef != null) treeListDepartment.FocusedNode = NodeDef;
        }
        #endregion Form OnLoad and Event Handler

        #region GUI Event Handling
        private void treeListDepartment_DoubleClick(object sender, EventArgs e)
        {
            TreeListNode Node = treeListDepartment.FocusedNode;
            if (Node == null) return;
            // Only a leaf node yields CanEdit true; choosing a parent node still returns its
            // number and description, but with CanEdit false.
            if (Node.HasChildren) myCanEdit = false;
            else myCanEdit = true;
            myDeptNo = Node.GetValue("DeptNo").ToString();
            myDeptDesc = Node.GetValue("Description").ToString();
            this.Close();
        }

        private void sBtnOK_Click(object sender, EventArgs e)
        {
            // OK reuses the double-click path; that handler never reads its sender or args, so
            // passing null is fine.
            treeListDepartment_DoubleClick(null, null);
        }
        #endregion GUI Event Handling
    }
}
