using System;
using Dalmevel.Exceptions;

namespace Dalmevel.Outlook
{
    /// <summary>
    /// Fills the exception context for failures while working with Outlook items.
    /// </summary>
    public class OutlookExceptionContextProvider : ExceptionContextProvider
    {
        public override void GetContextForException(Exception exception, ExceptionContext exceptionContext)
        {
            exceptionContext.AddToAdminMessage("The Outlook item could not be processed.", exception.Message, "Check that Outlook is installed and the item can be opened.");
        }
    }
}
