/*
 * Declares, inside the partial form class, a private delegate type that takes a data set, the
 * processing entities and an update type.
 */
using System.Data;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
    public partial class FormSOProcessing : DevExpress.XtraEditors.XtraForm
    {
        private delegate void OnRecordUpdatedDelegate(DataSet dataSet, SOProcessingEntities sopEntities, UpdateType updateType);
    }
}
