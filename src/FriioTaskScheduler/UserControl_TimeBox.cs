/*
 * A small time-entry control: a text box showing HH:mm and a tiny scroll bar, backed by a date
 * (Day) and a count of minutes from that date (AllMin). Time adds the two together. Values set
 * from code go through Set_AllMin, which rewrites the text without raising OnRefresh. Typing a
 * valid HH:mm or clicking an arrow changes AllMin and does raise OnRefresh.
 */
using System;
using System.Windows.Forms;

namespace FrrioTaskScheduler
{
    public class UserControl_TimeBox : UserControl
    {
        public delegate void RefreshEventHandler();

        // 利用者が時刻を変更した時に発生します
        public event RefreshEventHandler OnRefresh;

        private DateTime Day;
        /// <summary>
        /// Not capped at 1439: 1530 shows as 25:30, and Time then returns 01:30 on the next day.
        /// </summary>
        private int AllMin;
        private bool ScrollUp = false;
        /// <summary>
        /// True only while Set_AllMin writes the text, so the TextChanged handler skips parsing its
        /// own output.
        /// </summary>
        private bool SetNow = false;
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
        private TextBox textBox_Time;
        private VScrollBar vScrollBar_Time;

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_Time = new System.Windows.Forms.TextBox();
            this.vScrollBar_Time = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // textBox_Time
            // 
            this.textBox_Time.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox_Time.Location = new System.Drawing.Point(0, 0);
            this.textBox_Time.MaxLength = 5;
            this.textBox_Time.Name = "textBox_Time";
            this.textBox_Time.Size = new System.Drawing.Size(55, 23);
            this.textBox_Time.TabIndex = 0;
            this.textBox_Time.Text = "00:00";
            this.textBox_Time.TextChanged += new System.EventHandler(this.textBox_Time_TextChanged);
            // 
            // vScrollBar_Time
            // 
            this.vScrollBar_Time.LargeChange = 1;
            this.vScrollBar_Time.Location = new System.Drawing.Point(55, 0);
            this.vScrollBar_Time.Maximum = 2;
            this.vScrollBar_Time.Name = "vScrollBar_Time";
            this.vScrollBar_Time.Size = new System.Drawing.Size(17, 23);
            this.vScrollBar_Time.TabIndex = 1;
            this.vScrollBar_Time.Value = 1;
            this.vScrollBar_Time.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Time_Scroll);
            // 
            // UserControl_TimeBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox_Time);
            this.Controls.Add(this.vScrollBar_Time);
            this.Name = "UserControl_TimeBox";
            this.Size = new System.Drawing.Size(72, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        public UserControl_TimeBox()
        {
            InitializeComponent();
        }

        #region Publicプロパティ
        // 日付と時刻
        public DateTime Time
        {
            get
            {
                return Day.AddMinutes(AllMin);
            }
            set
            {
                Day = value.Date;
                // Seconds are dropped: 13:45:59 gives AllMin 825 (13*60+45).
                Set_AllMin(value.Hour * 60 + value.Minute);
            }
        }

        // 時 (録画時間では24以上もある)
        public int TimeHour
        {
            get
            {
                return AllMin / 60;
            }
            set
            {
                // Keeps the current minutes: with AllMin 125 (02:05), setting 3 gives 185 (03:05).
                Set_AllMin(value * 60 + AllMin % 60);
            }
        }

        // 分
        public int TimeMin
        {
            get
            {
                return AllMin % 60;
            }
            set
            {
                // Not limited to 0-59: with AllMin 125, setting 75 gives 195, shown as 03:15.
                Set_AllMin(AllMin / 60 * 60 + value);
            }
        }

        // 録画時間
        public TimeSpan TimeSpan
        {
            set
            {
                // The cast truncates, so 90.5 minutes becomes 90 (01:30).
                Set_AllMin((int)value.TotalMinutes);
            }
        }

        // スクロールバーの上で時刻を増やす
        public bool ScrollBar_Increment
        {
            get
            {
                return ScrollUp;
            }
            set
            {
                ScrollUp = value;
            }
        }
        #endregion

        #region メソッド
        // コードから値を入れる時はOnRefreshを発生させない
        private void Set_AllMin(int min)
        {
            AllMin = min;
            SetNow = true;
            textBox_Time.Text = (AllMin / 60).ToString("00") + ":" + (AllMin % 60).ToString("00");
            SetNow = false;
        }
        #endregion

        #region イベント
        // HH:mm が入力されたら時刻にする
        private void textBox_Time_TextChanged(object sender, EventArgs e)
        {
            if (SetNow == true)
            {
                return;
            }
            String[] s = textBox_Time.Text.Split(':');
            int h;
            int m;
            // Accepts text like 1:5 or 25:00. Other text, a negative part, or minutes of 60 or
            // more leave AllMin unchanged and raise nothing; the text is not reformatted.
            if (s.Length == 2 && int.TryParse(s[0], out h) && int.TryParse(s[1], out m) && h >= 0 && m >= 0 && m < 60)
            {
                AllMin = h * 60 + m;
                if (OnRefresh != null)
                {
                    OnRefresh();
                }
            }
        }

        // スクロールバーで1分ずつ増減する
        private void vScrollBar_Time_Scroll(object sender, ScrollEventArgs e)
        {
            // 上の矢印は値を減らす (SmallDecrement)
            int step = 0;
            if (e.Type == ScrollEventType.SmallDecrement || e.Type == ScrollEventType.LargeDecrement)
            {
                // With ScrollBar_Increment set, the upper arrow adds a minute instead.
                step = ScrollUp ? 1 : -1;
            }
            else if (e.Type == ScrollEventType.SmallIncrement || e.Type == ScrollEventType.LargeIncrement)
            {
                step = ScrollUp ? -1 : 1;
            }
            int min = AllMin + step;
            // With Maximum 2 and LargeChange 1 the bar runs 0..2. Resetting it to the middle keeps
            // both arrows working on every click.
            e.NewValue = 1;
            // Thumb drags give step 0 and are ignored. A step below 00:00 is refused.
            if (step == 0 || min < 0)
            {
                return;
            }
            Set_AllMin(min);
            if (OnRefresh != null)
            {
                OnRefresh();
            }
        }
        #endregion
    }
}
