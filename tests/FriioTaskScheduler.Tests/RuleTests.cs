/*
 * Checks the rules the jobs depend on: input checks in the create dialog, the command line built
 * from a reservation, the start margin, iEPG drops, the linked time boxes, the calendar, and the
 * comma-field list and INI helpers. Most tests start the main window, queue a FormCreatTask
 * handler and open the dialog with the Add menu click. Refused also queues a message handler that
 * records the text and answers Cancel, so a refused entry adds no row. The last two tests call
 * ClassArrayList and INI directly, without any window.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FrrioTaskScheduler;
using Xunit;
using static FriioTaskScheduler.Tests.Helper;

namespace FriioTaskScheduler.Tests
{
    // 仕事が頼っている規則の確認
    public class RuleTests
    {
        // 予約の追加で fill の入力をして完了したときのエラーメッセージ
        private static string Refused(FormMain main, Action<FormCreatTask> fill)
        {
            // This stays empty when no message appears, which is how accepted input shows up.
            string message = "";
            When<FormCreatTask>(f =>
            {
                // A valid reservation is filled first and fill then breaks one field, so each
                // message comes from that single change.
                Fill(f, "ニュース", 0, Tomorrow.AddHours(21), "21:30");
                fill(f);
                WhenMessage(m => message = m, DialogResult.Cancel);
                Get<Button>(f, "button_OK").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_Add_Click");
            return message;
        }

        [Fact]
        public void CheckCreatTask_RefusesBadInput()
        {
            FormMain main = Start();
            Assert.Equal("番組名に記入をしてください", Refused(main, f => Get<TextBox>(f, "textBox_Name").Text = ""));
            Assert.Equal("チャンネルを選択してください", Refused(main, f => Get<ComboBox>(f, "comboBox_CH").SelectedIndex = -1));
            // Yesterday as the start date.
            Assert.Equal("開始日が不正です", Refused(main, f => Get<ComboBox>(f, "comboBox_StartTime").Text = DateTime.Today.AddDays(-1).ToString("yyyy/MM/dd(ddd)")));
            Assert.Equal("毎週の予約を1つ以上チェックしてください", Refused(main, f =>
            {
                Get<RadioButton>(f, "radioButton_Schedule_Week").Checked = true;
                foreach (CheckBox c in Get<GroupBox>(f, "groupBox_Week").Controls)
                {
                    c.Checked = false;
                }
            }));
            Assert.Equal("終了日が不正です", Refused(main, f =>
            {
                Get<CheckBox>(f, "checkBox_Enable_EndTime").Checked = true;
                // An end date of today falls before the start date of tomorrow.
                Get<ComboBox>(f, "comboBox_EndTime").Text = DateTime.Today.ToString("yyyy/MM/dd(ddd)");
            }));
            // A recording length of zero.
            Assert.Equal("録画時間が不正です", Refused(main, f => Type(f, "userControl_TimeBox_Rec", "00:00")));
            // None of the refused attempts created a task.
            Assert.Equal(0, Rows(main));

            When<FormCreatTask>(f =>
            {
                Fill(f, "ニュース", 0, Tomorrow.AddHours(21), "21:30");
                Get<Button>(f, "button_OK").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_Add_Click");
            // Moving the start to 21:10 keeps the 30-minute length, giving 21:10 to 21:40, which
            // still overlaps the stored 21:00 to 21:30.
            Assert.EndsWith("と時間が重複しています！", Refused(main, f => Type(f, "userControl_TimeBox_Start", "21:10")));
            Assert.EndsWith("と時間が重複しています！", Refused(main, f =>
            {
                // 21:05 to 21:25 lies inside the stored slot.
                Type(f, "userControl_TimeBox_Start", "21:05");
                Type(f, "userControl_TimeBox_End", "21:25");
            }));
            // The same times are accepted once the reservation is disabled, with no message, so
            // the row count becomes 2.
            Assert.Equal("", Refused(main, f => Get<CheckBox>(f, "checkBox_Disabled").Checked = true));
            Assert.Equal(2, Rows(main));
        }

        [Fact]
        public void RefusedInput_RetryReopensDialog()
        {
            FormMain main = Start();
            int opened = 0;
            When<FormCreatTask>(f =>
            {
                opened++;
                Fill(f, "", 0, Tomorrow.AddHours(21), "21:30");
                // Answering Retry reopens the dialog, and the nested When handles that second
                // opening by fixing the name, so opened reaches 2 and one row is added.
                WhenMessage(m => When<FormCreatTask>(g =>
                {
                    opened++;
                    Get<TextBox>(g, "textBox_Name").Text = "ニュース";
                    Get<Button>(g, "button_OK").PerformClick();
                }), DialogResult.Retry);
                Get<Button>(f, "button_OK").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_Add_Click");
            Assert.Equal(2, opened);
            Assert.Equal("ニュース", Row(main, 0)[3]);
        }

        [Fact]
        public void CommandLine_OptionsAndGridReadBack()
        {
            FormMain main = Start(s =>
            {
                // Device, timestamp and a delay of 10 are turned on, so each adds its own switch
                // to the command line.
                s._SETTING_REC_DEVICE_ENABLE = true;
                s._SETTING_AUTO_ADD_TIMESTAMP = true;
                s._SETTING_RECDELAY = 10;
            });
            When<FormCreatTask>(f =>
            {
                // Channel index 1 and 21:00 to 22:15 give -c 26 and -r 75.
                Fill(f, "ニュース", 1, Tomorrow.AddHours(21), "22:15");
                Get<CheckBox>(f, "checkBox_Exit").Checked = true;
                Get<CheckBox>(f, "checkBox_Error").Checked = true;
                Get<CheckBox>(f, "checkBox_Preview").Checked = true;
                Get<ComboBox>(f, "comboBox_FriioDevice").SelectedIndex = 2;
                Get<Button>(f, "button_OK").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_Add_Click");

            // The timestamp setting appends _yyMMdd-HHmm of the start to the file name; -d 10 is
            // the delay, and the flags after it follow the three checkboxes and device index 2.
            Assert.Equal("-f \"ニュース_" + Tomorrow.ToString("yyMMdd") + "-2100.ts\" -r 75 -c 26 -d 10 -x -e -n -o 2", Saved("Friio(0)").Parameters);
            string[] row = Row(main, 0);
            // The grid reads the length, channel, end time and device back from the saved task.
            Assert.Equal(new[] { "75分", "NHK教育", "22:15", "2" }, new[] { row[2], row[5], row[9], row[10] });
        }

        [Fact]
        public void StartMargin_MovesWeeklyDaysBack()
        {
            // This finds the next Monday on or after tomorrow: for example, if tomorrow is
            // Thursday (4), (1 - 4 + 7) % 7 = 4 days on.
            DateTime monday = Tomorrow.AddDays(((int)DayOfWeek.Monday - (int)Tomorrow.DayOfWeek + 7) % 7);
            FormMain main = Start(s => s._SETTING_START_MARGIN = 5);
            When<FormCreatTask>(f =>
            {
                Fill(f, "ニュース", 0, monday.AddMinutes(2), "00:32");
                Get<RadioButton>(f, "radioButton_Schedule_Week").Checked = true;
                Get<Button>(f, "button_OK").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_Add_Click");

            TaskScheduler.WeeklyTrigger w = (TaskScheduler.WeeklyTrigger)Saved("Friio(0)").Triggers[0];
            // A 5-minute margin takes 00:02 back across midnight to Sunday 23:57, so the weekly
            // day moves back as well, and the length grows by the margin: 30 + 5 = 35.
            Assert.Equal(TaskScheduler.DaysOfTheWeek.Sunday, w.WeekDays);
            Assert.Equal(new[] { 23, 57 }, new[] { (int)w.StartHour, (int)w.StartMinute });
            Assert.Equal("-f \"ニュース.ts\" -r 35 -c 27", Saved("Friio(0)").Parameters);
        }

        [Fact]
        public void IEPG_SameProgrammeIsEditedOrDisabled()
        {
            FormMain main = Start(s => s._SETTING_EDIT_IEPG = true);
            // With one stored 21:00 to 21:30 ニュース task and iEPG editing on, a drop for the same
            // programme opens the edit dialog instead of adding a task.
            Store(null);
            Click(main, "ToolStripMenuItem_DataGrid_Refresh_Click");
            string title = null;
            When<FormCreatTask>(f =>
            {
                title = f.Text;
                Get<Button>(f, "button_OK").PerformClick();
            });
            Drop(main, IEPG(Tomorrow.AddHours(21).AddMinutes(10), "21:40"));
            Assert.Equal("予約の編集", title);
            Assert.Equal(1, Rows(main));
            // The edit moved the start to 21:10.
            Assert.Equal(Tomorrow.AddHours(21).AddMinutes(10), Saved("Friio(0)").NextRunTime);

            // A drop whose end equals its start, 21:10 to 21:10, disables the matching task
            // without opening any dialog.
            Drop(main, IEPG(Tomorrow.AddHours(21).AddMinutes(10), "21:10"));
            Assert.Equal("false", Row(main, 0)[0]);
        }

        [Fact]
        public void IEPG_AutoEntryAndTimesPast24()
        {
            FormMain main = Start(s => s._SETTING_AUTO_ENTRY = true);
            // Auto entry saves without showing the dialog; an end of 25:30 means 01:30 the next
            // day, so 21:00 to 25:30 is 270 minutes.
            Drop(main, IEPG(Tomorrow.AddHours(21), "25:30"));
            Assert.Equal("270分", Row(main, 0)[2]);
            // iEPG_Time_Substring turns hours past 24 into the next day: 25:30 becomes 01:30 one
            // day later.
            Assert.Equal(Tomorrow.AddDays(1).AddHours(1).AddMinutes(30), Call(main, "iEPG_Time_Substring", Tomorrow.Year.ToString(), Tomorrow.Month.ToString(), Tomorrow.Day.ToString(), "25:30"));
        }

        [Fact]
        public void IEPG_TwoHandlersAskWhichOne()
        {
            // A second iEPG handler makes a drop ask which one to use, through FormCheckiEPG.
            FormMain main = Start(s => s._SETTING_IEPG.Add("他のソフト,/bin/true"));
            When<FormCheckiEPG>(f =>
            {
                // Choosing index 1, the other handler, adds no reservation.
                Get<ListBox>(f, "listBox_iEPG").SelectedIndex = 1;
                Get<Button>(f, "button_OK").PerformClick();
            });
            Drop(main, IEPG(Tomorrow.AddHours(21), "21:30"));
            Assert.Equal(0, Rows(main));

            // OK with the default choice leads on to the create dialog.
            When<FormCheckiEPG>(f => Get<Button>(f, "button_OK").PerformClick());
            When<FormCreatTask>(f => Get<Button>(f, "button_OK").PerformClick());
            Drop(main, IEPG(Tomorrow.AddHours(21), "21:30"));
            Assert.Equal("ニュース", Row(main, 0)[3]);
        }

        [Fact]
        public void TimeBox_StartEndAndLengthFollowEachOther()
        {
            FormMain main = Start();
            string[] cmd = new string[3];
            When<FormCreatTask>(f =>
            {
                Fill(f, "ニュース", 0, Tomorrow.AddHours(21), "21:30");
                Type(f, "userControl_TimeBox_Start", "22:00");
                UserControl_TimeBox start = Get<UserControl_TimeBox>(f, "userControl_TimeBox_Start");
                // This scroll event moves the start one minute later, to 22:01, and the end
                // follows to keep 30 minutes, at 22:31.
                Call(start, "vScrollBar_Time_Scroll", start, new ScrollEventArgs(ScrollEventType.SmallDecrement, 1, 0));
                cmd[0] = Get<UserControl_TimeBox>(f, "userControl_TimeBox_End").Time.ToString("HH:mm");
                // Setting the end changes the length: 22:01 to 23:15 is 74 minutes.
                Type(f, "userControl_TimeBox_End", "23:15");
                cmd[1] = Get<TextBox>(f, "textBox_Cmd").Text;
                // Setting the length moves the end: 22:01 plus 120 minutes wraps to 00:01.
                Type(f, "userControl_TimeBox_Rec", "02:00");
                cmd[2] = Get<UserControl_TimeBox>(f, "userControl_TimeBox_End").Time.ToString("HH:mm");
                Get<Button>(f, "button_Cancel").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_Add_Click");
            Assert.Equal("22:31", cmd[0]);
            Assert.EndsWith("-r 74 -c 27", cmd[1]);
            Assert.Equal("00:01", cmd[2]);
        }

        [Fact]
        public void Calendar_SetsStartDate()
        {
            FormMain main = Start();
            string day = null;
            When<FormCreatTask>(f =>
            {
                // The calendar handler is queued first, then MouseDown on the start combo opens
                // FormCalendar, and accepting tomorrow + 3 writes that date into the combo.
                When<FormCalendar>(c =>
                {
                    c.monthCalendar1.SelectionStart = Tomorrow.AddDays(3);
                    c.AcceptButton.PerformClick();
                });
                Call(f, "comboBox_StartTime_MouseDown", f, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                day = Get<ComboBox>(f, "comboBox_StartTime").Text;
                Get<Button>(f, "button_Cancel").PerformClick();
            });
            Click(main, "ToolStripMenuItem_DataGrid_Add_Click");
            Assert.Equal(Tomorrow.AddDays(3).ToString("yyyy/MM/dd(ddd)"), day);
        }

        [Fact]
        public void ClassArrayList_CommaFields()
        {
            ClassArrayList cal = new ClassArrayList();
            ArrayList al = new ArrayList { "Friio,/a,1,2,3,0,0,True", "Backup,/b,1,2,3,0,0,False" };
            // ArrayList_Edit(1, 1, ...) replaces field 1 of entry 1 and leaves the other fields as
            // they were.
            cal.ArrayList_Edit(1, 1, "/c", al);
            Assert.Equal("Backup,/c,1,2,3,0,0,False", al[1]);
            // With true, the name matches without its (n) suffix; with false, the full string must
            // match, so nothing is found.
            Assert.Equal(1, cal.ArrayList_Name_IndexOf("Backup(3)", al, true));
            Assert.Equal(-1, cal.ArrayList_Name_IndexOf("Backup(3)", al, false));
            // Returns true for Friio and false for a name that is not in the list.
            Assert.True(cal.ArrayList_FriioTask_IndexOf("Friio", al));
            Assert.False(cal.ArrayList_FriioTask_IndexOf("Other", al));
        }

        [Fact]
        public void INI_MissingSectionIsError()
        {
            // FriioView's channels.ini has the sections 東京 and 大阪; a missing section gives a
            // single "Error" key, and a key lookup in it gives an empty string.
            MyLib.INI.INI ini = new MyLib.INI.INI(Path.Combine(Path.GetDirectoryName(FriioView), "channels.ini"));
            Assert.Equal(new[] { "東京", "大阪" }, ini.GetAllSection());
            Assert.Equal(new[] { "Error" }, ini.GetAllKey("北海道"));
            Assert.Equal("毎日放送", ini.GetKeyWord("大阪", "16"));
            Assert.Equal("", ini.GetKeyWord("北海道", "16"));
        }
    }
}
