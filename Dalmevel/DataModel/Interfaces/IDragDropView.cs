using System;
using Dalmevel.DataModel.Events;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents the drag and drop control. 
    /// </summary>
    public interface IDragDropView : IBaseView    
    {
        /// <summary>
        /// Raised when the scan button is clicked.
        /// </summary>
        event EventHandler<EventArgs> Scan;

        /// <summary>
        /// Raised when a file is dropped.
        /// </summary>
        event EventHandler<DragDropEventArgs> Drop;

        /// <summary>
        /// Raised when a drag drop operation is in operation to request that
        /// the sender indicates whether the drop is allowed.
        /// </summary>
        event EventHandler<DragDropEventArgs> DropAllowed;

        /// <summary>
        /// Raised when the log level is changed.
        /// </summary>
        event EventHandler<LogLevelChangedEventArgs> LogLevelChanged;

        /// <summary>
        /// Raised when help is requested.
        /// </summary>
        event EventHandler<EventArgs> HelpRequested;

        /// <summary>
        /// Raised when the about box is requested.
        /// </summary>
        event EventHandler<EventArgs> AboutBoxRequested;

        /// <summary>
        /// Determines if the scan button is enabled.
        /// </summary>
        bool ScanEnabled { get; set; }

        /// <summary>
        /// Determines if drag and drop is enabled.
        /// </summary>
        bool DragDropEnabled { get; set; }

        /// <summary>
        /// Determines if the browse option is enabled.
        /// </summary>
        bool BrowseEnabled { get; set; }

        /// <summary>
        /// Determines if the paste option is enabled.
        /// </summary>
        bool PasteEnabled { get; set; }

        /// <summary>
        /// Shows help.
        /// </summary>
        void ShowHelp();

        /// <summary>
        /// Shows the about box.
        /// </summary>
        void ShowAboutBox();
    }
}
