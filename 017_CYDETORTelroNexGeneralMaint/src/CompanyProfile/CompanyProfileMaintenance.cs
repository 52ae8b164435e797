/*
 * Loads and saves the single row of the Profile table. Create chooses the implementation from the
 * server type. The base Load and Save do nothing, and the SQL subclass does the work. Load
 * guarantees one row exists. Save then writes the remark colour and increments the LastUpdate
 * counter before writing the table back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.CompanyProfile
{
    public class CompanyProfileMaintenance
    {
        protected DBSetting myDBSetting;
        protected DataTable myDataTableCompanyProfile;

        public DataTable DataTableCompanyProfile { get { return myDataTableCompanyProfile; } }

        public CompanyProfileMaintenance()
        {
            myDataTableCompanyProfile = new DataTable();
        }

        public static CompanyProfileMaintenance Create(DBSetting dbSetting)
        {
            CompanyProfileMaintenance command = null;
            // Only the SQL server type has an implementation.
            if (dbSetting.ServerType == DBServerType.SQL)
                command = new CompanyProfileMaintenanceSQL();
            else dbSetting.ThrowServerTypeNotSupportedException();
            command.myDBSetting = dbSetting;
            return command;
        }

        public virtual void Load()
        {
        }

        public virtual void Save(int remarkBackColor)
        {
        }
    }

    public class CompanyProfileMaintenanceSQL : CompanyProfileMaintenance
    {
        public override void Load()
        {
            myDataTableCompanyProfile.Clear();
            myDBSetting.LoadDataTable(myDataTableCompanyProfile, "SELECT * FROM Profile", true);
            // An empty Profile table gets a default row: blank name, white remark colour and
            // LastUpdate -1. The first Save then raises LastUpdate to 0.
            if (myDataTableCompanyProfile.Rows.Count < 1)
            {
                DataRow row = myDataTableCompanyProfile.NewRow();
                row["CompanyName"] = "";
                row["RemarkColor"] = Color.White.ToArgb();
                row["LastUpdate"] = -1;
                myDataTableCompanyProfile.Rows.Add(row);
            }
        }

        public override void Save(int remarkBackColor)
        {
            // Requires Load to have run first, so that row 0 exists.
            myDataTableCompanyProfile.Rows[0]["RemarkColor"] = remarkBackColor;
            // LastUpdate works as a save counter; for example, 4 becomes 5 on this save.
            myDataTableCompanyProfile.Rows[0]["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(myDataTableCompanyProfile.Rows[0]["LastUpdate"]) + 1;
            myDataTableCompanyProfile.Rows[0].EndEdit();
            {
                myDBSetting.SimpleSaveDataTable(myDataTableCompanyProfile, @"SELECT * FROM Profile");
            }
        }
    }
}
