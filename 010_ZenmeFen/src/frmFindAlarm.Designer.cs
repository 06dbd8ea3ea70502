namespace ZenmeFen
{
    partial class frmFindAlarm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFindAlarm));
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_ok = new System.Windows.Forms.Button();
            this.rdoAll = new System.Windows.Forms.RadioButton();
            this.rdoTemp = new System.Windows.Forms.RadioButton();
            this.rdoHumid = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn_not = new System.Windows.Forms.Button();
            this.btn_xor = new System.Windows.Forms.Button();
            this.btn_all = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.txtTMin = new System.Windows.Forms.NumericUpDown();
            this.txtTMax = new System.Windows.Forms.NumericUpDown();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTMax)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(233, 70);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(72, 16);
            this.checkBox1.TabIndex = 38;
            this.checkBox1.Text = "数值范围";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(235, 150);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(72, 16);
            this.checkBox2.TabIndex = 40;
            this.checkBox2.Text = "报警时间";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.dateTimePicker2);
            this.groupBox2.Controls.Add(this.dateTimePicker1);
            this.groupBox2.Location = new System.Drawing.Point(216, 151);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(240, 83);
            this.groupBox2.TabIndex = 39;
            this.groupBox2.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "到";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "由";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(39, 52);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(130, 21);
            this.dateTimePicker2.TabIndex = 1;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(39, 21);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(130, 21);
            this.dateTimePicker1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtTMax);
            this.groupBox1.Controls.Add(this.txtTMin);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(216, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(239, 63);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "报警值范围";
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(358, 284);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(97, 28);
            this.btn_ok.TabIndex = 42;
            this.btn_ok.Text = "确定(&D)";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Checked = true;
            this.rdoAll.Location = new System.Drawing.Point(216, 36);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(71, 16);
            this.rdoAll.TabIndex = 43;
            this.rdoAll.TabStop = true;
            this.rdoAll.Text = "所有类型";
            this.rdoAll.UseVisualStyleBackColor = true;
            // 
            // rdoTemp
            // 
            this.rdoTemp.AutoSize = true;
            this.rdoTemp.Location = new System.Drawing.Point(300, 36);
            this.rdoTemp.Name = "rdoTemp";
            this.rdoTemp.Size = new System.Drawing.Size(71, 16);
            this.rdoTemp.TabIndex = 44;
            this.rdoTemp.Text = "温度报警";
            this.rdoTemp.UseVisualStyleBackColor = true;
            // 
            // rdoHumid
            // 
            this.rdoHumid.AutoSize = true;
            this.rdoHumid.Location = new System.Drawing.Point(384, 36);
            this.rdoHumid.Name = "rdoHumid";
            this.rdoHumid.Size = new System.Drawing.Size(71, 16);
            this.rdoHumid.TabIndex = 45;
            this.rdoHumid.Text = "湿度报警";
            this.rdoHumid.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(474, 26);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 34;
            this.pictureBox1.TabStop = false;
            // 
            // btn_not
            // 
            this.btn_not.Location = new System.Drawing.Point(81, 289);
            this.btn_not.Name = "btn_not";
            this.btn_not.Size = new System.Drawing.Size(54, 23);
            this.btn_not.TabIndex = 49;
            this.btn_not.Text = "不选";
            this.btn_not.UseVisualStyleBackColor = true;
            this.btn_not.Click += new System.EventHandler(this.btn_not_Click);
            // 
            // btn_xor
            // 
            this.btn_xor.Location = new System.Drawing.Point(152, 289);
            this.btn_xor.Name = "btn_xor";
            this.btn_xor.Size = new System.Drawing.Size(54, 23);
            this.btn_xor.TabIndex = 48;
            this.btn_xor.Text = "反选";
            this.btn_xor.UseVisualStyleBackColor = true;
            this.btn_xor.Click += new System.EventHandler(this.btn_xor_Click);
            // 
            // btn_all
            // 
            this.btn_all.Location = new System.Drawing.Point(11, 289);
            this.btn_all.Name = "btn_all";
            this.btn_all.Size = new System.Drawing.Size(54, 23);
            this.btn_all.TabIndex = 47;
            this.btn_all.Text = "全选";
            this.btn_all.UseVisualStyleBackColor = true;
            this.btn_all.Click += new System.EventHandler(this.btn_all_Click);
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(12, 32);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(194, 255);
            this.listView1.TabIndex = 46;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "设备名称";
            this.columnHeader1.Width = 188;
            // 
            // txtTMin
            // 
            this.txtTMin.DecimalPlaces = 1;
            this.txtTMin.Location = new System.Drawing.Point(82, 25);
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
            this.txtTMin.TabIndex = 13;
            this.txtTMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtTMax
            // 
            this.txtTMax.DecimalPlaces = 1;
            this.txtTMax.Location = new System.Drawing.Point(161, 25);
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
            this.txtTMax.TabIndex = 14;
            this.txtTMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // frmFindAlarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 324);
            this.Controls.Add(this.btn_not);
            this.Controls.Add(this.btn_xor);
            this.Controls.Add(this.btn_all);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.rdoHumid);
            this.Controls.Add(this.rdoTemp);
            this.Controls.Add(this.rdoAll);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFindAlarm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "查找";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.RadioButton rdoAll;
        private System.Windows.Forms.RadioButton rdoTemp;
        private System.Windows.Forms.RadioButton rdoHumid;
        private System.Windows.Forms.Button btn_not;
        private System.Windows.Forms.Button btn_xor;
        private System.Windows.Forms.Button btn_all;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.NumericUpDown txtTMax;
        private System.Windows.Forms.NumericUpDown txtTMin;

    }
}
