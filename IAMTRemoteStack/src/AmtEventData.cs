/*
 * Turns raw event-log codes into display text. Most lookups index a static table with the code and
 * return a fallback resource string when the index falls outside it; three of them first answer
 * 0xFF with a resource of its own. GetEventOffsets picks an offset-name table by event type and
 * GetEventOffsetStr indexes into it, while GetEventDetailStr decodes the event data bytes for
 * three sensor types. The static tables are filled when the class is first used, but the offset
 * arrays are built anew on every call.
 */
using System;
using IAMTRemoteStack.Properties;

namespace IAMTRemoteStack
{
    public class AmtEventData
    {
        #region Tables
        /// <summary>
        /// Event type codes 0x0 to 0xD. GetEventOffsets compares the record's event-type byte
        /// against these values to choose an offset table, and Unspecified has no table there.
        /// </summary>
        public enum EventTypesEnum
        {
            Unspecified = 0x0,
            Threshold = 0x1,
            Discrete_usage = 0x2,
            Discrete_state = 0x3,
            Discrete_predictive_failure = 0x4,
            Discrete_limit_exceeded = 0x5,
            Discrete_performance_met = 0x6,
            Discrete_severity = 0x7,
            Discrete_device_presense = 0x8,
            Discrete_device_enable = 0x9,
            Discrete_availability = 0xA,
            Discrete_redundancy = 0xB,
            Discrete_acpi_power = 0xC,
            Sensor_specific = 0xD
        };

        /// <summary>
        /// Firmware error texts for sensor type 0xF with offset 0, indexed by event data byte 1.
        /// The valid indices run from 0 to 13.
        /// </summary>
        private static string[] SystemFirmwareError = new string[]{"Unspecified.",
				"No system memory is physically installed in the system.",
				"No usable system memory, all installed memory has experienced an unrecoverable failure.",
				"Unrecoverable hard-disk/ATAPI/IDE device failure.",
				"Unrecoverable system-board failure.",
				"Unrecoverable diskette subsystem failure.",
				"Unrecoverable hard-disk controller failure.",
				"Unrecoverable PS/2 or USB keyboard failure.",
				"Removable boot media not found",
				"Unrecoverable video controller failure",
				"No video device detected",
				"Firmware (BIOS) ROM corruption detected",
				"CPU voltage mismatch (processors that share same supply have mismatched voltage requirements)",
				"CPU speed matching failure"
		} ;

        /// <summary>
        /// Firmware progress texts for sensor type 0xF with any nonzero offset, indexed by event
        /// data byte 1. There are 26 entries, so the valid indices run from 0 to 25.
        /// </summary>
        private static string[] m_SystemFirmwareProgress = new string[]{"Unspecified.",
															"Memory initialization.",
															"Hard-disk initialization",
															"Secondary processor(s) initialization",
															"User authentication",
															 "User-initiated system setup",
															"USB resource configuration",
															"PCI resource configuration",
															"Option ROM initialization",
															"Video initialization",
															"Cache initialization",
															"SM Bus initialization",
															"Keyboard controller initialization",
															"Embedded controller/management controller initialization",
															 "Docking station attachment",
															"Enabling docking station",
															"Docking station ejection",
															"Disabling docking station",
															"Calling operating system wake-up vector",
															"Starting operating system boot process",
															"Baseboard or motherboard initialization",
															"reserved",
															"Floppy initialization",
															"Keyboard test",
															 "Pointing device test",
															"Primary processor initialization"
																								 };

