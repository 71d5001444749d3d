using System;
using Dalmevel.DataModel.Events;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents a capture add-in
    /// </summary>
    public interface ICaptureAddinView
        : IBaseView
    {
        /// <summary>
        /// Gets the drag and drop view.
        /// </summary>
        /// <value>The drag and drop model.</value>
        IDragDropView DragDropView { get; }

        /// <summary>
        /// Gets the related documents view.
        /// </summary>
        /// <value>The related documents view.</value>
        IRelatedDocumentsView RelatedDocumentsView { get; }

        /// <summary>
        /// Shows the fatal error message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="adminMessage">The admin message.</param>
        void ShowFatalErrorMessage(string message, string adminMessage);

        /// <summary>
        /// Shows the non fatal error message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="adminMessage">The admin message.</param>
        /// <param name="closeCallback">The close callback.</param>
        void ShowNonFatalErrorMessage(string message, string adminMessage, Action closeCallback);

        /// <summary>
        /// Shows an authentication request message.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        void ShowAuthenticationRequest(string title, string message);

        /// <summary>
        /// Shows a URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        void ShowUrl(Uri url);

        /// <summary>
        /// Represents the event triggered when Credentials have been entered.  
        /// </summary>
        event EventHandler<CredentialsEnteredEventArgs> CredentialsEntered;
    }
}
