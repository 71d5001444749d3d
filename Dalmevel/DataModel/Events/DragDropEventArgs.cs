using System;
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Events
{
    /// <summary>
    /// A data object dragged or dropped onto a view; a handler of DropAllowed sets Allowed.
    /// </summary>
    public class DragDropEventArgs : EventArgs
    {
        public DataObject Data { get; private set; }
        public bool Allowed { get; set; }

        public DragDropEventArgs(DataObject data)
        {
            this.Data = data;
        }
    }
}
