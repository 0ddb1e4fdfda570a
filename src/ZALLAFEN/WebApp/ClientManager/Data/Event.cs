/*
 * Plain data record for a logged event: its id, a synced flag, the time it was recorded, a source,
 * an event id, a level and a description.
 */
using System;

namespace ZALLAFEN.WebApp.ClientManager.Data {
    public class Event {
        public int Id { get; set; }

        public bool Synced { get; set; }

        public DateTime Recorded { get; set; }

        public string Source { get; set; }

        public int EventId { get; set; }

        public LogLevels Level { get; set; }

        public string Description { get; set; }
    }
}