        /// <summary>
        /// Picks a decoder by sensor type and reads the event data bytes to build a sentence. Any
        /// case it does not recognise ends at the shared "Unknown Event Type" return.
        /// </summary>
        public static string GetEventDetailStr(byte eventSensorType, byte eventOffset, byte[] eventDataField)
        {
            if (eventSensorType == 0xF)
            {
                // The catch covers both a data byte past the end of the table and data shorter
                // than two bytes, because both raise IndexOutOfRangeException. Either one falls
                // through to "Unknown Event Type".
                try
                {
                    // For example, offset 0 with data byte 1 equal to 3 returns "Unrecoverable
                    // hard-disk/ATAPI/IDE device failure." Offset 2 with byte 1 equal to 1 uses
                    // the progress table and returns "Memory initialization."
                    if (eventOffset == 0) return SystemFirmwareError[eventDataField[1]];
                    return m_SystemFirmwareProgress[eventDataField[1]];
                }
                catch (System.IndexOutOfRangeException) { }
            }
            else if (eventSensorType == 0x12)
            {
                // A first byte of 0xAA marks this layout: bytes 1 to 4 hold the agent id, bytes 5
                // and 6 the sequence, and byte 7 the new state. The data therefore needs at least
                // eight bytes, and this branch has no catch around the copies.
                if (eventDataField[0] == 0xAA)
                {
                    byte[] agentid = new byte[4];
                    byte[] sequence = new byte[2];
                    Array.Copy(eventDataField, 1, agentid, 0, 4);
                    Array.Copy(eventDataField, 5, sequence, 0, 2);
                    return "Agent " + Utils.BytesToHex(agentid) + "-" + Utils.BytesToHex(sequence) + "-... changed to " + AmtWatchdog.TransitionStateToString(eventDataField[7]);
                }
            }
            else if (eventSensorType == 0x5)
            {
                // Only offset 0 gets a text for sensor type 0x5. Every other offset falls through.
                if (eventOffset == 0x00) return "Case intrusion";
            }

            // Reached by unknown sensor types, by a 0x12 record whose first byte is not 0xAA, by a
            // 0x5 record with a nonzero offset, and by a 0xF record whose index failed.
            return "Unknown Event Type";
        }

        /// <summary>
        /// Names for event type codes 0 to 13, indexed directly by the code in GetEventTypeStr.
        /// </summary>
        public static string[] EventTypes = new string[] {
			Resources.EventManager_EvtType_0,
			Resources.EventManager_EvtType_1,
			Resources.EventManager_EvtType_2,
			Resources.EventManager_EvtType_3,
			Resources.EventManager_EvtType_4,
			Resources.EventManager_EvtType_5,
			Resources.EventManager_EvtType_6,
			Resources.EventManager_EvtType_7,
			Resources.EventManager_EvtType_8,
			Resources.EventManager_EvtType_9,
			Resources.EventManager_EvtType_10,
			Resources.EventManager_EvtType_11,
			Resources.EventManager_EvtType_12,
			Resources.EventManager_EvtType_13
		};

        /// <summary>
        /// Names for sensor types 0 to 41. GetEventSensorTypeStr checks 0xFF before it indexes this
        /// table.
        /// </summary>
        public static string[] EventSensorTypes = new string[] {
			Resources.EventManager_ESensorType_0,
			Resources.EventManager_ESensorType_1,
			Resources.EventManager_ESensorType_2,
			Resources.EventManager_ESensorType_3,
			Resources.EventManager_ESensorType_4,
			Resources.EventManager_ESensorType_5,
			Resources.EventManager_ESensorType_6,
			Resources.EventManager_ESensorType_7,
			Resources.EventManager_ESensorType_8,
			Resources.EventManager_ESensorType_9,
			Resources.EventManager_ESensorType_10,
			Resources.EventManager_ESensorType_11,
			Resources.EventManager_ESensorType_12,
			Resources.EventManager_ESensorType_13,
			Resources.EventManager_ESensorType_14,
			Resources.EventManager_ESensorType_15,
			Resources.EventManager_ESensorType_16,
			Resources.EventManager_ESensorType_17,
			Resources.EventManager_ESensorType_18,
			Resources.EventManager_ESensorType_19,
			Resources.EventManager_ESensorType_20,
			Resources.EventManager_ESensorType_21,
			Resources.EventManager_ESensorType_22,
			Resources.EventManager_ESensorType_23,
			Resources.EventManager_ESensorType_24,
			Resources.EventManager_ESensorType_25,
			Resources.EventManager_ESensorType_26,
			Resources.EventManager_ESensorType_27,
			Resources.EventManager_ESensorType_28,
			Resources.EventManager_ESensorType_29,
			Resources.EventManager_ESensorType_30,
			Resources.EventManager_ESensorType_31,
			Resources.EventManager_ESensorType_32,
			Resources.EventManager_ESensorType_33,
			Resources.EventManager_ESensorType_34,
			Resources.EventManager_ESensorType_35,
			Resources.EventManager_ESensorType_36,
			Resources.EventManager_ESensorType_37,
			Resources.EventManager_ESensorType_38,
			Resources.EventManager_ESensorType_39,
			Resources.EventManager_ESensorType_40,
			Resources.EventManager_ESensorType_41,
		};

