/*
 * Wraps one event-log record and exposes its raw bytes next to display text for them. Each text
 * property calls an AmtEventData lookup on every read, so it shows whatever those tables hold at
 * that moment. TimeStamp is the only value worked out once, in the constructor, and it stays a
 * public settable field.
 */
using System;

namespace IAMTRemoteStack
{
    [Serializable()]
    public class AmtEvent
    {
        EventLogRecordType evt;

        public byte DeviceAddress { get { return evt.DeviceAddress; } }
        public System.DateTime TimeStamp = System.DateTime.MinValue;
        public string EventSeverityStr { get { return AmtEventData.GetEventSeverityString(this.evt.EventSeverity); } }
        public byte EventSeverity { get { return evt.EventSeverity; } }
        public string EntityTypeStr { get { return AmtEventData.GetEntityTypeStr(this.evt.Entity); } }
        public string EventSensorTypeStr { get { return AmtEventData.GetEventSensorTypeStr(this.evt.EventSensorType); } }
        public string EventTypesStr { get { return AmtEventData.GetEventTypeStr(this.evt.EventType); } }
        /// <summary>
        /// Can be null, because GetEventOffsetStr returns null for event types or offsets that have
        /// no table entry.
        /// </summary>
        public string EventOffsetStr { get { return AmtEventData.GetEventOffsetStr(this.evt.EventType, this.evt.EventOffset); } }
        public string EventSourceStr { get { return AmtEventData.GetEventTrapSourceStr(this.evt.EventSourceType); } }
        public byte SensorDevice { get { return this.evt.SensorNumber; } }
        public string EventDetailStr { get { return AmtEventData.GetEventDetailStr(this.evt.EventSensorType, this.evt.EventOffset, this.evt.EventData); } }
        /// <summary>
        /// Writes every event data byte as two uppercase hex digits after "0x", so bytes 0x0F, 0xA0
        /// give "0x0FA0" and an empty array gives just "0x".
        /// </summary>
        public string EventDataStr
        {
            get
            {
                string str = "0x";
                foreach (byte b in this.evt.EventData) { str += b.ToString("X2"); }
                return str;
            }
        }

        public AmtEvent(EventLogRecordType evt)
        {
            this.evt = evt;
            // Treats the record time as whole seconds counted from 1 January 1970.
            // For example, 0 seconds gives 1 January 1970.
            TimeStamp = new DateTime(1970, 1, 1).AddSeconds(evt.TimeStamp);
        }
    }
}
