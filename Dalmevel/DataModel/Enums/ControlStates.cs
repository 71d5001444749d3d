using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Enums
{    
    /// <summary>
    /// Represents the visual state of controls.
    /// This is used to enable and disable scannning, dragging and dropping.
    /// </summary>
    [ComVisible(false)]
    public enum ControlStates
    {
        /// <summary>
        /// Normal is 0, so an uninitialised state reads as Normal.
        /// </summary>
        Normal,
        Busy,
        Disabled,
        Error
    }
}
