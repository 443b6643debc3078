using System;

namespace CyraTro.Core
{
    /// <summary>
    /// What a device operation reports: its event type, the data map it loaded and the progress
    /// of a firmware update.
    /// </summary>
    public class JalvariaEventArgs : EventArgs
    {
        public EventTypes EventType;
        public DataMapObject m_map;
        public ProgressReportClass ProgressReport = new ProgressReportClass();
    }
}
