/*
 * Base for recurring replication work: the overridden OnDoWork forwards each run to OnReplicate,
 * which does nothing here and is overridden by subclasses.
 */
using System.Diagnostics;

namespace ZALLAFEN.WebApp.ClientManager.Replication {
    public class ReplicationBase : RecurringWorkItem {
        private EventLog _eventLog;

        public ReplicationBase() {
        }

        public ReplicationBase(EventLog eventLog) {
            _eventLog = eventLog;
        }

        protected override void OnDoWork() {
            OnReplicate();
        }
        /// <summary>
        /// The logging helpers write to the event log passed to the constructor and do nothing when
        /// the parameterless constructor was used.
        /// </summary>
        protected void LogInformation(string eventDetails) {
            if (_eventLog != null)
                _eventLog.WriteEntry(eventDetails, EventLogEntryType.Information);
        }

        protected void LogWarning(string eventDetails) {
            if (_eventLog != null)
                _eventLog.WriteEntry(eventDetails, EventLogEntryType.Warning);
        }

        protected void LogError(string eventDetails) {
            if (_eventLog != null)
                _eventLog.WriteEntry(eventDetails, EventLogEntryType.Error);
        }

        protected virtual void OnReplicate() { }
    }
}
