/*
 * Works as a process-wide static event hub. Code elsewhere calls a static raise method such as
 * ShowMessage or BatchSent, and every handler attached to the matching event runs synchronously on
 * the caller's thread, with a null sender. Each event keeps its handler list in a private static
 * delegate field, which add and remove update without locks through a Combine or Remove plus
 * CompareExchange retry loop. Raise methods that return DialogResult build an args object, let the
 * handlers fill it in and then return its Result, so a subscriber has to be attached before these
 * calls for the answer to come from anywhere. The Info, Error and Question helpers all funnel into
 * ShowMessage, each with its own fixed icon.
 */
using System;
using System.Windows.Forms;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    /// <summary>
    /// Has only static members, so every subscriber and every raiser in the process shares one set
    /// of handler lists.
    /// </summary>
    public class StaticEvents
    {
        /// <summary>
        /// Multicast list behind OnRestoreTheClient; null means no subscribers, and add or remove
        /// swaps in a new delegate rather than changing the existing one.
        /// </summary>
        private static EventHandler onRestoreTheClient;

        public static event EventHandler OnRestoreTheClient
        {
            // Lock-free subscribe: the loop builds the new list from a snapshot and publishes it
            // only if no other thread changed the field meanwhile.
            add
            {
                EventHandler expected;
                // Snapshot of the field; on a lost race it is replaced by the newer value
                // CompareExchange returns, so the loop never rereads the field itself.
                EventHandler current = onRestoreTheClient;
                do
                {
                    expected = current;
                    // Combine with a null list returns value itself, so the first subscriber
                    // becomes the whole list; subscribing the same handler twice makes it run
                    // twice.
                    EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
                    // CompareExchange writes updated only when the field still equals expected and
                    // always returns what it found. When another thread got in first, the returned
                    // value differs from expected, the loop repeats against that newer list and no
                    // concurrent subscription is lost.
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onRestoreTheClient, updated, expected);
                }
                while (current != expected);
            }
            // Mirror of add, using Delegate.Remove inside the same compare-and-swap retry.
            remove
            {
                EventHandler expected;
                EventHandler current = onRestoreTheClient;
                do
                {
                    expected = current;
                    // Remove returns the list unchanged when value was never subscribed, so
                    // unsubscribing twice is harmless; removing the last handler yields null.
                    EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onRestoreTheClient, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Fires with a null sender and fresh empty EventArgs; it does nothing when no one has
        /// subscribed.
        /// </summary>
        public static void RestoreTheClient()
        {
            if (onRestoreTheClient != null)
            {
                onRestoreTheClient(null, new EventArgs());
            }
        }

        /// <summary>
        /// Handler list for OnDocumentLoadFailed; unlike the notification events, its raise method
        /// reads a DialogResult back from the args.
        /// </summary>
        private static DocumentLoadFailEventHandler onDocumentLoadFailed;

        public static event DocumentLoadFailEventHandler OnDocumentLoadFailed
        {
            add
            {
                // Same compare-and-swap subscribe loop as OnRestoreTheClient, applied to the
                // document-load-failure list.
                DocumentLoadFailEventHandler expected;
                DocumentLoadFailEventHandler current = onDocumentLoadFailed;
                do
                {
                    expected = current;
                    DocumentLoadFailEventHandler updated = (DocumentLoadFailEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<DocumentLoadFailEventHandler>(ref onDocumentLoadFailed, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                // Unsubscribe counterpart; a handler that was never added leaves the list as it
                // was.
                DocumentLoadFailEventHandler expected;
                DocumentLoadFailEventHandler current = onDocumentLoadFailed;
                do
                {
                    expected = current;
                    DocumentLoadFailEventHandler updated = (DocumentLoadFailEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<DocumentLoadFailEventHandler>(ref onDocumentLoadFailed, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Hands message, question and hideYesNo to the handlers in one args object and returns its
        /// Result afterwards. With several subscribers the value left by the last one to set it
        /// wins, and with none the caller gets whatever Result the args held at construction.
        /// </summary>
        public static DialogResult DocumentLoadFailed(string message, string question, bool hideYesNo)
        {
            // The args are created before the null check so that a Result exists to return even
            // when no handler runs.
            DocumentLoadFailEventArgs e = new DocumentLoadFailEventArgs(message, question, hideYesNo);
            if (onDocumentLoadFailed != null)
            {
                onDocumentLoadFailed(null, e);
            }

            return e.Result;
        }

        /// <summary>
        /// Handler list for OnAbortBatchQuery, which answers through its args like
        /// OnDocumentLoadFailed.
        /// </summary>
        private static AbortBatchQueryEventHandler onAbortBatchQuery;

        public static event AbortBatchQueryEventHandler OnAbortBatchQuery
        {
            add
            {
                // Compare-and-swap subscribe loop for the abort-query list.
                AbortBatchQueryEventHandler expected;
                AbortBatchQueryEventHandler current = onAbortBatchQuery;
                do
                {
                    expected = current;
                    AbortBatchQueryEventHandler updated = (AbortBatchQueryEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<AbortBatchQueryEventHandler>(ref onAbortBatchQuery, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                // Compare-and-swap unsubscribe loop for the abort-query list.
                AbortBatchQueryEventHandler expected;
                AbortBatchQueryEventHandler current = onAbortBatchQuery;
                do
                {
                    expected = current;
                    AbortBatchQueryEventHandler updated = (AbortBatchQueryEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<AbortBatchQueryEventHandler>(ref onAbortBatchQuery, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Asks subscribers about the message and returns the DialogResult they put into the args;
        /// without subscribers, the args' initial Result is returned unchanged.
        /// </summary>
        public static DialogResult AbortBatchQuery(string message)
        {
            AbortBatchQueryEventArgs e = new AbortBatchQueryEventArgs(message);
            if (onAbortBatchQuery != null)
            {
                onAbortBatchQuery(null, e);
            }

            return e.Result;
        }

        /// <summary>
        /// Handler list for OnShowMessage; every Show*Message helper below ends up raising this one
        /// event.
        /// </summary>
        private static ShowMessageEventHandler onShowMessage;

        public static event ShowMessageEventHandler OnShowMessage
        {
            add
            {
                // Compare-and-swap subscribe loop for the message list.
                ShowMessageEventHandler expected;
                ShowMessageEventHandler current = onShowMessage;
                do
                {
                    expected = current;
                    ShowMessageEventHandler updated = (ShowMessageEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<ShowMessageEventHandler>(ref onShowMessage, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                // Compare-and-swap unsubscribe loop for the message list.
                ShowMessageEventHandler expected;
                ShowMessageEventHandler current = onShowMessage;
                do
                {
                    expected = current;
                    ShowMessageEventHandler updated = (ShowMessageEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<ShowMessageEventHandler>(ref onShowMessage, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Packs message, icon, buttons and the parent control into one args object. The handler
        /// decides how to present them and reports back through Result, which this method returns
        /// to the helper that called it.
        /// </summary>
        public static DialogResult ShowMessage(Control parent, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            ShowMessageEventArgs eventArgs = new ShowMessageEventArgs(message, icon, buttons, parent);
            if (onShowMessage != null)
            {
                onShowMessage(null, eventArgs);
            }

            return eventArgs.Result;
        }

        /// <summary>
        /// OK-only information message whose DialogResult is discarded, since one button leaves
        /// nothing to decide.
        /// </summary>
        public static void ShowInfoMessage(Control parent, string message)
        {
            ShowInfoMessage(parent, message, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Information icon with caller-chosen buttons; the subscriber's Result is passed straight
        /// back.
        /// </summary>
        public static DialogResult ShowInfoMessage(Control parent, string message, MessageBoxButtons buttons)
        {
            return ShowMessage(parent, message, buttons, MessageBoxIcon.Information);
        }

        /// <summary>
        /// OK-only error message using the Exclamation icon, result discarded.
        /// </summary>
        public static void ShowErrorMessage(Control parent, string message)
        {
            ShowErrorMessage(parent, message, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Same as the error helper above but with caller-chosen buttons, returning the
        /// subscriber's answer.
        /// </summary>
        public static DialogResult ShowErrorMessage(Control parent, string message, MessageBoxButtons buttons)
        {
            return ShowMessage(parent, message, buttons, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Question icon; there is no default-button overload, so the caller always states which
        /// buttons to offer.
        /// </summary>
        public static DialogResult ShowQuestionMessage(Control parent, string message, MessageBoxButtons buttons)
        {
            return ShowMessage(parent, message, buttons, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Handler list for OnBatchSent, a one-way notification that returns nothing.
        /// </summary>
        private static BatchSentEventHandler onBatchSent;

        public static event BatchSentEventHandler OnBatchSent
        {
            add
            {
                // Compare-and-swap subscribe loop for the batch-sent list.
                BatchSentEventHandler expected;
                BatchSentEventHandler current = onBatchSent;
                do
                {
                    expected = current;
                    BatchSentEventHandler updated = (BatchSentEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<BatchSentEventHandler>(ref onBatchSent, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                // Compare-and-swap unsubscribe loop for the batch-sent list.
                BatchSentEventHandler expected;
                BatchSentEventHandler current = onBatchSent;
                do
                {
                    expected = current;
                    BatchSentEventHandler updated = (BatchSentEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<BatchSentEventHandler>(ref onBatchSent, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Reports a batch send outcome with its data, a LogMessageType and text; the args are
        /// built only when someone is listening.
        /// </summary>
        public static void BatchSent(BatchSendData batchSendData, LogMessageType type, string message)
        {
            if (onBatchSent != null)
            {
                onBatchSent(null, new BatchSentEventArgs(batchSendData, type, message));
            }
        }

        /// <summary>
        /// Handler list for OnBatchArchived notifications.
        /// </summary>
        private static BatchArchivedEventHandler onBatchArchived;

        public static event BatchArchivedEventHandler OnBatchArchived
        {
            add
            {
                // Compare-and-swap subscribe loop for the batch-archived list.
                BatchArchivedEventHandler expected;
                BatchArchivedEventHandler current = onBatchArchived;
                do
                {
                    expected = current;
                    BatchArchivedEventHandler updated = (BatchArchivedEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<BatchArchivedEventHandler>(ref onBatchArchived, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                // Compare-and-swap unsubscribe loop for the batch-archived list.
                BatchArchivedEventHandler expected;
                BatchArchivedEventHandler current = onBatchArchived;
                do
                {
                    expected = current;
                    BatchArchivedEventHandler updated = (BatchArchivedEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<BatchArchivedEventHandler>(ref onBatchArchived, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Passes the batch name with the successful and failed counts as given; nothing here
        /// checks or totals them.
        /// </summary>
        public static void BatchArchived(string batchName, int successful, int failed)
        {
            if (onBatchArchived != null)
            {
                onBatchArchived(null, new BatchArchivedEventArgs(batchName, successful, failed));
            }
        }

        /// <summary>
        /// Handler list for OnDocumentSent, the per-document counterpart of OnBatchSent.
        /// </summary>
        private static DocumentSentEventHandler onDocumentSent;

        public static event DocumentSentEventHandler OnDocumentSent
        {
            add
            {
                // Compare-and-swap subscribe loop for the document-sent list.
                DocumentSentEventHandler expected;
                DocumentSentEventHandler current = onDocumentSent;
                do
                {
                    expected = current;
                    DocumentSentEventHandler updated = (DocumentSentEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<DocumentSentEventHandler>(ref onDocumentSent, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                // Compare-and-swap unsubscribe loop for the document-sent list.
                DocumentSentEventHandler expected;
                DocumentSentEventHandler current = onDocumentSent;
                do
                {
                    expected = current;
                    DocumentSentEventHandler updated = (DocumentSentEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<DocumentSentEventHandler>(ref onDocumentSent, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Notifies subscribers about one document's send, naming its batch alongside the log type
        /// and message.
        /// </summary>
        public static void DocumentSent(DocumentSendData documentSendData, string batchName, LogMessageType type, string message)
        {
            if (onDocumentSent != null)
            {
                onDocumentSent(null, new DocumentSentEventArgs(documentSendData, batchName, type, message));
            }
        }

        /// <summary>
        /// Handler list for OnDocumentArchived notifications.
        /// </summary>
        private static DocumentArchivedEventHandler onDocumentArchived;

        public static event DocumentArchivedEventHandler OnDocumentArchived
        {
            add
            {
                // Compare-and-swap subscribe loop for the document-archived list.
                DocumentArchivedEventHandler expected;
                DocumentArchivedEventHandler current = onDocumentArchived;
                do
                {
                    expected = current;
                    DocumentArchivedEventHandler updated = (DocumentArchivedEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<DocumentArchivedEventHandler>(ref onDocumentArchived, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                // Compare-and-swap unsubscribe loop for the document-archived list.
                DocumentArchivedEventHandler expected;
                DocumentArchivedEventHandler current = onDocumentArchived;
                do
                {
                    expected = current;
                    DocumentArchivedEventHandler updated = (DocumentArchivedEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<DocumentArchivedEventHandler>(ref onDocumentArchived, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Reports where a single document was archived, with its batch, a log type and a message.
        /// </summary>
        public static void DocumentArchived(string batchName, string documentName, string archivePath, LogMessageType type, string message)
        {
            if (onDocumentArchived != null)
            {
                onDocumentArchived(null, new DocumentArchivedEventArgs(batchName, documentName, archivePath, type, message));
            }
        }

        /// <summary>
        /// Handler list for OnArchiveNotAvailable, which returns an answer like OnShowMessage.
        /// </summary>
        private static ArchiveNotAvailableEventHandler onArchiveNotAvailable;

        public static event ArchiveNotAvailableEventHandler OnArchiveNotAvailable
        {
            add
            {
                // Compare-and-swap subscribe loop for the archive-unavailable list.
                ArchiveNotAvailableEventHandler expected;
                ArchiveNotAvailableEventHandler current = onArchiveNotAvailable;
                do
                {
                    expected = current;
                    ArchiveNotAvailableEventHandler updated = (ArchiveNotAvailableEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<ArchiveNotAvailableEventHandler>(ref onArchiveNotAvailable, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                // Compare-and-swap unsubscribe loop for the archive-unavailable list.
                ArchiveNotAvailableEventHandler expected;
                ArchiveNotAvailableEventHandler current = onArchiveNotAvailable;
                do
                {
                    expected = current;
                    ArchiveNotAvailableEventHandler updated = (ArchiveNotAvailableEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<ArchiveNotAvailableEventHandler>(ref onArchiveNotAvailable, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Passes the parent control, archive location, isBatch flag and error text to the handlers
        /// and returns the DialogResult they leave in the args.
        /// </summary>
        public static DialogResult ArchiveNotAvailable(Control parent, string archiveLocation, bool isBatch, string errorMessage)
        {
            ArchiveNotAvailableEventArgs eventArgs = new ArchiveNotAvailableEventArgs(parent, archiveLocation, isBatch, errorMessage);
            if (onArchiveNotAvailable != null)
            {
                onArchiveNotAvailable(null, eventArgs);
            }

            return eventArgs.Result;
        }

        /// <summary>
        /// Handler list for OnFaxSendFailed notifications.
        /// </summary>
        private static FaxSendFailedEventHandler onFaxSendFailed;

        public static event FaxSendFailedEventHandler OnFaxSendFailed
        {
            add
            {
                // Compare-and-swap subscribe loop for the fax-failure list.
                FaxSendFailedEventHandler expected;
                FaxSendFailedEventHandler current = onFaxSendFailed;
                do
                {
                    expected = current;
                    FaxSendFailedEventHandler updated = (FaxSendFailedEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<FaxSendFailedEventHandler>(ref onFaxSendFailed, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                // Compare-and-swap unsubscribe loop for the fax-failure list.
                FaxSendFailedEventHandler expected;
                FaxSendFailedEventHandler current = onFaxSendFailed;
                do
                {
                    expected = current;
                    FaxSendFailedEventHandler updated = (FaxSendFailedEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<FaxSendFailedEventHandler>(ref onFaxSendFailed, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// One-way notice naming the batch and document whose send failed; there is no result to
        /// return.
        /// </summary>
        public static void FaxSendFailed(string batchName, string documentName, string message)
        {
            if (onFaxSendFailed != null)
            {
                onFaxSendFailed(null, new FaxSendFailedEventArgs(batchName, documentName, message));
            }
        }

        /// <summary>
        /// Handler list for OnApplyTemplateError notifications.
        /// </summary>
        private static ApplyTemplateErrorEventHandler onApplyTemplateError;

        public static event ApplyTemplateErrorEventHandler OnApplyTemplateError
        {
            add
            {
                // Compare-and-swap subscribe loop for the template-error list.
                ApplyTemplateErrorEventHandler expected;
                ApplyTemplateErrorEventHandler current = onApplyTemplateError;
                do
                {
                    expected = current;
                    ApplyTemplateErrorEventHandler updated = (ApplyTemplateErrorEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<ApplyTemplateErrorEventHandler>(ref onApplyTemplateError, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                // Compare-and-swap unsubscribe loop for the template-error list.
                ApplyTemplateErrorEventHandler expected;
                ApplyTemplateErrorEventHandler current = onApplyTemplateError;
                do
                {
                    expected = current;
                    ApplyTemplateErrorEventHandler updated = (ApplyTemplateErrorEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<ApplyTemplateErrorEventHandler>(ref onApplyTemplateError, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Reports which template failed on which document, along with the message.
        /// </summary>
        public static void ApplyTemplateError(string template, string document, string message)
        {
            if (onApplyTemplateError != null)
            {
                onApplyTemplateError(null, new ApplyTemplateErrorEventArgs(template, document, message));
            }
        }

        /// <summary>
        /// Handler list for OnBatchLoadFailed.
        /// </summary>
        private static BatchLoadFailEventHandler onBatchLoadFailed;

        public static event BatchLoadFailEventHandler OnBatchLoadFailed
        {
            add
            {
                // Compare-and-swap subscribe loop for the batch-load-failure list.
                BatchLoadFailEventHandler expected;
                BatchLoadFailEventHandler current = onBatchLoadFailed;
                do
                {
                    expected = current;
                    BatchLoadFailEventHandler updated = (BatchLoadFailEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<BatchLoadFailEventHandler>(ref onBatchLoadFailed, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                // Compare-and-swap unsubscribe loop for the batch-load-failure list.
                BatchLoadFailEventHandler expected;
                BatchLoadFailEventHandler current = onBatchLoadFailed;
                do
                {
                    expected = current;
                    BatchLoadFailEventHandler updated = (BatchLoadFailEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<BatchLoadFailEventHandler>(ref onBatchLoadFailed, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Unlike DocumentLoadFailed, no answer is read back; the args are built even without
        /// subscribers and then dropped.
        /// </summary>
        public static void BatchLoadFailed(string message)
        {
            BatchLoadFailEventArgs e = new BatchLoadFailEventArgs(message);
            if (onBatchLoadFailed != null)
            {
                onBatchLoadFailed(null, e);
            }
        }

        /// <summary>
        /// Handler list for OnNewMessage.
        /// </summary>
        private static NewMessageEventHandler onNewMessage;

        public static event NewMessageEventHandler OnNewMessage
        {
            add
            {
                // Compare-and-swap subscribe loop for the new-message list.
                NewMessageEventHandler expected;
                NewMessageEventHandler current = onNewMessage;
                do
                {
                    expected = current;
                    NewMessageEventHandler updated = (NewMessageEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<NewMessageEventHandler>(ref onNewMessage, updated, expected);
                }
                while (current != expected);
            }
            remove
            {
                // Compare-and-swap unsubscribe loop for the new-message list.
                NewMessageEventHandler expected;
                NewMessageEventHandler current = onNewMessage;
                do
                {
                    expected = current;
                    NewMessageEventHandler updated = (NewMessageEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<NewMessageEventHandler>(ref onNewMessage, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Forwards the caller's own args object rather than a copy, so anything a handler changes
        /// on it is visible to the caller afterwards.
        /// </summary>
        public static void NewMessage(GenericMessageEventArgs messageEventArgs)
        {
            if (onNewMessage != null)
            {
                onNewMessage(null, messageEventArgs);
            }
        }
    }
}
