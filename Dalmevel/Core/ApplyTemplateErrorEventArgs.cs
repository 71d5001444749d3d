/*
 * Error log message tied to one document, reporting a template that could not be applied; the
 * template and document names travel with the message.
 */
using System;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public class ApplyTemplateErrorEventArgs : MessageEventArgs
    {
        #region Fields
        private string _template;
        #endregion

        #region Properties
        public string Template
        {
            get
            {
                return _template;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Sets the owner type to Document after the base constructor has set Unknown. The batch
        /// name stays empty, so the message is not attributed to any batch.
        /// </summary>
        public ApplyTemplateErrorEventArgs(string template, string documentName, string message) : 
            base(LogMessageType.Error, message)
        {
            _template = template;
            _documentName = documentName;

            _batchName = String.Empty;

            _ownerType = LogMessageOwnerType.Document;
        }
        #endregion
    }
}
