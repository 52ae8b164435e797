using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Contra
{
    /// <summary>
    /// The A/R and A/P Contra list: finds documents by keyword over ContraSearchCriteria and opens the focused one for edit or view
    /// through FormContraCmd (its Edit link), or returns its key as a find dialog (ShowFindContraDialog).
    /// </summary>
    public class FormContraList : FormDocumentList
    {
        private readonly ContraGrid myGrid;

        public FormContraList(DBSetting dbSetting) : this(dbSetting, new ContraGrid())
        {
        }

        private FormContraList(DBSetting dbSetting, ContraGrid grid) : base(dbSetting, "A/R and A/P Contra", grid)
        {
            myGrid = grid;
            myGrid.Init(dbSetting);
        }

        public override void Search(string keyword)
        {
            ContraSearchCriteria criteria = new ContraSearchCriteria(myDBSetting);
            criteria.DocNo = criteria.DebtorCode = criteria.CreditorCode = criteria.Description = criteria.Note = criteria.UDF = keyword;
            myGrid.Criteria = criteria;
            myGrid.FillGrid(false);
        }

        public override long SelectedDocKey
        {
            get { return myGrid.SelectedDocKey; }
        }

        protected override void EditDocument(long docKey)
        {
            FormContraCmd.EditDocument(myDBSetting, docKey);
        }

        protected override void ViewDocument(long docKey)
        {
            FormContraCmd.ViewDocument(myDBSetting, docKey);
        }

        /// <summary>The key of the document chosen, or -1 when cancelled.</summary>
        public static long ShowFindContraDialog(DBSetting dbSetting)
        {
            using (FormContraList form = new FormContraList(dbSetting))
                return form.ShowFind();
        }
    }
}