        /// <summary>
        /// Names for entity codes 0 to 52, indexed by GetEntityTypeStr after its 0xFF check.
        /// </summary>
        public static string[] EntityTypes = new string[] {
			Resources.EventManager_EnType_0,
			Resources.EventManager_EnType_1,
			Resources.EventManager_EnType_2,
			Resources.EventManager_EnType_3,
			Resources.EventManager_EnType_4,
			Resources.EventManager_EnType_5,
			Resources.EventManager_EnType_6,
			Resources.EventManager_EnType_7,
			Resources.EventManager_EnType_8,
			Resources.EventManager_EnType_9,
			Resources.EventManager_EnType_10,
			Resources.EventManager_EnType_11,
			Resources.EventManager_EnType_12,
			Resources.EventManager_EnType_13,
			Resources.EventManager_EnType_14,
			Resources.EventManager_EnType_15,
			Resources.EventManager_EnType_16,
			Resources.EventManager_EnType_17,
			Resources.EventManager_EnType_18,
			Resources.EventManager_EnType_19,
			Resources.EventManager_EnType_20,
			Resources.EventManager_EnType_21,
			Resources.EventManager_EnType_22,
			Resources.EventManager_EnType_23,
			Resources.EventManager_EnType_24,
			Resources.EventManager_EnType_25,
			Resources.EventManager_EnType_26,
			Resources.EventManager_EnType_27,
			Resources.EventManager_EnType_28,
			Resources.EventManager_EnType_29,
			Resources.EventManager_EnType_30,
			Resources.EventManager_EnType_31,
			Resources.EventManager_EnType_32,
			Resources.EventManager_EnType_33,
			Resources.EventManager_EnType_34,
			Resources.EventManager_EnType_35,
			Resources.EventManager_EnType_36,
			Resources.EventManager_EnType_37,
			Resources.EventManager_EnType_38,
			Resources.EventManager_EnType_39,
			Resources.EventManager_EnType_40,
			Resources.EventManager_EnType_41,
			Resources.EventManager_EnType_42,
			Resources.EventManager_EnType_43,
			Resources.EventManager_EnType_44,
			Resources.EventManager_EnType_45,
			Resources.EventManager_EnType_46,
			Resources.EventManager_EnType_47,
			Resources.EventManager_EnType_48,
			Resources.EventManager_EnType_49,
			Resources.EventManager_EnType_50,
			Resources.EventManager_EnType_51,
			Resources.EventManager_EnType_52,
		};

        /// <summary>
        /// Indexed by event source type from 0 to 12 in GetEventTrapSourceStr. Any code above 12
        /// other than 0xFF gets the fallback.
        /// </summary>
        public static string[] EventTrapSourceTypes = new string[] {
			Resources.EventManager_ETrapSrcType_0,
			Resources.EventManager_ETrapSrcType_0,
			Resources.EventManager_ETrapSrcType_0,
			Resources.EventManager_ETrapSrcType_0,
			Resources.EventManager_ETrapSrcType_0,
			Resources.EventManager_ETrapSrcType_0,
			Resources.EventManager_ETrapSrcType_0,
			Resources.EventManager_ETrapSrcType_0,
			Resources.EventManager_ETrapSrcType_0,
			Resources.EventManager_ETrapSrcType_0,
			Resources.EventManager_ETrapSrcType_0,
			Resources.EventManager_ETrapSrcType_0,
			Resources.EventManager_ETrapSrcType_0
		};

        #endregion
        #region Functions

