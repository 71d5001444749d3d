using System;
using System.Windows.Forms;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    /// <summary>
    /// Central hub of application-wide notifications. Every raise method passes null as the sender,
    /// so handlers cannot tell which caller raised the event. Raises run synchronously on the
    /// calling thread, and each handler runs before the method returns.
    /// </summary>
    public class StaticEvents
    {
        private static EventHandler onRestoreTheClient;

        public static event EventHandler OnRestoreTheClient
        {
            // Lock-free subscribe: take a snapshot of the delegate, build the combined list, and
            // publish it only if no other thread replaced the field in the meantime. Otherwise
            // retry with the newer value. Without the loop, two threads subscribing at once could
            // lose one handler.
            add
            {
                EventHandler handler;
                EventHandler handler2 = onRestoreTheClient;
                do
                {
                    handler = handler2;
                    EventHandler value2 = (EventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onRestoreTheClient, value2, handler);
                }
                while (handler2 != handler);
            }
            // Lock-free unsubscribe with the same compare-and-swap retry. Removing a handler that
            // was never added leaves the list unchanged. Removing the last handler sets the field
            // back to null.
            remove
            {
                EventHandler handler;
                EventHandler handler2 = onRestoreTheClient;
                do
                {
                    handler = handler2;
                    EventHandler value2 = (EventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onRestoreTheClient, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// The field is read twice, once for the null check and once for the call. A concurrent
        /// unsubscribe of the last handler between the two reads would make the call throw a null
        /// reference exception.
        /// </summary>
        public static void RestoreTheClient()
        {
            if (onRestoreTheClient != null)
            {
                onRestoreTheClient(null, new EventArgs());
            }
        }

        private static DocumentLoadFailEventHandler onDocumentLoadFailed;

        public static event DocumentLoadFailEventHandler OnDocumentLoadFailed
        {
            add
            {
                DocumentLoadFailEventHandler handler;
                DocumentLoadFailEventHandler handler2 = onDocumentLoadFailed;
                do
                {
                    handler = handler2;
                    DocumentLoadFailEventHandler value2 = (DocumentLoadFailEventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<DocumentLoadFailEventHandler>(ref onDocumentLoadFailed, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                DocumentLoadFailEventHandler handler;
                DocumentLoadFailEventHandler handler2 = onDocumentLoadFailed;
                do
                {
                    handler = handler2;
                    DocumentLoadFailEventHandler value2 = (DocumentLoadFailEventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<DocumentLoadFailEventHandler>(ref onDocumentLoadFailed, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// A handler reports the user's answer by setting e.Result, and with several handlers the
        /// last one to set it wins. With no subscriber, the caller gets whatever default the event
        /// args carry.
        /// </summary>
        public static DialogResult DocumentLoadFailed(string message, string question, bool hideYesNo)
        {
            DocumentLoadFailEventArgs e = new DocumentLoadFailEventArgs(message, question, hideYesNo);
            if (onDocumentLoadFailed != null)
            {
                onDocumentLoadFailed(null, e);
            }

            return e.Result;
        }

        private static AbortBatchQueryEventHandler onAbortBatchQuery;

        public static event AbortBatchQueryEventHandler OnAbortBatchQuery
        {
            add
            {
                AbortBatchQueryEventHandler handler;
                AbortBatchQueryEventHandler handler2 = onAbortBatchQuery;
                do
                {
                    handler = handler2;
                    AbortBatchQueryEventHandler value2 = (AbortBatchQueryEventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<AbortBatchQueryEventHandler>(ref onAbortBatchQuery, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                AbortBatchQueryEventHandler handler;
                AbortBatchQueryEventHandler handler2 = onAbortBatchQuery;
                do
                {
                    handler = handler2;
                    AbortBatchQueryEventHandler value2 = (AbortBatchQueryEventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<AbortBatchQueryEventHandler>(ref onAbortBatchQuery, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// Same request/response pattern: the returned DialogResult is whatever a subscriber wrote
        /// into the args. With no subscriber, no question is ever asked.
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

        private static ShowMessageEventHandler onShowMessage;

        public static event ShowMessageEventHandler OnShowMessage
        {
            add
            {
                ShowMessageEventHandler handler;
                ShowMessageEventHandler handler2 = onShowMessage;
                do
                {
                    handler = handler2;
                    ShowMessageEventHandler value2 = (ShowMessageEventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<ShowMessageEventHandler>(ref onShowMessage, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                ShowMessageEventHandler handler;
                ShowMessageEventHandler handler2 = onShowMessage;
                do
                {
                    handler = handler2;
                    ShowMessageEventHandler value2 = (ShowMessageEventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<ShowMessageEventHandler>(ref onShowMessage, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// Every message helper below funnels through here, so with no subscriber nothing is
        /// displayed. The caller then receives the default Result of the args, not the user's
        /// choice.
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
        /// The DialogResult is discarded, so this overload fits only for buttons that need no
        /// answer.
        /// </summary>
        public static void ShowInfoMessage(Control parent, string message)
        {
            ShowInfoMessage(parent, message, MessageBoxButtons.OK);
        }

        public static DialogResult ShowInfoMessage(Control parent, string message, MessageBoxButtons buttons)
        {
            return ShowMessage(parent, message, buttons, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Error messages use the Exclamation icon, not Error, so subscribers that switch on the
        /// icon should expect that value.
        /// </summary>
        public static void ShowErrorMessage(Control parent, string message)
        {
            ShowErrorMessage(parent, message, MessageBoxButtons.OK);
        }

        public static DialogResult ShowErrorMessage(Control parent, string message, MessageBoxButtons buttons)
        {
            return ShowMessage(parent, message, buttons, MessageBoxIcon.Exclamation);
        }

        public static DialogResult ShowQuestionMessage(Control parent, string message, MessageBoxButtons buttons)
        {
            return ShowMessage(parent, message, buttons, MessageBoxIcon.Question);
        }

        private static BatchSentEventHandler onBatchSent;

        public static event BatchSentEventHandler OnBatchSent
        {
            add
            {
                BatchSentEventHandler handler;
                BatchSentEventHandler handler2 = onBatchSent;
                do
                {
                    handler = handler2;
                    BatchSentEventHandler value2 = (BatchSentEventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<BatchSentEventHandler>(ref onBatchSent, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                BatchSentEventHandler handler;
                BatchSentEventHandler handler2 = onBatchSent;
                do
                {
                    handler = handler2;
                    BatchSentEventHandler value2 = (BatchSentEventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<BatchSentEventHandler>(ref onBatchSent, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// Fire-and-forget: nothing is returned to the sender. An exception thrown by a handler
        /// propagates back into the sending code.
        /// </summary>
        public static void BatchSent(BatchSendData batchSendData, LogMessageType type, string message)
        {
            if (onBatchSent != null)
            {
                onBatchSent(null, new BatchSentEventArgs(batchSendData, type, message));
            }
        }

        private static BatchArchivedEventHandler onBatchArchived;

        public static event BatchArchivedEventHandler OnBatchArchived
        {
            add
            {
                BatchArchivedEventHandler handler;
                BatchArchivedEventHandler handler2 = onBatchArchived;
                do
                {
                    handler = handler2;
                    BatchArchivedEventHandler value2 = (BatchArchivedEventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<BatchArchivedEventHandler>(ref onBatchArchived, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                BatchArchivedEventHandler handler;
                BatchArchivedEventHandler handler2 = onBatchArchived;
                do
                {
                    handler = handler2;
                    BatchArchivedEventHandler value2 = (BatchArchivedEventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<BatchArchivedEventHandler>(ref onBatchArchived, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// The successful and failed counts are passed through unchanged. No check here ties them
        /// to any batch size.
        /// </summary>
        public static void BatchArchived(string batchName, int successful, int failed)
        {
            if (onBatchArchived != null)
            {
                onBatchArchived(null, new BatchArchivedEventArgs(batchName, successful, failed));
            }
        }

        private static DocumentSentEventHandler onDocumentSent;

        public static event DocumentSentEventHandler OnDocumentSent
        {
            add
            {
                DocumentSentEventHandler handler;
                DocumentSentEventHandler handler2 = onDocumentSent;
                do
                {
                    handler = handler2;
                    DocumentSentEventHandler value2 = (DocumentSentEventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<DocumentSentEventHandler>(ref onDocumentSent, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                DocumentSentEventHandler handler;
                DocumentSentEventHandler handler2 = onDocumentSent;
                do
                {
                    handler = handler2;
                    DocumentSentEventHandler value2 = (DocumentSentEventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<DocumentSentEventHandler>(ref onDocumentSent, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        public static void DocumentSent(DocumentSendData documentSendData, string batchName, LogMessageType type, string message)
        {
            if (onDocumentSent != null)
            {
                onDocumentSent(null, new DocumentSentEventArgs(documentSendData, batchName, type, message));
            }
        }

        private static DocumentArchivedEventHandler onDocumentArchived;

        public static event DocumentArchivedEventHandler OnDocumentArchived
        {
            add
            {
                DocumentArchivedEventHandler handler;
                DocumentArchivedEventHandler handler2 = onDocumentArchived;
                do
                {
                    handler = handler2;
                    DocumentArchivedEventHandler value2 = (DocumentArchivedEventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<DocumentArchivedEventHandler>(ref onDocumentArchived, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                DocumentArchivedEventHandler handler;
                DocumentArchivedEventHandler handler2 = onDocumentArchived;
                do
                {
                    handler = handler2;
                    DocumentArchivedEventHandler value2 = (DocumentArchivedEventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<DocumentArchivedEventHandler>(ref onDocumentArchived, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        public static void DocumentArchived(string batchName, string documentName, string archivePath, LogMessageType type, string message)
        {
            if (onDocumentArchived != null)
            {
                onDocumentArchived(null, new DocumentArchivedEventArgs(batchName, documentName, archivePath, type, message));
            }
        }

        private static ArchiveNotAvailableEventHandler onArchiveNotAvailable;

        public static event ArchiveNotAvailableEventHandler OnArchiveNotAvailable
        {
            add
            {
                ArchiveNotAvailableEventHandler handler;
                ArchiveNotAvailableEventHandler handler2 = onArchiveNotAvailable;
                do
                {
                    handler = handler2;
                    ArchiveNotAvailableEventHandler value2 = (ArchiveNotAvailableEventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<ArchiveNotAvailableEventHandler>(ref onArchiveNotAvailable, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                ArchiveNotAvailableEventHandler handler;
                ArchiveNotAvailableEventHandler handler2 = onArchiveNotAvailable;
                do
                {
                    handler = handler2;
                    ArchiveNotAvailableEventHandler value2 = (ArchiveNotAvailableEventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<ArchiveNotAvailableEventHandler>(ref onArchiveNotAvailable, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// Like the other queries, the subscriber writes its decision into eventArgs.Result. The
        /// parent control is passed along so the subscriber can own any dialog it shows.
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

        private static FaxSendFailedEventHandler onFaxSendFailed;

        public static event FaxSendFailedEventHandler OnFaxSendFailed
        {
            add
            {
                FaxSendFailedEventHandler handler;
                FaxSendFailedEventHandler handler2 = onFaxSendFailed;
                do
                {
                    handler = handler2;
                    FaxSendFailedEventHandler value2 = (FaxSendFailedEventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<FaxSendFailedEventHandler>(ref onFaxSendFailed, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                FaxSendFailedEventHandler handler;
                FaxSendFailedEventHandler handler2 = onFaxSendFailed;
                do
                {
                    handler = handler2;
                    FaxSendFailedEventHandler value2 = (FaxSendFailedEventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<FaxSendFailedEventHandler>(ref onFaxSendFailed, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        public static void FaxSendFailed(string batchName, string documentName, string message)
        {
            if (onFaxSendFailed != null)
            {
                onFaxSendFailed(null, new FaxSendFailedEventArgs(batchName, documentName, message));
            }
        }

        private static ApplyTemplateErrorEventHandler onApplyTemplateError;

        public static event ApplyTemplateErrorEventHandler OnApplyTemplateError
        {
            add
            {
                ApplyTemplateErrorEventHandler handler;
                ApplyTemplateErrorEventHandler handler2 = onApplyTemplateError;
                do
                {
                    handler = handler2;
                    ApplyTemplateErrorEventHandler value2 = (ApplyTemplateErrorEventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<ApplyTemplateErrorEventHandler>(ref onApplyTemplateError, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                ApplyTemplateErrorEventHandler handler;
                ApplyTemplateErrorEventHandler handler2 = onApplyTemplateError;
                do
                {
                    handler = handler2;
                    ApplyTemplateErrorEventHandler value2 = (ApplyTemplateErrorEventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<ApplyTemplateErrorEventHandler>(ref onApplyTemplateError, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        public static void ApplyTemplateError(string template, string document, string message)
        {
            if (onApplyTemplateError != null)
            {
                onApplyTemplateError(null, new ApplyTemplateErrorEventArgs(template, document, message));
            }
        }

        private static BatchLoadFailEventHandler onBatchLoadFailed;

        public static event BatchLoadFailEventHandler OnBatchLoadFailed
        {
            add
            {
                BatchLoadFailEventHandler handler;
                BatchLoadFailEventHandler handler2 = onBatchLoadFailed;
                do
                {
                    handler = handler2;
                    BatchLoadFailEventHandler value2 = (BatchLoadFailEventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<BatchLoadFailEventHandler>(ref onBatchLoadFailed, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                BatchLoadFailEventHandler handler;
                BatchLoadFailEventHandler handler2 = onBatchLoadFailed;
                do
                {
                    handler = handler2;
                    BatchLoadFailEventHandler value2 = (BatchLoadFailEventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<BatchLoadFailEventHandler>(ref onBatchLoadFailed, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// The args object is built even when no one is subscribed. Unlike DocumentLoadFailed, no
        /// result is read back.
        /// </summary>
        public static void BatchLoadFailed(string message)
        {
            BatchLoadFailEventArgs e = new BatchLoadFailEventArgs(message);
            if (onBatchLoadFailed != null)
            {
                onBatchLoadFailed(null, e);
            }
        }

        private static NewMessageEventHandler onNewMessage;

        public static event NewMessageEventHandler OnNewMessage
        {
            add
            {
                NewMessageEventHandler handler;
                NewMessageEventHandler handler2 = onNewMessage;
                do
                {
                    handler = handler2;
                    NewMessageEventHandler value2 = (NewMessageEventHandler)Delegate.Combine(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<NewMessageEventHandler>(ref onNewMessage, value2, handler);
                }
                while (handler2 != handler);
            }
            remove
            {
                NewMessageEventHandler handler;
                NewMessageEventHandler handler2 = onNewMessage;
                do
                {
                    handler = handler2;
                    NewMessageEventHandler value2 = (NewMessageEventHandler)Delegate.Remove(handler, value);
                    handler2 = System.Threading.Interlocked.CompareExchange<NewMessageEventHandler>(ref onNewMessage, value2, handler);
                }
                while (handler2 != handler);
            }
        }

        /// <summary>
        /// The caller builds the args itself, so the same instance reaches every handler, and one
        /// handler can see changes made by another.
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
