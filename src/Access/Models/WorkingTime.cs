/*
 * Working-time schedule read from server JSON: a date range StartDate..DueDate, a daily window
 * StartTime..EndTime, selected weekdays and a server timezone string. The timezone is turned into
 * a fixed offset in milliseconds. UTC times are shifted by that offset onto the server's clock
 * before IsInWorkingTime and getTimeToChangeState compare them with the schedule. Weekdays travel
 * as a comma list of three-letter names: parseCustom turns that list into WorkingDates, and
 * DaySelected rebuilds it for toJsonCustom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Cyteno.Core.Extensions;

namespace com.cyrodor.Access.Models
{
    public class WorkingTime: BaseIdentity
    {

        /// <summary>
        /// One day in milliseconds; time-of-day values are folded into a single day with it.
        /// </summary>
        private const long DAY_IN_MILI_SECONDS = 86400000l;
        /// <summary>
        /// Offsets at or below this are treated as unknown.
        /// getCurrentOffsetInMilliSecondsOnServerZone returns double.MinValue for that case, and
        /// each caller then skips the shift.
        /// </summary>
        private const long MIN_TIME_ZONE = -86400000l;
        private const string START_TIME_API = "START_TIME";
        private const string START_DATE_API = "START_DATE";
        private const string END_TIME_API = "END_TIME";
        private const string DUE_DATE_API = "DUE_DATE";
        private const string TIME_ZONE_API = "TIMEZONE";
        private const string DAY_SELECTED_API = "DAY_SELECTED";
        private const string TYPE_API = "TYPE";
        private const string ALLOW_BYPASS_CHECKING_API = "ALLOW_BYPASS_CHECKING";
        public const string TYPE = "DAYS_OF_WEEK";

        public long StartTime { get; set; }
        public long StartDate { get; set; }
        public long EndTime { get; set; }
        public long DueDate { get; set; }
        public string TimeZone { get; set; }
        /// <summary>
        /// Bypass flag, exchanged under the ALLOW_BYPASS_CHECKING key. When it is set, the schedule
        /// always counts as inside.
        /// </summary>
        public bool IsSupportFullTime { get; set; }

        /// <summary>
        /// Rebuilt from WorkingDates on every read, in list order with duplicates kept: [Friday,
        /// Monday] gives "Fri,Mon", and a null WorkingDates gives an empty string. There is no
        /// setter, so incoming values go through parseCustom.
        /// </summary>
        public string DaySelected
        {
            get
            {
                _daySelected = "";
                if (WorkingDates != null)
                {
                    foreach (DayOfWeek day in WorkingDates)
                    {
                        switch (day)
                        {
                            case DayOfWeek.Monday:
                                {
                                    _daySelected += "Mon,";
                                    break;
                                }
                            case DayOfWeek.Tuesday:
                                {
                                    _daySelected += "Tue,";
                                    break;
                                }
                            case DayOfWeek.Wednesday:
                                {
                                    _daySelected += "Wed,";
                                    break;
                                }
                            case DayOfWeek.Thursday:
                                {
                                    _daySelected += "Thu,";
                                    break;
                                }
                            case DayOfWeek.Friday:
                                {
                                    _daySelected += "Fri,";
                                    break;
                                }
                            case DayOfWeek.Saturday:
                                {
                                    _daySelected += "Sat,";
                                    break;
                                }
                            case DayOfWeek.Sunday:
                                {
                                    _daySelected += "Sun,";
                                    break;
                                }

                        }
                    }

                    // Every name adds a trailing comma, so only the last one needs removing.
                    if (_daySelected.Length > 0 && _daySelected[_daySelected.Length - 1] == ',')
                    {
                        var x = _daySelected.Substring(0, _daySelected.Length - 1);
                        _daySelected = x;
                    }
                }

                return _daySelected;

            }

        }

        public IList<DayOfWeek> WorkingDates { get; set; }

        public string type { get; set; } = TYPE;

        /// <summary>
        /// Backing field overwritten on each DaySelected read; it holds only the last result.
        /// </summary>
        private string _daySelected = "";
        public WorkingTime() { }
        public WorkingTime(JSONObject json) {
            Parse(json);
        }

        /// <summary>
        /// Reads the clock value of dateTime as UTC to get Unix milliseconds, then subtracts the
        /// server offset, so dateTime is taken as server wall time. With TimeZone "+07:00", 09:00
        /// becomes the Unix milliseconds of 02:00 UTC. With no known offset, the plain UTC reading
        /// is returned.
        /// </summary>
        public long convertDateToMilisecondsOnServerZone(DateTime dateTime)
        {

            var ticks = convertDateTimeToJavaTicks(dateTime);

            var seconds = getCurrentOffsetInMilliSecondsOnServerZone();
            if (seconds > MIN_TIME_ZONE) {
                return (long)(ticks - seconds);
            }
            return ticks;
        }

        private long convertDateTimeToJavaTicks(DateTime dateTime)
        {
            // Any zone whose base offset prints as "00:00:00" serves, since only its offset is
            // used.
            TimeZoneInfo timOnServer = getSystemTimeZones().FirstOrDefault(z => z.BaseUtcOffset.ToString().StartsWith("00:00"));
            if (timOnServer != null)
            {
                // Kind is cleared because DateTimeOffset rejects a Local-kind value whose offset
                // differs from the local one.
                var dateTimeOffset = new DateTimeOffset(DateTime.SpecifyKind(dateTime, DateTimeKind.Unspecified), timOnServer.BaseUtcOffset);
                long ticks = dateTimeOffset.ToUnixTimeMilliseconds();
                return ticks;
            }
            // No zero-offset zone gives 0, and the caller then subtracts the offset from 0.
            return 0;
        }
        /// <summary>
        /// Adds the offset to the stored UTC milliseconds so the start date lies on the same
        /// shifted clock as the result of convertUtcToServerTime. With "+07:00" that adds
        /// 25,200,000.
        /// </summary>
        public long getStartDateInMilliSecondOnServerZone()
        {
            var seconds = getCurrentOffsetInMilliSecondsOnServerZone();
            if (seconds > MIN_TIME_ZONE)
            {
                return (long)(StartDate + seconds);
            }
            return StartDate;
        }

        /// <summary>
        /// Same shift as for the start date, applied to the due date.
        /// </summary>
        public long getDueDateInMilliSecondOnServerZone() 
        { 
            var seconds = getCurrentOffsetInMilliSecondsOnServerZone();
            if (seconds > MIN_TIME_ZONE)
            {
                return (long)(DueDate + seconds);
            }
            return DueDate;
        }
        public IList<TimeZoneInfo> getSystemTimeZones()
        {
            List<TimeZoneInfo> zones = TimeZoneInfo.GetSystemTimeZones().ToList();
            // Ensures a -12 hour zone exists, so a "-12:00" TimeZone can match "-12:00:00".
            bool w12Exists = zones.Any(item => item.BaseUtcOffset.Hours == -12);
            if (!w12Exists)
            {
                TimeSpan denverOffset = TimeSpan.FromHours(-12);
                var customTimeZone = TimeZoneInfo.CreateCustomTimeZone("Etc/GMT+12", denverOffset, "Etc/GMT+12", "Etc/GMT+12");
                zones.Add(customTimeZone);
            }
            // Sorted by each zone's offset at this moment.
            zones = zones.OrderBy(z => z.GetUtcOffset(DateTime.UtcNow)).ToList();
            return zones;
        }
        /// <summary>
        /// The result keeps Kind Utc although it holds server wall time. toMilliseconds and the
        /// date comparisons rely only on the shifted value.
        /// </summary>
        private DateTime convertUtcToServerTime(DateTime dateTimeUtc)
        {
            var seconds = getCurrentOffsetInMilliSecondsOnServerZone();
            if (seconds > MIN_TIME_ZONE)
            {
                return dateTimeUtc.AddMilliseconds(seconds);
            }
            return dateTimeUtc; 
        }

        private double getCurrentOffsetInMilliSecondsOnServerZone()
        {
            if (!string.IsNullOrEmpty(TimeZone))
            {
                TimeZoneInfo toTimeZone = getSystemTimeZones().FirstOrDefault(z => z.BaseUtcOffset.ToString().StartsWith(TimeZone.Replace("+", "")));
                if(toTimeZone == null)
                {
                    string[] splits = TimeZone.Split(':');
                    if(splits.Length > 0)
                    {
                        var hours = Convert.ToDouble(splits[0]);
                        Log.Debug("WorkingTime", string.Format("This timezone: {0} is unsupport from device, try to parser manually with hours: {1}", TimeZone, hours));
                        return hours * 60 * 60 * 1000;
                    }
                }
                else
                {
                    Log.Debug("WorkingTime", string.Format("Timezone after parser: {0} - {1}", toTimeZone.BaseUtcOffset, toTimeZone.DisplayName));
                    return toTimeZone.BaseUtcOffset.TotalMilliseconds;
                }
                
            }
            return double.MinValue;
        }

        /// <summary>
        /// True when now, on the server's clock, is inside the schedule: within StartDate..DueDate
        /// (a 0 leaves that side open), on a selected weekday, and between StartTime and EndTime of
        /// that day (taken modulo one day; an end before the start runs past midnight). Bypass
        /// (IsSupportFullTime) is always inside.
        /// </summary>
        public bool IsInWorkingTime()
        {
            if (IsSupportFullTime) return true;
            // Now is taken on the server's clock, so it compares directly with the shifted start
            // and due dates.
            var now = convertUtcToServerTime(DateTime.UtcNow);
            var nowMs = toMilliseconds(now);
            // A 0 start or due date leaves that side of the range open.
            if (StartDate > 0 && nowMs < getStartDateInMilliSecondOnServerZone()) return false;
            if (DueDate > 0 && nowMs > getDueDateInMilliSecondOnServerZone()) return false;
            return isInDayWindow(now);
        }

        /// <summary>
        /// Milliseconds until IsInWorkingTime changes; 0 when it never will (bypass, a schedule
        /// that has ended, or no selected weekday).
        /// </summary>
        public long getTimeToChangeState()
        {
            // Without selected weekdays the window test is always false, so the state never
            // changes.
            if (IsSupportFullTime || WorkingDates == null || WorkingDates.Count == 0) return 0;
            var now = convertUtcToServerTime(DateTime.UtcNow);
            var nowMs = toMilliseconds(now);
            // An absent due date becomes long.MaxValue, so the later clamp can tell it apart.
            var dueMs = DueDate > 0 ? getDueDateInMilliSecondOnServerZone() : long.MaxValue;
            if (nowMs > dueMs) return 0;
            // Before the start date, the answer is the time left until that date, whether or not a
            // window opens at that moment.
            if (StartDate > 0 && nowMs < getStartDateInMilliSecondOnServerZone()) return getStartDateInMilliSecondOnServerZone() - nowMs;

            // Folds times into one day: a StartTime of 90,000,000 becomes 3,600,000, that is
            // 01:00.
            var start = StartTime % DAY_IN_MILI_SECONDS;
            var end = EndTime % DAY_IN_MILI_SECONDS;
            long next = 0;
            if (isInDayWindow(now))
            {
                // Until the end of the current window, which may be tomorrow.
                var timeOfDay = (long)now.TimeOfDay.TotalMilliseconds;
                // With a 22:00–06:00 window at 23:00, the end (6h) is not after 23h, so the wait
                // is 24h - 23h + 6h = 7h.
                next = end > timeOfDay ? end - timeOfDay : DAY_IN_MILI_SECONDS - timeOfDay + end;
            }
            else
            {
                // Until the start of the next window on a selected weekday.
                for (var day = 0; day <= 7 && next == 0; day++)
                {
                    var windowStart = now.Date.AddDays(day).AddMilliseconds(start);
                    if (windowStart > now && WorkingDates.Contains(windowStart.DayOfWeek))
                    {
                        next = (long)(windowStart - now).TotalMilliseconds;
                    }
                }
            }
            // A wait that would end past the due date is cut to the time left until the due date,
            // since the schedule ends there.
            if (next > 0 && dueMs != long.MaxValue && nowMs + next > dueMs) return dueMs - nowMs;
            return next;
        }

        /// <summary>
        /// The window includes its start and excludes its end: 09:00–17:00 counts 09:00 but not
        /// 17:00.
        /// </summary>
        private bool isInDayWindow(DateTime serverNow)
        {
            if (WorkingDates == null || WorkingDates.Count == 0) return false;
            var start = StartTime % DAY_IN_MILI_SECONDS;
            var end = EndTime % DAY_IN_MILI_SECONDS;
            var timeOfDay = (long)serverNow.TimeOfDay.TotalMilliseconds;
            if (start <= end)
            {
                return WorkingDates.Contains(serverNow.DayOfWeek) && timeOfDay >= start && timeOfDay < end;
            }
            // Past midnight: the early part belongs to the window that began the day before.
            if (timeOfDay >= start) return WorkingDates.Contains(serverNow.DayOfWeek);
            // Tuesday 02:00 with a 22:00–06:00 window falls in Monday's window, so Monday must be
            // selected.
            return timeOfDay < end && WorkingDates.Contains(serverNow.AddDays(-1).DayOfWeek);
        }

        private static long toMilliseconds(DateTime dateTime)
        {
            // Milliseconds since the Unix epoch on whatever clock the value is on. DateTime
            // subtraction ignores Kind, so no conversion happens.
            return (long)(dateTime - new DateTime(1970, 1, 1, 0, 0, 0, dateTime.Kind)).TotalMilliseconds;
        }

        protected override IDictionary<string, string> fieldMap()
        {
            var map = base.fieldMap();
            map[START_TIME_API] = nameof(StartTime);
            map[START_DATE_API] = nameof(StartDate);
            map[END_TIME_API] = nameof(EndTime);
            map[DUE_DATE_API] = nameof(DueDate);
            map[TIME_ZONE_API] = nameof(TimeZone);
            // DAY_SELECTED maps to the read-only DaySelected; incoming values are handled in
            // parseCustom instead.
            map[DAY_SELECTED_API] = nameof(DaySelected);
            map[TYPE_API] = nameof(type);
            map[ALLOW_BYPASS_CHECKING_API] = nameof(IsSupportFullTime);
            return map;
        }

        protected override bool parseCustom(string key, JSONObject json)
        {
            // Tokens are trimmed and matched case-insensitively, and unknown ones are skipped:
            // "Mon, tue ,Xyz" gives [Monday, Tuesday]. An empty or null value leaves WorkingDates
            // as it was. Returns true for this key without calling the base.
            if (string.Equals(key, DAY_SELECTED_API))
            {
                var daySelectedServerValue = json.GetString(DAY_SELECTED_API) ?? string.Empty;
                if( !daySelectedServerValue.IsNullOrEmpty())
                {
                    var pDaySelected = new List<DayOfWeek>();
                    string[] daysSplit = daySelectedServerValue.Split(',');
                    foreach (string day in daysSplit)
                    {
                        if ("mon".Equals(day.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            pDaySelected.Add(DayOfWeek.Monday);
                        }
                        else if ("tue".Equals(day.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            pDaySelected.Add(DayOfWeek.Tuesday);
                        }
                        else if ("wed".Equals(day.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            pDaySelected.Add(DayOfWeek.Wednesday);
                        }
                        else if ("thu".Equals(day.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            pDaySelected.Add(DayOfWeek.Thursday);
                        }
                        else if ("fri".Equals(day.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            pDaySelected.Add(DayOfWeek.Friday);
                        }
                        else if ("sat".Equals(day.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            pDaySelected.Add(DayOfWeek.Saturday);
                        }
                        else if ("sun".Equals(day.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            pDaySelected.Add(DayOfWeek.Sunday);
                        }
                    }
                    WorkingDates = pDaySelected;
                }
                return true;
            }
            return base.parseCustom(key, json);
        }
    
        protected override bool toJsonCustom(string key, JSONObject jObj)
        {
            if (string.Equals(key, START_TIME_API))
            {
                // Each key writes the property's current value. DAY_SELECTED writes the list
                // freshly rebuilt from WorkingDates.
                jObj.Put(key, StartTime);
                return true;
            }
            if (string.Equals(key, START_DATE_API))
            {
                jObj.Put(key, StartDate);
                return true;
            }
            if (string.Equals(key, END_TIME_API))
            {
                jObj.Put(key, EndTime);
                return true;
            }
            if (string.Equals(key, DUE_DATE_API))
            {
                jObj.Put(key, DueDate);
                return true;
            }
            if (string.Equals(key, TIME_ZONE_API))
            {
                jObj.Put(key, TimeZone);
                return true;
            }
            if (string.Equals(key, DAY_SELECTED_API))
            {
                jObj.Put(key, DaySelected);
                return true;
            }
            if (string.Equals(key, type))
            {
                jObj.Put(key, TYPE);
                return true;
            }
            if (string.Equals(key, ALLOW_BYPASS_CHECKING_API))
            {
                jObj.Put(key, IsSupportFullTime);
                return true;
            }

            return base.toJsonCustom(key, jObj);
        }
    }
}
