namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// A command reports through Exist whether its tag was found; Reset clears that before a new
    /// text is processed.
    /// </summary>
    public interface IEmbeddedCommand
    {
        /// <summary>
        /// Process the passed line.
        /// </summary>
        bool ProcessLine(string line, bool fromCrystalReports);
        /// <summary>
        /// Resets the exist property which is used to identify whether the given command is to be processed i.e. whether the embedded command is present in the text or not
        /// </summary>
        void Reset();

        /// <summary>
        /// The embedded command tag
        /// </summary>
        string CommandStart { get; }
        /// <summary>
        /// Name of the embedded command
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Value set to the embedded command.
        /// </summary>
        object Value { get; }
        /// <summary>
        /// The embedded command exists in the text
        /// </summary>
        bool Exist { get; }

        /// <summary>
        /// How the value needs to be logged
        /// </summary>
        string ValueForLog { get; }
    }
}
