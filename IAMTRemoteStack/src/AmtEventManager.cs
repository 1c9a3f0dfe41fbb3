/*
 * Reads a system's event log through EventManagerService and caches it as AmtEvent objects.
 * GetEventLog reads pages until the device reports none left, then keeps the result. ClearCache
 * and ClearLog drop the cache, so the next call reads again.
 */
using System;
using System.Collections.Generic;

namespace IAMTRemoteStack
{
    /// <summary>
    /// The event log of a system: read page by page and kept until refreshed, frozen or cleared.
    /// </summary>
    public class AmtEventManager
    {
        private EventManagerService service;
        private AmtEvent[] EventLogCache;

        public AmtEventManager(AmtSystem system)
        {
            service = new EventManagerService();
            system.InitService(service);
        }

        public void ClearCache()
        {
            EventLogCache = null;
        }

        public AmtEvent[] GetEventLog(bool refresh)
        {
            // The cached array itself is returned, not a copy.
            if (EventLogCache != null && !refresh) return EventLogCache;
            List<AmtEvent> events = new List<AmtEvent>();
            uint remaining;
            do
            {
                EventLogRecordType[] records;
                // Each page starts at the number of records collected so far: 0, then 20 after a
                // page of 20.
                AmtCallStatus status = (AmtCallStatus)service.GetEventLogRecords((uint)events.Count, out remaining, out records);
                // A failed call throws and leaves any earlier cache in place.
                if (status != AmtCallStatus.Success) throw new InvalidOperationException(status.ToString());
                // An empty page ends the loop even when remaining is still above zero.
                if (records == null || records.Length == 0) break;
                foreach (EventLogRecordType record in records) events.Add(new AmtEvent(record));
            } while (remaining > 0);
            EventLogCache = events.ToArray();
            return EventLogCache;
        }

        public AmtCallStatus FreezeEventLog(bool freeze)
        {
            return (AmtCallStatus)service.FreezeEventLog(freeze);
        }

        public AmtCallStatus ClearLog()
        {
            // The cache is dropped before the call, even if the clear fails.
            EventLogCache = null;
            return (AmtCallStatus)service.ClearEventLog();
        }
    }
}
