/*
 * Keeps the footer table in memory, loads and saves it through a server-specific subclass, and
 * logs an audit trail entry and an activity entry for each edited footer. Create picks the SQL
 * subclass and fills in the connection string, setting and user authentication. The public
 * constructor alone yields a base object whose Load and Save do nothing. Load fills the table and
 * keys it on FooterName, and callers then edit DataTableFooter rows. Save pushes the changes, logs
 * the modified rows and reloads the footer decimal settings, while CancelChanges rolls edits back
 * to the last loaded or saved state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.GeneralMaint.Footer
{
    /// <summary>
    /// The base class holds the table and the shared audit logic; data access lives in the
    /// overrides of Load and Save.
    /// </summary>
    public class FooterMaintenance
    {
        #region Protected Members

        protected string myConnectionString;
        /// <summary>
        /// The same DataTable instance lasts for the object's lifetime. Load clears and refills it
        /// rather than replacing it, so references taken from DataTableFooter stay valid.
        /// </summary>
        protected DataTable myDataTableFooter;
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        #endregion

        #region Public Properties

        public DataTable DataTableFooter
        {
            get { return this.myDataTableFooter; }
        }

        #endregion

        #region Constructor

        public FooterMaintenance()
        {
            this.myDataTableFooter = new DataTable();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only DBServerType.SQL gets an instance; other server types go to
        /// ThrowServerTypeNotSupportedException. The protected fields are set here after
        /// construction, which the factory can do because it is declared in the base class.
        /// </summary>
        public static FooterMaintenance Create(CYDETOR.Data.DBSetting dbSetting)
        {
            FooterMaintenance footerMaint = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                footerMaint = new FooterMaintenanceSQL();
            }
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            footerMaint.myConnectionString = dbSetting.ConnectionString;
            footerMaint.myDBSetting = dbSetting;
            footerMaint.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            return footerMaint;
        }

        #endregion

        #region Public Virtual Methods

        public virtual void Load()
        {
        }

        public virtual void Save()
        {
        }

        #endregion

        #region Public Non-Virtual Methods

        /// <summary>
        /// RejectChanges restores every row to the values accepted by the last Fill or Update and
        /// drops rows added since.
        /// </summary>
        public void CancelChanges()
        {
            this.myDataTableFooter.RejectChanges();
        }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Builds one line per column whose original and current values differ. It uses a localized
        /// label for each known column name and the raw name otherwise. For example, a Caption
        /// changed from Discount to Tax adds the localized label, "Discount", the localized word
        /// for "to", and "Tax". The result is an empty string when no column differs.
        /// </summary>
        private String GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn column in row.Table.Columns)
            {
                String columnName;

                if (column.ColumnName == "FooterName")
                    columnName = Localizer.GetString((Enum)GeneralMaintStringId.FooterName);
				else if (column.ColumnName == "Caption")
                    columnName = Localizer.GetString((Enum)GeneralMaintStringId.Caption);
                else if (column.ColumnName == "AddToNetTotal")
                    columnName = Localizer.GetString((Enum)GeneralMaintStringId.AddToNetTotal);
                else if (column.ColumnName == "AddToAnalysisNetTotal")
                    columnName = Localizer.GetString((Enum)GeneralMaintStringId.AddToAnalysisNetTotal);
                else if (column.ColumnName == "Formula")
                    columnName = Localizer.GetString((Enum)GeneralMaintStringId.Formula);
                else if (column.ColumnName == "PostToGL")
                    columnName = Localizer.GetString((Enum)GeneralMaintStringId.PostToGL);
                else if (column.ColumnName == "AccNo")
                    columnName = Localizer.GetString((Enum)GeneralMaintStringId.AccountNo);
				else if (column.ColumnName == "Enable")
					columnName = Localizer.GetString((Enum)GeneralMaintStringId.Enable);
				else if (column.ColumnName == "TaxType")
					columnName = Localizer.GetString((Enum)GeneralMaintStringId.TaxType);
				else if (column.ColumnName == "ParamCaption")
					columnName = Localizer.GetString((Enum)GeneralMaintStringId.ParamCaption);
				else if (column.ColumnName == "ParamVisible")
					columnName = Localizer.GetString((Enum)GeneralMaintStringId.ParamVisible);
				else if (column.ColumnName == "ParamDecimal")
					columnName = Localizer.GetString((Enum)GeneralMaintStringId.ParamDecimal);
				else if (column.ColumnName == "ParamDefaultValue")
					columnName = Localizer.GetString((Enum)GeneralMaintStringId.ParamDefaultValue);
				else if (column.ColumnName == "ParamFromPercent")
					columnName = Localizer.GetString((Enum)GeneralMaintStringId.ParamFromPercent);
                else if (column.ColumnName == "IsCalcBonusPoint")
                    columnName = Localizer.GetString((Enum)GeneralMaintStringId.IsCalculateBonusPoint);
                else if (column.ColumnName == "AddToCalculateExtraDiscountAmount")
                    columnName = Localizer.GetString((Enum)GeneralMaintStringId.AddToCalculateExtraDiscountAmount);
                else columnName = column.ColumnName;

                Object oldValue = row[column, DataRowVersion.Original];
                Object currentValue = row[column];

                // Columns holding boolean text are converted with TextToBoolean on both sides,
                // skipping DBNull, so the comparison and the message use the converted values.
                if (column.ColumnName == "AddToNetTotal" || column.ColumnName == "AddToAnalysisNetTotal" ||
                    column.ColumnName == "PostToGL" || column.ColumnName == "Enable" || column.ColumnName == "ParamVisible" ||
                    column.ColumnName == "ParamFromPercent" ||  column.ColumnName == "IsCalcBonusPoint" ||
                    column.ColumnName == "AddToCalculateExtraDiscountAmount")
                {
                    if (oldValue != DBNull.Value)
                        oldValue = CYDETOR.Data.Convert.TextToBoolean(oldValue);
                    if (currentValue != DBNull.Value)
                        currentValue = CYDETOR.Data.Convert.TextToBoolean(currentValue);
                }

                // Equals is called on the original value, so DBNull on both sides counts as equal,
                // and values of different types count as different.
                if (!oldValue.Equals(currentValue))
                    sb.AppendLine(columnName + ": " + oldValue + " " + Localizer.GetString((Enum)GeneralMaintStringId.To) + " " + currentValue);
            }
            return sb.ToString();
        }

        /// <summary>
        /// A null input is what GetChanges returns when nothing changed. Only Modified rows with at
        /// least one differing column are logged; added and deleted rows are skipped. Each logged
        /// row produces one audit trail Edit entry holding the change text and one activity entry
        /// naming the login user. Both are keyed by the row's original FooterName.
        /// </summary>
        protected void PostToAuditTrailActivityStream(DataTable changed)
        {
            if (changed == null)
                return;

            foreach (DataRow dr in changed.Rows)
            {
                if (dr.RowState == DataRowState.Modified)
                {
                    String checkChanges = this.GenerateAuditTrailEventMessage(dr);
                    if (checkChanges.Length > 0)
                    {
                        CYDETOR.TelroNex.Common.AuditTrail.Log(
                            this.myDBSetting,
                            "",
                            0,
                            AuditTrail.EventType.Edit,
                            Localizer.GetString((Enum)GeneralMaintStringId.EditFooterMaintAuditTrail,
                                    dr["FooterName", DataRowVersion.Original].ToString()),
                            checkChanges);
                        CYDETOR.TelroNex.ActivityStream.Activity.Log(
                            this.myDBSetting,
                            "",
                            0,
                            0,
                            Localizer.GetString((Enum)GeneralMaintStringId.UpdatedFooter,
                                this.myUserAuthentication.LoginUserID,
                                dr["FooterName", DataRowVersion.Original].ToString()),
                            "");
                    }
                }
            }
        }

        #endregion
    }

    public class FooterMaintenanceSQL : FooterMaintenance
    {
        /// <summary>
        /// Clears and refills the table from Footer, then sets FooterName as the primary key, which
        /// Rows.Find depends on. A SqlException is handed to DataError.HandleSqlException, and the
        /// connection is closed and disposed in every case.
        /// </summary>
        public override void Load()
        {
            SqlConnection myConnection = new SqlConnection(this.myConnectionString);
            try
            {
                myConnection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand("SELECT * FROM Footer", myConnection));
                this.myDataTableFooter.Clear();
                adapter.Fill(this.myDataTableFooter);
                this.myDataTableFooter.PrimaryKey = new DataColumn[] { this.myDataTableFooter.Columns["FooterName"] };
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        /// <summary>
        /// Update runs the insert, update and delete commands that SqlCommandBuilder derives from
        /// the SELECT of Footer. Logging happens only after Update returns, so a SqlException skips
        /// it. The footer decimal setting is reloaded after the connection closes, even when a
        /// SqlException was handled.
        /// </summary>
        public override void Save()
        {
            // The changes are copied before the update. Update accepts the changes, after which
            // GetChanges would find nothing to log.
            DataTable changed = this.myDataTableFooter.GetChanges();

            SqlConnection myConnection = new SqlConnection(this.myConnectionString);
            try
            {
                myConnection.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand("SELECT * FROM Footer", myConnection));
                // The builder registers itself with the adapter, and that registration is all
                // Update needs, so no reference to it is kept.
                new SqlCommandBuilder(adapter);
                adapter.Update(this.myDataTableFooter);
                this.PostToAuditTrailActivityStream(changed);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }

            CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(this.myDBSetting).LoadFooterDecimal();
        }
    }
}
