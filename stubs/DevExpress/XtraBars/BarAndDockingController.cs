// Stand-in for DevExpress BarAndDockingController: shared bar appearance settings (Default is application-wide).
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public class BarAndDockingController : Component
    {
        private static readonly BarAndDockingController myDefault = new BarAndDockingController();
        private readonly BarAppearances myAppearancesBar = new BarAppearances();

        public static BarAndDockingController Default
        {
            get { return myDefault; }
        }

        public BarAppearances AppearancesBar
        {
            get { return myAppearancesBar; }
        }
    }
}
