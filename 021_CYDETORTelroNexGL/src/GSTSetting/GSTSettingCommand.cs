/*
 * Reads and writes named GST settings kept as name/value rows in the GSTSetting table, and checks
 * whether any partial-exemption rows exist. Create picks the SQL subclass by server type and
 * stores the DBSetting that all of its queries run through. The base class answers every read with
 * an empty string or false and ignores writes. Each setting row is looked up by the enum member's
 * name.
 */
using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.GSTSetting
{
    public class GSTSettingCommand
    {
        protected DBSetting myDBSetting;

        public static GSTSettingCommand Create(DBSetting dbSetting)
        {
            GSTSettingCommand result = null;
            // Only the SQL server type assigns a command object here.
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new GSTSettingSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            result.myDBSetting = dbSetting;
            return result;
        }

        public virtual string GetGSTSettingInString(GSTSettingName name)
        {
            return string.Empty;
        }

        public virtual bool GetGSTSettingInBoolean(GSTSettingName name)
        {
            return false;
        }

        public virtual void SetGSTSetting(GSTSettingName name, string value)
        {

        }

        internal virtual bool IsIncurredGSTProcessorExemptInputTax()
        {
            return false;
        }


        public class GSTSettingSQL : GSTSettingCommand
        {
            public override string GetGSTSettingInString(GSTSettingName name)
            {
                string result = string.Empty;
                // When no row matches, the empty-string default is kept.
                object gstValue = myDBSetting.ExecuteScalar(@"Select GSTValue From GSTSetting Where GSTName=?", name.ToString());
                if (gstValue != null)
                    result = gstValue.ToString();
                return result;
            }

            public override bool GetGSTSettingInBoolean(GSTSettingName name)
            {
                bool result = false;
                object gstValue = myDBSetting.ExecuteScalar(@"Select GSTValue From GSTSetting Where GSTName=?", name.ToString());
                // A missing row yields false; a stored value goes through the library's own
                // boolean conversion.
                if (gstValue != null)
                    result = CYDETOR.Data.Convert.ToBoolean(gstValue);
                return result;
            }

            public override void SetGSTSetting(GSTSettingName name, string value)
            {
                try
                {
                    // Updates the value if a row with this name exists, otherwise inserts one, so
                    // each name keeps a single row when calls don't overlap.
                    if ((int)myDBSetting.ExecuteScalar(@"Select Count(*) From GSTSetting Where GSTName=?", name.ToString()) > 0)
                    {
                        myDBSetting.ExecuteNonQuery(@"Update GSTSetting Set GSTValue=? Where GSTName=?", value, name.ToString());
                    }
                    else
                    {
                        myDBSetting.ExecuteNonQuery(@"INSERT INTO GSTSetting(GSTName, GSTValue) VALUES(?, ?)", name.ToString(), value);
                    }
                }
                catch (System.Data.DBConcurrencyException ex) { throw new CYDETOR.Data.DataAccessException(ex.Message, ex); }
            }

            internal override bool IsIncurredGSTProcessorExemptInputTax()
            {
                // True when at least one partial-exemption row has a GSTSeq of zero or more.
                return (int)myDBSetting.ExecuteScalar(@"Select Count(*) From GSTPartialExemption Where GSTSeq > -1") > 0;
            }
        }
    }
}
