using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    /// <summary>
    /// The A/R Credit Note list: finds documents by keyword over ARCNSearchCriteria and opens the focused one for edit or view
    /// through FormARCNCmd (its Edit link), or returns its key as a find dialog (ShowFindARCNDialog).
    /// </summary>
    public class FormARCNList : FormDocumentList
    {
        private readonly ARCNGrid myGrid;

        public FormARCNList(DBSetting dbSetting) : this(dbSetting, new ARCNGrid())
        {
        }

        private FormARCNList(DBSetting dbSetting, ARCNGrid grid) : base(dbSetting, "A/R Credit Note", grid)
        {
            myGrid = grid;
            myGrid.Init(dbSetting);
        }

        public override void Search(string keyword)
        {
            ARCNSearchCriteria criteria = new ARCNSearchCriteria(myDBSetting);
            criteria.DocNo = criteria.DebtorCode = criteria.Description = criteria.Note = criteria.CompanyName = criteria.UDF = keyword;
            myGrid.Criteria = criteria;
            myGrid.FillGrid(false);
        }

        public override long SelectedDocKey
        {
            get { return myGrid.SelectedDocKey; }
        }

        protected override void EditDocument(long docKey)
        {
            FormARCNCmd.EditDocument(myDBSetting, docKey);
        }

        protected override void ViewDocument(long docKey)
        {
            FormARCNCmd.ViewDocument(myDBSetting, docKey);
        }

        /// <summary>The key of the document chosen, or -1 when cancelled.</summary>
        public static long ShowFindARCNDialog(DBSetting dbSetting)
        {
            using (FormARCNList form = new FormARCNList(dbSetting))
                return form.ShowFind();
        }
    }
}
