// Windows タスク スケジューラの代役 (stand-in): 1 回と毎週のトリガー。
namespace TaskScheduler
{
    using System;
    using System.Collections.Generic;

    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 0x1,
        Monday = 0x2,
        Tuesday = 0x4,
        Wednesday = 0x8,
        Thursday = 0x10,
        Friday = 0x20,
        Saturday = 0x40,
    }

    public abstract class Trigger
    {
        public DateTime BeginDate;
        public short StartHour;
        public short StartMinute;
        public DateTime EndDate;
        public int DurationMinutes;

        // now より後の次の開始日時 (無ければ既定値)
        internal abstract DateTime NextRunTime(DateTime now);

        protected DateTime Within_EndDate(DateTime d)
        {
            if (EndDate != new DateTime() && d.Date > EndDate.Date)
            {
                return new DateTime();
            }
            return d;
        }

        internal string ToLine()
        {
            short days = (this is WeeklyTrigger) ? (short)((WeeklyTrigger)this).WeekDays : (short)0;
            return GetType().Name + "," + BeginDate.Ticks + "," + StartHour + "," + StartMinute + ","
                + EndDate.Ticks + "," + DurationMinutes + "," + days;
        }

        internal static Trigger FromLine(string line)
        {
            string[] s = line.Split(',');
            Trigger tr;
            if (s[0] == "WeeklyTrigger")
            {
                tr = new WeeklyTrigger(Convert.ToInt16(s[2]), Convert.ToInt16(s[3]), (DaysOfTheWeek)Convert.ToInt16(s[6]));
            }
            else
            {
                tr = new RunOnceTrigger(new DateTime(Convert.ToInt64(s[1])).AddHours(Convert.ToInt16(s[2])).AddMinutes(Convert.ToInt16(s[3])));
            }
            tr.BeginDate = new DateTime(Convert.ToInt64(s[1]));
            tr.EndDate = new DateTime(Convert.ToInt64(s[4]));
            tr.DurationMinutes = Convert.ToInt32(s[5]);
            return tr;
        }
    }

    public class RunOnceTrigger : Trigger
    {
        public RunOnceTrigger(DateTime runDateTime)
        {
            BeginDate = runDateTime.Date;
            StartHour = (short)runDateTime.Hour;
            StartMinute = (short)runDateTime.Minute;
        }

        internal override DateTime NextRunTime(DateTime now)
        {
            DateTime d = BeginDate.AddHours(StartHour).AddMinutes(StartMinute);
            return d > now ? Within_EndDate(d) : new DateTime();
        }

        public override string ToString()
        {
            return BeginDate.AddHours(StartHour).AddMinutes(StartMinute).ToString("yyyy/MM/dd HH:mm") + " に 1 回";
        }
    }

    public class WeeklyTrigger : Trigger
    {
        private static readonly string[] DayName = { "日", "月", "火", "水", "木", "金", "土" };

        public DaysOfTheWeek WeekDays;

        /// <summary>
        /// The library's WeeklyTrigger can also take a weeks interval; this stub has none and
        /// always repeats weekly.
        /// </summary>
        public WeeklyTrigger(short hour, short minutes, DaysOfTheWeek daysOfTheWeek)
        {
            BeginDate = DateTime.Today;
            StartHour = hour;
            StartMinute = minutes;
            WeekDays = daysOfTheWeek;
        }

        internal override DateTime NextRunTime(DateTime now)
        {
            for (int i = 0; i <= 7; i++)
            {
                DateTime d = now.Date.AddDays(i).AddHours(StartHour).AddMinutes(StartMinute);
                if (d > now && d.Date >= BeginDate.Date && ((int)WeekDays & (1 << (int)d.DayOfWeek)) != 0)
                {
                    return Within_EndDate(d);
                }
            }
            return new DateTime();
        }

        /// <summary>
        /// Text is built by hand here; the library returns the trigger text produced by the Task
        /// Scheduler service.
        /// </summary>
        public override string ToString()
        {
            List<string> days = new List<string>();
            for (int i = 0; i < 7; i++)
            {
                if (((int)WeekDays & (1 << i)) != 0)
                {
                    days.Add(DayName[i]);
                }
            }
            return "毎週 " + StartHour.ToString("00") + ":" + StartMinute.ToString("00") + " 開始 間隔:1週 " + string.Join(",", days.ToArray());
        }
    }
}
