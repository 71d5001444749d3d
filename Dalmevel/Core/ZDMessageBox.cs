using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Dalmevel.Core
{
    /// <summary>
    /// ZDMessageBox wrapper for system MessageBox that ensures any wait cursors are removed before message box is displayed
    /// </summary>
    [ComVisible(false)]
    public abstract class ZDMessageBox
    {
        /// <summary>
        /// Defaults to buttons = OK and icon = Asterisk
        /// Calls Cursor.Default if parent is not null and current cursor is Cursors.WaitCursor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowInfo(Control parent, string message)
        {
            // With a null parent the box has no owner and the cursor is left unchanged.
            return ShowInfo(parent, message, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Defaults to button = message buttons and parameter icon = Asterisk
        /// Calls Cursor.Default if parent is not null and current cursor is Cursors.WaitCursor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="message"></param>
        /// <param name="buttons"></param>
        /// <returns></returns>
        public static DialogResult ShowInfo(Control parent, string message, MessageBoxButtons buttons)
        {
            return Show(parent, message, buttons, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Defaults to button  = OK and icon = exclamation
        /// Calls Cursor.Default if parent is not null and current cursor is Cursors.WaitCursor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowError(Control parent, string message)
        {
            return ShowError(parent, message, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Defaults icon = exclamation
        /// Calls Cursor.Default if parent is not null and current cursor is Cursors.WaitCursor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="message"></param>
        /// <param name="buttons"></param>
        /// <returns></returns>
        public static DialogResult ShowError(Control parent, string message, MessageBoxButtons buttons)
        {
            // Errors use the exclamation icon rather than an error icon, matching the summary
            // above.
            return Show(parent, message, buttons, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Defaults icon = question
        /// Calls Cursor.Default if parent is not null and current cursor is Cursors.WaitCursor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="message"></param>
        /// <param name="buttons"></param>
        /// <returns></returns>
        public static DialogResult ShowQuestion(Control parent, string message, MessageBoxButtons buttons)
        {
            return Show(parent, message, buttons, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Generic method, calls Cursor.Default if parent is not null and current cursor is Cursors.WaitCursor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="message"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        private static DialogResult Show(Control parent, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // A wait cursor left on the parent would otherwise stay visible while the modal box
            // waits for input.
            if (parent != null && parent.Cursor == Cursors.WaitCursor)
            {
                parent.Cursor = Cursors.Default;
            }
            // The caption is fixed for every message box shown through this class, whichever icon
            // or buttons are used.
            return MessageBox.Show(parent, message, "Dalmevel Client", buttons, icon);
        }
    }
}
