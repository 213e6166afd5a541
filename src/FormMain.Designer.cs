namespace FrrioTaskScheduler
{
  partial class FormMain
  {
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
    
    #region Windows フォーム デザイナ

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
      this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.contextMenuStrip_DataGridView = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ToolStripMenuItem_DataGrid_Refresh = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.ToolStripMenuItem_DataGrid_Add = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_DataGrid_TaskAdd = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_DataGrid_Edit = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_DataGrid_Enable = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_DataGrid_Del = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.ToolStripMenuItem_DataGrid_Setting = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator_StartFriio = new System.Windows.Forms.ToolStripSeparator();
      this.ToolStripMenuItem_DataGrid_StartFriio = new System.Windows.Forms.ToolStripMenuItem();
      this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
      this.contextMenuStrip_Notify = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ToolStripMenuItem_Notify_View = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_Notify_Setting = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItem_Notify_Exit = new System.Windows.Forms.ToolStripMenuItem();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.timer_RefreshTask = new System.Windows.Forms.Timer(this.components);
      this.toolStripSeparator_Change_PC = new System.Windows.Forms.ToolStripSeparator();
      this.ToolStripMenuItem_Change_PC = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripContainer1.ContentPanel.SuspendLayout();
      this.toolStripContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
      this.contextMenuStrip_DataGridView.SuspendLayout();
      this.contextMenuStrip_Notify.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStripContainer1
      // 
      this.toolStripContainer1.AllowDrop = true;
      // 
      // toolStripContainer1.ContentPanel
      // 
      this.toolStripContainer1.ContentPanel.Controls.Add(this.dataGridView1);
      this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(894, 344);
      this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
      this.toolStripContainer1.Name = "toolStripContainer1";
      this.toolStripContainer1.Size = new System.Drawing.Size(894, 369);
      this.toolStripContainer1.TabIndex = 0;
      this.toolStripContainer1.Text = "toolStripContainer1";
      // 
      // dataGridView1
      // 
      this.dataGridView1.AllowDrop = true;
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToDeleteRows = false;
      this.dataGridView1.AllowUserToOrderColumns = true;
      this.dataGridView1.AllowUserToResizeRows = false;
      this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11});
      this.dataGridView1.ContextMenuStrip = this.contextMenuStrip_DataGridView;
      this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridView1.Location = new System.Drawing.Point(0, 0);
      this.dataGridView1.MultiSelect = false;
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.ReadOnly = true;
      this.dataGridView1.RowHeadersVisible = false;
      this.dataGridView1.RowTemplate.Height = 21;
      this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridView1.Size = new System.Drawing.Size(894, 344);
      this.dataGridView1.TabIndex = 0;
      this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ProgramDataGridView_CellFormatting);
      this.dataGridView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMain_DragEnter);
      this.dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
      // 
      // Column1
      // 
      this.Column1.HeaderText = "有効";
      this.Column1.Name = "Column1";
      this.Column1.ReadOnly = true;
      // 
      // Column2
      // 
      this.Column2.HeaderText = "次回予定日時";
      this.Column2.Name = "Column2";
      this.Column2.ReadOnly = true;
      // 
      // Column3
      // 
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.Column3.DefaultCellStyle = dataGridViewCellStyle1;
      this.Column3.HeaderText = "実行時間";
      this.Column3.Name = "Column3";
      this.Column3.ReadOnly = true;
      // 
      // Column4
      // 
      this.Column4.HeaderText = "コメント";
      this.Column4.Name = "Column4";
      this.Column4.ReadOnly = true;
      // 
      // Column5
      // 
      this.Column5.HeaderText = "タイプ";
      this.Column5.Name = "Column5";
      this.Column5.ReadOnly = true;
      // 
      // Column6
      // 
      this.Column6.HeaderText = "チャンネル";
      this.Column6.Name = "Column6";
      this.Column6.ReadOnly = true;
      // 
      // Column7
      // 
      this.Column7.HeaderText = "前回実行日時";
      this.Column7.Name = "Column7";
      this.Column7.ReadOnly = true;
      // 
      // Column8
      // 
      this.Column8.HeaderText = "タスク名";
      this.Column8.Name = "Column8";
      this.Column8.ReadOnly = true;
      // 
      // Column9
      // 
      this.Column9.HeaderText = "ステータス";
      this.Column9.Name = "Column9";
      this.Column9.ReadOnly = true;
      // 
      // Column10
      // 
      this.Column10.HeaderText = "終了時刻";
      this.Column10.Name = "Column10";
      this.Column10.ReadOnly = true;
      // 
      // Column11
      // 
      this.Column11.HeaderText = "デバイス";
      this.Column11.Name = "Column11";
      this.Column11.ReadOnly = true;
      // 
      // contextMenuStrip_DataGridView
      // 
      this.contextMenuStrip_DataGridView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_DataGrid_Refresh,
            this.toolStripSeparator1,
            this.ToolStripMenuItem_DataGrid_Add,
            this.ToolStripMenuItem_DataGrid_TaskAdd,
            this.ToolStripMenuItem_DataGrid_Edit,
            this.ToolStripMenuItem_DataGrid_Enable,
            this.ToolStripMenuItem_DataGrid_Del,
            this.toolStripSeparator3,
            this.ToolStripMenuItem_DataGrid_Setting,
            this.toolStripSeparator_Change_PC,
            this.ToolStripMenuItem_Change_PC,
            this.toolStripSeparator_StartFriio,
            this.ToolStripMenuItem_DataGrid_StartFriio});
      this.contextMenuStrip_DataGridView.Name = "contextMenuStrip_DataGridView";
      this.contextMenuStrip_DataGridView.Size = new System.Drawing.Size(153, 248);
      this.contextMenuStrip_DataGridView.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_DataGridView_Opening);
      // 
      // ToolStripMenuItem_DataGrid_Refresh
      // 
      this.ToolStripMenuItem_DataGrid_Refresh.Name = "ToolStripMenuItem_DataGrid_Refresh";
      this.ToolStripMenuItem_DataGrid_Refresh.Size = new System.Drawing.Size(152, 22);
      this.ToolStripMenuItem_DataGrid_Refresh.Text = "更新";
      this.ToolStripMenuItem_DataGrid_Refresh.Click += new System.EventHandler(this.ToolStripMenuItem_DataGrid_Refresh_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
      // 
      // ToolStripMenuItem_DataGrid_Add
      // 
      this.ToolStripMenuItem_DataGrid_Add.Name = "ToolStripMenuItem_DataGrid_Add";
      this.ToolStripMenuItem_DataGrid_Add.Size = new System.Drawing.Size(152, 22);
      this.ToolStripMenuItem_DataGrid_Add.Text = "予約の追加";
      this.ToolStripMenuItem_DataGrid_Add.Click += new System.EventHandler(this.ToolStripMenuItem_DataGrid_Add_Click);
      // 
      // ToolStripMenuItem_DataGrid_TaskAdd
      // 
      this.ToolStripMenuItem_DataGrid_TaskAdd.Name = "ToolStripMenuItem_DataGrid_TaskAdd";
      this.ToolStripMenuItem_DataGrid_TaskAdd.Size = new System.Drawing.Size(152, 22);
      this.ToolStripMenuItem_DataGrid_TaskAdd.Text = "タスクの追加";
      this.ToolStripMenuItem_DataGrid_TaskAdd.Click += new System.EventHandler(this.ToolStripMenuItem_DataGrid_TaskAdd_Click);
      // 
      // ToolStripMenuItem_DataGrid_Edit
      // 
      this.ToolStripMenuItem_DataGrid_Edit.Name = "ToolStripMenuItem_DataGrid_Edit";
      this.ToolStripMenuItem_DataGrid_Edit.Size = new System.Drawing.Size(152, 22);
      this.ToolStripMenuItem_DataGrid_Edit.Text = "予約の編集";
      this.ToolStripMenuItem_DataGrid_Edit.Click += new System.EventHandler(this.ToolStripMenuItem_DataGrid_Edit_Click);
      // 
      // ToolStripMenuItem_DataGrid_Enable
      // 
      this.ToolStripMenuItem_DataGrid_Enable.Name = "ToolStripMenuItem_DataGrid_Enable";
      this.ToolStripMenuItem_DataGrid_Enable.Size = new System.Drawing.Size(152, 22);
      this.ToolStripMenuItem_DataGrid_Enable.Text = "予約の有効";
      this.ToolStripMenuItem_DataGrid_Enable.Click += new System.EventHandler(this.ToolStripMenuItem_DataGrid_Enable_Click);
      // 
      // ToolStripMenuItem_DataGrid_Del
      // 
      this.ToolStripMenuItem_DataGrid_Del.Name = "ToolStripMenuItem_DataGrid_Del";
      this.ToolStripMenuItem_DataGrid_Del.Size = new System.Drawing.Size(152, 22);
      this.ToolStripMenuItem_DataGrid_Del.Text = "予約の削除";
      this.ToolStripMenuItem_DataGrid_Del.Click += new System.EventHandler(this.ToolStripMenuItem_DataGrid_Del_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
      // 
      // ToolStripMenuItem_DataGrid_Setting
      // 
      this.ToolStripMenuItem_DataGrid_Setting.Name = "ToolStripMenuItem_DataGrid_Setting";
      this.ToolStripMenuItem_DataGrid_Setting.Size = new System.Drawing.Size(152, 22);
      this.ToolStripMenuItem_DataGrid_Setting.Text = "設定";
      this.ToolStripMenuItem_DataGrid_Setting.Click += new System.EventHandler(this.ToolStripMenuItem_DataGrid_Setting_Click);
      // 
      // toolStripSeparator_StartFriio
      // 
      this.toolStripSeparator_StartFriio.Name = "toolStripSeparator_StartFriio";
      this.toolStripSeparator_StartFriio.Size = new System.Drawing.Size(149, 6);
      this.toolStripSeparator_StartFriio.Visible = false;
      // 
      // ToolStripMenuItem_DataGrid_StartFriio
      // 
      this.ToolStripMenuItem_DataGrid_StartFriio.Name = "ToolStripMenuItem_DataGrid_StartFriio";
      this.ToolStripMenuItem_DataGrid_StartFriio.Size = new System.Drawing.Size(152, 22);
      this.ToolStripMenuItem_DataGrid_StartFriio.Text = "FriioView起動";
      this.ToolStripMenuItem_DataGrid_StartFriio.Visible = false;
      this.ToolStripMenuItem_DataGrid_StartFriio.Click += new System.EventHandler(this.ToolStripMenuItem_DataGrid_StartFriio_Click);
      // 
      // notifyIcon1
      // 
      this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip_Notify;
      this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
      this.notifyIcon1.Text = "FriioTaskScheduler";
      this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
      // 
      // contextMenuStrip_Notify
      // 
      this.contextMenuStrip_Notify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Notify_View,
            this.ToolStripMenuItem_Notify_Setting,
            this.ToolStripMenuItem_Notify_Exit});
      this.contextMenuStrip_Notify.Name = "contextMenuStrip_Notify";
      this.contextMenuStrip_Notify.Size = new System.Drawing.Size(95, 70);
      // 
      // ToolStripMenuItem_Notify_View
      // 
      this.ToolStripMenuItem_Notify_View.Name = "ToolStripMenuItem_Notify_View";
      this.ToolStripMenuItem_Notify_View.Size = new System.Drawing.Size(94, 22);
      this.ToolStripMenuItem_Notify_View.Text = "表示";
      this.ToolStripMenuItem_Notify_View.Click += new System.EventHandler(this.ToolStripMenuItem_Notify_View_Click);
      // 
      // ToolStripMenuItem_Notify_Setting
      // 
      this.ToolStripMenuItem_Notify_Setting.Name = "ToolStripMenuItem_Notify_Setting";
      this.ToolStripMenuItem_Notify_Setting.Size = new System.Drawing.Size(94, 22);
      this.ToolStripMenuItem_Notify_Setting.Text = "設定";
      this.ToolStripMenuItem_Notify_Setting.Click += new System.EventHandler(this.ToolStripMenuItem_Notify_Setting_Click);
      // 
      // ToolStripMenuItem_Notify_Exit
      // 
      this.ToolStripMenuItem_Notify_Exit.Name = "ToolStripMenuItem_Notify_Exit";
      this.ToolStripMenuItem_Notify_Exit.Size = new System.Drawing.Size(94, 22);
      this.ToolStripMenuItem_Notify_Exit.Text = "終了";
      this.ToolStripMenuItem_Notify_Exit.Click += new System.EventHandler(this.ToolStripMenuItem_Notify_Exit_Click);
      // 
      // timer1
      // 
      this.timer1.Interval = 500;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // timer_RefreshTask
      // 
      this.timer_RefreshTask.Interval = 1000;
      this.timer_RefreshTask.Tick += new System.EventHandler(this.timer_RefreshTask_Tick);
      // 
      // toolStripSeparator_Change_PC
      // 
      this.toolStripSeparator_Change_PC.Name = "toolStripSeparator_Change_PC";
      this.toolStripSeparator_Change_PC.Size = new System.Drawing.Size(149, 6);
      this.toolStripSeparator_Change_PC.Visible = false;
      // 
      // ToolStripMenuItem_Change_PC
      // 
      this.ToolStripMenuItem_Change_PC.Name = "ToolStripMenuItem_Change_PC";
      this.ToolStripMenuItem_Change_PC.Size = new System.Drawing.Size(152, 22);
      this.ToolStripMenuItem_Change_PC.Text = "PCの変更";
      // 
      // FormMain
      // 
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(894, 369);
      this.Controls.Add(this.toolStripContainer1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FormMain";
      this.Text = "FriioTaskScheduler";
      this.Load += new System.EventHandler(this.Form1_Load);
      this.ClientSizeChanged += new System.EventHandler(this.FormMain_ClientSizeChanged);
      this.Deactivate += new System.EventHandler(this.FormMain_ClientSizeChanged);
      this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
      this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMain_DragEnter);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
      this.toolStripContainer1.ContentPanel.ResumeLayout(false);
      this.toolStripContainer1.ResumeLayout(false);
      this.toolStripContainer1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
      this.contextMenuStrip_DataGridView.ResumeLayout(false);
      this.contextMenuStrip_Notify.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.ToolStripContainer toolStripContainer1;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.NotifyIcon notifyIcon1;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.Timer timer_RefreshTask;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip_DataGridView;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DataGrid_Enable;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DataGrid_Edit;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DataGrid_Add;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DataGrid_Del;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Notify;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Notify_View;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Notify_Exit;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DataGrid_Refresh;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DataGrid_Setting;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Notify_Setting;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DataGrid_TaskAdd;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator_StartFriio;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_DataGrid_StartFriio;
    private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Change_PC;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Change_PC;
  }
}