        /// <summary>
        /// Unlike the other lookups, this one has no 0xFF case, so 0xFF and every code from 14 up
        /// return EGetEvtType through the catch.
        /// </summary>
        public static string GetEventTypeStr(ushort eventType)
        {
            try
            {
                return EventTypes[eventType];
            }
            catch (System.IndexOutOfRangeException)
            {
                return Resources.EventManager_EGetEvtType;
            }
        }
        /// <summary>
        /// For example, 3 returns ESensorType_3, 0xFF returns EGetSensorType_0 without touching the
        /// table, and 42 raises IndexOutOfRangeException and returns EGetSensorType_1.
        /// </summary>
        public static string GetEventSensorTypeStr(ushort eventSensorType)
        {
            if (eventSensorType == 0xFF) return Resources.EventManager_EGetSensorType_0;
            try
            {
                return EventSensorTypes[eventSensorType];
            }
            catch (System.IndexOutOfRangeException)
            {
                return Resources.EventManager_EGetSensorType_1;
            }
        }
        /// <summary>
        /// Callers pass a record byte widened to ushort, so 0xFF is the only value above 52 that
        /// gets its own text. Codes 53 to 254 get EGetETTType_1.
        /// </summary>
        public static string GetEntityTypeStr(ushort entityType)
        {
            if (entityType == 0xFF) return Resources.EventManager_EGetETTType_0;
            try
            {
                return EntityTypes[entityType];
            }
            catch (System.IndexOutOfRangeException)
            {
                return Resources.EventManager_EGetETTType_1;
            }
        }
        /// <summary>
        /// The same pattern as the other lookups: 0xFF gets ETrapSrc_0, codes 0 to 12 read the
        /// table, and everything else gets ETrapSrc_1.
        /// </summary>
        public static string GetEventTrapSourceStr(ushort eventTrapSource)
        {
            if (eventTrapSource == 0xFF) return Resources.EventManager_ETrapSrc_0;
            try
            {
                return EventTrapSourceTypes[eventTrapSource];
            }
            catch (System.IndexOutOfRangeException)
            {
                return Resources.EventManager_ETrapSrc_1;
            }
        }

        /// <summary>
        /// Treats the low six bits as independent flags and appends one resource string for each
        /// bit that is set, from bit 0 up. For example, ev = 5 appends ESvt_0 and then ESvt_2, and
        /// bits 6 and 7 are ignored.
        /// </summary>
        public static string GetEventSeverityString(byte ev)
        {
            string r = "";
            if ((ev & 1) != 0) r += Resources.EventManager_ESvt_0;
            if ((ev & 2) != 0) r += Resources.EventManager_ESvt_1;
            if ((ev & 4) != 0) r += Resources.EventManager_ESvt_2;
            if ((ev & 8) != 0) r += Resources.EventManager_ESvt_3;
            if ((ev & 16) != 0) r += Resources.EventManager_ESvt_4;
            if ((ev & 32) != 0) r += Resources.EventManager_ESvt_5;

            // When the joined text is longer than two characters, its first two characters are cut
            // off. Otherwise, which includes an ev with none of the six bits set, the ESvt_6
            // resource is returned.
            if (r.Length > 2) r = r.Substring(2);
            else r = Resources.EventManager_ESvt_6;
            return r;
        }

