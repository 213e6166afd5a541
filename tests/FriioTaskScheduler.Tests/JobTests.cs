/*
 * Drives the main window end to end, with one test per job: each test starts or restarts FormMain
 * through Helper, queues a handler with When for the dialog that a menu handler opens, fires that
 * handler by name with Click, then checks the grid rows and the scheduler tasks saved under names
 * such as Friio(0). Every test queues its handler before the Click that opens the dialog. Restart
 * is used between steps to show that layout, settings and tasks outlast a fresh window. The copied
 * channels.ini and any started FriioView process are removed in finally blocks; registry values
 * written here are left in place.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FrrioTaskScheduler;
using Xunit;
using static FriioTaskScheduler.Tests.Helper;

namespace FriioTaskScheduler.Tests
{
    // jobs.md の仕事ごとに 1 つ
    public class JobTests
    {
        // 予約の追加から、明日の 21:00-21:30 に NHK総合 の「ニュース」を 1 回予約する
        private static void Reserve(FormMain main, string name)
        {
            // The handler is queued first, because the Add click on the last line is what opens
            // FormCreatTask and runs it.
            When<FormCreatTask>(f =>
            {
                Fill(f, name, 0, Tomorrow.AddHours(21), "21:30");
                Get<Button>(f, "button_OK").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_Add_Click");
        }

        [Fact]
        public void Start_ListsTasksAndKeepsLayout()
        {
            Clean();
            // Store(null) puts one task in place before the window exists, so the first row is
            // read at load rather than added through the dialog.
            Store(null);
            FormMain main = Restart();
            DataGridView g = Get<DataGridView>(main, "dataGridView1");
            // Across these tests the grid is read by index: 0 enabled flag, 1 start, 2 length, 3
            // name, 4 repeat, 5 channel, 7 task name, 8 status, 9 end time and 10 the device
            // number.
            Assert.Equal(11, g.Columns.Count);
            Assert.Equal(new[] { "true", Tomorrow.AddHours(21).ToString("yy/MM/dd(ddd) HH:mm"), "30分", "ニュース", "1回", "NHK総合" },
                Row(main, 0).Take(6));
            // Color_Of("FFFFFFFF") is -1, the same int that a white BackColor gives from ToArgb.
            Assert.Equal(Color_Of("FFFFFFFF"), g.Rows[0].DefaultCellStyle.BackColor.ToArgb());

            // Size, one width, one hidden column and the sort column and direction all change
            // here, and Close must save them, because the restart below checks each one.
            main.Size = new System.Drawing.Size(700, 300);
            g.Columns[3].Width = 123;
            g.Columns[10].Visible = false;
            g.Sort(g.Columns[7], System.ComponentModel.ListSortDirection.Descending);
            main.Close();

            main = Restart();
            g = Get<DataGridView>(main, "dataGridView1");
            Assert.Equal(new System.Drawing.Size(700, 300), main.Size);
            Assert.Equal(123, g.Columns[3].Width);
            Assert.False(g.Columns[10].Visible);
            Assert.Equal(7, g.SortedColumn.Index);
            Assert.Equal(SortOrder.Descending, g.SortOrder);
        }

        [Fact]
        public void AddReservation_MakesFriioTask()
        {
            FormMain main = Start();
            Reserve(main, "ニュース 7");

            Assert.Equal(new[] { "true", Tomorrow.AddHours(21).ToString("yy/MM/dd(ddd) HH:mm"), "30分", "ニュース 7", "1回", "NHK総合" },
                Row(main, 0).Take(6));
            // The task name is the task entry's name plus a counter, so the first Friio
            // reservation is Friio(0).
            Assert.Equal("Friio(0)", Row(main, 0)[7]);
            // -f is the programme name plus .ts, -r is the length in minutes (21:00 to 21:30 gives
            // 30) and -c is the value for channel index 0.
            Assert.Equal("-f \"ニュース 7.ts\" -r 30 -c 27", Saved("Friio(0)").Parameters);

            // FriioView のパスが未設定なら、実行ファイルの横の channels.ini を読む
            main.Close();
            // FriioView's channels.ini is copied next to the program, so with the FriioView path
            // blanked the dialog still has a channel list to read.
            string ini = Path.Combine(Bin, "channels.ini");
            File.Copy(Path.Combine(Path.GetDirectoryName(FriioView), "channels.ini"), ini, true);
            string ch = null;
            try
            {
                // Restart applies the settings edit before the window loads; here it empties the
                // FriioView path.
                main = Restart(s => s._SETTING_FRIIOPATH = "");
                When<FormCreatTask>(f =>
                {
                    // Only the first channel name is read, and Cancel then closes the dialog
                    // without adding a task.
                    ch = Get<ComboBox>(f, "comboBox_CH").Items[0].ToString();
                    Get<Button>(f, "button_Cancel").PerformClick();
                });
                Click(main, "ToolStripMenuItem_DataGrid_Add_Click");
            }
            finally
            {
                // Deleted in finally, so the copy does not outlast this test even when a step
                // throws.
                File.Delete(ini);
            }
            Assert.Equal("NHK総合", ch);
        }

        [Fact]
        public void AddTask_StartsAfterSelectedReservation()
        {
            // SavePath under the Friio registry key is the folder the new task's argument is built
            // from: /rec/ plus ニュース.ts.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Friio").SetValue("SavePath", "/rec/");
            // Adds a second task entry, Backup running /bin/echo, in the same comma-field form
            // that Setting_SavesAndApplies reads back.
            FormMain main = Start(s => s._SETTING_TASK.Add("Backup,/bin/echo,FFFFFFFF,FF000000,FFC0C0C0,0,0,False,,,,,"));
            Reserve(main, "ニュース");
            // With the reservation row selected, TaskAdd fills the file path and start time from
            // it.
            Select(main, 0);
            string arg = null;
            When<FormCreatTask>(f =>
            {
                arg = Get<TextBox>(f, "textBox_Name").Text;
                Get<Button>(f, "button_OK").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_TaskAdd_Click");

            Assert.Equal("/rec/ニュース.ts", arg);
            TaskScheduler.Task t = Saved("Backup(0)");
            Assert.Equal("/rec/ニュース.ts", t.Parameters);
            Assert.Equal("Backup ニュース", t.Comment);
            // One minute after the reservation ends: 21:00 + 30 minutes = 21:30, plus 1 gives
            // 21:31.
            Assert.Equal(Tomorrow.AddHours(21).AddMinutes(31), t.NextRunTime);
        }

        [Fact]
        public void EditReservation_SavesWeeklyDays()
        {
            // A second entry, Friio2, also points at FriioView, which gives the edit dialog two
            // candidate task entries.
            FormMain main = Start(s => s._SETTING_TASK.Add("Friio2," + FriioView + ",FFFFFFFF,FF000000,FFC0C0C0,0,0,True,,,,,"));
            Reserve(main, "ニュース");
            // 最後に予約したのが別の Friio の項目でも、編集するタスクの項目を選ぶ
            Get<MyLib.Settings.Settings>(main, "Set")._DEFAULT_REC_TASK = 1;
            Select(main, 0);
            string[] shown = null;
            When<FormCreatTask>(f =>
            {
                // Read before any change, so these are the values the dialog loaded from the
                // existing task.
                shown = new[] { Get<ComboBox>(f, "comboBox_Task").Text, Get<TextBox>(f, "textBox_Name").Text, Get<ComboBox>(f, "comboBox_CH").Text, Get<ComboBox>(f, "comboBox_StartTime").Text };
                Get<RadioButton>(f, "radioButton_Schedule_Week").Checked = true;
                Get<CheckBox>(f, "checkBox_Week_Mon").Checked = true;
                Get<CheckBox>(f, "checkBox_Week_Wed").Checked = true;
                Type(f, "userControl_TimeBox_End", "22:00");
                Get<Button>(f, "button_OK").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_Edit_Click");

            // The dialog shows Friio, the task's own entry, even though the default record task
            // index was set to 1.
            Assert.Equal(new[] { "Friio", "ニュース", "NHK総合", Tomorrow.ToString("yyyy/MM/dd(ddd)") }, shown);
            // 毎週にすると開始日の曜日にもチェックが入る
            string days = "日月火水木金土";
            // The start day is added to the two checked days, in Sunday-first order; for example,
            // if tomorrow is a Friday (index 5) the expected text is 月,水,金.
            Assert.Equal(string.Join(",", days.Where((d, i) => d == '月' || d == '水' || i == (int)Tomorrow.DayOfWeek)), Row(main, 0)[4]);
            // 21:00 to the new end of 22:00 is 60 minutes.
            Assert.Equal("60分", Row(main, 0)[2]);

            // 有効なタスクの開始日はタスク スケジューラの次回実行日時から取る
            TaskScheduler.Task t = Saved("Friio(0)");
            // The trigger is changed directly in the scheduler, moving the begin date three days
            // out and replacing WeekDays, then saved so that Refresh shows what the scheduler
            // holds.
            TaskScheduler.WeeklyTrigger w = (TaskScheduler.WeeklyTrigger)t.Triggers[0];
            w.BeginDate = Tomorrow.AddDays(3);
            w.WeekDays = (TaskScheduler.DaysOfTheWeek)0x7F;
            t.Save();
            Click(main, "ToolStripMenuItem_DataGrid_Refresh_Click");
            Select(main, 0);
            string day = null;
            When<FormCreatTask>(f =>
            {
                day = Get<ComboBox>(f, "comboBox_StartTime").Text;
                Get<Button>(f, "button_Cancel").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_Edit_Click");
            // The start date comes from the scheduler's trigger, not from the date first entered.
            Assert.Equal(Tomorrow.AddDays(3).ToString("yyyy/MM/dd(ddd)"), day);
        }

        [Fact]
        public void EnableMenu_TogglesDisabled()
        {
            FormMain main = Start();
            Reserve(main, "ニュース");
            Select(main, 0);
            // Enable toggles the state: the first click disables the task and column 8 reads
            // Disabled, and the second click enables it again.
            Click(main, "ToolStripMenuItem_DataGrid_Enable_Click");
            Assert.Equal("false", Row(main, 0)[0]);
            Assert.Equal("Disabled", Row(main, 0)[8]);

            Select(main, 0);
            Click(main, "ToolStripMenuItem_DataGrid_Enable_Click");
            Assert.Equal("true", Row(main, 0)[0]);
        }

        [Fact]
        public void DeleteMenu_DeletesTask()
        {
            FormMain main = Start();
            Reserve(main, "ニュース");
            Select(main, 0);
            // Delete removes both the grid row and the scheduler task, so Saved finds nothing.
            Click(main, "ToolStripMenuItem_DataGrid_Del_Click");
            Assert.Equal(0, Rows(main));
            Assert.Null(Saved("Friio(0)"));
        }

        [Fact]
        public void Refresh_ReloadsByMenuAndTimer()
        {
            FormMain main = Start();
            // This task is stored after the window has loaded, so the grid stays empty until
            // Refresh reads it.
            Store(null);
            Assert.Equal(0, Rows(main));
            Click(main, "ToolStripMenuItem_DataGrid_Refresh_Click");
            Assert.Equal(1, Rows(main));

            main.Close();
            // Auto refresh is set in minutes, so 5 gives a 300000 ms timer interval; the row then
            // appears without any manual refresh.
            main = Restart(s => s._SETTING_AUTO_REFRESH = 5);
            Assert.Equal(0, Rows(main));
            Wait(() => Rows(main) > 0);
            Assert.Equal(1, Rows(main));
            Assert.Equal(5 * 60 * 1000, Get<Timer>(main, "timer_RefreshTask").Interval);

            // 自動更新を 0 にしたら、次の時刻で止まる
            Get<MyLib.Settings.Settings>(main, "Set")._SETTING_AUTO_REFRESH = 0;
            // The tick handler reads the setting itself, so one tick after setting it to 0 turns
            // the timer off.
            Call(main, "timer_RefreshTask_Tick", main, EventArgs.Empty);
            Assert.False(Get<Timer>(main, "timer_RefreshTask").Enabled);
        }

        [Fact]
        public void Setting_SavesAndApplies()
        {
            // 壊れた設定ファイルは初期値で読み、保存で書き直す
            Clean();
            // Both files hold a lone "<", which is not valid XML; the window must still open with
            // default values, and the later save must rewrite both files.
            File.WriteAllText(Path.Combine(Bin, "Setting_Default.xml"), "<");
            File.WriteAllText(Path.Combine(Bin, "NetSetting.xml"), "<");
            FormMain main = Restart();
            string message = null;
            When<FormSetting>(f =>
            {
                Get<TextBox>(f, "textBox_GridBackColor").Text = "FF102030";
                DataGridView g = Get<DataGridView>(f, "dataGridView_Task");
                // The added row becomes index 1, after the existing entry at 0.
                g.Rows.Add("Backup", "/bin/echo");
                // "," は区切りなので入れられない
                g.CurrentCell = g.Rows[1].Cells[1];
                g.BeginEdit(false);
                g.EditingControl.Text = "/bin/a,b";
                WhenMessage(m => message = m, DialogResult.OK);
                g.EndEdit();
                g.CancelEdit();
                Get<CheckBox>(f, "checkBox_Network").Checked = true;
                // Host names are entered one per line, and CRLF splits them into the PC menu items
                // Default and PC2.
                Get<TextBox>(f, "textBox_HostName").Text = "Default\r\nPC2";
                Get<Button>(f, "button_OK").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_Setting_Click");
            Assert.Equal("「,」は名前やパスに使えません", message);
            Assert.Equal(Color_Of("FF102030"), Get<DataGridView>(main, "dataGridView1").BackgroundColor.ToArgb());
            Assert.Equal(new[] { "Default", "PC2" }, Get<ToolStripMenuItem>(main, "ToolStripMenuItem_Change_PC").DropDownItems.Cast<ToolStripItem>().Select(x => x.Text));

            // A colour change followed by Cancel must not be saved; after the restart the
            // background is still FF102030.
            When<FormSetting>(f =>
            {
                Get<TextBox>(f, "textBox_GridBackColor").Text = "FF000000";
                Get<Button>(f, "button_Cancel").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_Setting_Click");
            main.Close();

            main = Restart();
            Assert.Equal(Color_Of("FF102030"), Get<DataGridView>(main, "dataGridView1").BackgroundColor.ToArgb());
            // The new row is saved with the name and path typed in, followed by default colours
            // and flags.
            Assert.Equal("Backup,/bin/echo,FFFFFFFF,FF000000,FFC0C0C0,0,0,False,,,,,", Get<MyLib.Settings.Settings>(main, "Set")._SETTING_TASK[1]);
        }

        [Fact]
        public void IEPG_DroppedFileOpensFilledReservation()
        {
            FormMain main = Start();
            string[] shown = null;
            When<FormCreatTask>(f =>
            {
                shown = new[] { f.Text, Get<TextBox>(f, "textBox_Name").Text, Get<ComboBox>(f, "comboBox_CH").Text };
                Get<Button>(f, "button_OK").PerformClick();
            });
            // Drop hands the main window an iEPG file for tomorrow 21:00 to 21:30, and the create
            // dialog opens filled from it.
            Drop(main, IEPG(Tomorrow.AddHours(21), "21:30"));

            Assert.Equal(new[] { "予約の作成", "ニュース", "NHK総合" }, shown);
            Assert.Equal(new[] { "true", Tomorrow.AddHours(21).ToString("yy/MM/dd(ddd) HH:mm"), "30分", "ニュース", "1回", "NHK総合" },
                Row(main, 0).Take(6));
        }

        [Fact]
        public void ChangePC_LoadsThatPCsTasks()
        {
            Clean();
            // Network mode is saved before the window starts, with two host names and Default
            // selected.
            NetSetting n = new NetSetting();
            n._SETTING_NETWORK = true;
            n._SETTING_HOST_NAME.Add("Default");
            n._SETTING_HOST_NAME.Add("PC2");
            n._DEFAULT_HOST_NAME = "Default";
            n.SaveXml();
            // PC2 gets its own settings under SetName("PC2"), with a different zone so the switch
            // can be seen.
            MyLib.Settings.Settings pc2 = new MyLib.Settings.Settings();
            pc2.SetName("PC2");
            pc2.LoadXml();
            pc2._SETTING_FRIIOZONE = "大阪";
            pc2.SaveXml();
            // The only stored task belongs to PC2, so the Default PC starts with no rows.
            Store("PC2");
            FormMain main = Restart();
            Assert.Equal(0, Rows(main));

            ToolStripMenuItem pc = Get<ToolStripMenuItem>(main, "ToolStripMenuItem_Change_PC");
            Assert.Equal(new[] { "Default", "PC2" }, pc.DropDownItems.Cast<ToolStripItem>().Select(x => x.Text));
            // The second menu item switches to PC2: the title gains the host name, and both the
            // tasks and the settings become PC2's.
            pc.DropDownItems[1].PerformClick();

            Assert.Equal("FriioTaskScheduler  (PC2)", main.Text);
            Assert.Equal("Friio(0)", Row(main, 0)[7]);
            Assert.Equal("大阪", Get<MyLib.Settings.Settings>(main, "Set")._SETTING_FRIIOZONE);
        }

        [Fact]
        public void StartFriioView_MendsWindowSizeAndStarts()
        {
            // Sixteen zero bytes; after the StartFriio click, the Int32 values at offsets 8 and 12
            // must read 640 and 360.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Friio").SetValue("VideoWindowPos", new byte[16]);
            FormMain main = Start();
            Get<ContextMenuStrip>(main, "contextMenuStrip_DataGridView").Show(main, 10, 10);
            // The StartFriio item shows while no FriioView process runs and is hidden once one is
            // running.
            Assert.True(Get<ToolStripMenuItem>(main, "ToolStripMenuItem_DataGrid_StartFriio").Visible);

            Click(main, "ToolStripMenuItem_DataGrid_StartFriio_Click");
            try
            {
                byte[] pos = (byte[])Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Friio").GetValue("VideoWindowPos");
                Assert.Equal(640, BitConverter.ToInt32(pos, 8));
                Assert.Equal(360, BitConverter.ToInt32(pos, 12));
                Wait(() => System.Diagnostics.Process.GetProcessesByName("FriioView").Length > 0);
                Get<ContextMenuStrip>(main, "contextMenuStrip_DataGridView").Close();
                Get<ContextMenuStrip>(main, "contextMenuStrip_DataGridView").Show(main, 10, 10);
                Assert.False(Get<ToolStripMenuItem>(main, "ToolStripMenuItem_DataGrid_StartFriio").Visible);
            }
            finally
            {
                Get<ContextMenuStrip>(main, "contextMenuStrip_DataGridView").Close();
                // Every FriioView process is killed in finally, so none is left running after this
                // test even when a check fails.
                foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName("FriioView"))
                {
                    p.Kill();
                }
            }
        }

        [Fact]
        public void Tray_HidesAndShowsAndExits()
        {
            FormMain main = Start();
            NotifyIcon icon = Get<NotifyIcon>(main, "notifyIcon1");
            // 利用者が最小化するときと同じに、プログラムが自分のアクティブ化を受け取ってから最小化する
            bool active = false;
            main.Activated += (s, e) => active = true;
            main.Activate();
            Wait(() => active);
            main.WindowState = FormWindowState.Minimized;
            // Minimising hides the form and shows the tray icon; View reverses both, and Exit
            // disposes the form rather than hiding it.
            Wait(() => !main.Visible && icon.Visible);
            Assert.False(main.Visible);
            Assert.True(icon.Visible);

            Click(main, "ToolStripMenuItem_Notify_View_Click");
            Assert.True(main.Visible);
            Assert.False(icon.Visible);

            Click(main, "ToolStripMenuItem_Notify_Exit_Click");
            Assert.True(main.IsDisposed);
        }

        /// <summary>
        /// Parses hex ARGB text into the int that ToArgb returns; with base 16, "FFFFFFFF" is read
        /// as two's complement and gives -1.
        /// </summary>
        private static int Color_Of(string argb)
        {
            return Convert.ToInt32(argb, 16);
        }
    }
}
