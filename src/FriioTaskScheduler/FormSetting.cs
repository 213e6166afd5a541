/*
 * A settings dialog that copies values from a Settings and a NetSetting object into tabbed
 * controls and writes them back when asked. The constructor calls Load_Setting to fill the
 * controls. The caller later calls SetSetting to write the edited values into the same two
 * objects. Task and iEPG rows are kept as comma-joined strings in ArrayLists: they are split into
 * grid cells on load and joined again on write. Commas are rejected during cell validation so each
 * row splits back into the same cells. Changing the FriioView path rebuilds the zone list through
 * ClassFriioINI.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using MyLib.Settings;

namespace FrrioTaskScheduler
{
    public class FormSetting : Form
    {
        /// <summary>
        /// The caller's settings object, held by reference. SetSetting changes it in place and does
        /// not replace it.
        /// </summary>
        private Settings Set;
        /// <summary>
        /// Stays null until the constructor assigns it. textBox_FriioPath_TextChanged checks it
        /// before calling Refresh_Zone.
        /// </summary>
        private NetSetting _NetSet;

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
        private TabControl tabControl1;
        private TabPage tabPage_Basic;
        private TabPage tabPage_View;
        private TabPage tabPage_Task;
        private TabPage tabPage_iEPG;
        private TabPage tabPage_Network;
        private Button button_OK;
        private Button button_Cancel;
        private Label label1;
        private TextBox textBox_FriioPath;
        private Label label2;
        private ComboBox comboBox_FriioZone;
        private Label label3;
        private NumericUpDown numericUpDown_StartMargin;
        private Label label4;
        private Label label5;
        private NumericUpDown numericUpDown_EndMargin;
        private Label label6;
        private Label label7;
        private NumericUpDown numericUpDown_RecDelay;
        private Label label8;
        private Label label9;
        private NumericUpDown numericUpDown_FriioViewWidth;
        private Label label10;
        private NumericUpDown numericUpDown_FriioViewHeight;
        private Label label11;
        private NumericUpDown numericUpDown_AutoRefresh;
        private Label label12;
        private Label label13;
        private TextBox textBox_UserName;
        private Label label14;
        private TextBox textBox_Password;
        private CheckBox checkBox_AutoAddTimestamp;
        private CheckBox checkBox_RecDeviceEnable;
        private CheckBox checkBox_EditiEPG;
        private CheckBox checkBox_AutoEntry;
        private Label label15;
        private TextBox textBox_ColumnBackColor;
        private Label label16;
        private TextBox textBox_ColumnForeColor;
        private Label label17;
        private TextBox textBox_GridBackColor;
        private Label label18;
        private Label label19;
        private NumericUpDown numericUpDown_GridHeight;
        private CheckBox checkBox_TaskNoView;
        private DataGridView dataGridView_Task;
        private DataGridViewTextBoxColumn Column_Task_Name;
        private DataGridViewTextBoxColumn Column_Task_Path;
        private DataGridViewTextBoxColumn Column_Task_BackColor;
        private DataGridViewTextBoxColumn Column_Task_WordColor;
        private DataGridViewTextBoxColumn Column_Task_DisableColor;
        private DataGridViewTextBoxColumn Column_Task_StartTime;
        private DataGridViewTextBoxColumn Column_Task_EndTime;
        private DataGridViewTextBoxColumn Column_Task_Friio;
        private DataGridViewTextBoxColumn Column_Task_Zone;
        private DataGridViewTextBoxColumn Column_Task_RecDrive;
        private DataGridViewTextBoxColumn Column_Task_Reserve1;
        private DataGridViewTextBoxColumn Column_Task_Reserve2;
        private DataGridViewTextBoxColumn Column_Task_Reserve3;
        private Label label20;
        private DataGridView dataGridView_iEPG;
        private DataGridViewTextBoxColumn Column_iEPG_Name;
        private DataGridViewTextBoxColumn Column_iEPG_Path;
        private Label label21;
        private CheckBox checkBox_Network;
        private Label label22;
        private TextBox textBox_HostName;

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Basic = new System.Windows.Forms.TabPage();
            this.tabPage_View = new System.Windows.Forms.TabPage();
            this.tabPage_Task = new System.Windows.Forms.TabPage();
            this.tabPage_iEPG = new System.Windows.Forms.TabPage();
            this.tabPage_Network = new System.Windows.Forms.TabPage();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_FriioPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_FriioZone = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown_StartMargin = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDown_EndMargin = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDown_RecDelay = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDown_FriioViewWidth = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDown_FriioViewHeight = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.numericUpDown_AutoRefresh = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.textBox_UserName = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.checkBox_AutoAddTimestamp = new System.Windows.Forms.CheckBox();
            this.checkBox_RecDeviceEnable = new System.Windows.Forms.CheckBox();
            this.checkBox_EditiEPG = new System.Windows.Forms.CheckBox();
            this.checkBox_AutoEntry = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBox_ColumnBackColor = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBox_ColumnForeColor = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBox_GridBackColor = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.numericUpDown_GridHeight = new System.Windows.Forms.NumericUpDown();
            this.checkBox_TaskNoView = new System.Windows.Forms.CheckBox();
            this.dataGridView_Task = new System.Windows.Forms.DataGridView();
            this.Column_Task_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Task_Path = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Task_BackColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Task_WordColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Task_DisableColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Task_StartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Task_EndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Task_Friio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Task_Zone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Task_RecDrive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Task_Reserve1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Task_Reserve2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Task_Reserve3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label20 = new System.Windows.Forms.Label();
            this.dataGridView_iEPG = new System.Windows.Forms.DataGridView();
            this.Column_iEPG_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_iEPG_Path = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label21 = new System.Windows.Forms.Label();
            this.checkBox_Network = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBox_HostName = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage_Basic.SuspendLayout();
            this.tabPage_View.SuspendLayout();
            this.tabPage_Task.SuspendLayout();
            this.tabPage_iEPG.SuspendLayout();
            this.tabPage_Network.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StartMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_EndMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RecDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FriioViewWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FriioViewHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AutoRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GridHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Task)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_iEPG)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Basic);
            this.tabControl1.Controls.Add(this.tabPage_View);
            this.tabControl1.Controls.Add(this.tabPage_Task);
            this.tabControl1.Controls.Add(this.tabPage_iEPG);
            this.tabControl1.Controls.Add(this.tabPage_Network);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(536, 340);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_Basic
            // 
            this.tabPage_Basic.Controls.Add(this.label1);
            this.tabPage_Basic.Controls.Add(this.textBox_FriioPath);
            this.tabPage_Basic.Controls.Add(this.label2);
            this.tabPage_Basic.Controls.Add(this.comboBox_FriioZone);
            this.tabPage_Basic.Controls.Add(this.label3);
            this.tabPage_Basic.Controls.Add(this.numericUpDown_StartMargin);
            this.tabPage_Basic.Controls.Add(this.label4);
            this.tabPage_Basic.Controls.Add(this.label5);
            this.tabPage_Basic.Controls.Add(this.numericUpDown_EndMargin);
            this.tabPage_Basic.Controls.Add(this.label6);
            this.tabPage_Basic.Controls.Add(this.label7);
            this.tabPage_Basic.Controls.Add(this.numericUpDown_RecDelay);
            this.tabPage_Basic.Controls.Add(this.label8);
            this.tabPage_Basic.Controls.Add(this.label9);
            this.tabPage_Basic.Controls.Add(this.numericUpDown_FriioViewWidth);
            this.tabPage_Basic.Controls.Add(this.label10);
            this.tabPage_Basic.Controls.Add(this.numericUpDown_FriioViewHeight);
            this.tabPage_Basic.Controls.Add(this.label11);
            this.tabPage_Basic.Controls.Add(this.numericUpDown_AutoRefresh);
            this.tabPage_Basic.Controls.Add(this.label12);
            this.tabPage_Basic.Controls.Add(this.label13);
            this.tabPage_Basic.Controls.Add(this.textBox_UserName);
            this.tabPage_Basic.Controls.Add(this.label14);
            this.tabPage_Basic.Controls.Add(this.textBox_Password);
            this.tabPage_Basic.Controls.Add(this.checkBox_AutoAddTimestamp);
            this.tabPage_Basic.Controls.Add(this.checkBox_RecDeviceEnable);
            this.tabPage_Basic.Controls.Add(this.checkBox_EditiEPG);
            this.tabPage_Basic.Controls.Add(this.checkBox_AutoEntry);
            this.tabPage_Basic.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Basic.Name = "tabPage_Basic";
            this.tabPage_Basic.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Basic.Size = new System.Drawing.Size(528, 314);
            this.tabPage_Basic.TabIndex = 0;
            this.tabPage_Basic.Text = "基本";
            this.tabPage_Basic.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "FriioViewのパス：";
            // 
            // textBox_FriioPath
            // 
            this.textBox_FriioPath.Location = new System.Drawing.Point(130, 15);
            this.textBox_FriioPath.Name = "textBox_FriioPath";
            this.textBox_FriioPath.Size = new System.Drawing.Size(380, 19);
            this.textBox_FriioPath.TabIndex = 1;
            this.textBox_FriioPath.TextChanged += new System.EventHandler(this.textBox_FriioPath_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "地域：";
            // 
            // comboBox_FriioZone
            // 
            this.comboBox_FriioZone.FormattingEnabled = true;
            this.comboBox_FriioZone.Location = new System.Drawing.Point(130, 42);
            this.comboBox_FriioZone.Name = "comboBox_FriioZone";
            this.comboBox_FriioZone.Size = new System.Drawing.Size(150, 20);
            this.comboBox_FriioZone.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "録画開始の補正：";
            // 
            // numericUpDown_StartMargin
            // 
            this.numericUpDown_StartMargin.Location = new System.Drawing.Point(130, 72);
            this.numericUpDown_StartMargin.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDown_StartMargin.Name = "numericUpDown_StartMargin";
            this.numericUpDown_StartMargin.Size = new System.Drawing.Size(60, 19);
            this.numericUpDown_StartMargin.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(196, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "分";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "録画終了の補正：";
            // 
            // numericUpDown_EndMargin
            // 
            this.numericUpDown_EndMargin.Location = new System.Drawing.Point(130, 99);
            this.numericUpDown_EndMargin.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDown_EndMargin.Name = "numericUpDown_EndMargin";
            this.numericUpDown_EndMargin.Size = new System.Drawing.Size(60, 19);
            this.numericUpDown_EndMargin.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(196, 102);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "分";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 129);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 12);
            this.label7.TabIndex = 10;
            this.label7.Text = "録画開始遅延時間：";
            // 
            // numericUpDown_RecDelay
            // 
            this.numericUpDown_RecDelay.Location = new System.Drawing.Point(130, 126);
            this.numericUpDown_RecDelay.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDown_RecDelay.Name = "numericUpDown_RecDelay";
            this.numericUpDown_RecDelay.Size = new System.Drawing.Size(60, 19);
            this.numericUpDown_RecDelay.TabIndex = 11;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(196, 129);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 12;
            this.label8.Text = "秒";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 156);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 13;
            this.label9.Text = "FriioViewの幅：";
            // 
            // numericUpDown_FriioViewWidth
            // 
            this.numericUpDown_FriioViewWidth.Location = new System.Drawing.Point(130, 153);
            this.numericUpDown_FriioViewWidth.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numericUpDown_FriioViewWidth.Name = "numericUpDown_FriioViewWidth";
            this.numericUpDown_FriioViewWidth.Size = new System.Drawing.Size(60, 19);
            this.numericUpDown_FriioViewWidth.TabIndex = 14;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 183);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 12);
            this.label10.TabIndex = 15;
            this.label10.Text = "FriioViewの高さ：";
            // 
            // numericUpDown_FriioViewHeight
            // 
            this.numericUpDown_FriioViewHeight.Location = new System.Drawing.Point(130, 180);
            this.numericUpDown_FriioViewHeight.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numericUpDown_FriioViewHeight.Name = "numericUpDown_FriioViewHeight";
            this.numericUpDown_FriioViewHeight.Size = new System.Drawing.Size(60, 19);
            this.numericUpDown_FriioViewHeight.TabIndex = 16;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 210);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(83, 12);
            this.label11.TabIndex = 17;
            this.label11.Text = "自動更新間隔：";
            // 
            // numericUpDown_AutoRefresh
            // 
            this.numericUpDown_AutoRefresh.Location = new System.Drawing.Point(130, 207);
            this.numericUpDown_AutoRefresh.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numericUpDown_AutoRefresh.Name = "numericUpDown_AutoRefresh";
            this.numericUpDown_AutoRefresh.Size = new System.Drawing.Size(60, 19);
            this.numericUpDown_AutoRefresh.TabIndex = 18;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(196, 210);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(119, 12);
            this.label12.TabIndex = 19;
            this.label12.Text = "分 (0で更新しない)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 243);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(71, 12);
            this.label13.TabIndex = 20;
            this.label13.Text = "ユーザー名：";
            // 
            // textBox_UserName
            // 
            this.textBox_UserName.Location = new System.Drawing.Point(130, 240);
            this.textBox_UserName.Name = "textBox_UserName";
            this.textBox_UserName.Size = new System.Drawing.Size(150, 19);
            this.textBox_UserName.TabIndex = 21;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(15, 270);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 12);
            this.label14.TabIndex = 22;
            this.label14.Text = "パスワード：";
            // 
            // textBox_Password
            // 
            this.textBox_Password.Location = new System.Drawing.Point(130, 267);
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.Size = new System.Drawing.Size(150, 19);
            this.textBox_Password.TabIndex = 23;
            this.textBox_Password.UseSystemPasswordChar = true;
            // 
            // checkBox_AutoAddTimestamp
            // 
            this.checkBox_AutoAddTimestamp.AutoSize = true;
            this.checkBox_AutoAddTimestamp.Location = new System.Drawing.Point(290, 74);
            this.checkBox_AutoAddTimestamp.Name = "checkBox_AutoAddTimestamp";
            this.checkBox_AutoAddTimestamp.Size = new System.Drawing.Size(166, 16);
            this.checkBox_AutoAddTimestamp.TabIndex = 24;
            this.checkBox_AutoAddTimestamp.Text = "ファイル名に日時を付ける";
            this.checkBox_AutoAddTimestamp.UseVisualStyleBackColor = true;
            // 
            // checkBox_RecDeviceEnable
            // 
            this.checkBox_RecDeviceEnable.AutoSize = true;
            this.checkBox_RecDeviceEnable.Location = new System.Drawing.Point(290, 101);
            this.checkBox_RecDeviceEnable.Name = "checkBox_RecDeviceEnable";
            this.checkBox_RecDeviceEnable.Size = new System.Drawing.Size(160, 16);
            this.checkBox_RecDeviceEnable.TabIndex = 25;
            this.checkBox_RecDeviceEnable.Text = "録画デバイスを選択する";
            this.checkBox_RecDeviceEnable.UseVisualStyleBackColor = true;
            // 
            // checkBox_EditiEPG
            // 
            this.checkBox_EditiEPG.AutoSize = true;
            this.checkBox_EditiEPG.Location = new System.Drawing.Point(290, 128);
            this.checkBox_EditiEPG.Name = "checkBox_EditiEPG";
            this.checkBox_EditiEPG.Size = new System.Drawing.Size(196, 16);
            this.checkBox_EditiEPG.TabIndex = 26;
            this.checkBox_EditiEPG.Text = "予約済みのiEPG番組を編集する";
            this.checkBox_EditiEPG.UseVisualStyleBackColor = true;
            // 
            // checkBox_AutoEntry
            // 
            this.checkBox_AutoEntry.AutoSize = true;
            this.checkBox_AutoEntry.Location = new System.Drawing.Point(290, 155);
            this.checkBox_AutoEntry.Name = "checkBox_AutoEntry";
            this.checkBox_AutoEntry.Size = new System.Drawing.Size(226, 16);
            this.checkBox_AutoEntry.TabIndex = 27;
            this.checkBox_AutoEntry.Text = "iEPGファイルをダイアログなしで登録する";
            this.checkBox_AutoEntry.UseVisualStyleBackColor = true;
            // 
            // tabPage_View
            // 
            this.tabPage_View.Controls.Add(this.label15);
            this.tabPage_View.Controls.Add(this.textBox_ColumnBackColor);
            this.tabPage_View.Controls.Add(this.label16);
            this.tabPage_View.Controls.Add(this.textBox_ColumnForeColor);
            this.tabPage_View.Controls.Add(this.label17);
            this.tabPage_View.Controls.Add(this.textBox_GridBackColor);
            this.tabPage_View.Controls.Add(this.label18);
            this.tabPage_View.Controls.Add(this.label19);
            this.tabPage_View.Controls.Add(this.numericUpDown_GridHeight);
            this.tabPage_View.Controls.Add(this.checkBox_TaskNoView);
            this.tabPage_View.Location = new System.Drawing.Point(4, 22);
            this.tabPage_View.Name = "tabPage_View";
            this.tabPage_View.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_View.Size = new System.Drawing.Size(528, 314);
            this.tabPage_View.TabIndex = 1;
            this.tabPage_View.Text = "表示";
            this.tabPage_View.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(95, 12);
            this.label15.TabIndex = 0;
            this.label15.Text = "見出しの背景色：";
            // 
            // textBox_ColumnBackColor
            // 
            this.textBox_ColumnBackColor.Location = new System.Drawing.Point(130, 15);
            this.textBox_ColumnBackColor.MaxLength = 8;
            this.textBox_ColumnBackColor.Name = "textBox_ColumnBackColor";
            this.textBox_ColumnBackColor.Size = new System.Drawing.Size(80, 19);
            this.textBox_ColumnBackColor.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(15, 45);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(95, 12);
            this.label16.TabIndex = 2;
            this.label16.Text = "見出しの文字色：";
            // 
            // textBox_ColumnForeColor
            // 
            this.textBox_ColumnForeColor.Location = new System.Drawing.Point(130, 42);
            this.textBox_ColumnForeColor.MaxLength = 8;
            this.textBox_ColumnForeColor.Name = "textBox_ColumnForeColor";
            this.textBox_ColumnForeColor.Size = new System.Drawing.Size(80, 19);
            this.textBox_ColumnForeColor.TabIndex = 3;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 72);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(83, 12);
            this.label17.TabIndex = 4;
            this.label17.Text = "一覧の背景色：";
            // 
            // textBox_GridBackColor
            // 
            this.textBox_GridBackColor.Location = new System.Drawing.Point(130, 69);
            this.textBox_GridBackColor.MaxLength = 8;
            this.textBox_GridBackColor.Name = "textBox_GridBackColor";
            this.textBox_GridBackColor.Size = new System.Drawing.Size(80, 19);
            this.textBox_GridBackColor.TabIndex = 5;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(216, 18);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(71, 12);
            this.label18.TabIndex = 6;
            this.label18.Text = "(ARGB 16進)";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 99);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(59, 12);
            this.label19.TabIndex = 7;
            this.label19.Text = "行の高さ：";
            // 
            // numericUpDown_GridHeight
            // 
            this.numericUpDown_GridHeight.Location = new System.Drawing.Point(130, 96);
            this.numericUpDown_GridHeight.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDown_GridHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_GridHeight.Name = "numericUpDown_GridHeight";
            this.numericUpDown_GridHeight.Size = new System.Drawing.Size(60, 19);
            this.numericUpDown_GridHeight.TabIndex = 8;
            this.numericUpDown_GridHeight.Value = new decimal(new int[] {
            21,
            0,
            0,
            0});
            // 
            // checkBox_TaskNoView
            // 
            this.checkBox_TaskNoView.AutoSize = true;
            this.checkBox_TaskNoView.Location = new System.Drawing.Point(17, 130);
            this.checkBox_TaskNoView.Name = "checkBox_TaskNoView";
            this.checkBox_TaskNoView.Size = new System.Drawing.Size(244, 16);
            this.checkBox_TaskNoView.TabIndex = 9;
            this.checkBox_TaskNoView.Text = "登録したタスクの予約だけを一覧に表示する";
            this.checkBox_TaskNoView.UseVisualStyleBackColor = true;
            // 
            // tabPage_Task
            // 
            this.tabPage_Task.Controls.Add(this.dataGridView_Task);
            this.tabPage_Task.Controls.Add(this.label20);
            this.tabPage_Task.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Task.Name = "tabPage_Task";
            this.tabPage_Task.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Task.Size = new System.Drawing.Size(528, 314);
            this.tabPage_Task.TabIndex = 2;
            this.tabPage_Task.Text = "タスク";
            this.tabPage_Task.UseVisualStyleBackColor = true;
            // 
            // dataGridView_Task
            // 
            this.dataGridView_Task.AllowUserToAddRows = true;
            this.dataGridView_Task.AllowUserToDeleteRows = true;
            this.dataGridView_Task.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Task.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Task_Name,
            this.Column_Task_Path,
            this.Column_Task_BackColor,
            this.Column_Task_WordColor,
            this.Column_Task_DisableColor,
            this.Column_Task_StartTime,
            this.Column_Task_EndTime,
            this.Column_Task_Friio,
            this.Column_Task_Zone,
            this.Column_Task_RecDrive,
            this.Column_Task_Reserve1,
            this.Column_Task_Reserve2,
            this.Column_Task_Reserve3});
            this.dataGridView_Task.Location = new System.Drawing.Point(6, 6);
            this.dataGridView_Task.Name = "dataGridView_Task";
            this.dataGridView_Task.RowTemplate.Height = 21;
            this.dataGridView_Task.Size = new System.Drawing.Size(516, 276);
            this.dataGridView_Task.TabIndex = 0;
            this.dataGridView_Task.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
            // 
            // Column_Task_Name
            // 
            this.Column_Task_Name.HeaderText = "名前";
            this.Column_Task_Name.Name = "Column_Task_Name";
            this.Column_Task_Name.Width = 100;
            // 
            // Column_Task_Path
            // 
            this.Column_Task_Path.HeaderText = "パス";
            this.Column_Task_Path.Name = "Column_Task_Path";
            this.Column_Task_Path.Width = 200;
            // 
            // Column_Task_BackColor
            // 
            this.Column_Task_BackColor.HeaderText = "背景色";
            this.Column_Task_BackColor.Name = "Column_Task_BackColor";
            this.Column_Task_BackColor.Width = 70;
            // 
            // Column_Task_WordColor
            // 
            this.Column_Task_WordColor.HeaderText = "文字色";
            this.Column_Task_WordColor.Name = "Column_Task_WordColor";
            this.Column_Task_WordColor.Width = 70;
            // 
            // Column_Task_DisableColor
            // 
            this.Column_Task_DisableColor.HeaderText = "無効時の色";
            this.Column_Task_DisableColor.Name = "Column_Task_DisableColor";
            this.Column_Task_DisableColor.Width = 70;
            // 
            // Column_Task_StartTime
            // 
            this.Column_Task_StartTime.HeaderText = "開始補正";
            this.Column_Task_StartTime.Name = "Column_Task_StartTime";
            this.Column_Task_StartTime.Width = 60;
            // 
            // Column_Task_EndTime
            // 
            this.Column_Task_EndTime.HeaderText = "終了補正";
            this.Column_Task_EndTime.Name = "Column_Task_EndTime";
            this.Column_Task_EndTime.Width = 60;
            // 
            // Column_Task_Friio
            // 
            this.Column_Task_Friio.HeaderText = "Friio";
            this.Column_Task_Friio.Name = "Column_Task_Friio";
            this.Column_Task_Friio.Width = 50;
            // 
            // Column_Task_Zone
            // 
            this.Column_Task_Zone.HeaderText = "地域";
            this.Column_Task_Zone.Name = "Column_Task_Zone";
            this.Column_Task_Zone.Width = 60;
            // 
            // Column_Task_RecDrive
            // 
            this.Column_Task_RecDrive.HeaderText = "録画ドライブ";
            this.Column_Task_RecDrive.Name = "Column_Task_RecDrive";
            this.Column_Task_RecDrive.Width = 80;
            // 
            // Column_Task_Reserve1
            // 
            this.Column_Task_Reserve1.HeaderText = "予備1";
            this.Column_Task_Reserve1.Name = "Column_Task_Reserve1";
            this.Column_Task_Reserve1.Width = 50;
            // 
            // Column_Task_Reserve2
            // 
            this.Column_Task_Reserve2.HeaderText = "予備2";
            this.Column_Task_Reserve2.Name = "Column_Task_Reserve2";
            this.Column_Task_Reserve2.Width = 50;
            // 
            // Column_Task_Reserve3
            // 
            this.Column_Task_Reserve3.HeaderText = "予備3";
            this.Column_Task_Reserve3.Name = "Column_Task_Reserve3";
            this.Column_Task_Reserve3.Width = 50;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 290);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(263, 12);
            this.label20.TabIndex = 1;
            this.label20.Text = "※1行目はFriio(FriioView)のタスクです。";
            // 
            // tabPage_iEPG
            // 
            this.tabPage_iEPG.Controls.Add(this.dataGridView_iEPG);
            this.tabPage_iEPG.Controls.Add(this.label21);
            this.tabPage_iEPG.Location = new System.Drawing.Point(4, 22);
            this.tabPage_iEPG.Name = "tabPage_iEPG";
            this.tabPage_iEPG.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_iEPG.Size = new System.Drawing.Size(528, 314);
            this.tabPage_iEPG.TabIndex = 3;
            this.tabPage_iEPG.Text = "iEPG";
            this.tabPage_iEPG.UseVisualStyleBackColor = true;
            // 
            // dataGridView_iEPG
            // 
            this.dataGridView_iEPG.AllowUserToAddRows = true;
            this.dataGridView_iEPG.AllowUserToDeleteRows = true;
            this.dataGridView_iEPG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_iEPG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_iEPG_Name,
            this.Column_iEPG_Path});
            this.dataGridView_iEPG.Location = new System.Drawing.Point(6, 6);
            this.dataGridView_iEPG.Name = "dataGridView_iEPG";
            this.dataGridView_iEPG.RowTemplate.Height = 21;
            this.dataGridView_iEPG.Size = new System.Drawing.Size(516, 276);
            this.dataGridView_iEPG.TabIndex = 0;
            this.dataGridView_iEPG.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
            // 
            // Column_iEPG_Name
            // 
            this.Column_iEPG_Name.HeaderText = "名前";
            this.Column_iEPG_Name.Name = "Column_iEPG_Name";
            this.Column_iEPG_Name.Width = 150;
            // 
            // Column_iEPG_Path
            // 
            this.Column_iEPG_Path.HeaderText = "パス";
            this.Column_iEPG_Path.Name = "Column_iEPG_Path";
            this.Column_iEPG_Path.Width = 310;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 290);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(197, 12);
            this.label21.TabIndex = 1;
            this.label21.Text = "※1行目はこのプログラムです。";
            // 
            // tabPage_Network
            // 
            this.tabPage_Network.Controls.Add(this.checkBox_Network);
            this.tabPage_Network.Controls.Add(this.label22);
            this.tabPage_Network.Controls.Add(this.textBox_HostName);
            this.tabPage_Network.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Network.Name = "tabPage_Network";
            this.tabPage_Network.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Network.Size = new System.Drawing.Size(528, 314);
            this.tabPage_Network.TabIndex = 4;
            this.tabPage_Network.Text = "ネットワーク";
            this.tabPage_Network.UseVisualStyleBackColor = true;
            // 
            // checkBox_Network
            // 
            this.checkBox_Network.AutoSize = true;
            this.checkBox_Network.Location = new System.Drawing.Point(17, 15);
            this.checkBox_Network.Name = "checkBox_Network";
            this.checkBox_Network.Size = new System.Drawing.Size(148, 16);
            this.checkBox_Network.TabIndex = 0;
            this.checkBox_Network.Text = "ネットワークを使用する";
            this.checkBox_Network.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(15, 45);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(287, 12);
            this.label22.TabIndex = 1;
            this.label22.Text = "PC名（1行に1台、Defaultはこのパソコン）：";
            // 
            // textBox_HostName
            // 
            this.textBox_HostName.AcceptsReturn = true;
            this.textBox_HostName.Location = new System.Drawing.Point(17, 63);
            this.textBox_HostName.Multiline = true;
            this.textBox_HostName.Name = "textBox_HostName";
            this.textBox_HostName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_HostName.Size = new System.Drawing.Size(300, 200);
            this.textBox_HostName.TabIndex = 2;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(392, 362);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(473, 362);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // FormSetting
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(560, 397);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Basic.ResumeLayout(false);
            this.tabPage_Basic.PerformLayout();
            this.tabPage_View.ResumeLayout(false);
            this.tabPage_View.PerformLayout();
            this.tabPage_Task.ResumeLayout(false);
            this.tabPage_Task.PerformLayout();
            this.tabPage_iEPG.ResumeLayout(false);
            this.tabPage_iEPG.PerformLayout();
            this.tabPage_Network.ResumeLayout(false);
            this.tabPage_Network.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StartMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_EndMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RecDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FriioViewWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FriioViewHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AutoRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_GridHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Task)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_iEPG)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        public FormSetting(Settings s, NetSetting n)
        {
            InitializeComponent();

            Set = s;
            // _NetSet must be set before Load_Setting runs, because Refresh_Zone reads
            // _NetSet._DEFAULT_HOST_NAME and the TextChanged handler skips its work while _NetSet
            // is null.
            _NetSet = n;
            Load_Setting();
        }

        #region メソッド
        // 設定の内容をコントロールに表示する (設定そのものは変更しない)
        private void Load_Setting()
        {
            // 基本
            textBox_FriioPath.Text = Set._SETTING_FRIIOPATH;
            // Setting the path a line earlier may already have raised TextChanged. The explicit
            // Refresh_Zone call below still rebuilds the list when the path text did not change,
            // and it keeps the zone text assigned here.
            comboBox_FriioZone.Text = Set._SETTING_FRIIOZONE;
            Refresh_Zone();
            // Stored values are clamped to each control's range. A stored start margin of 90 shows
            // as 60, and 60 is what SetSetting later writes back.
            Set_Numeric(numericUpDown_StartMargin, Set._SETTING_START_MARGIN);
            Set_Numeric(numericUpDown_EndMargin, Set._SETTING_END_MARGIN);
            Set_Numeric(numericUpDown_RecDelay, Set._SETTING_RECDELAY);
            Set_Numeric(numericUpDown_FriioViewWidth, Set._FRIIOVIEW_SIZE_WIDTH);
            Set_Numeric(numericUpDown_FriioViewHeight, Set._FRIIOVIEW_SIZE_HEIGHT);
            Set_Numeric(numericUpDown_AutoRefresh, Set._SETTING_AUTO_REFRESH);
            textBox_UserName.Text = Set._SETTING_USERNAME;
            textBox_Password.Text = Set._SETTING_PASSWORD;
            checkBox_AutoAddTimestamp.Checked = Set._SETTING_AUTO_ADD_TIMESTAMP;
            checkBox_RecDeviceEnable.Checked = Set._SETTING_REC_DEVICE_ENABLE;
            checkBox_EditiEPG.Checked = Set._SETTING_EDIT_IEPG;
            checkBox_AutoEntry.Checked = Set._SETTING_AUTO_ENTRY;

            // 表示
            textBox_ColumnBackColor.Text = Set._COLUMN_BACK_COLOR;
            textBox_ColumnForeColor.Text = Set._COLUMN_FORE_COLOR;
            textBox_GridBackColor.Text = Set._GRID_BACK_COLOR;
            // The grid height has a minimum of 1, so a stored 0 shows and saves as 1.
            Set_Numeric(numericUpDown_GridHeight, Set._GRID_HEIGHT);
            checkBox_TaskNoView.Checked = Set._SETTING_TASK_NOVIEW;

            // タスク・iEPG
            foreach (object o in Set._SETTING_TASK)
            {
                // Each stored string becomes one row, with one cell per comma-separated field in
                // column order.
                dataGridView_Task.Rows.Add(Convert.ToString(o).Split(','));
            }
            foreach (object o in Set._SETTING_IEPG)
            {
                dataGridView_iEPG.Rows.Add(Convert.ToString(o).Split(','));
            }

            // ネットワーク
            checkBox_Network.Checked = _NetSet._SETTING_NETWORK;
            // Without this check a null host list would throw on Count. The textbox would then
            // keep its designer default text.
            if (_NetSet._SETTING_HOST_NAME != null)
            {
                string[] names = new string[_NetSet._SETTING_HOST_NAME.Count];
                for (int i = 0; i < names.Length; i++)
                {
                    names[i] = Convert.ToString(_NetSet._SETTING_HOST_NAME[i]);
                }
                // Hosts are joined with CRLF so each one sits on its own line of the multiline
                // textbox, which SetSetting reads back through Lines.
                textBox_HostName.Text = String.Join("\r\n", names);
            }
        }

        // コントロールの内容を設定に書き戻す (保存は呼び出し側で行う)
        public void SetSetting()
        {
            // Commits a cell that is still being edited, so Set_Rows reads what was typed and not
            // the old value.
            dataGridView_Task.EndEdit();
            dataGridView_iEPG.EndEdit();

            // 基本
            Set._SETTING_FRIIOPATH = textBox_FriioPath.Text;
            Set._SETTING_FRIIOZONE = comboBox_FriioZone.Text;
            // No DecimalPlaces are set on these controls, so their values are whole numbers and
            // the int cast loses nothing.
            Set._SETTING_START_MARGIN = (int)numericUpDown_StartMargin.Value;
            Set._SETTING_END_MARGIN = (int)numericUpDown_EndMargin.Value;
            Set._SETTING_RECDELAY = (int)numericUpDown_RecDelay.Value;
            Set._FRIIOVIEW_SIZE_WIDTH = (int)numericUpDown_FriioViewWidth.Value;
            Set._FRIIOVIEW_SIZE_HEIGHT = (int)numericUpDown_FriioViewHeight.Value;
            Set._SETTING_AUTO_REFRESH = (int)numericUpDown_AutoRefresh.Value;
            Set._SETTING_USERNAME = textBox_UserName.Text;
            Set._SETTING_PASSWORD = textBox_Password.Text;
            Set._SETTING_AUTO_ADD_TIMESTAMP = checkBox_AutoAddTimestamp.Checked;
            Set._SETTING_REC_DEVICE_ENABLE = checkBox_RecDeviceEnable.Checked;
            Set._SETTING_EDIT_IEPG = checkBox_EditiEPG.Checked;
            Set._SETTING_AUTO_ENTRY = checkBox_AutoEntry.Checked;

            // 表示
            Set._COLUMN_BACK_COLOR = textBox_ColumnBackColor.Text;
            Set._COLUMN_FORE_COLOR = textBox_ColumnForeColor.Text;
            Set._GRID_BACK_COLOR = textBox_GridBackColor.Text;
            Set._GRID_HEIGHT = (int)numericUpDown_GridHeight.Value;
            Set._SETTING_TASK_NOVIEW = checkBox_TaskNoView.Checked;

            // タスク・iEPG
            Set._SETTING_TASK.Clear();
            // Defaults apply by column position to empty cells only. For example, a row with name
            // Rec, path rec.exe and all other cells empty becomes
            // "Rec,rec.exe,FFFFFFFF,FF000000,FFC0C0C0,0,0,False,,,,," because its five columns
            // past the defaults stay empty.
            Set_Rows(dataGridView_Task, Set._SETTING_TASK, new string[] { "", "", "FFFFFFFF", "FF000000", "FFC0C0C0", "0", "0", "False" });
            Set._SETTING_IEPG.Clear();
            // With no defaults, empty iEPG cells stay empty in the joined string.
            Set_Rows(dataGridView_iEPG, Set._SETTING_IEPG, new string[0]);

            // ネットワーク
            _NetSet._SETTING_NETWORK = checkBox_Network.Checked;
            ArrayList hosts = new ArrayList();
            // Each line is trimmed, and blank or whitespace-only lines are dropped. The text "
            // pc1 ", "", "pc2" gives the list [pc1, pc2]. Unlike the task lists, this list object
            // is replaced.
            foreach (string line in textBox_HostName.Lines)
            {
                if (line.Trim() != "")
                {
                    hosts.Add(line.Trim());
                }
            }
            _NetSet._SETTING_HOST_NAME = hosts;
        }

        // 名前のある行を","で繋いでリストに追加する (空のセルは初期値にする)
        private void Set_Rows(DataGridView dgv, ArrayList list, string[] defaults)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Skips the grid's trailing new-entry row and any row whose first cell is null or
                // empty. Such rows are not saved.
                if (row.IsNewRow || Convert.ToString(row.Cells[0].Value) == "")
                {
                    continue;
                }
                // The string array has one entry per cell, so the joined string always has as many
                // fields as the grid has columns.
                string[] values = new string[row.Cells.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = Convert.ToString(row.Cells[i].Value);
                    // The bound check lets a short defaults array, or the empty one used for iEPG,
                    // cover only the leading columns.
                    if (values[i] == "" && i < defaults.Length)
                    {
                        values[i] = defaults[i];
                    }
                }
                list.Add(String.Join(",", values));
            }
        }

        // 範囲外の値は範囲内に収めて表示する
        private void Set_Numeric(NumericUpDown n, int v)
        {
            // Setting NumericUpDown.Value outside Minimum..Maximum throws, so v is clamped first.
            // With v = -5 and a minimum of 0, the control shows 0.
            n.Value = Math.Max(n.Minimum, Math.Min(n.Maximum, v));
        }

        // FriioViewのパスにあるchannels.iniから地域の一覧を作り直す
        private void Refresh_Zone()
        {
            // Items.Clear below can clear the combo text, so the current zone is saved and put
            // back even when it is not among the new items.
            string zone = comboBox_FriioZone.Text;
            // A separate Settings object carries the path from the textbox, so Set is not changed
            // before the user confirms.
            Settings tmp = new Settings();
            tmp._SETTING_FRIIOPATH = textBox_FriioPath.Text;
            ClassFriioINI INI = new ClassFriioINI(tmp, _NetSet._DEFAULT_HOST_NAME);

            comboBox_FriioZone.Items.Clear();
            // When Section is null the list stays empty, while the zone text is still restored.
            if (INI.Section != null)
            {
                comboBox_FriioZone.Items.AddRange(INI.Section);
            }
            comboBox_FriioZone.Text = zone;
        }
        #endregion

        #region イベント
        // パスが変わったら地域の一覧を読み直す
        private void textBox_FriioPath_TextChanged(object sender, EventArgs e)
        {
            // TextChanged can fire before the constructor assigns _NetSet. Without this check,
            // Refresh_Zone would dereference null.
            if (_NetSet != null)
            {
                Refresh_Zone();
            }
        }

        // ","は設定の区切りなので、タスク・iEPGの名前やパスには入れられない
        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Both grids share this handler, and it checks every column. FormattedValue is the
            // value not yet committed. Setting Cancel keeps the cell in edit mode until the comma
            // is removed.
            if (Convert.ToString(e.FormattedValue).IndexOf(',') > -1)
            {
                MessageBox.Show("「,」は名前やパスに使えません", "設定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }
        #endregion
    }
}
