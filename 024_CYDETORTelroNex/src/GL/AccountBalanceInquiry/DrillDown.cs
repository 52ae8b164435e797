/*
 * Opens the next inquiry window for an account: a leaf account gets a transaction list for the
 * date range, and any other account gets a balance tree rooted at it. The database setting and the
 * project and department dimensions pass unchanged into whichever form opens, so the same filters
 * carry through repeated drill-downs.
 */
using System;

namespace CYDETOR.TelroNex.GL.AccountBalanceInquiry
{
    public class DrillDown
    {
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected Dimension myProject;
        protected Dimension myDepartment;

        public DrillDown(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myProject = new Dimension();
            myDepartment = new Dimension();
        }

        public DrillDown(CYDETOR.Data.DBSetting dbSetting, Dimension project, Dimension department)
        {
            myDBSetting = dbSetting;
            myProject = project;
            myDepartment = department;
        }

        public void DoDrillDown(string accNo, AccountBalanceType balType, DateTime startDate, DateTime endDate)
        {
            // IsLeafAccount picks the branch. Both forms open modeless through Show, so each
            // drill-down opens a separate window and this method returns at once.
            bool isLeafNode = GL.Create(myDBSetting).IsLeafAccount(accNo);
            if (isLeafNode)
            {
                FormTransactionDrillDown aForm = new FormTransactionDrillDown(myDBSetting, balType, accNo, startDate, endDate, myProject, myDepartment);
                aForm.Show();
            }
            else
            {
                FormBalanceTree aForm = new FormBalanceTree(myDBSetting, balType, accNo, myProject, myDepartment, startDate, endDate);
                aForm.Show();
            }
        }
    }
}
