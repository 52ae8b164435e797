/*
 * Option holder with one settable flag, ShowProceedNewConsignment, which the constructor sets to
 * true.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    public class FormConsignmentEditOption
    {
        public bool ShowProceedNewConsignment { get; set; }

        public FormConsignmentEditOption() 
        {
            ShowProceedNewConsignment = true;
        }
    }
}
