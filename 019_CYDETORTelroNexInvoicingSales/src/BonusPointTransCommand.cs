/*
 * Records bonus-point movements for a source document row in the PointTrans table, keyed by the
 * row's Guid column. Create picks the SQL Server subclass from the connection's server type and
 * gives it the DBSetting. The base class's add and remove methods do nothing, so working instances
 * come through Create. AddPointTrans updates the PointTrans record already tied to the same source
 * Guid, or inserts a new one with a registry-issued key. RemovePointTrans deletes records matching
 * both source type and Guid.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Utils;

using CYDETOR.TelroNex.RegistryID;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    public class BonusPointTransCommand
    {
        /// <summary>
        /// Assigned only in Create; every query in the SQL subclass goes through it, so an instance
        /// built without Create throws on first use.
        /// </summary>
        protected DBSetting myDBSetting = null;

        // Internal constructor, to restrict from public use
        internal BonusPointTransCommand()
        {
        }

        public static BonusPointTransCommand Create(DBSetting dbSetting)
        {
            BonusPointTransCommand _bonusPointTransCommand;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    {
                        _bonusPointTransCommand = new BonusPointTransCommandSQL();
                        break;
                    }
                default:
                    {
                        // Any server type other than SQL goes to the setting's not-supported
                        // exception; the null return is reached only if that call does not throw.
                        dbSetting.ThrowServerTypeNotSupportedException();
                        return null;
                    }
            }
            _bonusPointTransCommand.myDBSetting = dbSetting;
            return _bonusPointTransCommand;
        }

        public virtual void AddPointTrans(string sourceType, DataRow row)
        {
        }

        public virtual void RemovePointTrans(string sourceType, DataRow row)
        {
        }

        //
        // BonusPointTransCommandSQL
        //
        public class BonusPointTransCommandSQL : BonusPointTransCommand
        {
            public override void AddPointTrans(string sourceType, DataRow row)
            {
                Guid sourceGUID = (Guid)row["Guid"];
                decimal point = 0m;
                string bonusPointType = "";

                // Each source type reads its own column and type code: "BR" takes TotalPointRedeem
                // as type R, "PA" takes Point as type A, and every other type takes
                // TotalBonusPoint as type C.
                if (sourceType == "BR")
                {
                    point = Convert.ToInt32(row["TotalPointRedeem"]);
                    bonusPointType = "R";
                }
                else if (sourceType == "PA")
                {
                    point = Convert.ToInt32(row["Point"]);
                    bonusPointType = "A";
                }
                else
                {
                    point = Convert.ToDecimal(row["TotalBonusPoint"]);
                    bonusPointType = "C";
                }

                // CN and BR rows are stored as negative movements. For example, a BR row redeeming
                // 50 writes Points -50, and a CN row with TotalBonusPoint 12.5 writes -12.5.
                if (sourceType == "CN" || sourceType == "BR")
                {
                    point = -point;
                }

                // The existence check and update match on SourceGuid alone, so saving the same
                // document again overwrites member, document number, date and points but keeps the
                // first SourceType, Guid and PointType.
                if (Convert.ToInt32(this.myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM PointTrans WHERE SourceGuid=?", sourceGUID)) > 0)
                {
                    this.myDBSetting.ExecuteNonQuery("UPDATE PointTrans SET MemberNo=?, DocNo=?, DocDate=?, Points=? WHERE SourceGuid=?",
                        row["MemberNo"], row["DocNo"].ToString(), (DateTime)row["DocDate"], point, sourceGUID);
                }
                else
                {
                    // Each insert takes the next value of the registry's global unique key
                    // counter; the record's own Guid is freshly generated.
                    long pointTransKey = DBRegistry.Create(this.myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                    this.myDBSetting.ExecuteNonQuery("INSERT INTO PointTrans(PointTransKey, SourceType, SourceGuid, MemberNo, DocNo, DocDate, Points, Guid, PointType) VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        pointTransKey, sourceType, sourceGUID, row["MemberNo"], row["DocNo"].ToString(), (DateTime)row["DocDate"],
                        point, Guid.NewGuid(), bonusPointType);
                }
            }

            public override void RemovePointTrans(string sourceType, DataRow row)
            {
                Guid sourceGUID = (Guid)row["Guid"];

                // The delete matches source type as well as Guid, while the update in
                // AddPointTrans matches on Guid only.
                this.myDBSetting.ExecuteNonQuery("DELETE FROM PointTrans WHERE SourceType=@SourceType AND SourceGUID=@SourceGUID",
                    new SqlParameter("@SourceType", sourceType),
                    new SqlParameter("@SourceGuid", sourceGUID));
            }
        }
    }
}
