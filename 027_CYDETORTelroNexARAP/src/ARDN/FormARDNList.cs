using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    /// <summary>
    /// The A/R Debit Note list: finds documents by keyword over ARDNSearchCriteria and opens the focused one for edit or view
    /// through FormARDNCmd (its Edit link), or returns its key as a find dialog (ShowFindARDNDialog).
    /// </summary>
    public class FormARDNList : FormDocumentList
    {
        private readonly ARDNGrid myGrid;

        public FormARDNList(DBSetting dbSetting) : this(dbSetting, new ARDNGrid())
        {
        }

        private FormARDNList(DBSetting dbSetting, ARDNGrid grid) : base(dbSetting, "A/R Debit Note", grid)
        {
            myGrid = grid;
            myGrid.Init(dbSetting);
        }

        public override void Search(string keyword)
        {
            ARDNSearchCriteria criteria = new ARDNSearchCriteria(myDBSetting);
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
            FormARDNCmd.EditDocument(myDBSetting, docKey);
        }

        protected override void ViewDocument(long docKey)
        {
            FormARDNCmd.ViewDocument(myDBSetting, docKey);
        }

        /// <summary>The key of the document chosen, or -1 when cancelled.</summary>
        public static long ShowFindARDNDialog(DBSetting dbSetting)
        {
            using (FormARDNList form = new FormARDNList(dbSetting))
                return form.ShowFind();
        }
    }
}
