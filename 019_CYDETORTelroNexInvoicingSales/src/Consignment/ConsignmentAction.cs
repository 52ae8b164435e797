/*
 * Enumerates the consignment actions New, View and Edit with fixed values 0, 1 and 2.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment {
    public enum ConsignmentAction {

        New = 0,

        View = 1,

        Edit = 2,

    }

}
