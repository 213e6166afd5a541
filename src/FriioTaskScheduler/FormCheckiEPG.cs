/*
 * Asks which program should take an iEPG file. The constructor lists the NAME column of every row
 * in Set._SETTING_IEPG, reading each row through CAL.ArrayList_Get by row index and column. OK and
 * a double-click on the list run the same handler. Picking the first row closes with OK, so the
 * caller keeps the file. Any other row starts that row's PATH program with the file and closes
 * with Cancel.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using MyLib.Settings;

namespace FrrioTaskScheduler
{
    public class FormCheckiEPG : Form
    {
        private Settings Set;

        private String FileName;

        private ClassArrayList CAL = new ClassArrayList();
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
        private Label label1;
        private TextBox textBox_File;
        private Label label2;
        private ListBox listBox_iEPG;
        private Button button_OK;
        private Button button_Cancel;

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_File = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.listBox_iEPG = new System.Windows.Forms.ListBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "iEPGファイル：";
            // 
            // textBox_File
            // 
            this.textBox_File.Location = new System.Drawing.Point(14, 32);
            this.textBox_File.Name = "textBox_File";
            this.textBox_File.ReadOnly = true;
            this.textBox_File.Size = new System.Drawing.Size(304, 19);
            this.textBox_File.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "このファイルを渡すソフト：";
            // 
            // listBox_iEPG
            // 
            this.listBox_iEPG.FormattingEnabled = true;
            this.listBox_iEPG.ItemHeight = 12;
            this.listBox_iEPG.Location = new System.Drawing.Point(14, 79);
            this.listBox_iEPG.Name = "listBox_iEPG";
            this.listBox_iEPG.Size = new System.Drawing.Size(304, 88);
            this.listBox_iEPG.TabIndex = 3;
            this.listBox_iEPG.DoubleClick += new System.EventHandler(this.button_OK_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(162, 177);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(243, 177);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // FormCheckiEPG
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(332, 212);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_File);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listBox_iEPG);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCheckiEPG";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "iEPGの登録先";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        public FormCheckiEPG(Settings s, String file)
        {
            InitializeComponent();

            Set = s;
            FileName = file;
            textBox_File.Text = file;
            for (int i = 0; i < Set._SETTING_IEPG.Count; i++)
            {
                listBox_iEPG.Items.Add(CAL.ArrayList_Get(i, (int)SETTING_IEPG.NAME, Set._SETTING_IEPG));
            }
            // The settings must hold at least one row, because ListBox rejects index 0 when it has
            // no items.
            listBox_iEPG.SelectedIndex = 0;
        }

        #region イベント
        // [
        // 0番目(このソフト)ならOKを返して登録する
        // 他のソフトならそのソフトにファイルを渡して起動し、キャンセルを返す
        // ]
        private void button_OK_Click(object sender, EventArgs e)
        {
            int i = listBox_iEPG.SelectedIndex;
            // Index -1 (nothing selected) also lands here, so OK with no choice acts like the
            // first row.
            if (i < 1)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                // Quoting the file name keeps a path with spaces as one argument for the other
                // program.
                Process.Start(CAL.ArrayList_Get(i, (int)SETTING_IEPG.PATH, Set._SETTING_IEPG), "\"" + FileName + "\"");
                DialogResult = DialogResult.Cancel;
            }
        }
        #endregion
    }
}
