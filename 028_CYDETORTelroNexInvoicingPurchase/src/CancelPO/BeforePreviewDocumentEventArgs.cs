/*
 * Holds the context for previewing a document: its e-mail and fax info, its document key and the
 * database setting, all fixed when the object is built. A handler can switch off printing,
 * previewing or exporting by setting the matching flag to false.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
public class BeforePreviewDocumentEventArgs
{
    private CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
    private long myDocKey;
    private CYDETOR.Data.DBSetting myDBSetting;

    /// <summary>
    /// All three permissions start as true, so a handler only sets false on the actions it wants to
    /// block; nothing else in this class changes them.
    /// </summary>
    private bool myAllowPrint = true;
    private bool myAllowPreview = true;
    private bool myAllowExport = true;

    public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey, CYDETOR.Data.DBSetting dbSetting)
    {
        this.myEmailAndFaxInfo = emailAndFaxInfo;
        this.myDocKey = docKey;
        this.myDBSetting = dbSetting;
    }

    #region Custom properties
    public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo
    {
        get { return myEmailAndFaxInfo; }
    }

    public long DocKey
    {
        get { return myDocKey; }
    }

    public bool AllowPrint
    {
        get { return myAllowPrint; }
        set { myAllowPrint = value; }
    }

    public bool AllowPreview
    {
        get { return myAllowPreview; }
        set { myAllowPreview = value; }
    }

    public bool AllowExport
    {
        get { return myAllowExport; }
        set { myAllowExport = value; }
    }

    public CYDETOR.Data.DBSetting DBSetting
    {
        get { return myDBSetting; }
    }

    #endregion
}
}
