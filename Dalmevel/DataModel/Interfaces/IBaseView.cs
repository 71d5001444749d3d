using Dalmevel.DataModel.Enums;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Defines the API of a base control view.
    /// </summary>
    public interface IBaseView 
    {
        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        ControlStates ControlState { get; set; }

        /// <summary>
        /// Shows the error message.
        /// </summary>
        /// <param name="message">The message.</param>
        void ShowErrorMessage(string message);

        /// <summary>
        /// Shows the confirmation message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>true if the user confirms; otherwise false.</returns>
        bool ShowConfirmationMessage(string message);

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <param name="message">The message.</param>
        void ShowMessage(string message);
    }
}
