/*
 * Defines the contracts for XML document converters. An implementer parses XML from an XmlReader,
 * writes it through an XmlWriter, and saves a DataSet using a DBSetting, reporting through the
 * progress and error-log callbacks it is given. A derived interface adds loading of related master
 * documents and a master layer number.
 */
using System.Collections.Generic;
using CYDETOR.Data;
using System.Data;
using System.Xml;

namespace CYDETOR.TelroNex.ImportExport.Xml
{
    public enum ExportFilterType
    {
        Debtor,
        Creditor
    }

    public delegate string ToXMLDataTypeDelegate(object obj);
    public delegate object FromXMLDataTypeDelegate(string xmlDataType);

    public interface IXmlDocumentConverter 
    {
        void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator);

        /// <summary>
        /// masterXmlDocInput is passed by ref, so an implementer may fill or replace the list and
        /// the caller sees the result; because keys is params, callers may pass no keys.
        /// </summary>
        void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys);

        void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate SaveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria);

        string DocumentType { get; }

        DataSet DS { get; }

        List<string> MasterXMLProvidedColumnList { get;  }

       
    }

    public interface TelmeMexXmlDocumentConverter : IXmlDocumentConverter
    {
        void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys);

        int LayerOfMaster { get; }
    }

    public delegate void ProgressImportSaveUpdateDelegate(string status, int count);
    public delegate void ProgressSaveTableUpdateDelegate(string status, int count);
    public delegate void WriteErrorLogDelegate(string errorMsg);

    public enum XmlAction
    {
        Add,
        AddUpdate,
        Cancel,
        Delete,
        NoAction,
        Reference,
        UnCancel,
        Update,
        Referenced,
    }
    /// <summary>
    /// ThirdPartySoftware shares ThirdParty's value, so the two compare equal and a switch cannot
    /// have a case for each.
    /// </summary>
    public enum XmlCreator
    {
        TelroNex,
        ThirdParty,
        // The name the main window's third-party import and export read (alias).
        ThirdPartySoftware = ThirdParty
    }
}
