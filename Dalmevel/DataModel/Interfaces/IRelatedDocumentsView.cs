using System;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Events;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents the related documents view
    /// </summary>
    public interface IRelatedDocumentsView
        : IBaseView        
    {
        /// <summary>
        /// Gets or sets a value indicating whether the refresh button is enabled.
        /// </summary>
        bool RefreshEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the view button is enabled.
        /// </summary>
        bool ViewEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the delete button is enabled.
        /// </summary>
        bool DeleteEnabled { get; set; }
        
        /// <summary>
        /// Raised when the view action is performed.
        /// </summary>
        event EventHandler<RelatedDocumentActionEventArgs> ViewDocument;

        /// <summary>
        /// Raised when the delete action is performed.
        /// </summary>
        event EventHandler<RelatedDocumentActionEventArgs> DeleteDocument;

        /// <summary>
        /// Raised when the refresh action is performed.
        /// </summary>
        event EventHandler RefreshDocuments;

        /// <summary>
        /// Sets the view with a related document collection.
        /// </summary>
        /// <param name="model">The related document collection.</param>
        void SetRelatedDocuments(RelatedDocumentCollection model);
    }
}
