/*
 * Trims trailing spaces from the ItemCode column of the ItemUOM table. Create chooses a
 * server-specific subclass from DBSetting.ServerType and then gives it the DBSetting. Fix on that
 * subclass runs one UPDATE and reports progress as 0 of 1 before it and 1 of 1 after it. Assign
 * UpdateProgressEvent before calling Fix, because Fix invokes the delegate directly.
 */
using CYDETOR.Data;
using System;

namespace CYDETOR.TelroNex.Tools.FixItemPrinting
{
    public class FixItemPrinting
    {
        public delegate void UpdateProgressDelegate(int totalCount, int currentCount);

        protected DBSetting myDBSetting = null;
        protected UpdateProgressDelegate myUpdateProgress = null;

        public UpdateProgressDelegate UpdateProgressEvent
        {
            get
            {
                return myUpdateProgress;
            }
            set
            {
                myUpdateProgress = value;
            }
        }

        protected internal FixItemPrinting() { }

        /// <summary>
        /// Only DBServerType.SQL is accepted and any other server type throws ArgumentException.
        /// The setting is stored after construction because the constructors take no arguments.
        /// </summary>
        public static FixItemPrinting Create(DBSetting dbSetting)
        {
            FixItemPrinting result;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new FixItemPrintingSql() as FixItemPrinting;
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            result.myDBSetting = dbSetting;
            return result;
        }

        public virtual void Fix()
        {
        }
    }

    internal class FixItemPrintingSql : FixItemPrinting
    {
        /// <summary>
        /// With no WHERE clause, RTRIM is applied to every row of ItemUOM.
        /// </summary>
        private const string UpdateItemUOMSql = @"UPDATE ItemUOM SET ItemCode = RTRIM(ItemCode) ";

        internal FixItemPrintingSql() { }

        public override void Fix()
        {
            base.Fix();
            myUpdateProgress(1, 0);
            myDBSetting.ExecuteNonQuery(UpdateItemUOMSql);
            myUpdateProgress(1, 1);
        }
    }
}
