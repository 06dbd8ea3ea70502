/*
 * A "search finished" dialog that shows how many devices were found and lets the user choose
 * replace all, append, or cancel. Each button sets its own DialogResult. A one-second timer counts
 * down from 10 and presses the append button when it reaches zero. Moving the mouse over the form
 * or one of labels 1 to 4 stops the countdown.
 */
using System;
using System.Windows.Forms;

namespace ZenmeFen
{
	/// <summary>
	/// 确认更新选择框
	/// </summary>
    public class frmSaveComfim : Form
    {
        private System.ComponentModel.IContainer components = null;

        private Button btn_cancel;
        private Button btn_updateAll;
        private Button btn_add;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Timer timer1;
        private Label label5;

        /// <summary>
        /// Seconds left before append is chosen automatically.
        /// </summary>
        public int TimeCNT = 10;

        public frmSaveComfim()
        {
            InitializeComponent();
            // The countdown starts at construction, not when ShowDialog is called.
            timer1.Start();
        }

		/// <summary>
		/// 弹出搜索确认框
		/// </summary>
		/// <param name="count">当前搜索的变送器数量</param>
        public DialogResult ShowDialog(int count)
        {
            // Puts the count into the heading label, then shows the dialog modally.
            label5.Text = "搜索到 " + count.ToString() + " 个设备";
            return base.ShowDialog();
        }
        private void btn_updateAll_Click(object sender, EventArgs e)
        {
            // Replace all gives OK, append gives No and cancel gives Abort.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.No;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Abort;
        }

		/// <summary>
		/// 倒计时
		/// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // On reaching 0 the counter resets to 10 and the append click sets DialogResult.No,
            // which closes the modal dialog.
            TimeCNT--;
            btn_add.Text = TimeCNT.ToString() + "秒 追加设备";
            if (TimeCNT <= 0)
            {
                TimeCNT = 10;
                btn_add.PerformClick();
            }
        }

        /// <summary>
        /// Stops the countdown for good and restores the plain button text.
        /// </summary>
        private void frmSaveComfim_MouseEnter(object sender, EventArgs e)
        {
            timer1.Stop();
            btn_add.Text = "追加设备";
            TimeCNT = 10;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_updateAll = new System.Windows.Forms.Button();
            this.btn_add = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(252, 146);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(90, 29);
            this.btn_cancel.TabIndex = 0;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_updateAll
            // 
            this.btn_updateAll.Location = new System.Drawing.Point(59, 146);
            this.btn_updateAll.Name = "btn_updateAll";
            this.btn_updateAll.Size = new System.Drawing.Size(90, 29);
            this.btn_updateAll.TabIndex = 1;
            this.btn_updateAll.Text = "全部更新";
            this.btn_updateAll.UseVisualStyleBackColor = true;
            this.btn_updateAll.Click += new System.EventHandler(this.btn_updateAll_Click);
            // 
            // btn_add
            // 
            this.btn_add.Location = new System.Drawing.Point(156, 146);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(90, 29);
            this.btn_add.TabIndex = 2;
            this.btn_add.Text = "追加设备";
            this.btn_add.UseVisualStyleBackColor = true;
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.label1.Size = new System.Drawing.Size(400, 37);
            this.label1.TabIndex = 3;
            this.label1.Text = "搜索已经完成请选择更新方式。";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.MouseEnter += new System.EventHandler(this.frmSaveComfim_MouseEnter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(305, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "全部更新－用当前搜索到变送器信息替换正在使用的设备";
            this.label2.MouseEnter += new System.EventHandler(this.frmSaveComfim_MouseEnter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(377, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "追加设备－当前使用的设备不删除，只添加搜索到的不同地址码的设备";
            this.label3.MouseEnter += new System.EventHandler(this.frmSaveComfim_MouseEnter);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 123);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(149, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "取消－放弃当前的搜索信息";
            this.label4.MouseEnter += new System.EventHandler(this.frmSaveComfim_MouseEnter);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(1, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(398, 30);
            this.label5.TabIndex = 7;
            this.label5.Text = "搜索到 0 设备";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmSaveComfim
            // 
            this.AcceptButton = this.btn_add;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 191);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_add);
            this.Controls.Add(this.btn_updateAll);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveComfim";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "搜索完成";
            this.MouseEnter += new System.EventHandler(this.frmSaveComfim_MouseEnter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
