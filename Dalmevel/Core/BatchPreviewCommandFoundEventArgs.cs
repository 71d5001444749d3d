/*
 * Plain event data holding the read-only Preview flag passed to its constructor; it is not a
 * MessageEventArgs, so it carries no log type or text.
 */
using System;

namespace Dalmevel.Core
{
    public class BatchPreviewCommandFoundEventArgs : EventArgs
    {
        private bool _preview;

        public bool Preview
        {
            get
            {
                return _preview;
            }
        }

        public BatchPreviewCommandFoundEventArgs(bool preview)
        {
            _preview = preview;
        }
    }
}
