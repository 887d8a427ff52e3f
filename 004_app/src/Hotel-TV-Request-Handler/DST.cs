using System;
using System.Collections.ObjectModel;

namespace Hotel_TV_Request_Handler
{
    /// <summary>
    /// Time zone and daylight saving of the server for the TVs
    /// </summary>
    class DST
    {
        public string TIME_ZONE_INDEX { get; private set; }          // index of the server's time zone in the system list
        public string DAY_LIGHT_SAVING { get; private set; }         // 1 - the zone has daylight saving time
        public string DAY_LIGHT_SAVING_MANUAL { get; private set; }  // 1 - daylight saving time is in effect now

        public DST()
        {
            TimeZoneInfo local = TimeZoneInfo.Local;
            ReadOnlyCollection<TimeZoneInfo> zones = TimeZoneInfo.GetSystemTimeZones();
            int index = 0;

            for (int i = 0; i < zones.Count; i++)
            {
                if (zones[i].BaseUtcOffset == local.BaseUtcOffset)
                {
                    index = i;
                    break;
                }
            }

            TIME_ZONE_INDEX = index.ToString();
            DAY_LIGHT_SAVING = local.SupportsDaylightSavingTime ? "1" : "0";
            DAY_LIGHT_SAVING_MANUAL = local.IsDaylightSavingTime(DateTime.Now) ? "1" : "0";
        }
    }
}
