using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    /// <summary>
    /// The A/P Refund list: finds documents by keyword over APRefundSearchCriteria and opens the focused one for edit or view
    /// through FormAPRefundCmd (its Edit link), or returns its key as a find dialog (ShowFindAPRefundDialog).
    /// </summary>
    public class FormAPRefundList : FormDocumentList
    {
        private readonly APRefundGrid myGrid;

        public FormAPRefundList(DBSetting dbSetting) : this(dbSetting, new APRefundGrid())
        {
        }

        private FormAPRefundList(DBSetting dbSetting, APRefundGrid grid) : base(dbSetting, "A/P Refund", grid)
        {
            myGrid = grid;
            myGrid.Init(dbSetting);
        }

        public override void Search(string keyword)
        {
            APRefundSearchCriteria criteria = new APRefundSearchCriteria(myDBSetting);
            criteria.DocNo = criteria.CreditorCode = criteria.Description = criteria.Note = criteria.CompanyName = criteria.UDF = keyword;
            myGrid.Criteria = criteria;
            myGrid.FillGrid(false);
        }

        public override long SelectedDocKey
        {
            get { return myGrid.SelectedDocKey; }
        }

        protected override void EditDocument(long docKey)
        {
            FormAPRefundCmd.EditDocument(myDBSetting, docKey);
        }

        protected override void ViewDocument(long docKey)
        {
            FormAPRefundCmd.ViewDocument(myDBSetting, docKey);
        }

        /// <summary>The key of the document chosen, or -1 when cancelled.</summary>
        public static long ShowFindAPRefundDialog(DBSetting dbSetting)
        {
            using (FormAPRefundList form = new FormAPRefundList(dbSetting))
                return form.ShowFind();
        }
    }
}
