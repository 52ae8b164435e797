/*
 * Progress callback signature: it takes a sender object and a ProgressEventArgs and returns
 * nothing.
 */
namespace CYDETOR.TelroNex.ConsolidateFR
{
	public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
