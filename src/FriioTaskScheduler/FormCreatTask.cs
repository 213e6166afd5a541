/*
 * A modal WinForms dialog for creating or editing either a recording reservation or a plain task.
 * The caller first calls NewCreat with the mode, the Settings object, a row of existing task data
 * and an optional PC name; the Load handler then fills the task list, the channel list from the
 * INI reader and the initial values from that data or from the defaults in Settings. Whenever the
 * start, end or recording time boxes, or any option, change, the dialog recomputes the other times
 * and rebuilds the command line in Cmd. After the dialog closes, the caller reads the result
 * through the public Task_* properties and can call SetSetting to store the current choices as new
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using MyLib.Settings;

namespace FrrioTaskScheduler
{
    public class FormCreatTask : Form
    {
        /// <summary>
        /// Used both to write dates into the start and end date combo boxes and to parse them back
        /// with ParseExact, so the two sides must keep the same pattern or parsing fails and yields
        /// DateTime's default value.
        /// </summary>
        private string DATE_FORMAT = "yyyy/MM/dd(ddd)";

        /// <summary>
        /// Set by NewCreat; the Load handler switches on it to choose between the new, edit and
        /// iEPG initialisation paths.
        /// </summary>
        private CreateTaskMode Mode;

        /// <summary>
        /// The shared settings object passed to NewCreat; nearly every method reads it, so NewCreat
        /// must run before the form loads.
        /// </summary>
        private Settings Set;

        /// <summary>
        /// Holds only the arguments built by MakeCMD, without the program path; textBox_Cmd shows
        /// the path followed by these arguments.
        /// </summary>
        private String Cmd;

        private ClassArrayList CAL = new ClassArrayList();
        /// <summary>
        /// Channel values read from the INI file, at the same positions as the names in
        /// comboBox_CH, so a selected index in that combo box picks the value passed with -c. Stays
        /// null if the INI reports no channel data.
        /// </summary>
        private String[] Keys;

        /// <summary>
        /// The caller's data row, indexed by EditTaskData members; read in Load, in Task_EditName
        /// and in Task_Mode_Select.
        /// </summary>
        private String[] Task_Data;

        /// <summary>
        /// When true, Load skips the mode switch and keeps the current task and channel selections.
        /// </summary>
        private bool ModeContinuum = false;
        /// <summary>
        /// When true and auto entry is on in Settings, Load sets DialogResult to OK, so the dialog
        /// closes without any user input.
        /// </summary>
        private bool ModeiEPG = false;
        /// <summary>
        /// A value of "Default" or an empty string leaves the window title unchanged; any other
        /// name is appended to the title in parentheses.
        /// </summary>
        private String _PC_NAME;
        #region デザイナで生成されたコード
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private ToolStripContainer toolStripContainer1;
        private Label label1;
        private GroupBox groupBox1;
        private RadioButton radioButton_Schedule_Week;
        private RadioButton radioButton_Schedule_Once;
        private Label label3;
        private CheckBox checkBox_Enable_EndTime;
        private ComboBox comboBox_EndTime;
        private Label label2;
        private ComboBox comboBox_StartTime;
        private Label label8;
        private GroupBox groupBox_Week;
        private Label label11;
        private TextBox textBox_Name;
        private Label label12;
        private CheckBox checkBox_Exit;
        private ComboBox comboBox_CH;
        private Label label13;
        private Label label18;
        private Label label17;
        private NumericUpDown numericUpDown_RecMargin_End;
        private Label label16;
        private Label label14;
        private NumericUpDown numericUpDown_RecMargin_Start;
        private Label label15;
        private Button button_OK;
        private Label label19;
        private Label label20;
        private NumericUpDown numericUpDown_RecDelay;
        private CheckBox checkBox_Preview;
        private CheckBox checkBox_Error;
        private CheckBox checkBox_Disabled;
        private Button button_Cancel;
        private TextBox textBox_Cmd;
        private CheckBox checkBox_Week_Sat;
        private CheckBox checkBox_Week_Fri;
        private CheckBox checkBox_Week_Thu;
        private CheckBox checkBox_Week_Wed;
        private CheckBox checkBox_Week_Tue;
        private CheckBox checkBox_Week_Mon;
        private CheckBox checkBox_Week_Sun;
        private UserControl_TimeBox userControl_TimeBox_Start;
        private UserControl_TimeBox userControl_TimeBox_Rec;
        private UserControl_TimeBox userControl_TimeBox_End;
        private Label label4;
        private ComboBox comboBox_Task;
        private TextBox textBox_Comment;
        private ComboBox comboBox_FriioDevice;
        private Label label_FriioDevice;

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreatTask));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.label_FriioDevice = new System.Windows.Forms.Label();
            this.comboBox_FriioDevice = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox_Task = new System.Windows.Forms.ComboBox();
            this.userControl_TimeBox_Rec = new FrrioTaskScheduler.UserControl_TimeBox();
            this.userControl_TimeBox_End = new FrrioTaskScheduler.UserControl_TimeBox();
            this.userControl_TimeBox_Start = new FrrioTaskScheduler.UserControl_TimeBox();
            this.textBox_Cmd = new System.Windows.Forms.TextBox();
            this.checkBox_Disabled = new System.Windows.Forms.CheckBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.numericUpDown_RecDelay = new System.Windows.Forms.NumericUpDown();
            this.checkBox_Preview = new System.Windows.Forms.CheckBox();
            this.checkBox_Error = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.numericUpDown_RecMargin_End = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDown_RecMargin_Start = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.checkBox_Exit = new System.Windows.Forms.CheckBox();
            this.comboBox_CH = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox_Week = new System.Windows.Forms.GroupBox();
            this.checkBox_Week_Sat = new System.Windows.Forms.CheckBox();
            this.checkBox_Week_Fri = new System.Windows.Forms.CheckBox();
            this.checkBox_Week_Thu = new System.Windows.Forms.CheckBox();
            this.checkBox_Week_Wed = new System.Windows.Forms.CheckBox();
            this.checkBox_Week_Tue = new System.Windows.Forms.CheckBox();
            this.checkBox_Week_Mon = new System.Windows.Forms.CheckBox();
            this.checkBox_Week_Sun = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBox_Enable_EndTime = new System.Windows.Forms.CheckBox();
            this.comboBox_EndTime = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_StartTime = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_Schedule_Week = new System.Windows.Forms.RadioButton();
            this.radioButton_Schedule_Once = new System.Windows.Forms.RadioButton();
            this.textBox_Comment = new System.Windows.Forms.TextBox();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RecDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RecMargin_End)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RecMargin_Start)).BeginInit();
            this.groupBox_Week.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label_FriioDevice);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.comboBox_FriioDevice);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label4);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.comboBox_Task);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.userControl_TimeBox_Rec);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.userControl_TimeBox_End);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.userControl_TimeBox_Start);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.textBox_Cmd);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.checkBox_Disabled);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button_Cancel);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button_OK);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label19);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label20);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.numericUpDown_RecDelay);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.checkBox_Preview);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.checkBox_Error);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label18);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label17);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.numericUpDown_RecMargin_End);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label16);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label14);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.numericUpDown_RecMargin_Start);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label15);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.checkBox_Exit);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.comboBox_CH);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label13);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.textBox_Name);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label12);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.groupBox_Week);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label11);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label8);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label3);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.checkBox_Enable_EndTime);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.comboBox_EndTime);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.comboBox_StartTime);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.label1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.groupBox1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.textBox_Comment);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(372, 453);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(372, 478);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // label_FriioDevice
            // 
            this.label_FriioDevice.AutoSize = true;
            this.label_FriioDevice.Location = new System.Drawing.Point(18, 261);
            this.label_FriioDevice.Name = "label_FriioDevice";
            this.label_FriioDevice.Size = new System.Drawing.Size(82, 12);
            this.label_FriioDevice.TabIndex = 50;
            this.label_FriioDevice.Text = "Friioのデバイス：";
            // 
            // comboBox_FriioDevice
            // 
            this.comboBox_FriioDevice.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_FriioDevice.FormattingEnabled = true;
            this.comboBox_FriioDevice.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.comboBox_FriioDevice.Location = new System.Drawing.Point(148, 254);
            this.comboBox_FriioDevice.Name = "comboBox_FriioDevice";
            this.comboBox_FriioDevice.Size = new System.Drawing.Size(72, 24);
            this.comboBox_FriioDevice.TabIndex = 49;
            this.comboBox_FriioDevice.Text = "0";
            this.comboBox_FriioDevice.SelectedIndexChanged += new System.EventHandler(this.comboBox_FriioDevice_SelectedIndexChanged);
            this.comboBox_FriioDevice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_FriioDevice_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 12);
            this.label4.TabIndex = 47;
            this.label4.Text = "登録タスク：";
            // 
            // comboBox_Task
            // 
            this.comboBox_Task.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_Task.FormattingEnabled = true;
            this.comboBox_Task.Location = new System.Drawing.Point(81, 12);
            this.comboBox_Task.Name = "comboBox_Task";
            this.comboBox_Task.Size = new System.Drawing.Size(268, 24);
            this.comboBox_Task.TabIndex = 0;
            this.comboBox_Task.SelectedIndexChanged += new System.EventHandler(this.comboBox_Task_SelectedIndexChanged);
            this.comboBox_Task.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_Task_KeyPress);
            // 
            // userControl_TimeBox_Rec
            // 
            this.userControl_TimeBox_Rec.Location = new System.Drawing.Point(148, 226);
            this.userControl_TimeBox_Rec.Margin = new System.Windows.Forms.Padding(0);
            this.userControl_TimeBox_Rec.Name = "userControl_TimeBox_Rec";
            this.userControl_TimeBox_Rec.ScrollBar_Increment = true;
            this.userControl_TimeBox_Rec.Size = new System.Drawing.Size(72, 25);
            this.userControl_TimeBox_Rec.TabIndex = 7;
            this.userControl_TimeBox_Rec.Time = new System.DateTime(2008, 3, 25, 0, 0, 0, 0);
            this.userControl_TimeBox_Rec.TimeHour = 0;
            this.userControl_TimeBox_Rec.TimeMin = 0;
            this.userControl_TimeBox_Rec.OnRefresh += new FrrioTaskScheduler.UserControl_TimeBox.RefreshEventHandler(this.userControl_TimeBox_Rec_OnRefresh);
            this.userControl_TimeBox_Rec.Leave += new System.EventHandler(this.userControl_TimeBox_Rec_Leave);
            // 
            // userControl_TimeBox_End
            // 
            this.userControl_TimeBox_End.Location = new System.Drawing.Point(148, 197);
            this.userControl_TimeBox_End.Margin = new System.Windows.Forms.Padding(0);
            this.userControl_TimeBox_End.Name = "userControl_TimeBox_End";
            this.userControl_TimeBox_End.ScrollBar_Increment = true;
            this.userControl_TimeBox_End.Size = new System.Drawing.Size(72, 25);
            this.userControl_TimeBox_End.TabIndex = 6;
            this.userControl_TimeBox_End.Time = new System.DateTime(2008, 3, 25, 0, 0, 0, 0);
            this.userControl_TimeBox_End.TimeHour = 0;
            this.userControl_TimeBox_End.TimeMin = 0;
            this.userControl_TimeBox_End.OnRefresh += new FrrioTaskScheduler.UserControl_TimeBox.RefreshEventHandler(this.userControl_TimeBox_End_OnRefresh);
            this.userControl_TimeBox_End.Leave += new System.EventHandler(this.userControl_TimeBox_End_Leave);
            // 
            // userControl_TimeBox_Start
            // 
            this.userControl_TimeBox_Start.Location = new System.Drawing.Point(148, 167);
            this.userControl_TimeBox_Start.Margin = new System.Windows.Forms.Padding(0);
            this.userControl_TimeBox_Start.Name = "userControl_TimeBox_Start";
            this.userControl_TimeBox_Start.ScrollBar_Increment = true;
            this.userControl_TimeBox_Start.Size = new System.Drawing.Size(72, 25);
            this.userControl_TimeBox_Start.TabIndex = 5;
            this.userControl_TimeBox_Start.Time = new System.DateTime(2008, 3, 25, 0, 0, 0, 0);
            this.userControl_TimeBox_Start.TimeHour = 0;
            this.userControl_TimeBox_Start.TimeMin = 0;
            this.userControl_TimeBox_Start.OnRefresh += new FrrioTaskScheduler.UserControl_TimeBox.RefreshEventHandler(this.userControl_TimeBox_Start_OnRefresh);
            this.userControl_TimeBox_Start.Leave += new System.EventHandler(this.userControl_TimeBox_Start_Leave);
            // 
            // textBox_Cmd
            // 
            this.textBox_Cmd.Location = new System.Drawing.Point(20, 387);
            this.textBox_Cmd.Name = "textBox_Cmd";
            this.textBox_Cmd.ReadOnly = true;
            this.textBox_Cmd.Size = new System.Drawing.Size(329, 19);
            this.textBox_Cmd.TabIndex = 45;
            // 
            // checkBox_Disabled
            // 
            this.checkBox_Disabled.AutoSize = true;
            this.checkBox_Disabled.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox_Disabled.Location = new System.Drawing.Point(20, 422);
            this.checkBox_Disabled.Name = "checkBox_Disabled";
            this.checkBox_Disabled.Size = new System.Drawing.Size(166, 20);
            this.checkBox_Disabled.TabIndex = 20;
            this.checkBox_Disabled.Text = "この予約を無効にする";
            this.checkBox_Disabled.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(274, 422);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 22;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(189, 422);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 21;
            this.button_OK.Text = "完了";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Enabled = false;
            this.label19.Location = new System.Drawing.Point(18, 515);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(107, 12);
            this.label19.TabIndex = 41;
            this.label19.Text = "録画開始遅延時間：";
            this.label19.Visible = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Enabled = false;
            this.label20.Location = new System.Drawing.Point(226, 515);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(17, 12);
            this.label20.TabIndex = 40;
            this.label20.Text = "秒";
            this.label20.Visible = false;
            // 
            // numericUpDown_RecDelay
            // 
            this.numericUpDown_RecDelay.Enabled = false;
            this.numericUpDown_RecDelay.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_RecDelay.Location = new System.Drawing.Point(177, 509);
            this.numericUpDown_RecDelay.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDown_RecDelay.Name = "numericUpDown_RecDelay";
            this.numericUpDown_RecDelay.Size = new System.Drawing.Size(43, 23);
            this.numericUpDown_RecDelay.TabIndex = 39;
            this.numericUpDown_RecDelay.Visible = false;
            // 
            // checkBox_Preview
            // 
            this.checkBox_Preview.AutoSize = true;
            this.checkBox_Preview.Location = new System.Drawing.Point(20, 352);
            this.checkBox_Preview.Name = "checkBox_Preview";
            this.checkBox_Preview.Size = new System.Drawing.Size(154, 16);
            this.checkBox_Preview.TabIndex = 19;
            this.checkBox_Preview.Text = "プレビュー画面を表示しない";
            this.checkBox_Preview.UseVisualStyleBackColor = true;
            this.checkBox_Preview.CheckedChanged += new System.EventHandler(this.MakeCMD_Event);
            // 
            // checkBox_Error
            // 
            this.checkBox_Error.AutoSize = true;
            this.checkBox_Error.Location = new System.Drawing.Point(20, 330);
            this.checkBox_Error.Name = "checkBox_Error";
            this.checkBox_Error.Size = new System.Drawing.Size(172, 16);
            this.checkBox_Error.TabIndex = 18;
            this.checkBox_Error.Text = "エラーカウントファイルを出力する";
            this.checkBox_Error.UseVisualStyleBackColor = true;
            this.checkBox_Error.CheckedChanged += new System.EventHandler(this.MakeCMD_Event);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Enabled = false;
            this.label18.Location = new System.Drawing.Point(113, 573);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(47, 12);
            this.label18.TabIndex = 35;
            this.label18.Text = "終了時：";
            this.label18.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Enabled = false;
            this.label17.Location = new System.Drawing.Point(226, 573);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(17, 12);
            this.label17.TabIndex = 34;
            this.label17.Text = "分";
            this.label17.Visible = false;
            // 
            // numericUpDown_RecMargin_End
            // 
            this.numericUpDown_RecMargin_End.Enabled = false;
            this.numericUpDown_RecMargin_End.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_RecMargin_End.Location = new System.Drawing.Point(177, 567);
            this.numericUpDown_RecMargin_End.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown_RecMargin_End.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.numericUpDown_RecMargin_End.Name = "numericUpDown_RecMargin_End";
            this.numericUpDown_RecMargin_End.Size = new System.Drawing.Size(43, 23);
            this.numericUpDown_RecMargin_End.TabIndex = 33;
            this.numericUpDown_RecMargin_End.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Enabled = false;
            this.label16.Location = new System.Drawing.Point(18, 544);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(73, 12);
            this.label16.TabIndex = 32;
            this.label16.Text = "録画マージン：";
            this.label16.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Enabled = false;
            this.label14.Location = new System.Drawing.Point(226, 544);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(17, 12);
            this.label14.TabIndex = 31;
            this.label14.Text = "分";
            this.label14.Visible = false;
            // 
            // numericUpDown_RecMargin_Start
            // 
            this.numericUpDown_RecMargin_Start.Enabled = false;
            this.numericUpDown_RecMargin_Start.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_RecMargin_Start.Location = new System.Drawing.Point(177, 538);
            this.numericUpDown_RecMargin_Start.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown_RecMargin_Start.Name = "numericUpDown_RecMargin_Start";
            this.numericUpDown_RecMargin_Start.Size = new System.Drawing.Size(43, 23);
            this.numericUpDown_RecMargin_Start.TabIndex = 30;
            this.numericUpDown_RecMargin_Start.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Enabled = false;
            this.label15.Location = new System.Drawing.Point(113, 544);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(47, 12);
            this.label15.TabIndex = 29;
            this.label15.Text = "開始時：";
            this.label15.Visible = false;
            // 
            // checkBox_Exit
            // 
            this.checkBox_Exit.AutoSize = true;
            this.checkBox_Exit.Location = new System.Drawing.Point(20, 308);
            this.checkBox_Exit.Name = "checkBox_Exit";
            this.checkBox_Exit.Size = new System.Drawing.Size(159, 16);
            this.checkBox_Exit.TabIndex = 17;
            this.checkBox_Exit.Text = "録画終了後Friioを終了する";
            this.checkBox_Exit.UseVisualStyleBackColor = true;
            this.checkBox_Exit.CheckedChanged += new System.EventHandler(this.MakeCMD_Event);
            // 
            // comboBox_CH
            // 
            this.comboBox_CH.FormattingEnabled = true;
            this.comboBox_CH.Location = new System.Drawing.Point(81, 67);
            this.comboBox_CH.Name = "comboBox_CH";
            this.comboBox_CH.Size = new System.Drawing.Size(167, 20);
            this.comboBox_CH.TabIndex = 1;
            this.comboBox_CH.SelectedIndexChanged += new System.EventHandler(this.MakeCMD_Event);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(18, 70);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(57, 12);
            this.label13.TabIndex = 26;
            this.label13.Text = "チャンネル：";
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(81, 42);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(268, 19);
            this.textBox_Name.TabIndex = 0;
            this.textBox_Name.TextChanged += new System.EventHandler(this.MakeCMD_Event);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(18, 45);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 12);
            this.label12.TabIndex = 24;
            this.label12.Text = "番組名：";
            // 
            // groupBox_Week
            // 
            this.groupBox_Week.Controls.Add(this.checkBox_Week_Sat);
            this.groupBox_Week.Controls.Add(this.checkBox_Week_Fri);
            this.groupBox_Week.Controls.Add(this.checkBox_Week_Thu);
            this.groupBox_Week.Controls.Add(this.checkBox_Week_Wed);
            this.groupBox_Week.Controls.Add(this.checkBox_Week_Tue);
            this.groupBox_Week.Controls.Add(this.checkBox_Week_Mon);
            this.groupBox_Week.Controls.Add(this.checkBox_Week_Sun);
            this.groupBox_Week.Enabled = false;
            this.groupBox_Week.Location = new System.Drawing.Point(268, 141);
            this.groupBox_Week.Name = "groupBox_Week";
            this.groupBox_Week.Size = new System.Drawing.Size(81, 178);
            this.groupBox_Week.TabIndex = 23;
            this.groupBox_Week.TabStop = false;
            this.groupBox_Week.Text = "毎週の予約";
            // 
            // checkBox_Week_Sat
            // 
            this.checkBox_Week_Sat.AutoSize = true;
            this.checkBox_Week_Sat.Location = new System.Drawing.Point(5, 151);
            this.checkBox_Week_Sat.Name = "checkBox_Week_Sat";
            this.checkBox_Week_Sat.Size = new System.Drawing.Size(60, 16);
            this.checkBox_Week_Sat.TabIndex = 16;
            this.checkBox_Week_Sat.Text = "土曜日";
            this.checkBox_Week_Sat.UseVisualStyleBackColor = true;
            // 
            // checkBox_Week_Fri
            // 
            this.checkBox_Week_Fri.AutoSize = true;
            this.checkBox_Week_Fri.Location = new System.Drawing.Point(6, 129);
            this.checkBox_Week_Fri.Name = "checkBox_Week_Fri";
            this.checkBox_Week_Fri.Size = new System.Drawing.Size(60, 16);
            this.checkBox_Week_Fri.TabIndex = 15;
            this.checkBox_Week_Fri.Text = "金曜日";
            this.checkBox_Week_Fri.UseVisualStyleBackColor = true;
            // 
            // checkBox_Week_Thu
            // 
            this.checkBox_Week_Thu.AutoSize = true;
            this.checkBox_Week_Thu.Location = new System.Drawing.Point(6, 107);
            this.checkBox_Week_Thu.Name = "checkBox_Week_Thu";
            this.checkBox_Week_Thu.Size = new System.Drawing.Size(60, 16);
            this.checkBox_Week_Thu.TabIndex = 14;
            this.checkBox_Week_Thu.Text = "木曜日";
            this.checkBox_Week_Thu.UseVisualStyleBackColor = true;
            // 
            // checkBox_Week_Wed
            // 
            this.checkBox_Week_Wed.AutoSize = true;
            this.checkBox_Week_Wed.Location = new System.Drawing.Point(7, 85);
            this.checkBox_Week_Wed.Name = "checkBox_Week_Wed";
            this.checkBox_Week_Wed.Size = new System.Drawing.Size(60, 16);
            this.checkBox_Week_Wed.TabIndex = 13;
            this.checkBox_Week_Wed.Text = "水曜日";
            this.checkBox_Week_Wed.UseVisualStyleBackColor = true;
            // 
            // checkBox_Week_Tue
            // 
            this.checkBox_Week_Tue.AutoSize = true;
            this.checkBox_Week_Tue.Location = new System.Drawing.Point(6, 63);
            this.checkBox_Week_Tue.Name = "checkBox_Week_Tue";
            this.checkBox_Week_Tue.Size = new System.Drawing.Size(60, 16);
            this.checkBox_Week_Tue.TabIndex = 12;
            this.checkBox_Week_Tue.Text = "火曜日";
            this.checkBox_Week_Tue.UseVisualStyleBackColor = true;
            // 
            // checkBox_Week_Mon
            // 
            this.checkBox_Week_Mon.AutoSize = true;
            this.checkBox_Week_Mon.Location = new System.Drawing.Point(7, 41);
            this.checkBox_Week_Mon.Name = "checkBox_Week_Mon";
            this.checkBox_Week_Mon.Size = new System.Drawing.Size(60, 16);
            this.checkBox_Week_Mon.TabIndex = 11;
            this.checkBox_Week_Mon.Text = "月曜日";
            this.checkBox_Week_Mon.UseVisualStyleBackColor = true;
            // 
            // checkBox_Week_Sun
            // 
            this.checkBox_Week_Sun.AutoSize = true;
            this.checkBox_Week_Sun.Location = new System.Drawing.Point(7, 19);
            this.checkBox_Week_Sun.Name = "checkBox_Week_Sun";
            this.checkBox_Week_Sun.Size = new System.Drawing.Size(60, 16);
            this.checkBox_Week_Sun.TabIndex = 10;
            this.checkBox_Week_Sun.Text = "日曜日";
            this.checkBox_Week_Sun.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(18, 234);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 12);
            this.label11.TabIndex = 18;
            this.label11.Text = "録画時間：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 205);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 13;
            this.label8.Text = "終了時刻：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 176);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "開始時刻：";
            // 
            // checkBox_Enable_EndTime
            // 
            this.checkBox_Enable_EndTime.AutoSize = true;
            this.checkBox_Enable_EndTime.Location = new System.Drawing.Point(81, 148);
            this.checkBox_Enable_EndTime.Name = "checkBox_Enable_EndTime";
            this.checkBox_Enable_EndTime.Size = new System.Drawing.Size(112, 16);
            this.checkBox_Enable_EndTime.TabIndex = 4;
            this.checkBox_Enable_EndTime.Text = "終了日を指定する";
            this.checkBox_Enable_EndTime.UseVisualStyleBackColor = true;
            this.checkBox_Enable_EndTime.CheckedChanged += new System.EventHandler(this.checkBox_Enable_EndTime_CheckedChanged);
            // 
            // comboBox_EndTime
            // 
            this.comboBox_EndTime.Enabled = false;
            this.comboBox_EndTime.FormattingEnabled = true;
            this.comboBox_EndTime.Location = new System.Drawing.Point(81, 122);
            this.comboBox_EndTime.Name = "comboBox_EndTime";
            this.comboBox_EndTime.Size = new System.Drawing.Size(167, 20);
            this.comboBox_EndTime.TabIndex = 3;
            this.comboBox_EndTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_EndTime_MouseDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 125);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "終了日：";
            // 
            // comboBox_StartTime
            // 
            this.comboBox_StartTime.FormattingEnabled = true;
            this.comboBox_StartTime.Location = new System.Drawing.Point(81, 93);
            this.comboBox_StartTime.Name = "comboBox_StartTime";
            this.comboBox_StartTime.Size = new System.Drawing.Size(167, 20);
            this.comboBox_StartTime.TabIndex = 2;
            this.comboBox_StartTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_StartTime_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "開始日：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_Schedule_Week);
            this.groupBox1.Controls.Add(this.radioButton_Schedule_Once);
            this.groupBox1.Location = new System.Drawing.Point(268, 67);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(81, 68);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "スケジュール";
            // 
            // radioButton_Schedule_Week
            // 
            this.radioButton_Schedule_Week.AutoSize = true;
            this.radioButton_Schedule_Week.Location = new System.Drawing.Point(6, 40);
            this.radioButton_Schedule_Week.Name = "radioButton_Schedule_Week";
            this.radioButton_Schedule_Week.Size = new System.Drawing.Size(47, 16);
            this.radioButton_Schedule_Week.TabIndex = 9;
            this.radioButton_Schedule_Week.Text = "毎週";
            this.radioButton_Schedule_Week.UseVisualStyleBackColor = true;
            this.radioButton_Schedule_Week.CheckedChanged += new System.EventHandler(this.radioButton_Schedule_CheckedChanged);
            // 
            // radioButton_Schedule_Once
            // 
            this.radioButton_Schedule_Once.AutoSize = true;
            this.radioButton_Schedule_Once.Checked = true;
            this.radioButton_Schedule_Once.Location = new System.Drawing.Point(6, 18);
            this.radioButton_Schedule_Once.Name = "radioButton_Schedule_Once";
            this.radioButton_Schedule_Once.Size = new System.Drawing.Size(64, 16);
            this.radioButton_Schedule_Once.TabIndex = 8;
            this.radioButton_Schedule_Once.TabStop = true;
            this.radioButton_Schedule_Once.Text = "１回のみ";
            this.radioButton_Schedule_Once.UseVisualStyleBackColor = true;
            this.radioButton_Schedule_Once.CheckedChanged += new System.EventHandler(this.radioButton_Schedule_CheckedChanged);
            // 
            // textBox_Comment
            // 
            this.textBox_Comment.Location = new System.Drawing.Point(81, 68);
            this.textBox_Comment.Name = "textBox_Comment";
            this.textBox_Comment.Size = new System.Drawing.Size(167, 19);
            this.textBox_Comment.TabIndex = 48;
            // 
            // FormCreatTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 478);
            this.Controls.Add(this.toolStripContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCreatTask";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "タスクの作成";
            this.Load += new System.EventHandler(this.FormCreatTask_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RecDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RecMargin_End)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RecMargin_Start)).EndInit();
            this.groupBox_Week.ResumeLayout(false);
            this.groupBox_Week.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        public FormCreatTask()
        {
            // Only builds the controls; NewCreat must be called before the form is shown, because
            // the Load handler reads Set and Task_Data.
            InitializeComponent();
            
        }

        /// <summary>
        /// Exposes the settings object, including any defaults that SetSetting has written back
        /// into it.
        /// </summary>
        public MyLib.Settings.Settings Setting {
            get { return Set; }
        }
        /// <summary>
        /// Cuts the name at the first "(" so a displayed name such as "Rec(2)" matches the stored
        /// name "Rec"; a name with no "(" is returned unchanged.
        /// </summary>
        private String Chenge_TaskNameToSettingName(String TaskName)
        {
            String _SettingsName = TaskName;
            int i = _SettingsName.IndexOf("(");
            if (i > -1)
            {
                _SettingsName = _SettingsName.Remove(i);
            }
            return _SettingsName;
        }

        /// <summary>
        /// Moves the start time earlier by the start margin in Settings, but only when the selected
        /// task is a recording task; for example, 21:00 with a 2-minute margin becomes 20:58.
        /// </summary>
        private DateTime Set_StartTime_Margin(DateTime dt)
        {
            DateTime dtm = dt;
            String _SettingsName = Chenge_TaskNameToSettingName(Task_Task);
            if (CAL.ArrayList_FriioTask_IndexOf(_SettingsName, Set._SETTING_TASK))
            {
                dtm = dtm.AddMinutes(Set._SETTING_START_MARGIN * -1);
            }
            return dtm;
        }

        /// <summary>
        /// Lengthens a recording time by both margins only when the task is a recording task and
        /// the time is positive; for example, 30 minutes with margins of 2 and 3 becomes 35, while
        /// 0 stays 0.
        /// </summary>
        private int Set_RecTime_Margin(int Time)
        {
            int tm = Time;
            String _SettingsName = Chenge_TaskNameToSettingName(Task_Task);
            if (CAL.ArrayList_FriioTask_IndexOf(_SettingsName, Set._SETTING_TASK) && tm > 0)
            {
                tm += Set._SETTING_START_MARGIN + Set._SETTING_END_MARGIN;
            }
            return tm;
        }

        #region Publicプロパティ
        // Modeを読み出します。
        public CreateTaskMode Task_Mode
		{
			get
			{
				return Mode;
			}
		}

        public String Task_EditName
        {
            get
            {
                // Returns the task name from the original data row, not the name currently in the
                // combo box.
                return Task_Data[(int)EditTaskData.TASK_NAME];
            }
        }

        // CH情報を渡します。
        public int Task_CH
        {
            get
            {
                try
                {
                    // Throws, and so returns 0, when no channel is selected (index -1) or when
                    // Keys is null; otherwise the channel value is converted to a number.
                    return Convert.ToInt32(Keys[comboBox_CH.SelectedIndex]);
                }
                catch
                {
                    return 0;
                }
            }
        }

        // 終了日情報を渡します。
        public bool Task_EndDat_Enable
        {
            get
            {
                return checkBox_Enable_EndTime.Checked;
            }
        }

        // 終了日を渡します。
        public DateTime Task_EndDay
        {
            get
            {
                DateTime dt = new DateTime();
                try
                {
                    // Yields DateTime's default value when the text does not match DATE_FORMAT, so
                    // callers should check Task_EndDat_Enable first.
                    dt = DateTime.ParseExact(comboBox_EndTime.Text, DATE_FORMAT, null);
                }
                catch
                {
                }
                return dt;
            }
        }

        // 録画時間を渡します(分)
        public int Task_RecTime_AllMin
        {
            get
            {
                try
                {
                    // The hours and minutes from the recording time box, converted to minutes and
                    // then passed through the margin rule, so a 1:30 recording with margins of 2
                    // and 3 reports 95.
                    return Set_RecTime_Margin(userControl_TimeBox_Rec.TimeHour * 60 + userControl_TimeBox_Rec.TimeMin);
                }
                catch
                {
                    return 0;
                }
            }
        }

        // 録画終了日時
        public DateTime Task_RecEnd_DateTime
        {
            get
            {
                // Both parts include the margins: the start is already moved earlier by the start
                // margin, and the length includes both margins, so the end lands the end margin
                // past the time typed in.
                return Make_Task_StartDayTime().AddMinutes(Task_RecTime_AllMin);
            }
        }

        // 作成したコマンドを渡します。
        public String Task_Cmd
        {
            get
            {
                return Cmd;
            }
        }

        // タスク名を渡します。
        public String Task_Task
        {
            get
            {
                // The combo box text rather than its selected item, so it can hold a name set
                // directly by Load.
                return comboBox_Task.Text;
            }
        }

        // 予約名を渡します。
        public String Task_Name
        {
            get
            {
                return textBox_Name.Text;
            }
        }

        // コメントを渡します
        public String Task_Comment
        {
            get
            {
                return textBox_Comment.Text;
            }
        }

        // スケジュールの種類を渡します。true:毎週 false:1回のみ
        public bool Task_Schedule
        {
            get
            {
                return radioButton_Schedule_Week.Checked;
            }
        }

        // 日曜日がチェック済みか渡します。
        public bool Task_Schedule_Sun
        {
            get
            {
                return checkBox_Week_Sun.Checked;
            }
        }

        // 月曜日がチェック済みか渡します。
        public bool Task_Schedule_Mon
        {
            get
            {
                return checkBox_Week_Mon.Checked;
            }
        }

        // 火曜日がチェック済みか渡します
        public bool Task_Schedule_Tue
        {
            get
            {
                return checkBox_Week_Tue.Checked;
            }
        }

        // 水曜日がチェック済みか渡します
        public bool Task_Schedule_Wed
        {
            get
            {
                return checkBox_Week_Wed.Checked;
            }
        }

        // 木曜日がチェック済みか渡します。
        public bool Task_Schedule_Thu
        {
            get
            {
                return checkBox_Week_Thu.Checked;
            }
        }

        // 金曜日がチェック済みか渡します。
        public bool Task_Schedule_Fri
        {
            get
            {
                return checkBox_Week_Fri.Checked;
            }
        }

        // 土曜日がチェック済みか渡します。
        public bool Task_Schedule_Sat
        {
            get
            {
                return checkBox_Week_Sat.Checked;
            }
        }

        // 録画開始日時(時)
        public short Task_RecStartTime_Hour
        {
            get
            {
                // Taken from the start after the margin is applied, so it can differ from the hour
                // shown in the time box.
                return Convert.ToInt16(this.Make_Task_StartDayTime().Hour);
            }
        }

        // 録画開始日時(分)
        public short Task_RecStartTime_Min
        {
            get
            {
                return Convert.ToInt16(this.Make_Task_StartDayTime().Minute);
            }
        }

        // 録画開始日時
        public DateTime Task_RecStart_DateTime
        {
            get
            {
                return Make_Task_StartDayTime();
            }
        }

        // 録画開始日時の時刻差分
        public int Task_RecStart_DateTime_DaySpan
        {
            get
            {
                
                DateTime dt = Make_Task_StartDayTime_NotMargin();
                // Counts how many days the start margin pushed the start back; for example, a
                // start of 00:03 with a 5-minute margin becomes 23:58 the day before and yields 1,
                // while most starts yield 0.
                return (dt.Date - Make_Task_StartDayTime().Date).Days;
                
            }
        }

        // 予約の無効化を渡します
        public bool Task_Disable
        {
            get
            {
                return checkBox_Disabled.Checked;
            }
        }
        #endregion

        #region Privateプロパティ
        // コンボボックスに入力された開始日情報を日付形式で渡します
        private DateTime Task_StartDay
        {
            get
            {
                DateTime dt = new DateTime();
                try
                {
                    // Unparseable text leaves DateTime's default value, which then flows into
                    // Make_Task_StartDayTime.
                    dt = DateTime.ParseExact(comboBox_StartTime.Text, DATE_FORMAT, null);
                }
                catch
                {
                }
                return dt;
            }
        }

        // タイムボックスに入力された開始時刻情報を時刻形式で渡します
        private DateTime Task_StartTime
        {
            get
            {
                return userControl_TimeBox_Start.Time;
            }
        }
        #endregion

        #region メソッド
        private DateTime Make_Task_StartDayTime()
        {
            // Combines the date from the start date combo box with the hour and minute from the
            // start time box by formatting both and parsing the joined string, then applies the
            // start margin.
            DateTime dt = Convert.ToDateTime(Task_StartDay.ToString("yyyy/MM/dd ") + Task_StartTime.ToString("HH:mm"));

            dt = Set_StartTime_Margin(dt);
            
            return dt;
        }
        private DateTime Make_Task_StartDayTime_NotMargin()
        {
            // The same combination without the margin; MakeCMD uses it for the timestamp in the
            // file name, so the name shows the time that was typed in.
            return Convert.ToDateTime(Task_StartDay.ToString("yyyy/MM/dd ") + Task_StartTime.ToString("HH:mm"));
        }

        // 予約する際のデータをセットする
        public void NewCreat(CreateTaskMode c, Settings s, String[] d,bool m, bool i,String name)
        {
            // Only stores the values; nothing is displayed until the Load handler runs.
            Mode = c;
            Set = s;
            Task_Data = d;
            ModeContinuum = m;
            ModeiEPG = i;
            _PC_NAME = name;
        }

        // 初期値をセットする。
        public void SetSetting()
        {
            // The end-date default is always saved, but the other defaults are saved only when the
            // selected task is a recording task.
            Set._DEFAULT_END_DAY = checkBox_Enable_EndTime.Checked;
            if (CAL.ArrayList_FriioTask_IndexOf(Task_Task, Set._SETTING_TASK))
            {
                Set._DEFAULT_END = checkBox_Exit.Checked;
                Set._DEFAULT_ERROR = checkBox_Error.Checked;
                Set._DEFAULT_PREVIEW = checkBox_Preview.Checked;
                Set._DEFAULT_REC_TASK = comboBox_Task.SelectedIndex;
                // The device text comes from the list entries or from the stored defaults, because
                // typing is blocked in that combo box.
                Set._DEFAULT_FRIIO_DEVICE = Convert.ToInt32(comboBox_FriioDevice.Text);
            }
        }
        #endregion

        #region 機能
        private void MakeCMD()
		{
			// No command is built for non-recording tasks, so Cmd and textBox_Cmd keep their
			// earlier contents.
			if (CAL.ArrayList_FriioTask_IndexOf(comboBox_Task.Text,Set._SETTING_TASK))
			{
				// 基本コマンド
				Cmd="";
                #region -fオプション部分
                // The timestamp is added only for one-time schedules, because a weekly reservation
                // would repeat the same fixed file name anyway.
                if (Set._SETTING_AUTO_ADD_TIMESTAMP && radioButton_Schedule_Once.Checked == true)
                {
                    // For example, a program named "News" starting at 21:00 gives -f "News_"
                    // followed by the date in yyMMdd form, then "-2100.ts".
                    Cmd = Cmd + "-f \"" + textBox_Name.Text + "_" + Make_Task_StartDayTime_NotMargin().ToString("yyMMdd-HHmm") + ".ts\" ";
                }
                else
                {
                    Cmd = Cmd + "-f \"" + textBox_Name.Text + ".ts\" ";
                }
                #endregion
                // The -r value includes both margins, matching Task_RecTime_AllMin.
                Cmd = Cmd + "-r "+ Set_RecTime_Margin(userControl_TimeBox_Rec.TimeHour*60+userControl_TimeBox_Rec.TimeMin);
				// The selected index is checked first, so when no channel is selected Keys is
				// never read, even if it is null.
				if(comboBox_CH.SelectedIndex!=-1&&Keys.Length>0)
				{
					Cmd=Cmd+ " -c "+Keys[comboBox_CH.SelectedIndex];
				}
				if(Set._SETTING_RECDELAY!=0)
				{
					Cmd=Cmd+ " -d "+Set._SETTING_RECDELAY;
				}
				if(checkBox_Exit.Checked)
				{
					Cmd+=" -x";
				}
				if(checkBox_Error.Checked)
				{
					Cmd+=" -e";
				}
				if(checkBox_Preview.Checked)
				{
					Cmd+=" -n";
				}
				// Friioのデバイス
                if (Set._SETTING_REC_DEVICE_ENABLE)
                {
                    Cmd = Cmd + " -o " + Convert.ToInt32(comboBox_FriioDevice.Text);
                }
                // Looks up the selected task's path in the task table; the text box shows that
                // path followed by the built arguments.
                String TaskPath = CAL.ArrayList_Get(CAL.ArrayList_Name_IndexOf(comboBox_Task.Text, Set._SETTING_TASK, false), (int)SETTING_TASK.PATH, Set._SETTING_TASK);
                textBox_Cmd.Text = TaskPath + " " + Cmd;
			}
		}

        private void Open_INI_File_AllKey()
        {
            // The list is cleared first so the form can be reloaded without duplicate entries.
            comboBox_CH.Items.Clear();

            ClassFriioINI INI = new ClassFriioINI(Set,_PC_NAME);
            if(INI.CheckChannel==true)
            {
                // Keys is stored even if the names are not added below, so Keys may hold values
                // while the combo box stays empty.
                Keys = INI.Channel_Value;
                // Channel names are added only when the first value is not the "Error" marker and
                // a zone is set in Settings.
                if ( Keys.Length > 0 && Keys[0] != "Error" && Set._SETTING_FRIIOZONE != "" )
                {
                    comboBox_CH.Items.AddRange(INI.Channel_Name);
                }
            }
        }
        #endregion

        #region イベント
        // [
        // スケジュールが何もチェックされていないときは曜日を選択できなくする
        // また、毎週チェックするときは、スケジュールの開始日を基準に曜日にチェックを入れる
        // ]
        private void radioButton_Schedule_CheckedChanged(object sender, EventArgs e)
        {
            // Switching to a one-time schedule disables the weekday group and clears every weekday
            // box, so no old weekday survives into the result.
            if (radioButton_Schedule_Once.Checked == true)
            {
                groupBox_Week.Enabled = false;
                checkBox_Week_Sun.Checked = false;
                checkBox_Week_Mon.Checked = false;
                checkBox_Week_Tue.Checked = false;
                checkBox_Week_Wed.Checked = false;
                checkBox_Week_Thu.Checked = false;
                checkBox_Week_Fri.Checked = false;
                checkBox_Week_Sat.Checked = false;
            }
            else
            {
                groupBox_Week.Enabled = true;
                try
                {
                    // When the date text cannot be parsed, the catch leaves all weekday boxes as
                    // they were.
                    DateTime dt = Convert.ToDateTime(comboBox_StartTime.Text);
                    System.DayOfWeek ds = dt.DayOfWeek;
                    
                    // Only the weekday of the start date is checked; boxes that were checked
                    // before are not cleared.
                    switch (ds)
                    {
                        case DayOfWeek.Sunday:
                            checkBox_Week_Sun.Checked = true;
                            break;
                        case DayOfWeek.Monday:
                            checkBox_Week_Mon.Checked = true;
                            break;
                        case DayOfWeek.Tuesday:
                            checkBox_Week_Tue.Checked = true;
                            break;
                        case DayOfWeek.Wednesday:
                            checkBox_Week_Wed.Checked = true;
                            break;
                        case DayOfWeek.Thursday:
                            checkBox_Week_Thu.Checked = true;
                            break;
                        case DayOfWeek.Friday:
                            checkBox_Week_Fri.Checked = true;
                            break;
                        case DayOfWeek.Saturday:
                            checkBox_Week_Sat.Checked = true;
                            break;
                    }
                }
                catch
                {
                }
            }
            MakeCMD();
        }

        // CH名を検索してインデックス番号を帰す関数
        private int ComboBox_CH_Find(String s)
        {
            // Uses a substring match and keeps the last item that matches; for example, searching
            // for "NHK" among the items "NHK G" and "NHK E" returns 1. Returns -1 when nothing
            // matches, and an empty search string matches every item, giving the last index.
            int i=-1;
            for (int j = 0; j < comboBox_CH.Items.Count; j++)
            {
                if (comboBox_CH.Items[j].ToString().IndexOf(s) > -1)
                {
                    i = j;
                }
            }
            return i;
        }

        // [
        // ウィンドウがロードされた時に、初期値を設定する
        // また、チャンネルデータをiniファイルから読み込み、
        // 初期値をセットする。
        // ]
        private void FormCreatTask_Load(object sender, EventArgs e)
        {
            // Runs first so comboBox_CH has its items before the mode branches below search it.
            this.Open_INI_File_AllKey();

            int i;
            String TaskName = Chenge_TaskNameToSettingName(Task_Data[(int)EditTaskData.TASK_NAME]);
            comboBox_Task.Text = TaskName;
            bool RecMode = false;
            try
            {
                // Decides whether the dialog works in recording mode or task mode; if the lookup
                // throws, it falls back to task mode.
                RecMode = CAL.ArrayList_FriioTask_IndexOf(TaskName, Set._SETTING_TASK);
            }
            catch
            {
                RecMode = false;
            }

            // タスクリストにタスクを登録
            comboBox_Task.Items.Clear();
            // Only tasks of the same kind as the edited task are offered, so switching between
            // recording and non-recording tasks is not possible here.
            for (int j = 0; j < Set._SETTING_TASK.Count; j++)
            {
                if (RecMode == CAL.ArrayList_FriioTask_IndexOf(j, Set._SETTING_TASK))
                {
                    comboBox_Task.Items.Add(CAL.ArrayList_Get(j, (int)SETTING_TASK.NAME, Set._SETTING_TASK));
                }
            }
            // 登録されているタスクが1つ以上の時
            if (comboBox_Task.Items.Count > 0)
            {
                // インデックス番号が不正値のときは0番目を選択状態にする
                if (Set._DEFAULT_REC_TASK < 0 || Set._DEFAULT_REC_TASK >= comboBox_Task.Items.Count)
                {
                    comboBox_Task.SelectedIndex = 0;
                }
                else
                {
                    comboBox_Task.SelectedIndex = Set._DEFAULT_REC_TASK;
                }
            }

            if (ModeContinuum == true)
            {
                // 連続録画時の初期化

                // TaskName
                try
                {
                    // Any exception, such as no selected task or a channel that is not found, is
                    // ignored and the current values are kept.
                    comboBox_Task.Text = comboBox_Task.Items[comboBox_Task.SelectedIndex].ToString();
                    i = comboBox_CH.FindStringExact(comboBox_CH.Text);
                    comboBox_CH.SelectedIndex = i;
                }
                catch { }

            }
            else
            {
                switch (Mode)
                {
                    case CreateTaskMode.NEW:
                        if (RecMode == true)
                        {
                            this.Text = "予約の作成";
                            textBox_Name.Text = "";
                        }
                        else
                        {
                            this.Text = "タスクの作成";
                            textBox_Name.Text = Task_Data[(int)EditTaskData.CMD];
                        }
                        // A new entry starts with no channel selected, and its end time 30 minutes
                        // after the start, so the recording time starts at 30 minutes.
                        comboBox_CH.SelectedIndex = -1;
                        comboBox_CH.Text = "";
                        comboBox_StartTime.Text = Convert.ToDateTime(Task_Data[(int)EditTaskData.START_TIME]).ToString(DATE_FORMAT);
                        userControl_TimeBox_Start.Time = Convert.ToDateTime(Task_Data[(int)EditTaskData.START_TIME]);
                        userControl_TimeBox_End.Time = userControl_TimeBox_Start.Time.AddMinutes(30);
                        userControl_TimeBox_Rec.TimeSpan = (userControl_TimeBox_End.Time - userControl_TimeBox_Start.Time);
                        checkBox_Enable_EndTime.Checked = Set._DEFAULT_END_DAY;
                        checkBox_Exit.Checked = Set._DEFAULT_END;
                        checkBox_Error.Checked = Set._DEFAULT_ERROR;
                        checkBox_Preview.Checked = Set._DEFAULT_PREVIEW;
                        comboBox_FriioDevice.Text = Set._DEFAULT_FRIIO_DEVICE.ToString();
                        break;
                    case CreateTaskMode.EDIT:
                        // The task is fixed while editing; disabling the combo box stops the user
                        // from moving the entry to another task.
                        comboBox_Task.SelectedIndex = comboBox_Task.FindStringExact(TaskName);
                        comboBox_Task.Enabled = false;
                        if (RecMode == true)
                        {
                            this.Text = "予約の編集";
                            textBox_Name.Text = Task_Data[(int)EditTaskData.FILE_NAME];
                        }
                        else
                        {
                            this.Text = "タスクの編集";
                            textBox_Name.Text = Task_Data[(int)EditTaskData.CMD];
                        }

                        userControl_TimeBox_Start.Time = Convert.ToDateTime(Task_Data[(int)EditTaskData.START_TIME]);
                        comboBox_StartTime.Text = Convert.ToDateTime(Task_Data[(int)EditTaskData.START_TIME]).ToString(DATE_FORMAT);
                        // An empty end date in the data means there is no end date, so the
                        // checkbox keeps its current state.
                        if (Task_Data[(int)EditTaskData.END_DATE] != "")
                        {
                            checkBox_Enable_EndTime.Checked = true;
                            comboBox_EndTime.Text = Convert.ToDateTime(Task_Data[(int)EditTaskData.END_DATE]).ToString(DATE_FORMAT);
                        }
                        userControl_TimeBox_End.Time = Convert.ToDateTime(Task_Data[(int)EditTaskData.END_TIME]);
                        userControl_TimeBox_Rec.TimeSpan = userControl_TimeBox_End.Time - userControl_TimeBox_Start.Time;
                        // Setting this radio button raises its CheckedChanged handler, which
                        // checks the start date's weekday; the lines below then overwrite the
                        // boxes from the stored weekday string.
                        radioButton_Schedule_Week.Checked = Convert.ToBoolean(Task_Data[(int)EditTaskData.SCHEDULE]);
                        // 毎週のチェックボックスにチェックを入れる
                        if (radioButton_Schedule_Week.Checked)
                        {
                            String s = Task_Data[(int)EditTaskData.WEEK];
                            // The stored weekday string is searched for each Japanese weekday
                            // character, so a string such as "月水金" checks Monday, Wednesday and
                            // Friday.
                            checkBox_Week_Sun.Checked = (s.IndexOf("日") > -1);
                            checkBox_Week_Mon.Checked = (s.IndexOf("月") > -1);
                            checkBox_Week_Tue.Checked = (s.IndexOf("火") > -1);
                            checkBox_Week_Wed.Checked = (s.IndexOf("水") > -1);
                            checkBox_Week_Thu.Checked = (s.IndexOf("木") > -1);
                            checkBox_Week_Fri.Checked = (s.IndexOf("金") > -1);
                            checkBox_Week_Sat.Checked = (s.IndexOf("土") > -1);

                        }
                        i = comboBox_CH.FindStringExact(Task_Data[(int)EditTaskData.CH]);
                        comboBox_CH.SelectedIndex = i;
                        // The option boxes are restored by looking for their flags in the stored
                        // command text, the same flags that MakeCMD adds.
                        checkBox_Exit.Checked = (Task_Data[(int)EditTaskData.CMD].IndexOf(" -x") > -1);
                        checkBox_Error.Checked = (Task_Data[(int)EditTaskData.CMD].IndexOf(" -e") > -1);
                        checkBox_Preview.Checked = (Task_Data[(int)EditTaskData.CMD].IndexOf(" -n") > -1);
                        checkBox_Disabled.Checked = Convert.ToBoolean(Task_Data[(int)EditTaskData.ENABLE]);

                        if (Task_Data[(int)EditTaskData.DEVICE] != "")
                        {
                            comboBox_FriioDevice.Text = Task_Data[(int)EditTaskData.DEVICE];
                        }
                        else
                        {
                            comboBox_FriioDevice.Text = Set._DEFAULT_FRIIO_DEVICE.ToString();
                        }
                        break;
                    case CreateTaskMode.IEPG:
                        this.Text = "予約の作成";
                        // iEPG channel names may not match the list exactly, so a substring search
                        // is used here instead of FindStringExact.
                        int j = ComboBox_CH_Find(Task_Data[(int)EditTaskData.CH]);
                        if (j != -1)
                        {
                            comboBox_CH.SelectedIndex = j;
                        }
                        else
                        {
                            comboBox_CH.SelectedIndex = -1;
                            comboBox_CH.Text = "";
                        }
                        textBox_Name.Text = Task_Data[(int)EditTaskData.FILE_NAME];
                        comboBox_StartTime.Text = Convert.ToDateTime(Task_Data[(int)EditTaskData.START_TIME]).ToString(DATE_FORMAT);
                        userControl_TimeBox_Start.Time = Convert.ToDateTime(Task_Data[(int)EditTaskData.START_TIME]);
                        userControl_TimeBox_End.Time = Convert.ToDateTime(Task_Data[(int)EditTaskData.END_TIME]);
                        userControl_TimeBox_Rec.TimeSpan = (userControl_TimeBox_End.Time - userControl_TimeBox_Start.Time);
                        // iEPG entries are always one-time reservations.
                        radioButton_Schedule_Once.Checked = true;
                        checkBox_Enable_EndTime.Checked = Set._DEFAULT_END_DAY;
                        checkBox_Exit.Checked = Set._DEFAULT_END;
                        checkBox_Error.Checked = Set._DEFAULT_ERROR;
                        checkBox_Preview.Checked = Set._DEFAULT_PREVIEW;
                        comboBox_FriioDevice.Text = Set._DEFAULT_FRIIO_DEVICE.ToString();
                        break;
                }
                if (_PC_NAME != "Default" && _PC_NAME != "" )
                {
                    this.Text = this.Text + "  (" + _PC_NAME + ")";
                }
            }
            
            // 終了時刻->開始時刻->録音時間の順に計算を行い、録音時間を初期化する。
            userControl_TimeBox_End_OnRefresh();
            // Runs after the time boxes are set, so the controls shown or hidden match the kind of
            // task in the list.
            Task_Mode_Select(RecMode);
            if (ModeiEPG == true && Set._SETTING_AUTO_ENTRY == true) {
                DialogResult = DialogResult.OK;
            }
        }

        // 終了日チェックボックスにチェックが入ったら終了日付選択可とする
        private void checkBox_Enable_EndTime_CheckedChanged(object sender, EventArgs e)
        {
            // When the end date is first enabled with no date entered, it is filled with the start
            // date so it always has a parseable value.
            comboBox_EndTime.Enabled = checkBox_Enable_EndTime.Checked;
            if (comboBox_EndTime.Enabled == true && comboBox_EndTime.Text == "")
            {
                comboBox_EndTime.Text = comboBox_StartTime.Text;
            }
        }

        // [
        // 開始時刻・録画時間を変更した時に終了時刻を変更する
        // 変更後の終了時刻->開始時刻->録音時間の順に計算を行い、録音時間を更新する。
        // ]
        private void userControl_TimeBox_Start_OnRefresh()
        {
            // Keeps the recording length fixed and moves the end time; for example, a start of
            // 21:00 with a 1:30 recording gives an end of 22:30.
            DateTime dt = userControl_TimeBox_Start.Time ;
            dt = dt.AddHours(userControl_TimeBox_Rec.TimeHour);
            dt = dt.AddMinutes(userControl_TimeBox_Rec.TimeMin);
            userControl_TimeBox_End.Time = dt;
            MakeCMD();
        }

        // 開始時刻入力が終わったら時刻整理を行う
        private void userControl_TimeBox_Start_Leave(object sender, EventArgs e)
        {
            userControl_TimeBox_Start_OnRefresh();
        }

        // [
        // 終了時刻を変更した際に開始時刻を変更する
        // 変更後の終了時刻->開始時刻->録音時間の順に計算を行い、録音時間を更新する。
        // ]
        private void userControl_TimeBox_End_OnRefresh()
        {
            DateTime dt = userControl_TimeBox_End.Time;
            // An end time earlier than the start is taken to be on the next day; for example, a
            // start of 23:30 and an end of 00:15 give a recording time of 45 minutes. The loop
            // keeps adding days until the end is no longer before the start.
            while (userControl_TimeBox_Start.Time > dt)
            {
                dt = dt.AddDays(1);
            }
            userControl_TimeBox_Rec.TimeSpan = (dt - userControl_TimeBox_Start.Time);
            MakeCMD();
        }

        // 終了時刻入力が終わったら時刻整理を行う
        private void userControl_TimeBox_End_Leave(object sender, EventArgs e)
        {
            userControl_TimeBox_End_OnRefresh();
        }

        // [
        // 録画時間を変更した時に終了時刻を変更する
        // 変更後の終了時刻->開始時刻->録音時間の順に計算を行い、録音時間を更新する。
        // ]
        private void userControl_TimeBox_Rec_OnRefresh()
        {
            // Same calculation as the start handler: the start stays fixed and the end follows the
            // new recording length.
            DateTime dt = userControl_TimeBox_Start.Time;
            dt = dt.AddHours(userControl_TimeBox_Rec.TimeHour);
            dt = dt.AddMinutes(userControl_TimeBox_Rec.TimeMin);
            userControl_TimeBox_End.Time = dt;
            MakeCMD();
        }

        // 録画時間入力したら時刻整理を行う
        private void userControl_TimeBox_Rec_Leave(object sender, EventArgs e)
        {
            userControl_TimeBox_Rec_OnRefresh();
        }

        // カレンダーフォームを開いて日付を選択する関数
        private String ShowCalender(String s)
        {
            String tmp = s;
            FormCalendar f = new FormCalendar();
            try
            {
                // Preselects the current date when the text can be parsed; otherwise the calendar
                // keeps its own default selection.
                f.monthCalendar1.SelectionStart = Convert.ToDateTime(s);
            }
            catch { }
            DialogResult dr = f.ShowDialog();
            // On cancel the original text is returned unchanged; otherwise the chosen date is
            // formatted with DATE_FORMAT so Task_StartDay and Task_EndDay can parse it.
            if (dr != DialogResult.Cancel)
            {
                tmp = f.monthCalendar1.SelectionStart.ToString(DATE_FORMAT);
            }
            f.Dispose();

            return tmp;
        }

        // カレンダーを開く
        private void comboBox_StartTime_MouseDown(object sender, MouseEventArgs e)
        {
            // Opening the calendar on mouse down means the date is normally chosen from the
            // calendar rather than typed in.
            comboBox_StartTime.Text = ShowCalender(comboBox_StartTime.Text);
        }

        // カレンダーを開く
        private void comboBox_EndTime_MouseDown(object sender, MouseEventArgs e)
        {
            comboBox_EndTime.Text = ShowCalender(comboBox_EndTime.Text);
        }

        // 終了オプション、エラーカウントオプション、プレビューオプションがクリックされた時、コマンド文字を表示する
        private void MakeCMD_Event(object sender, EventArgs e)
        {
            MakeCMD();
        }

        private void Task_Mode_Select(Boolean RecMode)
        {
            // Recording mode shows the channel, end time, recording time, option and command
            // controls; the device selector also needs the device setting to be on.
            if (RecMode)
            {
                label12.Text = "番組名：";
                label13.Text = "チャンネル：";
                comboBox_CH.Visible = true;
                label8.Visible = true;
                userControl_TimeBox_End.Visible = true;
                label11.Visible = true;
                userControl_TimeBox_Rec.Visible = true;
                checkBox_Exit.Visible = true;
                checkBox_Error.Visible = true;
                checkBox_Preview.Visible = true;
                textBox_Cmd.Visible = true;
                if (Set._SETTING_REC_DEVICE_ENABLE == true)
                {
                    comboBox_FriioDevice.Visible = true;
                    label_FriioDevice.Visible = true;
                }
                else
                {
                    comboBox_FriioDevice.Visible = false;
                    label_FriioDevice.Visible = false;
                }
            }
            else
            {
                label12.Text = "引数：";
                label13.Text = "コメント:";
                // In task mode the second row holds a comment, prefilled with the task name and
                // the stored comment.
                textBox_Comment.Text = comboBox_Task.Text + " " + Task_Data[(int)EditTaskData.COMMENT];
                comboBox_CH.Visible = false;
                label8.Visible = false;
                userControl_TimeBox_End.Visible = false;
                label11.Visible = false;
                userControl_TimeBox_Rec.Visible = false;
                checkBox_Exit.Visible = false;
                checkBox_Error.Visible = false;
                checkBox_Preview.Visible = false;
                textBox_Cmd.Visible = false;
                comboBox_FriioDevice.Visible = false;
                label_FriioDevice.Visible = false;
            }
            // OK is enabled only when the task text matches a stored task whose path is not empty.
            int i= CAL.ArrayList_Name_IndexOf(comboBox_Task.Text, Set._SETTING_TASK, false);
            if (i > -1 && CAL.ArrayList_Get(i, (int)SETTING_TASK.PATH, Set._SETTING_TASK) != "")
            {
                button_OK.Enabled = true;
            }
            else
            {
                button_OK.Enabled = false;
            }
        }

        private void comboBox_Task_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-evaluates the mode each time the task changes, so the visible controls follow the
            // new task.
            Task_Mode_Select(CAL.ArrayList_FriioTask_IndexOf(comboBox_Task.Text, Set._SETTING_TASK));
        }

        private void comboBox_Task_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every key press as handled blocks typed text, so the task can only be
            // changed by choosing from the list.
            e.Handled = true;
        }

        private void comboBox_FriioDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the command so the -o device option follows the new selection.
            MakeCMD();
        }

        private void comboBox_FriioDevice_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks typing, which keeps the text limited to the listed device numbers that
            // SetSetting and MakeCMD convert to integers.
            e.Handled = true;
        }
        #endregion
    }
}
