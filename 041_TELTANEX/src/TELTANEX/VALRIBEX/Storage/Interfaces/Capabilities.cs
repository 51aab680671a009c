/*
 * Two plain structs of public boolean flags: one records which recurrence frequencies and rule
 * parts are handled, the other which device actions can be run. Each has a constructor that sets
 * all of its flags to one value, so callers can start from all on or all off and then change
 * single fields.
 */
namespace TELTANEX.VALRIBEX.Storage.Interfaces
{
    public struct RecurrenceCapability
    {
        public bool Secondly;

        public bool Minutely;

        public bool Hourly;

        public bool Daily;

        public bool Weekly;

        public bool Monthly;

        public bool Yearly;

        public bool HandleIntervals;

        public bool ByMonth;

        public bool ByWeekNo;

        public bool ByYearDay;

        public bool ByMonthDay;

        public bool ByDay;

        public bool ByHour;

        public bool ByMinute;

        public bool BySecond;

        public bool BySetPos;

        public bool HandleMultipleByParts;

        public bool HandleCount;

        public bool HandleUntil;

        public bool HandleVariances;

        /// <summary>
        /// Every one of the struct's flags is set to setTo, so new RecurrenceCapability(true) turns
        /// all of them on; default(RecurrenceCapability) leaves all of them false.
        /// </summary>
        public RecurrenceCapability(bool setTo)
        {
            this.Secondly = setTo;
            this.Minutely = setTo;
            this.Hourly = setTo;
            this.Daily = setTo;
            this.Weekly = setTo;
            this.Monthly = setTo;
            this.Yearly = setTo;
            this.HandleIntervals = setTo;
            this.HandleMultipleByParts = setTo;
            this.HandleUntil = setTo;
            this.HandleCount = setTo;
            this.HandleVariances = setTo;
            this.BySecond = setTo;
            this.ByMinute = setTo;
            this.ByHour = setTo;
            this.ByDay = setTo;
            this.ByWeekNo = setTo;
            this.ByMonth = setTo;
            this.ByMonthDay = setTo;
            this.BySetPos = setTo;
            this.ByYearDay = setTo;
            this.ByYearDay = setTo;
        }
    }

    public struct DeviceActionCapability
    {
        public bool DevicePreset;

        public bool VenueRecall;

        public bool MediaPlayback;

        public bool PanelPresets;

        public bool StopAudioPlayback;

        /// <summary>
        /// Every action flag takes setTo, which gives a quick all-on or all-off starting value.
        /// </summary>
        public DeviceActionCapability(bool setTo)
        {
            this.DevicePreset = setTo;
            this.VenueRecall = setTo;
            this.MediaPlayback = setTo;
            this.PanelPresets = setTo;
            this.StopAudioPlayback = setTo;
        }

        /// <summary>
        /// Returns true when at least one action flag is set. With only VenueRecall true, the
        /// result is true; for default(DeviceActionCapability), it is false.
        /// </summary>
        public bool CanPerformActions()
        {
            if (this.DevicePreset || this.VenueRecall || this.MediaPlayback || this.PanelPresets || this.StopAudioPlayback)
            {
                return true;
            }

            return false;
        }
    }
}
