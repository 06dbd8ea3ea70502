namespace ZenmeFen
{
    partial class frmFind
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chk_time = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTMin = new System.Windows.Forms.NumericUpDown();
            this.txtTMax = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chk_temp = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHMin = new System.Windows.Forms.NumericUpDown();
            this.txtHMax = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chk_humi = new System.Windows.Forms.CheckBox();
            this.btn_all = new System.Windows.Forms.Button();
            this.btn_not = new System.Windows.Forms.Button();
            this.btn_xor = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHMax)).BeginInit();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(12, 12);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(194, 250);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "设备名称";
            this.columnHeader1.Width = 188;
            // 
            // btn_all
            // 
            this.btn_all.Location = new System.Drawing.Point(12, 268);
            this.btn_all.Name = "btn_all";
            this.btn_all.Size = new System.Drawing.Size(54, 23);
            this.btn_all.TabIndex = 1;
            this.btn_all.Text = "全选";
            this.btn_all.UseVisualStyleBackColor = true;
            this.btn_all.Click += new System.EventHandler(this.btn_all_Click);
            // 
            // btn_not
            // 
            this.btn_not.Location = new System.Drawing.Point(82, 268);
            this.btn_not.Name = "btn_not";
            this.btn_not.Size = new System.Drawing.Size(54, 23);
            this.btn_not.TabIndex = 2;
            this.btn_not.Text = "不选";
            this.btn_not.UseVisualStyleBackColor = true;
            this.btn_not.Click += new System.EventHandler(this.btn_not_Click);
            // 
            // btn_xor
            // 
            this.btn_xor.Location = new System.Drawing.Point(152, 268);
            this.btn_xor.Name = "btn_xor";
            this.btn_xor.Size = new System.Drawing.Size(54, 23);
            this.btn_xor.TabIndex = 3;
            this.btn_xor.Text = "反选";
            this.btn_xor.UseVisualStyleBackColor = true;
            this.btn_xor.Click += new System.EventHandler(this.btn_xor_Click);
            // 
            // chk_time
            // 
            this.chk_time.AutoSize = true;
            this.chk_time.Checked = true;
            this.chk_time.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_time.Location = new System.Drawing.Point(226, 10);
            this.chk_time.Name = "chk_time";
            this.chk_time.Size = new System.Drawing.Size(72, 16);
            this.chk_time.TabIndex = 4;
            this.chk_time.Text = "查询时间";
            this.chk_time.UseVisualStyleBackColor = true;
            this.chk_time.CheckedChanged += new System.EventHandler(this.chk_time_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dateTimePicker2);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(216, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(246, 83);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "由";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "到";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(39, 25);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(150, 21);
            this.dateTimePicker1.TabIndex = 1;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(39, 54);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(150, 21);
            this.dateTimePicker2.TabIndex = 3;
            // 
            // chk_temp
            // 
            this.chk_temp.AutoSize = true;
            this.chk_temp.Location = new System.Drawing.Point(226, 104);
            this.chk_temp.Name = "chk_temp";
            this.chk_temp.Size = new System.Drawing.Size(72, 16);
            this.chk_temp.TabIndex = 6;
            this.chk_temp.Text = "温度范围";
            this.chk_temp.UseVisualStyleBackColor = true;
            this.chk_temp.CheckedChanged += new System.EventHandler(this.chk_temp_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtTMax);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtTMin);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(216, 106);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(246, 56);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // txtTMin
            // 
            this.txtTMin.DecimalPlaces = 1;
            this.txtTMin.Location = new System.Drawing.Point(39, 24);
            this.txtTMin.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.txtTMin.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.txtTMin.Name = "txtTMin";
            this.txtTMin.Size = new System.Drawing.Size(66, 21);
            this.txtTMin.TabIndex = 0;
            this.txtTMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTMin.Value = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(113, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "至";
            // 
            // txtTMax
            // 
            this.txtTMax.DecimalPlaces = 1;
            this.txtTMax.Location = new System.Drawing.Point(136, 24);
            this.txtTMax.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.txtTMax.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.txtTMax.Name = "txtTMax";
            this.txtTMax.Size = new System.Drawing.Size(66, 21);
            this.txtTMax.TabIndex = 2;
            this.txtTMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTMax.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(208, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "℃";
            // 
            // chk_humi
            // 
            this.chk_humi.AutoSize = true;
            this.chk_humi.Location = new System.Drawing.Point(226, 170);
            this.chk_humi.Name = "chk_humi";
            this.chk_humi.Size = new System.Drawing.Size(72, 16);
            this.chk_humi.TabIndex = 8;
            this.chk_humi.Text = "湿度范围";
            this.chk_humi.UseVisualStyleBackColor = true;
            this.chk_humi.CheckedChanged += new System.EventHandler(this.chk_humi_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txtHMax);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.txtHMin);
            this.groupBox3.Enabled = false;
            this.groupBox3.Location = new System.Drawing.Point(216, 172);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(246, 56);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            // 
            // txtHMin
            // 
            this.txtHMin.DecimalPlaces = 1;
            this.txtHMin.Location = new System.Drawing.Point(39, 24);
            this.txtHMin.Maximum = new decimal(new int[] {
            110,
            0,
            0,
            0});
            this.txtHMin.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtHMin.Name = "txtHMin";
            this.txtHMin.Size = new System.Drawing.Size(66, 21);
            this.txtHMin.TabIndex = 0;
            this.txtHMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtHMin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(113, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "至";
            // 
            // txtHMax
            // 
            this.txtHMax.DecimalPlaces = 1;
            this.txtHMax.Location = new System.Drawing.Point(136, 24);
            this.txtHMax.Maximum = new decimal(new int[] {
            110,
            0,
            0,
            0});
            this.txtHMax.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtHMax.Name = "txtHMax";
            this.txtHMax.Size = new System.Drawing.Size(66, 21);
            this.txtHMax.TabIndex = 2;
            this.txtHMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtHMax.Value = new decimal(new int[] {
            110,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(208, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "%RH";
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(269, 264);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(90, 28);
            this.btn_ok.TabIndex = 10;
            this.btn_ok.Text = "确定(&D)";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(372, 264);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(90, 28);
            this.btn_cancel.TabIndex = 11;
            this.btn_cancel.Text = "取消(&C)";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // frmFind
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(474, 304);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_xor);
            this.Controls.Add(this.btn_not);
            this.Controls.Add(this.btn_all);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.chk_time);
            this.Controls.Add(this.chk_temp);
            this.Controls.Add(this.chk_humi);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFind";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "查找";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chk_time;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown txtTMin;
        private System.Windows.Forms.NumericUpDown txtTMax;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chk_temp;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown txtHMin;
        private System.Windows.Forms.NumericUpDown txtHMax;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chk_humi;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Button btn_all;
        private System.Windows.Forms.Button btn_not;
        private System.Windows.Forms.Button btn_xor;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.ColumnHeader columnHeader1;
    }
}
