using System;

namespace CYDETOR.Data
{
    /// <summary>
    /// Delegate which can be used to handle an exception.
    /// </summary>
    public delegate void ExceptionHandlerDelegate(ExceptionHandlerEventArgs e);
}
