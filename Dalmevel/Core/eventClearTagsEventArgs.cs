using System.Collections.Generic;
using System.Runtime.InteropServices;
using System;

namespace Dalmevel.Core
{
	/// <summary>
	/// Provides data for the clear tags event.
	/// </summary>
    [ComVisible(false)]
    public class EventClearTagsEventArgs : EventArgs
    {
        #region Private Fields

        private List<string> nodes = new List<string>();

        #endregion

        #region Constructor

        public EventClearTagsEventArgs(List<string> list)
        {
            // The list is shared with the sender, not copied; it must not be read after the
            // handler returns because the sender clears it.
            nodes = list;
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Names of the nodes whose tags were cleared.
        /// </summary>
        public List<string> NodesNames
        {
            get { return nodes; }
        }

        #endregion
    }
}
