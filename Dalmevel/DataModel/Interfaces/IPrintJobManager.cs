using Dalmevel.DataModel.Events;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents a print job manager.
    /// </summary>
    public interface IPrintJobManager
        : IMessageEvents
    {
        /// <summary>
        /// Loads the print job from the group file.
        /// </summary>
        /// <param name="groupFileName">Name of the group file.</param>
        /// <returns>The GroupFile referenced by the groupFileName</returns>
        Data.GroupFile LoadPrintJob(string groupFileName);

        /// <summary>
        /// Cleans up the files.
        /// </summary>
        /// <param name="groupFile">The group file.</param>
        void CleanupFiles(Data.GroupFile groupFile);
    }
}
