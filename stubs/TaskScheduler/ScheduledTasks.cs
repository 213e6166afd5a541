// Windows タスク スケジューラの代役 (stand-in)。
// タスクは実行せず、ホストごとのフォルダ (プログラムの横の Tasks\ホスト名) に 1 タスク 1 ファイルで保存する。
namespace TaskScheduler
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public class ScheduledTasks : IDisposable
    {
        private string folder;

        // このPC
        public ScheduledTasks() : this("Default")
        {
        }

        // "\\ホスト名" のPC
        public ScheduledTasks(string computer)
        {
            folder = Path.Combine(Path.GetDirectoryName(typeof(ScheduledTasks).Assembly.Location), "Tasks", computer.TrimStart('\\'));
            Directory.CreateDirectory(folder);
        }

        public string[] GetTaskNames()
        {
            List<string> names = new List<string>();
            foreach (string f in Directory.GetFiles(folder, "*.job"))
            {
                names.Add(Path.GetFileNameWithoutExtension(f));
            }
            names.Sort();
            return names.ToArray();
        }

        public Task CreateTask(string name)
        {
            if (File.Exists(Task.FileOf(folder, name)))
            {
                throw new ArgumentException("タスクは既に存在します: " + name);
            }
            return new Task(folder, name);
        }

        public Task OpenTask(string name)
        {
            if (!File.Exists(Task.FileOf(folder, name)))
            {
                return null;
            }
            Task t = new Task(folder, name);
            t.Load();
            return t;
        }

        public bool DeleteTask(string name)
        {
            if (!File.Exists(Task.FileOf(folder, name)))
            {
                return false;
            }
            File.Delete(Task.FileOf(folder, name));
            return true;
        }

        /// <summary>
        /// Empty in this stub; the library's Dispose releases its COM connection to the Task
        /// Scheduler service.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
