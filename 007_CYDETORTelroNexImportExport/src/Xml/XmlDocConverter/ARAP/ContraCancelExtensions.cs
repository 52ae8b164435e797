using CYDETOR.TelroNex.ARAP.Contra;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.ARAP
{
    /// <summary>
    /// Cancel and uncancel a contra by its document number, as the XML import calls them
    /// (XmlDocConverter_ARAPContra) and as the other A/R and A/P data access classes do it
    /// (e.g. ARDNDataAccess.CancelARDN): load the document, set its Cancelled flag and save it,
    /// so SaveContra's own cancel and uncancel rules (revalued contras, open periods) apply.
    /// ContraDataAccess itself has no such methods.
    /// </summary>
    public static class ContraCancelExtensions
    {
        public static void CancelContra(this ContraDataAccess dataAccess, string docNo, string userID)
        {
            SetCancelled(dataAccess, docNo, userID, true);
        }

        public static void UncancelContra(this ContraDataAccess dataAccess, string docNo, string userID)
        {
            SetCancelled(dataAccess, docNo, userID, false);
        }

        private static void SetCancelled(ContraDataAccess dataAccess, string docNo, string userID, bool cancelled)
        {
            ContraEntity contra = dataAccess.GetContra(docNo);
            if (contra == null)
                return;
            contra.ARAPContraTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(cancelled);
            dataAccess.SaveContra(contra, userID);
        }
    }
}
