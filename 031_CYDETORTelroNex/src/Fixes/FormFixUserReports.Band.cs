using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Fixes
{
    // The piece of FormFixUserReports that walks a band was not in the tree; written from its
    // caller (FixUserReports) and its sibling TraverseControls.
    public partial class FormFixUserReports
    {
        /// <summary>
        /// Rebinds the band's labels (TraverseControls) and, for a detail report, those of each of
        /// its own bands; true when any label was rebound.
        /// </summary>
        private bool TraverseBand(Band band)
        {
            bool isChanged = TraverseControls(band.Controls);
            if (band is DetailReportBand)
            {
                foreach (Band childBand in ((DetailReportBand)band).Bands)
                {
                    if (TraverseBand(childBand))
                        isChanged = true;
                }
            }
            return isChanged;
        }
    }
}
