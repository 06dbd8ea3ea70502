namespace ZenmeFen
{
    partial class frmDataLine
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataLine));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn_line = new System.Windows.Forms.Button();
            this.s_d = new System.Windows.Forms.DateTimePicker();
            this.e_d = new System.Windows.Forms.DateTimePicker();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chart_humid = new ZedGraph.ZedGraphControl();
            this.chart_temp = new ZedGraph.ZedGraphControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(947, 34);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 42;
            this.pictureBox1.TabStop = false;
            // 
            // btn_line
            // 
            this.btn_line.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_line.Image = global::ZenmeFen.Properties.Resources._00422;
            this.btn_line.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_line.Location = new System.Drawing.Point(846, 4);
            this.btn_line.Name = "btn_line";
            this.btn_line.Size = new System.Drawing.Size(97, 27);
            this.btn_line.TabIndex = 44;
            this.btn_line.Text = "刷新曲线(&A)";
            this.btn_line.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_line.UseVisualStyleBackColor = true;
            this.btn_line.Click += new System.EventHandler(this.btn_line_Click);
            // 
            // s_d
            // 
            this.s_d.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.s_d.Location = new System.Drawing.Point(611, 7);
            this.s_d.Name = "s_d";
            this.s_d.Size = new System.Drawing.Size(111, 21);
            this.s_d.TabIndex = 45;
            // 
            // e_d
            // 
            this.e_d.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.e_d.Location = new System.Drawing.Point(728, 7);
            this.e_d.Name = "e_d";
            this.e_d.Size = new System.Drawing.Size(111, 21);
            this.e_d.TabIndex = 46;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 34);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chart_humid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chart_temp);
            this.splitContainer1.Size = new System.Drawing.Size(947, 531);
            this.splitContainer1.SplitterDistance = 257;
            this.splitContainer1.TabIndex = 47;
            // 
            // chart_humid
            // 
            this.chart_humid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart_humid.Location = new System.Drawing.Point(0, 0);
            this.chart_humid.Name = "chart_humid";
            this.chart_humid.ScrollGrace = 0D;
            this.chart_humid.ScrollMaxX = 0D;
            this.chart_humid.ScrollMaxY = 0D;
            this.chart_humid.ScrollMaxY2 = 0D;
            this.chart_humid.ScrollMinX = 0D;
            this.chart_humid.ScrollMinY = 0D;
            this.chart_humid.ScrollMinY2 = 0D;
            this.chart_humid.Size = new System.Drawing.Size(947, 257);
            this.chart_humid.TabIndex = 0;
            // 
            // chart_temp
            // 
            this.chart_temp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart_temp.Location = new System.Drawing.Point(0, 0);
            this.chart_temp.Name = "chart_temp";
            this.chart_temp.ScrollGrace = 0D;
            this.chart_temp.ScrollMaxX = 0D;
            this.chart_temp.ScrollMaxY = 0D;
            this.chart_temp.ScrollMaxY2 = 0D;
            this.chart_temp.ScrollMinX = 0D;
            this.chart_temp.ScrollMinY = 0D;
            this.chart_temp.ScrollMinY2 = 0D;
            this.chart_temp.Size = new System.Drawing.Size(947, 270);
            this.chart_temp.TabIndex = 0;
            // 
            // frmDataLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(947, 565);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.e_d);
            this.Controls.Add(this.s_d);
            this.Controls.Add(this.btn_line);
            this.Controls.Add(this.pictureBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDataLine";
            this.TabText = "历史曲线";
            this.Text = "历史曲线";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btn_line;
        private System.Windows.Forms.DateTimePicker s_d;
        private System.Windows.Forms.DateTimePicker e_d;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ZedGraph.ZedGraphControl chart_humid;
        private ZedGraph.ZedGraphControl chart_temp;
    }
}
