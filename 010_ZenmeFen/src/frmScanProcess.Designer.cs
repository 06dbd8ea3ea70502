namespace ZenmeFen
{
    partial class frmScanProcess
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.lab_text = new System.Windows.Forms.Label();
            this.lab_addr = new System.Windows.Forms.Label();
            this.lab_count = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btn_stop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lab_text
            // 
            this.lab_text.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.lab_text.Dock = System.Windows.Forms.DockStyle.Top;
            this.lab_text.ForeColor = System.Drawing.Color.White;
            this.lab_text.Location = new System.Drawing.Point(0, 0);
            this.lab_text.Name = "lab_text";
            this.lab_text.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lab_text.Size = new System.Drawing.Size(360, 32);
            this.lab_text.TabIndex = 0;
            this.lab_text.Text = "正在搜索设备";
            this.lab_text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lab_addr
            // 
            this.lab_addr.AutoSize = true;
            this.lab_addr.Location = new System.Drawing.Point(12, 44);
            this.lab_addr.Name = "lab_addr";
            this.lab_addr.Size = new System.Drawing.Size(65, 12);
            this.lab_addr.TabIndex = 1;
            this.lab_addr.Text = "当前地址：";
            // 
            // lab_count
            // 
            this.lab_count.AutoSize = true;
            this.lab_count.Location = new System.Drawing.Point(200, 44);
            this.lab_count.Name = "lab_count";
            this.lab_count.Size = new System.Drawing.Size(95, 12);
            this.lab_count.TabIndex = 2;
            this.lab_count.Text = "已找到 0 个设备";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 66);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(336, 20);
            this.progressBar1.TabIndex = 3;
            // 
            // btn_stop
            // 
            this.btn_stop.Location = new System.Drawing.Point(268, 96);
            this.btn_stop.Name = "btn_stop";
            this.btn_stop.Size = new System.Drawing.Size(80, 26);
            this.btn_stop.TabIndex = 4;
            this.btn_stop.Text = "停止(&S)";
            this.btn_stop.UseVisualStyleBackColor = true;
            this.btn_stop.Click += new System.EventHandler(this.btn_stop_Click);
            // 
            // frmScanProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_stop;
            this.ClientSize = new System.Drawing.Size(360, 134);
            this.ControlBox = false;
            this.Controls.Add(this.btn_stop);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lab_count);
            this.Controls.Add(this.lab_addr);
            this.Controls.Add(this.lab_text);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScanProcess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "搜索设备";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScanProcess_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lab_text;
        private System.Windows.Forms.Label lab_addr;
        private System.Windows.Forms.Label lab_count;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btn_stop;
    }
}
