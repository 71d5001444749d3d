/*
 * Collects user and administrator messages as separate fragments and exposes each set joined by
 * single spaces, together with an error code. Each Add call builds one fragment from result,
 * reason and action and skips null or empty parts.
 */
namespace Dalmevel.Exceptions
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// What a failure means for the user and for the administrator (result, reason, action), and its error code.
    /// </summary>
    public class ExceptionContext
    {
        private readonly List<string> userMessages = new List<string>();
        private readonly List<string> adminMessages = new List<string>();

        public string ErrorCode { get; private set; }

        public string UserMessage
        {
            // Returns the empty string, not null, when no messages have been added.
            get { return string.Join(" ", userMessages); }
        }

        public string AdminMessage
        {
            get { return string.Join(" ", adminMessages); }
        }

        public void AddToUserMessage(string message)
        {
            // Join drops the empty reason and action, so the fragment is just the message.
            AddToUserMessage(message, string.Empty, string.Empty);
        }

        public void AddToUserMessage(string result, string reason, string action)
        {
            userMessages.Add(Join(result, reason, action));
        }

        public void AddToAdminMessage(string result, string reason, string action)
        {
            adminMessages.Add(Join(result, reason, action));
        }

        public void SetErrorCode(string errorCode)
        {
            ErrorCode = errorCode;
        }

        private static string Join(params string[] parts)
        {
            // Example: Join("Save failed.", null, "Retry.") gives "Save failed. Retry."; if every
            // part is empty the result is "".
            return string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p)));
        }
    }
}
