/*
 * Loads the projects or departments picked by the criteria from SQL Server into the Master table.
 * It renames the key and parent key columns to ProfitMarginNo and ParentProfitMarginNo so
 * FinalizeProfitMargin can treat both kinds alike.
 */
using System;
using System.Collections.Generic;

namespace CYDETOR.TelroNex.GL.ProfitMargin {
    public class ProfitMarginSQL : ProfitMargin {
        protected override void GetProjectOrDept() {
            CYDETOR.TelroNex.SearchFilter.SearchCriteria sc = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            if (myCriteria.ProfitMarginType == Type.Project) {
                sc.Add(myCriteria.ProjectFilter);
            } else {
                sc.Add(myCriteria.DepartmentFilter);
            }

            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            // BuildSQL returns the WHERE text and adds its parameters to cmd; the command is used
            // only to collect those parameters.
            string whereSQL = sc.BuildSQL(cmd);
            
            string selectSQL = "";
            if (myCriteria.ProfitMarginType == Type.Project) {
                selectSQL = "SELECT ProjNo AS ProfitMarginNo, ParentProjNo AS ParentProfitMarginNo, Description, Desc2, IsActive FROM Project";
            } else {
                selectSQL = "SELECT DeptNo AS ProfitMarginNo, ParentDeptNo AS ParentProfitMarginNo, Description, Desc2, IsActive FROM Dept";
            }

            List<object> parms = new List<object>();
            foreach (System.Data.SqlClient.SqlParameter parm in cmd.Parameters) {
                parms.Add(parm);
            }

            // An empty WHERE text loads every row of the table with no parameters.
            if (whereSQL != "") {
                selectSQL += " WHERE " + whereSQL;

                myDBSetting.LoadDataSet(myDsResult, MASTERTABLE, selectSQL, true, parms.ToArray());
            } else {

                myDBSetting.LoadDataSet(myDsResult, MASTERTABLE, selectSQL, true);
            }

        }


    }
}
