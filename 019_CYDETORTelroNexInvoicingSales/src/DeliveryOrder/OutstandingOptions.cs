/*
 * Two choices with default captions, Outstanding or Completed Delivery Order. The enum has no
 * access modifier, so it is internal.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{    
    [global::CYDETOR.Localization.LocalizableString]
    enum OutstandingOptions
    {
        [global::CYDETOR.Localization.DefaultString("Outstanding Delivery Order")]
        Outstanding,
        [global::CYDETOR.Localization.DefaultString("Completed Delivery Order")]
        Completed
    }
}
