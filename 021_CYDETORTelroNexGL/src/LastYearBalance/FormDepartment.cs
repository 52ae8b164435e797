/*
 * Shows a department tree bound to a caller-supplied table, with rows nested through DeptNo and
 * ParentDeptNo, and lets the user pick one. Double-clicking a row or pressing OK copies the
 * focused node's DeptNo and Description into DeptNo and DeptDesc, sets CanEdit only for nodes
 * without children, and closes the form, so callers read these properties after it closes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

namespace CYDETOR.TelroNex.GL.LastYearBalance
{
    [CYDETOR.Application.SingleInstanceThreadFormAttribute]
    public partial class FormDepartment : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Stays false, and DeptNo and DeptDesc keep their prior values, when the form closes with
        /// no node focused.
        /// </summary>
        private bool myCanEdit = false;
        private string myDeptNo;
        private string myDeptDesc;

        public bool CanEdit
        {
            get { return myCanEdit; }
            set { myCanEdit = value; }
        }

        public string DeptNo
        {
            get { return myDeptNo; }
            set { myDeptNo = value; }
        }

        public string DeptDesc
        {
            get { return myDeptDesc; }
            set { myDeptDesc = value; }
        }

        public FormDepartment(DataTable TreeListSource)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            treeListDepartment.DataSource = TreeListSource;
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

		private void FormDepartment_Load( object sender, EventArgs e )
		{
			// Preselects the row whose key is this marker value, if the table has one.
			TreeListNode myNode = treeListDepartment.FindNodeByKeyID ("__#Def#__");
			if (myNode != null) 
			{
				treeListDepartment.FocusedNode = myNode;
			}
		}

        private void treeListDepartment_DoubleClick(object sender, EventArgs e)
        {
            TreeListNode myNode = treeListDepartment.FocusedNode;

            if (myNode == null)
            {
                return;
            }
            
            if (myNode.HasChildren)
            {
                myCanEdit = false;
            }
            else
            {
                myCanEdit = true;
            }

            myDeptNo = myNode.GetValue("DeptNo").ToString();
            myDeptDesc = myNode.GetValue("Description").ToString();

            this.Close();
        }

        private void sBtnOK_Click(object sender, EventArgs e)
        {
            // Reuses the double-click handler, which ignores both arguments.
            treeListDepartment_DoubleClick(null, null);
        }    
    }
}
