/*
 * Declares the event handler signatures for document, page, section, tag, accessory and log
 * events. Each handler takes the sender and one argument object. Close-accessory, close-log and
 * delete-page handlers pass plain EventArgs, so they carry no data. Both deletion handlers reuse
 * the document-selected argument type.
 */
using System;
using System.Runtime.InteropServices;
using Dalmevel.Entities;

namespace Dalmevel.Core
{
    /// <summary>
    /// Every delegate here is marked ComVisible(false), so COM clients do not see it whatever the
    /// assembly's default is.
    /// </summary>
    [ComVisible(false)]
    public delegate void AccessoryAddedHandler( object sender, EventAccessory e );

    [ComVisible(false)]
    public delegate void ChangedSelectedDocumentHandler( object sender, EventDocumentSelected e );

    [ComVisible(false)]
    public delegate void ChangedSelectedPageHandler( object sender, EventPageSelected e );

    [ComVisible(false)]
    public delegate void ClearTagsHandler( object sender, EventClearTagsEventArgs e );

    [ComVisible(false)]
    public delegate void CloseAccessoryHandler( object sender, EventArgs e );

    [ComVisible(false)]
    public delegate void CloseLogHandler( object sender, EventArgs e );

    [ComVisible(false)]
    public delegate void DeletePageHandler( object sender, EventArgs e );

    /// <summary>
    /// This shares its argument type with the document-selected handler, so a subscriber gets the
    /// same data shape for both events.
    /// </summary>
    [ComVisible(false)]
    public delegate void DeletedDocumentHandler( object sender, EventDocumentSelected e );

    [ComVisible(false)]
    public delegate void DeletedSectionHandler( object sender, EventDocumentSelected e );

    [ComVisible(false)]
    public delegate void DocumentAddedEventHandler( object sender, EventDocAdded e );

    [ComVisible(false)]
    public delegate void DocumentChangedHandler( object sender, EventDocumentChanged e );
}
