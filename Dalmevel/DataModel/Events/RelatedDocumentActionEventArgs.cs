/*
 * Event data naming the related document that a view or delete action targets. The constructor
 * sets it, and only the class itself can change it afterwards.
 */
using System;
using System.Runtime.InteropServices;
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Events
{
    [ComVisible(false)]
    public class RelatedDocumentActionEventArgs
        : EventArgs
    {
        public RelatedDocument DocumentToProcess
        {
            get;
            private set;
        }

        public RelatedDocumentActionEventArgs(RelatedDocument documentToProcess)
        {
            this.DocumentToProcess = documentToProcess;
        }
    }
}
