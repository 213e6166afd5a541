/*
 * Shows the Windows Task Scheduler tasks of the local machine or of a chosen network host in a
 * grid, and lets the user create, edit, enable, disable and delete them through FormCreatTask.
 * Tasks can also be registered from iEPG files that are dropped on the form or passed on the
 * command line. Every grid row is rebuilt from the scheduler by ListTasks, and the grid text is
 * later parsed back when checking for overlaps and duplicates, so the display formats and the
 * per-task minute offsets have to stay in step. The Set, _NetSet and _PC_NAME fields hold the
 * current host and its settings, and Check_Change_PC swaps them as a unit. The DoNotRefresh and
 * RefreshNow flags keep the refresh timer from rebuilding the grid while a dialog is open or rows
 * are being scanned by index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TaskScheduler;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;
using MyLib;

namespace FrrioTaskScheduler
{
  public partial class FormMain : Form
  {
    /// <summary>
    /// Called with a null process-id pointer, so only the return value is used: the id of the
    /// thread that owns the given window. this_activate stores it in FormHandle.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern int GetWindowThreadProcessId(IntPtr hWnd,IntPtr ProcessId);        // プロセスIDを取得する関数

    [DllImport("user32.dll")]
    private static extern IntPtr GetForegroundWindow();        // 最前面にあるウィンドウのハンドルを取得する関数

    /// <summary>
    /// this_activate uses this to join its input queue to the foreground window's thread for a
    /// moment, which lets Activate take focus away from another application.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern bool AttachThreadInput(int idAttach,int idAttachTo, bool fAttach);    // スレッドの入力キュー結合状態を変更する関数

    /// <summary>
    /// 設定
    /// </summary>
    private MyLib.Settings.Settings Set;

    /// <summary>
    /// Network settings, loaded once in the constructor. They supply the host list for the PC menu,
    /// the network-mode switch, and the default host, which is written back on close and on every
    /// PC switch.
    /// </summary>
    private NetSetting _NetSet;

    /// <summary>
    /// True only while timer_RefreshTask_Tick is running. Refresh_DataGridView checks it so that it
    /// does not re-arm the timer from inside a tick.
    /// </summary>
    private bool RefreshNow;

    /// <summary>
    /// Set while a dialog is open or while code walks dataGridView1.Rows by index. Because
    /// ListTasks clears and re-adds every row, the refresh tick skips its rebuild while this is
    /// true.
    /// </summary>
    private bool DoNotRefresh;

    /// <summary>
    /// Holds one item per host, rebuilt by Add_contextMenu_ChangePC. It stays null until network
    /// mode has been on at least once.
    /// </summary>
    private ToolStripMenuItem[] ToolStripMenuItem_ChangePC_Add;

    /// <summary>
    /// 静的配列のというかJAVAスクリプトのような
    /// </summary>
    private ClassArrayList CAL = new ClassArrayList();

    /// <summary>
    /// Host whose tasks are shown. Both "" and "Default" mean the local machine in GoComputer,
    /// Check_FriioView and the window title.
    /// </summary>
    private string _PC_NAME = "";

    /// <summary>
    /// The order matters: network settings load first, then the host is chosen, and only then are
    /// the settings for that host loaded.
    /// </summary>
    public FormMain()
    {
      // Must run first, because Add_contextMenu_ChangePC fills the designer-created
      // ToolStripMenuItem_Change_PC.
      InitializeComponent();   

      _NetSet = new NetSetting();
      _NetSet.LoadXml();

      // The host name has to be set before Set.LoadXml, because Set.SetName is called with it
      // before loading. Check_Change_PC uses the same SetName/LoadXml pair when it switches hosts.
      _PC_NAME = _NetSet._DEFAULT_HOST_NAME;
      Add_contextMenu_ChangePC();

      Set = new MyLib.Settings.Settings();
      Set.SetName(_PC_NAME);
      Set.LoadXml();

      // Only the window state is restored here. Position, size and column layout are applied in
      // Form1_Load by Get_Default_Setting.
      this.WindowState = Set._FORM_WINDOWS_STATE;
    }

    private void Form1_Load(object sender,EventArgs e)
    {      
      // Turning visual styles off lets the header colours set in Get_Default_Setting show. With
      // visual styles on, WinForms ignores header cell style colours.
      this.dataGridView1.EnableHeadersVisualStyles = false;
      // Applies the saved layout before the first fill, so columns have their stored widths and
      // order when the rows arrive.
      Get_Default_Setting();

      // When _SETTING_AUTO_REFRESH is non-zero this only arms timer_RefreshTask, and the grid is
      // filled about 100 ms later on the first tick.
      Refresh_DataGridView();

      // If the stored sort key does not index a column, Columns[] throws. The exception is
      // swallowed and the grid stays unsorted.
      try
      {
        // Any stored value other than exactly "Ascending" sorts descending. Set_Default_Setting
        // stores SortOrder.ToString(), so the saved text is "Ascending" or "Descending".
        ListSortDirection ls = ((Set._GRID_ORDER == "Ascending") ? ListSortDirection.Ascending : ListSortDirection.Descending);        
        this.dataGridView1.Sort(dataGridView1.Columns[Set._GRID_SORT_KEY],ls);
      }
      catch
      {
      }

      Check_FriioView();
      
      if(_PC_NAME != "Default" && _PC_NAME != "")
      {
        this.Text = "FriioTaskScheduler  (" + _PC_NAME + ")";
      }

      // timer1 fires once, 500 ms later, after Load has returned. The command-line file is handled
      // there instead of during Load.
      this.timer1.Enabled = true;      
    }

    private void Form1_FormClosing(object sender,FormClosingEventArgs e)
    {
      // Saves the window and grid layout into the settings of the host that is currently shown.
      Set_Default_Setting();

      // Only in network mode is the last viewed host remembered as the default for the next start.
      if(_NetSet._SETTING_NETWORK == true)
      {
        _NetSet._DEFAULT_HOST_NAME = _PC_NAME;
        _NetSet.SaveXml();
      }

      // Hides the tray icon so it does not stay behind in the notification area after the process
      // ends.
      notifyIcon1.Visible = false;
    }

    /// <summary>
    /// Also wired to Deactivate. On minimise the form hides itself and leaves only the tray icon.
    /// Show_Form reverses this.
    /// </summary>
    private void FormMain_ClientSizeChanged(object sender,EventArgs e)
    {
      //最小化ボタンがクリックされたかどうかを調べる  
      if(this.WindowState == FormWindowState.Minimized)  
      {  
        //ウィンドウを非表示にする  
        this.Hide();
        notifyIcon1.Visible = true;
      }  
    }

    #region こちらのほうがうまく動く別にtaskschedulerの方はいらない気がする
    /// <summary>
    /// Returns a new ScheduledTasks on every call, and the caller must Dispose it. "" or "Default"
    /// connects locally; a host such as PC1 becomes \\PC1. On failure it shows an error box and
    /// returns null.
    /// </summary>
    private TaskScheduler.ScheduledTasks GoComputer(string machine)
    {
      TaskScheduler.ScheduledTasks _ScheduledTasks;      
      try
      {
        if(machine == "" || machine == "Default")
        {
          _ScheduledTasks = new TaskScheduler.ScheduledTasks();
        }
        else
        {
          _ScheduledTasks = new TaskScheduler.ScheduledTasks(@"\\" + machine);
        }
      }
      catch(Exception except)
      {
        MessageBox.Show(machine +  "のPCのタスクスケジュールにアクセス出来ません \n" + except.Message
          ,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
        _ScheduledTasks = null;
      }  

      return _ScheduledTasks;
    }

    /// <summary>
    /// Maps each checked day to the previous weekday: Sun becomes Saturday, Mon becomes Sunday, and
    /// so on to Sat becoming Friday. For example, Mon and Wed give Sunday|Tuesday. Bits already in
    /// Dw are kept because each day is OR-ed in.
    /// </summary>
    private DaysOfTheWeek SetWeekly_Late(DaysOfTheWeek Dw,FormCreatTask f)
    {      
      //設定指定曜日をが1~7なので順番ず故格納していくし金土李元した
      if(f.Task_Schedule_Sun == true)
      {
        Dw |= DaysOfTheWeek.Saturday;
      }

      if(f.Task_Schedule_Mon == true)
      {
        Dw |= DaysOfTheWeek.Sunday;
      }

      if(f.Task_Schedule_Tue == true)
      {
        Dw |= DaysOfTheWeek.Monday;
      }

      if(f.Task_Schedule_Wed == true)
      {
        Dw |= DaysOfTheWeek.Tuesday;
      }

      if(f.Task_Schedule_Thu == true)
      {
        Dw |= DaysOfTheWeek.Wednesday;
      }

      if(f.Task_Schedule_Fri == true)
      {
        Dw |= DaysOfTheWeek.Thursday;
      }

      if(f.Task_Schedule_Sat == true)
      {
        Dw |= DaysOfTheWeek.Friday;
      }

      return Dw;
    }

    /// <summary>
    /// Maps each checked day one-to-one to the same DaysOfTheWeek flag, OR-ing into whatever Dw
    /// already holds.
    /// </summary>
    private DaysOfTheWeek SetWeekly_Nomal(DaysOfTheWeek Dw,FormCreatTask f)
    {      
      //設定指定曜日をが1~7なので順番ず故格納していくし金土李元した
      if(f.Task_Schedule_Sun == true)
      {
        Dw |= DaysOfTheWeek.Sunday;
      }

      if(f.Task_Schedule_Mon == true)
      {
        Dw |= DaysOfTheWeek.Monday;
      }

      if(f.Task_Schedule_Tue == true)
      {
        Dw |= DaysOfTheWeek.Tuesday;
      }

      if(f.Task_Schedule_Wed == true)
      {
        Dw |= DaysOfTheWeek.Wednesday;
      }

      if(f.Task_Schedule_Thu == true)
      {
        Dw |= DaysOfTheWeek.Thursday;
      }

      if(f.Task_Schedule_Fri == true)
      {
        Dw |= DaysOfTheWeek.Friday;
      }

      if(f.Task_Schedule_Sat == true)
      {
        Dw |= DaysOfTheWeek.Saturday;
      }

      return Dw;
    }

    /// <summary>
    /// Builds the day mask from scratch and appends one weekly trigger at the form's hour and
    /// minute. CreateTask relies on this trigger being Triggers[0].
    /// </summary>
    private TaskScheduler.Task SetWeekDay(TaskScheduler.Task t,FormCreatTask f)
    {
      DaysOfTheWeek Dw = (DaysOfTheWeek)0;
      // A DaySpan of 0 uses the same-day mapping. Any other value uses SetWeekly_Late, which moves
      // every day back by one.
      if(f.Task_RecStart_DateTime_DaySpan == 0)
      {
        Dw = SetWeekly_Nomal(Dw,f);
      }
      else
      {
        Dw = SetWeekly_Late(Dw,f);
      }
      
      TaskScheduler.WeeklyTrigger w= new WeeklyTrigger(f.Task_RecStartTime_Hour,f.Task_RecStartTime_Min,Dw);        
      t.Triggers.Add(w);    
      return t;
    }

    /// <summary>
    /// Appends a single run-once trigger at the form's start date and time.
    /// </summary>
    private TaskScheduler.Task SetOnceDay(TaskScheduler.Task t,FormCreatTask f)
    {
      t.Triggers.Add(new RunOnceTrigger(f.Task_RecStart_DateTime));
      return t;
    }

    /// <summary>
    /// Returns "" on success, or a message that Show_FormCreatTask shows as an error. Every early
    /// return after the connection succeeds disposes _ScheduledTasks first.
    /// </summary>
    private string CreateTask(string name,FormCreatTask f,CreateTaskMode c)
    {
      TaskScheduler.ScheduledTasks _ScheduledTasks = GoComputer(_PC_NAME);
      if(_ScheduledTasks == null)
      {        
        return "タスクスケジュールにアクセス出来ませんでした";
      }

      // The numbered task name, for example Rec(2), is looked up in Set._SETTING_TASK. A result of
      // -1 aborts before anything is written.
      int No = CAL.ArrayList_Name_IndexOf(name,Set._SETTING_TASK,true);
      if(No == -1)
      {
        _ScheduledTasks.Dispose();
        return "タスク名が登録されていません";
      }
      // The executable path comes from the PATH column of the setting row. It is used for both
      // ApplicationName and the working directory.
      string FileName = CAL.ArrayList_Get(No,(int)SETTING_TASK.PATH,Set._SETTING_TASK);
      if(FileName == "")
      {
        _ScheduledTasks.Dispose();
        return "タスクの実行ファイルが登録されていません";
      }

      TaskScheduler.Task Task;

      // NEW and IEPG modes create a fresh task, and an ArgumentException from CreateTask is
      // reported as a failure. EDIT mode opens the existing task by the same name.
      if(c != CreateTaskMode.EDIT)
      {
        try
        {
          Task = _ScheduledTasks.CreateTask(name);
        }
        catch(System.ArgumentException)
        {
          _ScheduledTasks.Dispose();
          return "タスクにアクセス出来ませんでした";
        }
      }
      else
      {
        Task = _ScheduledTasks.OpenTask(name);
      }

      //有効無効の拳製
      if(f.Task_Disable == true)
      {
        // When the task should be disabled, the Disabled bit is OR-ed into the existing flags.
        Task.Flags |= TaskScheduler.TaskFlags.Disabled;
      }
      else
      {
        // Otherwise all flags are cleared at once. DeleteWhenDone and SystemRequired are OR-ed
        // back in just before Save.
        Task.Flags = (TaskScheduler.TaskFlags)0;
      }

      Task.ApplicationName = FileName;

      // For flagged tasks the form's command text goes to Parameters and the program name to
      // Comment. GridData_Duration, GridData_CH and GridData_Device later parse the "-r ", "-c "
      // and "-o " parts back out of Parameters.
      if(CAL.ArrayList_FriioTask_IndexOf(No,Set._SETTING_TASK) == true)
      {
        Task.Parameters = f.Task_Cmd;
        Task.Comment = f.Task_Name;
      }
      else
      {
        Task.Parameters = f.Task_Name;
        Task.Comment = f.Task_Comment;
      }

      Task.Creator = Set._SETTING_USERNAME;
      // The working directory is the executable's folder plus a trailing backslash.
      Task.WorkingDirectory = (new System.IO.FileInfo(FileName)).DirectoryName + @"\";
      string username = Set._SETTING_USERNAME;

      // An empty user name is passed with a null password instead of the stored one.
      if(username == "")
      {
        Task.SetAccountInformation(username, null);
      }
      else
      {
        Task.SetAccountInformation(username, Set._SETTING_PASSWORD);
      }

      // Sets a maximum run time of 51 days.
      Task.MaxRunTime =  new System.TimeSpan(51, 0, 0, 0);        

      //設定更新の場合は、一旦トリガーを削除する
      if(c == CreateTaskMode.EDIT)
      {
        // In EDIT mode all old triggers are removed, so the single trigger added below becomes
        // Triggers[0], which the end-date step writes to.
        while(Task.Triggers.Count > 0)
        {
          Task.Triggers.Remove(Task.Triggers[0]);
        }          
      }

      // A weekly schedule gets a WeeklyTrigger; anything else gets a RunOnceTrigger.
      if(f.Task_Schedule == true)
      {
        //毎週って言うから曜日も考える必要がある
        Task = SetWeekDay(Task,f);
      }
      else
      {
        //一回限りって柬言うから終了日とか考える必要がない
        Task = SetOnceDay(Task,f);
      }      

      //終了日
      if(f.Task_EndDat_Enable == true)
      {
        //毎週の予約も1回限りも一緒ぽ
        Task.Triggers[0].EndDate = f.Task_EndDay;
      }
      
      //ステータスを設定する
      Task.Flags |= TaskScheduler.TaskFlags.DeleteWhenDone;
      // These flags are added after the earlier reset, so they are present whether or not the task
      // was disabled.
      Task.Flags |= TaskScheduler.TaskFlags.SystemRequired;
      // Save commits every change above. Both COM wrappers are then disposed, the task first.
      Task.Save();
      Task.Dispose();
      _ScheduledTasks.Dispose();
      return "";
    }

    /// <summary>
    /// Shows the create or edit dialog and its validation loop. On OK, the dialog's settings object
    /// replaces Set before the task is written, so settings changed inside the dialog take effect
    /// at once.
    /// </summary>
    private void Show_FormCreatTask(CreateTaskMode c,string[] s,bool ModeiEPG)
    {
      FormCreatTask f = new FormCreatTask();
      // Brings this form to the front first, so the modal dialog does not open behind another
      // application's window, for example after a file drop.
      this_activate();

      if(Open_CreatTask(c,s,f,false,ModeiEPG) == DialogResult.OK)
      {
        f.SetSetting();
        Set = f.Setting;

        string name;

        if(c != CreateTaskMode.EDIT)
        {
          int i = 0;
          // Finds the lowest unused suffix. With rows Rec(0) and Rec(1) present, i reaches 2 and
          // the new name becomes Rec(2).
          while(Get_UseTaskNo(i,f.Task_Task))
          {
            i++;
          }
          name = f.Task_Task + "(" + i + ")";
        }
        else
        {
          // An edit keeps the scheduler's existing task name, so CreateTask opens and overwrites
          // that same task.
          name = s[(int)EditTaskData.TASK_NAME];
        }
        string Result = this.CreateTask(name,f,c);
        if(Result != "")
        {
          MessageBox.Show(Result,"タスク作成失敗",MessageBoxButtons.OK,MessageBoxIcon.Error);
        }

        // Refreshes even when CreateTask failed, so the grid matches the scheduler.
        Refresh_DataGridView();
      }

      // The dialog is disposed whatever the result was.
      f.Dispose();
    }
    #endregion

    #region タスク編集系
    /// <summary>
    /// Flips the Disabled bit of the named task: XOR clears it when it is set, and OR sets it when
    /// it is clear. The grid is refreshed even if the connection failed.
    /// </summary>
    private void Schedule_Change(string name)
    {
      TaskScheduler.ScheduledTasks _ScheduledTasks = GoComputer(_PC_NAME);
      if(_ScheduledTasks != null)
      {
        TaskScheduler.Task t = _ScheduledTasks.OpenTask(name);
        if( t!= null)
        {
          if((t.Flags & TaskScheduler.TaskFlags.Disabled) == TaskScheduler.TaskFlags.Disabled)
          {
            t.Flags ^= TaskScheduler.TaskFlags.Disabled;
          }
          else
          {
            t.Flags |= TaskScheduler.TaskFlags.Disabled;
          }

          t.Save();
          t.Dispose();
        }
        else
        {
          MessageBox.Show("タスクの取得失敗","タスク取得エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
        }
        _ScheduledTasks.Dispose();
      }
      Refresh_DataGridView();  
    }

    /// <summary>
    /// The only caller in this class is Schedule_iEPG, which passes false. That path ORs in the
    /// Disabled bit.
    /// </summary>
    private void Schedule_Change(string name,bool enable)
    {
      TaskScheduler.ScheduledTasks _ScheduledTasks = GoComputer(_PC_NAME);
      if(_ScheduledTasks != null)
      {
        TaskScheduler.Task t = _ScheduledTasks.OpenTask(name);
        if(t != null)
        {
          if(enable == true)
          {
            t.Flags ^= TaskScheduler.TaskFlags.Disabled;            
          }
          else
          {
            t.Flags |= TaskScheduler.TaskFlags.Disabled;            
          }

          t.Save();
          t.Dispose();          
        }
        else
        {
          MessageBox.Show("タスクの取得失敗","タスク取得エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
        }
        _ScheduledTasks.Dispose();
      }
      Refresh_DataGridView();
    }

    /// <summary>
    /// Deletes the task of the selected row without asking. It needs a selected row; the context
    /// menu hides Delete when the selected row is not a known task.
    /// </summary>
    private void Task_Del()
    {
      TaskScheduler.ScheduledTasks _ScheduledTasks = GoComputer(_PC_NAME);
      string name = dataGridView1.SelectedRows[0].Cells[(int)GridData.NAME].Value.ToString();        

      if(_ScheduledTasks != null)
      {
        _ScheduledTasks.DeleteTask(name);
        _ScheduledTasks.Dispose();
      }
      Refresh_DataGridView();
    }

    /// <summary>
    /// Returns a message for the first enabled flagged row whose period overlaps
    /// StartTime..EndTime, or "" if none does. The row named TaskName, the one being edited, is
    /// skipped.
    /// </summary>
    private string Check_Overlap_RecTask(DateTime StartTime,DateTime EndTime,string TaskName)
    {
      this.DoNotRefresh = true;
      string ret = "";
      for(int Row = 0;Row < dataGridView1.Rows.Count;Row++)
      {
        string name = Get_DataGridView_TaskName(dataGridView1.Rows[Row]);
        // "true" is the exact text that GridData_Enable writes into the ENABLE cell.
        if(dataGridView1.Rows[Row].Cells[(int)GridData.ENABLE].Value.ToString() == "true" &&
            CAL.ArrayList_FriioTask_IndexOf(name,Set._SETTING_TASK) == true)
        {
          // Compares full scheduler names, including the (n) suffix, so only the task being edited
          // is excluded.
          if(TaskName != dataGridView1.Rows[Row].Cells[(int)GridData.NAME].Value.ToString())
          {
            // Converts the shown times back to real ones by removing the per-task display offsets.
            DateTime TrueStartTime = Get_DataGridViewRow_TrueStartTime(dataGridView1.Rows[Row],name);
            DateTime TrueEndTime = Get_DataGridView_TrueEndTime(dataGridView1.Rows[Row],name);

            // These are three overlap tests: the new period holds the other start, the other end
            // lies inside the new period, or the other period holds the new one. For example, a
            // new 20:00–21:00 against an existing 20:30–21:30 matches the first test.
            if((StartTime.CompareTo(TrueStartTime) <= 0 && EndTime.CompareTo(TrueStartTime) >= 0) ||
              (TrueEndTime.CompareTo(StartTime) >= 0 && TrueEndTime.CompareTo(EndTime) <= 0) ||
              (TrueStartTime.CompareTo(StartTime) <= 0 && TrueEndTime.CompareTo(EndTime) >= 0))
            {
              ret = Get_DataGridViewRow_TrueStartTime(dataGridView1.Rows[Row],name).ToString("yy/MM/dd(ddd) HH:mm") + " 開始予定の\n" +
                    dataGridView1.Rows[Row].Cells[(int)GridData.COMMENT].Value.ToString() + "\nと時間が重複しています！";
              break;
            }
          }
        }
      }
      this.DoNotRefresh = false;
      return ret;
    }

    /// <summary>
    /// Returns the first failing check's message, or "" when all pass. For tasks that are not
    /// flagged, only the task lookup and the one-shot start-time check apply.
    /// </summary>
    private string CheckCreatTask(FormCreatTask f)
    {
      //チェックしなき塵も意味は無い
      string ret = "";


      int No = CAL.ArrayList_Name_IndexOf(f.Task_Task,Set._SETTING_TASK,false);
      if(No == -1)
      {
        return "実行タスクが見つかりません";
      }

      // A one-shot task must start strictly after the current time.
      if(f.Task_Schedule == false)
      {
        DateTime RecStart = f.Task_RecStart_DateTime;
        if(RecStart.CompareTo(DateTime.Now) <= 0)
        {
          return "開始日が不正です";
        }      
      }

      //現在毎週か、一回限りか
      if(CAL.ArrayList_FriioTask_IndexOf(CAL.ArrayList_Get(No,(int)SETTING_TASK.NAME,Set._SETTING_TASK),Set._SETTING_TASK) == true)
      {
        //friioだったらコメント
        if(f.Task_Name == "")
        {
          return "番組名に記入をしてください";
        }

        if(f.Task_CH == 0)
        {
          return "チャンネルを選択してください";
        }

         //終了日設定有効なら
        if(f.Task_EndDat_Enable == true)
        {
          DateTime EndDay = f.Task_EndDay;
          DateTime RecStart = f.Task_RecStart_DateTime;
          if(EndDay.CompareTo(RecStart) <= 0)
          {
            return "終了日が不正です";
          }
        }

        // An enabled end date must also lie in the future, not only after the start.
        if(f.Task_EndDat_Enable == true)
        {
          if(f.Task_EndDay.CompareTo(DateTime.Now) <= 0)
          {
            return "終了日が不正です";
          }
        }

        //曜日
        //毎週予定に設定あれば
        if(f.Task_Schedule == true)
        {
          // A weekly flagged task needs at least one weekday checked.
          if(f.Task_Schedule_Sun == false && f.Task_Schedule_Mon == false && f.Task_Schedule_Tue == false
            && f.Task_Schedule_Wed == false && f.Task_Schedule_Thu == false && f.Task_Schedule_Fri == false
            && f.Task_Schedule_Sat == false)
          {
            return "毎週の予約を1つ以上チェックしてください";
          }
        }

        // The recording length in minutes must be positive.
        if(f.Task_RecTime_AllMin <= 0)
        {
          return "録画時間が不正です";
        }

        //自分を除いた有効日時中で、開始時間が入っていないか
        if(f.Task_Disable == false)
        {
          // The overlap check runs only when the task will be enabled. Task_EditName keeps an
          // edited task from clashing with itself.
          ret = Check_Overlap_RecTask(f.Task_RecStart_DateTime,f.Task_RecEnd_DateTime,f.Task_EditName);
          if(ret != "")
          {
            return ret;
          }
        }
      }
      return ret;
    }
    #endregion

    #region タスク表示系
    /// <summary>
    /// With auto-refresh at 0 the grid is rebuilt at once and the sort is kept. Otherwise the
    /// rebuild is deferred to timer_RefreshTask, which respects DoNotRefresh.
    /// </summary>
    private void Refresh_DataGridView()
    {      
      if(Set._SETTING_AUTO_REFRESH == 0)
      {
        SortOrder so = this.dataGridView1.SortOrder;
        DataGridViewColumn dg = this.dataGridView1.SortedColumn;
        ListSortDirection ls = ListSortDirection.Ascending;

        ListTasks();
    
        // Rows.Clear and Rows.Add leave rows in insertion order, so a previous column sort has to
        // be applied again.
        if(so.ToString() != "None")
        {
          ls = ((so.ToString() == "Ascending") ? ListSortDirection.Ascending : ListSortDirection.Descending);          
          dataGridView1.Sort(dg,ls);
        }
      }
      else if(this.RefreshNow == false)
      {
        // Schedules a tick in 100 ms. The tick later sets the interval back to the configured
        // number of minutes.
        timer_RefreshTask.Enabled = true;
        timer_RefreshTask.Interval = 100;
      }
    }

    /// <summary>
    /// Empty. Row colours are set directly in ListTasks.
    /// </summary>
    private void ProgramDataGridView_CellFormatting(object sender,
        DataGridViewCellFormattingEventArgs e)
    {
    }

    /// <summary>
    /// Tests bit Cast of Data. For example, Data 0b101 with Cast 2 shifts to 1, so the result is
    /// true.
    /// </summary>
    private bool Check_NextStartTime(int Data,int Cast)
    {
      int ret= Data >> Cast;
      if((ret & 0x01) != 0x01)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Finds the next run of the weekly trigger at Triggers[0], counting from the current time. The
    /// loop treats bit n of the mask as DayOfWeek value n, with Sunday as 0.
    /// </summary>
    private DateTime Cal_NextStartTime(TaskScheduler.Task t)
    {
      DateTime StartTime = DateTime.Now;
      DayOfWeek dw = StartTime.DayOfWeek;
      int Day = (int)dw;

      TaskScheduler.WeeklyTrigger Trigger = (TaskScheduler.WeeklyTrigger)t.Triggers[0];
      DaysOfTheWeek WeekDays = Trigger.WeekDays;

      int i;
      // Walks forward from today, wrapping Saturday to Sunday, until a day in the mask is found. i
      // ends as the number of days ahead.
      for(i = 0;i < 7;i++)
      {
        if(Check_NextStartTime((int)WeekDays,Day) == true)
        {
          break;
        }
        Day++;
        if(Day == 7)
        {
          Day = 0;
        }
      }

      StartTime = StartTime.AddDays(i);
      // Rebuilds the date as text with the trigger's hour and minute and parses it back. This
      // drops the seconds of DateTime.Now.
      StartTime = Convert.ToDateTime(StartTime.ToString("yyyy/MM/dd(ddd) " + Trigger.StartHour.ToString("00") + ":" + Trigger.StartMinute.ToString("00")));
      // If today's slot has already passed, the date moves day by day to the next masked day. For
      // example, on a Wednesday at 22:00 with a Wednesday 21:00 trigger, it moves on to the
      // following Wednesday.
      if(StartTime.CompareTo(DateTime.Now) < 0)
      {
        //過去なら次の日に移動する！！
        do
        {
          StartTime = StartTime.AddDays(1);
        } while(Check_NextStartTime((int)WeekDays,(int)StartTime.DayOfWeek) == false);
      }    
      return StartTime;
    }

    private string GridData_Enable(TaskScheduler.Task t)
    {
      // Only the Ready and NeverRun statuses count as enabled. Every other status, including
      // Running, gives "false".
      string EnableStatus = "false";
      //0x00041300が有効、0x00041301が無効
      //TaskStatus.Readyが有効、TaskStatus.Disabledが無効
      if( (t.Status == TaskScheduler.TaskStatus.Ready) || (t.Status == TaskScheduler.TaskStatus.NeverRun) )
      {
        EnableStatus="true";            
      }

      return EnableStatus;
    }

    private DateTime GridData_NextRunTime(TaskScheduler.Task t)
    {
      return t.NextRunTime;
    }

    /// <summary>
    /// Used for disabled tasks, whose NextRunTime does not give a usable date. The date is computed
    /// from Triggers[0] instead; other trigger types leave the default DateTime.
    /// </summary>
    private DateTime GridData_NextRunTime_Etc(TaskScheduler.Task t)
    {
      DateTime StartTime = new DateTime();
      //タスクタイプを分ける
      if(t.Triggers[0].GetType().Name == "WeeklyTrigger")
      {
        //0001/1/1になってしまうので回避しなければならん
        StartTime = Cal_NextStartTime(t);
      }
      else if(t.Triggers[0].GetType().Name == "RunOnceTrigger")
      {
        //一度に開始
        TaskScheduler.RunOnceTrigger Trigger = (TaskScheduler.RunOnceTrigger)t.Triggers[0];
        // BeginDate is used as the day, and the trigger's hour and minute are added to it.
        StartTime = Trigger.BeginDate;
        StartTime = StartTime.AddHours(Trigger.StartHour);
        StartTime = StartTime.AddMinutes(Trigger.StartMinute);
      }
      return StartTime;
    }

    /// <summary>
    /// For flagged tasks the minutes are parsed from Parameters. Other tasks use the trigger's
    /// DurationMinutes.
    /// </summary>
    private int GridData_Duration(TaskScheduler.Task t)
    {
      int DurationMin = 0;
      if(CAL.ArrayList_FriioTask_IndexOf(Chenge_TaskNameToSettingName(t.ToString()),Set._SETTING_TASK) == true)
      {
        //TaskSchedulerからは取得出来ない"-r xx"を読み込んで算出する
        string Param = t.Parameters;
        int CastNo = Param.IndexOf("-r ") + 3;
        // Takes the text between "-r " and " -c ". For example, "-r 60 -c 27 -o D" gives "60",
        // which becomes 60 minutes. A missing marker or non-numeric text ends in the catch and
        // gives 0.
        int LastNo = Param.IndexOf(" -c ") - CastNo;
        try
        {
          Param = Param.Substring(CastNo,LastNo);
          DurationMin = Convert.ToInt32(Param);
        }
        catch
        {
          DurationMin = 0;
        }
      }
      else
      {
        DurationMin = t.Triggers[0].DurationMinutes;
      }
      return DurationMin;
    }

    private DateTime GridData_EndTime(DateTime St,int DurationMin)
    {
      return St.AddMinutes(DurationMin);
    }

    private string GridData_Comment(TaskScheduler.Task t)
    {
      return t.Comment;
    }

    /// <summary>
    /// Returns "1回" for a run-once trigger and a weekday list for a weekly trigger; any other type
    /// gives "". Schedule_iEPG and Creat_Task_Edit compare the result against "1回".
    /// </summary>
    private string GridData_Type(TaskScheduler.Task t)
    {
      string Type = "";
      if(t.Triggers[0].GetType().Name == "RunOnceTrigger")
      {
        Type = "1回";
      }
      else if(t.Triggers[0].GetType().Name == "WeeklyTrigger")
      {
        string Type_1  = t.Triggers[0].ToString();
        int SubCast = Type_1.IndexOf("間隔:");
        // Removes everything up to six characters past the start of "間隔:" in the trigger text,
        // then removes each "曜日, " separator.
        Type_1 = Type_1.Remove(0,SubCast + 6);
        Type = Type_1.Replace("曜日, ","");
      }
      return Type;
    }

    /// <summary>
    /// Returns the first index whose entry contains find as a substring, or -1 if none does.
    /// </summary>
    private int CH_Value_IndexOf(string[] Original,string find)
    {
      int ret = -1;

      for(int i = 0;i < Original.Length;i++)
      {
        if(Original[i].IndexOf(find) > -1)
        {
          ret = i;
          break;
        }
      }
      
      return ret;
    }

    /// <summary>
    /// For flagged tasks, the two characters after "-c " are looked up among the channel values
    /// from friioini. If found, the matching channel name is returned; otherwise the text plus
    /// "CH". An empty channel list, or any exception, leaves "".
    /// </summary>
    private string GridData_CH(TaskScheduler.Task t,ClassFriioINI friioini)
    {
      string CH = "";

      string GetName = t.ToString();
      if(CAL.ArrayList_FriioTask_IndexOf(Chenge_TaskNameToSettingName(t.ToString()),Set._SETTING_TASK) == true)
      {
        try
        {
          string Param = t.Parameters;
          int CastNo = Param.IndexOf("-c ") + 3;
          // Exactly two characters are taken. A one-digit channel would pick up the following
          // space.
          int LastNo = 2;
          string[] CH_Name = friioini.Channel_Name;          
          string[] CH_Value = friioini.Channel_Value;

          Param = Param.Substring(CastNo,LastNo);
          if(CH_Value != null && CH_Value.Length > 0)
          {
            int CHFind = CH_Value_IndexOf(CH_Value,Param);
            if(CHFind > -1)
            {
              CH = CH_Name[CHFind];
            }
            else
            {
              CH = Param + "CH";
            }
          }
        }
        catch
        {
        }
      }
      else
      {
        // Tasks that are not flagged are searched for the marker string and then for tuner or
        // channel markers in the task's text. No marker gives "".
        if(GetName.IndexOf("FEATHER") > -1)
        {
          //Featherの場合 /tuner:で捜す
          int CastNo = GetName.IndexOf("/tuner:");
          if(CastNo > -1)
          {
            string Ch = GetName.Substring(CastNo + 7,2);
            // "sv" after "/tuner:" is shown as S-VIDEO; any other two characters are shown as they
            // are.
            if(Ch == "sv")
            {
              CH = "S-VIDEO";
            }
            else
            {
              CH = Ch;
            }
          }
          else
          {
            CastNo = GetName.IndexOf("/ch:");
            if(CastNo > -1)
            {
              CH = GetName.Substring(CastNo + 4,2) + "CH";
            }
          }
        }
      }
      return CH;
    }

    private DateTime GridData_RecentRunTime(TaskScheduler.Task t)
    {
      return t.MostRecentRunTime;
    }

    private string GridData_Name(TaskScheduler.Task t)
    {
      return t.Name;
    }

    private string GridData_Status(TaskScheduler.Task t)
    {
      return t.Status.ToString();
    }

    /// <summary>
    /// Returns the single character after "-o " in a flagged task's Parameters. When "-o " is
    /// missing, or for other tasks, it returns "".
    /// </summary>
    private string GridData_Device(TaskScheduler.Task t)
    {
      string Device = "";

      if(CAL.ArrayList_FriioTask_IndexOf(Chenge_TaskNameToSettingName(t.ToString()),Set._SETTING_TASK) == true)
      {
        try
        {
          string Param = t.Parameters;

          //記録院の指定はない場合がある
          if(Param.IndexOf("-o ") == -1)
          {
            return Device;
          }

          int CastNo = Param.IndexOf("-o ") + 3;
          int LastNo = 1;
          Device = Param.Substring(CastNo,LastNo);
        }
        catch
        {
        }
      }
      return Device;
    }

    /// <summary>
    /// Parses the hex ARGB text in column s of setting row i. For example, "FFFF0000" gives opaque
    /// red. An index of -1 or unparsable text gives def.
    /// </summary>
    private Color GridData_Color(int i,SETTING_TASK s,Color def)
    {
      Color ret = def;
      try
      {
        if(i != -1)
        {
          string wk = CAL.ArrayList_Get(i,(int)s,Set._SETTING_TASK);
          ret = System.Drawing.Color.FromArgb(System.Convert.ToInt32(wk,16));
        }
      }
      catch
      {
        ret = def;
      }
      return ret;
    }

    /// <summary>
    /// Rebuilds the whole grid from the scheduler. If the connection fails the grid is left empty.
    /// </summary>
    private void ListTasks()
    {
      this.DoNotRefresh = true;

      // All rows are cleared first, so any row index held by other code is stale after this call.
      // That is why callers set DoNotRefresh.
      dataGridView1.Rows.Clear();
      
      TaskScheduler.ScheduledTasks _ScheduledTasks = GoComputer(_PC_NAME); 
      if(_ScheduledTasks != null)
      {
        int RowNo = 0;
        // The channel table is read once per rebuild and shared by every row.
        ClassFriioINI friioini = new ClassFriioINI(Set,_PC_NAME);

        //タスク列の読み込み
        String [] tlist = _ScheduledTasks.GetTaskNames();
        foreach (String tn in tlist)
        {
          //画面に表示する値を格納する配列
          //有効、次回予定日時、録画時間、コメント、タイプ、チャンネル、前回実行日時、タスク名、ステータス、終了時刻、デバイス
          string [] data = new string[(int)GridData.MAX];
          
          //タスク、1タスクの読み込み
          TaskScheduler.Task t= _ScheduledTasks.OpenTask(tn); 
          if(t != null)
          {                        
            // The setting row for this task, or -1. It decides the filtering below and the row
            // colours.
            int i = CAL.ArrayList_Name_IndexOf(GridData_Name(t),Set._SETTING_TASK,true);

            //タスク設定の呼び出しで、タスクは表示しない場合は読み飛ばし
            //これはフリオービューを起動して無くても開始チェックがされるようにたいしょした
            if((Set._SETTING_TASK_NOVIEW == true && i != -1 ) || (Set._SETTING_TASK_NOVIEW == false))
            {
              //タスク名列から、設定で設定したタスク名を出す
              //この設定タスク名でないと現在のタスクスケジュールからタスク名を取得出来る方がある
              string Name = this.Chenge_TaskNameToSettingName(GridData_Name(t));

              data[(int)GridData.ENABLE] = GridData_Enable(t);

              //時間は基本的に予測開始時刻が表示される、ただし無効にしたタスクは時間が表示出来ないので、直前に開始
              //した時間を表示している
              DateTime NextTime = new DateTime();
              // Enabled tasks use the scheduler's NextRunTime. Disabled ones get a time computed
              // from their first trigger.
              if(data[(int)GridData.ENABLE] == "true")
              {
                //有効
                NextTime = GridData_NextRunTime(t);
              }
              else
              {
                //無効状態
                //一回限り等は時刻が把握していないとなので
                NextTime = GridData_NextRunTime_Etc(t);
              }
              
              // The shown start is shifted by the task's STRAT_TIME minutes.
              // Get_DataGridViewRow_TrueStartTime undoes this shift when it reads the cell back.
              data[(int)GridData.NEXT_TIME] = Check_TaskViewStartTime(NextTime,Name).ToString("yy/MM/dd(ddd) HH:mm");

              int DurationMin = GridData_Duration(t);
            
              //開始時刻で予測した終了時間を算出する
              DateTime EndTime = GridData_EndTime(NextTime,DurationMin);
              // The end is the unshifted start plus the duration, then shifted by the task's
              // END_TIME minutes.
              EndTime = Check_TaskViewEndTime(EndTime,Name);
              // A zero duration leaves the duration and end cells empty.
              // Get_DataGridView_TrueEndTime then fails to parse and returns the default DateTime.
              if(DurationMin > 0)
              {
                // The shown length is the raw minutes minus STRAT_TIME plus END_TIME. For example,
                // 60 with offsets -2 and 1 gives 63, matching a display of 19:58–21:01 for a real
                // 20:00–21:00.
                data[(int)GridData.DURATION] = Check_TaskViewRecTime(GridData_Duration(t),Name).ToString() + "分";
                data[(int)GridData.END_TIME] = EndTime.ToString("HH:mm");
              }
              else
              {
                data[(int)GridData.DURATION] = "";
                data[(int)GridData.END_TIME] = "";
              }
              data[(int)GridData.COMMENT] = GridData_Comment(t);
              data[(int)GridData.TYPE] = GridData_Type(t);
              data[(int)GridData.CH] = GridData_CH(t,friioini);
              // tn still carries the (n) suffix, but Check_TaskViewStartTime strips it before the
              // lookup.
              data[(int)GridData.RECENT_RUN_TIME] = Check_TaskViewStartTime(GridData_RecentRunTime(t),tn).ToString("yy/MM/dd(ddd) HH:mm");
              data[(int)GridData.NAME] = GridData_Name(t);
              data[(int)GridData.STATUS] = GridData_Status(t);
              data[(int)GridData.DEVICE] = GridData_Device(t);
              
              // Rows are added in order and the grid is unsorted until the caller sorts it. RowNo
              // counts only added rows, so it indexes the row just added even when tasks are
              // skipped.
              dataGridView1.Rows.Add(data);
              if(data[(int)GridData.ENABLE] == "true")
              {
                // Enabled rows use the BACK_COLOR setting and disabled rows use DISEABLE_COLOR.
                // Both fall back to LightGray.
                dataGridView1.Rows[RowNo].DefaultCellStyle.BackColor = GridData_Color(i,SETTING_TASK.BACK_COLOR,System.Drawing.Color.LightGray);
              }
              else
              {
                dataGridView1.Rows[RowNo].DefaultCellStyle.BackColor = GridData_Color(i,SETTING_TASK.DISEABLE_COLOR,System.Drawing.Color.LightGray);
              }
              dataGridView1.Rows[RowNo].DefaultCellStyle.ForeColor = GridData_Color(i,SETTING_TASK.WORD_COLOR,System.Drawing.Color.Black);

              RowNo++;
            }
            // The task is disposed whether or not it was shown.
            t.Dispose();            
          }
        }        
        _ScheduledTasks.Dispose();
      }
      // Clearing the flag lets the refresh timer rebuild the grid again.
      this.DoNotRefresh = false;
    }
    #endregion

    /// <summary>
    /// タスク実行日時の有効無効で背景色は変更することにしたのでいらないかも・・・
    /// </summary>
    /// <param name="dt"></param>
    /// <param name="TaskName"></param>
    /// <returns></returns>
    #region 時刻関係
    private DateTime Check_TaskViewStartTime(DateTime dt,string TaskName)
    {
      // Adds the task's STRAT_TIME minutes. A default DateTime is left as it is, so empty times
      // stay recognisable.
      DateTime ret = dt;
      
      string name = Chenge_TaskNameToSettingName(TaskName);

      int No = CAL.ArrayList_Name_IndexOf(name,Set._SETTING_TASK,false);
      if(No > -1 && ret != (new DateTime()))
      {        
        ret = ret.AddMinutes(Convert.ToInt32(CAL.ArrayList_Get(No,(int)SETTING_TASK.STRAT_TIME,Set._SETTING_TASK)));
      }      
      return ret;      
    }

    /// <summary>
    /// The same as the start-time shift, but it adds the END_TIME minutes.
    /// </summary>
    private DateTime Check_TaskViewEndTime(DateTime dt,string TaskName)
    {
      DateTime ret = dt;

      string name = Chenge_TaskNameToSettingName(TaskName);

      int No = CAL.ArrayList_Name_IndexOf(name,Set._SETTING_TASK,false);
      if(No > -1 && ret != (new DateTime()))
      {
        ret = ret.AddMinutes(Convert.ToInt32(CAL.ArrayList_Get(No,(int)SETTING_TASK.END_TIME,Set._SETTING_TASK)));
      }      
      return ret;
    }

    /// <summary>
    /// Only positive lengths are adjusted: STRAT_TIME is subtracted and END_TIME is added, so the
    /// shown length matches the shown start and end.
    /// </summary>
    private int Check_TaskViewRecTime(int Time,string TaskName)
    {
      int ret = Time;

      string name = Chenge_TaskNameToSettingName(TaskName);

      int No = CAL.ArrayList_Name_IndexOf(name,Set._SETTING_TASK,false);
      if(No > -1 && ret > 0)
      {
        ret += Convert.ToInt32(CAL.ArrayList_Get(No,(int)SETTING_TASK.STRAT_TIME,Set._SETTING_TASK)) * (-1);
        ret += Convert.ToInt32(CAL.ArrayList_Get(No,(int)SETTING_TASK.END_TIME,Set._SETTING_TASK));
      }

      return ret;
    }

    //default DateTime
    private DateTime Modify_AutoMargin_StartTime(DateTime dt,string TaskName)
    {
      DateTime ret = dt;

      string name = Chenge_TaskNameToSettingName(TaskName);
      // Only flagged tasks get the global start margin added. Creat_Task_Edit uses this to turn
      // the stored start into the value shown in the dialog. For example, with a margin of 2,
      // 19:58 becomes 20:00.
      if(CAL.ArrayList_FriioTask_IndexOf(name,Set._SETTING_TASK) == true)
      {
        if(ret != (new DateTime()))
        {
          ret = ret.AddMinutes(Set._SETTING_START_MARGIN);
        }
      }
      return ret;
    }

    /// <summary>
    /// The mirror of the start margin: the global end margin is subtracted, again only for flagged
    /// tasks and non-default times.
    /// </summary>
    private DateTime Modify_AutoMargin_EndTime(DateTime dt,string TaskName)
    {
      DateTime ret = dt;

      string name = Chenge_TaskNameToSettingName(TaskName);
      if(CAL.ArrayList_FriioTask_IndexOf(name,Set._SETTING_TASK) == true)
      {
        if(ret != (new DateTime()))
        {
          ret = ret.AddMinutes(Set._SETTING_END_MARGIN * (-1));
        }
      }
      return ret;
    }

    /// <summary>
    /// Parses the shown NEXT_TIME text and removes the STRAT_TIME shift. For example, a shown 19:58
    /// with offset -2 gives 20:00. A parse failure returns the default DateTime.
    /// </summary>
    private DateTime Get_DataGridViewRow_TrueStartTime(DataGridViewRow r,string TaskName)
    {
      DateTime ret = new DateTime();

      try
      {
        ret = Convert.ToDateTime(r.Cells[(int)GridData.NEXT_TIME].Value.ToString());
        string name = Chenge_TaskNameToSettingName(TaskName);
        int No = CAL.ArrayList_Name_IndexOf(name,Set._SETTING_TASK,false);
        if(No > -1 && ret != (new DateTime()))
        {
          ret = ret.AddMinutes((Convert.ToInt32(CAL.ArrayList_Get(No,(int)SETTING_TASK.STRAT_TIME,Set._SETTING_TASK)) * (-1)));
        }      
      }
      catch
      {
      }
      return ret;
    }

    //この関数を使う場合はGet_DataGridViewRow_TrueStartTimeでチェックした後じゃないとダメだけど渡してもらう
    //のがその間の時間を利用してチェックをかけただけなんで、自分で探すのもアレだったので
    private DateTime Get_DataGridView_TrueEndTime(DataGridViewRow r,string TaskName)
    {
      DateTime ret = new DateTime();
      try
      {
        //終了時刻計算
        //これは終了時刻を記録時間から割り出すのでこんな表現になります
        //取得した録画開始時刻、に　終了時間、でたし後の時刻を作成
        string st = r.Cells[(int)GridData.NEXT_TIME].Value.ToString().Remove(8);
        string name = Chenge_TaskNameToSettingName(TaskName);

        // Joins the yy/MM/dd part of the start cell with the HH:mm end cell, giving the end time
        // on the start's day.
        ret = Convert.ToDateTime( st + " " + r.Cells[(int)GridData.END_TIME].Value.ToString());
        int No = CAL.ArrayList_Name_IndexOf(name,Set._SETTING_TASK,false);
        // Removes the END_TIME shift that ListTasks added.
        if(No > -1 && ret != (new DateTime()))
        {
          ret = ret.AddMinutes((Convert.ToInt32(CAL.ArrayList_Get(No,(int)SETTING_TASK.END_TIME,Set._SETTING_TASK)) * (-1)));
        }    

        //晦日を超えた終了時刻の場合は加算する
        if(Get_DataGridViewRow_TrueStartTime(r,TaskName).CompareTo(ret) >= 0)
        {
          // An end that is not after the true start has crossed midnight. For example, a start of
          // 23:30 and an end of 00:30 gets one day added.
          ret = ret.AddDays(1);
        }


      }
      catch
      {
      }
      return ret;
    }
    #endregion

    /// <summary>
    /// グリッド表示のために名前の変更しないと、両タスクが表示出来ない
    /// </summary>
    /// <param name="r"></param>
    /// <returns></returns>
    private string Get_DataGridView_TaskName(DataGridViewRow r)
    {
      // Returns the NAME cell with any (n) suffix removed, which is the form used to look up the
      // setting row.
      string TaskName = r.Cells[(int)GridData.NAME].Value.ToString();
      return Chenge_TaskNameToSettingName(TaskName);
    }

    /// <summary>
    /// Cuts at the first "(": Rec(3) becomes Rec, and a name without "(" is returned unchanged.
    /// </summary>
    private string Chenge_TaskNameToSettingName(string TaskName)
    {
      string TName = TaskName;
      int No = TName.IndexOf("(");
      if(No > -1)
      {
        TName = TName.Remove(No);
      }
      return TName;
    }

    #region iEPG
    /// <summary>
    /// Reads every line as Shift_JIS.
    /// </summary>
    private string[] File_Read(string fileName)
    {
      return System.IO.File.ReadAllLines(fileName,System.Text.Encoding.GetEncoding("shift_jis"));
    }

    /// <summary>
    /// Picks field values from the iEPG lines. If a key appears on more than one line, the last one
    /// wins.
    /// </summary>
    private void Check_iEPG(string[] cmds)
    {
      string station = "";
      string program_title = "";
      string year = "";
      string month = "";
      string day = "";
      string starttime = "";
      string endtime = "";
      
      foreach(string Cmd in cmds)
      {
        if(Cmd.IndexOf("station: ") > -1)
        {
          station = this.iEPG_Substring(Cmd,"station: ");
        }
        else if(Cmd.IndexOf("program-title: ") > -1)
        {
          program_title = this.iEPG_Substring(Cmd,"program-title: ");
        }
        else if(Cmd.IndexOf("year: ") > -1)
        {
          year = this.iEPG_Substring(Cmd,"year: ");
        }
        else if(Cmd.IndexOf("month: ") > -1)
        {
          month = this.iEPG_Substring(Cmd,"month: ");
        }
        else if(Cmd.IndexOf("date: ") > -1)
        {
          day = this.iEPG_Substring(Cmd,"date: ");
        }
        else if(Cmd.IndexOf("start: ") > -1)
        {
          starttime = this.iEPG_Substring(Cmd,"start: ");
        }
        else if(Cmd.IndexOf("extend: ") > -1 || Cmd.IndexOf("Extend: ") > -1)
        {
        }
        else if(Cmd.IndexOf("end: ") > -1)
        {
          // Reached only when the line contains neither "extend: " nor "Extend: ". Both contain
          // "end: ", so the empty branch above has to catch them first.
          endtime = this.iEPG_Substring(Cmd,"end: ");        
        }
      }

      // Start and end share the same year, month and day. End hours of 24 or more move to the next
      // day.
      DateTime tStart = iEPG_Time_Substring(year,month,day,starttime);
      DateTime tEnd = iEPG_Time_Substring(year,month,day,endtime);

      Schedule_iEPG(program_title,station,tStart,tEnd);
    }
            
    /// <summary>
    /// Returns the text after the first occurrence of find. Callers only pass lines that contain
    /// it.
    /// </summary>
    private string iEPG_Substring(string cmd,string find)
    {
      return cmd.Substring(cmd.IndexOf(find) + find.Length);
    }

    /// <summary>
    /// Builds a DateTime from the text parts. An hour of 24 or more rolls over, so 25:10 becomes
    /// 01:10 on the next day. Any parse failure returns the current time.
    /// </summary>
    private DateTime iEPG_Time_Substring(string sYear,string sMon,string sDay,string sTime)
    {
      bool AddDay = false;
      int CastNo = sTime.IndexOf(":");
      int sHour;
      int sMin;
      DateTime ret;
      try
      {
        sHour = Convert.ToInt32(sTime.Substring(0,CastNo));
        sMin = Convert.ToInt32(sTime.Substring(CastNo + 1));
        if(sHour >= 24)
        {
          AddDay = true;
          sHour = sHour - 24;
        }

        ret = Convert.ToDateTime(sYear + "/" + sMon + "/" + sDay + " " + sHour.ToString() + ":" + sMin.ToString());
        if(AddDay == true)
        {
          ret = ret.AddDays(1);
        }
      }
      catch
      {
        ret = DateTime.Now;
      }
      
      return ret;
    }
    #endregion

    /// <summary>
    /// 指定したタスク名(番号付き)が表示中に利用されていないか調べる
    /// </summary>
    /// <param name="name"></param>
    private bool Get_UseTaskNo(int No,string name)
    {      
      // Returns true when any NAME cell contains name(No) as a substring. For example, Rec with 1
      // matches Rec(1), and also matches XRec(1).
      for(int ln = 0;ln < dataGridView1.RowCount;ln++)
      {
        string TaskName = dataGridView1[(int)GridData.NAME,ln].Value.ToString();
        if(TaskName.IndexOf(name + "(" + No + ")") > -1)
        {          
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Shows the dialog and validates it on OK. If validation fails, Retry opens the same form
    /// instance again with ModeContinuum true and ModeiEPG false, recursing until the input passes
    /// or the user cancels.
    /// </summary>
    private DialogResult Open_CreatTask(CreateTaskMode c,string[] s,FormCreatTask f,bool ModeContinuum,bool ModeiEPG)
    {
      f.NewCreat(c,Set,s,ModeContinuum,ModeiEPG,_PC_NAME);
      DialogResult dr = f.ShowDialog();
      if(dr == DialogResult.OK)
      {   
        string CheckStr = this.CheckCreatTask(f);
        if(CheckStr != "")
        {
          if(MessageBox.Show(CheckStr,"不正な設定",
            MessageBoxButtons.RetryCancel,MessageBoxIcon.Error) == DialogResult.Retry)
          {
            // The recursive result becomes the overall result, so OK is returned only after a
            // validated pass.
            dr = Open_CreatTask(c,s,f,true,false);
          }
          else
          {
            dr = DialogResult.Cancel;
          }
        }
      }
      return dr;
    }

    /// <summary>
    /// On OK the setting values are applied and both setting objects are saved. The PC menu and the
    /// grid styles are then rebuilt. The grid is refreshed whether the dialog was accepted or not.
    /// </summary>
    private void Open_FormSetting()
    {
      FormSetting FmSet = new FormSetting(Set,_NetSet);
      if(FmSet.ShowDialog() == DialogResult.OK)
      {
        FmSet.SetSetting();

        Set.SaveXml();
        _NetSet.SaveXml();

        // With network mode off, the view goes back to the local machine. Check_Change_PC does
        // nothing if that host is already shown.
        if(_NetSet._SETTING_NETWORK == false)
        {          
          if(_PC_NAME != "Default" || _PC_NAME != "")
          {
            Check_Change_PC("Default");
          }
        }

        this.Add_contextMenu_ChangePC();
        this.Change_Style_Setting();
      }

      FmSet.Dispose();
      this.Refresh_DataGridView();
    }

    #region タスクトレイ表示
    /// <summary>
    /// Undoes the minimise-to-tray: shows the form, restores it from Minimized, activates it and
    /// hides the tray icon.
    /// </summary>
    private void Show_Form()
    {
      this.Visible = true;
      if(this.WindowState == FormWindowState.Minimized)
      {
       this.WindowState = FormWindowState.Normal;
      }
      
      this.Activate();
      notifyIcon1.Visible = false;      
    }

    private void notifyIcon1_DoubleClick(object sender,EventArgs e)
    {
      Show_Form();
    }

    private void ToolStripMenuItem_Notify_View_Click(object sender,EventArgs e)
    {
      Show_Form();
    }

    private void ToolStripMenuItem_Notify_Setting_Click(Object sender,EventArgs e)
    {
      Open_FormSetting();
    }

    private void ToolStripMenuItem_Notify_Exit_Click(object sender,EventArgs e)
    {
      // Restoring first leaves WindowState Normal, so Set_Default_Setting in FormClosing saves the
      // real size and position.
      Show_Form();
      this.Close();
    }
    #endregion

    #region ドロップ
    private void FormMain_DragDrop(object sender,DragEventArgs e)
    {
      // Only the first dropped file is used.
      string[] FilePath = (string[])e.Data.GetData(DataFormats.FileDrop,false);
      Select_iEPG(FilePath[0]);
    }

    private void FormMain_DragEnter(object sender,DragEventArgs e)
    {
      // Only file drops get the Copy effect. Any other data keeps None, so the drop is refused.
      if(e.Data.GetDataPresent(DataFormats.FileDrop))
      {
        e.Effect = DragDropEffects.Copy;
      }
    }
    #endregion

    /// <summary>
    /// Joins arguments 1 onward with single spaces. For example, x and y give "x y", which rejoins
    /// a path that was split at a space. With no arguments it returns null.
    /// </summary>
    private string GetCommandLine()
    {
      string[] ss;
      string cmdLine = null;

      ss = Environment.GetCommandLineArgs();
      if (1 < ss.Length)
      {
        cmdLine = "";
        for (int i = 1; i < ss.Length - 1; i++)
          cmdLine += ss[i] + " ";
        cmdLine += ss[ss.Length - 1];
      }

      return cmdLine;
    }

    public void Select_iEPG(string s)
    {
      // With more than one iEPG setting entry, FormCheckiEPG is shown first, and only OK goes on
      // to import the file.
      if(Set._SETTING_IEPG.Count > 1)
      {
        FormCheckiEPG FCie = new FormCheckiEPG(Set,s);
        this_activate();
        if(FCie.ShowDialog() == DialogResult.OK)
        {
          Check_iEPG(File_Read(s));
        }
        FCie.Dispose();
      }
      else
      {
        Check_iEPG(File_Read(s));
      }      
    }

    private void timer1_Tick(object sender,EventArgs e)
    {
      //最初だけ動くように
      timer1.Enabled = false;

      // Holds off the refresh tick while the import dialogs are open.
      this.DoNotRefresh = true;
      // 起動時のコマンドラインを配列で取得する
      string apath = GetCommandLine();

      if (apath != null)
      {
        Select_iEPG(apath);
      }

      this.DoNotRefresh = false;
    }

    /// <summary>
    /// Rebuilds the grid on the timer. If DoNotRefresh is set, this tick's rebuild is skipped and
    /// the next attempt comes one full interval later.
    /// </summary>
    private void timer_RefreshTask_Tick(object sender,EventArgs e)
    {
      //表示中だったら、戻る
      RefreshNow = true;
      // The timer is stopped first so a slow rebuild cannot overlap the next tick. It is re-armed
      // at the end only in auto mode.
      timer_RefreshTask.Enabled = false;
      //一旦、conetxMenuが表示されていない間だけ動作
      if(DoNotRefresh == false)
      {
        SortOrder so = this.dataGridView1.SortOrder;
        DataGridViewColumn dg = this.dataGridView1.SortedColumn;
        ListSortDirection ls = ListSortDirection.Ascending;

        ListTasks();
    
        if(so.ToString() != "None")
        {
          ls = ((so.ToString() == "Ascending") ? ListSortDirection.Ascending : ListSortDirection.Descending);          
          dataGridView1.Sort(dg,ls);
        }
      }

      //戻る
      if(Set._SETTING_AUTO_REFRESH > 0)
      {
        // Converts the minutes setting to milliseconds. For example, 5 gives 300000.
        timer_RefreshTask.Interval = Set._SETTING_AUTO_REFRESH * 1000 * 60;
        timer_RefreshTask.Enabled = true;
      }
      RefreshNow = false;
    }

    /// <summary>
    /// FriioViewチェック
    /// </summary>
    /// <returns></returns>
    private bool Check_FriioView()
    {
      // プロセスを取得したい実行ファイルが存在するパスを指定する
      string cmd = "FriioView";
      // True only when no process with that name is running and the local machine is shown. The
      // result controls whether the launch menu item appears.
      bool ret = false;

      //実行中でないと開始する
      if (Process.GetProcessesByName(cmd).Length < 1)
      {
        //でもローカルで
        if(_PC_NAME == "Default" || _PC_NAME == "")
        {
          ret = true;
        }
      }
      return ret;
    }
    #region 左クリック
    /// <summary>
    /// Rebuilds the context menu for the selected row. The labels use 予約 for flagged tasks and タスク
    /// for others, and the Enable item reads 無効 or 有効 according to the row's current state.
    /// </summary>
    private void contextMenuStrip_DataGridView_Opening(object sender,System.ComponentModel.CancelEventArgs e)
    {
      if(dataGridView1.SelectedRows.Count > 0)
      {
        string Name = Get_DataGridView_TaskName(dataGridView1.SelectedRows[0]);
        // Rows without a matching setting entry get no edit, enable or delete items.
        int Task = CAL.ArrayList_Name_IndexOf(Name,Set._SETTING_TASK,false);
        if(Task > -1)
        {
          string S_String;
          if(CAL.ArrayList_FriioTask_IndexOf(Name,Set._SETTING_TASK) == true)
          {
            S_String = "予約";
          }
          else
          {
            S_String = "タスク";
          }
        
          //トレースメニューの作成変更は一旦選択タスクが存在する場合のみ行うように処理
          //一応タスク一覧は更新してあるけど仲為念
          //存在しない行を指定しようとしたらエラー出るやんけ
          if(dataGridView1.SelectedRows[0].Cells[(int)GridData.ENABLE].Value.ToString() == "true")
          {
            ToolStripMenuItem_DataGrid_Enable.Text = S_String + "を無効";
          }
          else
          {
            ToolStripMenuItem_DataGrid_Enable.Text = S_String + "を有効";            
          }
        
          ToolStripMenuItem_DataGrid_Edit.Text = S_String + "の編集";
          ToolStripMenuItem_DataGrid_Del.Text = S_String + "の削除";

          ToolStripMenuItem_DataGrid_Edit.Visible = true;
          ToolStripMenuItem_DataGrid_Del.Visible = true;

          this.ToolStripMenuItem_DataGrid_Enable.Visible = true;
        }
        else
        {
          this.ToolStripMenuItem_DataGrid_Enable.Visible = false;
          this.ToolStripMenuItem_DataGrid_Del.Visible = false;
          this.ToolStripMenuItem_DataGrid_Edit.Visible = false;
        }

        // "Add task" is offered only when there is more than one setting entry, because
        // ToolStripMenuItem_DataGrid_TaskAdd_Click starts its search at entry 1.
        if(Set._SETTING_TASK.Count > 1)
        {
          ToolStripMenuItem_DataGrid_TaskAdd.Visible = true;
        }
        else
        {
          ToolStripMenuItem_DataGrid_TaskAdd.Visible = false;
        }
      }
      else
      {
        this.ToolStripMenuItem_DataGrid_Enable.Visible = false;
        this.ToolStripMenuItem_DataGrid_Del.Visible = false;
        this.ToolStripMenuItem_DataGrid_Edit.Visible = false;
      }

      // The launch item and its separator appear together.
      bool iEPGCheck = this.Check_FriioView();
      ToolStripMenuItem_DataGrid_StartFriio.Visible = iEPGCheck;
      toolStripSeparator_StartFriio.Visible = iEPGCheck;

      //わかりきったことですが。
      toolStripSeparator_Change_PC.Visible = _NetSet._SETTING_NETWORK;
      ToolStripMenuItem_Change_PC.Visible = _NetSet._SETTING_NETWORK;
    }

    /// <summary>
    /// Prepares the fields for a new task: the start defaults to 30 minutes from now. When a
    /// non-flagged task is added while a flagged row is selected, the fields are prefilled from
    /// that row.
    /// </summary>
    private void Task_Add(string TaskName)
    {
      this.DoNotRefresh = true;
      string[] s = new string[(int)EditTaskData.MAX];

      s[(int)EditTaskData.TASK_NAME] = TaskName;
      s[(int)EditTaskData.START_TIME] = DateTime.Now.AddMinutes(30).ToString("yy/MM/dd(ddd) HH:mm");
      s[(int)EditTaskData.CMD] = "";

      //行を選択時に、同列の場合は初期値を引く
      if(CAL.ArrayList_FriioTask_IndexOf(TaskName,Set._SETTING_TASK) == false)
      {
        if(dataGridView1.SelectedRows.Count > 0)
        {
          string SelectTaskName = Get_DataGridView_TaskName(dataGridView1.SelectedRows[0]);          
          if(CAL.ArrayList_FriioTask_IndexOf(SelectTaskName,Set._SETTING_TASK) == true)
          {
            TaskScheduler.ScheduledTasks _ScheduledTasks = GoComputer(_PC_NAME); 
            if(_ScheduledTasks != null)
            {
              string name = dataGridView1.SelectedRows[0].Cells[(int)GridData.NAME].Value.ToString();        
              TaskScheduler.Task t= _ScheduledTasks.OpenTask(name);
              if(t != null)
              {
                try
                {
                  //記録するところはラインで解析する
                  DateTime wk = Convert.ToDateTime(dataGridView1.SelectedRows[0].Cells[(int)GridData.NEXT_TIME].Value.ToString().Substring(0,8) + " "
                          + dataGridView1.SelectedRows[0].Cells[(int)GridData.END_TIME].Value.ToString());
                  // The new task starts one minute after the selected row's shown end time.
                  wk = wk.AddMinutes(1);
                  s[(int)EditTaskData.START_TIME] = wk.ToString("yy/MM/dd(ddd) HH:mm");       
                  s[(int)EditTaskData.COMMENT] = t.Comment;

                  //パスの指定を維持したままで。
                  RegistryKey rkFriio = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Friio");
                  if(rkFriio != null)
                  {
                    string ss = (string)rkFriio.GetValue("SavePath");
                    if(ss != "")
                    {
                      // The command is the SavePath registry value plus the task comment plus
                      // ".ts".
                      s[(int)EditTaskData.CMD] = ss + t.Comment + ".ts";
                    }
                    rkFriio.Close();
                  }
                }
                catch
                {
                }
                t.Dispose();
              }
              _ScheduledTasks.Dispose();
            }
          }
        }
      }

      Show_FormCreatTask(CreateTaskMode.NEW,s,false);

      this.DoNotRefresh = false;
    }

    /// <summary>
    /// iEPGからの登録を行う時に、同じ開始時刻で、FileNameの番組が存在するかチェック
    /// 存在していれば、ヒットしたタスク名を返す
    /// 存在していなければ""を返す
    /// 
    /// これは重複予約されませんように。って言う対策です
    /// </summary>
    /// <param name="time"></param>
    /// <param name="FileName"></param>
    /// <param name="CH"></param>
    /// <returns></returns>
    private string Seek_SameSchedule(DateTime time,string FileName,string CH)
    {
      // Returns the NAME of the first flagged row that has the same comment, a channel cell
      // containing CH, and a true start within 1435 minutes of time in either direction. If there
      // is none, it returns "".
      this.DoNotRefresh = true;

      //もしかして開始時刻比較はfriioviewの設定をいれないとダメ？
      //でも登録が丸一日かかるので変更する必要もあるな
      DateTime MinTime = time.AddMinutes(-1435);
      DateTime MaxTime = time.AddMinutes(1435);
      string Ret = "";
      for(int Row = 0;Row < dataGridView1.Rows.Count;Row++)
      {
        string DGVTaskName = Get_DataGridView_TaskName(dataGridView1.Rows[Row]);
        //Friioだから捜す対象を絞る
        if(CAL.ArrayList_FriioTask_IndexOf(DGVTaskName,Set._SETTING_TASK) == true)
        {
          //コメントが同じで、
          if(dataGridView1.Rows[Row].Cells[(int)GridData.COMMENT].Value.ToString() == FileName)
          {
            // This is a substring test, so CH "27" matches a cell showing "27CH".
            if(dataGridView1.Rows[Row].Cells[(int)GridData.CH].Value.ToString().IndexOf(CH) > -1)
            {
              //開始時刻が前後一つずれでも
              //書き込みが丸一日あるので・・・
              DateTime TrueStartTime = Get_DataGridViewRow_TrueStartTime(dataGridView1.Rows[Row],DGVTaskName);
              if(MinTime.CompareTo(TrueStartTime) <= 0 && MaxTime.CompareTo(TrueStartTime) >= 0)
              {
                //ヒットしたらループを抜ける
                Ret = dataGridView1.Rows[Row].Cells[(int)GridData.NAME].Value.ToString();
                break;
              }
            }
          }
        }
      }
      this.DoNotRefresh = false;
      return Ret;
    }

    /// <summary>
    /// 従来のiEPGをクリック→fsAで開始処理をさせる仕組み
    /// </summary>
    /// <param name="FileName"></param>
    /// <param name="CH"></param>
    /// <param name="StartTime"></param>
    /// <param name="EndTime"></param>
    private void Schedule_iEPG(string FileName,string CH,DateTime StartTime,DateTime EndTime)
    {      
      // With no matching task, or with matching turned off, this opens a new-registration dialog.
      // A match with different start and end opens the edit dialog with the iEPG times. A match
      // whose start equals its end only disables that task.
      string TaskName = "";
      //自動で同じならタスクが存在しているかチェックする
      if(Set._SETTING_EDIT_IEPG == true)
      {
        TaskName = Seek_SameSchedule(StartTime,FileName,CH);
      }

      if(TaskName == "")
      {
        //一致するタスクが無い場合は新規登録で登録開始のFormを呼び出す
        this.DoNotRefresh = true;

        string[] s = new string[(int)EditTaskData.MAX];
        s[(int)EditTaskData.CH] = CH;

        s[(int)EditTaskData.FILE_NAME] = FileName;
        s[(int)EditTaskData.START_TIME] = StartTime.ToString();
        s[(int)EditTaskData.END_TIME] = EndTime.ToString();
    
        s[(int)EditTaskData.TASK_NAME] = "";
        //チェンネルを指定する為に入力するんだけど
        for(int i = 0;i < Set._SETTING_TASK.Count;i++)
        {
          // The first flagged setting entry becomes the default task for the new registration.
          if(CAL.ArrayList_FriioTask_IndexOf(i,Set._SETTING_TASK) == true)
          {
            //とりあえず配列の最初のタスクにしとこか
            s[(int)EditTaskData.TASK_NAME] = CAL.ArrayList_Get(i,(int)SETTING_TASK.NAME,Set._SETTING_TASK);          
            break;
          }
        }

        this.Show_FormCreatTask(CreateTaskMode.IEPG,s,true);

        this.DoNotRefresh = false;
      }
      else
      {
        //一致するタスクがある場合は、終了時刻以降に設定をFormCreatTaskを起動して位置替えする
        //（終了日をiEPG終了時刻に設定してメニュ上げるだけかよ）

        //見た目上で変わらないので削除し直していることにする
        //ホントは変更だけだと楽なんだけど
        if(StartTime.CompareTo(EndTime) != 0)
        {
          // The matched task is read back into the edit fields, with the iEPG start and end
          // replacing its own times.
          this.DoNotRefresh = true;

          TaskScheduler.ScheduledTasks _ScheduledTasks = GoComputer(_PC_NAME);
          string[] s = new string[(int)EditTaskData.MAX];

          ClassFriioINI friioini = new ClassFriioINI(Set,_PC_NAME);
          if(_ScheduledTasks != null)
          {          
            TaskScheduler.Task t= _ScheduledTasks.OpenTask(TaskName);
            if(t != null)
            {                        
              s[(int)EditTaskData.FILE_NAME] = t.Comment;
              s[(int)EditTaskData.TASK_NAME] = t.Name;
              // "false" is what Creat_Task_Edit stores in this field for a task that
              // GridData_Enable reports as enabled.
              s[(int)EditTaskData.ENABLE] = "false";
              if(this.GridData_Type(t) != "1回")
              {
                s[(int)EditTaskData.SCHEDULE] = "true";
              }
              else
              {
                s[(int)EditTaskData.SCHEDULE] = "false";
              }
            
              s[(int)EditTaskData.START_TIME] = StartTime.ToString("yy/MM/dd(ddd) HH:mm");
              // An EndDate that formats as the DateTime minimum means no end date, and it is
              // stored as "".
              if(t.Triggers[0].EndDate.ToString("yyyy/MM/dd HH:mm") != "0001/01/01 00:00")
              {
                s[(int)EditTaskData.END_DATE] = t.Triggers[0].EndDate.ToString("yy/MM/dd(ddd) HH:mm");
              }
              else
              {
                s[(int)EditTaskData.END_DATE] = "";
              }
              s[(int)EditTaskData.END_TIME] = EndTime.ToString("yy/MM/dd(ddd) HH:mm");

              s[(int)EditTaskData.TRIGGERS] = t.Triggers[0].ToString();
              s[(int)EditTaskData.CMD] = t.Parameters;
              s[(int)EditTaskData.CH] = this.GridData_CH(t,friioini);
              s[(int)EditTaskData.WEEK] = this.GridData_Type(t);
              s[(int)EditTaskData.DEVICE] = this.GridData_Device(t);
              t.Dispose();          
            }
            else
            {
              MessageBox.Show("タスクの取得失敗","タスク取得エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
            _ScheduledTasks.Dispose();
          }

          Show_FormCreatTask(CreateTaskMode.EDIT,s,true);

          this.DoNotRefresh = false;
        }
        else
        {
          //もし開始が終了になってたら削除(実際は放置)
          this.Schedule_Change(TaskName,false);
        }
      }
    }

    /// <summary>
    /// Reads the named task into the edit fields and opens the edit dialog. The start and end are
    /// shifted by the global margins to match the dialog's view.
    /// </summary>
    private void Creat_Task_Edit(string name)
    {
      this.DoNotRefresh = true;

      TaskScheduler.ScheduledTasks _ScheduledTasks = GoComputer(_PC_NAME);
      string[] s = new string[(int)EditTaskData.MAX];

      ClassFriioINI friioini = new ClassFriioINI(Set,_PC_NAME);

      if(_ScheduledTasks != null)
      {          
        TaskScheduler.Task t= _ScheduledTasks.OpenTask(name);
        if(t != null)
        {                        
          s[(int)EditTaskData.FILE_NAME] = t.Comment;
          s[(int)EditTaskData.TASK_NAME] = t.Name;
          // The field holds the inverse of GridData_Enable. The branch below reads it the same
          // way: "false" means the task is enabled, so NextRunTime is used.
          s[(int)EditTaskData.ENABLE] = GridData_Enable(t) == "false" ? "true" : "false";
          if(this.GridData_Type(t) != "1回")
          {
            s[(int)EditTaskData.SCHEDULE] = "true";
          }
          else
          {
            s[(int)EditTaskData.SCHEDULE] = "false";
          }
          
          DateTime FirstStartTime = new DateTime();

          //時間は基本的に予測開始時刻が表示される、ただし無効にしたタスクは時間が表示出来ないので、直前に開始
          //した時間を表示している
          if(s[(int)EditTaskData.ENABLE] == "false")
          {            
            //有効
            FirstStartTime = GridData_NextRunTime(t);
          }
          else
          {
            //時刻予測
            FirstStartTime = GridData_NextRunTime_Etc(t);
          }
          
          //タスクの値を表示中の値に置き換える
          s[(int)EditTaskData.START_TIME] = Modify_AutoMargin_StartTime(FirstStartTime,s[(int)EditTaskData.TASK_NAME]).ToString("yy/MM/dd(ddd) HH:mm");
          // An EndDate that formats as the DateTime minimum is treated as no end date.
          if(t.Triggers[0].EndDate.ToString("yyyy/MM/dd HH:mm") != "0001/01/01 00:00")
          {
            s[(int)EditTaskData.END_DATE] = t.Triggers[0].EndDate.ToString("yy/MM/dd(ddd) HH:mm");
          }
          else
          {
            s[(int)EditTaskData.END_DATE] = "";
          }
          // The end is the unshifted start plus the parsed duration, before the margin is applied.
          DateTime EndTime = GridData_EndTime(FirstStartTime,GridData_Duration(t));
          s[(int)EditTaskData.END_TIME] = Modify_AutoMargin_EndTime(EndTime,s[(int)EditTaskData.TASK_NAME]).ToString("yy/MM/dd(ddd) HH:mm");

          s[(int)EditTaskData.TRIGGERS] = t.Triggers[0].ToString();
          s[(int)EditTaskData.CMD] = t.Parameters;
          s[(int)EditTaskData.CH] = this.GridData_CH(t,friioini);
          s[(int)EditTaskData.WEEK] = this.GridData_Type(t);
          s[(int)EditTaskData.DEVICE] = this.GridData_Device(t);
          t.Dispose();          
        }
        else
        {
          MessageBox.Show("タスクの取得失敗","タスク取得エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
        }
        _ScheduledTasks.Dispose();
      }

      Show_FormCreatTask(CreateTaskMode.EDIT,s,false);

      this.DoNotRefresh = false;
    }
    #endregion

    #region メニュー
    /// <summary>
    /// Toggles the Disabled bit of the selected row's task.
    /// </summary>
    private void ToolStripMenuItem_DataGrid_Enable_Click(object sender,EventArgs e)
    {
      //選択しているタスク名を渡して有効無効状態を書き換える
      Schedule_Change(dataGridView1.SelectedRows[0].Cells[(int)GridData.NAME].Value.ToString());
    }

    private void ToolStripMenuItem_DataGrid_Edit_Click(object sender,EventArgs e)
    {      
      this.Creat_Task_Edit(dataGridView1.SelectedRows[0].Cells[(int)GridData.NAME].Value.ToString());
    }

    private void ToolStripMenuItem_DataGrid_Del_Click(object sender,EventArgs e)
    {
      Task_Del();
    }

    /// <summary>
    /// Uses the first flagged setting entry as the task type, or "" when none is flagged.
    /// </summary>
    private void ToolStripMenuItem_DataGrid_Add_Click(object sender,EventArgs e)
    {
      //ライン上で一つでもタスクが、タスクに対して接続設定していれば
      string TaskName = "";
      for(int i = 0;i < Set._SETTING_TASK.Count;i++)
      {
        if(CAL.ArrayList_FriioTask_IndexOf(i,Set._SETTING_TASK) == true)
        {
          //とりあえず配列の最初のタスクにしとこか
          TaskName = CAL.ArrayList_Get(i,(int)SETTING_TASK.NAME,Set._SETTING_TASK);
          break;
        }
      }
      Task_Add(TaskName);
    }

    private void ToolStripMenuItem_DataGrid_Setting_Click(object sender,EventArgs e)
    {
      Open_FormSetting();
    }

    private void ToolStripMenuItem_DataGrid_Refresh_Click(object sender,EventArgs e)
    {
      Refresh_DataGridView();
    }

    /// <summary>
    /// Skips entry 0. It picks the first entry from index 1 on that has a non-empty PATH, and falls
    /// back to entry 1. With one entry or fewer, TaskName stays "".
    /// </summary>
    private void ToolStripMenuItem_DataGrid_TaskAdd_Click(object sender,EventArgs e)
    {
      string TaskName = "";
      //Task名が複数ある場合、その事アプリ側で判定してやる
      //現行のタスク名と、過去作成のタスク名がある
      if(Set._SETTING_TASK.Count > 1)
      {
        TaskName = CAL.ArrayList_Get(1,(int)SETTING_TASK.NAME,Set._SETTING_TASK);
        //0番目のタスクは特別と理
        for(int i = 1;i < Set._SETTING_TASK.Count;i++)
        {
          //タスクのフルパスが配置されていなければ、腐念法師
          //また、配列下位から捜して、新規タスクが無い場合は旧来のみのタスクを配置する。
          if(CAL.ArrayList_Get(i,(int)SETTING_TASK.PATH,Set._SETTING_TASK) != "")
          {
            TaskName = CAL.ArrayList_Get(i,(int)SETTING_TASK.NAME,Set._SETTING_TASK);
            break;
          }
        }
      }
      Task_Add(TaskName);
    }

    /// <summary>
    /// Launches the configured viewer, but only when it is not running and the local machine is
    /// shown. Before launching, it fixes two stored 32-bit values below 10 in the registry.
    /// </summary>
    private void ToolStripMenuItem_DataGrid_StartFriio_Click(object sender,EventArgs e)
    {
      if(Check_FriioView() == true )
      {
        if(Set._SETTING_FRIIOPATH != "")
        {
          RegistryKey rkFriio = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Friio");
          if(rkFriio != null)
          {
            // Bytes 8–11 and 12–15 each form one 32-bit value, with the highest index as the most
            // significant byte.
            byte[] bt = (byte[])rkFriio.GetValue("VideoWindowPos");
            //widsth
            int dWB = System.Convert.ToInt32(bt[11]);
            int dWA = System.Convert.ToInt32(bt[10]);
            int dHB = System.Convert.ToInt32(bt[9]);
            int dHA = System.Convert.ToInt32(bt[8]);
            //height
            int dWB2 = System.Convert.ToInt32(bt[15]);
            int dWA2 = System.Convert.ToInt32(bt[14]);
            int dHB2 = System.Convert.ToInt32(bt[13]);
            int dHA2 = System.Convert.ToInt32(bt[12]);
            //dWB,dWA,dHBdHA,で10進数になる
            int Width = dWB * 0x1000000 + dWA * 0x10000 + dHB * 0x100 + dHA;
            int Height = dWB2 * 0x1000000 + dWA2 * 0x10000 + dHB2 * 0x100 + dHA2;

            //横幅が10以下だったら置換
            if(Width < 10 || Height < 10)
            {
              // The key is opened again through CreateSubKey, which returns it writable; the first
              // OpenSubKey handle is read-only.
              RegistryKey rkFriio2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Friio");

              //横幅が10未満だったらSetting
              if(Width < 10)
              {
                Width = Set._FRIIOVIEW_SIZE_WIDTH;
              }
              if(Height < 10)
              {
                Height = Set._FRIIOVIEW_SIZE_HEIGHT;
              }
              // On a little-endian machine bt2[0] is the lowest byte, which matches the order used
              // when reading.
              byte[] bt2 = BitConverter.GetBytes(Width);
              bt[11] = bt2[3];
              bt[10] = bt2[2];
              bt[9] = bt2[1];
              bt[8] = bt2[0];              

              bt2 = BitConverter.GetBytes(Height);
              bt[15] = bt2[3];
              bt[14] = bt2[2];
              bt[13] = bt2[1];
              bt[12] = bt2[0];

              rkFriio2.SetValue("VideoWindowPos",bt);
              rkFriio2.Close();
            }            
            rkFriio.Close();
          }
          //部分サイズを入れて画面を移動したらどうなるんだろ？
          //Window外に出たらやっぱり万事だし
          //一旦起動してみて、最後に挟むかな

          //プロセス開始
          Process.Start(Set._SETTING_FRIIOPATH);          
        }
      }
    }

    /// <summary>
    /// The host name is taken back out of the clicked item's Name, which Add_contextMenu_ChangePC
    /// built by adding a prefix.
    /// </summary>
    private void ToolStripMenuItem_ChangePC_Add_Click(object sender,EventArgs e)
    {      
      ToolStripMenuItem tmi = (ToolStripMenuItem)sender;
      string PCName = tmi.Name.Replace("ToolStripMenuItem_ChangePC_Add_","");

      // Clicking the host already shown does nothing. Otherwise only the clicked item stays
      // checked.
      if(_PC_NAME != PCName)
      {
        for(int i = 0;i < ToolStripMenuItem_ChangePC_Add.Length;i++)
        {
          ToolStripMenuItem_ChangePC_Add[i].Checked = false;          
        }
        tmi.Checked = true;

        Check_Change_PC(PCName);
      }
      
    }
    #endregion

    /// <summary>
    /// Joins this thread's input to the foreground window's thread, activates the form, then
    /// detaches. This lets the form take focus while another application is in front.
    /// </summary>
    private void this_activate()
    {
      int FormHandle = GetWindowThreadProcessId(GetForegroundWindow(),IntPtr.Zero);
      int ThreadId = AppDomain.GetCurrentThreadId();
      AttachThreadInput(ThreadId,FormHandle,true);
      this.Activate();
      AttachThreadInput(ThreadId,FormHandle,false);
    }

    #region ネットワーク
    /// <summary>
    /// The order matters: the current host's layout is saved first, then the new host is stored,
    /// its settings are loaded, the title is set, the layout is applied and the grid is refreshed.
    /// The same name does nothing.
    /// </summary>
    private void Check_Change_PC(string name)
    {
      if(_PC_NAME != name)
      {        
        //さっきまで表示していたPCの設定を書き込む
        Set_Default_Setting();

        // The new host is saved at once as the default, not only on close.
        _PC_NAME = name;
        _NetSet._DEFAULT_HOST_NAME = _PC_NAME;
        _NetSet.SaveXml();

        // Replaces the in-memory settings with those of the new host.
        Set.SetName(_PC_NAME);
        Set.LoadXml();

        if(_PC_NAME == "Default" || _PC_NAME == "")
        {
          this.Text = "FriioTaskScheduler";
        }
        else
        {
          this.Text = "FriioTaskScheduler  (" + _PC_NAME + ")";
        }

        //設定反映
        Get_Default_Setting();
        // The grid is refilled from the new host's scheduler.
        Refresh_DataGridView();
      }
    }
    #endregion
    #region 設定
    /// <summary>
    /// Applies the stored position, size and header height, then each column's width and display
    /// order. A stored order of -1 hides that column. The header and background colours are parsed
    /// as hex ARGB.
    /// </summary>
    private void Get_Default_Setting()
    {
      //表示画面設定
      this.Location = new Point(Set._FORM_WINDOWS_LOCATION_X,Set._FORM_WINDOWS_LOCATION_Y);
      this.Size = new Size(Set._FORM_WINDOWS_SIZE_WIDTH,Set._FORM_WINDOWS_SIZE_HEIGHT);

      //表示グリッド列設定
      dataGridView1.ColumnHeadersHeight = Set._COLUMN_HIGHT;
      // Columns are indexed in GridData order, the same order ListTasks uses to fill each row's
      // array.
      for(int i = 0;i < (int)GridData.MAX;i++)
      {
        dataGridView1.Columns[i].Width = Set._COLUMN_WIDTH[i];
        if(Set._COLUMN_OLDER[i] != -1)
        {
          this.dataGridView1.Columns[i].DisplayIndex = Set._COLUMN_OLDER[i];          
        }
        else
        {
          this.dataGridView1.Columns[i].Visible = false;
        }
      }
            
      //色指定
      dataGridView1.ColumnHeadersDefaultCellStyle.BackColor 
            = System.Drawing.Color.FromArgb(System.Convert.ToInt32(Set._COLUMN_BACK_COLOR,16));
      dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor
            = System.Drawing.Color.FromArgb(System.Convert.ToInt32(Set._COLUMN_FORE_COLOR,16));

      dataGridView1.BackgroundColor
            = System.Drawing.Color.FromArgb(System.Convert.ToInt32(Set._GRID_BACK_COLOR,16));

      // RowTemplate affects only rows added later, so the new height appears after the next
      // ListTasks rebuild.
      dataGridView1.RowTemplate.Height = Set._GRID_HEIGHT;            
    }

    /// <summary>
    /// Copies the window and grid layout into Set and saves it. Called on close and before every
    /// host switch.
    /// </summary>
    private void Set_Default_Setting()
    {
      Set._FORM_WINDOWS_STATE = this.WindowState;
      // Size and position are stored only in the Normal state, so minimised or maximised bounds
      // never overwrite the saved ones.
      if(this.WindowState == FormWindowState.Normal)
      {
        Set._FORM_WINDOWS_SIZE_HEIGHT = this.Size.Height;
        Set._FORM_WINDOWS_SIZE_WIDTH = this.Size.Width;
        Set._FORM_WINDOWS_LOCATION_X = this.Location.X;
        Set._FORM_WINDOWS_LOCATION_Y = this.Location.Y;
      }

      //表示グリッド列設定
      Set._COLUMN_HIGHT = dataGridView1.ColumnHeadersHeight;
      for(int i = 0;i < (int)GridData.MAX;i++)
      {
        Set._COLUMN_WIDTH[i] = dataGridView1.Columns[i].Width;
        // Hidden columns are stored as -1, which Get_Default_Setting reads back as hidden.
        if(dataGridView1.Columns[i].Visible == true)
        {
          Set._COLUMN_OLDER[i] = dataGridView1.Columns[i].DisplayIndex;          
        }
        else
        {
          Set._COLUMN_OLDER[i] = -1;
        }
      }

      //ソート
      if(dataGridView1.SortOrder.ToString() != "None")
      {
        Set._GRID_ORDER = dataGridView1.SortOrder.ToString();
      }
      else
      {
        Set._GRID_ORDER = "Ascending";
      }
      // An unsorted grid is saved as an ascending sort on NEXT_TIME.
      if(dataGridView1.SortedColumn != null)
      {
        Set._GRID_SORT_KEY = dataGridView1.SortedColumn.Index;
      }
      else
      {
        Set._GRID_SORT_KEY = (int)GridData.NEXT_TIME;
      }
      
      Set.SaveXml();
    }

    /// <summary>
    /// Reapplies only the colours and row height after the settings dialog. Position and columns
    /// stay as they are.
    /// </summary>
    private void Change_Style_Setting()
    {
      //色指定
      dataGridView1.ColumnHeadersDefaultCellStyle.BackColor 
            = System.Drawing.Color.FromArgb(System.Convert.ToInt32(Set._COLUMN_BACK_COLOR,16));
      dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor
            = System.Drawing.Color.FromArgb(System.Convert.ToInt32(Set._COLUMN_FORE_COLOR,16));

      dataGridView1.BackgroundColor
            = System.Drawing.Color.FromArgb(System.Convert.ToInt32(Set._GRID_BACK_COLOR,16));

      dataGridView1.RowTemplate.Height = Set._GRID_HEIGHT;      
    }
    #endregion
    #region ネットワーク設定
    /// <summary>
    /// In network mode it rebuilds the host submenu from _NetSet. The current host's item is
    /// checked. With network mode off, nothing is changed here.
    /// </summary>
    private void Add_contextMenu_ChangePC()
    {
      if(_NetSet._SETTING_NETWORK == true)
      {
        ToolStripMenuItem_Change_PC.DropDownItems.Clear();
        ToolStripMenuItem_ChangePC_Add = new ToolStripMenuItem[_NetSet._SETTING_HOST_NAME.Count];
        for(int i = 0;i < _NetSet._SETTING_HOST_NAME.Count;i++)
        {
          ToolStripMenuItem_ChangePC_Add[i] = new ToolStripMenuItem();
          // The host is built into Name so ToolStripMenuItem_ChangePC_Add_Click can remove the
          // prefix and recover it.
          ToolStripMenuItem_ChangePC_Add[i].Name = "ToolStripMenuItem_ChangePC_Add_" + _NetSet._SETTING_HOST_NAME[i].ToString();
          ToolStripMenuItem_ChangePC_Add[i].Size = new System.Drawing.Size(152, 22);
          ToolStripMenuItem_ChangePC_Add[i].Text = _NetSet._SETTING_HOST_NAME[i].ToString();
          ToolStripMenuItem_ChangePC_Add[i].Click += new EventHandler(ToolStripMenuItem_ChangePC_Add_Click);
          ToolStripMenuItem_Change_PC.DropDownItems.Add(ToolStripMenuItem_ChangePC_Add[i]);

          if(ToolStripMenuItem_ChangePC_Add[i].Text == _PC_NAME)
          {
            ToolStripMenuItem_ChangePC_Add[i].Checked = true;
          }
        }
      }
    }
    #endregion
  }
}
