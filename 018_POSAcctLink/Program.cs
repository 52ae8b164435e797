// Start of the POS account link: opens its export window.
using System;
using System.Windows.Forms;

namespace POSAcctLink
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frm_Export());
        }
    }
}
