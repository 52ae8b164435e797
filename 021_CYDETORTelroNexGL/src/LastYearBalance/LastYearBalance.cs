/*
 * Base type for loading and saving prior-balance data, with a factory that picks the
 * implementation from the database server type. It also holds the SQL text for the chart of
 * accounts, account types, projects and departments, plus sentinel codes for "all" and "default"
 * selections. Callers get an instance from Create, which attaches the DBSetting after
 * construction, and may then set FormOwner and FiscalYearTable. The base data methods return null
 * or do nothing, so results come only from the subclass that Create returns.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel;

namespace CYDETOR.TelroNex.GL.LastYearBalance
{
    public class LastYearBalance
    {
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected Form myFormOwner;

        /// <summary>
        /// This is an inner join, so GLMast rows whose AccType has no matching AccType row are left
        /// out of the result.
        /// </summary>
        public const string LoadChartOfAccountSQL = "SELECT AccNo, ParentAccNo, A.Description, A.AccType, A.CurrencyCode, A.SpecialAccType "
                                                  + "FROM GLMast A, AccType B "
                                                  + "WHERE A.AccType=B.AccType";

        public const string LoadAccTypeSQL = "SELECT * FROM AccType";

        /// <summary>
        /// Sorting by parent code and then description keeps the children of each parent together.
        /// </summary>
        public const string LoadAllProjectSQL = "SELECT ProjNo, ParentProjNo, Description, Desc2 FROM Project ORDER BY ParentProjNo, Description";
        public const string LoadAllDepartmentSQL = "SELECT DeptNo, ParentDeptNo, Description FROM Dept ORDER BY ParentDeptNo, Description";

        /// <summary>
        /// The project and department "all" codes use the same text, so the value alone doesn't
        /// tell which list it came from.
        /// </summary>
        public const string InternalAllProjectCode = "__#ALL#__";
        public const string InternalAllDeptCode = "__#ALL#__";
        public const string InternalAllProjectDesc = "All Projects";
        public const string InternalAllDeptDesc = "All Departments";
        
        /// <summary>
        /// By their descriptions, these codes label the entry that stands for a null project or
        /// department.
        /// </summary>
        public const string InternalDefaultProjectCode = "__#Def#__";
        public const string InternalDefaultDeptCode = "__#Def#__";
        public const string InternalDefaultProjectDesc = "Default Null Project";
        public const string InternalDefaultDeptDesc = "Default Null Department";

        protected DataTable myFiscalYearTable;
        

        public Form FormOwner
        {
            get { return myFormOwner; }
            set { myFormOwner = value; }
        }

        public DataTable FiscalYearTable
        {
            get { return myFiscalYearTable; }
            set { myFiscalYearTable = value; }
        }

        /// <summary>
        /// The internal constructor means code outside this assembly must obtain instances through
        /// Create.
        /// </summary>
        internal LastYearBalance()
        {
        }

        public static LastYearBalance Create(CYDETOR.Data.DBSetting dbSetting)
        {
            LastYearBalance aLastYearBalance = null;
            // Only the SQL server type produces an instance; any other type goes to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                aLastYearBalance = new LastYearBalanceCommandSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // The setting is assigned after the subclass constructor has run, so that constructor
            // cannot use myDBSetting.
            aLastYearBalance.myDBSetting = dbSetting;
            return aLastYearBalance;
        }

        /// <summary>
        /// In the base class this returns null for all inputs.
        /// </summary>
        public virtual PBalanceDetail LoadData(Int32 NoOfMonth, string ProjectNo, string DeptNo, bool ZeroPBalance, object FromDate, object ToDate)
        {
            //Not Implemented
            return null;
        }

        public virtual void SaveData(PBalanceDetail anPBalanceDetail)
        {
            //Not Implemented
        }

        /// <summary>
        /// The base version returns null and leaves readOnly unchanged.
        /// </summary>
        public virtual DataTable GetPBalance(System.Data.SqlClient.SqlCommand cmd, ref bool readOnly, string ProjectNo, string DeptNo, bool ZeroPBalance, bool ForUpdate)
        {
            return null;
        }        
      
        public virtual DataTable GetAllProject()
        {
            return null;
        }

        public virtual DataTable GetAllDepartment()
        {
            return null;
        }

        public virtual DataTable GetFiscalYearList()
        {
            return null;
        }

        /// <summary>
        /// These delegate types are protected, so only this class and its subclasses can use them.
        /// </summary>
        protected delegate void OnDeleteAllMasterDelegate(long[] docKeys);

        protected delegate void OnUpdateAllMasterDelegate(DataTable sourceTable);

    }
}
