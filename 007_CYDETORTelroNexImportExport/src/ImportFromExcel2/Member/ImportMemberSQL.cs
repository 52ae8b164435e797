/*
 * SQL Server loading for the member import. It fills the DefaultMember schema and the Member rows,
 * keys both on MemberNo, and can insert a missing Area row.
 */
using System;
using System.Data;
using CYDETOR.Data;
using System.Data.SqlClient;
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Member
{
    internal class ImportMemberSQL : ImportMember
    {
        /// <summary>
        /// {0} receives GetUDFColumn's text, placed directly after SELECT.
        /// </summary>
        private const string LoadDefautMemberTable = "SELECT {0} MemberNo, MemberType, ID, Name, Address1, Address2, Address3, Address4, "
            + "PostCode, AreaCode, Individual, Race, DOB, DebtorCode, CompanyName, Department, Title, "
            + "MobilePhone, DirectPhone, DirectFax, EmailAddress, IMAddress, Note, Gender, Photo, IsActive, "
            + "RegisterDate, ExpiryDate, OpeningPoints "
            + "FROM Member ";

        //For insert and update
        private const string LoadMember_Table = "SELECT * FROM Member";       
        
        private const string SaveAutoCreateArea = "INSERT INTO Area(AreaCode, Description, Desc2, LastUpdate)"
                                          + " VALUES(@value, @value, NULL, 1)";       

        protected override DataSet LoadTableScheme()
        {
            DataSet ds = new DataSet();
            // LoadMember_Table has no {0} placeholder, so String.Format returns it unchanged.
            myDBSetting.LoadSchema(ds, MEMBERTABLENAME, String.Format(LoadMember_Table, GetUDFColumn(MEMBERTABLENAME)));
            return ds;
        }

        protected override void LoadMemberTable()
        {
            if (myDBMemberDataSet == null)
            {
                myDBMemberDataSet = new DataSet();
            }
            // Clearing the existing dataset's rows lets repeated Process calls reload fresh data.
            myDBMemberDataSet.Clear();

            myDBSetting.LoadSchema(myDBMemberDataSet, DEFAULTMEMBERTABLENAME, String.Format(LoadDefautMemberTable, GetUDFColumn(MEMBERTABLENAME)));
            // Both tables are keyed on MemberNo, which lets UpdateDataSet use Rows.Find.
            myDBMemberDataSet.Tables[DEFAULTMEMBERTABLENAME].PrimaryKey = new DataColumn[] { myDBMemberDataSet.Tables[DEFAULTMEMBERTABLENAME].Columns["MemberNo"] };

            myDBSetting.LoadDataSet(myDBMemberDataSet, MEMBERTABLENAME, LoadMember_Table, true);
            myDBMemberDataSet.Tables[MEMBERTABLENAME].PrimaryKey = new DataColumn[] { myDBMemberDataSet.Tables[MEMBERTABLENAME].Columns["MemberNo"] };
            myDBMemberDataSet.Tables[MEMBERTABLENAME].DefaultView.Sort = "MemberNo";
        }

        protected override void AutoCreate(string createValue)
        {
            // The one value fills both AreaCode and Description. LoadFKDataSet is then called
            // again afterwards.
            myDBSetting.ExecuteNonQuery(SaveAutoCreateArea, new SqlParameter("@value", createValue));

            LoadFKDataSet();
        }

    }
}
