using System;
using System.Reflection;
using System.Windows.Forms;

using CYDETOR.Data;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// Opens a document window from a window that is itself shown read-only, such as an inquiry
    /// window (Inquiry.FormInquiryOwner). Written from its caller in PR processing: the window is
    /// built on the caller's thread with the constructor that takes the given parameter types, and
    /// shown as a modal dialog over the owner, so the owner cannot be used until it is closed.
    /// </summary>
    public static class AppControl
    {
        public static DialogResult ShowReadOnlyDialog(Form owner, Type formType, DBSetting dbSetting, Type[] types, object[] parameters)
        {
            if (formType == null)
                throw new ArgumentNullException("formType");
            if (!typeof(Form).IsAssignableFrom(formType))
                throw new ArgumentException(formType.FullName + " is not a form.", "formType");

            ConstructorInfo ctor = formType.GetConstructor(types ?? Type.EmptyTypes);
            if (ctor == null)
                throw new CYDETOR.Application.ThreadForm.CannotFindConstructorException();

            Form form;
            try
            {
                form = (Form)ctor.Invoke(parameters ?? new object[0]);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.GetBaseException();
            }
            using (form)
            {
                form.ShowInTaskbar = false;
                return owner != null ? form.ShowDialog(owner) : form.ShowDialog();
            }
        }
    }
}
