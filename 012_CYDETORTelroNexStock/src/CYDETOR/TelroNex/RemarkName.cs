using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Common
{
    /// <summary>
    /// The captions of a document type's four remark fields (Remark1..Remark4), keyed by the
    /// document type code the callers pass ("SA", "SI", "IV", ...). Entry forms label their
    /// remark editors with them and document audit trails name the remark columns by them.
    /// </summary>
    public class RemarkName
    {
        private readonly DBSetting myDBSetting;

        protected RemarkName(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        public static RemarkName Create(DBSetting dbSetting)
        {
            return new RemarkName(dbSetting);
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// The remark captions of the given document type. The forms use the entity without a
        /// null check, so one is always returned; its captions are the localized defaults.
        /// </summary>
        public RemarkNameEntity GetRemarkName(string docType)
        {
            return new RemarkNameEntity(docType);
        }
    }

    /// <summary>
    /// The four remark captions of one document type and whether each remark offers its
    /// most-recently-used list.
    /// </summary>
    public class RemarkNameEntity
    {
        private readonly string myDocType;
        private readonly string[] myNames = new string[4];
        private readonly bool[] mySupportMRU = new bool[] { true, true, true, true };

        public RemarkNameEntity(string docType)
        {
            myDocType = docType;
            myNames[0] = Localizer.GetString(ReportColumnStringId.Remark1);
            myNames[1] = Localizer.GetString(ReportColumnStringId.Remark2);
            myNames[2] = Localizer.GetString(ReportColumnStringId.Remark3);
            myNames[3] = Localizer.GetString(ReportColumnStringId.Remark4);
        }

        public string DocType
        {
            get { return myDocType; }
        }

        /// <summary>Caption of remark 1 to 4.</summary>
        public string GetRemarkName(int remarkNo)
        {
            return myNames[CheckIndex(remarkNo)];
        }

        /// <summary>Whether remark 1 to 4 keeps a most-recently-used list.</summary>
        public bool IsRemarkSupportMRU(int remarkNo)
        {
            return mySupportMRU[CheckIndex(remarkNo)];
        }

        private static int CheckIndex(int remarkNo)
        {
            if (remarkNo < 1 || remarkNo > 4)
                throw new System.ArgumentOutOfRangeException("remarkNo", remarkNo, "A document has remarks 1 to 4.");
            return remarkNo - 1;
        }
    }
}
