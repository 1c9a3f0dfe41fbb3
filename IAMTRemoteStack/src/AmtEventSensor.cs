/*
 * Wraps one sensor's attribute record in read-only properties that pass its fields straight
 * through. Two of them, EntityStr and EventSensorTypeStr, also turn the raw code into text through
 * AmtEventData lookups on each read. No value is copied or cached apart from the wrapped record
 * itself.
 */
using System;

namespace IAMTRemoteStack
{
    public class AmtEventSensor
    {
        private SensorAttributesType sensor;

        public bool AssertionEvent { get { return sensor.AssertionEvent; } }
        public bool DeassertionEvent { get { return sensor.DeassertionEvent; } }
        public byte DeviceAddress { get { return sensor.DeviceAddress; } }
        public byte Entity { get { return sensor.Entity; } }
        /// <summary>
        /// An entity byte of 0xFF gets its own resource text, and a code above 52 gets the lookup's
        /// fallback text instead of a table entry.
        /// </summary>
        public string EntityStr { get { return AmtEventData.GetEntityTypeStr(sensor.Entity); } }
		public byte EntityInstance {get { return sensor.EntityInstance; } }
        public byte EventOffset { get { return sensor.EventOffset; } }
        public byte EventSensorType { get { return sensor.EventSensorType; } }
        public string EventSensorTypeStr { get { return AmtEventData.GetEventSensorTypeStr(sensor.EventSensorType); } }

        public byte EventSeverity { get { return sensor.EventSeverity; } }
        public byte EventSourceType { get { return sensor.EventSourceType; } }
        public byte EventType { get { return sensor.EventType; } }
        public byte Index { get { return sensor.Index; } }
        public bool IsLegacySensor { get { return sensor.IsLegacySensor; } }

        public byte SensorNumber { get { return sensor.SensorNumber; } }

        public AmtEventSensor(SensorAttributesType sensor)
        {
            this.sensor = sensor;
        }

    }
}