        /// <summary>
        /// Returns a fresh array of offset names for the given event type, so a caller can change
        /// the result without affecting later calls.
        /// </summary>
        public static string[] GetEventOffsets(byte eventType)
        {
            if (eventType == (byte)EventTypesEnum.Threshold)
            {
                return new string[] {
					Resources.EventManager_EOThr_0,
					Resources.EventManager_EOThr_1,
					Resources.EventManager_EOThr_2,
					Resources.EventManager_EOThr_3,
					Resources.EventManager_EOThr_4,
					Resources.EventManager_EOThr_5,
					Resources.EventManager_EOThr_6,
					Resources.EventManager_EOThr_7,
					Resources.EventManager_EOThr_8,
					Resources.EventManager_EOThr_9,
					Resources.EventManager_EOThr_10,
					Resources.EventManager_EOThr_11,
				};
            }
            if (eventType == (byte)EventTypesEnum.Discrete_usage)
            {
                return new string[] {
					Resources.EventManager_EOUsg_0,
					Resources.EventManager_EOUsg_1,
					Resources.EventManager_EOUsg_2,
				};
            }

            if (eventType == (byte)EventTypesEnum.Discrete_state)
            {
                return new string[] {
					Resources.EventManager_EOStt_0,
					Resources.EventManager_EOStt_1,
				};
            }

            if (eventType == (byte)EventTypesEnum.Discrete_predictive_failure)
            {
                return new string[] {
					Resources.EventManager_EOPrf_0,
					Resources.EventManager_EOPrf_1,
				};
            }

            if (eventType == (byte)EventTypesEnum.Discrete_limit_exceeded)
            {
                return new string[] {
					Resources.EventManager_EOLmt_0,
					Resources.EventManager_EOLmt_1,
				};
            }

            if (eventType == (byte)EventTypesEnum.Discrete_performance_met)
            {
                return new string[] {
					Resources.EventManager_EOPfm_0,
					Resources.EventManager_EOPfm_1,
				};
            }

            if (eventType == (byte)EventTypesEnum.Discrete_severity)
            {
                return new string[] {
					Resources.EventManager_EOSvt_0,
					Resources.EventManager_EOSvt_1,
					Resources.EventManager_EOSvt_2,
					Resources.EventManager_EOSvt_3,
					Resources.EventManager_EOSvt_4,
					Resources.EventManager_EOSvt_5,
					Resources.EventManager_EOSvt_6,
					Resources.EventManager_EOSvt_7,
					Resources.EventManager_EOSvt_8,
				};
            }

            if (eventType == (byte)EventTypesEnum.Discrete_device_presense)
            {
                return new string[] {
					Resources.EventManager_EOSDpr_0,
					Resources.EventManager_EOSDpr_0,
				};
            }

            if (eventType == (byte)EventTypesEnum.Discrete_device_enable)
            {
                return new string[] {
					Resources.EventManager_EOSDen_0,
					Resources.EventManager_EOSDen_0,
				};
            }

            if (eventType == (byte)EventTypesEnum.Discrete_availability)
            {
                return new string[] {
					Resources.EventManager_EOSAva_0,
					Resources.EventManager_EOSAva_1,
					Resources.EventManager_EOSAva_2,
					Resources.EventManager_EOSAva_3,
					Resources.EventManager_EOSAva_4,
					Resources.EventManager_EOSAva_5,
					Resources.EventManager_EOSAva_6,
					Resources.EventManager_EOSAva_7,
					Resources.EventManager_EOSAva_8,
				};
            }

            if (eventType == (byte)EventTypesEnum.Discrete_redundancy)
            {
                return new string[] {
					Resources.EventManager_EOSRdd_0,
					Resources.EventManager_EOSRdd_1,
					Resources.EventManager_EOSRdd_2,
				};
            }

            if (eventType == (byte)EventTypesEnum.Discrete_acpi_power)
            {
                return new string[] {
					Resources.EventManager_EOSPwr_0,
					Resources.EventManager_EOSPwr_1,
					Resources.EventManager_EOSPwr_2,
					Resources.EventManager_EOSPwr_3,
				};
            }

            // Sensor-specific offsets have no fixed names. Each of the 256 possible offset bytes
            // gets the EOSSpc resource followed by its decimal number, so offset 7 becomes EOSSpc
            // + "7".
            if (eventType == (byte)EventTypesEnum.Sensor_specific)
            {
                string[] r = new string[256];
                for (int i = 0; i <= 0xFF; ++i)
                {
                    r[i] = Resources.EventManager_EOSSpc + i;
                }
                return r;
            }

            // Unspecified (0x0) and every code above 0xD have no table, and GetEventOffsetStr
            // turns this null into a null result.
            return null;
        }

        /// <summary>
        /// Looks up one offset name by building the whole table for the event type and indexing it
        /// with the offset.
        /// </summary>
        public static string GetEventOffsetStr(byte eventType, byte offset)
        {
            string[] offsets = GetEventOffsets(eventType);
            try
            {
                // The broad catch handles two cases: a null table raises NullReferenceException,
                // and an offset past the end raises IndexOutOfRangeException. For example,
                // Discrete_usage has three entries, so offset 3 lands here.
                return offsets[offset];
            }
            catch (Exception)
            {
                // Null, not a fallback string, is the result for both failures, so callers such as
                // AmtEvent.EventOffsetStr can pass null on.
                return null;
            }
        }
        #endregion

    }
}
