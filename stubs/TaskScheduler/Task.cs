// Windows タスク スケジューラの代役 (stand-in): 1 つのタスク。
// 状態と次回実行日時はフラグとトリガーからその都度求める。
namespace TaskScheduler
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    [Flags]
    public enum TaskFlags
    {
        DeleteWhenDone = 0x2,
        Disabled = 0x4,
        SystemRequired = 0x1000,
    }

    // Windows の SCHED_S_TASK_* の値
    public enum TaskStatus
    {
        Ready = 0x41300,
        Running = 0x41301,
        Disabled = 0x41302,
        NeverRun = 0x41303,
        NoMoreRuns = 0x41304,
    }

    public class Task : IDisposable
    {
        private string folder;
        private string accountName = "";

        public string Name;
        public string ApplicationName = "";
        public string Parameters = "";
        public string Comment = "";
        public string Creator = "";
        public string WorkingDirectory = "";
        public TimeSpan MaxRunTime;
        public TaskFlags Flags;
        public List<Trigger> Triggers = new List<Trigger>();

        internal Task(string folder, string name)
        {
            this.folder = folder;
            Name = name;
        }

        internal static string FileOf(string folder, string name)
        {
            return Path.Combine(folder, name + ".job");
        }

        /// <summary>
        /// The password is ignored here, unlike the real class, which passes both values to the
        /// Task Scheduler.
        /// </summary>
        public void SetAccountInformation(string accountName, string password)
        {
            this.accountName = accountName;
        }

        /// <summary>
        /// Always the default DateTime in this stub, whereas the real property reports when the
        /// task last ran.
        /// </summary>
        public DateTime MostRecentRunTime
        {
            get { return new DateTime(); }
        }

        public DateTime NextRunTime
        {
            get
            {
                DateTime next = new DateTime();
                if ((Flags & TaskFlags.Disabled) != 0)
                {
                    return next;
                }
                foreach (Trigger tr in Triggers)
                {
                    DateTime d = tr.NextRunTime(DateTime.Now);
                    if (d != new DateTime() && (next == new DateTime() || d < next))
                    {
                        next = d;
                    }
                }
                return next;
            }
        }

        /// <summary>
        /// Never gives Ready or Running in this stub, whereas the real status comes from the
        /// scheduler.
        /// </summary>
        public TaskStatus Status
        {
            get
            {
                if ((Flags & TaskFlags.Disabled) != 0)
                {
                    return TaskStatus.Disabled;
                }
                return NextRunTime == new DateTime() ? TaskStatus.NoMoreRuns : TaskStatus.NeverRun;
            }
        }

        public void Save()
        {
            List<string> lines = new List<string>();
            lines.Add(ApplicationName);
            lines.Add(Parameters);
            lines.Add(Comment);
            lines.Add(Creator);
            lines.Add(WorkingDirectory);
            lines.Add(accountName ?? "");
            lines.Add(MaxRunTime.Ticks + "," + (int)Flags);
            foreach (Trigger tr in Triggers)
            {
                lines.Add(tr.ToLine());
            }
            File.WriteAllLines(FileOf(folder, Name), lines.ToArray(), Encoding.UTF8);
        }

        internal void Load()
        {
            string[] lines = File.ReadAllLines(FileOf(folder, Name), Encoding.UTF8);
            ApplicationName = lines[0];
            Parameters = lines[1];
            Comment = lines[2];
            Creator = lines[3];
            WorkingDirectory = lines[4];
            accountName = lines[5];
            string[] s = lines[6].Split(',');
            MaxRunTime = new TimeSpan(Convert.ToInt64(s[0]));
            Flags = (TaskFlags)Convert.ToInt32(s[1]);
            for (int i = 7; i < lines.Length; i++)
            {
                Triggers.Add(Trigger.FromLine(lines[i]));
            }
        }

        // タスク名とコマンドライン
        public override string ToString()
        {
            return Name + "(" + ApplicationName + " " + Parameters + ")";
        }

        public void Dispose()
        {
        }
    }
}
