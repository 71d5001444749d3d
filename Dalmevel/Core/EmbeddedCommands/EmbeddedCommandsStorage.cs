/*
 * Holds embedded commands keyed by Name and passes each text line to them. Callers add or replace
 * commands, feed lines through ProcessLine, read commands back through the indexer, and call
 * ResetItems to make every command clear its value.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Занимается хранением встроенных команд заваривания и реализует доступ к ним
    /// </summary>
    public class EmbeddedCommandsStorage
    {
        #region Fields
        private Dictionary<string, IEmbeddedCommand> commandsTable = new Dictionary<string, IEmbeddedCommand>();
        private List<string> arrayOfName = new List<string>();
        #endregion

        #region Methods
        /// <summary>
        /// A second command whose Name already exists is ignored; Replace swaps it instead.
        /// </summary>
        public void Add(IEmbeddedCommand newCommand)
        {
            if (!commandsTable.ContainsKey(newCommand.Name))
            {
                commandsTable.Add(newCommand.Name, newCommand);
                arrayOfName.Add(newCommand.Name);
            }
        }

        /// <summary>
        /// Overwrites the command stored under the same Name, or adds the command when none exists.
        /// </summary>
        public void Replace(IEmbeddedCommand newCommand)
        {
            if (commandsTable.ContainsKey(newCommand.Name))
            {
                commandsTable[newCommand.Name] = newCommand;
            }
            else
            {
                Add(newCommand);
            }
        }

        /// <summary>
        /// Stops at the first command whose ProcessLine returns true, so each line reaches at most
        /// one command. Which command is tried first follows Dictionary enumeration order, which is
        /// not guaranteed.
        /// </summary>
        public void ProcessLine(string line, bool fromCrystalReports)
        {
            bool parsed;
            foreach (var cmd in commandsTable)
            {
                parsed = cmd.Value.ProcessLine(line, fromCrystalReports);
                if (parsed == true)
                    break;
            }
        }

        public void ResetItems()
        {
            foreach (var cmd in commandsTable)
            {
                cmd.Value.Reset();
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns null rather than throwing for an unknown name.
        /// </summary>
        public IEmbeddedCommand this[string name]
        {
            get
            {
                if (commandsTable.ContainsKey(name))
                {
                    return commandsTable[name];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Builds a new array on each call, so changing it does not affect the storage.
        /// </summary>
        public string[] Keys
        {
            get
            {
                List<string> keysArr = new List<string>();
                foreach (var key in commandsTable.Keys)
                {
                    keysArr.Add(key);
                }
                return keysArr.ToArray();
            }
        }
        #endregion
    }
}
