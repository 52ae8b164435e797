/*
 * Declares how callers ask for an application form by class name.
 */
using System.Windows.Forms;

namespace CYDETOR.Application
{
    public interface ISimpleThreadFormLauncher
    {
        void LaunchAppForm(string className);
        void LaunchNoArgumentAppForm(string className);
    }
}
