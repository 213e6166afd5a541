/*
 * Drives FormMain in tests the way a user would. Start deletes saved settings and task folders,
 * then builds the form as Program does, with FriioView paths set before it is shown. Click and
 * Call invoke private handlers through reflection. When and WhenMessage arm 50 ms timers that wait
 * for a form to appear and then fill it or answer it, so they must be armed before the click that
 * opens a modal dialog. Clean disposes any timers still waiting, so handlers from one test do not
 * fire in the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FrrioTaskScheduler;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FriioTaskScheduler.Tests
{
    // FormMain を Program と同じに作り、利用者の代わりにメニューとダイアログを操作する
    internal static class Helper
    {
        public static readonly string Bin = Application.StartupPath;
        public static readonly string FriioView = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FriioView", "FriioView");
        public static readonly DateTime Tomorrow = DateTime.Today.AddDays(1);

        // 前のテストの設定とタスクを消してから起動する。setup は Load の前に設定を変える
        public static FormMain Start(Action<MyLib.Settings.Settings> setup = null)
        {
            Clean();
            return Restart(setup);
        }

        public static void Clean()
        {
            // Both collections are copied first: disposing a timer removes it from Pending, and
            // closing a form removes it from OpenForms, while the loop walks them.
            foreach (Timer t in Pending.ToArray())
            {
                t.Dispose();
            }
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                f.Close();
            }
            // TaskScheduler's ScheduledTasks keeps one folder per host here when its assembly sits
            // in the base directory.
            string tasks = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tasks");
            if (Directory.Exists(tasks))
            {
                Directory.Delete(tasks, true);
            }
            foreach (string f in Directory.GetFiles(Bin, "*Setting*.xml"))
            {
                File.Delete(f);
            }
        }

        // 設定とタスクは残して起動する
        public static FormMain Restart(Action<MyLib.Settings.Settings> setup = null)
        {
            FormMain main = new FormMain();
            // Assigning index 0 needs the list to hold an entry already, as LoadXml's fallback
            // provides when no settings file exists.
            MyLib.Settings.Settings set = Get<MyLib.Settings.Settings>(main, "Set");
            set._SETTING_TASK[0] = "Friio," + FriioView + ",FFFFFFFF,FF000000,FFC0C0C0,0,0,True,,,,,";
            set._SETTING_FRIIOPATH = FriioView;
            set._SETTING_FRIIOZONE = "東京";
            if (setup != null)
            {
                setup(set);
            }
            main.Show();
            // timer1 is switched off after Show, so its ticks do not run during the test.
            Get<Timer>(main, "timer1").Enabled = false;

            // 答える者のいないダイアログで止まらないように、10 秒開いたままのものはキャンセルする
            Timer watchdog = new Timer();
            watchdog.Interval = 10000;
            watchdog.Tick += (s, e) =>
            {
                // At each tick every modal form then open is cancelled, so a dialog opened just
                // before a tick can be closed after less than 10 s.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToArray())
                {
                    f.DialogResult = DialogResult.Cancel;
                }
            };
            Pending.Add(watchdog);
            watchdog.Disposed += (s, e) => Pending.Remove(watchdog);
            watchdog.Start();
            return main;
        }

        public static T Get<T>(object o, string name)
        {
            // Private fields declared on a base class are not found. An unknown name makes
            // GetField return null, so GetValue then throws NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // First throws InvalidOperationException when no method has this name and argument
            // count; among overloads with the same count, the first listed is used.
            MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception so tests can check its type; throwing it
                // again this way replaces its stack trace.
                throw e.InnerException;
            }
        }

        // メニューのクリック
        public static void Click(FormMain main, string handler)
        {
            Call(main, handler, main, EventArgs.Empty);
        }

        // 次に開くフォーム T を、開いたところで act で操作する
        public static void When<T>(Action<T> act) where T : Form
        {
            When(f => f is T, f => act((T)f));
        }

        // 次に開くメッセージボックスの文を message に入れ、answer で閉じる
        public static void WhenMessage(Action<string> message, DialogResult answer)
        {
            // Matches by type name alone, so any form class named MessageBoxForm qualifies; its
            // text is read from its field msgbox_text.
            When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                message(Get<string>(f, "msgbox_text"));
                // Setting DialogResult on a modal form closes it and makes ShowDialog return
                // answer.
                f.DialogResult = answer;
            });
        }

        // まだ開いていないフォームを待っているタイマー
        private static readonly System.Collections.Generic.List<Timer> Pending = new System.Collections.Generic.List<Timer>();

        /// <summary>
        /// Checks every 50 ms for a visible open form that match accepts. The timer is disposed
        /// before act runs, so act fires once even if it opens another modal dialog, whose message
        /// loop would otherwise keep delivering this timer's ticks.
        /// </summary>
        private static void When(Func<Form, bool> match, Action<Form> act)
        {
            Timer t = new Timer();
            Pending.Add(t);
            t.Disposed += (s, e) => Pending.Remove(t);
            t.Interval = 50;
            t.Tick += (s, e) =>
            {
                // The first matching form in OpenForms order is taken; hidden forms are skipped,
                // so a form is not handled before it is shown.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
                if (f != null)
                {
                    t.Dispose();
                    act(f);
                }
            };
            t.Start();
        }

        // 予約の作成画面に入力する
        public static void Fill(FormCreatTask f, string name, int ch, DateTime start, string end)
        {
            // Values are set through the controls themselves, so the form's change handlers run as
            // they would for user input.
            Get<TextBox>(f, "textBox_Name").Text = name;
            Get<ComboBox>(f, "comboBox_CH").SelectedIndex = ch;
            // The date is typed as text in yyyy/MM/dd(ddd) form, where ddd is the current
            // culture's short day name.
            Get<ComboBox>(f, "comboBox_StartTime").Text = start.ToString("yyyy/MM/dd(ddd)");
            Type(f, "userControl_TimeBox_Start", start.ToString("HH:mm"));
            Type(f, "userControl_TimeBox_End", end);
        }

        // タイムボックスに時刻を打ち込む
        public static void Type(Form f, string box, string time)
        {
            Get<TextBox>(Get<UserControl_TimeBox>(f, box), "textBox_Time").Text = time;
        }

        // グリッドの行のセル
        public static string[] Row(FormMain main, int row)
        {
            DataGridView g = Get<DataGridView>(main, "dataGridView1");
            return g.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? "" : c.Value.ToString()).ToArray();
        }

        public static int Rows(FormMain main)
        {
            return Get<DataGridView>(main, "dataGridView1").Rows.Count;
        }

        // 行を選ぶ
        public static void Select(FormMain main, int row)
        {
            Get<DataGridView>(main, "dataGridView1").Rows[row].Selected = true;
        }

        // 保存されたタスク
        public static TaskScheduler.Task Saved(string name)
        {
            // Reads the task back from this PC's task folder; the result is null when no task with
            // that name was saved.
            return new TaskScheduler.ScheduledTasks().OpenTask(name);
        }

        // 明日 21:00 から 30 分の「ニュース」の予約を、プログラムを通さずに host のタスク スケジューラに置く
        public static void Store(string host)
        {
            // The host is passed with a leading double backslash, as for a remote computer;
            // ScheduledTasks trims it, so the task lands in Tasks\host.
            TaskScheduler.Task t = (host == null ? new TaskScheduler.ScheduledTasks() : new TaskScheduler.ScheduledTasks(@"\\" + host)).CreateTask("Friio(0)");
            t.ApplicationName = FriioView;
            t.Parameters = "-f ニュース.ts -r 30 -c 27";
            t.Comment = "ニュース";
            t.Triggers.Add(new TaskScheduler.RunOnceTrigger(Tomorrow.AddHours(21)));
            t.Save();
        }

        // NHK総合 の「ニュース」の iEPG ファイル
        public static string IEPG(DateTime start, string end)
        {
            // The file is overwritten on each call and written in Shift_JIS, matching its own
            // charset line.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ニュース.tvpi");
            File.WriteAllLines(file, new[] { "Content-type: application/x-tv-program-info; charset=shift_jis", "version: 1",
                "station: NHK総合", "year: " + start.Year, "month: " + start.Month.ToString("00"), "date: " + start.Day.ToString("00"),
                "start: " + start.ToString("HH:mm"), "end: " + end, "program-title: ニュース" }, System.Text.Encoding.GetEncoding("shift_jis"));
            return file;
        }

        // ファイルをウィンドウにドロップする
        public static void Drop(FormMain main, string file)
        {
            // Calls the DragDrop handler directly with a file-drop data object holding one path,
            // so no real drag or mouse position is involved.
            Call(main, "FormMain_DragDrop", main, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        // 条件が満たされるまでメッセージを処理する
        public static void Wait(Func<bool> done)
        {
            // Gives up after 100 rounds of about 50 ms each, roughly 5 s, without failing, so the
            // caller must check the condition itself. Meanwhile DoEvents lets the When timers and
            // form handlers run on this thread.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }
    }
}
