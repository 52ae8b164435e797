/*
 * Loads and saves the company profile held in the Profile table through a DataTable. Create picks
 * the SQL subclass for an SQL server setting and stores the DBSetting that its Load and Save use,
 * while the base Load and Save do nothing. Load must run before Save, because Save writes to the
 * first row that Load ensures exists.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.GeneralMaint.CompanyProfile
{
    public class CompanyProfileMaintenance
    {
        protected CYDETOR.Data.DBSetting myDBSetting;

        protected DataTable myDataTableCompanyProfile;
        public DataTable DataTableCompanyProfile
        {
            get { return myDataTableCompanyProfile; }
        }

        public CompanyProfileMaintenance()
        {
            myDataTableCompanyProfile = new DataTable();
        }

        public static CompanyProfileMaintenance Create(CYDETOR.Data.DBSetting dbSetting)
        {
            CompanyProfileMaintenance result = null;

            // Any server type other than SQL is passed to ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                result = new CompanyProfileMaintenanceSQL();

            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            result.myDBSetting = dbSetting;

            return result;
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

            // An empty table gets a default row, so that Save finds row 0. LastUpdate starts at
            // -1, so the first Save makes it 0.
            if (myDataTableCompanyProfile.Rows.Count < 1)
            {
                DataRow row = myDataTableCompanyProfile.NewRow();
                row["CompanyName"] = "";
                row["RemarkColor"] = System.Drawing.Color.White.ToArgb();
                row["LastUpdate"] = -1;
                myDataTableCompanyProfile.Rows.Add(row);
            }
        }

        public override void Save(int remarkBackColor)
        {
            myDataTableCompanyProfile.Rows[0]["RemarkColor"] = remarkBackColor;
            // Each save raises LastUpdate by one, so 4 becomes 5.
            myDataTableCompanyProfile.Rows[0]["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(myDataTableCompanyProfile.Rows[0]["LastUpdate"]) + 1;
            myDataTableCompanyProfile.Rows[0].EndEdit();

            myDBSetting.SimpleSaveDataTable(myDataTableCompanyProfile, "SELECT * FROM Profile");
        }
    }
}
