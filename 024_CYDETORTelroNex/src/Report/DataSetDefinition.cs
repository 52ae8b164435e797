/*
 * Report data sets that give the DevExpress designer readable names for their tables, relations
 * and columns. XtraReportDataSet holds its own copy of the shared data dictionary and looks up a
 * column's English caption by field name, falling back to the raw name. DocumentReportDataSet
 * decides between a master, detail or sub-detail caption, a fixed base-data caption or the
 * dictionary by counting the parts of the accessor path. It checks relations first, then fixed
 * table names, its TableNameDictionary and finally the dictionary. Clone carries the dictionary
 * and the display names over to the copy.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Report
{
    public class XtraReportDataSet : DataSet, DevExpress.Data.IDisplayNameProvider
    {
        protected DBSetting myDBSetting;
        protected string myDisplayName;
        protected DataTable myDDTable; //Data Dictionary

        public XtraReportDataSet(DBSetting dbSetting, string displayName)
        {
            this.myDBSetting = dbSetting;
            this.myDisplayName = displayName;
            SetupDataDictionary();
        }

        /// <summary>
        /// Parameterless so that DataSet.Clone can create an instance of this type; that instance
        /// has no dictionary until Clone assigns one.
        /// </summary>
        internal XtraReportDataSet() { }

        /// <summary>
        /// base.Clone copies only the schema, so the dictionary copy and the display name have to
        /// be set on the clone by hand.
        /// </summary>
        public override DataSet Clone()
        {
            XtraReportDataSet copy = (XtraReportDataSet)base.Clone();
            copy.myDDTable = myDDTable.Copy();
            copy.myDisplayName = myDisplayName;
            return copy;
        }


        /// <summary>
        /// Inserts or updates a caption: Rows.Find works because the copied dictionary keeps
        /// FieldName as its primary key, so an existing field has its English text replaced and no
        /// duplicate row is added.
        /// </summary>
        public void AddDataDictionary(string fieldName, string english)
        {
            DataRow row = myDDTable.Rows.Find(fieldName);
            if (row == null)
            {
                myDDTable.Rows.Add(new object[] { fieldName, english }); //add new record explicitly
            }
            else
            {
                row["English"] = english;
                row.EndEdit();
            }
        }

        private void SetupDataDictionary()
        {
            myDDTable = DataDictionary.GetOrCreate(myDBSetting).GetCopyOfDataDictionaryTable();
        }

        /// <summary>
        /// Gives the dictionary's English text for the column, or the column name itself when the
        /// dictionary has no entry for it.
        /// </summary>
        protected string GetColumnDisplayName(string columnName)
        {
            return GetColumnEnglishDisplayName(columnName);
        }

        private string GetColumnEnglishDisplayName(string columnName)
        {
            DataRow row = myDDTable.Rows.Find(columnName);
            if (row != null)
                return row["English"].ToString();

            return columnName;
        }

        #region IDisplayNameProvider members

        /// <summary>
        /// Base defaults are an empty object name and a null field name; DocumentReportDataSet
        /// overrides both.
        /// </summary>
        public virtual string GetObjectDisplayName(string dataMember)
        {
            return "";
        }

        public virtual string GetFieldDisplayName(params string[] fieldAccessors)
        {
            return null;
        }

        public virtual string GetDataSourceDisplayName()
        {
            return myDisplayName;
        }

        #endregion

        #region Add Default Tables
        /// <summary>
        /// Copies are added because a DataTable can belong to only one DataSet, and the company
        /// profile and current user tables belong to shared objects.
        /// </summary>
        public void AddDefaultTables()
        {
            CompanyProfile companyProfile = CompanyProfile.Create(myDBSetting);
            Tables.Add(companyProfile.CompanyProfileTable.Copy());
            Tables.Add(CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).CurrentUserTable.Copy());
        }

        #endregion
    }

    /// <summary>
    /// Adds master, detail and sub-detail captions to the base data set; any caption not passed to
    /// a constructor stays null.
    /// </summary>
    public class DocumentReportDataSet : XtraReportDataSet
    {
        protected string myMasterDisplayName;
        protected string myDetailDisplayName;
        protected string myDetailDetailDisplayName;
        /// <summary>
        /// Extra caption overrides keyed by table or relation name, filled in by callers through
        /// TableNameDictionary; a clone starts with its own empty dictionary, because Clone copies
        /// only the three display names.
        /// </summary>
        protected System.Collections.Generic.Dictionary<string, string> myTableNameDictionary = new System.Collections.Generic.Dictionary<string, string>();

        public DocumentReportDataSet(DBSetting dbSetting, string myDisplayName, string masterDisplayName)
            : base(dbSetting, myDisplayName)
        {
            myMasterDisplayName = masterDisplayName;
        }

        public DocumentReportDataSet(DBSetting dbSetting, string myDisplayName, string masterDisplayName, string detailDisplayName)
            : base(dbSetting, myDisplayName)
        {
            myMasterDisplayName = masterDisplayName;
            myDetailDisplayName = detailDisplayName;
        }

        public DocumentReportDataSet(DBSetting dbSetting, string myDisplayName, string masterDisplayName, string detailDisplayName, string detailDetailDisplayName)
            : base(dbSetting, myDisplayName)
        {
            myMasterDisplayName = masterDisplayName;
            myDetailDisplayName = detailDisplayName;
            myDetailDetailDisplayName = detailDetailDisplayName;
        }

        /// <summary>
        /// Used by DataSet.Clone, which creates the copy through a parameterless constructor.
        /// </summary>
        protected DocumentReportDataSet()
        {
        }

        public override DataSet Clone()
        {
            DocumentReportDataSet copy = (DocumentReportDataSet)base.Clone();
            copy.myMasterDisplayName = myMasterDisplayName;
            copy.myDetailDisplayName = myDetailDisplayName;
            copy.myDetailDetailDisplayName = myDetailDetailDisplayName;
            return copy;
        }

        public System.Collections.Generic.Dictionary<string, string> TableNameDictionary
        {
            get { return myTableNameDictionary; }
        }

        /// <summary>
        /// Resolves a caption from an accessor path, choosing the case by the number of parts.
        /// </summary>
        public override string GetFieldDisplayName(params string[] names)
        {
            // Three or more parts name a column: the last part is checked in TableNameDictionary
            // first, then in the data dictionary.
            if (names.Length > 2)
            {
                if (myTableNameDictionary.ContainsKey(names[names.Length - 1]))
                    return myTableNameDictionary[names[names.Length - 1]];

                return GetColumnDisplayName(names[names.Length - 1]);
            }
            else if (names.Length == 2)//2 -> fieldAccessors = new object[] { 0="The entire dataset's name", 1="Master" } or { 0="Master", 1="MasterDetailRelation"}
            {
                // A matching relation returns its child table's DisplayExpression, or the detail
                // or sub-detail caption for those table names; a child table with any other name
                // falls through to the checks below.
                foreach (DataRelation relation in this.Relations)
                {
                    if (names[1] == relation.RelationName)
                    {
                        if (relation.ChildTable.DisplayExpression.Length > 0)
                            return relation.ChildTable.DisplayExpression;
                        else if (string.Compare(relation.ChildTable.TableName, "Detail", true) == 0)
                            return myDetailDisplayName;
                        else if (string.Compare(relation.ChildTable.TableName, "SubDetail", true) == 0)
                            return myDetailDetailDisplayName;
                    }
                }

                // "MasterDetailRelation" still maps to the detail caption when no relation with
                // that name exists.
                if (string.Compare(names[1], "MasterDetailRelation", true) == 0)
                    return myDetailDisplayName;

                if (myTableNameDictionary.ContainsKey(names[1]))
                    return myTableNameDictionary[names[1]];

                // Returns the dictionary caption for names[1], or names[1] itself when there is
                // none.
                return GetColumnDisplayName(names[names.Length - 1]);
            }
            else if (names.Length == 1) //1 -> fieldAccessors = new object[] { 0="Master" }
            {
                // A single part is a table name. Master gets the main-data prefix, the four fixed
                // tables get the base-data prefix, and Detail and SubDetail get an empty caption.
                if (string.Compare(names[0], "Master", true) == 0)
                    return MainDataString + myMasterDisplayName;

                else if (string.Compare(names[0], "CompanyProfile", true) == 0)
                    return BaseDataString + CompanyProfileString;

                else if (string.Compare(names[0], "CurrentUser", true) == 0)
                    return BaseDataString + CurrentUserString;

                else if (string.Compare(names[0], "Report Option", true) == 0)
                    return BaseDataString + ReportOptionString;

                else if (string.Compare(names[0], "AdvancedSearchCriteria", true) == 0)
                    return BaseDataString + AdvancedSearchCriteriaString;

                else if (string.Compare(names[0], "Detail", true) == 0)
                    return ""; //Special for DataNavigator in DevExpress

                else if (string.Compare(names[0], "SubDetail", true) == 0)
                    return ""; //Special for DataNavigator in DevExpress

                if (myTableNameDictionary.ContainsKey(names[0]))
                    return myTableNameDictionary[names[0]];

                // Whether or not a table matches, the result is the main-data prefix followed by
                // names[0]; an empty path returns "".
                foreach (DataTable dt in this.Tables)
                {
                    if (dt.TableName == names[0])
                    {
                        string result = "";
                        foreach (DataRelation r in this.Relations)
                        {
                            if (r.ChildTable == dt)
                            {
                                result = "";
                                break;
                            }
                        }
                        if (result.Length == 0)
                            result = MainDataString + dt.TableName;

                        return result;
                    }
                }

                return MainDataString + names[0];
            }

            return "";
        }

        /// <summary>
        /// Follows the same rules on a dot-separated member path, with two differences:
        /// TableNameDictionary is never consulted, and a matched relation without a special caption
        /// returns its child table's name.
        /// </summary>
        public override string GetObjectDisplayName(string dataMember)
        {
            string[] names = dataMember.Split('.');
            // Example: "Master.MasterDetailRelation.ItemCode" looks up "ItemCode" in the
            // dictionary.
            if (names.Length > 2)
                return GetColumnDisplayName(names[names.Length - 1]);
            else if (names.Length == 2)//2 -> names = new string[] { 0="The entire dataset's name", 1="Master" } or { 0="Master", 1="MasterDetailRelation"}
            {
                foreach (DataRelation relation in this.Relations)
                {
                    if (names[1] == relation.RelationName)
                    {
                        if (relation.ChildTable.DisplayExpression.Length > 0)
                            return relation.ChildTable.DisplayExpression;
                        else if (string.Compare(relation.ChildTable.TableName, "Detail", true) == 0)
                            return myDetailDisplayName;
                        else if (string.Compare(relation.ChildTable.TableName, "SubDetail", true) == 0)
                            return myDetailDetailDisplayName;
                        else
                            return relation.ChildTable.TableName;
                    }
                }

                if (string.Compare(names[1], "MasterDetailRelation", true) == 0)
                    return myDetailDisplayName;

                // Two parts that match neither a relation nor "MasterDetailRelation" give the
                // dictionary caption for names[1].
                return GetColumnDisplayName(names[names.Length - 1]);
            }
            else if (names.Length == 1) //1 -> names = new string[] { 0="Master" or "CompanyProfile" }
            {
                if (string.Compare(names[0], "Master", true) == 0)
                    return MainDataString + myMasterDisplayName;

                else if (string.Compare(names[0], "CompanyProfile", true) == 0)
                    return BaseDataString + CompanyProfileString;

                else if (string.Compare(names[0], "CurrentUser", true) == 0)
                    return BaseDataString + CurrentUserString;

                else if (string.Compare(names[0], "Report Option", true) == 0)
                    return BaseDataString + ReportOptionString;

                else if (string.Compare(names[0], "AdvancedSearchCriteria", true) == 0)
                    return BaseDataString + AdvancedSearchCriteriaString;

                else if (string.Compare(names[0], "Detail", true) == 0)
                    return ""; //Special for DataNavigator in DevExpress

                else if (string.Compare(names[0], "SubDetail", true) == 0)
                    return ""; //Special for DataNavigator in DevExpress

                // As in GetFieldDisplayName, both a matching table and an unknown name give the
                // main-data prefix followed by names[0].
                foreach (DataTable dt in this.Tables)
                {
                    if (dt.TableName == names[0])
                    {
                        string result = "";
                        foreach (DataRelation r in this.Relations)
                        {
                            if (r.ChildTable == dt)
                            {
                                result = "";
                                break;
                            }
                        }
                        if (result.Length == 0)
                            result = MainDataString + dt.TableName;
                        return result;
                    }
                }

                return MainDataString + names[0];
            }

            return "";
        }

        /// <summary>
        /// Localized once, when the type is first used, and shared by all instances.
        /// </summary>
        protected static string MainDataString = CYDETOR.Localization.Localizer.GetString(DocumentReportDataSetStringId.Report_DD_MainData);
        protected static string BaseDataString = CYDETOR.Localization.Localizer.GetString(DocumentReportDataSetStringId.Report_DD_BaseData);
        protected static string ObsoleteString = CYDETOR.Localization.Localizer.GetString(DocumentReportDataSetStringId.Report_DD_Obsolete);
        protected static string CompanyProfileString = CYDETOR.Localization.Localizer.GetString(DocumentReportDataSetStringId.Report_DD_CompanyProfile);
        protected static string CurrentUserString = CYDETOR.Localization.Localizer.GetString(DocumentReportDataSetStringId.Report_DD_CurrentUser);
        protected static string ReportOptionString = CYDETOR.Localization.Localizer.GetString(DocumentReportDataSetStringId.Report_DD_ReportOption);
        protected static string AdvancedSearchCriteriaString = CYDETOR.Localization.Localizer.GetString(DocumentReportDataSetStringId.Report_DD_AdvancedSearchCriteria);
    }
}
