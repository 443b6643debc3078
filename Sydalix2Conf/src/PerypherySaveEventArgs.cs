using System;
namespace Sydalix2Conf {
    /// <summary>
    /// Event data carrying the kind of save operation: "ADD", "REMOVE", "BLOCK" or "UNBLOCK".
    /// </summary>
    public class PerypherySaveEventArgs : EventArgs {
        public PerypherySaveEventArgs() {
        }
        public string TypeOfOperation;
    }
}
