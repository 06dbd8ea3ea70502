namespace DatabaseMaster {
    partial class frmMain {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.rdio_ACCESS = new System.Windows.Forms.RadioButton();
            this.rdio_SQL = new System.Windows.Forms.RadioButton();
            this.btnDone = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.txt_FilePath = new System.Windows.Forms.TextBox();
            this.btnRecover = new System.Windows.Forms.Button();
            this.btnBak = new System.Windows.Forms.Button();
            this.btnCompact = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btn_Attach = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.cmb_Logo_type = new System.Windows.Forms.ComboBox();
            this.txt_Password = new System.Windows.Forms.TextBox();
            this.txt_UserName = new System.Windows.Forms.TextBox();
            this.txt_Data_Name = new System.Windows.Forms.TextBox();
            this.txt_SQL_Name = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chk_ring = new System.Windows.Forms.CheckBox();
            this.chk_sms = new System.Windows.Forms.CheckBox();
            this.chk_DHT = new System.Windows.Forms.CheckBox();
            this.btn_Done = new System.Windows.Forms.Button();
            this.chk_restore = new System.Windows.Forms.CheckBox();
            this.chk_Alarm = new System.Windows.Forms.CheckBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdio_ACCESS
            // 
            this.rdio_ACCESS.AutoSize = true;
            this.rdio_ACCESS.Checked = true;
            this.rdio_ACCESS.Location = new System.Drawing.Point(13, 50);
            this.rdio_ACCESS.Name = "rdio_ACCESS";
            this.rdio_ACCESS.Size = new System.Drawing.Size(143, 16);
            this.rdio_ACCESS.TabIndex = 0;
            this.rdio_ACCESS.TabStop = true;
            this.rdio_ACCESS.Text = "使用本地Access数据库";
            this.toolTip1.SetToolTip(this.rdio_ACCESS, "使用本地的ACCESS数据库");
            this.rdio_ACCESS.UseVisualStyleBackColor = true;
            // 
            // rdio_SQL
            // 
            this.rdio_SQL.AutoSize = true;
            this.rdio_SQL.Location = new System.Drawing.Point(189, 50);
            this.rdio_SQL.Name = "rdio_SQL";
            this.rdio_SQL.Size = new System.Drawing.Size(101, 16);
            this.rdio_SQL.TabIndex = 1;
            this.rdio_SQL.Text = "使用SQL数据库";
            this.toolTip1.SetToolTip(this.rdio_SQL, "使用本地或网络上的SQL数据库服务器");
            this.rdio_SQL.UseVisualStyleBackColor = true;
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(221, 259);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(81, 26);
            this.btnDone.TabIndex = 2;
            this.btnDone.Text = "确定";
            this.toolTip1.SetToolTip(this.btnDone, "确定保存修改设置");
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(12, 72);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(381, 181);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnSelectFile);
            this.tabPage2.Controls.Add(this.txt_FilePath);
            this.tabPage2.Controls.Add(this.btnRecover);
            this.tabPage2.Controls.Add(this.btnBak);
            this.tabPage2.Controls.Add(this.btnCompact);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(373, 156);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Access数据库维护";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Location = new System.Drawing.Point(191, 66);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(165, 44);
            this.btnSelectFile.TabIndex = 8;
            this.btnSelectFile.Text = "选择数据库文件";
            this.toolTip1.SetToolTip(this.btnSelectFile, "为温湿度记录仪选择的数据库文件");
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // txt_FilePath
            // 
            this.txt_FilePath.BackColor = System.Drawing.Color.White;
            this.txt_FilePath.Location = new System.Drawing.Point(17, 120);
            this.txt_FilePath.Name = "txt_FilePath";
            this.txt_FilePath.ReadOnly = true;
            this.txt_FilePath.Size = new System.Drawing.Size(336, 21);
            this.txt_FilePath.TabIndex = 7;
            // 
            // btnRecover
            // 
            this.btnRecover.Location = new System.Drawing.Point(191, 15);
            this.btnRecover.Name = "btnRecover";
            this.btnRecover.Size = new System.Drawing.Size(165, 44);
            this.btnRecover.TabIndex = 6;
            this.btnRecover.Text = "恢复数据库";
            this.toolTip1.SetToolTip(this.btnRecover, "恢复上一次备份的ACCESS数据库文件");
            this.btnRecover.UseVisualStyleBackColor = true;
            this.btnRecover.Click += new System.EventHandler(this.btnRecover_Click);
            // 
            // btnBak
            // 
            this.btnBak.Location = new System.Drawing.Point(14, 15);
            this.btnBak.Name = "btnBak";
            this.btnBak.Size = new System.Drawing.Size(165, 44);
            this.btnBak.TabIndex = 5;
            this.btnBak.Text = "备份数据库";
            this.toolTip1.SetToolTip(this.btnBak, "为本地的ACCESS数据库文件创建备份");
            this.btnBak.UseVisualStyleBackColor = true;
            this.btnBak.Click += new System.EventHandler(this.btnBak_Click);
            // 
            // btnCompact
            // 
            this.btnCompact.Location = new System.Drawing.Point(14, 66);
            this.btnCompact.Name = "btnCompact";
            this.btnCompact.Size = new System.Drawing.Size(165, 44);
            this.btnCompact.TabIndex = 3;
            this.btnCompact.Text = "压缩数据库";
            this.toolTip1.SetToolTip(this.btnCompact, "压缩本地的ACCESS数据库文件以缩小文件的大小");
            this.btnCompact.UseVisualStyleBackColor = true;
            this.btnCompact.Click += new System.EventHandler(this.btnCompact_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btn_Attach);
            this.tabPage1.Controls.Add(this.btnTest);
            this.tabPage1.Controls.Add(this.cmb_Logo_type);
            this.tabPage1.Controls.Add(this.txt_Password);
            this.tabPage1.Controls.Add(this.txt_UserName);
            this.tabPage1.Controls.Add(this.txt_Data_Name);
            this.tabPage1.Controls.Add(this.txt_SQL_Name);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(373, 156);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "SQL数据库配置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btn_Attach
            // 
            this.btn_Attach.Location = new System.Drawing.Point(266, 6);
            this.btn_Attach.Name = "btn_Attach";
            this.btn_Attach.Size = new System.Drawing.Size(101, 72);
            this.btn_Attach.TabIndex = 11;
            this.btn_Attach.Text = "附加数据库";
            this.toolTip1.SetToolTip(this.btn_Attach, "把数据库文件附加到SQL数据库服务器上");
            this.btn_Attach.UseVisualStyleBackColor = true;
            this.btn_Attach.Click += new System.EventHandler(this.btn_Attach_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(266, 126);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(101, 26);
            this.btnTest.TabIndex = 10;
            this.btnTest.Text = "测试连接";
            this.toolTip1.SetToolTip(this.btnTest, "测试数据库服务器配置是否正确");
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // cmb_Logo_type
            // 
            this.cmb_Logo_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Logo_type.FormattingEnabled = true;
            this.cmb_Logo_type.Items.AddRange(new object[] {
            "Windows集成验证",
            "SQL用户验证"});
            this.cmb_Logo_type.Location = new System.Drawing.Point(101, 39);
            this.cmb_Logo_type.Name = "cmb_Logo_type";
            this.cmb_Logo_type.Size = new System.Drawing.Size(148, 20);
            this.cmb_Logo_type.TabIndex = 9;
            this.cmb_Logo_type.SelectedIndexChanged += new System.EventHandler(this.cmb_Logo_type_SelectedIndexChanged);
            // 
            // txt_Password
            // 
            this.txt_Password.Location = new System.Drawing.Point(101, 128);
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.PasswordChar = '*';
            this.txt_Password.Size = new System.Drawing.Size(148, 21);
            this.txt_Password.TabIndex = 8;
            // 
            // txt_UserName
            // 
            this.txt_UserName.Location = new System.Drawing.Point(101, 99);
            this.txt_UserName.Name = "txt_UserName";
            this.txt_UserName.Size = new System.Drawing.Size(148, 21);
            this.txt_UserName.TabIndex = 7;
            // 
            // txt_Data_Name
            // 
            this.txt_Data_Name.Location = new System.Drawing.Point(101, 69);
            this.txt_Data_Name.Name = "txt_Data_Name";
            this.txt_Data_Name.Size = new System.Drawing.Size(148, 21);
            this.txt_Data_Name.TabIndex = 6;
            this.txt_Data_Name.Text = "数据库名称";
            // 
            // txt_SQL_Name
            // 
            this.txt_SQL_Name.Location = new System.Drawing.Point(101, 9);
            this.txt_SQL_Name.Name = "txt_SQL_Name";
            this.txt_SQL_Name.Size = new System.Drawing.Size(148, 21);
            this.txt_SQL_Name.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txt_SQL_Name, "本地或网站上的SQL数据库服务器名称");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(54, 133);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "密码：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(42, 103);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "用户名：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "数据库名：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "登录验证方式：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "SQL实例名：";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox1);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(373, 156);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "数据库初始化";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chk_ring);
            this.groupBox1.Controls.Add(this.chk_sms);
            this.groupBox1.Controls.Add(this.chk_DHT);
            this.groupBox1.Controls.Add(this.btn_Done);
            this.groupBox1.Controls.Add(this.chk_restore);
            this.groupBox1.Controls.Add(this.chk_Alarm);
            this.groupBox1.Location = new System.Drawing.Point(19, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(333, 120);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // chk_ring
            // 
            this.chk_ring.AutoSize = true;
            this.chk_ring.Location = new System.Drawing.Point(129, 56);
            this.chk_ring.Name = "chk_ring";
            this.chk_ring.Size = new System.Drawing.Size(72, 16);
            this.chk_ring.TabIndex = 5;
            this.chk_ring.Text = "拨号记录";
            this.chk_ring.UseVisualStyleBackColor = true;
            this.chk_ring.CheckStateChanged += new System.EventHandler(this.chk_DHT_CheckStateChanged);
            // 
            // chk_sms
            // 
            this.chk_sms.AutoSize = true;
            this.chk_sms.Location = new System.Drawing.Point(129, 23);
            this.chk_sms.Name = "chk_sms";
            this.chk_sms.Size = new System.Drawing.Size(96, 16);
            this.chk_sms.TabIndex = 4;
            this.chk_sms.Text = "短信报警记录";
            this.chk_sms.UseVisualStyleBackColor = true;
            this.chk_sms.CheckStateChanged += new System.EventHandler(this.chk_DHT_CheckStateChanged);
            // 
            // chk_DHT
            // 
            this.chk_DHT.AutoSize = true;
            this.chk_DHT.Location = new System.Drawing.Point(21, 89);
            this.chk_DHT.Name = "chk_DHT";
            this.chk_DHT.Size = new System.Drawing.Size(84, 16);
            this.chk_DHT.TabIndex = 2;
            this.chk_DHT.Text = "传感器信息";
            this.chk_DHT.UseVisualStyleBackColor = true;
            this.chk_DHT.CheckStateChanged += new System.EventHandler(this.chk_DHT_CheckStateChanged);
            // 
            // btn_Done
            // 
            this.btn_Done.Image = global::DatabaseMaster.Properties.Resources._00463;
            this.btn_Done.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Done.Location = new System.Drawing.Point(240, 81);
            this.btn_Done.Name = "btn_Done";
            this.btn_Done.Size = new System.Drawing.Size(87, 33);
            this.btn_Done.TabIndex = 1;
            this.btn_Done.Text = " 确定";
            this.btn_Done.UseVisualStyleBackColor = true;
            this.btn_Done.Click += new System.EventHandler(this.btn_Done_Click);
            // 
            // chk_restore
            // 
            this.chk_restore.AutoSize = true;
            this.chk_restore.Location = new System.Drawing.Point(21, 56);
            this.chk_restore.Name = "chk_restore";
            this.chk_restore.Size = new System.Drawing.Size(72, 16);
            this.chk_restore.TabIndex = 3;
            this.chk_restore.Text = "历史数据";
            this.chk_restore.UseVisualStyleBackColor = true;
            this.chk_restore.CheckStateChanged += new System.EventHandler(this.chk_DHT_CheckStateChanged);
            // 
            // chk_Alarm
            // 
            this.chk_Alarm.AutoSize = true;
            this.chk_Alarm.Location = new System.Drawing.Point(21, 23);
            this.chk_Alarm.Name = "chk_Alarm";
            this.chk_Alarm.Size = new System.Drawing.Size(72, 16);
            this.chk_Alarm.TabIndex = 0;
            this.chk_Alarm.Text = "报警记录";
            this.chk_Alarm.UseVisualStyleBackColor = true;
            this.chk_Alarm.CheckStateChanged += new System.EventHandler(this.chk_DHT_CheckStateChanged);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(308, 259);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(81, 26);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "关闭";
            this.toolTip1.SetToolTip(this.btnExit, "退出数据库管理器");
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(11, 266);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(185, 12);
            this.label7.TabIndex = 6;
            this.label7.Text = "＊数据库更改后需重启软件才生效";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.LightSlateGray;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Cornsilk;
            this.label1.Image = global::DatabaseMaster.Properties.Resources.vista系统图标下载47;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(405, 41);
            this.label1.TabIndex = 4;
            this.label1.Text = "     数据库维护";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.LightSlateGray;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(348, 27);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 7;
            this.label8.Text = "版本：1.1";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 296);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.rdio_SQL);
            this.Controls.Add(this.rdio_ACCESS);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据库管理器";
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.RadioButton rdio_ACCESS;
        private System.Windows.Forms.RadioButton rdio_SQL;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCompact;
        private System.Windows.Forms.ComboBox cmb_Logo_type;
        private System.Windows.Forms.TextBox txt_Password;
        private System.Windows.Forms.TextBox txt_UserName;
        private System.Windows.Forms.TextBox txt_Data_Name;
        private System.Windows.Forms.TextBox txt_SQL_Name;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRecover;
        private System.Windows.Forms.Button btnBak;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.TextBox txt_FilePath;
        private System.Windows.Forms.Button btn_Attach;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.CheckBox chk_restore;
        private System.Windows.Forms.CheckBox chk_DHT;
        private System.Windows.Forms.Button btn_Done;
        private System.Windows.Forms.CheckBox chk_Alarm;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chk_ring;
        private System.Windows.Forms.CheckBox chk_sms;
        private System.Windows.Forms.Label label8;
    }
}
