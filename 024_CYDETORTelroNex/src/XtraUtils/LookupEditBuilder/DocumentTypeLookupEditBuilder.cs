/*
 * Lists the document types used for document number formats, each with its localized name, in a
 * lookup edit whose stored and shown value is the type code.
 */
using System;
using System.Text;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using System.Data;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class DocumentTypeLookupEditBuilder : LookupEditBuilderEx {
        /// <summary>
        /// Both columns reject null; DocType holds at most 2 characters and DocName at most 30, and
        /// Rows.Add rejects values that break these limits. With a constant change count of 0, this
        /// fills only on the first build.
        /// </summary>
        protected override void FillDataTable(string SQLSelect) {
            DataColumn col = new DataColumn();
            col.DataType = typeof(String);
            col.MaxLength = 2;
            col.AllowDBNull = false;
            col.Caption = GridColumnStringId.DocType.GetString();
            col.ColumnName = "DocType";
            myDataTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = typeof(String);
            col.MaxLength = 30;
            col.AllowDBNull = false;
            col.Caption = GridColumnStringId.DocName.GetString();
            col.ColumnName = "DocName";
            myDataTable.Columns.Add(col);

            // Row order follows the list returned by DocumentType, and each name comes from
            // ToLocalizedString for that code.
            string [] docTypeList = DocumentType.GetDocTypeListForDocNoFormat().ToArray();
            foreach (string docType in docTypeList) {
                myDataTable.Rows.Add(new object[] { docType, DocumentType.ToLocalizedString(docType) });
            }
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "DocType";
            lookupEdit.ValueMember = "DocType";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocType", GridColumnStringId.DocType.GetString(), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("DocName", GridColumnStringId.DocName.GetString(), 200));
            lookupEdit.PopupWidth = 300;
        }

        protected override int GetChangeCount() {
            return 0;
        }
    }
}
