using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Area
{
    /// <summary>
    /// Edits one AreaEntity (code, description, second description) through bindings on its
    /// AreaMaintenanceTable; opened by FormAreaMaintenance's Add and Edit.
    /// </summary>
    public class DialogAreaMaintenance : MaintenanceDialog
    {
        private AreaEntity myAreaEntity;
        private DevExpress.XtraEditors.TextEdit txtAreaCode;

        public DialogAreaMaintenance(AreaEntity entity)
        {
            myAreaEntity = entity;
            Initialize(entity.Command.DBSetting, entity.AreaMaintenanceTable, Localizer.GetString(GeneralMaintStringId.AreaCode));
            txtAreaCode = AddTextEdit(Localizer.GetString(GeneralMaintStringId.AreaCode), "AreaCode");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.Description), "Description");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.Description) + " 2", "Desc2");
            FinishLayout("Area");
        }

        protected override bool IsModified { get { return myAreaEntity.IsModified; } }

        protected override string CheckEntry(out Control focus)
        {
            focus = txtAreaCode;
            return myAreaEntity.AreaCode.Trim().Length == 0 ? Localizer.GetString(GeneralMaintStringId.EnterAreaCode) : null;
        }

        protected override void SaveEntity()
        {
            myAreaEntity.Save();
        }
    }
}
