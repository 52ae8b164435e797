/*
 * Callback type that receives a database setting and a document's long key.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Tools
{
    public delegate void EditTempDocumentDelegate(DBSetting dbSetting, long docKey);
}
