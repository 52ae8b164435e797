/*
 * Contract for a tag function that can remove itself through RemoveFunction.
 */
namespace CYDETOR.TelroNex.Report
{
    public interface ITagFunction
    {
        void RemoveFunction();
    }
}
