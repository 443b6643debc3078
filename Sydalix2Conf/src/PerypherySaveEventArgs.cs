using System;
namespace Sydalix2Conf {
    /// <summary>
    /// Event data carrying the kind of save operation in a free-form string; the shown code sets no
    /// values.
    /// </summary>
    public class PerypherySaveEventArgs : EventArgs {
        public PerypherySaveEventArgs() {
        }
        public string TypeOfOperation;
    }
}
