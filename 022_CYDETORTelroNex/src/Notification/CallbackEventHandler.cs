/*
 * Event signature in the usual .NET sender-and-arguments shape, with a CallbackEventArgs carrying
 * the payload.
 */
namespace CYDETOR.TelroNex.Notification
{
    public delegate void CallbackEventHandler(object sender, CallbackEventArgs e);
}
