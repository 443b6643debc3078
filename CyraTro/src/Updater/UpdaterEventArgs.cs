using System;

namespace CyraTro.Updater
{
    /// <summary>
    /// Result of an update check: an error message, or whether a newer version was found for
    /// "SW" (software) or "FW" (firmware).
    /// </summary>
    public class UpdaterEventArgs : EventArgs
    {
        public string Message;
        public bool IsNewVersion;
        public string UpdateType;

        public UpdaterEventArgs(string message)
        {
            Message = message;
        }

        public UpdaterEventArgs(bool isNewVersion, string updateType)
        {
            IsNewVersion = isNewVersion;
            UpdateType = updateType;
        }
    }
}
